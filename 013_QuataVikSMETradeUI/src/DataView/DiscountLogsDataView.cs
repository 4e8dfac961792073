/*
 * Binds discount-log report rows to a trade data view: the constructor gives it a provider built
 * on a new trade client and derives the grid columns from that provider, and the view reports its
 * help topic id.
 */
using QuataVik.SME.Client;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common.Parameters;
using DataRow = QuataVik.SME.Trade.Client.Data.Reports.DiscountLogsDataProvider.DataRow;
using Param = QuataVik.SME.Trade.Client.Data.Reports.DiscountLogsDataProvider.Param;

namespace QuataVik.SME.Trade.UI.DataView
{
    [QuataVik.SME.Core.UI.Documents.DataView(10047)]
    public class DiscountLogsDataView : TradeDataView<DataRow, Param>
    {
        public DiscountLogsDataView()
        {
            // The provider has to be set before FillColumnsFromDataProvider, because the columns
            // are taken from it.
            DataProvider = new DiscountLogsDataProvider(TradeSettings.CreateTradeClient());
            FillColumnsFromDataProvider();
        }

        public override string HelpId
        {
            get
            {
                return "Sales_Reports_DiscountsCalculationData";
            }
        }
    }
}
