/*
 * Pairs each documents journal view, keyed by its DataView attribute, with a report type passed to
 * the shared DocumentsJournal base and a journal data provider built on a trade client from
 * TradeSettings. All of the views share the same row and parameter types, so the base class treats
 * them alike; only the provider and the report type change. The deleted-documents journal also
 * overrides single and bulk deletion. Each override asks for confirmation, may export the panel to
 * XML, runs a full delete, then updates the panel and reports the outcome.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.DPR;
using QuataVik.SME.Core.UI.Report;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common.SmartEnums;

using static QuataVik.SME.Core.UI.Settings;

using MessageBox = QuataVik.SME.Core.UI.MessageBox;

namespace QuataVik.SME.Trade.UI.DataView
{
  /// <summary>
  /// The attribute's provider constant links this view to its journal. The base constructor gets
  /// the matching report type, and the body assigns the provider only after the base constructor
  /// has finished.
  /// </summary>
  [DataView(DataProviderTypeSE.CashDocumentsJournalConst)]
  public class CashDocumentsJournalDataView : DocumentsJournal<DocumentsJournalDataProvider.DataRow, DocumentsJournalDataProvider.Param>
  {
    public CashDocumentsJournalDataView() : base(ReportTypesSE.CashDocument)
    {
      // Each view instance creates its own trade client for its provider. Every journal class
      // below follows the same pattern with its own report type and provider.
      DataProvider = new CashDocumentsJournalDataProvider(TradeSettings.CreateTradeClient());
    }
  }

  [DataView(DataProviderTypeSE.BankDocumentsJournalConst)]
  public class BankDocumentsJournalDataView : DocumentsJournal<DocumentsJournalDataProvider.DataRow, DocumentsJournalDataProvider.Param>
  {
    public BankDocumentsJournalDataView() : base(ReportTypesSE.BankDocument)
    {
      DataProvider = new BankDocumentsJournalDataProvider(TradeSettings.CreateTradeClient());
    }
  }

  [DataView(DataProviderTypeSE.PurchaseDocumentsJournalConst)]
  public class PurchaseDocumentsJournalDataView : DocumentsJournal<DocumentsJournalDataProvider.DataRow, DocumentsJournalDataProvider.Param>
  {
    public PurchaseDocumentsJournalDataView() : base(ReportTypesSE.PurchaseDocument)
    {
      DataProvider = new PurchaseDocumentsJournalDataProvider(TradeSettings.CreateTradeClient());
    }
  }

  [DataView(DataProviderTypeSE.SaleDocumentsJournalConst)]
  public class SaleDocumentsJournalDataView : DocumentsJournal<DocumentsJournalDataProvider.DataRow, DocumentsJournalDataProvider.Param>
  {
    public SaleDocumentsJournalDataView() : base(ReportTypesSE.SaleDocument)
    {
      DataProvider = new SaleDocumentsJournalDataProvider(TradeSettings.CreateTradeClient());
    }
  }

  [DataView(DataProviderTypeSE.WarehouseDocumentsJournalConst)]
  public class WarehouseDocumentsJournalDataView : DocumentsJournal<DocumentsJournalDataProvider.DataRow, DocumentsJournalDataProvider.Param>
  {
    public WarehouseDocumentsJournalDataView() : base(ReportTypesSE.WarehouseDocument)
    {
      DataProvider = new WarehouseDocumentsJournalDataProvider(TradeSettings.CreateTradeClient());
    }
  }

  [DataView(DataProviderTypeSE.TaxInvoicesDocumentsJournalConst)]
  public class TaxInvoicesDocumentsJournalDataView : DocumentsJournal<DocumentsJournalDataProvider.DataRow, DocumentsJournalDataProvider.Param>
  {
    public TaxInvoicesDocumentsJournalDataView() : base(ReportTypesSE.TaxInvoices)
    {
      DataProvider = new TaxInvoicesDocumentsJournalDataProvider(TradeSettings.CreateTradeClient());
    }
  }

  [DataView(DataProviderTypeSE.ReceivedTaxInvoicesDocumentsJournalConst)]
  public class ReceivedTaxInvoicesDocumentsJournalDataView : DocumentsJournal<DocumentsJournalDataProvider.DataRow, DocumentsJournalDataProvider.Param>
  {
    public ReceivedTaxInvoicesDocumentsJournalDataView() : base(ReportTypesSE.ReceivedTaxInvoices)
    {
      DataProvider = new ReceivedTaxInvoicesDocumentsJournalDataProvider(TradeSettings.CreateTradeClient());
    }
  }

  [DataView(DataProviderTypeSE.IBCorrespondentDocumentsJournalConst)]
  public class IBCorrespondentDocumentsJournalDataView : DocumentsJournal<DocumentsJournalDataProvider.DataRow, DocumentsJournalDataProvider.Param>
  {
    public IBCorrespondentDocumentsJournalDataView() : base(ReportTypesSE.IBCorrespondent)
    {
      DataProvider = new IBCorrespondentDocumentsJournalDataProvider(TradeSettings.CreateTradeClient());
    }
  }

  [DataView(DataProviderTypeSE.TransportationDocumentsJournalConst)]
  public class TransportationDocumentsJournalDataView : DocumentsJournal<DocumentsJournalDataProvider.DataRow, DocumentsJournalDataProvider.Param>
  {
    public TransportationDocumentsJournalDataView() : base(ReportTypesSE.TransportationDocument)
    {
      DataProvider = new IBCorrespondentDocumentsJournalDataProvider(TradeSettings.CreateTradeClient());
    }
  }

  [DataView(DataProviderTypeSE.ECRCheckDocumentsJournalConst)]
  public class ECRCheckDocumentsJournalDataView : DocumentsJournal<DocumentsJournalDataProvider.DataRow, DocumentsJournalDataProvider.Param>
  {
    public ECRCheckDocumentsJournalDataView() : base(ReportTypesSE.ECRCheckDocument)
    {
      DataProvider = new ECRCheckDocumentsJournalDataProvider(TradeSettings.CreateTradeClient());
    }
  }

  [DataView(DataProviderTypeSE.PurchaseOrdersDocumentsJournalConst)]
  public class PurchaseOrdersDocumentsJournalDataView : DocumentsJournal<DocumentsJournalDataProvider.DataRow, DocumentsJournalDataProvider.Param>
  {
    public PurchaseOrdersDocumentsJournalDataView() : base(ReportTypesSE.PurchaseOrderDocument)
    {
      DataProvider = new PurchaseOrdersDocumentsJournalDataProvider(TradeSettings.CreateTradeClient());
    }
  }

  [DataView(DataProviderTypeSE.SentInvoicesForPaymentDocumentsJournalConst)]
  public class SentInvoicesForPaymentDocumentsJournalDataView : DocumentsJournal<DocumentsJournalDataProvider.DataRow, DocumentsJournalDataProvider.Param>
  {
    public SentInvoicesForPaymentDocumentsJournalDataView() : base(ReportTypesSE.SentInvoicesForPayment)
    {
      DataProvider = new SentInvoicesForPaymentDocumentsJournalDataProvider(TradeSettings.CreateTradeClient());
    }
  }

  [DataView(DataProviderTypeSE.ReconcilationStatementsDocumentsJournalConst)]
  public class ReconcilationStatementsDocumentsJournalDataView : DocumentsJournal<DocumentsJournalDataProvider.DataRow, DocumentsJournalDataProvider.Param>
  {
    public ReconcilationStatementsDocumentsJournalDataView() : base(ReportTypesSE.ReconciliationStatements)
    {
      DataProvider = new ReconcilationStatementsDocumentsJournalDataProvider(TradeSettings.CreateTradeClient());
    }
  }

  [DataView(DataProviderTypeSE.BillDocumentsJournalConst)]
  public class BillDocumentsJournalDataView : DocumentsJournal<DocumentsJournalDataProvider.DataRow, DocumentsJournalDataProvider.Param>
  {
    public BillDocumentsJournalDataView() : base(ReportTypesSE.BillDocument)
    {
      DataProvider = new BillDocumentsJournalDataProvider(TradeSettings.CreateTradeClient());
    }
  }

  [DataView(DataProviderTypeSE.DiscountsDocumentsJournalConst)]
  public class DiscountsDocumentsJournalDataView : DocumentsJournal<DocumentsJournalDataProvider.DataRow, DocumentsJournalDataProvider.Param>
  {
    public DiscountsDocumentsJournalDataView() : base(ReportTypesSE.DiscountDocument)
    {
      DataProvider = new DiscountsDocumentsJournalDataProvider(TradeSettings.CreateTradeClient());
    }
  }

  /// <summary>
  /// This journal replaces the inherited delete actions with full deletion: the single-row and
  /// multi-row paths each confirm first and may write an XML export before deleting.
  /// </summary>
  [DataView(DataProviderTypeSE.DeletedDocumentsJournalConst)]
  public class DeletedDocumentsJournalDataView : DocumentsJournal<DocumentsJournalDataProvider.DataRow, DocumentsJournalDataProvider.Param>
  {
    public DeletedDocumentsJournalDataView() : base(ReportTypesSE.DeletedDocument)
    {
      DataProvider = new DeletedDocumentsJournalDataProvider(TradeSettings.CreateTradeClient());
    }

    /// <summary>
    /// Deletes only the focused row, then updates that row in the panel rather than reloading the
    /// whole view.
    /// </summary>
    public override void Delete()
    {
      // The focused row is cast with as, and every step below reads its document type and ISN.
      var row = HostingEnvironment.CurrentViewPanel.FocusedRow() as DocumentsJournalDataProvider.DataRow;
      // The prompt names the document's full caption and passes No as the default result, so only
      // an explicit Yes goes ahead.
      if (MessageBox.Show(string.Format(Resources.ConfDocFullDelete, Settings.DocumentService.GetFullCaption(row.GetDocType())), ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Exclamation, MessageBoxResult.No) == MessageBoxResult.Yes)
      {
        // The resolved definition is used only to decide whether the panel is exported before the
        // delete.
        Core.UI.Services.DefinitionMappingsService.TryResolveDocumentDefinition(row.DocType, out var docDefenition);
        if (docDefenition.IsExchangeable)
        {
          // The name adds a month-day and 24-hour hour-minute-second stamp, so two exports in the
          // same second get the same file name. Export happens before the delete request, while
          // the panel still shows the row.
          string fileName = GetExportDirectory() + @"\Export_DeletedDocuments" + DateTime.Now.ToString("MMdd_HHmmss") + ".xml";
          HostingEnvironment.CurrentViewPanel.ExportToXML(fileName);
        }

        // IsFullDelete is set for this request, and the row's ISN chooses the document. The panel
        // update that follows passes GetDocISN rather than ISN.
        Settings.DocumentService.Delete(row.ISN, new PODeleteRequest { IsFullDelete = true });
        HostingEnvironment.CurrentViewPanel.Update(row.GetDocISN());
      }
    }

    /// <summary>
    /// Deletes all selected rows in one data-processing request, gathers per-document failures into
    /// an error report, then refreshes the whole panel.
    /// </summary>
    public override void DeleteSelected()
    {
      // This viewer collects one entry per failed document and is shown only if at least one error
      // was added.
      var docsReportViewer = new EnumerateErrorsReportViewer(Resources.DeleteErrors, "DeleteSelectedErrors");

      // The selection is read before the prompt, so the count in the confirmation text and the
      // ISNs sent later come from the same list.
      List<DocumentsJournalDataProvider.DataRow> rows = HostingEnvironment.CurrentViewPanel.GetSelectedRows<DocumentsJournalDataProvider.DataRow>();

      if (MessageBox.Show(string.Format(Resources.ConfSelDocFullDelete, rows.Count), ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Exclamation, MessageBoxResult.No) == MessageBoxResult.Yes)
      {
        // The file name is built on every confirmed run but is used only when the export below
        // takes place.
        string fileName = GetExportDirectory() + @"\Export_DeletedDocuments" + DateTime.Now.ToString("MMdd_HHmmss") + ".xml";
        // One export covers the panel if it reports any exchangeable row, unlike the single
        // delete, which checks the definition of one document.
        if (HostingEnvironment.CurrentViewPanel.IDV.ExistExchangeableRow)
        {
          HostingEnvironment.CurrentViewPanel.ExportToXML(fileName);
        }

        // All selected ISNs go in one request, and each delete is both full and marked
        // WithoutValidation.
        var request = new DocumentDeleteSelectedRequestModel
        {
          DocISNs = rows.Select((DocumentsJournalDataProvider.DataRow row) => row.ISN).ToList(),
          DeleteRequest = new PODeleteRequest
          {
            IsFullDelete = true,
            WithoutValidation = true
          }
        };

        // The request runs as a DPR of type Other under the name DeleteSelectedDocuments, and the
        // response gives the success count and the per-document exceptions.
        DocumentDeleteSelectedResponseModel response = DataProcessingRequestHelper.Execute<DocumentDeleteSelectedRequestModel, DocumentDeleteSelectedResponseModel>(DPRType.Other, "DeleteSelectedDocuments", request, 1);

        // A null or empty Exceptions list means no errors are added, so the error viewer stays
        // hidden.
        if (response.Exceptions != null && response.Exceptions.Count > 0)
        {
          foreach (var exception in response.Exceptions)
          {
            // Each error records the exception message with the document ISN it belongs to, so the
            // report shows which documents stayed.
            docsReportViewer.AddError(exception.Exception.Message, exception.DocISN);
          }
        }

        // The whole panel is refreshed here, not single rows, because any number of the selected
        // documents may now be gone.
        HostingEnvironment.CurrentViewPanel.Refresh();

        if (docsReportViewer.HasErrors)
        {
          // The error report appears before the summary box, so the user sees any failures before
          // the count.
          docsReportViewer.Show(false);
        }

        // The summary uses the response's SuccessCount, not the number of selected rows.
        MessageBox.Show(string.Format(Resources.RemovedDocsCount, response.SuccessCount), ProgramName, MessageBoxButton.OK, MessageBoxImage.Asterisk);
      }
    }
  }
}
