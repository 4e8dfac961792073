/*
 * Grid row for operation adjustments, with a button shown by default, an operation name, a hot
 * key, and boolean cells not editable by default.
 */
using QuataVik.SME.Core.UI.Controls;

namespace QuataVik.SME.Trade.UI.DataView.Reports;

public class MTBillOperAdjustmentsRow : DocumentGridRow {
    #region DataViewFields
    
    public bool ShowButton { get; set; } = true;
    public string? Operation { get; set; }
    public string? HotKey { get; set; }
    public bool AllowEditBooleanCell { get; set; } = false;

    #endregion
}
