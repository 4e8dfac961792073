/*
 * Builds the metadata for the invoice-for-payment document type. The result is a
 * TradeDocDefinition that holds document-level flags, header fields, supplier and buyer requisite
 * fields, and one item grid. Header fields are registered directly on the definition. The item
 * grid is assembled separately and attached last, after every header field. Each call constructs a
 * new definition with new field objects, so no instances are shared between calls.
 */
using System;
using System.Collections.Generic;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Data;
using QuataVik.SME.Common.Documents;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Trade.Common.PersistableObject;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.Documents.Definition;

using Resources = QuataVik.SME.Common.Resources;
using ResourcesTrade = QuataVik.SME.Trade.Common.Resources;

public static partial class TradeDefinitionCreation
{
    /// <summary>
    /// Returns the base DocDefinition type, but the object built here is a TradeDocDefinition
    /// configured for DocumentTypeSE.InvoiceForPay.
    /// </summary>
    public static DocDefinition CreateInvoiceForPay()
    {
        // Fields and Grids both use case-insensitive ordinal keys, so names that differ only by
        // letter case, such as "DocNum" and "docnum", map to the same entry.
        var invoiceForPayDef = new TradeDocDefinition(DocumentTypeSE.InvoiceForPay)
        {
            ChangingActualnessDate = false,
            AllowStoreAsDraft = true,
            IsDocNumberUnique = true,
            NextDocNumParamId = (short)10001,
            AttachmentsTypes = AttachType.File | AttachType.Link,
            IsExchangeable = true,
            HelpId = "Sales_Documents_TransferInvoice",
            Fields = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase),
            Grids = new Dictionary<string, GridDefinition>(StringComparer.OrdinalIgnoreCase),

            RelatedProvidersAccessIds = [UserAccessIdSE.DocumentsJournal.Value, UserAccessIdSE.WrittenOffInvoicesForPay.Value],
            ChildDocTypes = [DocumentTypeSE.CashIn.Value, DocumentTypeSE.BankIn.Value, DocumentTypeSE.MTInvoice.Value, DocumentTypeSE.MTMove.Value, DocumentTypeSE.MTBill.Value]
        };
        // Captions are passed as lambdas rather than strings, so the resource text is looked up
        // whenever the caption is read, not once when the definition is built.
        invoiceForPayDef.AddFieldDefinition(new DateFieldDefinition("DocDate", () => Resources.DateWord, true, true)); // Дата накладной
        invoiceForPayDef.AddFieldDefinition(new StringFieldDefinition("DocNum", () => Resources.DocNumber, length: 12, true, true)); //Номер накладной (наше поле)
        invoiceForPayDef.AddFieldDefinition(new StringFieldDefinition("CurrCode", () => Resources.Curr, length: 3, true, true)); // Код валюты
        invoiceForPayDef.AddFieldDefinition(new ExchangeRateFieldDefinition("ExchangeRate", () => Resources.ExchangeRate, true, true, true));// Курс валюты
        // The partner and contract fields are not top-level fields. They are nested in a group
        // definition, which is the object registered under the key "PartnerContractGroup".
        invoiceForPayDef.AddFieldDefinition(new PartnerContractGroupDefinition("PartnerContractGroup", () => ResourcesTrade.PartnerContracts, false)
        {
            PartnerFieldDefinition = new PartnerFieldDefinition("PartnerCode", () => Resources.Buyer, false, true, false), // Код плательщика
            ContractFieldDefinition = new ContractFieldDefinition("ContractCode", () => Resources.Contract, false)
        });
        // ContractDate is a separate top-level field and sits outside the partner-contract group
        // above.
        invoiceForPayDef.AddFieldDefinition(new DateFieldDefinition("ContractDate", () => Resources.ContractDate, false, true)); // Дата договора
        invoiceForPayDef.AddFieldDefinition(new StringFieldDefinition("Comment", () => Resources.Comment, (short)255, false, true)); // Комментарий
        invoiceForPayDef.AddFieldDefinition(new StringFieldDefinition("Owner", () => Resources.DocOwner, (short)50, false, true)); // Ответственный
        // VATType allows one character and PriceListType allows two.
        invoiceForPayDef.AddFieldDefinition(new StringFieldDefinition("VATType", () => Resources.VATCalculationType, (short)1, true, true)); // Способ расчета НДС
        invoiceForPayDef.AddFieldDefinition(new StringFieldDefinition("PriceListType", () => ResourcesTrade.PriceType, (short)2, false, true)); //Тип прайс-листа 
        // Discount is defined as a percentage field, unlike the absolute SummVAT and Summ amounts
        // below.
        invoiceForPayDef.AddFieldDefinition(new PercentFieldDefinition("Discount", () => ResourcesTrade.DiscountPercentSymbol, false, false, true)); // Скидка в процентах
        invoiceForPayDef.AddFieldDefinition(new StringFieldDefinition("Storage", () => Resources.Storage, (short)5, false, true)); // Склад по умолчанию
        invoiceForPayDef.AddFieldDefinition(new SumFieldDefinition("SummVAT", () => Resources.SummaVAT, false, true, true)); // Сумма НДС
        invoiceForPayDef.AddFieldDefinition(new SumFieldDefinition("Summ", () => Resources.TotalSum, true, true, true)); // Сумма документа
      

        #region Table2 (item list)

