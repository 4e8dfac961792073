/*
 * Spreadsheet cell formats with fixed numeric values, where zero means unknown.
 */
namespace QuataVik.PrintTemplates.Spreades
{
    public enum SpreadSheetCellFormat
    {
        CellFormatUnknown = 0,
        CellFormatString = 1,
        CellFormatDouble = 2,
        CellFormatDate = 3,
        CellFormatBoolean = 4,
        CellFormatSum = 5
    }
}
