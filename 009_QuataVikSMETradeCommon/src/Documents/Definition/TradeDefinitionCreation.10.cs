using QuataVik.SME.Common;
using QuataVik.SME.Common.Documents;
using QuataVik.SME.Common.Documents.Requests;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Trade.Common.Documents.Requests;
using QuataVik.SME.Trade.Common.PersistableObject;
using QuataVik.SME.Trade.Common.SmartEnums;
using System;
using System.Collections.Generic;
using CommonResources = QuataVik.SME.Common.Resources;
using DocumentTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentTypeSE;

namespace QuataVik.SME.Trade.Common.Documents.Definition
{
    public static class TradeDefinitionCreation
    {
        /// <summary>
        /// This method builds a new definition on every call, including its own dictionaries and
        /// sets. Callers can change the result without affecting later calls.
        /// </summary>
        public static DocDefinition MTIncomeRetail()
        {
            // Field and grid dictionaries compare keys with OrdinalIgnoreCase, so "docnum" and
            // "DocNum" find the same definition. Two field names that differ only in case would
            // collide.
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
            // These are the document types this receipt can be created from. Smart enum values are
            // stored as short codes, and the set drops any repeated entry.
            tdd.BaseDocTypes = new HashSet<short>(new short[]
            {
                DocumentTypeSE.MTStockTaking, DocumentTypeSE.MTStockTakingRetail,
                DocumentTypeSE.MTReturnToSupplier, DocumentTypeSE.MTSaleRetail,
                DocumentTypeSE.MTPurchaseOrder
            });
            // These are the document types that can be created from this receipt. This set is
            // separate from BaseDocTypes, and a type can appear in both, as the return to supplier
            // does.
            tdd.ChildDocTypes = new HashSet<short>(new short[]
            {
                DocumentTypeSE.PayOrd, DocumentTypeSE.CashOut, DocumentTypeSE.BankOut, DocumentTypeSE.MTInvoice,
                DocumentTypeSE.MTMove,
                DocumentTypeSE.MTMoveWithConfirmation, DocumentTypeSE.MTOverheadExp, DocumentTypeSE.MTReturnToSupplier,
                DocumentTypeSE.MTRevaluationRetail
            });
            // These are the journals and reports, by access id, that relate to this document type.
            tdd.RelatedProvidersAccessIds = new HashSet<short>(new short[]
            {
                UserAccessIdSE.DocumentsJournal, UserAccessIdSE.PurchaseDocumentsJournal,
                UserAccessIdSE.MatRepOperationsJournal,
                UserAccessIdSE.PartOpJournal, UserAccessIdSE.PartRepCard, UserAccessIdSE.MatRepTAccount,
                UserAccessIdSE.WarehouseDocumentsJournal
            });
            #region Поля шапки документа
            // Labels are passed as lambdas, so the resource text is read when the label is needed
            // and follows the culture in effect at that time.
            tdd.AddFieldDefinition(new DateFieldDefinition(nameof(TradeDocProperties.DocDate), () => CommonResources.DateWord,
                required: true));

            // Document numbers are not unique for this type (IsDocNumberUnique is false), so two
            // receipts may share the same 12-character number.
            tdd.AddFieldDefinition(new StringFieldDefinition(
                    nameof(TradeDocProperties.DocNum), () => CommonResources.DocNumber, 12, required: true));

            tdd.AddFieldDefinition(new StringFieldDefinition(
                nameof(TradeDocProperties.Storage), () => CommonResources.Storage, 5,
                required: true, graphed: true));

            // Partner and contract are filled in the group but cannot be edited here, while the
            // part sum stays editable.
            tdd.AddFieldDefinition(new PartnerContractGroupDefinition(nameof(TradeDocProperties.PartnerContractGroup),
                () => CommonResources.Partner, false)
            {
                PartnerFieldDefinition = new PartnerFieldDefinition(nameof(TradeDocProperties.PartnerCode),
                    () => CommonResources.Supplier,
                    required: true,
                    editable: false,
                    isInPartnerContractGroup: false
                ),
                ContractFieldDefinition = new ContractFieldDefinition(nameof(TradeDocProperties.ContractCode),
                    () => CommonResources.Contract,
                    editable: false,
                    isInPartnerContractGroup: false),
                SummaPartFieldDefinition = new SumFieldDefinition(
                    nameof(TradeDocProperties.SummaPart),
                    () => CommonResources.Summa,
                    required: false, editable: true, graphed: true)
            });

            tdd.AddFieldDefinition(new StringFieldDefinition(nameof(TradeDocProperties.InvoiceNumber),
                () => Resources.InvoiceNumber,
                20,
                required: false,
                graphed: true));

            tdd.AddFieldDefinition(new DateFieldDefinition(nameof(TradeDocProperties.InvoiceDate),
                () => CommonResources.DateShort,
                required: false, graphed: true));

            tdd.AddFieldDefinition(new StringFieldDefinition(nameof(TradeDocProperties.Comment),
                () => CommonResources.Comment,
                255, required: false, graphed: true));

            tdd.AddFieldDefinition(new StringFieldDefinition(nameof(TradeDocProperties.Owner), () => CommonResources.DocOwner,
                50,
                false, graphed: true));

            // The currency code is limited to 3 characters, and the exchange rate field below is
            // also required.
            tdd.AddFieldDefinition(new StringFieldDefinition(
                nameof(TradeDocProperties.CurrCode), () => CommonResources.Curr, 3, required: true, graphed: true));

            tdd.AddFieldDefinition(new ExchangeRateFieldDefinition(nameof(TradeDocProperties.ExchangeRate),
                () => CommonResources.ExchangeRate,
                required: true, graphed: true, editable: true
            ));

            // The VAT calculation type holds a single character.
            tdd.AddFieldDefinition(new StringFieldDefinition(nameof(TradeDocProperties.VATType),
                () => CommonResources.VATCalculationType,
                1,
                required: true,
                graphed: true
            ));

            tdd.AddFieldDefinition(new BoolFieldDefinition(nameof(TradeDocProperties.IncludeVATInCost),
                () => Resources.IncludeVATInCost,
                required: false,
                graphed: true
            ));

            tdd.AddFieldDefinition(new StringFieldDefinition(nameof(TradeDocProperties.PriceType),
                () => CommonResources.PriceListType,
                2,
                required: false,
                graphed: true
            ));

            tdd.AddFieldDefinition(new StringFieldDefinition(nameof(TradeDocProperties.Trust),
                () => CommonResources.Trust,
                6,
                required: false,
                graphed: true
            ));

            tdd.AddFieldDefinition(new StringFieldDefinition(nameof(TradeDocProperties.Mediator),
                () => CommonResources.Mediator, 12, required: false, graphed: true));

            tdd.AddFieldDefinition(new StringFieldDefinition(nameof(TradeDocProperties.Machine),
                () => CommonResources.Machine,
                9,
                required: false, graphed: true
            ));
            tdd.AddFieldDefinition(new StringFieldDefinition(nameof(TradeDocProperties.Chief),
                () => CommonResources.ChAccPost1, 100, required: false, graphed: true));

            tdd.AddFieldDefinition(new StringFieldDefinition(nameof(TradeDocProperties.Allower),
                () => CommonResources.Allower,
                50,
                required: false, graphed: true
            ));

            tdd.AddFieldDefinition(new StringFieldDefinition(nameof(TradeDocProperties.Response),
                () => CommonResources.Respons,
                50,
                required: false, graphed: true
            ));

            tdd.AddFieldDefinition(new PercentFieldDefinition(nameof(TradeDocProperties.Discount),
                () => CommonResources.DiscountPercent,
                required: false,
                editable: true,
                graphed: true
            ));
            tdd.AddFieldDefinition(new SumFieldDefinition(nameof(TradeDocProperties.SummVAT), () => CommonResources.SummaVAT,
                required: false, editable: true, graphed: true));

            tdd.AddFieldDefinition(new SumFieldDefinition(nameof(TradeDocProperties.Summ),
                () => CommonResources.TotalSum,
                required: false,
                editable: true,
                graphed: true
            ));

            #endregion Поля шапки
            #region Табличные части

            #region Таблица MTList

            // Columns are added to this grid before it is registered on the document at the end of
            // the method.
            GridDefinition MTList =
                new GridDefinition(nameof(TradeDocProperties.MTList), () => Resources.MTLIST,
                    true, true);

            // The goods code and the unit code are the only required text columns in the row. The
            // name and the unit brief are optional.
            MTList.AddFieldDefinition(
                new StringFieldDefinition(nameof(PriceProperties.MTCode), () => CommonResources.Code, 20, required: true));

            MTList.AddFieldDefinition(
                new StringFieldDefinition(nameof(PriceProperties.MTName), () => CommonResources.Name, 200));

            MTList.AddFieldDefinition(
                new StringFieldDefinition(nameof(PriceProperties.UnitCode), () => CommonResources.Unit, 3, required: true));

            MTList.AddFieldDefinition(
                new StringFieldDefinition(nameof(PriceProperties.UnitBrief), () => CommonResources.Brief, 6));

            MTList.AddFieldDefinition(new QuantityFieldDefinition(nameof(PriceProperties.Quantity),
                () => CommonResources.Quantity, required: true, editable: true, graphed: true));

            // The last purchase price is editable and sits beside the variance percent, which
            // compares it with the current price.
            MTList.AddFieldDefinition(new PriceFieldDefinition(nameof(PriceProperties.LastPurchasePrice),
                () => Resources.LastPurchasePrice, editable: true));

            // The width is 6 with 2 decimals. The remaining positional arguments match those of
            // the ExtraPercent column below, so both columns get the same settings.
            MTList.AddFieldDefinition(new NumberFieldDefinition(nameof(PriceProperties.VariancePercent),
                () => Resources.VariancePercent, 6, 2, false, false, null, true));

            MTList.AddFieldDefinition(new PriceFieldDefinition(nameof(PriceProperties.Price), () => CommonResources.Price,
                editable: true));

            // The row discount percent is shown but not editable, while the discounted price and
            // the sum in the same row can be edited.
            MTList.AddFieldDefinition(new PercentFieldDefinition(nameof(PriceProperties.Discount),
                () => CommonResources.DiscountPercent,
                required: false, editable: false, graphed: true));

            MTList.AddFieldDefinition(new SumFieldDefinition(nameof(PriceProperties.DiscountPrice),
                () => CommonResources.DiscountedPrice, required: false, editable: true));

            MTList.AddFieldDefinition(new SumFieldDefinition(nameof(PriceProperties.Summa), () => CommonResources.Summa,
                required: false, editable: true));

            // The name for this column comes from TradeDocProperties, not from PriceProperties
            // like the other columns. The string is the same either way, because nameof yields
            // only the member name.
            MTList.AddFieldDefinition(new StringFieldDefinition(nameof(TradeDocProperties.RowDescription),
                () => CommonResources.Description,
                50,
                required: false,
                graphed: true));

            MTList.AddFieldDefinition(new NumberFieldDefinition(nameof(PriceProperties.ExtraPercent),
                () => Resources.Extra, 6, 2, false, false, null, true));

            MTList.AddFieldDefinition(
                new PriceFieldDefinition(nameof(PriceProperties.SalePrice), () => CommonResources.MTTAccSalePrice,
                    editable: true));

            MTList.AddFieldDefinition(new SumFieldDefinition(nameof(PriceProperties.SaleSumma), () => Resources.SaleSum,
                required: false, editable: true));

            MTList.AddFieldDefinition(new BoolFieldDefinition(nameof(PriceProperties.VAT), () => CommonResources.OptionsVAT,
                editable: true, graphed: true));

            MTList.AddFieldDefinition(new DateFieldDefinition(nameof(PriceProperties.UseLife), () => Resources.UseLife,
                editable: true));

            MTList.AddFieldDefinition(new StringFieldDefinition(nameof(PriceProperties.Country), () => CommonResources.Country,
                3,
                editable: true));

            MTList.AddFieldDefinition(
                new StringFieldDefinition(nameof(PriceProperties.Producer), () => CommonResources.Producer,
                    4,
                    editable: true));

            MTList.AddFieldDefinition(new StringFieldDefinition(nameof(PriceProperties.Property1),
                () => Resources.Attribute1,
                20, editable: true));

            // This caption column uses the same label resource as the Property1 value column, so
            // the two headers read alike. The caption allows 50 characters, while the value allows
            // 20.
            MTList.AddFieldDefinition(new StringFieldDefinition(nameof(PriceProperties.Property1Caption),
                () => Resources.Attribute1,
                50, editable: true));

            MTList.AddFieldDefinition(new StringFieldDefinition(nameof(PriceProperties.Property2),
                () => Resources.Attribute2,
                20, editable: true));

            // As with Property1, the caption shares its label with the value column and allows
            // more characters than the value.
            MTList.AddFieldDefinition(new StringFieldDefinition(nameof(PriceProperties.Property2Caption),
                () => Resources.Attribute2,
                50, editable: true));

            // The width is the digit count of int.MaxValue, which is 10, with 0 decimals, so any
            // non-negative int row id fits without a hard-coded width. The int type argument keeps
            // this column an integer even though the other number columns have no type set.
            MTList.AddFieldDefinition(
                new NumberFieldDefinition(nameof(PriceProperties.RowID), () => Resources.RowID,
                    (short)int.MaxValue.ToString().Length, 0, true, false, typeof(int), true));
            // The grid is added only after all its columns are defined. Any column added after
            // this line would depend on how AddGridDefinition keeps the grid.
            tdd.AddGridDefinition(MTList);

            #endregion Таблица MTList

            #endregion Табличные части

            return tdd;
        }
    }
}
