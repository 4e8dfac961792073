/*
 * Cashier-shift drop-down filtered by CashDesk, which ApplyParametersToDataProvider copies into
 * the provider parameters. Rows sort by CashDesk, then ShiftNumber. ShiftNumber serves as both the
 * value, up to 12 characters, and the comment shown next to it.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Trade.Client.Data.Directories;

namespace QuataVik.SME.Trade.UI.DropDown
{
    public class CashierShift : DropDownView<DropDownDataProvider.CashierShiftDataProvider.DataRow, DropDownDataProvider.CashierShiftDataProvider.Param>
    {
        public CashierShift(string cashDesk = "")
        {
            CashDesk = cashDesk;
            DataProvider = new DropDownDataProvider.CashierShiftDataProvider();
            FillColumnsFromDataProvider();
            Columns.AddSorting("CashDesk", true);
            Columns.AddSorting("ShiftNumber", false);
        }

        public string CashDesk { get; set; }

        protected override void ApplyParametersToDataProvider() {
            ParametersProvider.CashDesk = CashDesk;
        }

        public override ReloadMode ReloadMode => ReloadMode.ReloadAlways;

        public override short ValueMemberLength()
        {
            return 12;
        }

        public override string ValueMember(int index)
        {
            return Data[index].ShiftNumber;
        }

        public override string CommentMember(int index)
        {
            return Data[index].ShiftNumber;
        }
    }
}
