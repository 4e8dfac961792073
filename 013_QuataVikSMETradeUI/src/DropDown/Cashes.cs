/*
 * Cash-desk drop-down keyed by an 8-character Code, with Caption as comment and ReloadMode set to
 * ReloadAlways. WithoutCheckAccess and ShowOnlyECRCashes are public properties, not fixed fields.
 * ApplyParametersToDataProvider reads their current values when it copies them into the provider
 * parameters, so values set after construction are the ones passed.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Trade.Client.Data.Directories;

namespace QuataVik.SME.Trade.UI.DropDown
{
    public class Cashes : DropDownView<DropDownDataProvider.CashDataProvider.DataRow, DropDownDataProvider.CashDataProvider.Param>
    {

        public Cashes(bool withoutCheckAccess = false, bool showOnlyECRCashes = false)
        {
            DataProvider = new DropDownDataProvider.CashDataProvider();
            FillColumnsFromDataProvider();
            // Rows sort by IsDefault first, then by Code.
            Columns.AddSorting("IsDefault", true);
            Columns.AddSorting("Code", false);
            WithoutCheckAccess = withoutCheckAccess;
            ShowOnlyECRCashes = showOnlyECRCashes;
        }

        public bool WithoutCheckAccess { get; set; }

        public bool ShowOnlyECRCashes { get; set; }

        public override ReloadMode ReloadMode => ReloadMode.ReloadAlways;

        public override short ValueMemberLength()
        {
            return 8;
        }

        public override string ValueMember(int index)
        {
            return Data[index].Code;
        }

        public override string CommentMember(int index)
        {
            return Data[index].Caption;
        }

        protected override void ApplyParametersToDataProvider() 
        {
            ParametersProvider.WithoutCheckAccess = WithoutCheckAccess;
            ParametersProvider.ShowOnlyECRCashes = ShowOnlyECRCashes;
        }
    }
}
