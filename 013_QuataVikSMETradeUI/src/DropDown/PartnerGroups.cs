/*
 * Lists partner groups either as a flat list or as a tree. With filteredSearch, only code and name
 * columns are added and no sorting is set. Otherwise the code column is CodeForTree in tree mode
 * or Code in flat mode, followed by Parent and a hidden Path column that orders the rows.
 * ParentFieldName and KeyFieldName name the fields that link each group to its parent.
 */
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Trade.Common;
using static QuataVik.SME.Trade.UI.DropDownDataProvider.PartnerGroupDataProvider;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.DropDown;

/// <summary>
/// Группы контрагентов
/// </summary>
public class PartnerGroups : DropDownView<DataRow, Param>
{
    public PartnerGroups(string parentAccount = "", bool showAsTree = true, bool filteredSearch = false, bool applyDefaultDataViewDefinition = true)
    {
        DataProvider = new DropDownDataProvider.PartnerGroupDataProvider();

        // Filtered search takes precedence, so showAsTree is ignored when filteredSearch is true.
        if (filteredSearch)
        {
            Columns.Add("Code", CommonResources.Code);
            Columns.Add("Caption", CommonResources.Name);
        }
        else
        {
            if (showAsTree)
                Columns.Add("CodeForTree", CommonResources.Code);
            else
                Columns.Add("Code", CommonResources.Code);
            Columns.Add("Caption", CommonResources.Name);
            Columns.Add("Parent", CommonResources.Parent);
            // Path is hidden but still sorts the rows, which places each group in path order
            // rather than code order.
            Columns.Add("Path");
            Columns["Path"].Visible = false;
            Columns.AddSorting("Path", false);
        }
    }

    public override string Caption => CommonResources.PartnersGroups;

    public override string Name => "PartnerGroup";

    public override ReloadMode ReloadMode => ReloadMode.ReloadAlways;

    /// <summary>
    /// The value is the group Code, up to 5 characters, even when CodeForTree is the displayed
    /// column.
    /// </summary>
    public override short ValueMemberLength() => 5;

    public override string ValueMember(int index) => Data[index].Code;

    public override string CommentMember(int index) => Data[index].Caption;
    
    /// <summary>
    /// A row's Parent value is matched against another row's Code to build the hierarchy.
    /// </summary>
    public override string ParentFieldName() => "Parent";
    public override string KeyFieldName() => "Code";
}
