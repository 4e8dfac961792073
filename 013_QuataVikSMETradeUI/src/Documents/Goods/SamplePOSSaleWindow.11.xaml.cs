/*
 * Prints a point-of-sale document in two ways: as a product check through a print template, and as
 * an ECR check for sales and returns. OnPrintClick saves or builds the document, resolves a
 * template and prints it directly. Depending on parameters, it then either hands off to PrintCheck
 * or starts a new document. PrintCheck validates the base document and the cash restrictions, then
 * saves the document and builds a sale or return request. When the terminal type is "2" it first
 * runs an Arcus2 payment or refund, then shows ECRPrintCheckWindow. If the check does not succeed,
 * the saved document is turned back into a draft and reloaded. The fields _summaCashValue,
 * _summaPlCardValue, _ecrCheckNum and the cloned bills are shared with the rest of the window
 * class.
 */
using static QuataVik.ECRConnector.Utilities;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.Documents.Base;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.Models;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Windows;
using Resources = QuataVik.SME.Common.Resources;
using DocumentStateSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentStateSE;
using DocumentTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentTypeSE;
using PrintTemplateDocumentTypeSE = QuataVik.SME.Trade.Common.SmartEnums.PrintTemplateDocumentTypeSE;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
  public partial class SamplePOSSaleWindow : BasePOSSaleWindow, IScanable, IMagneticCardReadable, System.Windows.Markup.IComponentConnector
  {
    /// <summary>
    /// printCopies becomes the copy count, and a non-blank templateCodeTextEdit skips all template
    /// lookup. Exceptions raised anywhere in the method go to Settings.ErrorHandler instead of
    /// propagating to the caller.
    /// </summary>
    private void OnPrintClick(short printCopies = 1, string templateCodeTextEdit = "")
    {
      try
      {
        TradeDocument document;
        // When PrintMTCheckAndNew is on and this print is not part of the ECR save-and-print flow,
        // the document is saved first. Otherwise a document is filled from the window without
        // saving: a sale bill, an MTBillReturn, or a return from customer in Draft state.
        if (ParametersExtensions.PrintMTCheckAndNew(Settings.ParametersService) && !this._saveAndPrintECR)
        {
          document = this.SaveSaleDocument(false);
        }
        else
        {
          if (this._docIsSale)
          {
            document = this.FillMTBillDocument();
          }
          else
          {
            if (this._docType == DocumentTypeSE.MTBillReturn)
              document = this.FillMTBillReturnDocument();
            else
              document = this.FillRetFromCustomerDocument(DocumentStateSE.Draft);
          }
        }
        // A null document means saving or filling produced nothing, so nothing is printed.
        if (document == null)
          return;
        // Templates are resolved in this order: the caller's code, then the parameter template for
        // MTBill or MTBillReturn, then the default template for the document type below.
        if (string.IsNullOrWhiteSpace(templateCodeTextEdit))
        {
          if (document.POType == DocumentTypeSE.MTBill)
          {
            templateCodeTextEdit = ParametersExtensions.MTCheckTemplate(Settings.ParametersService);
          }
          else
          {
            if (document.POType == DocumentTypeSE.MTBillReturn)
              templateCodeTextEdit = ParametersExtensions.RetCheckTemplate(Settings.ParametersService);
          }
        }
        if (string.IsNullOrWhiteSpace(templateCodeTextEdit))
        {
          // The print-template type value is a string and is parsed to short for the
          // default-template lookup in the core cache.
          string empty = string.Empty;
          if (document.POType == DocumentTypeSE.MTBill)
          {
            empty = PrintTemplateDocumentTypeSE.MTBill.Value;
          }
          else
          {
            if (document.POType == DocumentTypeSE.MTBillReturn)
            {
              empty = PrintTemplateDocumentTypeSE.MTBillReturn.Value;
            }
            else
            {
              if (document.POType == DocumentTypeSE.MTReturnFromCustomer)
                empty = PrintTemplateDocumentTypeSE.MTReturnFromCustomer.Value;
            }
          }
          templateCodeTextEdit = Settings.CoreCacheService.Template.GetDefaultPrintTemplate(short.Parse(empty), true).Name;
        }
        // Offline, the template file must be loaded locally before printing. A load failure is
        // reported as PrintTemplateNotFound, with the original exception kept as the inner
        // exception.
        if (Settings.IsOffline)
        {
          try
          {
            Settings.ServiceProvider.GetRequiredService<ITemplateService>().LoadTemplateFileOffline(templateCodeTextEdit);
          }
          catch (Exception ex)
          {
            throw new ASException(CommonResources.PrintTemplateNotFound, ex);
          }
        }
        // Prints directly, without a preview dialog, to the printer named by CheckPrinterInfo,
        // using the requested number of copies.
        Settings.ServiceProvider.GetRequiredService<ITemplateSubstitutionService>().PrintPreview((QuataVik.SME.Common.Models.PrintableElements.PrintableElement) document, QuataVik.SME.Common.Enums.PrintMode.PrintDirect, templateCodeTextEdit, CheckPrinterInfo.GetInstance().CheckPrinterName, (int) printCopies, true, "");
        // The workflow continues only with PrintMTCheckAndNew. In the save-and-print ECR flow the
        // ECR check is printed next; otherwise the window resets for a new document.
        if (!ParametersExtensions.PrintMTCheckAndNew(Settings.ParametersService))
          return;
        if (this._saveAndPrintECR)
        {
          this.PrintCheck();
        }
        else
        {
          this.NewAfterStore(false);
        }
      }
      catch (Exception ex)
      {
        Settings.ErrorHandler(ex, true);
      }
    }

    /// <summary>
    /// Prints the ECR check, then also prints the product check through OnPrintClick. That second
    /// print happens only when PrintECRAndProductCheck is set and PrintECRCheckOnCheckPrinter is
    /// not.
    /// </summary>
    private void OnPrintCheckButtonClick()
    {
      this.PrintCheck();
      if (!ParametersExtensions.PrintECRAndProductCheck(Settings.ParametersService) || ParametersExtensions.PrintECRCheckOnCheckPrinter(Settings.ParametersService))
        return;
      this.OnPrintClick(1, "");
    }

    private void PrintCheck()
    {
      // ip is the percent scale used when recomputing discounts on return rows.
      int ip = 100;
      // A current check number equal to the fixed marker "XXXXXXXX" stops printing with an
      // informational message.
      if (this._ecrCheckNum == "XXXXXXXX")
      {
        QuataVik.SME.Core.UI.MessageBox.Show(CommonResources.ECRMessageForXXXXXXXX, QuataVik.SME.Trade.Common.Resources.ProgramName, MessageBoxButton.OK, MessageBoxImage.Information);
      }
      else
      {
        string templateCode;
        PosTerminalResponse response = null;
        // A return needs a base sale bill. It must be set and is loaded locally when offline. It
        // must carry a non-empty ECR check number, and neither its check number nor its prepayment
        // check number may equal the marker.
        if (!this._docIsSale)
        {
          if (this._baseDocISN == Guid.Empty)
          {
            QuataVik.SME.Core.UI.MessageBox.Show(CommonResources.BaseDocNeedsForECRC, QuataVik.SME.Trade.Common.Resources.ProgramName, MessageBoxButton.OK, MessageBoxImage.Information);
            return;
          }
          MTBill mtBill;
          if (Settings.IsOffline)
          {
            mtBill = Settings.LocalDBDocumentService.Load<MTBill>(this._baseDocISN);
          }
          else
          {
            mtBill = Settings.DocumentService.Load<MTBill>(this._baseDocISN, DocumentTypeSE.MTBill.Value, true, false);
          }
          if (string.IsNullOrWhiteSpace(mtBill.ECRCheckNum))
          {
            QuataVik.SME.Core.UI.MessageBox.Show(CommonResources.ValidateEmptyECRNumForBaseDoc, Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Information);
            return;
          }
          if (mtBill.ECRCheckNum == "XXXXXXXX" || mtBill.PrePaymentECRCheckNum == "XXXXXXXX")
          {
            QuataVik.SME.Core.UI.MessageBox.Show(CommonResources.ECRMessageForXXXXXXXX, QuataVik.SME.Trade.Common.Resources.ProgramName, MessageBoxButton.OK, MessageBoxImage.Information);
            return;
          }
        }
        // request stays null until the sale or return branch builds it. It is typed object because
        // it holds either a PrintReceiptRequest or a PrintReturnReceiptRequest.
        object request = null;
        CashCacheRow cashesCacheRow = TradeSettings.TradeCacheService.Cash.GetItem(this._defaultCash, false);
        // Any non-zero cash amount blocks printing with PayOnlyNonCash in three cases: with a
        // partner tax code, on an OnlyNonCash cash desk, or on a WithLimit desk whose total
        // exceeds 300000. Both settings of ECRCheckPrintCreditAsPartial lead to the same check
        // here. Example: a total of 350000 on a WithLimit desk with 10000 in cash shows the
        // message and returns.
        if (!string.IsNullOrWhiteSpace(this._partnerTaxCode))
        {
          if (ParametersExtensions.ECRCheckPrintCreditAsPartial(Settings.ParametersService))
          {
            if (System.Convert.ToDecimal(this._modernPOSSalePaymentMehtodsPadUserControl.TB_Cash.Text) != 0M)
            {
              QuataVik.SME.Core.UI.MessageBox.Show(CommonResources.PayOnlyNonCash, QuataVik.SME.Trade.Common.Resources.ProgramName, MessageBoxButton.OK, MessageBoxImage.Hand);
              return;
            }
          }
          else
          {
            if (System.Convert.ToDecimal(this._modernPOSSalePaymentMehtodsPadUserControl.TB_Cash.Text) != 0M)
            {
              QuataVik.SME.Core.UI.MessageBox.Show(CommonResources.PayOnlyNonCash, QuataVik.SME.Trade.Common.Resources.ProgramName, MessageBoxButton.OK, MessageBoxImage.Hand);
              return;
            }
          }
        }
        else
        {
          if (cashesCacheRow.CashSummLimitType == CashLimitsSE.OnlyNonCash)
          {
            if (ParametersExtensions.ECRCheckPrintCreditAsPartial(Settings.ParametersService))
            {
              if (System.Convert.ToDecimal(this._modernPOSSalePaymentMehtodsPadUserControl.TB_Cash.Text) != 0M)
              {
                QuataVik.SME.Core.UI.MessageBox.Show(CommonResources.PayOnlyNonCash, QuataVik.SME.Trade.Common.Resources.ProgramName, MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
              }
            }
            else
            {
              if (System.Convert.ToDecimal(this._modernPOSSalePaymentMehtodsPadUserControl.TB_Cash.Text) != 0M)
              {
                QuataVik.SME.Core.UI.MessageBox.Show(CommonResources.PayOnlyNonCash, QuataVik.SME.Trade.Common.Resources.ProgramName, MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
              }
            }
          }
          else
          {
            if (cashesCacheRow.CashSummLimitType == CashLimitsSE.WithLimit && System.Convert.ToDecimal(this._modernPOSSaleTotalUserControl.TB_Total.Text) > new decimal(300000))
            {
              if (ParametersExtensions.ECRCheckPrintCreditAsPartial(Settings.ParametersService))
              {
                if (System.Convert.ToDecimal(this._modernPOSSalePaymentMehtodsPadUserControl.TB_Cash.Text) != 0M)
                {
                  QuataVik.SME.Core.UI.MessageBox.Show(CommonResources.PayOnlyNonCash, QuataVik.SME.Trade.Common.Resources.ProgramName, MessageBoxButton.OK, MessageBoxImage.Hand);
                  return;
                }
              }
              else
              {
                if (System.Convert.ToDecimal(this._modernPOSSalePaymentMehtodsPadUserControl.TB_Cash.Text) != 0M)
                {
                  QuataVik.SME.Core.UI.MessageBox.Show(CommonResources.PayOnlyNonCash, QuataVik.SME.Trade.Common.Resources.ProgramName, MessageBoxButton.OK, MessageBoxImage.Hand);
                  return;
                }
              }
            }
          }
        }
        // Stops if the ECR preliminary checks fail. This runs before the document is saved, so
        // there is nothing to revert.
        if (!this.ECRPreliminaryChecksAndInitialization(cashesCacheRow, false, this._ecrCRN))
          return;
        // For a return, the amount due is subtracted from the cash amount; for example, cash 5000
        // and MustPay 5000 gives 0. Both amounts are read again from the pad after the check
        // window closes.
        this._summaCashValue = System.Convert.ToDecimal(this._modernPOSSalePaymentMehtodsPadUserControl.TB_Cash.Text);
        if (!this._docIsSale)
          this._summaCashValue -= System.Convert.ToDecimal(this._modernPOSSaleTotalUserControl.TB_MustPay.Text);
        this._summaPlCardValue = System.Convert.ToDecimal(this._modernPOSSalePaymentMehtodsPadUserControl.TB_NoCash.Text);

        // The document is stored here. From this point on, failures turn it back into a draft
        // through MakeDocumentDraftAndReloadIt.
        TradeDocument tradeDocument = this.SaveSaleDocument(false);
        if (tradeDocument == null)
          return;

        ECRPrintCheckWindow.ECRCheckType checkType;
        try
        {
          if (this._docIsSale)
          {
            // The saved bill is reloaded into _clonedBill, and its added bonus and prepayment are
            // zeroed before CreatePrintRequest builds the sale request from it.
            if (Settings.IsOffline)
              this._clonedBill = Settings.LocalDBDocumentService.Load<MTBill>(tradeDocument.ISN);
            else
              this._clonedBill = Settings.DocumentService.Load<MTBill>(tradeDocument.ISN, DocumentTypeSE.MTBill.Value, true, false);
            this._clonedBill.SumAddedBonus = new decimal?(0M);
            this._clonedBill.SummaPrePayment = new decimal?(0M);
            request = this.CreatePrintRequest(cashesCacheRow);
            templateCode = PrintTemplateHelper.CombinePrintTemplateName(18, 3);
            checkType = ECRPrintCheckWindow.ECRCheckType.Standard;
          }
          else
          {
            if (Settings.IsOffline)
              this._clonedBillReturn = Settings.LocalDBDocumentService.Load<MTBillReturn>(tradeDocument.ISN);
            else
              this._clonedBillReturn = Settings.DocumentService.Load<MTBillReturn>(tradeDocument.ISN, DocumentTypeSE.MTBillReturn.Value, true, false);
            // On the reloaded return rows, accumulated bonus is moved out of the price and into
            // the discount, rounded to 2 places. Example: Price 1000, DiscountPrice 900,
            // AccumulatedBonus 50, Quantity 2, Summa 1800 and DiscountSumma 200 give DiscountPrice
            // 875, Discount 12.5, Summa 1750 and DiscountSumma 250. A zero Quantity throws, and
            // the general catch below handles it.
            foreach (MTReturnFromCustomerBase.MTRetFromCustSpecificationRow mtRetFromCustSpecificationRow in ((MTReturnFromCustomerBase) this._clonedBillReturn).MTList)
            {
              mtRetFromCustSpecificationRow.DiscountPrice = new decimal?((mtRetFromCustSpecificationRow.DiscountPrice - mtRetFromCustSpecificationRow.AccumulatedBonus / mtRetFromCustSpecificationRow.Quantity).Value.RoundAs(2));
              mtRetFromCustSpecificationRow.Discount = new decimal?(100M - (mtRetFromCustSpecificationRow.DiscountPrice / mtRetFromCustSpecificationRow.Price * (decimal) ip).Value.RoundAs(2));
              mtRetFromCustSpecificationRow.Summa = new decimal?((mtRetFromCustSpecificationRow.Summa - mtRetFromCustSpecificationRow.AccumulatedBonus).Value.RoundAs(2));
              mtRetFromCustSpecificationRow.DiscountSumma = new decimal?((mtRetFromCustSpecificationRow.DiscountSumma + mtRetFromCustSpecificationRow.AccumulatedBonus).Value.RoundAs(2));
            }
            request = this.CreateReturnRequest(cashesCacheRow);
            templateCode = PrintTemplateHelper.CombinePrintTemplateName(38, 3);
            checkType = ECRPrintCheckWindow.ECRCheckType.Return;
          }
          // With terminal type "2", the card payment or refund goes through Arcus2 before the
          // check. When it returns an RRN, the RRN and any terminal id are copied into the receipt
          // request.
          if (this._posTerminalType == "2")
          {
            if (this._docIsSale)
            {
              response = PayWithArcus2IfChosen((MTBill) tradeDocument);
              if (response != null && !string.IsNullOrWhiteSpace(response.RRN))
              {
                PrintReceiptRequest printSaleRequest = (PrintReceiptRequest) request;
                printSaleRequest.rrn = response.RRN;
                if (!string.IsNullOrWhiteSpace(response.TerminalId))
                  printSaleRequest.terminalId = response.TerminalId;
              }
            }
            else
            {
              response = this.RefundArcus2IfChosen((MTBillReturn) tradeDocument);
              if (response != null && !string.IsNullOrWhiteSpace(response.RRN))
              {
                PrintReturnReceiptRequest printRefundRequest = (PrintReturnReceiptRequest) request;
                printRefundRequest.rrn = response.RRN;
                if (!string.IsNullOrWhiteSpace(response.TerminalId))
                  printRefundRequest.terminalId = response.TerminalId;
              }
            }
          }
        }
        catch (Arcus2Client.Arcus2Exception ex)
        {
          // Arcus2 errors are reported by their message only, wrapped in ASException. In both
          // catches the saved document is turned back into a draft and reloaded before returning.
          this.MakeDocumentDraftAndReloadIt(tradeDocument.ISN);
          Settings.ErrorHandler((Exception) new ASException(ex.Message), true);
          return;
        }
        catch (Exception ex)
        {
          this.MakeDocumentDraftAndReloadIt(tradeDocument.ISN);
          Settings.ErrorHandler(ex, true);
          return;
        }
        // chError is set from Succeeded, so true means the check printed. The finally block uses
        // it to choose between a new document and reverting to draft.
        bool chError = false;
        try
        {
          // The first callback prints on another printer with the chosen template. The second runs
          // when printing starts or fails: it writes the check number and error message onto the
          // stored document, replaces tradeDocument.TS with the returned value, and remembers the
          // number in _ecrCheckNum.
          ECRPrintCheckWindow ecrPrintCheckWindow = new ECRPrintCheckWindow((Window) this, this._ecr, cashesCacheRow.ECROperator, cashesCacheRow.ECROperatorPassword, cashesCacheRow.ShowECRTracking, request, checkType, (Action<ECRPrintCheckWindow, PrintReceiptResponse>) ((window, response) => ECRHelpers.PrintOnOtherPrinter(window, response, cashesCacheRow, tradeDocument, templateCode)), (ECRPrintCheckWindow.PrintingStartedOrErrorHappenedEventHandler) ((checkNumber, errorMessage) =>
          {
            List<PropertyWithValue> modifiedProperties = new List<PropertyWithValue>(1)
            {
              new PropertyWithValue("ECRCheckNum", checkNumber)
            };
            tradeDocument.TS = ECRHelpers.ChangeDocECRCheckInfo(checkNumber, errorMessage, tradeDocument.ISN, modifiedProperties, tradeDocument.TS, false);
            this._ecrCheckNum = checkNumber;
          }));
          chError = ecrPrintCheckWindow.Succeeded;
          if (chError)
          {
            // On success, the document receives the window's check number and CRN. When online,
            // the tax code, company name and address reported by the window are sent for the
            // document's cash desk.
            UpdateDocumentAfterCheckPrint(tradeDocument, ecrPrintCheckWindow.CheckNumber, ecrPrintCheckWindow.ECRCrn, false, false);
            if (!Settings.IsOffline)
              TradeSettings.CreateTradeClient().CommonServices.SetCompanyData(tradeDocument.CashDesk, ecrPrintCheckWindow.TaxCode, ecrPrintCheckWindow.CompanyName, ecrPrintCheckWindow.CompanyAddress, ecrPrintCheckWindow.ECRCrn);
            // An Arcus2 sale payment with _nonCashPaymentMethod 0 is confirmed only after the
            // check has printed.
            if (this._docIsSale && this._nonCashPaymentMethod == 0 && this._posTerminalType == "2")
              this.ConfirmArcus2PaymentIfDone(response, (MTBill) tradeDocument);
          }
          // Restores both amounts from the pad, which undoes the return adjustment made before
          // saving.
          this._summaCashValue = System.Convert.ToDecimal(this._modernPOSSalePaymentMehtodsPadUserControl.TB_Cash.Text);
          this._summaPlCardValue = System.Convert.ToDecimal(this._modernPOSSalePaymentMehtodsPadUserControl.TB_NoCash.Text);
        }
        finally
        {
          // Also runs when constructing the window throws; chError is then still false, so the
          // document is reverted.
          if (chError)
          {
            this.NewAfterStore(false);
          }
          else
          {
            // For an Arcus2 sale that did not succeed, the payment is cancelled before reverting.
            // If cancelling throws, the document is still reverted and the exception is rethrown.
            if (this._docIsSale && this._nonCashPaymentMethod == 0 && this._posTerminalType == "2")
            {
              try
              {
                CancelArcus2PaymentIfDone(response, (MTBill) tradeDocument);
                this.MakeDocumentDraftAndReloadIt(tradeDocument.ISN);
              }
              catch (Exception)
              {
                this.MakeDocumentDraftAndReloadIt(tradeDocument.ISN);
                throw;
              }
            }
            else
            {
              this.MakeDocumentDraftAndReloadIt(tradeDocument.ISN);
            }
          }
        }
      }
    }
  }
}
