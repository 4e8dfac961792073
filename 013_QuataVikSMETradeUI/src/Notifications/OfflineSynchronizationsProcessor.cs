/*
 * Sends offline documents from the local database to the server, deletes old ones, and logs
 * failures as warnings instead of throwing. SendOfflineDocuments takes processed, unsent documents
 * dated within a window that ends today and sends each one separately, so one failure does not
 * stop the rest. Each failure is counted, and a description is added to the send-error report
 * viewer. After a non-empty batch it refreshes the next document numbers for three sale document
 * types. Synchronization is always reported as enabled.
 */
using System;
using System.Collections.Generic;
using Serilog;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.BackgroundWorks;
using QuataVik.SME.Core.UI.Report;
using QuataVik.SME.Core.UI.SmartEnums;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Common;
using DocumentStateSE = QuataVik.SME.Common.SmartEnums.DocumentStateSE;
using DocumentTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentTypeSE;

namespace QuataVik.SME.Trade.UI.Notifications;

public class OfflineSynchronizationsProcessor : OfflineSynchronizationsProcessorBase
{
    public bool OfflineDocumentsDeleteChecked { get; set; }

    public short OfflineDocumentsSendPeriodInM = 1;
    /// <summary>
    /// Days back from today included in the send window; with 2, documents dated from two days ago
    /// through today are picked up.
    /// </summary>
    public short OfflineDocumentsSendPrevDaysCount = 2;

    public EnumerateErrorsReportViewer OfflineDocumentsSendErrorRepViewer =
        new(Resources.SendErrors, "SendErrors");

    public DateTime? OfflineDocumentsSendLastDate = null;

    public override bool IsSynchronizationsEnabled()
    {
        return true;
    }

    public void SendOfflineDocuments(out int successCount, out int errorCount)
    {
        // Both counters start at zero, so callers get 0/0 when nothing is found or the outer catch
        // fires before any send.
        successCount = 0;
        errorCount = 0;

        try
        {
            // Called before any document is sent, so the errors added below belong to this run.
            OfflineDocumentsSendErrorRepViewer.Recreate();
            List<Guid> isns = Core.UI.Settings.LocalDBDocumentService.GetDocISNs(
                DateTime
                    .Today.AddDays(-OfflineDocumentsSendPrevDaysCount)
                    .ToDateOnly(),
                DateTime.Today.ToDateOnly(),
                LocalDBDocumentSyncStateSE.NotSent,
                DocumentStateSE.Processed
            );
            // An empty window returns here, which also skips the document-number refresh below.
            if (isns.Count == 0)
            {
                return;
            }

            foreach (Guid docIsn in isns)
            {
                // The per-document try means a failing send is counted and reported while the loop
                // moves on to the next identifier.
                try
                {
                    Core.UI.Settings.LocalDBDocumentService.SendToServer(docIsn);
                    successCount++;
                }
                catch (Exception ex)
                {
                    // The document is reloaded only to build its type caption, number and date for
                    // the report; if Load throws, the outer catch ends the whole run.
                    Document doc = Core.UI.Settings.LocalDBDocumentService.Load(docIsn);
                    errorCount++;
                    string description =
                        string.Format(
                            Resources.DocDescrWithDate,
                            DocumentTypeSE.FromValue(doc.POType).Caption,
                            doc.DocNum,
                            doc.DocDate.FormatDDMMYYYY()
                        )
                        + "\r\n"
                        + ex.Message;

                    OfflineDocumentsSendErrorRepViewer.AddError(description);
                }
            }
            // This refresh runs after any non-empty batch, even when every send failed.
            SaleWindowHelper.GetNextDocumentNumberAndRefreshOfflineIfNeeded(
                DocumentTypeSE.MTBill
            );
            SaleWindowHelper.GetNextDocumentNumberAndRefreshOfflineIfNeeded(
                DocumentTypeSE.MTReturnFromCustomer
            );
            SaleWindowHelper.GetNextDocumentNumberAndRefreshOfflineIfNeeded(
                DocumentTypeSE.MTBillReturn
            );
        }
        catch (Exception ex)
        {
            // Counts already reached are kept in the out parameters when this outer handler logs.
            Log.Warning(ex, $"SendOfflineDocuments (Database - {Core.UI.Settings.LoginService.Database})");
        }
    }

    public void DeleteOldOfflineDocuments()
    {
        try
        {
            Core.UI.Settings.LocalDBDocumentService.DeleteOldDocuments();
        }
        catch (Exception ex)
        {
            Log.Warning(ex, $"DeleteOldOfflineDocuments (Database - {Core.UI.Settings.LoginService.Database})");
        }
    }
}
