/*
 * Describes one grid column: header, bound field, number format, editability, total summary and
 * width.
 */
namespace QuataVik.SME.Trade.UI.CustomUIElements
{
    public class FilteredSearchGridColumn
    {
        public string Header { get; set; } = string.Empty;
        public string FieldName { get; set; } = string.Empty;
        public string NumericFormat { get; set; } = string.Empty;
        public bool AllowEditing { get; set; } = false;
        public bool ShowTotalSummary { get; set; } = true;
        public double CustomWidth { get; set; }
    }
}
