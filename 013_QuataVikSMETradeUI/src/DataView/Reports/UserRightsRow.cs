/*
 * Row pairing a parameter name with its boolean value.
 */
namespace QuataVik.SME.Trade.UI.DataView.Reports;

public class UserRightsRow {
    #region DataViewFields

    public string? ParamName { get; set; }
    public bool ParamValue { get; set; }

    #endregion
}
