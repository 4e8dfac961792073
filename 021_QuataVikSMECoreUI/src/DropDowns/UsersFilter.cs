/*
 * Lists users for filter drop-downs, identified by name or, in UsersFiltersByIds, by numeric id.
 * Both share one provider, whose OnlyDbUsers parameter comes from ParamOnlyDbUsers, and both use
 * the description as comment.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDownsData;
using QuataVik.SME.Core.UI.MetaData;
using Microsoft.Extensions.DependencyInjection;
using System.Windows;

namespace QuataVik.SME.Core.UI.DropDowns
{
    /// <summary>
    /// DropDown фильтра для выбора пользователей
    /// </summary>
    [DropDown(Common.SmartEnums.DropDownTypeSE.UsersConst)]
    public class UsersFilter : DropDownView<UserDataProvider.DataRow, UserDataProvider.Param>
    {
        public UsersFilter()
        {
            DataProvider = new UserDataProvider();
            FillColumnsFromDataProvider();
            
            // The id column stays hidden even in the by-id variant, which reads UserId straight
            // from the row.
            Columns["UserId"].Visible = false;
        }

        public bool ParamOnlyDbUsers { get; set; }

        public override ReloadMode ReloadMode => ReloadMode.Reloadable;


        public override short ValueMemberLength() => 50;

        public override string ValueMember(int index) => Data[index].Name;

        public override string CommentMember(int index) => Data[index].Description;

        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider.OnlyDbUsers = ParamOnlyDbUsers;
        }
    }   
}
namespace QuataVik.SME.Core.UI.DropDowns
{
    /// <summary>
    /// Returns the user id as text in a field 7 long instead of the 50-character name; everything
    /// else comes from UsersFilter.
    /// </summary>
    [DropDown(Common.SmartEnums.DropDownTypeSE.UsersFiltersByIdsConst)]
    public class UsersFiltersByIds : UsersFilter
    {
        public override string ValueMember(int index) => Data[index].UserId.ToString();

        public override short ValueMemberLength() => 7;

    }
}
