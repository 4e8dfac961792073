/*
 * Builds the definitions for three document kinds: wholesale stock-taking, retail stock-taking and
 * a group correction of partner balances. Each is a TradeDocDefinition returned as a
 * DocDefinition. Every factory method follows the same path. It creates the definition with its
 * flags and case-insensitive field and grid dictionaries, then assigns the related access ids and,
 * for the stock-taking kinds, the allowed child document types. It then adds header fields and
 * attaches one grid of columns. The methods share no state: each call allocates new sets,
 * dictionaries and field objects, so changing a returned definition does not affect later calls.
 */
using System;
using System.Collections.Generic;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Documents;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Trade.Common.PersistableObject;
using QuataVik.SME.Trade.Common.SmartEnums;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.Common.Documents.Definition
{
    public static partial class TradeDefinitionCreation
    {
        /// <summary>
        /// Apart from the type, this wholesale variant differs from CreateMTStockTakingRetail only
        /// in these ways: IsDocNumberUnique is left unset, NextDocNumParamId, HelpId and the child
        /// types differ, the Price column has its own label, and the grid has two extra columns,
        /// SalePrice and SaleSum.
        /// </summary>
        public static DocDefinition CreateMTStockTaking()
        {
            // Both dictionaries use StringComparer.OrdinalIgnoreCase, so a lookup of "docdate"
            // finds the "DocDate" entry, and two names that differ only in case count as the same
            // key.
            var docDef = new TradeDocDefinition(DocumentTypeSE.MTStockTaking)
            {
                ChangingActualnessDate = false,
                AllowStoreAsDraft = true,
                NextDocNumParamId = 128,
                HelpId = "Warehouse_Documents_Inventory",
                Fields = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase),
                Grids = new Dictionary<string, GridDefinition>(StringComparer.OrdinalIgnoreCase),
                IsExchangeable = true
            };
            // A HashSet of the smart enums' short Value, so listing the same access id twice would
            // leave a single entry.
            docDef.RelatedProvidersAccessIds = new HashSet<short>
            {
                UserAccessIdSE.DocumentsJournal.Value,
                UserAccessIdSE.WarehouseDocumentsJournal.Value,
            };
            // Four child types are allowed here; the retail variant drops MTIncome and MTInvoice
            // and adds MTSaleRetail.
            docDef.ChildDocTypes = new HashSet<short>
            {
                DocumentTypeSE.MTIncome.Value,
                DocumentTypeSE.MTInvoice.Value,
                DocumentTypeSE.MTExpense.Value,
                DocumentTypeSE.MTIncomeRetail.Value,
            };

            // Each label is passed as a lambda, so the resource string is read every time the
            // delegate is invoked rather than once when this definition is built.
            docDef.AddFieldDefinition(new DateFieldDefinition("DocDate", () => CommonResources.DateWord, true, true));
            docDef.AddFieldDefinition(new StringFieldDefinition("DocNum", () => CommonResources.DocNumber, 12, true, true));
            docDef.AddFieldDefinition(new StringFieldDefinition("Storage", () => CommonResources.Storage, 5, true, true));
            docDef.AddFieldDefinition(new StringFieldDefinition("GoodGroup", () => Resources.MTGroup, 5, false, true));
            docDef.AddFieldDefinition(new StringFieldDefinition("CurrCode", () => CommonResources.Curr, 3, true, true));
            docDef.AddFieldDefinition(new ExchangeRateFieldDefinition("ExchangeRate", () => CommonResources.ExchangeRateShort, true, true, true));
            docDef.AddFieldDefinition(new StringFieldDefinition("PriceType", () => CommonResources.PriceListType, 2, false, true));
            docDef.AddFieldDefinition(new StringFieldDefinition("Comment", () => CommonResources.Comment, 255, false, true));
            docDef.AddFieldDefinition(new StringFieldDefinition("Owner", () => CommonResources.DocOwner, 50, false, true));

            // The one grid of the document; its columns are added below and the finished grid is
            // attached with AddGridDefinition.
            var gridDef = new GridDefinition("MTList", () => CommonResources.ItemList, true, true);
            gridDef.AddFieldDefinition(new StringFieldDefinition("MTCode", () => CommonResources.Code, 20, true, true));
            gridDef.AddFieldDefinition(new StringFieldDefinition("MTName", () => CommonResources.Name, 200, false, true));
            gridDef.AddFieldDefinition(new StringFieldDefinition("UnitCode", () => CommonResources.Unit, 3, true, true));
            gridDef.AddFieldDefinition(new StringFieldDefinition("UnitBrief", () => CommonResources.Brief, 6, false, true));
            // Among the quantity and sum columns, only ActualQuantity and ActualSum pass true as
            // their second flag; the accounted and variance columns pass false there.
            gridDef.AddFieldDefinition(new QuantityFieldDefinition("AccQuantity", () => CommonResources.AccQTY, false, false, true));
            gridDef.AddFieldDefinition(new QuantityFieldDefinition("ActualQuantity", () => CommonResources.ActualQTY, false, true, true));
            gridDef.AddFieldDefinition(new QuantityFieldDefinition("VarianceQuantity", () => CommonResources.VarianceQty, false, false, true));
            gridDef.AddFieldDefinition(new SumFieldDefinition("AccSum", () => CommonResources.AccSumm, false, false, true));
            gridDef.AddFieldDefinition(new SumFieldDefinition("ActualSum", () => CommonResources.ActualSumm, false, true, true));
            // Price is labelled with CommonResources.Price here, while SalePrice below uses
            // MTTAccSalePrice, the label the retail grid gives to its single Price column.
            gridDef.AddFieldDefinition(new PriceFieldDefinition("Price", () => CommonResources.Price, false, true));
            gridDef.AddFieldDefinition(new PriceFieldDefinition("SalePrice", () => CommonResources.MTTAccSalePrice, false, true));
            // SaleSum and SalePrice appear only in this wholesale grid; the retail grid ends at
            // Price.
            gridDef.AddFieldDefinition(new SumFieldDefinition("SaleSum", () => Resources.SaleSum, false, false, true));
            docDef.AddGridDefinition(gridDef);

            return docDef;
        }

        /// <summary>
        /// Builds the retail stock-taking definition, whose header fields and first nine grid
        /// columns match the wholesale one column for column.
        /// </summary>
        public static DocDefinition CreateMTStockTakingRetail()
        {
            // Unlike the wholesale variant, this one sets IsDocNumberUnique to true and uses its
            // own NextDocNumParamId and HelpId.
            var docDef = new TradeDocDefinition(DocumentTypeSE.MTStockTakingRetail)
            {
                ChangingActualnessDate = false,
                AllowStoreAsDraft = true,
                IsDocNumberUnique = true,
                NextDocNumParamId = 172,
                HelpId = "Warehouse_Documents_InventoryRetail",
                Fields = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase),
                Grids = new Dictionary<string, GridDefinition>(StringComparer.OrdinalIgnoreCase),
                IsExchangeable = true
            };
            docDef.RelatedProvidersAccessIds = new HashSet<short>
            {
                UserAccessIdSE.DocumentsJournal.Value,
                UserAccessIdSE.WarehouseDocumentsJournal.Value,
            };
            // Three child types, with MTExpense and MTIncomeRetail shared with the wholesale list.
            docDef.ChildDocTypes = new HashSet<short>
            {
                DocumentTypeSE.MTExpense.Value,
                DocumentTypeSE.MTIncomeRetail.Value,
                DocumentTypeSE.MTSaleRetail.Value,
            };

            docDef.AddFieldDefinition(new DateFieldDefinition("DocDate", () => CommonResources.DateWord, true, true));
            docDef.AddFieldDefinition(new StringFieldDefinition("DocNum", () => CommonResources.DocNumber, 12, true, true));
            docDef.AddFieldDefinition(new StringFieldDefinition("Storage", () => CommonResources.Storage, 5, true, true));
            docDef.AddFieldDefinition(new StringFieldDefinition("GoodGroup", () => Resources.MTGroup, 5, false, true));
            docDef.AddFieldDefinition(new StringFieldDefinition("CurrCode", () => CommonResources.Curr, 3, true, true));
            docDef.AddFieldDefinition(new ExchangeRateFieldDefinition("ExchangeRate", () => CommonResources.ExchangeRateShort, true, true, true));
            docDef.AddFieldDefinition(new StringFieldDefinition("PriceType", () => CommonResources.PriceListType, 2, false, true));
            docDef.AddFieldDefinition(new StringFieldDefinition("Comment", () => CommonResources.Comment, 255, false, true));
            docDef.AddFieldDefinition(new StringFieldDefinition("Owner", () => CommonResources.DocOwner, 50, false, true));

            var gridDef = new GridDefinition("MTList", () => CommonResources.ItemList, true, true);
            gridDef.AddFieldDefinition(new StringFieldDefinition("MTCode", () => CommonResources.Code, 20, true, true));
            gridDef.AddFieldDefinition(new StringFieldDefinition("MTName", () => CommonResources.Name, 200, false, true));
            gridDef.AddFieldDefinition(new StringFieldDefinition("UnitCode", () => CommonResources.Unit, 3, true, true));
            gridDef.AddFieldDefinition(new StringFieldDefinition("UnitBrief", () => CommonResources.Brief, 6, false, true));
            gridDef.AddFieldDefinition(new QuantityFieldDefinition("AccQuantity", () => CommonResources.AccQTY, false, false, true));
            gridDef.AddFieldDefinition(new QuantityFieldDefinition("ActualQuantity", () => CommonResources.ActualQTY, false, true, true));
            gridDef.AddFieldDefinition(new QuantityFieldDefinition("VarianceQuantity", () => CommonResources.VarianceQty, false, false, true));
            gridDef.AddFieldDefinition(new SumFieldDefinition("AccSum", () => CommonResources.AccSumm, false, false, true));
            gridDef.AddFieldDefinition(new SumFieldDefinition("ActualSum", () => CommonResources.ActualSumm, false, true, true));
            // The retail grid's only price column is named "Price" but carries the MTTAccSalePrice
            // label.
            gridDef.AddFieldDefinition(new PriceFieldDefinition("Price", () => CommonResources.MTTAccSalePrice, false, true));
            docDef.AddGridDefinition(gridDef);

            return docDef;
        }

        /// <summary>
        /// Builds the definition for DocumentTypeSE.PartnerRemGroupCorrect. ChangingActualnessDate
        /// and ChildDocTypes are not assigned here, so they keep whatever TradeDocDefinition sets
        /// by default.
        /// </summary>
        public static DocDefinition PartnerGroupCorrect()
        {
            // IsDocNumberUnique is set to false explicitly, where the wholesale stock-taking
            // method leaves it unset.
            var docDef = new TradeDocDefinition(DocumentTypeSE.PartnerRemGroupCorrect)
            {
                AllowStoreAsDraft = true,
                IsDocNumberUnique = false,
                NextDocNumParamId = 343,
                HelpId = "Purchases_Documents_SupportingDocuments_PartnerDebtRevisionGroup",
                Grids = new Dictionary<string, GridDefinition>(StringComparer.OrdinalIgnoreCase),
                Fields = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase),
                IsExchangeable = true
            };
            // Three access ids: the general documents journal plus PartOpJournal and PartRepCard,
            // in place of the warehouse journal used by the stock-taking kinds.
            docDef.RelatedProvidersAccessIds = new HashSet<short>
            {
                UserAccessIdSE.DocumentsJournal.Value,
                UserAccessIdSE.PartOpJournal.Value,
                UserAccessIdSE.PartRepCard.Value,
            };
            // The header has only date, number, currency and exchange rate, with no Storage,
            // GoodGroup or PriceType fields.
            docDef.AddFieldDefinition(new DateFieldDefinition("DocDate", () => CommonResources.DateWord, true, true));
            docDef.AddFieldDefinition(new StringFieldDefinition("DocNum", () => CommonResources.DocNumber, 12, true, true));
            docDef.AddFieldDefinition(new StringFieldDefinition("CurrCode", () => CommonResources.Curr, 3, true, true));
            docDef.AddFieldDefinition(new ExchangeRateFieldDefinition("ExchangeRate", () => CommonResources.ExchangeRateShort, true, true, true));

            var gridDef = new GridDefinition("PartRemList", () => Resources.PartnerSepContractList, true, true);
            // The shared helper adds its columns to gridDef first, so Contract, Summa and SummaNCC
            // follow whatever it defines.
            PartnerBonusGroupCorrectBase.AddDefToPartBonusGroupCorrectGrid(gridDef);
            gridDef.AddFieldDefinition(new ContractFieldDefinition("Contract", () => CommonResources.Contract, false, true));
            // The " (+/-)" suffix is concatenated inside the lambda, so it is appended to the
            // current resource text on every invocation of the label delegate.
            gridDef.AddFieldDefinition(new SumFieldDefinition("Summa", () => CommonResources.Summa + " (+/-)", true, false, true));
            // Same pattern as Summa, with the label taken from Resources.SumNCC instead of
            // CommonResources.
            gridDef.AddFieldDefinition(new SumFieldDefinition("SummaNCC", () => Resources.SumNCC + " (+/-)", true, false, true));
            docDef.AddGridDefinition(gridDef);

            // Comment and Owner are added after the grid here, whereas both stock-taking methods
            // add them before building their grid.
            docDef.AddFieldDefinition(new StringFieldDefinition("Comment", () => CommonResources.Comment, 255, false, true));
            docDef.AddFieldDefinition(new StringFieldDefinition("Owner", () => CommonResources.DocOwner, 50, false, true));
            return docDef;
        }
    }
}
