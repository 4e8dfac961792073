/*
 * Holds a spreadsheet cell's text and back colours and its bold, italic and underline flags as
 * strings, and starts the flags at the "not defined" marker.
 */
namespace Spread.SheetCellStyle
{
    public class SpreadSheetCellStyle
    {
        public const string BooleanNotDefined = "2";
        public string Color { get; set; }
        public string BackColor { get; set; }
        public string Bold { get; set; }
        public string Italic { get; set; }
        public string Underline { get; set; }

        public SpreadSheetCellStyle()
        {
            Bold = BooleanNotDefined;
            Italic = BooleanNotDefined;
            Underline = BooleanNotDefined;
        }
    }
}
