/*
 * Grid row with a row label and display flags: shown by default, Edit and AllowEditBooleanCell
 * off, AllowEditBooleanCellEdit on.
 */
using QuataVik.SME.Core.UI.Controls;

namespace QuataVik.SME.Trade.UI.DataView.Reports;

public class MTFillRowFilds : DocumentGridRow {
    #region DataViewFields

    public bool Show { get; set; } = true;
    public string? Row { get; set; }

    public bool Edit { get; set; } = false;
    public bool AllowEditBooleanCell { get; set; } = false;
    public bool AllowEditBooleanCellEdit { get; set; } = true;

    #endregion
}
