/*
 * Runs purchase, refund, cancel and settlement on a payment terminal at the given address, opening
 * and disposing a new client for each operation. Purchase hands back the terminal's CRN through an
 * out parameter, and Cancel takes that CRN. Refund takes a base rrn together with the amount.
 * After each call the response goes to CheckAndPrintReceipts, which prints any merchant and
 * cardholder receipts on the check printer when the parameter allows it. A terminal error in
 * purchase, refund or cancel still prints the receipts in its response before it is rethrown.
 */
using System;
using QuataVik.SME.Trade.Common.Models.PrintableElements;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.TorviLia;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Models;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Common;
using Microsoft.Extensions.DependencyInjection;

namespace QuataVik.SME.Trade.UI.Helpers
{
    /// <summary>
    /// Wraps the Ixvotra Pay terminal client and prints any receipts the terminal returns.
    /// </summary>
    internal static class TorviLiaHelper
    {
        /// <summary>
        /// poscrn is assigned only on success. On a TorviLiaException the receipts in the error
        /// response are printed and the exception is rethrown, so callers still see the failure.
        /// </summary>
        internal static PosTerminalResponse Purchase(out long poscrn, string terminalAddress, decimal sum)
        {
            RequestResponseModel res;
            try
            {
                using (var posClient = new QuataVik.TorviLia.TorviLia(terminalAddress))
                {
                    res = posClient.Purchase(sum);
                }
            }
            catch (TorviLiaException exception)
            {
                CheckAndPrintReceipts(exception.Response);
                throw;
            }

            poscrn = res.CRN;

            CheckAndPrintReceipts(res);

            // The second field of the returned response is always an empty string here.
            return new PosTerminalResponse(res.rrn, string.Empty);
        }

        internal static void SettlementReport(string terminalAddress)
        {
            // This operation has no catch, unlike the others, so receipts attached to a settlement
            // error are not printed.
            using (var posClient = new QuataVik.TorviLia.TorviLia(terminalAddress))
            {
                CheckAndPrintReceipts(posClient.Settlement());
            }
        }

        /// <summary>
        /// baserrn goes to the terminal client together with the amount. Errors are handled the
        /// same way as in Purchase.
        /// </summary>
        internal static PosTerminalResponse Refund(string baserrn, string terminalAddress, decimal sum)
        {
            RequestResponseModel res;
            try
            {
                using (var posClient = new QuataVik.TorviLia.TorviLia(terminalAddress))
                {
                    res = posClient.Refund(sum, baserrn);
                }
            }
            catch (TorviLiaException exception)
            {
                CheckAndPrintReceipts(exception.Response);
                throw;
            }

            CheckAndPrintReceipts(res);

            return new PosTerminalResponse(res.rrn, string.Empty);
        }

        /// <summary>
        /// Takes the CRN that Purchase wrote to poscrn. It returns nothing, only prints receipts,
        /// and rethrows terminal errors after printing theirs.
        /// </summary>
        internal static void Cancel(long poscrn, string terminalAddress)
        {
            RequestResponseModel res;
            try
            {
                using (var posClient = new QuataVik.TorviLia.TorviLia(terminalAddress))
                {
                    res = posClient.CancelLastOperation(poscrn);
                }
            }
            catch (TorviLiaException exception)
            {
                CheckAndPrintReceipts(exception.Response);
                throw;
            }

            CheckAndPrintReceipts(res);
        }

        private static void CheckAndPrintReceipts(RequestResponseModel response)
        {
            // Printing is skipped when the check-printer parameter is off or the response is null,
            // including a null response taken from an exception.
            if (!Settings.ParametersService.PrintECRCheckOnCheckPrinter() || response is null)
                return;
            PrintPosReceipts(response);
        }

        private static void PrintPosReceipts(RequestResponseModel response)
        {
            if (string.IsNullOrWhiteSpace(response.merchantReceipt) && string.IsNullOrWhiteSpace(response.cardholderReceipt))
                return;

            // In offline mode the receipt template is loaded from file first. If that fails, an
            // ASException with the template-not-found message is thrown and nothing is printed.
            if (Settings.IsOffline)
            {
                try
                {
                    Settings.ServiceProvider.GetRequiredService<ITemplateService>().LoadTemplateFileOffline(PrintTemplateDocumentTypeSE.PosTerminalReceipt.Value);
                }
                catch (Exception innerEx)
                {
                    throw new ASException(QuataVik.SME.Common.Resources.PrintTemplateNotFound, innerEx);
                }
            }

            var pts = Settings.ServiceProvider.GetRequiredService<ITemplateSubstitutionService>();

            // The merchant copy prints first and without the header image. Each copy is printed
            // once on the check printer, and a blank copy is skipped.
            if (!string.IsNullOrWhiteSpace(response.merchantReceipt))
            {
                var merchantReceipt = new PosTerminalReceipt
                {
                    Caption = QuataVik.SME.Trade.Common.Resources.PosTerminalReceipt,
                    Receipt = response.merchantReceipt,
                    HeaderImage = null,
                };

                pts.PrintPreview(merchantReceipt, PrintMode.Print, PrintTemplateDocumentTypeSE.PosTerminalReceipt.Value, CustomUIElements.UserControls.CheckPrinterInfo.GetInstance().CheckPrinterName, 1);
            }

            if (!string.IsNullOrWhiteSpace(response.cardholderReceipt))
            {
                // Only the cardholder copy gets the header image, decoded from base64. A blank
                // string means no image, and a string that is not valid base64 makes Convert throw
                // a FormatException.
                var cardholderReceipt = new PosTerminalReceipt
                {
                    Caption = QuataVik.SME.Trade.Common.Resources.PosTerminalReceipt,
                    Receipt = response.cardholderReceipt,
                    HeaderImage = string.IsNullOrWhiteSpace(response.headerImageString) ? null : Convert.FromBase64String(response.headerImageString),
                };

                pts.PrintPreview(cardholderReceipt, PrintMode.Print, PrintTemplateDocumentTypeSE.PosTerminalReceipt.Value, CustomUIElements.UserControls.CheckPrinterInfo.GetInstance().CheckPrinterName, 1);
            }
        }
    }
}