        // The grid keeps its own field collection. Its "Storage" column is therefore a different
        // entry from the header "Storage" field added above.
        var itemsGrid = new GridDefinition("MTList", () => Resources.ItemList, true, true);
        // The shared invoice columns are added by InvoiceBase before the Quantity, Price and
        // Storage columns defined here.
        InvoiceBase.AddDefinitionsToMTInvoiceGrid(itemsGrid);
        itemsGrid.AddFieldDefinition(new QuantityFieldDefinition("Quantity", () => Resources.Quantity, true, true, true));

        itemsGrid.AddFieldDefinition(new PriceFieldDefinition("Price", () => Resources.Price, true, true));

        itemsGrid.AddFieldDefinition(new StringFieldDefinition("Storage", () => Resources.Storage, (short)5, false, true));

        #endregion

        #region Supplier, Buyer

        // Supplier name and address fields allow 100 characters, the settlement account 22 and the
        // tax code 20. Supplier and buyer fields reuse the same resource captions, such as
        // Resources.Name, so only the field key tells them apart.
        invoiceForPayDef.AddFieldDefinition(new StringFieldDefinition("SupplierName", () => Resources.Name, 100, false, true)); // Название поставщика
        invoiceForPayDef.AddFieldDefinition(new StringFieldDefinition("SupplierLegalAddress", () => Resources.LegalAddresses, 100, false, true)); // Юридический адрес поставщика
        invoiceForPayDef.AddFieldDefinition(new StringFieldDefinition("SupplierBusinessAddress", () => Resources.BusinessAddresses, 100, false, true)); // Фактический адрес поставщика
        invoiceForPayDef.AddFieldDefinition(new StringFieldDefinition("SupplierSettlAcc", () => Resources.SettlementAccount, 22, false, true)); // Банковские реквизиты, Расчетный счет
        invoiceForPayDef.AddFieldDefinition(new StringFieldDefinition("SupplierTaxCode", () => Resources.OptionsTaxCode, 20, false, true)); // Банковские реквизиты - IBAN ... INN
        invoiceForPayDef.AddFieldDefinition(new StringFieldDefinition("SupplierMngPost", () => Resources.ManagerPost, 100, false, true)); // Должность руководителя
        invoiceForPayDef.AddFieldDefinition(new StringFieldDefinition("SupplierMngName", () => Resources.ManagerFIO, 100, false, true)); // Фамилия, Имя, Отчество руководителя
        invoiceForPayDef.AddFieldDefinition(new StringFieldDefinition("SupplierChiefAccPost", () => Resources.AccountantPost, 100, false, true)); // Должность главного бухгалтера
        invoiceForPayDef.AddFieldDefinition(new StringFieldDefinition("SupplierChiefAccName", () => Resources.ChAccFIO, 100, false, true)); // Фамилия, Имя, Отчество главного бухгалтера
        // Buyer limits differ from the supplier ones: the name and the manager and chief
        // accountant fields allow 50, addresses allow 255, and the settlement account allows 50
        // instead of 22.
        invoiceForPayDef.AddFieldDefinition(new StringFieldDefinition("BuyerName", () => Resources.Name, 50, false, true)); // Название плательщика
        invoiceForPayDef.AddFieldDefinition(new StringFieldDefinition("BuyerLegalAddress", () => Resources.LegalAddresses, 255, false, true)); // Юридический адрес Плательщика
        invoiceForPayDef.AddFieldDefinition(new StringFieldDefinition("BuyerBusinessAddress", () => Resources.BusinessAddresses, 255, false, true)); // Фактический адрес Плательщика
        invoiceForPayDef.AddFieldDefinition(new StringFieldDefinition("BuyerSettlAcc", () => Resources.SettlementAccount, 50, false, true)); // Банковские реквизиты, Расчетный счет плательщика
        invoiceForPayDef.AddFieldDefinition(new StringFieldDefinition("BuyerTaxCode", () => Resources.OptionsTaxCode, 20, false, true)); // Банковские реквизиты – IBAN ... INN плательщика
        invoiceForPayDef.AddFieldDefinition(new StringFieldDefinition("BuyerMngPost", () => Resources.ManagerPost, 50, false, true)); // Должность руководителя плательщика
        invoiceForPayDef.AddFieldDefinition(new StringFieldDefinition("BuyerMngName", () => Resources.ManagerFIO, 50, false, true)); // Фамилия, Имя, Отчество руководителя плательщика
        invoiceForPayDef.AddFieldDefinition(new StringFieldDefinition("BuyerChiefAccPost", () => Resources.AccountantPost, 50, false, true)); // Должность главного бухгалтера плательщика
        invoiceForPayDef.AddFieldDefinition(new StringFieldDefinition("BuyerChiefAccName", () => Resources.ChAccFIO, 50, false, true)); // Фамилия, Имя, Отчество главного бухгалтера плательщика
        invoiceForPayDef.AddFieldDefinition(new StringFieldDefinition("BuyerStateRegNum", () => ResourcesTrade.PartStateRegister, 50, false, true)); // Государственный регистрационный номер плательщика
        // BuyerPassport is limited to 32 characters. BuyerStateRegNum and BuyerPassport have no
        // supplier counterpart.
        invoiceForPayDef.AddFieldDefinition(new StringFieldDefinition("BuyerPassport", () => Resources.PassportNum, 32, false, true)); // Серия, номер паспорта плательщика

        #endregion

        // The item grid is the definition's only grid. It is added after its three local columns
        // and all header fields have been defined.
        invoiceForPayDef.AddGridDefinition(itemsGrid);
        return invoiceForPayDef;
    }
}
