/*
 * Shows the rows the bonus-card comparison provider returns for the card numbers in the
 * CardNumbers parameter, and offers context actions that push card data to the discount server or
 * pull it back from there. The constructor wires the provider, the single parameter and the grid
 * columns, and ApplyParametersToDataProvider copies the parameter into the provider's Param before
 * loading. InitContextFunctions decides which of the two actions appear from the selection or the
 * focused row's ComparisonResult. Each action handler then walks the selected-or-focused rows,
 * checks every row's result again, and refreshes the panel when done.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.UI.DataViewDataProvider;
using QuataVik.SME.Trade.UI.Services;
using DevExpress.Xpf.Grid;
using System.Collections.Generic;
using System.Windows.Input;
using static QuataVik.SME.Trade.Common.CommonConst;

namespace QuataVik.SME.Trade.UI.DataView.Directories.DiscountServer
{
    public class BonusCardsComparisonDataView : TradeDataView<BonusCardsComparisonDataProvider.DataRow, BonusCardsComparisonDataProvider.Param>
    {
        /// <summary>
        /// The provider is assigned before FillColumnsFromDataProvider, which builds the grid
        /// columns from it.
        /// </summary>
        public BonusCardsComparisonDataView() : base()
        {
            DataProvider = new BonusCardsComparisonDataProvider();

            // Registers CardNumbers with an empty default, under the same key the CardNumbers
            // property reads and writes.
            AddParameter(nameof(CardNumbers), Resources.PartnerCard, string.Empty);

            FillColumnsFromDataProvider();
        }
        public override string HelpId => "DiscountServer_BonusCardsComparison";
        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider.CardNumbers = CardNumbers;
        }
        /// <summary>
        /// With no current panel, no context functions are added.
        /// </summary>
        public override void InitContextFunctions()
        {
            var dvp = Settings.HostingEnvironment.CurrentViewPanel;
            if (dvp == null)
                return;

            bool exportAllowed = false;
            bool importAllowed = false;
            // With a multi-row selection both actions are offered without checking any row,
            // because the handlers skip rows whose result does not fit. With only a focused row,
            // Blue offers export only, Red offers both, and any other result offers neither.
            if (dvp.GetSelectedAny())
            {
                exportAllowed = true;
                importAllowed = true;
            }
            else
            {
                var focusedRow = (BonusCardsComparisonDataProvider.DataRow)dvp.FocusedRow();
                if (focusedRow != null)
                {
                    switch (focusedRow.ComparisonResult)
                    {
                        case b2bComparisonResult.Blue:
                            exportAllowed = true;
                            break;
                        case b2bComparisonResult.Red:
                            exportAllowed = true;
                            importAllowed = true;
                            break;
                    }
                }
            }
            if (exportAllowed)
            {
                dvp.AddContextFunction("ContextFunctions", nameof(ExportToDiscountServer), Resources.ExportToDiscountServer, ExportToDiscountServer);
            }
            if (importAllowed)
            {
                dvp.AddContextFunction("ContextFunctions", nameof(ImportFromDiscountServer), Resources.ImportFromDiscountServer, ImportFromDiscountServer);
            }
        }
        /// <summary>
        /// Only Red rows are imported: the card info is fetched by card number and passed to
        /// ImportCardInfo, and the messages list starts as null.
        /// </summary>
        private void ImportFromDiscountServer()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            var focusedRows = Settings.HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<BonusCardsComparisonDataProvider.DataRow>();
            foreach (var selectedRow in focusedRows)
            {
                if (selectedRow.ComparisonResult == b2bComparisonResult.Red)
                {
                    List<string> messages = null;
                    DiscountServerService.ImportCardInfo(DiscountServerService.GetCardInfo(selectedRow.CardNumber), ref messages);
                }
            }
            Settings.HostingEnvironment.CurrentViewPanel.Refresh();
            Mouse.OverrideCursor = null;
            MessageBox.Show(SME.Common.Resources.ChangeRequestCompleted, Resources.ExportToDiscountServer);
        }
        /// <summary>
        /// Red and Blue rows are exported. A row is skipped when no contract is found for its card
        /// number. Otherwise the card info is built from the partner and contract, and the
        /// discount-server data is then edited for that partner and contract with true.
        /// </summary>
        private void ExportToDiscountServer()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            var selectedRows = Settings.HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<BonusCardsComparisonDataProvider.DataRow>();
            foreach (var selectedRow in selectedRows)
            {
                if ((selectedRow.ComparisonResult == b2bComparisonResult.Red)
                || (selectedRow.ComparisonResult == b2bComparisonResult.Blue))
                {
                    PartnerCacheRow.ContractRow contractRow = TradeSettings.TradeCacheService.Partner.GetContractByDiscountCard(selectedRow.CardNumber, out var partnerRow);
                    if (contractRow != null)
                    {
                        DiscountServerService.CreateCardInfo(partnerRow, contractRow);
                        TradeSettings.CreateTradeClient().CommonServices.EditDiscountServerData(partnerRow.Id, contractRow.Contract, true);
                    }
                }
            }
            Settings.HostingEnvironment.CurrentViewPanel.Refresh();
            Mouse.OverrideCursor = null;
        }
        #region -=Parameters=-
        /// <summary>
        /// Reads and writes the parameter under the key registered in the constructor.
        /// </summary>
        public string CardNumbers
        {
            get => (string)(Parameters[nameof(CardNumbers)].Value);
            set => Parameters[nameof(CardNumbers)].Value = value;
        }
        #endregion -=Parameters=-
    }
}
