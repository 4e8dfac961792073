/*
 * Lists organizations filtered by OrgName, with columns taken from OrganizationsDataProvider. The
 * caption, address, manager and chief accountant columns are hidden, so only the remaining
 * provider columns are visible. The drop-down's title reuses the partners resource.
 */
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using static QuataVik.SME.Trade.UI.DropDownDataProvider.OrganizationsDataProvider;
using QuataVik.SME.Trade.UI.DropDownDataProvider;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.DropDown;

/// <summary>
/// Организации
/// </summary>
public class Organizations : DropDownView<DataRow, Param>
{
    public string OrgName { get; set; }

    public Organizations(string name)
    {
        OrgName = name;
        DataProvider = new OrganizationsDataProvider();
        FillColumnsFromDataProvider();

        // These columns stay in the collection and are only made invisible.
        Columns["Caption"].Visible = false;
        Columns["Address"].Visible = false;
        Columns["BusinessAddress"].Visible = false;
        Columns["ManagerPost"].Visible = false;
        Columns["ManagerFIO"].Visible = false;
        Columns["ChiefaccFIO"].Visible = false;
        Columns["ChiefaccPost"].Visible = false;
    }

    public override string Caption => CommonResources.Partners;

    protected override void ApplyParametersToDataProvider()
    {
        // The name given to the constructor is the only filter sent to the provider.
        ParametersProvider.OrgName = OrgName;
    }
}
