/*
 * Cash-desk turnover report on CashBankTurnBase in cash mode. Parameters, dialog, T-account action
 * and column rules come from the base; this class adds only the provider and help topic.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Data.Reports;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.DataView
{
    /// <summary>
    /// Основа для отчетов - Оборотки по кассе.
    /// </summary>
    [DataView(DataProviderTypeSE.CashTurnOverConst)]
    public class CashTurn : CashBankTurnBase
    {
        public CashTurn()
            : base(true)
        {
            base.DataProvider = new CashTurnOverDataProvider(TradeSettings.CreateTradeClient());
            // Must follow the provider assignment, since columns are read from it.
            FillColumnsFromDataProvider();
        }
        public override string HelpId => "Purchases_Reports_CashBankReports_CashTurnOver";
    }
}
