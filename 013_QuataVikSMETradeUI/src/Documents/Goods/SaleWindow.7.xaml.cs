/*
 * Prints the sale window's current sale or return document through a print template and can then
 * print a check or reset the window. OnPrintClick builds or saves the document according to
 * parameters and the window's document type, then resolves a template code: the caller's code,
 * then the configured template, then the default template for the document type. When offline, it
 * loads the template file before previewing. OnPrintCheckButtonClick prints a check and can then
 * call OnPrintClick for the document print.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.PrintableElements;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.Documents.Base;
using DevExpress.Utils;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.DragDrop;
using DevExpress.Xpf.Printing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System;
using System.Windows;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    public partial class SaleWindow : BasePOSSaleWindow, IScanable, IMagneticCardReadable
    {
        /// <summary>
        /// An empty templateCodeTextEdit makes the method pick the template itself; any failure,
        /// including a failed template load, goes to Settings.ErrorHandler.
        /// </summary>
        private void OnPrintClick(short printCopies = 1, string templateCodeTextEdit = "")
        {
            try
            {
                TradeDocument currentDoc;

                // With PrintMTCheckAndNew on and no pending ECR save-and-print, the document is
                // saved before printing; otherwise it is only filled from the window's data.
                if (Settings.ParametersService.PrintMTCheckAndNew() && !_saveAndPrintECR)
                    currentDoc = SaveSaleDocument(false);
                else if (_docIsSale)
                    currentDoc = FillMTBillDocument();
                else if (_docType == DocumentTypeSE.MTBillReturn)
                    currentDoc = FillMTBillReturnDocument();
                else
                    currentDoc = FillRetFromCustomerDocument(DocumentStateSE.Draft);


                // A null document stops printing without reporting anything here.
                if (currentDoc is null)
                    return;

                // Only bills and bill returns have a configured template; a return from customer
                // skips straight to the default template.
                if (string.IsNullOrWhiteSpace(templateCodeTextEdit))
                {
                    if (currentDoc.POType == DocumentTypeSE.MTBill)
                        templateCodeTextEdit = Settings.ParametersService.MTCheckTemplate();
                    else if (currentDoc.POType == DocumentTypeSE.MTBillReturn)
                        templateCodeTextEdit = Settings.ParametersService.RetCheckTemplate();
                }

                if (string.IsNullOrWhiteSpace(templateCodeTextEdit))
                {
                    string docCode = string.Empty;
                    if (currentDoc.POType == DocumentTypeSE.MTBill)
                        docCode = PrintTemplateDocumentTypeSE.MTBill.Value;
                    else if (currentDoc.POType == DocumentTypeSE.MTBillReturn)
                        docCode = PrintTemplateDocumentTypeSE.MTBillReturn.Value;
                    else if (currentDoc.POType == DocumentTypeSE.MTReturnFromCustomer)
                        docCode = PrintTemplateDocumentTypeSE.MTReturnFromCustomer.Value;
                    // If POType matches none of the three types, docCode stays empty, short.Parse
                    // throws, and the outer catch reports it.
                    templateCodeTextEdit = Settings.CoreCacheService.Template.GetDefaultPrintTemplate(short.Parse(docCode)).Name;
                }

                if (Settings.IsOffline)
                {
                    try
                    {
                        Settings.ServiceProvider.GetRequiredService<ITemplateService>().LoadTemplateFileOffline(templateCodeTextEdit);
                    }
                    catch (Exception ex)
                    {
                        // Rethrowing as ASException with the template-not-found message lets the
                        // outer catch report a clearer error while keeping the cause as the inner
                        // exception.
                        throw new ASException(
                            CommonResources.PrintTemplateNotFound,
                            innerException: ex);
                    }
                }

                Settings.ServiceProvider.GetRequiredService<ITemplateSubstitutionService>()
                    .PrintPreview(currentDoc, PrintMode.PrintPreview, templateCodeTextEdit, CustomUIElements.UserControls.CheckPrinterInfo.GetInstance().CheckPrinterName, count: printCopies);



                // The same parameter checked at the start decides the follow-up: print the ECR
                // check or start a new document.
                if (Settings.ParametersService.PrintMTCheckAndNew())
                {
                    if (_saveAndPrintECR)
                        PrintCheck();
                    else
                        NewAfterStore();
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }



        private void OnPrintCheckButtonClick()
        {
            PrintCheck();

            // The document is printed as well only when product printing is on and the ECR check
            // did not already go to the check printer.
            if (Settings.ParametersService.PrintECRAndProductCheck() && !Settings.ParametersService.PrintECRCheckOnCheckPrinter())
                OnPrintClick();
        }

    }
}
