/*
 * Adds to the received tax invoices view a context function that imports the selected tax
 * documents. Each selected row is fetched from the tax service by its inner type and converted to
 * a TaxDocument. Supplier bank details are then stored against a matching or new partner. The
 * documents are mapped through the tax service helper, and the outcome opens in a result viewer,
 * with a warning instead when nothing came back.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.ASReport;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.HelpClasses;
using static QuataVik.SME.Core.UI.Settings;
using static QuataVik.SME.Core.UI.TaxDocumentReportViewer;
using QuataVik.SME.Core.UI.DataViews.Reports;
using QuataVik.SME.Core.UI.DataViewsData.Reports;
using QuataVik.SME.Trade.UI.Services;
using System;
using System.Collections.Generic;


using QuataVik.SME.Core.UI.DataViews;
using System.Windows.Input;

namespace QuataVik.SME.Trade.UI.DataView.Reports
{
    [DataViewAttribute(DataProviderTypeSE.ReceivedTaxInvoicesConst)]
    public class TradeReceivedTaxInvoices : ReceivedTaxInvoices
    {
        #region Контекстные функции и иструменты представления

        public override void InitContextFunctions()
        {
            base.InitContextFunctions();
            // The import function is only registered when the panel has a focused row at the time
            // the functions are set up.
            if (HostingEnvironment.CurrentViewPanel.FocusedRow() != null)
            {
                HostingEnvironment.CurrentViewPanel.AddContextFunction("ImportTaxInvoices", nameof(ImportTaxInvoices), Resources.ReceivedTaxInvImport, ImportTaxInvoices);
            }
        }

        private void ImportTaxInvoices()
        {
            List<string> reportParams = new List<string>();
            List<QuataVik.SME.Common.Models.ASReport.TaxDocumentRepRow> reportRows = new List<QuataVik.SME.Common.Models.ASReport.TaxDocumentRepRow>();
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                List<Core.UI.DataViewsData.Reports.TaxBaseDataProvider.DataRow> selectedRows = HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<QuataVik.SME.Core.UI.DataViewsData.Reports.TaxBaseDataProvider.DataRow>();
                // The viewer reads reportParams by position: the title first, then the
                // not-assigned count, then the assigned count.
                reportParams.Add(Resources.ReceivedTaxInvImport);
                List<QuataVik.SME.Common.Models.Documents.TaxDocument> listTaxInvoices = new List<QuataVik.SME.Common.Models.Documents.TaxDocument>();
                foreach (var item in selectedRows)
                {
                    // Each inner type has its own tax service client; rows of any other type are
                    // skipped without notice.
                    if (item.TaxDocInnerType == TaxAccAndInvoiceDocsTypeSE.Goods.Value)
                    {
                        var taxInvoice = Settings.TaxService.Client.Goods.Get(item.ISN, true, true);
                        listTaxInvoices.Add(Settings.TaxServiceHelper.ConvertTaxInvoiceToTaxDocument(taxInvoice));
                    }
                    else if (item.TaxDocInnerType == TaxAccAndInvoiceDocsTypeSE.Excise.Value)
                    {
                        var taxInvoice = Settings.TaxService.Client.Excise.Get(item.ISN, true, true);
                        listTaxInvoices.Add(Settings.TaxServiceHelper.ConvertTaxInvoiceToTaxDocument(taxInvoice));
                    }
                    else if (item.TaxDocInnerType == TaxAccAndInvoiceDocsTypeSE.Services.Value)
                    {
                        var taxInvoice = Settings.TaxService.Client.Services.Get(item.ISN, true, true);
                        listTaxInvoices.Add(Settings.TaxServiceHelper.ConvertTaxInvoiceToTaxDocument(taxInvoice));
                    }
                }

                foreach(TaxDocument row in listTaxInvoices)
                {
                    // For each document whose BuyerHasNoTin is false, the supplier TIN is looked
                    // up among cached partners.
                    if (!row.BuyerHasNoTin)
                    {
                        var partners = TradeSettings.TradeCacheService.Partner.GetPartnersByTaxCode(row.SupplierTIN);

                        if (partners.Count == 0)
                        {
                            // With no partner for the TIN, one is stored from B2B data together
                            // with the bank details. Otherwise the details are attached to the
                            // first matching partner only, even when several share the TIN.
                            TradeDirectoryService.StorePartnerFromB2BData(row.SupplierTIN, row.SupplierBankAccountNumber, row.SupplierBankName);
                        }
                        else
                        {
                            TradeDirectoryService.StorePartnerBankAccount(partners[0].PartCode, row.SupplierBankAccountNumber, row.SupplierBankName);
                        }
                    }
                }
                TaxServiceResponse response = Settings.TaxServiceHelper.MapReceivedTaxDocuments(listTaxInvoices);
                foreach (var row in response.Items)
                {
                    // One result row per response item, built from its assignment flag and reason.
                    reportRows.Add(Core.UI.HelpClasses.TaxServiceHelper.BuildResultRow(row.IsAssigned, row.SerialNumReason));
                }

                reportParams.Add(Convert.ToString(response.NotAssignedCount));
                reportParams.Add(Convert.ToString(response.AssignedCount));

                // An empty response ends with a warning, and the counts already added are never
                // shown. The finally block still clears the wait cursor on this return.
                if (reportRows.Count == 0)
                {
                    MessageBox.Show(Resources.NoImportedInv, Resources.ReceivedTaxInvImport, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
                    return;
                }
                var viewer = new ImportReceivedTaxInvoiceRepViewer(reportParams, reportRows);
                viewer.Show(false, true);
            }
            catch (Exception ex)
            {
                Mouse.OverrideCursor =null;
                Settings.ErrorHandler(ex, true);
            }
            finally
            {
                // Runs on every exit, including the early return and the error path, so the wait
                // cursor set at the start never stays on.
                Mouse.OverrideCursor = null;
            }
        }

        #endregion Контекстные функции и иструменты представления
    }
}
