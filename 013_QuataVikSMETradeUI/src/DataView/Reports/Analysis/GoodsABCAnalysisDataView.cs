/*
 * Ties the goods ABC analysis report key to a view that passes false to its base constructor, sets
 * a goods ABC data provider on a new trade client, then builds columns from it.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Trade.Client.Data.Reports;

namespace QuataVik.SME.Trade.UI.DataView.Reports.Analysis
{
	[DataView(SME.Trade.Common.SmartEnums.DataProviderTypeSE.GoodsABCAnalysisReportConst)]
	public class GoodsABCAnalysisDataView : ABCAnalysisDataView
	{
		public GoodsABCAnalysisDataView()
			: base(false)
		{
			DataProvider = new GoodsABCAnalysisDataProvider(TradeSettings.CreateTradeClient());

			FillColumnsFromDataProvider();
		}
	}
}
