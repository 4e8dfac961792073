/*
 * Opens a print preview for a trade document after settling which print template to use. The
 * template comes from the caller, otherwise from a per-type parameter for bills and bill returns,
 * otherwise from the cached default template for the document's print type. In offline mode the
 * template file is loaded locally before the preview. Failures are handed to the shared error
 * handler instead of reaching the caller.
 */
using System;
using System.Windows;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Models.PrintableElements;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using Microsoft.Extensions.DependencyInjection;
using Resources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.Helpers;

internal static class PrintingHelper
{
    /// <summary>
    /// Вызывает модальное окно печати с документом
    /// </summary>
    /// <param name="tradeDocument">Торговый документ</param>
    /// <param name="printCopies">Количество копий</param>
    /// <param name="templateCode">Код шаблона печати</param>
    public static void PrintTradeDocument(TradeDocument tradeDocument, short printCopies = 1, string templateCode = "")
    {
        // Every exception below, including the wrapped offline template error and a failed parse
        // of the print type, ends in Settings.ErrorHandler, so callers never see it.
        try
        {
            // A null document returns quietly without opening any window.
            if (tradeDocument == null)
            {
                return;
            }

            // Если передан пустой тогда получаем из документа
            if (string.IsNullOrWhiteSpace(templateCode))
            {
                if (tradeDocument.POType == DocumentTypeSE.MTBill.Value)
                {
                    templateCode = Settings.ParametersService.MTCheckTemplate();
                }
                else if (tradeDocument.POType == DocumentTypeSE.MTBillReturn.Value)
                {
                    templateCode = Settings.ParametersService.RetCheckTemplate();
                }
            }

            // Reached when no template was passed and the type-specific parameter is missing or
            // blank; a return from customer always lands here when no template was passed.
            if (string.IsNullOrWhiteSpace(templateCode))
            {
                var printType = string.Empty;
                if (tradeDocument.POType == DocumentTypeSE.MTBill.Value)
                {
                    printType = PrintTemplateDocumentTypeSE.MTBill.Value;
                }
                else if (tradeDocument.POType == DocumentTypeSE.MTBillReturn.Value)
                {
                    printType = PrintTemplateDocumentTypeSE.MTBillReturn.Value;
                }
                else if (tradeDocument.POType == DocumentTypeSE.MTReturnFromCustomer.Value)
                {
                    printType = PrintTemplateDocumentTypeSE.MTReturnFromCustomer.Value;
                }

                // The print type value is parsed to a short key for the cached default template
                // lookup, and that template's Name becomes the code used from here on.
                templateCode = Settings.CoreCacheService.Template.GetDefaultPrintTemplate(short.Parse(printType), true).Name;
            }

            if (Settings.IsOffline)
            {
                try
                {
                    // Offline, the template file has to be loaded locally; any load failure is
                    // rewrapped with the template-not-found message.
                    Settings.ServiceProvider.GetRequiredService<ITemplateService>().LoadTemplateFileOffline(templateCode);
                }
                catch (Exception loadTemplateException)
                {
                    throw new ASException(Resources.PrintTemplateNotFound, loadTemplateException);
                }
            }

            Settings.ServiceProvider.GetRequiredService<ITemplateSubstitutionService>().PrintPreview(tradeDocument,
                PrintMode.PrintPreview, templateCode, CheckPrinterInfo.GetInstance().CheckPrinterName, printCopies);
        }
        catch (Exception e)
        {
            Settings.ErrorHandler(e);
        }
    }
}
