/*
 * Reloadable drop-down of e-mark receipt apps whose rows come from a provider built on a new trade
 * client. Each row's Code is the value, limited to three characters, and its Name is the comment.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common;

namespace QuataVik.SME.Trade.UI.DropDown
{
    public class EMarkReceipApp : DropDownView<EMarkReceiptAppDataProvider.DataRow, EMarkReceiptAppDataProvider.Param>
    {
        public EMarkReceipApp()
        {
            DataProvider = new EMarkReceiptAppDataProvider(TradeSettings.CreateTradeClient());
            FillColumnsFromDataProvider();
        }
        public override ReloadMode ReloadMode => ReloadMode.Reloadable;

        public override short ValueMemberLength()
        {
            return 3;
        }
        public override string ValueMember(int index)
        {
            return Data[index].Code;
        }
        public override string CommentMember(int index)
        {
            return Data[index].Name;
        }
    }
}
