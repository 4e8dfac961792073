/*
 * Turns selected journal rows into tax-service exports and bulk edits. A dialog stores export
 * options in the fields _priceType, _exportCaption and _eInvExportType. One action copies each
 * selected document's invoice number into its document number. A markings export groups the
 * selected documents by type, converts them, sends them to a file or the service, and records the
 * result, collecting errors in one report viewer. Two CreateTaxDocument overloads build a
 * TaxDocument from an MTInvoice or an MTBill; they read _eInvExportType, _isNotRequiredTaxCode,
 * _exportDiscount and _exportCaption, so that state has to be set before they run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Report;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.TaxService.Enums;
using QuataVik.TaxService.Models;
using QuataVik.TaxService.Models.AccDocs;
using QuataVik.TaxService.Models.Invoices;
using DropDowns = QuataVik.SME.Core.UI.DropDowns;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using DocumentTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentTypeSE;

namespace QuataVik.SME.Trade.UI.DataView;

public abstract partial class DocumentsJournal<R, P> : DocumentDataView<DocumentsJournalDataProvider.DataRow, DocumentsJournalDataProvider.Param> {
    /// <summary>
    /// Shows a modal dialog with export type, price type and caption interpretation. It returns
    /// true only when the dialog is confirmed, and only then copies the choices into instance
    /// fields; on cancel those fields keep whatever values they already had.
    /// </summary>
    private bool GetMTMoveExportParams() {
        var exportWindow = new DialogWindow { Caption = Resources.ExportDosToEInvoicing, Name = "GetPriceTypeForXMLExport" };
        var mainGroup = exportWindow.AddHorizontalLayoutGroup();

        exportWindow.AddStoreValuesButton(mainGroup);

        exportWindow.AddDropDownControl(mainGroup, "ExportType", Resources.Export, new DropDowns.SmartEnum(typeof(TaxServiceSourceTypeSE)));
        exportWindow.AddDropDownControl("PriceType", Resources.PriceListType, new PriceTypesExtended(true));
        exportWindow.AddDropDownControl("Captions", Resources.ExportCaptionInterpretation, new DropDowns.SmartEnum(typeof(CaptionSE))).Code = "2";
        if (Convert.ToBoolean(exportWindow.ShowDialog())) {
            _priceType = Convert.ToString(exportWindow["PriceType"]);
            _exportCaption = Convert.ToString(exportWindow["Captions"]) == "1";
            // The export type code is stored as a short. CreateTaxDocument compares it with
            // TaxServiceSourceTypeSE.EInvoicing.Value to decide whether to query the tax service
            // for TIN data.
            _eInvExportType = Convert.ToInt16(exportWindow["ExportType"]);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Works on the selected rows, or the focused row if none are selected. Each row with a
    /// non-blank invoice number is loaded, its DocNum is set from Left(12) of the invoice number,
    /// and it is stored again. The affected rows are then refreshed and a count is shown.
    /// </summary>
    private void AssignTaxInvNumToDocNum() {
        Mouse.OverrideCursor = Cursors.Wait;
        Dictionary<Guid, short> dictionary = new Dictionary<Guid, short>();
        foreach (var item in Settings.HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<DocumentsJournalDataProvider.DataRow>()) {
            if (!string.IsNullOrWhiteSpace(item.InvoiceNumber)) {
                // Keyed by ISN, with the document type that Load needs for that ISN.
                // Dictionary.Add throws ArgumentException if the same ISN is added twice.
                dictionary.Add(item.ISN, item.DocType);
            }
        }

        // Counts only documents that loaded as non-null. For example, with three qualifying rows
        // where one load returns null, the message reports 2.
        var num = 0;
        if (dictionary.Count > 0) {
            TradeDocument? tradeDocument = null;
            foreach (var item in dictionary) {
                tradeDocument = (TradeDocument?)Settings.DocumentService.Load(item.Key, item.Value, false, false);
                if (tradeDocument != null) {
                    tradeDocument.DocNum = tradeDocument.InvoiceNumber.Left(12);
                    // The document is stored with its current State. The request skips validation,
                    // access checks and grids, and carries a log comment naming this action.
                    Settings.DocumentService.Store(tradeDocument, new StoreRequest { State = tradeDocument.State, LogComment = Resources.AssignTaxInvNumToDocNum, WithoutValidation = true, WithoutAccessCheck = true, WithoutGrids = true });
                    num++;
                }
            }

            // The refresh passes every collected ISN, including any whose load returned null. Each
            // ISN is boxed into a List<object> because that is the type Update takes.
            var currentViewPanel = Settings.HostingEnvironment.CurrentViewPanel;
            List<object> list = [];
            foreach (var item2 in dictionary.Select(x => x.Key)) {
                list.Add(item2);
            }

            currentViewPanel.Update(list);
        }

        Mouse.OverrideCursor = null;
        MessageBox.Show(string.Format(Resources.AssignedDocCount, num), Resources.AssignTaxInvNumToDocNum, MessageBoxButton.OK, MessageBoxImage.Information);
    }

    /// <summary>
    /// Asks for the export type, then runs a fixed sequence: group the selected documents into four
    /// typed lists, run the NCC permission dialog on the invoices, convert everything, export the
    /// markings, and update the documents' export state. Errors from all stages go into one viewer,
    /// which is shown only if it holds any.
    /// </summary>
    private void ExportMarkings() {
        List<MTInvoice> mtInvoices = new List<MTInvoice>();
        List<MTInvoiceRetail> mtInvoiceRetails = new List<MTInvoiceRetail>();
        List<MTReturnFromCustomer> mtReturnFromCustomers = new List<MTReturnFromCustomer>();
        List<MTBill> mtBills = new List<MTBill>();
        var exportType = "";
        var exportTypeWindow = new DialogWindow { Caption = Resources.ExportDosToEInvoicing, Name = "ExportType" };
        var mainGroup = exportTypeWindow.AddHorizontalLayoutGroup();

        exportTypeWindow.AddStoreValuesButton(mainGroup);

        var dropDownControl = exportTypeWindow.AddDropDownControl(mainGroup, "ExportType", Resources.Export, new DropDowns.SmartEnum(typeof(TaxServiceSourceTypeSE)));
        if (Convert.ToBoolean(exportTypeWindow.ShowDialog())) {
            exportType = dropDownControl.Code;
            // Fills the four empty lists by ref; the later steps work only on what this grouping
            // produces.
            GroupDocsByTypeForExport(ref mtInvoices, ref mtInvoiceRetails, ref mtReturnFromCustomers, ref mtBills);
            AllowExportInNCCDialog(mtInvoices);
            List<Service> beneficiaries = [];
            List<Good> beneficiaryGoods = [];
            List<AccDocServices> accDocServicesList = [];
            List<AccDocGoods> accDocGoodsList = [];
            List<Guid> list = [];
            var isSelectedExportTypeGood = false;
            // A single error collector is passed by ref through conversion and then by value to
            // the export and state update, so all stages report into the same window.
            EnumerateErrorsReportViewer enumerateErrorsReportViewer = new EnumerateErrorsReportViewer(Resources.ASerrWindow, "ExportInvoicesToTaxService");
            // The converted result list2 is the input for ExportMarkingsToTaxService. The bool
            // argument and the four ref lists are passed as this method's call requires.
            var list2 = ExportInvoicesToTaxService(ref enumerateErrorsReportViewer, mtInvoices, mtReturnFromCustomers, mtInvoiceRetails, mtBills, ref isSelectedExportTypeGood, true, ref beneficiaries, ref beneficiaryGoods, ref accDocServicesList, ref accDocGoodsList);
            try {
                Mouse.OverrideCursor = Cursors.Wait;
                // File export needs a target directory. If GetExportDirectory returns a blank
                // value, nothing is exported and list stays empty, yet the state update below
                // still runs with that empty list.
                if (exportType == TaxServiceSourceTypeSE.File.Value.ToString()) {
                    var exportDirectory = Settings.CommonCoreHelper.GetExportDirectory();
                    if (!string.IsNullOrWhiteSpace(exportDirectory)) {
                        // exportType is the drop-down code string, parsed back to a short for the
                        // export and state-update calls.
                        list = ExportMarkingsToTaxService(list2, short.Parse(exportType), exportDirectory, enumerateErrorsReportViewer);
                    }
                } else {
                    // Non-file export types pass an empty directory.
                    list = ExportMarkingsToTaxService(list2, short.Parse(exportType), "", enumerateErrorsReportViewer);
                }

                UpdateDocExporteMarkingsdState(enumerateErrorsReportViewer, list, short.Parse(exportType));
            } catch (Exception exc) {
                Settings.ErrorHandler(exc, true);
            } finally {
                Mouse.OverrideCursor = null;
            }

            if (enumerateErrorsReportViewer.HasErrors) {
                enumerateErrorsReportViewer.Show(false, true);
            }
        }
    }

    /// <summary>
    /// Builds a tax document from an invoice. Supplier and buyer data are enriched from a
    /// tax-service TIN lookup only when the export type is EInvoicing and authentication completes;
    /// otherwise company parameters and the invoice's own buyer fields are used.
    /// </summary>
    private TaxDocument CreateTaxDocument(MTInvoice invoice, bool isSelectedExportTypeGood) {
        TINInfo? tinInfosupplier = null;
        TINInfo? tinInfobuyer = null;
        var partnerCacheRow = TradeSettings.TradeCacheService.Partner.GetItem(invoice.PartnerContractGroup.PartnerCode);
        PartnerCacheRow.ContractRow? contractRow = null;
        var taxDocument = (TaxDocument)Settings.DocumentService.Create(DocumentTypeSE.TaxDocument.Value);
        // The && short-circuits, so authentication is attempted only for the EInvoicing export
        // type.
        if (_eInvExportType == TaxServiceSourceTypeSE.EInvoicing.Value && Settings.TaxServiceHelper.EnsureTaxServiceAuthenticationCompleted()) {
            tinInfosupplier = Settings.TaxService.Client.GetTinInfo(Settings.ParametersService.TaxCode());
            if (!string.IsNullOrWhiteSpace(invoice.BuyerTaxCode)) {
                // The buyer is looked up as of the invoice date, and only when a buyer tax code is
                // present.
                tinInfobuyer = Settings.TaxService.Client.GetTinInfo(invoice.BuyerTaxCode, invoice.DocDate.ToDateTime());
            }
        }

        if (partnerCacheRow != null) {
            contractRow = TradeSettings.TradeCacheService.Partner.GetContract(partnerCacheRow, invoice.PartnerContractGroup.ContractCode);
        }

        taxDocument.ISN = invoice.ISN;
        taxDocument.DocNum = invoice.DocNum;
        taxDocument.DocDate = invoice.DocDate;
        taxDocument.BaseDocISN = invoice.BaseISN;
        taxDocument.SupplyDate = invoice.DocDate;
        // The deal number and date stay null when the partner is not in the cache or has no
        // matching contract.
        taxDocument.DealNumber = contractRow?.Description;
        taxDocument.DealDate = contractRow?.ContractDate;
        taxDocument.AdditionalInfo = invoice.Comment;
        taxDocument.SupplierTIN = Settings.ParametersService.TaxCode();
        taxDocument.SupplierVATNumber = tinInfosupplier != null ? tinInfosupplier.VatNumber : "";
        taxDocument.SupplierName = tinInfosupplier != null ? tinInfosupplier.Name + " " + tinInfosupplier.OrganizationalType : Settings.ParametersService.CompanyName();
        taxDocument.SupplierAddress = tinInfosupplier != null ? tinInfosupplier.Address : Settings.ParametersService.CompanyAddress();
        taxDocument.SupplierBankAccountNumber = invoice.SupplierSettlAcc.Trim();
        taxDocument.SupplierBankName = Settings.CoreCacheService.Bank.GetBankCaptionBySettlementAccount(invoice.SupplierSettlAcc.Trim(), out _);
        taxDocument.SupplierAdditionalData = invoice.SupplierAdditionalData.Trim();

        // Comes from the shared _isNotRequiredTaxCode field; the "9" branch below can force it to
        // true.
        taxDocument.BuyerHasNoTin = _isNotRequiredTaxCode;
        taxDocument.SourceFullAddress = !string.IsNullOrWhiteSpace(invoice.SupplierBusinessAddress) ? invoice.SupplierBusinessAddress.Trim() : (Settings.ParametersService.CompanyBusinessAddress());
        taxDocument.BuyerTIN = tinInfobuyer != null ? tinInfobuyer.TIN : invoice.BuyerTaxCode;
        taxDocument.BuyerVATNumber = tinInfobuyer != null ? tinInfobuyer.VatNumberForDate : "";
        // A blank ID document type maps to IdentityType 0. Otherwise the text goes through
        // Convert.ToInt16, which throws FormatException on non-numeric text.
        taxDocument.BuyerIdentityType = (IdentityType)(string.IsNullOrWhiteSpace(invoice.BuyerIDDocType) ? 0 : Convert.ToInt16(invoice.BuyerIDDocType));
        taxDocument.BuyerIdentityNo = invoice.BuyerPassport.Trim();
        taxDocument.BuyerName = tinInfobuyer != null && !string.IsNullOrWhiteSpace(tinInfobuyer.Name) ? tinInfobuyer.Name + " " + tinInfobuyer.OrganizationalType : invoice.BuyerName;
        taxDocument.BuyerAddress = tinInfobuyer != null && !string.IsNullOrWhiteSpace(tinInfobuyer.Address) ? tinInfobuyer.Address : invoice.BuyerLegalAddress;
        taxDocument.BuyerBankName = Settings.CoreCacheService.Bank.GetBankCaptionBySettlementAccount(invoice.BuyerSettlAcc.Trim(), out _);
        taxDocument.BuyerBankAccountNumber = invoice.BuyerSettlAcc.Trim();
        taxDocument.BuyerAdditionalData = invoice.BuyerAdditionalData;

        // A buyer tax code starting with "9" overrides any tax-service data. TIN, name and address
        // come from the invoice and BuyerHasNoTin is set to true, while the VAT number set above
        // is left unchanged.
        if (invoice.BuyerTaxCode.StartsWith("9")) {
            taxDocument.BuyerTIN = invoice.BuyerTaxCode.Trim();
            taxDocument.BuyerHasNoTin = true;
            taxDocument.BuyerName = invoice.BuyerName;
            taxDocument.BuyerAddress = invoice.BuyerLegalAddress;
        }

        taxDocument.MediatorName = invoice.ByWhomFio;
        taxDocument.MediatorLicenseDate = invoice.AuthorizationDate;
        taxDocument.MediatorLicenseNumber = invoice.AuthorizationNumber;
        taxDocument.DeliveryMethod = invoice.BuyerShippingMethod;
        taxDocument.DestinationFullAddress = !string.IsNullOrWhiteSpace(invoice.BuyerBusinessAddress) ? invoice.BuyerBusinessAddress.Trim() : invoice.BuyerLegalAddress.Trim();
        // Flattens the marking lists of every MT row into one list on the document.
        taxDocument.Markings = invoice.MTList.SelectMany(x => x.MarkingList.ToList()).ToList();
        // Products are added by FillProductsList using the shared discount and caption flags plus
        // the chosen goods/services mode.
        FillProductsList(ref taxDocument, invoice, _exportDiscount, _exportCaption, isSelectedExportTypeGood);
        return taxDocument;
    }

    /// <summary>
    /// Builds a tax document from a bill, which has no buyer tax code of its own. Buyer data
    /// therefore comes from the partner cache, optionally enriched by the tax service. The supplier
    /// account is the default settlement account, and the source address comes from the bill's
    /// storage.
    /// </summary>
    private TaxDocument CreateTaxDocument(MTBill invoice, bool isSelectedExportTypeGood) {
        TINInfo? tinInfosupplier = null;
        TINInfo? tinInfobuyer = null;
        var partnerCacheRow = TradeSettings.TradeCacheService.Partner.GetItem(invoice.PartnerContractGroup.PartnerCode);
        PartnerCacheRow.ContractRow? contractRow = null;
        var taxDocument = (TaxDocument)Settings.DocumentService.Create(DocumentTypeSE.TaxDocument.Value);
        if (_eInvExportType == TaxServiceSourceTypeSE.EInvoicing.Value && Settings.TaxServiceHelper.EnsureTaxServiceAuthenticationCompleted()) {
            tinInfosupplier = Settings.TaxService.Client.GetTinInfo(Settings.ParametersService.TaxCode());
            // The lookup runs only when the partner exists and has a non-blank tax code, which is
            // why the null-forgiving operator on the next line holds.
            if (!string.IsNullOrWhiteSpace(partnerCacheRow?.TaxCode)) {
                tinInfobuyer = Settings.TaxService.Client.GetTinInfo(partnerCacheRow!.TaxCode, invoice.DocDate.ToDateTime());
            }
        }

        if (partnerCacheRow != null) {
            contractRow = TradeSettings.TradeCacheService.Partner.GetContract(partnerCacheRow, invoice.PartnerContractGroup.ContractCode);
        }

        taxDocument.ISN = invoice.ISN;
        taxDocument.DocNum = invoice.DocNum;
        taxDocument.DocDate = invoice.DocDate;
        taxDocument.BaseDocISN = invoice.BaseISN;
        taxDocument.SupplyDate = invoice.DocDate;
        taxDocument.DealNumber = contractRow?.Description;
        taxDocument.DealDate = contractRow?.ContractDate;
        taxDocument.AdditionalInfo = invoice.Comment;
        taxDocument.SupplierTIN = Settings.ParametersService.TaxCode();
        taxDocument.SupplierVATNumber = tinInfosupplier != null ? tinInfosupplier.VatNumber : "";
        taxDocument.SupplierName = tinInfosupplier != null ? tinInfosupplier.Name + " " + tinInfosupplier.OrganizationalType : Settings.ParametersService.CompanyName();
        taxDocument.SupplierAddress = tinInfosupplier != null ? tinInfosupplier.Address : Settings.ParametersService.CompanyAddress();
        // Falls back to an empty string when there is no default settlement account, so the Trim
        // on the next line always receives a string.
        taxDocument.SupplierBankAccountNumber = TradeSettings.TradeCacheService.AccountInBank.GetDefaultSettlementAccount()?.SettlAccount ?? "";
        taxDocument.SupplierBankName = Settings.CoreCacheService.Bank.GetBankCaptionBySettlementAccount(taxDocument.SupplierBankAccountNumber.Trim(), out _);
        var storageAddress = TradeSettings.TradeCacheService.Storage.GetItem(invoice.Storage)?.Address;
        // The storage address is used when it is non-blank, otherwise the company business
        // address.
        taxDocument.SourceFullAddress = !string.IsNullOrWhiteSpace(storageAddress) ? storageAddress : (Settings.ParametersService.CompanyBusinessAddress());

        taxDocument.BuyerHasNoTin = _isNotRequiredTaxCode;
        taxDocument.CrmNo = invoice.ECRCheckNum;

        // There are three buyer cases: tax-service data when the lookup succeeded, the partner
        // cache when only the partner is known, and otherwise the defaults from Create.
        if (tinInfobuyer != null) {
            taxDocument.BuyerTIN = tinInfobuyer.TIN;
            taxDocument.BuyerVATNumber = tinInfobuyer.VatNumberForDate;
            // Convert.ToInt16 is reached only when IDDocType is non-blank, which also means
            // partnerCacheRow is non-null at that point.
            taxDocument.BuyerIdentityType = (IdentityType)(string.IsNullOrWhiteSpace(partnerCacheRow?.IDDocType) ? 0 : Convert.ToInt16(partnerCacheRow.IDDocType));
            taxDocument.BuyerIdentityNo = partnerCacheRow?.Passport.Trim() ?? "";
            taxDocument.BuyerName = !string.IsNullOrWhiteSpace(tinInfobuyer.Name) ? tinInfobuyer.Name + " " + tinInfobuyer.OrganizationalType : invoice.BuyerName;
            taxDocument.BuyerAddress = !string.IsNullOrWhiteSpace(tinInfobuyer.Address) ? tinInfobuyer.Address : partnerCacheRow?.Address;
            taxDocument.DestinationFullAddress = partnerCacheRow?.BusinessAddress;
        } else if (partnerCacheRow != null) {
            taxDocument.BuyerTIN = partnerCacheRow.TaxCode;
            taxDocument.BuyerVATNumber = string.Empty;
            taxDocument.BuyerIdentityType = (IdentityType)(string.IsNullOrWhiteSpace(partnerCacheRow.IDDocType) ? 0 : Convert.ToInt16(partnerCacheRow.IDDocType));
            taxDocument.BuyerIdentityNo = partnerCacheRow.Passport;
            taxDocument.BuyerName = partnerCacheRow.Caption;
            taxDocument.BuyerAddress = partnerCacheRow.Address;
            taxDocument.DestinationFullAddress = partnerCacheRow.BusinessAddress;
        }

        // Without a cached partner, both buyer bank fields are set to empty strings.
        taxDocument.BuyerBankName = partnerCacheRow != null ? Settings.CoreCacheService.Bank.GetBankCaptionBySettlementAccount(partnerCacheRow.SettlAcc.Trim(), out _) : string.Empty;
        taxDocument.BuyerBankAccountNumber = partnerCacheRow != null ? partnerCacheRow.SettlAcc.Trim() : string.Empty;
        FillProductsList(ref taxDocument, invoice, _exportDiscount, _exportCaption, isSelectedExportTypeGood);
        return taxDocument;
    }
}
