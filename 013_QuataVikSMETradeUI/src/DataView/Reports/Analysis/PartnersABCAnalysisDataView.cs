/*
 * Ties the partners ABC analysis report key to a view that passes true to its base constructor,
 * sets a partners ABC data provider on a new trade client, then builds columns from it.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Trade.Client.Data.Reports;

namespace QuataVik.SME.Trade.UI.DataView.Reports.Analysis
{
	[DataView(SME.Trade.Common.SmartEnums.DataProviderTypeSE.PartnersABCAnalysisReportConst)]
	public class PartnersABCAnalysisDataView : ABCAnalysisDataView
	{
		public PartnersABCAnalysisDataView()
			: base(true)
		{
			DataProvider = new PartnersABCAnalysisDataProvider(TradeSettings.CreateTradeClient());

			FillColumnsFromDataProvider();
		}
	}
}
