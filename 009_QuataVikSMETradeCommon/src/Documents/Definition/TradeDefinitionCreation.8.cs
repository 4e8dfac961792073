/*
 * Builds the definition of the MTIncomeImport document type as one TradeDocDefinition that carries
 * document-level settings, two sets of related access ids and child document types, a list of
 * header fields and one row grid named MTList. CreateMTIncomeImport builds a new object on every
 * call. It assigns the case-insensitive Fields and Grids dictionaries in the initializer, before
 * any AddFieldDefinition or AddGridDefinition call, and then fills them in the order written.
 * Every caption is passed as a lambda, so the resource text is read each time the delegate is
 * invoked, not once when the definition is built.
 */
using System;
using System.Collections.Generic;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Documents;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Trade.Common.PersistableObject;
using QuataVik.SME.Trade.Common.SmartEnums;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.Common.Documents.Definition
{
    /// <summary>
    /// Создание общих определений 
    /// </summary>
    public static partial class TradeDefinitionCreation
    {
        /// <summary>
        /// Returns the base type DocDefinition, but the object is a TradeDocDefinition. No instance
        /// is cached here, so changes made to one result do not affect later calls.
        /// </summary>
        public static DocDefinition CreateMTIncomeImport()
        {
            // With IsDocNumberUnique set to false, two documents of this type may share a DocNum.
            // Fields and Grids use StringComparer.OrdinalIgnoreCase, so a lookup for "docdate"
            // finds the entry stored as "DocDate".
            var document = new TradeDocDefinition(DocumentTypeSE.MTIncomeImport)
            {
                AllowStoreAsDraft = true,
                IsDocNumberUnique = false,
                AttachmentsTypes = AttachType.File | AttachType.Link,
                NextDocNumParamId = 168, //параметр, хранящий следующий номер документа
                HelpId = "Purchases_Documents_IncomeImport",
                Fields = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase),
                Grids = new Dictionary<string, GridDefinition>(StringComparer.OrdinalIgnoreCase),
                IsExchangeable = true
            };
            // The ids are gathered into a HashSet, so listing an id twice would still leave one
            // entry.
            document.RelatedProvidersAccessIds = new HashSet<short>
                    {
                        UserAccessIdSE.DocumentsJournal.Value,
                        UserAccessIdSE.PurchaseDocumentsJournal.Value,
                        UserAccessIdSE.WarehouseDocumentsJournal.Value,
                        UserAccessIdSE.MatRepOperationsJournal.Value,
                        UserAccessIdSE.PartOpJournal.Value,
                        UserAccessIdSE.PartRepCard.Value,
                        UserAccessIdSE.MatRepTAccount.Value,
                        UserAccessIdSE.MatRepOperationsRetail.Value
                    };
            // Assigned after the initializer, so it replaces whatever ChildDocTypes the
            // TradeDocDefinition constructor may have set. The set holds the four types named:
            // move, move with confirmation, overhead expense and return to supplier.
            document.ChildDocTypes = new HashSet<short>
                    {
                        DocumentTypeSE.MTMove.Value,
                        DocumentTypeSE.MTMoveWithConfirmation.Value,
                        DocumentTypeSE.MTOverheadExp.Value,
                        DocumentTypeSE.MTReturnToSupplier.Value
                    };
            // Header fields begin here.
            document.AddFieldDefinition(new DateFieldDefinition("DocDate", () => CommonResources.DateWord, true));
            document.AddFieldDefinition(new StringFieldDefinition("DocNum", () => CommonResources.DocNumber, 12, true));
            document.AddFieldDefinition(new StringFieldDefinition("Storage", () => CommonResources.Storage, 5, true));
            // The supplier group. Its inner PartnerFieldDefinition passes true as its first flag,
            // while the custom-house group below passes false in that position.
            document.AddFieldDefinition(new PartnerContractGroupDefinition("PartnerContractGroup", () => CommonResources.Partner, false)
            {
                PartnerFieldDefinition = new PartnerFieldDefinition("PartnerCode", () => CommonResources.Supplier, true, false, false),
                ContractFieldDefinition = new ContractFieldDefinition("ContractCode", () => CommonResources.Contract, false, false),
                SummaPartFieldDefinition = new SumFieldDefinition("SummaPart", () => CommonResources.Summa)
            });
            // The second group reuses the inner names PartnerCode, ContractCode and SummaPart.
            // They sit inside separately named groups, "PartnerContractGroup" and
            // "CustomContractContainer". The partner caption comes from the trade
            // Resources.CustomHouse and not from CommonResources.
            document.AddFieldDefinition(new PartnerContractGroupDefinition("CustomContractContainer", () => CommonResources.Partner, false)
            {
                PartnerFieldDefinition = new PartnerFieldDefinition("PartnerCode", () => Resources.CustomHouse, false, false, false),
                ContractFieldDefinition = new ContractFieldDefinition("ContractCode", () => CommonResources.Contract, false, false),
                SummaPartFieldDefinition = new SumFieldDefinition("SummaPart", () => CommonResources.Summa)
            });
            // CustomFee is a PriceFieldDefinition, unlike the duty and total amounts, which use
            // SumFieldDefinition.
            document.AddFieldDefinition(new PriceFieldDefinition("CustomFee", () => Resources.CustomFee, false));
            document.AddFieldDefinition(new StringFieldDefinition("InvoiceNumber", () => Resources.InvoiceNumber, 20, false));
            // CurrCode and ExchangeRate sit next to each other in the header.
            document.AddFieldDefinition(new StringFieldDefinition("CurrCode", () => CommonResources.Curr, 3, true));
            document.AddFieldDefinition(new ExchangeRateFieldDefinition("ExchangeRate", () => CommonResources.ExchangeRateShort, true));
            document.AddFieldDefinition(new StringFieldDefinition("PriceType", () => Resources.PriceType, 2, false));
            document.AddFieldDefinition(new StringFieldDefinition("Comment", () => CommonResources.Comment, 255, false));
            document.AddFieldDefinition(new StringFieldDefinition("Owner", () => CommonResources.DocOwner, 50, false));
            document.AddFieldDefinition(new StringFieldDefinition("Trust", () => CommonResources.Trust, 6, false));
            document.AddFieldDefinition(new StringFieldDefinition("Mediator", () => CommonResources.Mediator, 12, false));
            document.AddFieldDefinition(new StringFieldDefinition("Machine", () => CommonResources.Machine, 9, false));
            document.AddFieldDefinition(new StringFieldDefinition("Chief", () => CommonResources.ChAccPost1, 100, false));
            document.AddFieldDefinition(new StringFieldDefinition("Allower", () => CommonResources.Allower, 50, false));
            document.AddFieldDefinition(new StringFieldDefinition("Response", () => CommonResources.Respons, 50, false));
            // The " (AMD)" suffix is concatenated inside the lambda, so it is appended each time
            // the caption is read. The grid's sum columns get no such suffix.
            document.AddFieldDefinition(new SumFieldDefinition("SummVAT", () => CommonResources.SummaVAT + " (AMD)"));
            // Only Summ among the three header sums passes the extra true argument.
            document.AddFieldDefinition(new SumFieldDefinition("Summ", () => CommonResources.Summa + " (AMD)", true));
            // This header CustomDuty and the grid column of the same name live in different
            // dictionaries, the document's and the grid's, so they do not collide even under
            // case-insensitive keys.
            document.AddFieldDefinition(new SumFieldDefinition("CustomDuty", () => Resources.CustomDuty + " (AMD)"));

            // The grid is filled with its columns before it is attached to the document.
            var mtListGrid = new GridDefinition("MTList", () => Resources.MTLIST, true, true);
            mtListGrid.AddFieldDefinition(new StringFieldDefinition("MTCode", () => CommonResources.Code, 20, true));
            mtListGrid.AddFieldDefinition(new StringFieldDefinition("UnitCode", () => CommonResources.Unit, 3, true));
            mtListGrid.AddFieldDefinition(new StringFieldDefinition("UnitBrief", () => CommonResources.Brief, 6, false));
            mtListGrid.AddFieldDefinition(new QuantityFieldDefinition("Quantity", () => CommonResources.Quantity, true, true));
            // LastPurchasePrice and VariancePercent come before Price in the column order.
            mtListGrid.AddFieldDefinition(new SumFieldDefinition("LastPurchasePrice", () => Resources.LastPurchasePrice));
            mtListGrid.AddFieldDefinition(new NumberFieldDefinition("VariancePercent", () => Resources.VariancePercent, 6, 2));
            mtListGrid.AddFieldDefinition(new SumFieldDefinition("Price", () => CommonResources.Price));
            mtListGrid.AddFieldDefinition(new SumFieldDefinition("Summa", () => CommonResources.Summa, true));
            // CustomSumma and the CustomPercent column that follows pass a trailing true, and so
            // does Summa above.
            mtListGrid.AddFieldDefinition(new SumFieldDefinition("CustomSumma", () => Resources.CustomSumma, true));
            mtListGrid.AddFieldDefinition(new NumberFieldDefinition("CustomPercent", () => CommonResources.Percent, 5, 2, true));
            mtListGrid.AddFieldDefinition(new SumFieldDefinition("CustomDuty", () => Resources.CustomDuty));
            mtListGrid.AddFieldDefinition(new BoolFieldDefinition("VAT", () => CommonResources.OptionsVAT));
            mtListGrid.AddFieldDefinition(new SumFieldDefinition("VATSumma", () => CommonResources.SummaVAT));
            mtListGrid.AddFieldDefinition(new DateFieldDefinition("UseLife", () => Resources.UseLife));
            mtListGrid.AddFieldDefinition(new StringFieldDefinition("Country", () => CommonResources.Country, 3, false));
            mtListGrid.AddFieldDefinition(new StringFieldDefinition("Producer", () => CommonResources.Producer, 4, false));
            mtListGrid.AddFieldDefinition(new StringFieldDefinition("Property1", () => Resources.Attribute1, 20, false));
            // Property1 and Property1Caption share the caption Resources.Attribute1, so the two
            // columns display the same header text. Property2 and Property2Caption below do the
            // same with Attribute2.
            mtListGrid.AddFieldDefinition(new StringFieldDefinition("Property1Caption", () => Resources.Attribute1, 50, false));
            mtListGrid.AddFieldDefinition(new StringFieldDefinition("Property2", () => Resources.Attribute2, 20, false));
            mtListGrid.AddFieldDefinition(new StringFieldDefinition("Property2Caption", () => Resources.Attribute2, 50, false));
            mtListGrid.AddFieldDefinition(new StringFieldDefinition("MTName", () => CommonResources.Name, 200, false));
            mtListGrid.AddFieldDefinition(new StringFieldDefinition("RowDescription", () => CommonResources.Description, 50, false));
            // The digit count is derived rather than hard-coded. int.MaxValue is 2147483647, whose
            // string has 10 characters, so the value passed is (short)10. typeof(int) is passed as
            // the column's value type.
            mtListGrid.AddFieldDefinition(new NumberFieldDefinition("RowID", () => Resources.RowID, (short)int.MaxValue.ToString().Length, 0, true, false, typeof(int)));
            // The grid is attached after all of its columns have been added.
            document.AddGridDefinition(mtListGrid);
            // The result is returned as a DocDefinition, so a caller that needs the trade-specific
            // members must cast it back to TradeDocDefinition.
            return document;
        }
    }
}
