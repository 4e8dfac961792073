/*
 * Discount-group drop-down keyed by a 5-character Code, with Caption as comment, sorted by Code.
 * The title comes from Resources.DiscountGroups, and ReloadMode is ReloadAlways. The constructor
 * stores the given currency code in a readonly field and sets up the provider and its columns.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common;
using Resources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.DropDown
{
    public class DiscountGroups : DropDownView<DropDownDataProvider.DiscountGroupDataProvider.DataRow, DropDownDataProvider.DiscountGroupDataProvider.Param>
    {
        private readonly string _currCode;

        public DiscountGroups(string currCode = "") 
        {
            _currCode = currCode;
            DataProvider = new DropDownDataProvider.DiscountGroupDataProvider();
            FillColumnsFromDataProvider();
            Columns.AddSorting("Code", false);
        }

        public override string Caption => Resources.DiscountGroups;

        public override ReloadMode ReloadMode => ReloadMode.ReloadAlways;

        public override short ValueMemberLength()
        {
            return 5;
        }

        public override string ValueMember(int index)
        {
            return Data[index].Code;
        }

        public override string CommentMember(int index)
        {
            return Data[index].Caption;
        }
    }
}
