/*
 * Builds the definition of the MTIncomeRem trade document: its flags, its access ids, its header
 * fields and one row grid. CreateMTIncomeRem first creates a TradeDocDefinition with
 * case-insensitive Fields and Grids dictionaries. It then adds the header fields, fills a separate
 * GridDefinition with the row columns, and attaches that grid before returning. Every caption is
 * passed as a lambda over resource strings rather than as a fixed string.
 */
using QuataVik.SME.Common.Documents;
using QuataVik.SME.Common.Documents.Definition;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Trade.Common.Documents.Definition;
using QuataVik.SME.Trade.Common.PersistableObject;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Common;
using System;

using Res = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.Common.Documents.Definition
{
    public static partial class TradeDefinitionCreation
    {
        #region для СОЗД

        /// <summary>
        /// Each call builds and returns a new definition object, so callers share no instance
        /// between calls.
        /// </summary>
        public static DocDefinition CreateMTIncomeRem()
        {
            // Fields and Grids use StringComparer.OrdinalIgnoreCase, so looking up "docnum" finds
            // "DocNum", and names that differ only in case count as the same key.
            // RelatedProvidersAccessIds is a HashSet<short> filled from the Value of each
            // access-id smart enum, so a repeated id is stored once.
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

            // The caption lambdas read the resource properties each time they are invoked, not
            // once while the definition is built.
            definition.AddFieldDefinition(new DateFieldDefinition("DocDate", () => { return QuataVik.SME.Common.Resources.DateWord; }, true, true));
            definition.AddFieldDefinition(new StringFieldDefinition("DocNum", () => { return QuataVik.SME.Common.Resources.DocNumber; }, 12, true, true));
            definition.AddFieldDefinition(new StringFieldDefinition("Storage", () => { return QuataVik.SME.Common.Resources.Storage; }, 5, false, true));
            // The partner and contract fields are not added on their own. They hang off this group
            // through its PartnerFieldDefinition and ContractFieldDefinition properties, set in
            // the object initializer.
            definition.AddFieldDefinition(new PartnerContractGroupDefinition("PartnerContractGroup", () => { return QuataVik.SME.Common.Resources.Partner; }, false)
            {
                // The partner caption uses the Supplier resource, while the enclosing group uses
                // the Partner resource.
                PartnerFieldDefinition = new PartnerFieldDefinition("PartnerCode", () => { return QuataVik.SME.Common.Resources.Supplier; }, true, false,
                    false),
                ContractFieldDefinition = new ContractFieldDefinition("ContractCode", () => { return QuataVik.SME.Common.Resources.Contract; }, false, false)
            });
            definition.AddFieldDefinition(new ExchangeRateFieldDefinition("ExchangeRate", () => { return QuataVik.SME.Common.Resources.ExchangeRateShort; }));
            definition.AddFieldDefinition(new StringFieldDefinition("Comment", () => { return QuataVik.SME.Common.Resources.Comment; }, 255, false, true));
            definition.AddFieldDefinition(new StringFieldDefinition("Owner", () => { return QuataVik.SME.Common.Resources.DocOwner; }, 50, false, true));

            // Each total caption joins the shared TotalSum resource with a trade suffix. SummVAT
            // gets TotalSum + WithNDS, Summ gets TotalSum + WithoutNDS, and SummaCurr gets the
            // bare TotalSum. This matches how the row grid labels Price/VATPrice/CurrPrice and
            // Summa/VATSumma.
            definition.AddFieldDefinition(new SumFieldDefinition("SummVAT", () => { return QuataVik.SME.Common.Resources.TotalSum + Res.WithNDS; }, false, true));
            definition.AddFieldDefinition(new SumFieldDefinition("Summ", () => { return QuataVik.SME.Common.Resources.TotalSum + Res.WithoutNDS; }, false, true));
            definition.AddFieldDefinition(new SumFieldDefinition("SummaCurr", () => { return QuataVik.SME.Common.Resources.TotalSum; }, false, true));

            // Columns are added to this local grid first. The grid reaches the definition only at
            // AddGridDefinition below.
            var mtList = new GridDefinition("MTList", () => { return QuataVik.SME.Trade.Common.Resources.MTLIST; }, true, true);
            // This Storage is a column of the MTList grid, separate from the header Storage field.
            // The two use the same name and length 5 but pass different first boolean arguments
            // (true here, false in the header).
            mtList.AddFieldDefinition(new StringFieldDefinition("Storage", () => { return QuataVik.SME.Common.Resources.Storage; }, 5, true, true));
            mtList.AddFieldDefinition(new StringFieldDefinition("MTCode", () => { return QuataVik.SME.Common.Resources.Code; }, 20, true, true));
            mtList.AddFieldDefinition(new StringFieldDefinition("MTName", () => { return QuataVik.SME.Common.Resources.Name; }, 200, false, true));
            mtList.AddFieldDefinition(new StringFieldDefinition("UnitCode", () => { return QuataVik.SME.Common.Resources.Unit; }, 3, true, true));
            mtList.AddFieldDefinition(new QuantityFieldDefinition("Quantity", () => { return QuataVik.SME.Common.Resources.Quantity; }, true, true));
            mtList.AddFieldDefinition(new PriceFieldDefinition("Price", () => { return QuataVik.SME.Common.Resources.Price + Res.WithoutNDS; }, false, true));
            mtList.AddFieldDefinition(new SumFieldDefinition("Summa", () => { return QuataVik.SME.Common.Resources.Summa + Res.WithoutNDS; }, false, true));
            mtList.AddFieldDefinition(new BoolFieldDefinition("VAT", () => { return QuataVik.SME.Common.Resources.OptionsVAT; }, false, true));
            mtList.AddFieldDefinition(new PriceFieldDefinition("VATPrice", () => { return QuataVik.SME.Common.Resources.Price + Res.WithNDS; }, false, true));
            mtList.AddFieldDefinition(new SumFieldDefinition("VATSumma", () => { return QuataVik.SME.Common.Resources.Summa + Res.WithNDS; }, false, true));
            mtList.AddFieldDefinition(new PriceFieldDefinition("CurrPrice", () => { return QuataVik.SME.Common.Resources.Price; }, false, true));
            mtList.AddFieldDefinition(new SumFieldDefinition("CurrSumma", () => { return QuataVik.SME.Common.Resources.NewPrice; }, false, true));
            mtList.AddFieldDefinition(new PriceFieldDefinition("SalePrice", () => { return Res.NCCSalePrice; }, false, true));
            mtList.AddFieldDefinition(new SumFieldDefinition("SaleSumma", () => { return Res.MatRepSaleTotalSum; }, false, true));
            mtList.AddFieldDefinition(new DateFieldDefinition("UseLife", () => { return Res.UseLife; }, false, true));
            mtList.AddFieldDefinition(new StringFieldDefinition("Country", () => { return QuataVik.SME.Common.Resources.Country; }, 3, false, true));
            mtList.AddFieldDefinition(new StringFieldDefinition("Producer", () => { return QuataVik.SME.Common.Resources.Producer; }, 4, false, true));
            // Property1 and Property1Caption, like Property2 and Property2Caption, share one
            // caption resource. They differ in their declared lengths, 20 for the value column and
            // 50 for the caption column.
            mtList.AddFieldDefinition(new StringFieldDefinition("Property1", () => { return Res.Attribute1; },
                20, false, true));
            mtList.AddFieldDefinition(new StringFieldDefinition("Property1Caption", () => { return Res.Attribute1; },
                50, false, true));
            mtList.AddFieldDefinition(new StringFieldDefinition("Property2", () => { return Res.Attribute2; },
                20, false, true));
            mtList.AddFieldDefinition(new StringFieldDefinition("Property2Caption", () => { return Res.Attribute2; },
                50, false, true));
            mtList.AddFieldDefinition(new StringFieldDefinition("UnitBrief", () => { return QuataVik.SME.Common.Resources.Brief; },
                6, false, true));
            // The length is the digit count of int.MaxValue. "2147483647" has 10 characters, so
            // the argument is (short)10. The following 0 and typeof(int) go with an integral
            // column of type int.
            mtList.AddFieldDefinition(new NumberFieldDefinition("RowID", () => { return Res.RowID; },
                (short)int.MaxValue.ToString().Length, 0, true, false, typeof(int), true));

            // Attaching the grid last means every MTList column is already present when the
            // definition receives it.
            definition.AddGridDefinition(mtList);

            // The return type is the base DocDefinition, so callers see the TradeDocDefinition
            // only through that type.
            return definition;
        }
        #endregion
    }
}
