using QuataVik.SME.Common.Documents;
using QuataVik.SME.Common.Documents.Definition;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Common.Services.BaseData;
using QuataVik.SME.Trade.Common.Documents.Definition;
using QuataVik.SME.Trade.Common.PersistableObject;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.Common.Synchronizing;
using QuataVik.SME.Common;
using System;

using Res = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.Common.Documents.Definition
{
    public static class TradeDefinitionCreation
    {
        #region для СОЗД

        public static DocDefinition CreateMTIncomeRem()
        {
            // Both dictionaries compare keys with OrdinalIgnoreCase, so a field or grid key that
            // differs only in letter case refers to the same entry as one already added.
            var definition = new TradeDocDefinition(DocumentTypeSE.MTIncomeRem)
            {
                AllowStoreAsDraft = true,
                IsDocNumberUnique = true,
                NextDocNumParamId = 174,
                HelpId = "Purchases_Documents_SupportingDocuments_productsbalancesaccess",
                Fields = new System.Collections.Generic.Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase),
                Grids = new System.Collections.Generic.Dictionary<string, GridDefinition>(StringComparer.OrdinalIgnoreCase),
                IsExchangeable = true,
                RelatedProvidersAccessIds = new System.Collections.Generic.HashSet<short>() {
                        UserAccessIdSE.DocumentsJournal.Value,
                        UserAccessIdSE.WarehouseDocumentsJournal.Value,
                        UserAccessIdSE.PurchaseDocumentsJournal.Value,
                        UserAccessIdSE.MatRepOperationsJournal.Value,
                        UserAccessIdSE.PartOpJournal.Value,
                        UserAccessIdSE.PartRepCard.Value,
                        UserAccessIdSE.MatRepTAccount.Value,
                        UserAccessIdSE.MatRepOperationsRetail.Value
                    }
            };

            // Captions are passed as lambdas, so each resource string is looked up when it is
            // needed and not when the definition is built.
            definition.AddFieldDefinition(new DateFieldDefinition(DocumentDefinition.DocDate, () => { return QuataVik.SME.Common.Resources.DateWord; }, true, true));
            definition.AddFieldDefinition(new StringFieldDefinition(DocumentDefinition.DocNum, () => { return QuataVik.SME.Common.Resources.DocNumber; }, 12, true, true));
            definition.AddFieldDefinition(new StringFieldDefinition(TradeDocumentDefinition.Storage, () => { return QuataVik.SME.Common.Resources.Storage; }, 5, false, true));
            // The supplier and the contract are defined as one group under the key
            // "PartnerContractGroup", so the partner and contract fields are added together as a
            // single unit.
            definition.AddFieldDefinition(new PartnerContractGroupDefinition("PartnerContractGroup", () => { return QuataVik.SME.Common.Resources.Partner; }, false)
            {
                PartnerFieldDefinition = new PartnerFieldDefinition(TradeDocumentDefinition.PartnerCode, () => { return QuataVik.SME.Common.Resources.Supplier; }, true, false,
                    false),
                ContractFieldDefinition = new ContractFieldDefinition(TradeDocumentDefinition.ContractCode, () => { return QuataVik.SME.Common.Resources.Contract; }, false, false)
            });
            definition.AddFieldDefinition(new ExchangeRateFieldDefinition(CurrencyBaseData.ExchangeRate, () => { return QuataVik.SME.Common.Resources.ExchangeRateShort; }));
            definition.AddFieldDefinition(new StringFieldDefinition(DocumentDefinition.Comment, () => { return QuataVik.SME.Common.Resources.Comment; }, 255, false, true));
            definition.AddFieldDefinition(new StringFieldDefinition(DocumentDefinition.Owner, () => { return QuataVik.SME.Common.Resources.DocOwner; }, 50, false, true));

            // The header has three totals: with VAT, without VAT, and in the document currency.
            // Each caption is built when the lambda runs, by joining two resource strings.
            definition.AddFieldDefinition(new SumFieldDefinition(DocumentDefinition.SummVAT, () => { return QuataVik.SME.Common.Resources.TotalSum + Res.Resources.WithNDS; }, false, true));
            definition.AddFieldDefinition(new SumFieldDefinition(DocumentDefinition.Summ, () => { return QuataVik.SME.Common.Resources.TotalSum + Res.Resources.WithoutNDS; }, false, true));
            definition.AddFieldDefinition(new SumFieldDefinition(DocumentDefinition.SummaCurr, () => { return QuataVik.SME.Common.Resources.TotalSum; }, false, true));

            var mtList = new GridDefinition("MTList", () => { return QuataVik.SME.Trade.Common.Resources.Resources.MTLIST; }, true, true);
            // The grid has its own Storage field with the same key and width (5) as the header
            // Storage field. Here the flag that is false in the header is set to true.
            mtList.AddFieldDefinition(new StringFieldDefinition(TradeDocumentDefinition.Storage, () => { return QuataVik.SME.Common.Resources.Storage; }, 5, true, true));
            mtList.AddFieldDefinition(new StringFieldDefinition(TradeDocumentDefinition.MTCode, () => { return QuataVik.SME.Common.Resources.Code; }, 20, true, true));
            mtList.AddFieldDefinition(new StringFieldDefinition(TradeDocumentDefinition.MTName, () => { return QuataVik.SME.Common.Resources.Name; }, 200, false, true));
            mtList.AddFieldDefinition(new StringFieldDefinition(MTDefinitionCreation.UnitCode, () => { return QuataVik.SME.Common.Resources.Unit; }, 3, true, true));
            mtList.AddFieldDefinition(new QuantityFieldDefinition(TradeDocumentDefinition.Quantity, () => { return QuataVik.SME.Common.Resources.Quantity; }, true, true));
            // Each row has a matched price and sum for the value without VAT, the value with VAT,
            // the currency value and the sale value. A change to one part of a pair usually needs
            // a matching change to the other.
            mtList.AddFieldDefinition(new PriceFieldDefinition(TradeDocumentDefinition.Price, () => { return QuataVik.SME.Common.Resources.Price + Res.Resources.WithoutNDS; }, false, true));
            mtList.AddFieldDefinition(new SumFieldDefinition(TradeDocumentDefinition.Summa, () => { return QuataVik.SME.Common.Resources.Summa + Res.Resources.WithoutNDS; }, false, true));
            mtList.AddFieldDefinition(new BoolFieldDefinition(TradeDocumentDefinition.VAT, () => { return QuataVik.SME.Common.Resources.OptionsVAT; }, false, true));
            mtList.AddFieldDefinition(new PriceFieldDefinition(TradeDocumentDefinition.VATPrice, () => { return QuataVik.SME.Common.Resources.Price + Res.Resources.WithNDS; }, false, true));
            mtList.AddFieldDefinition(new SumFieldDefinition(TradeDocumentDefinition.VATSumma, () => { return QuataVik.SME.Common.Resources.Summa + Res.Resources.WithNDS; }, false, true));
            mtList.AddFieldDefinition(new PriceFieldDefinition(TradeDocumentDefinition.CurrPrice, () => { return QuataVik.SME.Common.Resources.Price; }, false, true));
            // This currency sum uses the NewPrice resource as its caption, not a Summa-based
            // caption like the other sums.
            mtList.AddFieldDefinition(new SumFieldDefinition(TradeDocumentDefinition.CurrSumma, () => { return QuataVik.SME.Common.Resources.NewPrice; }, false, true));
            mtList.AddFieldDefinition(new PriceFieldDefinition(TradeDocumentDefinition.SalePrice, () => { return Res.Resources.NCCSalePrice; }, false, true));
            mtList.AddFieldDefinition(new SumFieldDefinition(TradeDocumentDefinition.SaleSumma, () => { return Res.Resources.MatRepSaleTotalSum; }, false, true));
            mtList.AddFieldDefinition(new DateFieldDefinition(TradeDocumentDefinition.UseLife, () => { return Res.Resources.UseLife; }, false, true));
            mtList.AddFieldDefinition(new StringFieldDefinition(MTDefinitionCreation.Country, () => { return QuataVik.SME.Common.Resources.Country; }, 3, false, true));
            mtList.AddFieldDefinition(new StringFieldDefinition(MTDefinitionCreation.Producer, () => { return QuataVik.SME.Common.Resources.Producer; }, 4, false, true));
            // Each attribute has a value field (20 characters) and a caption field (50
            // characters). Both fields in a pair use the same resource caption.
            mtList.AddFieldDefinition(new StringFieldDefinition(TradeDocumentDefinition.Property1, () => { return Res.Resources.Attribute1; },
                20, false, true));
            mtList.AddFieldDefinition(new StringFieldDefinition(TradeDocumentDefinition.Property1Caption, () => { return Res.Resources.Attribute1; },
                50, false, true));
            mtList.AddFieldDefinition(new StringFieldDefinition(TradeDocumentDefinition.Property2, () => { return Res.Resources.Attribute2; },
                20, false, true));
            mtList.AddFieldDefinition(new StringFieldDefinition(TradeDocumentDefinition.Property2Caption, () => { return Res.Resources.Attribute2; },
                50, false, true));
            mtList.AddFieldDefinition(new StringFieldDefinition(TradeDocumentDefinition.UnitBrief, () => { return QuataVik.SME.Common.Resources.Brief; },
                6, false, true));
            // The width is the digit count of int.MaxValue, so 2147483647 gives 10 characters,
            // which is enough for any non-negative row id of type int.
            mtList.AddFieldDefinition(new NumberFieldDefinition(TradeDocumentDefinition.RowID, () => { return Res.Resources.RowID; },
                (short)int.MaxValue.ToString().Length, 0, true, false, typeof(int), true));

            // The grid is registered only after all its columns have been added to it.
            definition.AddGridDefinition(mtList);

            return definition;
        }
        #endregion
    }
}
