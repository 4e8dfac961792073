/*
 * Builds and returns the definition of the MTIncomeRetail trade document, a supplier-facing
 * document whose header is tied to a supplier partner and that carries one line-item table. A
 * TradeDocDefinition is created with its document-level settings, then given the sets of document
 * types it may be based on or may spawn and the access ids of related providers. Header fields are
 * registered one by one on that definition, the MTList grid is filled with its own field
 * definitions, and the grid is attached before the finished definition is returned as a
 * DocDefinition. Nothing is cached, so each call builds a fresh object graph.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Documents;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Trade.Common.PersistableObject;
using QuataVik.SME.Trade.Common.SmartEnums;
using System;
using System.Collections.Generic;
using CommonResources = QuataVik.SME.Common.Resources;
using DocumentTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentTypeSE;

namespace QuataVik.SME.Trade.Common.Documents.Definition
{
    public static partial class TradeDefinitionCreation
    {
        public static DocDefinition MTIncomeRetail()
        {
            // The Grids and Fields dictionaries use StringComparer.OrdinalIgnoreCase, so keys such
            // as "DocNum" and "docnum" address the same entry. IsDocNumberUnique is false, so the
            // same DocNum value is not declared unique for this type. NextDocNumParamId and HelpId
            // are passed through as plain settings.
            var tdd = new TradeDocDefinition(DocumentTypeSE.MTIncomeRetail)
            {
                AllowStoreAsDraft = true,
                IsDocNumberUnique = false,
                NextDocNumParamId = 170,
                HelpId = "Purchases_Documents_IncomeRetail",
                Grids = new Dictionary<string, GridDefinition>(StringComparer.OrdinalIgnoreCase),
                Fields = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase),
                IsExchangeable = true
            };
            // HashSet<short> holds the five document types this one may be created from. Duplicate
            // entries would collapse silently, and membership checks do not depend on order.
            tdd.BaseDocTypes = new HashSet<short>(new short[]
            {
                DocumentTypeSE.MTStockTaking, DocumentTypeSE.MTStockTakingRetail,
                DocumentTypeSE.MTReturnToSupplier, DocumentTypeSE.MTSaleRetail,
                DocumentTypeSE.MTPurchaseOrder
            });
            // Nine document types that may be created from this one. MTReturnToSupplier appears in
            // both this set and the base set, so the link works in both directions.
            tdd.ChildDocTypes = new HashSet<short>(new short[]
            {
                DocumentTypeSE.PayOrd, DocumentTypeSE.CashOut, DocumentTypeSE.BankOut, DocumentTypeSE.MTInvoice,
                DocumentTypeSE.MTMove,
                DocumentTypeSE.MTMoveWithConfirmation, DocumentTypeSE.MTOverheadExp, DocumentTypeSE.MTReturnToSupplier,
                DocumentTypeSE.MTRevaluationRetail
            });
            // Seven user access ids of providers related to this document type, stored as a set
            // like the type lists above.
            tdd.RelatedProvidersAccessIds = new HashSet<short>(new short[]
            {
                UserAccessIdSE.DocumentsJournal, UserAccessIdSE.PurchaseDocumentsJournal,
                UserAccessIdSE.MatRepOperationsJournal,
                UserAccessIdSE.PartOpJournal, UserAccessIdSE.PartRepCard, UserAccessIdSE.MatRepTAccount,
                UserAccessIdSE.WarehouseDocumentsJournal
            });
            #region Поля шапки документа
            // Every caption is passed as a lambda, so the resource text is not fetched here but
            // only when the delegate is invoked.
            tdd.AddFieldDefinition(new DateFieldDefinition("DocDate", () => CommonResources.DateWord,
                isRequired: true));

            // DocNum is required and limited to 12 characters. Together with DocDate it forms the
            // document's identifying header.
            tdd.AddFieldDefinition(new StringFieldDefinition(
                    "DocNum", () => CommonResources.DocNumber, 12, isRequired: true));

            tdd.AddFieldDefinition(new StringFieldDefinition(
                "Storage", () => CommonResources.Storage, 5,
                isRequired: true));

            // The partner group bundles three sub-definitions. Only the partner (captioned
            // Supplier) is marked required, while the contract and partial sum are optional.
            tdd.AddFieldDefinition(new PartnerContractGroupDefinition("PartnerContractGroup",
                () => CommonResources.Partner, false)
            {
                PartnerFieldDefinition = new PartnerFieldDefinition("PartnerCode",
                    () => CommonResources.Supplier,
                    isRequired: true),
                ContractFieldDefinition = new ContractFieldDefinition("ContractCode",
                    () => CommonResources.Contract),
                SummaPartFieldDefinition = new SumFieldDefinition(
                    "SummaPart",
                    () => CommonResources.Summa,
                    isRequired: false)
            });

            // The supplier invoice reference pairs with InvoiceDate below, and both are optional.
            tdd.AddFieldDefinition(new StringFieldDefinition("InvoiceNumber",
                () => Resources.InvoiceNumber,
                20,
                isRequired: false));

            tdd.AddFieldDefinition(new DateFieldDefinition("InvoiceDate",
                () => CommonResources.DateShort,
                isRequired: false));

            tdd.AddFieldDefinition(new StringFieldDefinition("Comment",
                () => CommonResources.Comment,
                255, isRequired: false));

            // Unlike its neighbours, this call passes its last argument positionally rather than
            // by name.
            tdd.AddFieldDefinition(new StringFieldDefinition("Owner", () => CommonResources.DocOwner,
                50,
                false));

            // The currency code is limited to 3 characters and is required. It goes together with
            // the required ExchangeRate field that follows.
            tdd.AddFieldDefinition(new StringFieldDefinition(
                "CurrCode", () => CommonResources.Curr, 3, isRequired: true));

            tdd.AddFieldDefinition(new ExchangeRateFieldDefinition("ExchangeRate",
                () => CommonResources.ExchangeRate,
                isRequired: true));

            // The VAT calculation type is a single required character. IncludeVATInCost below is a
            // separate optional flag.
            tdd.AddFieldDefinition(new StringFieldDefinition("VATType",
                () => CommonResources.VATCalculationType,
                1,
                isRequired: true));

            tdd.AddFieldDefinition(new BoolFieldDefinition("IncludeVATInCost",
                () => Resources.IncludeVATInCost,
                isRequired: false));

            tdd.AddFieldDefinition(new StringFieldDefinition("PriceType",
                () => CommonResources.PriceListType,
                2,
                isRequired: false));

            tdd.AddFieldDefinition(new StringFieldDefinition("Trust",
                () => CommonResources.Trust,
                6,
                isRequired: false));

            tdd.AddFieldDefinition(new StringFieldDefinition("Mediator",
                () => CommonResources.Mediator, 12, isRequired: false));

            tdd.AddFieldDefinition(new StringFieldDefinition("Machine",
                () => CommonResources.Machine,
                9,
                isRequired: false));
            tdd.AddFieldDefinition(new StringFieldDefinition("Chief",
                () => CommonResources.ChAccPost1, 100, isRequired: false));

            tdd.AddFieldDefinition(new StringFieldDefinition("Allower",
                () => CommonResources.Allower,
                50,
                isRequired: false));

            tdd.AddFieldDefinition(new StringFieldDefinition("Response",
                () => CommonResources.Respons,
                50,
                isRequired: false));

            // A header-level discount percent. A field with the same key is also added to MTList,
            // but it is registered on the grid object rather than on tdd, so the two do not
            // collide.
            tdd.AddFieldDefinition(new PercentFieldDefinition("Discount",
                () => CommonResources.DiscountPercent,
                isRequired: false));
            // The header totals, SummVAT and Summ, are both optional sums.
            tdd.AddFieldDefinition(new SumFieldDefinition("SummVAT", () => CommonResources.SummaVAT,
                isRequired: false));

            tdd.AddFieldDefinition(new SumFieldDefinition("Summ",
                () => CommonResources.TotalSum,
                isRequired: false));

            #endregion Поля шапки
            #region Табличные части

            #region Таблица MTList

            // The line-item grid is built as a standalone object. Its fields are added to MTList
            // itself and reach the document only through the AddGridDefinition call further down.
            GridDefinition MTList =
                new GridDefinition("MTList", () => Resources.MTLIST,
                    true, true);

            // Each row needs an item code of up to 20 characters, a unit code of up to 3
            // characters, and a quantity. MTName and UnitBrief carry no isRequired argument.
            MTList.AddFieldDefinition(
                new StringFieldDefinition("MTCode", () => CommonResources.Code, 20, isRequired: true));

            MTList.AddFieldDefinition(
                new StringFieldDefinition("MTName", () => CommonResources.Name, 200));

            MTList.AddFieldDefinition(
                new StringFieldDefinition("UnitCode", () => CommonResources.Unit, 3, isRequired: true));

            MTList.AddFieldDefinition(
                new StringFieldDefinition("UnitBrief", () => CommonResources.Brief, 6));

            MTList.AddFieldDefinition(new QuantityFieldDefinition("Quantity",
                () => CommonResources.Quantity, isRequired: true));

            MTList.AddFieldDefinition(new PriceFieldDefinition("LastPurchasePrice",
                () => Resources.LastPurchasePrice));

            // VariancePercent and ExtraPercent are created with an identical argument list (6, 2,
            // false, false, null, true), so any change to one usually needs checking against the
            // other.
            MTList.AddFieldDefinition(new NumberFieldDefinition("VariancePercent",
                () => Resources.VariancePercent, 6, 2, false, false, null, true));

            // Price is followed by the row discount, the discounted price and the row sum.
            // SalePrice and SaleSumma further down hold the sale-side values for the same row.
            MTList.AddFieldDefinition(new PriceFieldDefinition("Price", () => CommonResources.Price));

            MTList.AddFieldDefinition(new PercentFieldDefinition("Discount",
                () => CommonResources.DiscountPercent,
                isRequired: false));

            MTList.AddFieldDefinition(new SumFieldDefinition("DiscountPrice",
                () => CommonResources.DiscountedPrice, isRequired: false));

            MTList.AddFieldDefinition(new SumFieldDefinition("Summa", () => CommonResources.Summa,
                isRequired: false));

            MTList.AddFieldDefinition(new StringFieldDefinition("RowDescription",
                () => CommonResources.Description,
                50,
                isRequired: false));

            MTList.AddFieldDefinition(new NumberFieldDefinition("ExtraPercent",
                () => Resources.Extra, 6, 2, false, false, null, true));

            MTList.AddFieldDefinition(
                new PriceFieldDefinition("SalePrice", () => CommonResources.MTTAccSalePrice));

            MTList.AddFieldDefinition(new SumFieldDefinition("SaleSumma", () => Resources.SaleSum,
                isRequired: false));

            MTList.AddFieldDefinition(new BoolFieldDefinition("VAT", () => CommonResources.OptionsVAT));

            MTList.AddFieldDefinition(new DateFieldDefinition("UseLife", () => Resources.UseLife));

            MTList.AddFieldDefinition(new StringFieldDefinition("Country", () => CommonResources.Country,
                3));

            MTList.AddFieldDefinition(
                new StringFieldDefinition("Producer", () => CommonResources.Producer,
                    4));

            // Property1 and Property1Caption share the Attribute1 caption resource but differ in
            // length, 20 versus 50, and Property2 repeats the same pattern with Attribute2.
            MTList.AddFieldDefinition(new StringFieldDefinition("Property1",
                () => Resources.Attribute1,
                20));

            MTList.AddFieldDefinition(new StringFieldDefinition("Property1Caption",
                () => Resources.Attribute1,
                50));

            MTList.AddFieldDefinition(new StringFieldDefinition("Property2",
                () => Resources.Attribute2,
                20));

            MTList.AddFieldDefinition(new StringFieldDefinition("Property2Caption",
                () => Resources.Attribute2,
                50));

            // The width comes from the digit count of int.MaxValue: "2147483647" has 10
            // characters, so 10 is passed as a short. It is combined with 0 and typeof(int), so
            // the field is declared as an int-typed number.
            MTList.AddFieldDefinition(
                new NumberFieldDefinition("RowID", () => Resources.RowID,
                    (short)int.MaxValue.ToString().Length, 0, true, false, typeof(int), true));
            // The grid is registered on the document only at this point, after all of its fields
            // have been added.
            tdd.AddGridDefinition(MTList);

            #endregion Таблица MTList

            #endregion Табличные части

            // The result is typed as the base DocDefinition, so callers see only the base API
            // unless they cast back to TradeDocDefinition.
            return tdd;
        }
    }
}
