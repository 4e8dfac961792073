/*
 * Extends the received accounting documents report with a context action that imports the selected
 * tax accounting documents. The import fetches each selected goods or services document from the
 * tax service and converts it. It records the supplier as a new partner or updates an existing
 * partner's bank account, then maps the documents as received tax documents. Finally it shows a
 * result report with the not-assigned and assigned counts, or a warning when nothing was mapped.
 */
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.ASReport;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews.Reports;
using QuataVik.SME.Core.UI.DataViewsData.Reports;
using QuataVik.SME.Core.UI.HelpClasses;
using QuataVik.SME.Common;
using QuataVik.SME.Trade.UI.Services;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;

namespace QuataVik.SME.Trade.UI.DataView.Reports;

[QuataVik.SME.Core.UI.Documents.DataView(18)]
public class TradeReceivedAccDocs : QuataVik.SME.Core.UI.DataViews.Reports.ReceivedAccDocs
{
    #region Virtual
    
    /// <summary>
    /// The import action is offered only when the grid has a focused row.
    /// </summary>
    public override void InitContextFunctions() {
            base.InitContextFunctions();

            if (Settings.HostingEnvironment.CurrentViewPanel.FocusedRow() != null) {
                Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "ImportAccDocs", QuataVik.SME.Common.Resources.ReceivedTaxInvImport, ImportAccDocs);
            }
        }
    
    #endregion
    
    private void ImportAccDocs() {
        try {
            // Rows come from the current panel; a row whose inner type is neither a goods nor a
            // services accounting document is skipped below.
            var importedDocs = Settings.HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<TaxBaseDataProvider.DataRow>();
            var columnCaptions = new List<string> { QuataVik.SME.Common.Resources.ReceivedTaxInvImport };
            var taxDocs = new List<TaxDocument>();
            foreach (var row in importedDocs) {
                if (row.TaxDocInnerType == TaxAccAndInvoiceDocsTypeSE.AccDocGoods.Value) {
                    var docAndMts = Settings.TaxService.Client.AccDocGoods.Get(row.ISN, true, true);
                    taxDocs.Add(Settings.TaxServiceHelper.ConvertTaxAccDocToTaxDocument(docAndMts));
                }
                else if (row.TaxDocInnerType == TaxAccAndInvoiceDocsTypeSE.AccDocServices.Value) {
                    var docAndMts = Settings.TaxService.Client.AccDocServices.Get(row.ISN, true, true);
                    taxDocs.Add(Settings.TaxServiceHelper.ConvertTaxAccDocToTaxDocument(docAndMts));
                }
            }

            foreach (var taxDoc in taxDocs) {
                // Documents flagged BuyerHasNoTin skip the partner update but still go on to
                // mapping.
                if (taxDoc.BuyerHasNoTin) {
                    continue;
                }
                // A supplier with no partner for its tax code is created from its B2B data;
                // otherwise the bank account is stored on the first matching partner only.
                var partners = TradeSettings.TradeCacheService.Partner.GetPartnersByTaxCode(taxDoc.SupplierTIN);
                if (partners.Count == 0) {
                    TradeDirectoryService.StorePartnerFromB2BData(taxDoc.SupplierTIN, taxDoc.SupplierBankAccountNumber, taxDoc.SupplierBankName);
                }
                else {
                    TradeDirectoryService.StorePartnerBankAccount(partners[0].PartCode, taxDoc.SupplierBankAccountNumber, taxDoc.SupplierBankName);
                }
            }

            var receivedTaxDocs = Settings.TaxServiceHelper.MapReceivedTaxDocuments(taxDocs);
            
            var repRows = new List<TaxDocumentRepRow>();
            foreach (var row in receivedTaxDocs.Items) {
                repRows.Add(TaxServiceHelper.BuildResultRow(row.IsAssigned, row.SerialNumReason));
            }

            // Captions are the action title, then the not-assigned count, then the assigned count.
            columnCaptions.Add(Convert.ToString(receivedTaxDocs.NotAssignedCount));
            columnCaptions.Add(Convert.ToString(receivedTaxDocs.AssignedCount));

            // An empty result shows a warning instead of the report viewer.
            if (repRows.Count == 0) {
                MessageBox.Show(QuataVik.SME.Common.Resources.NoImportedInv, QuataVik.SME.Common.Resources.ReceivedTaxInvImport, System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Warning);
            }
            else {
                var viewer = new TaxDocumentReportViewer.ImportReceivedTaxInvoiceRepViewer(columnCaptions, repRows, string.Empty);
                viewer.Show(false, true);
            }
        }
        catch (Exception ex) {
            // Any cursor override is cleared before the error is reported.
            System.Windows.Input.Mouse.OverrideCursor = null;
            Settings.ErrorHandler(ex, true);
        }
    }
}
