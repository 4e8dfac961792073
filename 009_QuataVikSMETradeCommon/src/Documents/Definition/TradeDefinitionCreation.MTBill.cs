/*
 * Builds the definition of one trade document type: its header settings, its header fields and one
 * item grid. A TradeDocDefinition is created with flags, a document-number parameter and three
 * sets of short ids. Header fields are then registered one at a time through AddFieldDefinition. A
 * grid named "MTList" is built next: InvoiceBase.AddDefinitionsToMTInvoiceGrid adds its shared
 * columns first, then the columns specific to this document, and the finished grid is attached
 * with AddGridDefinition. Each call builds and returns a new definition, and nothing is kept
 * between calls.
 */
using System.Collections.Generic;
using QuataVik.SME.Common.Documents;
using QuataVik.SME.Common.PersistableObject;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.Common.Documents.Definition
{
    public static partial class TradeDefinitionCreation
    {
        /// <summary>
        /// The declared return type is DocDefinition even though a TradeDocDefinition is built, so
        /// a caller that needs trade-specific members has to cast the result.
        /// </summary>
        public static DocDefinition CreateMTBill()
        {
            // Fields and Grids start out empty, with OrdinalIgnoreCase comparers, before any
            // AddFieldDefinition or AddGridDefinition call below. Keys such as "DocNum" and
            // "docnum" therefore count as the same name. The three HashSet initializers call Add
            // for each entry, so a repeated id would be dropped without an error. ChildDocTypes
            // lists five document types and BaseDocTypes lists two.
            var definition = new TradeDocDefinition(SmartEnums.DocumentTypeSE.MTBill)
            {
                AllowStoreAsDraft = true,
                IsDocNumberUnique = true,
                SetDuplicateDocNumAutomatic = true,
                NextDocNumParamId = 161,
                AttachmentsTypes = QuataVik.SME.Common.Enums.AttachType.File | QuataVik.SME.Common.Enums.AttachType.Link,
                HelpId = "Sales_Documents_PosSale",
                Fields = new Dictionary<string, FieldDefinition>(System.StringComparer.OrdinalIgnoreCase),
                Grids = new Dictionary<string, GridDefinition>(System.StringComparer.OrdinalIgnoreCase),
                IsExchangeable = true,
                RelatedProvidersAccessIds = new HashSet<short>
                {
                    SmartEnums.UserAccessIdSE.DocumentsJournal,
                    SmartEnums.UserAccessIdSE.MatRepOperationsJournal,
                    SmartEnums.UserAccessIdSE.MatRepTAccount,
                    SmartEnums.UserAccessIdSE.CashOpJournal,
                    SmartEnums.UserAccessIdSE.CashDeskTAccount,
                    SmartEnums.UserAccessIdSE.PartOpJournal,
                    SmartEnums.UserAccessIdSE.PartRepCard,
                    SmartEnums.UserAccessIdSE.TaxInvoicesJournal,
                    SmartEnums.UserAccessIdSE.SaleDocumentsJournal,
                    SmartEnums.UserAccessIdSE.ECRCheckDocumentsJournal,
                    SmartEnums.UserAccessIdSE.ECRCheckDocumentsListJournal,
                    SmartEnums.UserAccessIdSE.MatRepSalesAnalysis,
                    SmartEnums.UserAccessIdSE.CashDocumentsJournal,
                    SmartEnums.UserAccessIdSE.MatRepOperationsRetail,
                    SmartEnums.UserAccessIdSE.BonusOpJournal,
                    SmartEnums.UserAccessIdSE.BonusTAccount
                },
                ChildDocTypes = new HashSet<short>
                {
                    SmartEnums.DocumentTypeSE.CashIn,
                    SmartEnums.DocumentTypeSE.BankIn,
                    SmartEnums.DocumentTypeSE.MTIncome,
                    SmartEnums.DocumentTypeSE.MTReturnFromCustomer,
                    SmartEnums.DocumentTypeSE.MTBillReturn
                },
                BaseDocTypes = new HashSet<short>
                {
                    SmartEnums.DocumentTypeSE.MTMove,
                    SmartEnums.DocumentTypeSE.InvoiceForPay
                }
            };
            // Every label is passed as a lambda, so the resource text is read each time the lambda
            // is invoked rather than once, when the definition is built.
            definition.AddFieldDefinition(new DateFieldDefinition("DocDate", () => CommonResources.DateWord, isRequired: true));
            definition.AddFieldDefinition(new StringFieldDefinition("DocNum", () => CommonResources.DocNumber, length: 12, isRequired: true));
            // This is the first of three PartnerContractGroupDefinition fields. All three use the
            // same inner names, "PartnerCode" and "ContractCode". At this level, only the outer
            // group names PartnerContractGroup, BankAcquiring and PrepaymentGroup tell them apart.
            definition.AddFieldDefinition(new Trade.Common.PersistableObject.PartnerContractGroupDefinition("PartnerContractGroup", () => CommonResources.Partner)
            {
                PartnerFieldDefinition = new Trade.Common.PersistableObject.PartnerFieldDefinition("PartnerCode", () => CommonResources.Buyer),
                ContractFieldDefinition = new Trade.Common.PersistableObject.ContractFieldDefinition("ContractCode", () => CommonResources.Contract)
            });
            // The SumFieldDefinition calls here and below pass no isRequired argument, so each one
            // takes whatever default the constructor declares.
            definition.AddFieldDefinition(new SumFieldDefinition("SummaChange", () => Resources.SummaChange));
            // The inner fields reuse the names from PartnerContractGroup but take their labels
            // from the Resources POS-terminal strings instead of the Buyer and Contract strings.
            definition.AddFieldDefinition(new Trade.Common.PersistableObject.PartnerContractGroupDefinition("BankAcquiring", () => CommonResources.Bank)
            {
                PartnerFieldDefinition = new Trade.Common.PersistableObject.PartnerFieldDefinition("PartnerCode", () => Resources.POSTerminalPart),
                ContractFieldDefinition = new Trade.Common.PersistableObject.ContractFieldDefinition("ContractCode", () => Resources.POSTerminalContract),
            });
            // SummaCash through SummaPrePayment form a run of seven sum fields, each with its own
            // label, and each is registered under its own key.
            definition.AddFieldDefinition(new SumFieldDefinition("SummaCash", () => Resources.CashPaymentForPrint));
            definition.AddFieldDefinition(new SumFieldDefinition("SummaPlCard", () => Resources.PlasticCartPaymentDialog));
            definition.AddFieldDefinition(new SumFieldDefinition("SummaCredit", () => Resources.CreditSale));
            definition.AddFieldDefinition(new SumFieldDefinition("SummaPayByBonus", () => Resources.PayByBonus));
            definition.AddFieldDefinition(new SumFieldDefinition("SummaAccumulatedBonus", () => Resources.AccumulatedBonusShort));
            definition.AddFieldDefinition(new SumFieldDefinition("SumAddedBonus", () => Resources.BonusAddShort));
            definition.AddFieldDefinition(new SumFieldDefinition("SummaPrePayment", () => Resources.PrePayment));
            definition.AddFieldDefinition(new BoolFieldDefinition("PrintPartnerTinOnCheck", () => CommonResources.PrintExpenseJustifyingCheck));
            // POSTerminalType, like VATType, TaxInvoiceSeries and ExportedType below, is a string
            // field with length 1, which leaves room for a single character.
            definition.AddFieldDefinition(new StringFieldDefinition("POSTerminalType", () => Resources.PluggedDevice, length: 1, isRequired: false));
            // ECRCheckNum and PrePaymentECRCheckNum have the same length, 8, and are both
            // optional.
            definition.AddFieldDefinition(new StringFieldDefinition("ECRCheckNum", () => CommonResources.ECRCheckNum, length: 8, isRequired: false));
            definition.AddFieldDefinition(new StringFieldDefinition("PrePaymentECRCheckNum", () => Resources.PrePaymentECRCheckNum, length: 8, isRequired: false));
            // NonCashPaymentMethod is the only NumberFieldDefinition in the header. It is required
            // and has length 2.
            definition.AddFieldDefinition(new NumberFieldDefinition("NonCashPaymentMethod", () => CommonResources.PaymentSystem, length: 2, isRequired: true));
            definition.AddFieldDefinition(new StringFieldDefinition("PriceListType", () => Resources.PriceType, length: 2, isRequired: false));
            definition.AddFieldDefinition(new StringFieldDefinition("DiscountPriceListType", () => Resources.DiscountPriceType, length: 2, isRequired: false));
            // PrepaymentGroup takes its outer label from CommonResources.Bank, the same label as
            // BankAcquiring. Its inner fields use the Buyer and Contract labels.
            definition.AddFieldDefinition(new Trade.Common.PersistableObject.PartnerContractGroupDefinition("PrepaymentGroup", () => CommonResources.Bank)
            {
                PartnerFieldDefinition = new Trade.Common.PersistableObject.PartnerFieldDefinition("PartnerCode", () => CommonResources.Buyer),
                ContractFieldDefinition = new Trade.Common.PersistableObject.ContractFieldDefinition("ContractCode", () => CommonResources.Contract),
            });
            // PaymentId allows up to 100 characters and is the longest length set on any string
            // field in this definition.
            definition.AddFieldDefinition(new StringFieldDefinition("PaymentId", () => CommonResources.PaymentId, length: 100, isRequired: false));
            definition.AddFieldDefinition(new BoolFieldDefinition("PaymentAccepted", () => CommonResources.State));
            // Comment and Owner are registered without an isRequired argument, so each falls back
            // to the constructor default.
            definition.AddFieldDefinition(new StringFieldDefinition("Comment", () => CommonResources.Comment, length: 255));
            definition.AddFieldDefinition(new StringFieldDefinition("Owner", () => CommonResources.DocOwner, length: 50));
            // CurrCode, ExchangeRate and VATType are all required, so a document of this type must
            // carry a currency, a rate and a VAT calculation type.
            definition.AddFieldDefinition(new StringFieldDefinition("CurrCode", () => CommonResources.Curr, length: 3, isRequired: true));
            definition.AddFieldDefinition(new ExchangeRateFieldDefinition("ExchangeRate", () => CommonResources.ExchangeRateShort, isRequired: true));
            definition.AddFieldDefinition(new StringFieldDefinition("VATType", () => CommonResources.VATCalculationType, length: 1, isRequired: true));
            definition.AddFieldDefinition(new SumFieldDefinition("SummVAT", () => CommonResources.SummaVAT));
            definition.AddFieldDefinition(new SumFieldDefinition("Summ", () => CommonResources.Total));
            // Discount is the only PercentFieldDefinition and is optional.
            definition.AddFieldDefinition(new PercentFieldDefinition("Discount", () => Resources.DiscountPercentSymbol, isRequired: false));
            definition.AddFieldDefinition(new StringFieldDefinition("SalesConsultant", () => Resources.SalesConsultant, length: 12));
            definition.AddFieldDefinition(new BoolFieldDefinition("IsCheckLimitAnswerYes", () => Resources.ReceivablesConfirmExceed));
            // TaxInvoiceSeries, TaxInvoiceNumber, InvoiceDate and ExportedType are each registered
            // with isRequired: false.
            definition.AddFieldDefinition(new StringFieldDefinition("TaxInvoiceSeries", () => CommonResources.Serial, length: 1, isRequired: false));
            definition.AddFieldDefinition(new StringFieldDefinition("TaxInvoiceNumber", () => CommonResources.Number, length: 10, isRequired: false));
            definition.AddFieldDefinition(new DateFieldDefinition("InvoiceDate", () => CommonResources.SubmissionDate, isRequired: false));
            definition.AddFieldDefinition(new StringFieldDefinition("ExportedType", () => CommonResources.TaxInvoiceExportForm, length: 1, isRequired: false));
            definition.AddFieldDefinition(new BoolFieldDefinition("IsDeferred", () => Resources.DeferShort));
            // The header Storage field goes into the definition's own Fields dictionary. The grid
            // gets its own "Storage" column further down, in the grid's dictionary, so the two do
            // not share a key.
            definition.AddFieldDefinition(new StringFieldDefinition("Storage", () => CommonResources.Storage, length: 5));
            // CashDesk is required and has length 8. CashierShiftNumber, on the next line, passes
            // no isRequired argument.
            definition.AddFieldDefinition(new StringFieldDefinition("CashDesk", () => CommonResources.Cash, length: 8, isRequired: true));
            definition.AddFieldDefinition(new StringFieldDefinition("CashierShiftNumber", () => Resources.CashierShiftNum, length: 12));
            // The grid is built completely before it is attached. Every column below is added to
            // invoiceMTGrid, and it is only attached to the definition at the end.
            var invoiceMTGrid = new GridDefinition("MTList", () => CommonResources.ItemList);
            // The shared invoice columns go in first, so the columns added below follow them in
            // registration order.
            InvoiceBase.AddDefinitionsToMTInvoiceGrid(invoiceMTGrid);
            // Quantity is registered with isRequired: false. Price passes no isRequired argument
            // and so takes the constructor default.
            invoiceMTGrid.AddFieldDefinition(new QuantityFieldDefinition("Quantity", () => CommonResources.Quantity, isRequired: false));
            invoiceMTGrid.AddFieldDefinition(new PriceFieldDefinition("Price", () => CommonResources.Price));
            invoiceMTGrid.AddFieldDefinition(new StringFieldDefinition("Storage", () => CommonResources.Storage, length: 5));
            invoiceMTGrid.AddFieldDefinition(new SumFieldDefinition("UsedBonus", () => Resources.BonusUse));
            invoiceMTGrid.AddFieldDefinition(new BoolFieldDefinition("IsGift", () => Resources.Gift));
            // BarCode allows 20 characters and MarkingStatus allows 19. RowDescription allows 50,
            // which is the longest string column in the grid.
            invoiceMTGrid.AddFieldDefinition(new StringFieldDefinition("BarCode", () => CommonResources.BarCode, length: 20));
            invoiceMTGrid.AddFieldDefinition(new SumFieldDefinition("DiscountSumma", () => Resources.DiscountSumm));
            invoiceMTGrid.AddFieldDefinition(new BoolFieldDefinition("IsRowMarkable", () => CommonResources.Markable));
            invoiceMTGrid.AddFieldDefinition(new StringFieldDefinition("MarkingStatus", () => CommonResources.Marking, length: 19));
            invoiceMTGrid.AddFieldDefinition(new SumFieldDefinition("AccumulatedBonus", () => Resources.AccumulateBonus));
            invoiceMTGrid.AddFieldDefinition(new StringFieldDefinition("RowDescription", () => CommonResources.Description, length: 50));
            invoiceMTGrid.AddFieldDefinition(new BoolFieldDefinition("IsDeleted", () => Resources.DeletedShort));
            // The grid is attached only after all of its columns have been added. Nothing after
            // this line changes the grid or the definition before it is returned.
            definition.AddGridDefinition(invoiceMTGrid);
            return definition;
        }
    }
}
