using System.Collections.Generic;
using QuataVik.SME.Common.Documents;
using QuataVik.SME.Common.PersistableObject;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.Common.Documents.Definition
{
    public static partial class TradeDefinitionCreation
    {
        /// <summary>
        /// Builds the layout and storage definition of a retail sale receipt. Each call returns a
        /// new definition, so callers may change the result without touching one another's copy.
        /// </summary>
        public static DocDefinition CreateMTBill()
        {
            // Both field and grid dictionaries compare keys with OrdinalIgnoreCase, so two field
            // names that differ only by case land on the same key and cannot both be kept.
            var definition = new TradeDocDefinition(SmartEnums.DocumentTypeSE.MTBill)
            {
                AllowStoreAsDraft = true,
                IsDocNumberUnique = true,
                SetDuplicateDocNumAutomatic = true,
                NextDocNumParamId = 161,
                AttachmentsTypes = Enums.AttachType.PartDoc | Enums.AttachType.MatDoc,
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
            definition.AddFieldDefinition(new DateFieldDefinition(nameof(TradeDocBase.DocDate), () => CommonResources.DateWord, required: true, persistable: true, columnAlias: nameof(MC.Data.ProfSQLColumn.Date)));
            definition.AddFieldDefinition(new StringFieldDefinition(nameof(TradeDocBase.DocNum), () => CommonResources.DocNumber, size: 12, required: true, persistable: true, columnAlias: nameof(MC.Data.ProfSQLColumn.DocumentNumber)));
            // The buyer's partner and contract inner fields are not persisted on their own. Only
            // the partner field is shown in the caption, while the outer group hides its own
            // caption.
            definition.AddFieldDefinition(new Trade.Common.PersistableObject.PartnerContractGroupDefinition(nameof(TradeDocBase.PartnerContractGroup), () => CommonResources.Partner, showInCaption: false)
            {
                PartnerFieldDefinition = new Trade.Common.PersistableObject.PartnerFieldDefinition(nameof(TradeDocBase.PartnerCode), () => CommonResources.Buyer, persistable: false, showInCaption: true, canQuickCreate: false),
                ContractFieldDefinition = new Trade.Common.PersistableObject.ContractFieldDefinition(nameof(TradeDocBase.ContractCode), () => CommonResources.Contract, persistable: false, showInCaption: false)
            });
            // Change is the only payment sum the user can edit here. The cash, card, credit, bonus
            // and prepayment sums that follow are all read-only and not persisted.
            definition.AddFieldDefinition(new SumFieldDefinition(nameof(TradeDocBase.SummaChange), () => Resources.SummaChange, persistable: false, readOnly: false, print: true, onSetFocusOnClick: null, columnAlias: nameof(MC.Data.ProfSQLColumn.ChangeAmount)));
            // The bank-acquiring group reuses PartnerCode and ContractCode as its inner field
            // names, as the buyer group does. Only the outer BankAcquiring name and the captions
            // tell the two apart.
            definition.AddFieldDefinition(new Trade.Common.PersistableObject.PartnerContractGroupDefinition(nameof(TradeDocBase.BankAcquiring), () => CommonResources.Bank, showInCaption: false)
            {
                PartnerFieldDefinition = new Trade.Common.PersistableObject.PartnerFieldDefinition(nameof(TradeDocBase.PartnerCode), () => Resources.POSTerminalPart, persistable: false, showInCaption: false, canQuickCreate: false),
                ContractFieldDefinition = new Trade.Common.PersistableObject.ContractFieldDefinition(nameof(TradeDocBase.ContractCode), () => Resources.POSTerminalContract, persistable: false, showInCaption: false),
            });
            definition.AddFieldDefinition(new SumFieldDefinition(nameof(TradeDocBase.SummaCash), () => Resources.CashPaymentForPrint, persistable: false, readOnly: true, print: true, onSetFocusOnClick: null, columnAlias: nameof(MC.Data.ProfSQLColumn.CashAmount)));
            definition.AddFieldDefinition(new SumFieldDefinition(nameof(TradeDocBase.SummaPlCard), () => Resources.PlasticCartPaymentDialog, persistable: false, readOnly: true, print: true, onSetFocusOnClick: null, columnAlias: nameof(MC.Data.ProfSQLColumn.NonCashAmount)));
            definition.AddFieldDefinition(new SumFieldDefinition(nameof(TradeDocBase.SummaCredit), () => Resources.CreditSale, persistable: false, readOnly: true, print: true, onSetFocusOnClick: null, columnAlias: nameof(MC.Data.ProfSQLColumn.CreditAmount)));
            definition.AddFieldDefinition(new SumFieldDefinition(nameof(TradeDocBase.SummaPayByBonus), () => Resources.PayByBonus, persistable: false, readOnly: true, print: true, onSetFocusOnClick: null, columnAlias: nameof(MC.Data.ProfSQLColumn.BonusAmount)));
            definition.AddFieldDefinition(new SumFieldDefinition(nameof(TradeDocBase.SummaAccumulatedBonus), () => Resources.AccumulatedBonusShort, persistable: false, readOnly: true, print: true, onSetFocusOnClick: null, columnAlias: nameof(MC.Data.ProfSQLColumn.AccumulatedBonus)));
            definition.AddFieldDefinition(new SumFieldDefinition(nameof(TradeDocBase.SumAddedBonus), () => Resources.BonusAddShort, persistable: false, readOnly: true, print: true, onSetFocusOnClick: null, columnAlias: nameof(MC.Data.ProfSQLColumn.AddedBonus)));
            definition.AddFieldDefinition(new SumFieldDefinition(nameof(TradeDocBase.SummaPrePayment), () => Resources.PrePayment, persistable: false, readOnly: true, print: true, onSetFocusOnClick: null, columnAlias: nameof(MC.Data.ProfSQLColumn.PrepaymentAmount)));
            definition.AddFieldDefinition(new BoolFieldDefinition(nameof(TradeDocBase.PrintPartnerTinOnCheck), () => CommonResources.PrintExpenseJustifyingCheck, persistable: false, readOnly: true, onSetFocusOnClick: null, columnAlias: nameof(MC.Data.ProfSQLColumn.PrintExpenseConfirmingCheck)));
            // The connected-device code is a single character.
            definition.AddFieldDefinition(new StringFieldDefinition(nameof(TradeDocBase.POSTerminalType), () => Resources.PluggedDevice, size: 1, required: false, persistable: true, onSetFocusOnClick: null, columnAlias: nameof(MC.Data.ProfSQLColumn.ConnectedDevice)));
            // The receipt number and the prepayment receipt number use the same width of eight
            // characters.
            definition.AddFieldDefinition(new StringFieldDefinition(nameof(TradeDocBase.ECRCheckNum), () => CommonResources.ECRCheckNum, size: 8, required: false, persistable: true, onSetFocusOnClick: null, columnAlias: nameof(MC.Data.ProfSQLColumn.ECRCheckNumber)));
            definition.AddFieldDefinition(new StringFieldDefinition(nameof(TradeDocBase.PrePaymentECRCheckNum), () => Resources.PrePaymentECRCheckNum, size: 8, required: false, persistable: true, onSetFocusOnClick: null, columnAlias: nameof(MC.Data.ProfSQLColumn.PrepaymentECRCheckNumber)));
            // The payment system is required and holds a whole number of at most two digits (scale
            // 0), so it allows 0 to 99. It is one of the few required fields that is not
            // read-only.
            definition.AddFieldDefinition(new NumberFieldDefinition(nameof(TradeDocBase.NonCashPaymentMethod), () => CommonResources.PaymentSystem, size: 2, scale: 0, required: true, readOnly: false, columnAlias: nameof(MC.Data.ProfSQLColumn.PaymentSystem)));
            definition.AddFieldDefinition(new StringFieldDefinition(nameof(TradeDocBase.PriceListType), () => Resources.PriceType, size: 2, required: false, persistable: true, onSetFocusOnClick: null, columnAlias: nameof(MC.Data.ProfSQLColumn.PriceType)));
            definition.AddFieldDefinition(new StringFieldDefinition(nameof(TradeDocBase.DiscountPriceListType), () => Resources.DiscountPriceType, size: 2, required: false, persistable: true, onSetFocusOnClick: null, columnAlias: nameof(MC.Data.ProfSQLColumn.DiscountPriceType)));
            // This group is keyed on InvoiceForPay.PrepaymentGroup, a member of the
            // invoice-for-payment type. That type is also listed in BaseDocTypes, so a receipt may
            // follow one.
            definition.AddFieldDefinition(new Trade.Common.PersistableObject.PartnerContractGroupDefinition(nameof(InvoiceForPay.PrepaymentGroup), () => CommonResources.Bank, showInCaption: false)
            {
                PartnerFieldDefinition = new Trade.Common.PersistableObject.PartnerFieldDefinition(nameof(TradeDocBase.PartnerCode), () => CommonResources.Buyer, persistable: false, showInCaption: true, canQuickCreate: false),
                ContractFieldDefinition = new Trade.Common.PersistableObject.ContractFieldDefinition(nameof(TradeDocBase.ContractCode), () => CommonResources.Contract, persistable: false, showInCaption: false),
            });
            definition.AddFieldDefinition(new StringFieldDefinition(nameof(TradeDocBase.PaymentId), () => CommonResources.PaymentId, size: 100, required: false, persistable: true));
            definition.AddFieldDefinition(new BoolFieldDefinition(nameof(TradeDocBase.PaymentAccepted), () => CommonResources.State, readOnly: true));
            definition.AddFieldDefinition(new StringFieldDefinition(nameof(TradeDocBase.Comment), () => CommonResources.Comment, size: 255, persistable: true, columnAlias: nameof(MC.Data.ProfSQLColumn.Comment)));
            definition.AddFieldDefinition(new StringFieldDefinition(nameof(TradeDocBase.Owner), () => CommonResources.DocOwner, size: 50, persistable: true, columnAlias: nameof(MC.Data.ProfSQLColumn.Owner)));
            // Currency and exchange rate are both required. The three-character size fits a
            // three-letter currency code.
            definition.AddFieldDefinition(new StringFieldDefinition(nameof(TradeDocBase.CurrCode), () => CommonResources.Curr, size: 3, required: true));
            definition.AddFieldDefinition(new ExchangeRateFieldDefinition(nameof(TradeDocBase.ExchangeRate), () => CommonResources.ExchangeRateShort, required: true));
            // The VAT calculation type is a required single character. The VAT amount and total
            // that follow are derived and are neither persisted nor editable.
            definition.AddFieldDefinition(new StringFieldDefinition(nameof(AccTransDoc.VATType), () => CommonResources.VATCalculationType, size: 1, required: true, columnAlias: nameof(MC.Data.ProfSQLColumn.VATCalculationType)));
            definition.AddFieldDefinition(new SumFieldDefinition(nameof(AccTransDoc.SummVAT), () => CommonResources.SummaVAT, persistable: false, readOnly: true, print: true, columnAlias: nameof(MC.Data.ProfSQLColumn.VATAmount)));
            definition.AddFieldDefinition(new SumFieldDefinition(nameof(AccTransDoc.Summ), () => CommonResources.Total, persistable: false, readOnly: true, print: true, columnAlias: nameof(MC.Data.ProfSQLColumn.TotalAmount)));
            // The header discount percent is read-only. Per-row discount amounts can be edited in
            // the grid instead.
            definition.AddFieldDefinition(new PercentFieldDefinition(nameof(TradeDocBase.Discount), () => Resources.DiscountPercentSymbol, persistable: false, required: false, readOnly: true, columnAlias: nameof(MC.Data.ProfSQLColumn.DiscountPercent)));
            definition.AddFieldDefinition(new StringFieldDefinition(nameof(TradeDocBase.SalesConsultant), () => Resources.SalesConsultant, size: 12, persistable: true, columnAlias: nameof(MC.Data.ProfSQLColumn.Seller)));
            definition.AddFieldDefinition(new BoolFieldDefinition(nameof(TradeDocBase.IsCheckLimitAnswerYes), () => Resources.ReceivablesConfirmExceed, readOnly: true));
            definition.AddFieldDefinition(new StringFieldDefinition(nameof(TradeDocBase.TaxInvoiceSeries), () => CommonResources.Serial, size: 1, required: false, persistable: true));
            definition.AddFieldDefinition(new StringFieldDefinition(nameof(TradeDocBase.TaxInvoiceNumber), () => CommonResources.Number, size: 10, required: false, persistable: true));
            definition.AddFieldDefinition(new DateFieldDefinition(nameof(TradeDocBase.InvoiceDate), () => CommonResources.SubmissionDate, required: false, persistable: true));
            definition.AddFieldDefinition(new StringFieldDefinition(nameof(TradeDocBase.ExportedType), () => CommonResources.TaxInvoiceExportForm, size: 1, required: false, persistable: true));
            definition.AddFieldDefinition(new BoolFieldDefinition(nameof(TradeDocBase.IsDeferred), () => Resources.DeferShort, persistable: false,readOnly:true));
            definition.AddFieldDefinition(new StringFieldDefinition(nameof(TradeDocBase.Storage), () => CommonResources.Storage, size: 5, persistable: true, columnAlias: nameof(MC.Data.ProfSQLColumn.Storage)));
            // The cash desk is required, with no persistable flag given. By contrast, the shift
            // number on the next line is marked persistable.
            definition.AddFieldDefinition(new StringFieldDefinition(nameof(TradeDocBase.CashDesk), () => CommonResources.Cash, size: 8, required: true, columnAlias: nameof(MC.Data.ProfSQLColumn.CashDesk)));
            definition.AddFieldDefinition(new StringFieldDefinition(nameof(InvoiceBase.CashierShiftNumber), () => Resources.CashierShiftNum, size: 12, persistable: true, onSetFocusOnClick: null, columnAlias: nameof(MC.Data.ProfSQLColumn.CashierShiftNumber)));
            // The grid is entered by enter-key navigation, and the cursor stays on the row after
            // the last column instead of wrapping. No column set list is given.
            var invoiceMTGrid = new GridDefinition(nameof(InvoiceBase.MTList), () => CommonResources.ItemList, navigationOnEnter: true, stayAfterLastColumn: true, columnSetList: null, columnAlias: nameof(MC.Data.ProfSQLColumn.ItemList));
            // Shared invoice grid columns are added first, and then the receipt-specific columns
            // are appended after them. Reordering these steps changes the column order.
            InvoiceBase.AddDefinitionsToMTInvoiceGrid(invoiceMTGrid);
            // Leaving the quantity cell updates the whole grid, so totals that depend on the row
            // are recomputed right after an edit.
            invoiceMTGrid.AddFieldDefinition(new QuantityFieldDefinition(nameof(InvoiceBase.MTList.Quantity), () => CommonResources.Quantity, required: false, onLostFocusUpdateGrid: true, columnAlias: nameof(MC.Data.ProfSQLColumn.Quantity)));
            invoiceMTGrid.AddFieldDefinition(new PriceFieldDefinition(nameof(InvoiceBase.MTList.Price), () => CommonResources.Price, showInCaption: false, columnAlias: nameof(MC.Data.ProfSQLColumn.SalePrice)));
            invoiceMTGrid.AddFieldDefinition(new StringFieldDefinition(nameof(InvoiceBase.MTList.Storage), () => CommonResources.Storage, size: 5, columnAlias: nameof(MC.Data.ProfSQLColumn.Storage)));
            invoiceMTGrid.AddFieldDefinition(new SumFieldDefinition(nameof(InvoiceBase.MTList.UsedBonus), () => Resources.BonusUse, persistable: false, readOnly: true, print: true, onSetFocusOnClick: null, columnAlias: nameof(MC.Data.ProfSQLColumn.UsedBonus)));
            invoiceMTGrid.AddFieldDefinition(new BoolFieldDefinition(nameof(InvoiceBase.MTList.IsGift), () => Resources.Gift, persistable: false, readOnly: true, onSetFocusOnClick: null, columnAlias: nameof(MC.Data.ProfSQLColumn.Gift)));
            invoiceMTGrid.AddFieldDefinition(new StringFieldDefinition(nameof(InvoiceBase.MTList.BarCode), () => CommonResources.BarCode, size: 20, columnAlias: nameof(MC.Data.ProfSQLColumn.Barcode)));
            invoiceMTGrid.AddFieldDefinition(new SumFieldDefinition(nameof(InvoiceBase.MTList.DiscountSumma), () => Resources.DiscountSumm, persistable: false, readOnly: false, print: true, onSetFocusOnClick: null, columnAlias: nameof(MC.Data.ProfSQLColumn.DiscountAmount)));
            // The marking columns are named from TradeDocBase members, not from the row type, yet
            // they are added to the item grid.
            invoiceMTGrid.AddFieldDefinition(new BoolFieldDefinition(nameof(TradeDocBase.IsRowMarkable), () => CommonResources.Markable, readOnly: true));
            invoiceMTGrid.AddFieldDefinition(new StringFieldDefinition(nameof(TradeDocBase.MarkingStatus), () => CommonResources.Marking, size: 19));
            invoiceMTGrid.AddFieldDefinition(new SumFieldDefinition(nameof(InvoiceBase.MTList.AccumulatedBonus), () => Resources.AccumulateBonus, persistable: false, readOnly: true, print: true, onSetFocusOnClick: null, columnAlias: nameof(MC.Data.ProfSQLColumn.AccumulatedBonus)));
            invoiceMTGrid.AddFieldDefinition(new StringFieldDefinition(nameof(InvoiceBase.MTList.RowDescription), () => CommonResources.Description, size: 50, columnAlias: nameof(MC.Data.ProfSQLColumn.Description)));
            // This column alias is the literal "Deleted" rather than a ProfSQLColumn name.
            // Renaming the ProfSQLColumn members will not update it.
            invoiceMTGrid.AddFieldDefinition(new BoolFieldDefinition(nameof(InvoiceBase.MTList.IsDeleted), () => Resources.DeletedShort, persistable: false, readOnly: true, columnAlias: "Deleted"));
            // The grid is attached only after all of its columns are added.
            definition.AddGridDefinition(invoiceMTGrid);
            return definition;
        }
    }
}
