/*
 * Prepares the selected trade documents for export to the e-invoicing service.
 * CheckInvoicesForExportEInvoice screens four lists of documents: sale invoices, correction
 * invoices, retail receipts and mobile-payment bills. When a list holds exactly one document, that
 * document must pass or the whole check fails with a message. Larger lists are filtered in place,
 * so the caller keeps only the exportable items. GetInvExportType asks the user for export options
 * and saves the answers in instance fields that other parts of the class read.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Common;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Client.DataProviders;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Xpf.Ribbon;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Forms;
using QuataVik.SME.Core.UI.Services;
using ExcelApp = Microsoft.Office.Interop.Excel.Application;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using System.ServiceModel;
using System.Xml.Linq;
using QuataVik.SME.Common.Exceptions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.SmartEnums;
using System.Windows.Controls;
using DocumentStateSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentStateSE;

namespace QuataVik.SME.Trade.UI.DataView;

public abstract partial class DocumentsJournal<R,P> : DocumentDataView<Client.Data.Reports.DocumentsJournalDataProvider.DataRow, Client.Data.Reports.DocumentsJournalDataProvider.Param>
 {
  /// <summary>
  ///     Проверяет что хотя бы одна фактура может быть выгружена в ИС
  /// </summary>
  /// <param name="taxInvoices">Список НФ накладных на продажу</param>
  /// <param name="taxCorrectionInvoices">Список НФ корректировки накладных на продажу</param>
  /// <param name="taxInvoicesRetail">Список НФ чеков ККМ</param>
  /// <param name="taxBill">Список НФ накладных на платежные услуги мобильного телефона</param>
  /// <param name="exportInNCC">Параметр указывает что экспорт происходит в НСС для иностранной валюты</param>
  private bool CheckInvoicesForExportEInvoice(List<MTInvoice> taxInvoices,
                                            List<MTReturnFromCustomer> taxCorrectionInvoices,
                                            List<MTInvoiceRetail> taxInvoicesRetail, List<MTBill> taxBill, bool exportInNCC = false)
  {
    // The total is taken before any filtering, so the final message reports how many documents
    // were selected, not how many survived.
    var countDoc = taxInvoices.Count + taxCorrectionInvoices.Count + taxInvoicesRetail.Count + taxBill.Count;
    // A single document gets an explicit message and an immediate false return. A list with zero
    // or several documents falls to the silent filtering branch below.
    if (taxInvoices.Count == 1)
    {
      // && binds tighter than ||, so this reads as VAT type 3 or 4, or (currency not AMD and not
      // exporting to NCC). Only sale invoices have this NCC exemption; the other three lists
      // always require AMD.
      if (taxInvoices[0].VATType.Trim() == "3" || taxInvoices[0].VATType.Trim() == "4" ||
          taxInvoices[0].CurrCode != "AMD" && exportInNCC == false)
      {
        MessageBox.Show(QuataVik.SME.Common.Resources.NotInvoiceDoc);
        return false;
      }

      // A non-empty series plus number means the document already has a tax invoice. A document
      // written out in paper form, or one that is deleted, is also rejected.
      if (!string.IsNullOrWhiteSpace((taxInvoices[0].TaxInvoiceSeries + taxInvoices[0].TaxInvoiceNumber)) ||
          taxInvoices[0].ExportedType.Trim() == TaxInvoicesWriteTypesSE.TaxInvExportFormPaper.Value || taxInvoices[0].State == DocumentStateSE.Deleted)
      {
        MessageBox.Show(Trade.Common.Resources.InvoiceNotForExport);
        return false;
      }
    }
    else
    {
      // The loop runs backwards so that removing an item never shifts the indexes still to be
      // visited. With zero items the body never runs.
      for (var i = taxInvoices.Count-1; i >= 0; i--)
      {
        if (taxInvoices[i].VATType.Trim() == "3" || taxInvoices[i].VATType.Trim() == "4" 
            || (taxInvoices[i].CurrCode != "AMD" && exportInNCC == false) ||
            !string.IsNullOrWhiteSpace((taxInvoices[i].TaxInvoiceSeries + taxInvoices[i].TaxInvoiceNumber))||
            taxInvoices[i].ExportedType.Trim() == TaxInvoicesWriteTypesSE.TaxInvExportFormPaper.Value ||
            taxInvoices[i].State == DocumentStateSE.Deleted)
        {
          // The removal mutates the list the caller passed in, so after a true result the caller's
          // lists hold only exportable documents.
          taxInvoices.Remove(taxInvoices[i]);
        }
      }
    }

    //Проверки для НФ корректировки накладной
    if (taxCorrectionInvoices.Count == 1)
    {
      // If a lone correction invoice fails, the method returns false even when other lists hold
      // exportable documents. Lists after this one are never checked.
      if (taxCorrectionInvoices[0].VATType.Trim() == "3" || taxCorrectionInvoices[0].VATType.Trim() == "4" ||
          taxCorrectionInvoices[0].CurrCode != "AMD")
      {
        MessageBox.Show(QuataVik.SME.Common.Resources.NotInvoiceDoc);
        return false;
      }

      if (!string.IsNullOrWhiteSpace(taxCorrectionInvoices[0].TaxInvoiceSeries + taxCorrectionInvoices[0].TaxInvoiceNumber) || 
          taxCorrectionInvoices[0].ExportedType.Trim() == TaxInvoicesWriteTypesSE.TaxInvExportFormPaper.Value || taxCorrectionInvoices[0].State == DocumentStateSE.Deleted)
      {
        MessageBox.Show(Trade.Common.Resources.InvoiceNotForExport);
        return false;
      }
    }
    else
    {
      for (var i = taxCorrectionInvoices.Count-1; i >= 0; i--)
      {
        // Correction invoices use the same filter as sale invoices, except that non-AMD currency
        // is always excluded.
        if (taxCorrectionInvoices[i].VATType.Trim() == "3" || taxCorrectionInvoices[i].VATType.Trim() == "4" ||
            taxCorrectionInvoices[i].CurrCode != "AMD" ||
            !string.IsNullOrWhiteSpace(taxCorrectionInvoices[i].TaxInvoiceSeries + taxCorrectionInvoices[i].TaxInvoiceNumber) ||
            taxCorrectionInvoices[i].ExportedType.Trim() == TaxInvoicesWriteTypesSE.TaxInvExportFormPaper.Value ||
            taxCorrectionInvoices[i].State == DocumentStateSE.Deleted)
        {
          taxCorrectionInvoices.Remove(taxCorrectionInvoices[i]);
        }
      }
    }

    //Проверки для НФ чеков ККМ
    if (taxInvoicesRetail.Count == 1)
    {
      // Retail receipts use the same one-document-versus-many logic. Here the second check sits in
      // an else branch, which has the same effect as the early returns used for the other lists.
      if (taxInvoicesRetail[0].VATType.Trim() == "3" ||
          taxInvoicesRetail[0].VATType.Trim() == "4" ||
          taxInvoicesRetail[0].CurrCode != "AMD")
      {
        MessageBox.Show(QuataVik.SME.Common.Resources.NotInvoiceDoc);
        return false;
      }
      else
      {
        if (!string.IsNullOrWhiteSpace(taxInvoicesRetail[0].TaxInvoiceSeries + taxInvoicesRetail[0].TaxInvoiceNumber) ||
            taxInvoicesRetail[0].ExportedType.Trim() == TaxInvoicesWriteTypesSE.TaxInvExportFormPaper.Value ||
            taxInvoicesRetail[0].State == DocumentStateSE.Deleted)
        {
          MessageBox.Show(Trade.Common.Resources.InvoiceNotForExport);
          return false;
        }
      }
    }
    else
    {
      for (var i = taxInvoicesRetail.Count - 1; i >= 0; i--)
      {
        if(taxInvoicesRetail[i].VATType.Trim() == "3" || taxInvoicesRetail[i].VATType.Trim() == "4" ||
           taxInvoicesRetail[i].CurrCode != "AMD" ||
           !string.IsNullOrWhiteSpace(taxInvoicesRetail[i].TaxInvoiceSeries + taxInvoicesRetail[i].TaxInvoiceNumber) ||
           taxInvoicesRetail[i].ExportedType.Trim() == TaxInvoicesWriteTypesSE.TaxInvExportFormPaper.Value ||
           taxInvoicesRetail[i].State == DocumentStateSE.Deleted)
        {
          taxInvoicesRetail.Remove(taxInvoicesRetail[i]);
        }
      }
    }

    //Проверки для НФ накладных на платежные услуги мобильного телефона
    if (taxBill.Count == 1)
    {
      // The bill VAT type is compared without Trim, unlike the other three lists.
      if (taxBill[0].VATType == "3" || taxBill[0].VATType == "4" ||
          taxBill[0].CurrCode != "AMD")
      {
        MessageBox.Show(QuataVik.SME.Common.Resources.NotInvoiceDoc);
        return false;
      }

      if (!string.IsNullOrWhiteSpace((taxBill[0].TaxInvoiceSeries + taxBill[0].TaxInvoiceNumber)) ||
          taxBill[0].ExportedType.Trim() == TaxInvoicesWriteTypesSE.TaxInvExportFormPaper.Value || taxBill[0].State == DocumentStateSE.Deleted)
      {
        MessageBox.Show(Trade.Common.Resources.InvoiceNotForExport);
        return false;
      }
    }
    else
    {
      // For example, three bills where one is deleted and one already numbered leaves one bill in
      // the list, and the method can return true.
      for (var i = taxBill.Count - 1; i >= 0; i--)
      {
        if(taxBill[i].VATType == "3" || taxBill[i].VATType == "4" ||
           taxBill[i].CurrCode != "AMD" ||
           !string.IsNullOrWhiteSpace((taxBill[i].TaxInvoiceSeries + taxBill[i].TaxInvoiceNumber)) ||
           taxBill[i].ExportedType.Trim() == TaxInvoicesWriteTypesSE.TaxInvExportFormPaper.Value ||
           taxBill[i].State == DocumentStateSE.Deleted)
        {
          taxBill.Remove(taxBill[i]);
        }
      }
    }

    //Итоговая проверка
    if (taxInvoices.Count == 0 && taxCorrectionInvoices.Count == 0 && taxInvoicesRetail.Count == 0 && taxBill.Count == 0)
    {
      // This runs when every list ended empty. For example, three selected invoices that are all
      // numbered leave countDoc at 3, so the message reports 3. If nothing was selected at all, it
      // reports 0.
      MessageBox.Show(string.Format(QuataVik.SME.Common.Resources.SelectedInvoicesNotForExportToXML, countDoc));
      return false;
    }
    // Returns true when at least one document survived filtering, or when every single-document
    // list passed.
    return true;
  }

  /// <summary>
  /// Returns true only when the user confirms the dialog, after saving the options in fields. On
  /// cancel it returns false and the fields keep their previous values. isAccDoc only changes the
  /// caption of the document-type drop-down.
  /// </summary>
  private bool GetInvExportType(bool isAccDoc)
  {
    var exportTypes = new DialogWindow { Caption = QuataVik.SME.Common.Resources.ExportDosToEInvoicing, Name = "InvExportForEInv" };
    var parentGroup =
      exportTypes.AddHorizontalLayoutGroup(null, LayoutGroupView.Group, "", 4);
    // Adds the store-values button, which lets the dialog keep the user's previous choices.
    exportTypes.AddStoreValuesButton(parentGroup);

    exportTypes.AddDropDownControl(parentGroup, "ExportType", QuataVik.SME.Common.Resources.Export, new SmartEnum(typeof(TaxServiceSourceTypeSE)));

    // The document-type drop-down is limited to these two values of TaxAccAndInvoiceDocsTypeSE.
    var docsTypes = new List<string>{TaxAccAndInvoiceDocsTypeSE.Goods.Value,
                                        TaxAccAndInvoiceDocsTypeSE.Services.Value};
    exportTypes.AddDropDownControl("InvType", isAccDoc ? Trade.Common.Resources.AccDocType : QuataVik.SME.Common.Resources.TaxAccType, new SmartEnum(typeof(TaxAccAndInvoiceDocsTypeSE), docsTypes), false);
    // The caption interpretation preselects code "2". Further down, only code "1" turns
    // _exportCaption on.
    exportTypes.AddDropDownControl("Captions", QuataVik.SME.Common.Resources.ExportCaptionInterpretation, new SmartEnum(typeof(CaptionSE)), true).Code = "2";
    exportTypes.AddBooleanControl("ExportDiscount", QuataVik.SME.Common.Resources.ExportDiscount, true);
    exportTypes.AddBooleanControl("IsNotRequiredTaxCode", Trade.Common.Resources.TaxCodeIsNotRequired, true);
    // The e-mark option exists only when marking is in use. Without it, the dialog has no
    // ExportEmarkCodes entry.
    if (Settings.ParametersService.UseMarking())
    {
      exportTypes.AddBooleanControl("ExportEmarkCodes", Trade.Common.Resources.ExportEMarkCodes, true);
    }

    // The dialog result is converted to bool, so anything other than a confirmation skips storing
    // the options.
    if (Convert.ToBoolean(exportTypes.ShowDialog()))
    {
      _invExpType = Convert.ToString(exportTypes["InvType"]);
      _exportCaption = Convert.ToString(exportTypes["Captions"]) == "1";
      _exportDiscount = Convert.ToBoolean(exportTypes["ExportDiscount"]);
      _isNotRequiredTaxCode = Convert.ToBoolean(exportTypes["IsNotRequiredTaxCode"]);
      // UseMarking is checked again so that, thanks to short-circuiting, the missing
      // ExportEmarkCodes entry is never read when marking is off. In that case the field is set to
      // false.
      _exportEmarkCodes = Settings.ParametersService.UseMarking() && Convert.ToBoolean(exportTypes["ExportEmarkCodes"]);
      _eInvExportType = Convert.ToInt16(exportTypes["ExportType"]);
      return true;
    }

    // On cancel no field is touched, and the caller gets false.
    return false;
  }
}
