/*
 * Builds tax documents for electronic export from three kinds of trade documents: retail invoices,
 * customer returns and stock moves with confirmation. Each CreateTaxDocument overload creates an
 * empty TaxDocument through the document service and fills the header: supplier, buyer or sender
 * and receiver, contract and delivery data. It then hands the document to a FillProductsList
 * overload, which adds the specification rows and totals. When the e-invoicing export type is
 * selected and tax-service authentication completes, taxpayer data from the tax service takes
 * priority over the company settings and the invoice fields. The fields _eInvExportType,
 * _isNotRequiredTaxCode, _exportDiscount, _exportCaption and _priceType must be set before these
 * methods run.
 */
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Runtime.Intrinsics.Arm;
using QuataVik.SME.Common.Exceptions;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Helpers;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.TaxService.Enums;
using QuataVik.TaxService.Models;
using DocumentTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentTypeSE;

namespace QuataVik.SME.Trade.UI.DataView;

public abstract partial class DocumentsJournal<R, P>:
    DocumentDataView<QuataVik.SME.Trade.Client.Data.Reports.DocumentsJournalDataProvider.DataRow, QuataVik.SME.Trade.Client.Data.Reports.DocumentsJournalDataProvider.Param>
{
    #region TaxDocument
    /// <summary>
    /// Maps a retail invoice onto a new TaxDocument; isSelectedExportTypeGood is passed through to
    /// FillProductsList, where it decides the CPA code of every row.
    /// </summary>
    private TaxDocument CreateTaxDocument(MTInvoiceRetail invoice, bool isSelectedExportTypeGood)
    {
        // Both stay null unless the tax-service lookup below runs, and every supplier and buyer
        // field then falls back to the company settings or the invoice.
        TINInfo tin = null;
        TINInfo buyerTin = null;
        PartnerCacheRow partner = TradeSettings.TradeCacheService.Partner.GetItem(invoice.PartnerContractGroup.PartnerCode);
        PartnerCacheRow.ContractRow contract = null;
        var res = (TaxDocument)Settings.DocumentService.Create(DocumentTypeSE.TaxDocument.Value);

        // The lookups run only for the e-invoicing export type, and only after
        // EnsureTaxServiceAuthenticationCompleted returns true. The supplier is looked up by the
        // company tax code without a date, while the buyer is looked up as of the invoice date.
        if (_eInvExportType == TaxServiceSourceTypeSE.EInvoicing.Value &&
            Settings.TaxServiceHelper.EnsureTaxServiceAuthenticationCompleted())
        {
            tin = Settings.TaxService.Client.GetTinInfo(Settings.ParametersService.TaxCode());
            if (!string.IsNullOrWhiteSpace(invoice.BuyerTaxCode))
            {
                buyerTin = Settings.TaxService.Client.GetTinInfo(invoice.BuyerTaxCode, invoice.DocDate.ToDateTime());
            }
        }
       
        // The contract can only be found when the partner is in the cache; otherwise DealNumber
        // and DealDate below stay null.
        if (partner != null) 
            contract = TradeSettings.TradeCacheService.Partner.GetContract(partner, invoice.PartnerContractGroup.ContractCode);
        
        res.ISN = invoice.ISN;
        res.DocNum = invoice.DocNum;
        res.DocDate = invoice.DocDate;
        res.BaseDocISN = invoice.BaseISN;
        res.SupplyDate = invoice.DocDate;
        res.DealNumber = contract?.Description;
        res.DealDate = contract?.ContractDate;
        res.AdditionalInfo = invoice.Comment;
        
            
        // Поставщик
        res.SupplierTIN = Settings.ParametersService.TaxCode();
        res.SupplierVATNumber = tin != null ? tin.VatNumber : "";
        // With tax-service data the name is the registered name plus the organizational type,
        // separated by a space.
        res.SupplierName = tin != null ? tin.Name + " " + tin.OrganizationalType : Settings.ParametersService.CompanyName();

        // Приоритет приходу из налоговой, если данных нет, то из настройки организации
        res.SupplierAddress = tin != null ? tin.Address : Settings.ParametersService.CompanyAddress();
        res.SupplierBankAccountNumber = invoice.SupplierSettlAcc.Trim();
        // The discarded out value is not needed; only the bank caption found for the settlement
        // account is stored.
        res.SupplierBankName = Settings.CoreCacheService.Bank.GetBankCaptionBySettlementAccount(
            invoice.SupplierSettlAcc.Trim(),
            out _);
        res.SupplierAdditionalData = invoice.SupplierAdditionalData.Trim();
        // Адрес отправителя берем из юр.адреса склада расхода
        res.SourceFullAddress = !string.IsNullOrWhiteSpace(invoice.SupplierBusinessAddress)
            ? invoice.SupplierBusinessAddress.Trim()
            : Settings.ParametersService.CompanyBusinessAddress();

        // Покупатель
        res.BuyerHasNoTin = _isNotRequiredTaxCode;
        // BuyerTIN, VAT number, name and address prefer the tax-service record and fall back to
        // the invoice fields when it is missing or has a blank name or address.
        res.BuyerTIN = buyerTin != null ? buyerTin.TIN : invoice.BuyerTaxCode;
        res.BuyerVATNumber = buyerTin != null ? buyerTin.VatNumberForDate : "";
        // An empty ID document type maps to 0; otherwise the text is parsed with Convert.ToInt16
        // and cast to IdentityType, so non-numeric text throws FormatException.
        res.BuyerIdentityType = (IdentityType)(string.IsNullOrWhiteSpace(invoice.BuyerIDDocType)
            ? 0
            : Convert.ToInt16(invoice.BuyerIDDocType));
        res.BuyerIdentityNo = invoice.BuyerPassport.Trim();
        // Приоритет покупателю из налоговой, если данных нет, то id партнера
        res.BuyerName = buyerTin != null && !string.IsNullOrWhiteSpace(buyerTin.Name) ? $"{buyerTin.Name} {buyerTin.OrganizationalType}" : invoice.BuyerName;
        res.BuyerAddress = buyerTin != null && !string.IsNullOrWhiteSpace(buyerTin.Address) ? buyerTin.Address : invoice.BuyerLegalAddress;
        res.BuyerBankName = Settings.CoreCacheService.Bank.GetBankCaptionBySettlementAccount(
            invoice.BuyerSettlAcc.Trim(),
            out _);
        res.BuyerBankAccountNumber = invoice.BuyerSettlAcc.Trim();
        res.BuyerAdditionalData = invoice.BuyerAdditionalData;

        res.BuyerBankName = Settings.CoreCacheService.Bank.GetBankCaptionBySettlementAccount(
            invoice.BuyerSettlAcc.Trim(),
            out _);
        // A buyer tax code starting with "9" overrides the values set above: the trimmed raw code
        // is used, BuyerHasNoTin is forced to true and the name and address come from the invoice
        // even if the tax service returned data.
        if (invoice.BuyerTaxCode.StartsWith("9"))
        {
            res.BuyerTIN = invoice.BuyerTaxCode.Trim();
            res.BuyerHasNoTin = true;
            res.BuyerName = invoice.BuyerName;
            res.BuyerAddress = invoice.BuyerLegalAddress;
        }

        res.MediatorName = invoice.ByWhomFio;
        res.MediatorLicenseDate = invoice.AuthorizationDate;
        res.MediatorLicenseNumber = invoice.AuthorizationNumber;
        res.DeliveryMethod = invoice.BuyerShippingMethod;

        // Адрес получателя берем из юр.адреса склада прихода
        // в случае прямой продажи выгружаем склад партнера по его юр.адресу
        res.DestinationFullAddress = !string.IsNullOrWhiteSpace(invoice.BuyerBusinessAddress)
            ? invoice.BuyerBusinessAddress.Trim()
            : invoice.BuyerLegalAddress.Trim();

        // res is passed by ref, but the shown FillProductsList only adds items and sets totals on
        // it.
        FillProductsList(ref res, invoice, _exportDiscount, _exportCaption, isSelectedExportTypeGood);
        return res;
    }

    /// <summary>
    /// Same mapping as the retail overload, adapted to a return: it adds the base tax-invoice
    /// reference and the cash register check number, and the goods flow in the opposite direction.
    /// </summary>
    private TaxDocument CreateTaxDocument(MTReturnFromCustomer invoice, bool isSelectedExportTypeGood)
    {
        TINInfo tin = null;
        TINInfo buyerTin = null;
        PartnerCacheRow partner = TradeSettings.TradeCacheService.Partner.GetItem(invoice.PartnerContractGroup.PartnerCode);
        PartnerCacheRow.ContractRow contract = null;
        var res = (TaxDocument)Settings.DocumentService.Create(DocumentTypeSE.TaxDocument.Value);

        if (_eInvExportType == TaxServiceSourceTypeSE.EInvoicing.Value &&
            Settings.TaxServiceHelper.EnsureTaxServiceAuthenticationCompleted())
        {
            tin = Settings.TaxService.Client.GetTinInfo(Settings.ParametersService.TaxCode());
            if (!string.IsNullOrWhiteSpace(invoice.BuyerTaxCode))
            {
                buyerTin = Settings.TaxService.Client.GetTinInfo(invoice.BuyerTaxCode, invoice.DocDate.ToDateTime());
            }
        }

        if (partner != null)
            contract = TradeSettings.TradeCacheService.Partner.GetContract(partner,
                invoice.PartnerContractGroup.ContractCode);

        res.ISN = invoice.ISN;
        res.DocNum = invoice.DocNum;
        res.DocDate = invoice.DocDate;
        res.BaseDocISN = invoice.BaseISN;
        // Series and number are joined with no separator; for example, a series rendering as "A"
        // and a number rendering as "123" give "A123".
        res.BaseSerialNumber = invoice.BaseDocTaxInvoiceSeries.ToString() + invoice.BaseDocTaxInvoiceNumber.ToString();
        res.BaseDate = invoice.BaseDocTaxInvoiceDate;
        res.SupplyDate = invoice.DocDate;
        res.DealNumber = contract?.Description;
        res.DealDate = contract?.ContractDate;
        res.AdditionalInfo = invoice.Comment;


        // Поставщик
        res.SupplierTIN = Settings.ParametersService.TaxCode();
        res.SupplierVATNumber = tin != null ? tin.VatNumber : "";
        res.SupplierName = tin != null ? tin.Name + " " + tin.OrganizationalType : Settings.ParametersService.CompanyName();

        res.SupplierAddress = tin != null ? tin.Address : Settings.ParametersService.CompanyAddress();
        res.SupplierBankAccountNumber = invoice.SupplierSettlAcc.Trim();
        res.SupplierBankName = Settings.CoreCacheService.Bank.GetBankCaptionBySettlementAccount(
            invoice.SupplierSettlAcc.Trim(),
            out _);
        // CrmNo carries the cash register check number of the return.
        res.CrmNo = invoice.ECRCheckNum;

        // Покупатель
        res.BuyerHasNoTin = _isNotRequiredTaxCode;
        // Адрес отправителя берем из юр.адреса склада расхода
        res.SourceFullAddress = invoice.BuyerBusinessAddress;
        res.BuyerTIN = buyerTin != null ? buyerTin.TIN : invoice.BuyerTaxCode;
        res.BuyerVATNumber = buyerTin != null ? buyerTin.VatNumberForDate : "";
        res.BuyerIdentityType = (IdentityType)(string.IsNullOrWhiteSpace(invoice.BuyerIDDocType)
            ? 0
            : Convert.ToInt16(invoice.BuyerIDDocType));
        res.BuyerIdentityNo = invoice.BuyerPassport.Trim();
        res.BuyerName = buyerTin != null && !string.IsNullOrWhiteSpace(buyerTin.Name)
            ? $"{buyerTin.Name} {buyerTin.OrganizationalType}"
            : invoice.BuyerName;
        res.BuyerAddress = buyerTin != null && !string.IsNullOrWhiteSpace(buyerTin.Address)
            ? buyerTin.Address
            : invoice.BuyerLegalAddress;
        res.BuyerBankName = Settings.CoreCacheService.Bank.GetBankCaptionBySettlementAccount(
            invoice.BuyerSettlAcc.Trim(),
            out _);
        res.BuyerBankAccountNumber = invoice.BuyerSettlAcc.Trim();
        res.BuyerAdditionalData = invoice.BuyerAdditionalData;

        // Same "9" prefix override as in the retail overload, applied after the tax-service
        // values.
        if (invoice.BuyerTaxCode.StartsWith("9"))
        {
            res.BuyerTIN = invoice.BuyerTaxCode.Trim();
            res.BuyerHasNoTin = true;
            res.BuyerName = invoice.BuyerName;
            res.BuyerAddress = invoice.BuyerLegalAddress;
        }

        res.MediatorName = invoice.ByWhomFio;
        res.MediatorLicenseDate = invoice.AuthorizationDate;
        res.MediatorLicenseNumber = invoice.AuthorizationNumber;
        res.DeliveryMethod = invoice.BuyerShippingMethod;

        // Адрес получателя берем из юр.адреса склада прихода
        res.DestinationFullAddress = !string.IsNullOrWhiteSpace(invoice.SupplierBusinessAddress)
            ? invoice.SupplierBusinessAddress.Trim()
            : Settings.ParametersService.CompanyBusinessAddress();

        FillProductsList(ref res, invoice, _exportDiscount, _exportCaption, isSelectedExportTypeGood);
        return res;
    }

    /// <summary>
    /// Builds a tax document for an internal move between two storages, where the company is the
    /// supplier and no buyer fields are set.
    /// </summary>
    private TaxDocument CreateTaxDocument(MTMoveWithConfirmationBase mtMove)
    {
        TINInfo tin = null;
        var res = (TaxDocument)Settings.DocumentService.Create(DocumentTypeSE.TaxDocument.Value);
        if (_eInvExportType == TaxServiceSourceTypeSE.EInvoicing.Value &&
            Settings.TaxServiceHelper.EnsureTaxServiceAuthenticationCompleted())
        {
            tin = Settings.TaxService.Client.GetTinInfo(Settings.ParametersService.TaxCode());
        }

        res.ISN = mtMove.ISN;
        res.DocNum = mtMove.DocNum;
        res.DocDate = mtMove.DocDate;
        res.BaseDocISN = mtMove.BaseISN;
        res.SupplyDate = mtMove.DocDate;
        // The deal number is the trimmed contract code itself, not a description from the partner
        // cache as in the other overloads.
        res.DealNumber = mtMove.PartnerContractGroup.ContractCode.Trim();
        res.AdditionalInfo = mtMove.Comment;

        // Поставщик
        res.SupplierTIN = Settings.ParametersService.TaxCode();
        res.SupplierVATNumber = tin != null ? tin.VatNumber : "";
        // Приоритет данным из налоговой, если данных нет, то из настройки организации
        res.SupplierName = tin != null ? tin.Name + " " + tin.OrganizationalType : Settings.ParametersService.CompanyName();
        res.SupplierAddress = tin != null ?  tin.Address : Settings.ParametersService.CompanyAddress();
        // The supplier bank data comes from the default settlement account in the cache, not from
        // the document; with no default account both the account number and the bank caption
        // lookup use an empty string.
        var mainAccount = TradeSettings.TradeCacheService.AccountInBank.GetDefaultSettlementAccount();
        var settlementAccount = mainAccount?.SettlAccount ?? "";
        res.SupplierBankAccountNumber = settlementAccount;
        res.SupplierBankName = Settings.CoreCacheService.Bank.GetBankCaptionBySettlementAccount(settlementAccount, out _);

        // Отправитель
        var storage = TradeSettings.TradeCacheService.Storage.GetItem(mtMove.StorageExpense);
        // Адрес отправителя берем из юр.адреса склада расхода
        res.SourceFullAddress = storage == null ? "" : storage.Address;
        // The property pattern is false when the storage is not found, so a missing storage counts
        // as non-retail and has an empty address.
        var isRetailExpense = storage is { Retail: true };

        // Получатель
        storage = TradeSettings.TradeCacheService.Storage.GetItem(mtMove.StorageIncome);
        var isRetailIncome = storage is { Retail: true };
        // Адрес получателя берем из юр.адреса склада приходка
        res.DestinationFullAddress = storage == null ? "" : storage.Address;

        // Доставка
        res.DeliveryMethod = mtMove.TransportationMethod;
        res.SourceIsCar = mtMove.MotorVehicle;
        res.SourceCarMake = mtMove.Brand;
        res.SourceCarPlateNumber = mtMove.LicensePlate;

        // This overload passes the price type and both retail flags instead of the discount flag.
        FillProductsList(ref res, mtMove, _exportCaption, _priceType, isRetailExpense, isRetailIncome);
        return res;
    }

    /// <summary>
    /// Adds one specification row per invoice row and then sets the document totals. The invoice is
    /// cast to TradeDocument for the VAT type, exchange rate, currency and total, and to
    /// MTInvoiceBase for its stored VAT total.
    /// </summary>
    private void FillProductsList(ref TaxDocument taxInvoice, MTInvoice invoice, bool exportDiscount, bool exportCaption, bool isSelectedExportTypeGood)
    {
        // exportVAT accumulates the converted environmental fees and ends up in
        // TotalEnvironmentalFee; sumVAT accumulates row VAT.
        var exportVAT = 0m;
        var sumVAT = 0m;
        // Declared outside the loop, so a row whose material is not in the cache keeps the
        // previous row's code and caption, or empty strings on the first row.
        var catalog = string.Empty;
        var description = string.Empty;
        var typeTaxPayer = ((TradeDocument)invoice).VATType;
        // With an empty row list no items are added and none of the totals are assigned.
        if (invoice.MTList.Count != 0)
        {
            foreach (var row in invoice.MTList)
            {
                var material = TradeSettings.TradeCacheService.Material.GetItemById(row.ItemID);
                if (material != null)
                {
                    // The short caption is used when _exportCaption is set or when the material
                    // has no full caption.
                    if (exportCaption || String.IsNullOrWhiteSpace(material.FullCaption))
                    {
                        description = material.Caption;
                    }
                    else
                    {
                        description = material.FullCaption;
                    }

                    catalog = material.MTCode;
                }

                // Converts the row sum into the national currency as Summa × Rate / Base; for
                // example 100 with Rate 400 and Base 1 gives 40000.
                var summa = (row.Summa) * ((TradeDocument)invoice).ExchangeRate.Rate / ((TradeDocument)invoice).ExchangeRate.Base;
                summa = summa.RoundAs(2);
                var vatAmount = 0m;

                // VAT is computed only for rows flagged VAT under payer types "1", "2" or "5".
                // vatAmount uses the unrounded converted sum, while the reduction for types other
                // than "1" uses the rounded summa, so the price below is net of VAT for those
                // types.
                if (row.VAT.HasValue && row.VAT.Value && typeTaxPayer.InList("1", "2", "5"))
                {
                    vatAmount = CalcVATAmountByType(row.Summa *
                                                    ((TradeDocument)invoice).ExchangeRate.Rate / ((TradeDocument)invoice).ExchangeRate.Base, typeTaxPayer);
                    if (typeTaxPayer != "1")
                    {
                        summa -= CalcVATAmountByType(summa, typeTaxPayer);
                    }
                    sumVAT += vatAmount;
                }
                else
                {
                    vatAmount = 0;
                }

                decimal factPrice;
                // Without discount export the price is the sum divided by the quantity. With a
                // discount it is grossed back up to the pre-discount price: a sum of 900 for 3
                // units at a 10 discount gives 900 / 3 × 100 / 90 = 333.333…, and a discount of
                // 100 gives a price of 0.
                if (row.Discount == 0 || exportDiscount == false)
                {
                    factPrice = (summa / row.Quantity).RoundAs(5);
                }
                else if (row.Discount == 100)
                {
                    factPrice = 0;
                }
                else
                {
                    factPrice = (summa / row.Quantity * 100 / (100 - row.Discount)).RoundAs(5);
                }

                // summa is recomputed from the row sum here, so the VAT reduction made above for
                // the price does not carry over. Only type "2" has vatAmount subtracted from the
                // row sum, which means a type "5" row keeps its gross sum.
                summa = (row.Summa *
                                            ((TradeDocument)invoice).ExchangeRate.Rate /
                                            ((TradeDocument)invoice).ExchangeRate.Base).RoundAs(2);
                if (row.VAT.HasValue && row.VAT.Value && typeTaxPayer == "2")
                {
                    summa -= vatAmount;
                }

                var rowSum = summa.RoundAs(2);
                decimal? vatRate;

                decimal totalSumRow;
                // For the VAT payer types the row total adds vatAmount back to summa; for other
                // types it equals summa.
                if (typeTaxPayer.InList("1", "2", "5"))
                {
                    totalSumRow = (summa + vatAmount).RoundAs(2);
                }
                else
                {
                    totalSumRow = summa.RoundAs(2); // Сумма после скидки или наценки
                }

                decimal discountSummaRow;
                if (exportDiscount && row.Discount != 0)
                {
                    // The exported discount is the row's discount value, not an amount of money,
                    // and it is 0 when discounts are not exported.
                    discountSummaRow = row.Discount.RoundAs(2);
                }
                else
                {
                    discountSummaRow = 0;
                }

                if (typeTaxPayer.InList("1", "2", "5") &&
                    row.VAT.HasValue && row.VAT.Value == true)
                {
                    // The configured VAT rate is used only for VAT-flagged rows under types "1",
                    // "2" or "5"; every other row gets a rate of 0.
                    vatRate = Settings.ParametersService.VAT();
                }
                else
                {
                    vatRate = 0.0m;
                }

                decimal? sumVATRow;
                sumVATRow = vatAmount.RoundAs(2);

                // The environmental fee is converted with the same exchange rate as the row sum.
                var envFeeSum = (row.EnvFeeSumma * ((TradeDocument)invoice).ExchangeRate.Rate /
                                                 ((TradeDocument)invoice).ExchangeRate.Base).RoundAs(2);
                exportVAT += envFeeSum;

                var cpaCode = string.Empty;
                // Goods rows, and every row when isSelectedExportTypeGood is true, take the first
                // four characters of their CPA code (for example "123456" becomes "1234"). Service
                // rows get the configured services code, and any other row type keeps an empty
                // code.
                if ((row.ItemType == InvoiceRowTypeSE.Goods.Value) | isSelectedExportTypeGood)
                {
                    cpaCode = row.CPACode.Length > 4 ? row.CPACode.Substring(0, 4) : row.CPACode;
                }
                else if (row.ItemType == InvoiceRowTypeSE.Services.Value)
                {
                    cpaCode = Settings.ParametersService.CPACodeForServices();
                }

                // Each call generates a new RowISN, so rebuilding the same invoice produces
                // different row identifiers.
                taxInvoice.Items.Add(new TaxDocument.SpecificationRow
                {
                    ItemID = row.ItemID,
                    ItemCode = catalog,
                    ItemName = description,
                    CPACode = cpaCode,
                    UnitBrief = row.UnitBrief,
                    Quantity = row.Quantity.RoundAs(3),
                    Price = factPrice,
                    Sum = rowSum,
                    Discount = discountSummaRow,
                    VAT = vatRate.Value,
                    DealType = row.DealType,
                    SumVAT = sumVATRow.Value,
                    EnvironmentalFee = envFeeSum,
                    TotalSum = totalSumRow,
                    RowId = row.RowID,
                    RowISN = Guid.NewGuid()
                });
            }

            // In AMD the document's stored SummVAT is used instead of the row-by-row sum, so
            // rounding differences between rows do not reach the total.
            if (((TradeDocument)invoice).CurrCode == "AMD")
            {
                sumVAT = ((MTInvoiceBase)invoice).SummVAT.RoundAs(2);
            }
            else
            {
                sumVAT = sumVAT.RoundAs(2);
            }

            // The grand total is the document total converted at the same rate, and the amount
            // without taxes is that total minus the VAT total chosen above.
            var rowTotalSum = (((TradeDocument)invoice).Summ.Value *
                               ((TradeDocument)invoice).ExchangeRate.Rate / ((TradeDocument)invoice).ExchangeRate.Base)
                         .RoundAs(2);

            taxInvoice.TotalVAT = sumVAT;
            taxInvoice.TotalSumWithoutTaxes = rowTotalSum - sumVAT;
            taxInvoice.TotalSum = rowTotalSum;
            taxInvoice.TotalEnvironmentalFee = exportVAT.RoundAs(2);
            return;
        }
    }
    #endregion TaxDocument

}
