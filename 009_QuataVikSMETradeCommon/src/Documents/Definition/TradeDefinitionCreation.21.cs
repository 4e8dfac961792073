/*
 * Builds the definitions of three trade document types: a payment order, a received-services
 * document and a received tax invoice. Each is a TradeDocDefinition set up through an object
 * initializer and then filled with named field definitions, plus a service-line grid for received
 * services. The three refer to one another by document type. Received services lists the payment
 * order among its child types, and the payment order lists received services among its base types.
 * The tax invoice lists received services as both a child and a weak child. Each method builds a
 * fresh definition on every call and shares no state with the others.
 */
using System;
using System.Collections.Generic;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Documents;
using QuataVik.SME.Common.Documents.Definition;
using QuataVik.SME.Common.Models.SmartEnums;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Trade.Common.PersistableObject;
using QuataVik.SME.Trade.Common.SmartEnums;
using DocumentTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentTypeSE;
using UserAccessIdSE = QuataVik.SME.Trade.Common.SmartEnums.UserAccessIdSE;
using CommonResources = QuataVik.SME.Common.Resources;
namespace QuataVik.SME.Trade.Common.Documents.Definition;

public static partial class TradeDefinitionCreation
{
    /// <summary>
    /// Returns a payment order definition made of header fields only, with no grid; the Grids
    /// dictionary is never assigned here.
    /// </summary>
    public static DocDefinition PayOrder()
    {
        // The Fields dictionary uses OrdinalIgnoreCase, so a lookup for "docnum" finds the entry
        // added as "DocNum", and two names differing only in case map to one key.
        TradeDocDefinition order = new TradeDocDefinition(DocumentTypeSE.PayOrd)

        {
            AllowStoreAsDraft = true,
            NextDocNumParamId = 66,
            IsDocNumberUnique = true,
            HelpId = "Purchases_Documents_SupportingDocuments_PaymentOrder",
            IsExchangeable = true,
            Fields = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase)
        };

        // These are the document types a payment order can be based on: received services plus
        // four MT document kinds. ReceivedService below names PayOrd among its children, so the
        // link is recorded on both sides and an edit to one side does not change the other.
        order.BaseDocTypes = new HashSet<short>
        {
            DocumentTypeSE.ReceivedService,
            DocumentTypeSE.MTIncome,
            DocumentTypeSE.MTIncomeRetail,
            DocumentTypeSE.MTOverheadExp,
            DocumentTypeSE.MTReturnFromCustomer
        };
        order.RelatedProvidersAccessIds = new HashSet<short>
        {
            UserAccessIdSE.DocumentsJournal,
            UserAccessIdSE.PaymentOrdersJournal,
            UserAccessIdSE.BankOpJournal,
            UserAccessIdSE.BankTAccount,
            UserAccessIdSE.PartOpJournal,
            UserAccessIdSE.PartRepCard
        };

        // These are the document types that may follow a payment order: cash in, bank in and bank
        // out.
        order.ChildDocTypes = new HashSet<short>
        {
            DocumentTypeSE.CashIn,
            DocumentTypeSE.BankIn,
            DocumentTypeSE.BankOut
        };

        // Each label is passed as a delegate, so the resource text is read when the delegate is
        // invoked, not fixed when this definition is built.
        order.AddFieldDefinition(
            new DateFieldDefinition("DocDate", () => CommonResources.DateWord, true, true));
        order.AddFieldDefinition(
            new StringFieldDefinition("DocNum", () => CommonResources.DocNumber, 12, true, true));
        order.AddFieldDefinition(
            new StringFieldDefinition("CurrCode", () => CommonResources.Curr, 3, true, true));
        order.AddFieldDefinition(
            new ExchangeRateFieldDefinition("ExchangeRate", () => CommonResources.ExchangeRateShort, true, true, true));
        // The partner, contract and partial-sum definitions are attached to a single group entry
        // named PartnerContractGroup instead of being added as three separate fields.
        order.AddFieldDefinition(new PartnerContractGroupDefinition("PartnerContractGroup", () => CommonResources.Partner,
            false)
        {
            PartnerFieldDefinition = new PartnerFieldDefinition("PartnerCode", () => CommonResources.Partner, false, false,
                false),
            ContractFieldDefinition = new ContractFieldDefinition("ContractCode", () => CommonResources.Contract, false,
                false),
            SummaPartFieldDefinition = new SumFieldDefinition("SummaPart", () => CommonResources.Summa, false, true, true)
        });

        order.AddFieldDefinition(new StringFieldDefinition("PayerName", () => CommonResources.PayerBut, 255, true, true));
        order.AddFieldDefinition(new StringFieldDefinition("PayerSettlAcc", () => Resources.AccountN, 22, true, true));
        order.AddFieldDefinition(new StringFieldDefinition("PayerTaxCode", () => CommonResources.PayerTaxCode, 20, false,
            true));
        order.AddFieldDefinition(new StringFieldDefinition("ReceiverName", () => CommonResources.ReceiverBut, 50, true, true));
        // Payer and receiver account fields share the Resources.AccountN label but are given
        // different lengths, 22 for the payer and 50 for the receiver.
        order.AddFieldDefinition(new StringFieldDefinition("ReceiverSettlAcc", () => Resources.AccountN, 50, true,
            true));
        order.AddFieldDefinition(new StringFieldDefinition("ReceiverTaxCode", () => CommonResources.OptionsTaxCode, 20,
            false, true));
        // Receiver legal status draws its values from ReceiverLegalStatusTypeSE and, per
        // ValueMember.Code, uses the Code member of each value; the last argument is null.
        order.AddFieldDefinition(new SmartEnumFieldDefinition("ReceiverLegalStatus", () => Resources.LegalStatus,
            typeof(ReceiverLegalStatusTypeSE), false, true, ValueMember.Code, null));
        order.AddFieldDefinition(
            new StringFieldDefinition("PaymentAim", () => CommonResources.PaymentAim, 255, true, true));
        order.AddFieldDefinition(new StringFieldDefinition("Owner", () => CommonResources.DocOwner, 50, false, true));
        // The label is built by concatenation: CommonResources.Summa, a space, then
        // Resources.WithCurr. SummNCC below follows the same pattern with Resources.NCOnly.
        order.AddFieldDefinition(new SumFieldDefinition("Summ", () => CommonResources.Summa + " " + Resources.WithCurr,
            true, true, true));
        order.AddFieldDefinition(new SumFieldDefinition("SummNCC", () => CommonResources.Summa + " " + Resources.NCOnly,
            true, true, true));
        order.AddFieldDefinition(new SumFieldDefinition("PartnerRem", () => Resources.PartnerRem, false, false, true));

        return order;
    }

    /// <summary>
    /// Returns a received-services definition made of header fields plus one grid of service lines.
    /// </summary>
    public static DocDefinition ReceivedService()
    {
        // Fields and Grids are both assigned in the initializer, so both case-insensitive
        // dictionaries exist before the Add calls that follow.
        TradeDocDefinition doc = new TradeDocDefinition(DocumentTypeSE.ReceivedService)
        {
            AllowStoreAsDraft = true,
            IsDocNumberUnique = false,
            NextDocNumParamId = 346,
            HelpId = "Purchases_Documents_SupportingDocuments_ReceivedServices",
            Fields = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase),
            Grids = new Dictionary<string, GridDefinition>(StringComparer.OrdinalIgnoreCase),
            IsExchangeable = true
        };

        // Child and related-provider sets here list each smart enum through its short Value, while
        // PayOrder puts the smart enum values in its sets directly.
        doc.ChildDocTypes = new HashSet<short>
        {
            DocumentTypeSE.PayOrd.Value,
            DocumentTypeSE.CashOut.Value,
            DocumentTypeSE.BankOut.Value
        };
        doc.RelatedProvidersAccessIds = new HashSet<short>
        {
            UserAccessIdSE.DocumentsJournal.Value,
            UserAccessIdSE.ReceivedServicesJournal.Value,
            UserAccessIdSE.PurchaseDocumentsJournal.Value,
            UserAccessIdSE.PartOpJournal.Value,
            UserAccessIdSE.PartRepCard.Value
        };

        doc.AddFieldDefinition(new DateFieldDefinition("DocDate", () => CommonResources.DateWord, true, true));
        doc.AddFieldDefinition(new StringFieldDefinition("DocNum", () => CommonResources.DocNumber, 12, true, true));
        // The group has the same shape as the payment order's, but the partner field is labelled
        // Supplier and its first flag is true where the payment order passes false.
        doc.AddFieldDefinition(new PartnerContractGroupDefinition("PartnerContractGroup", () => CommonResources.Partner,
            false)
        {
            PartnerFieldDefinition = new PartnerFieldDefinition("PartnerCode", () => CommonResources.Supplier, true, false,
                false),
            ContractFieldDefinition = new ContractFieldDefinition("ContractCode", () => CommonResources.Contract, false,
                false),
            SummaPartFieldDefinition = new SumFieldDefinition("SummaPart", () => CommonResources.Summa, false, true, true)
        });
        doc.AddFieldDefinition(
            new StringFieldDefinition("InvoiceNumber", () => Resources.InvoiceNumber, 20, false, true));
        doc.AddFieldDefinition(new StringFieldDefinition("Comment", () => CommonResources.Comment, 255, false, true));
        doc.AddFieldDefinition(new StringFieldDefinition("Owner", () => CommonResources.DocOwner, 50, false, true));
        doc.AddFieldDefinition(new StringFieldDefinition("CurrCode", () => CommonResources.Curr, 3, true, true));
        doc.AddFieldDefinition(
            new ExchangeRateFieldDefinition("ExchangeRate", () => CommonResources.ExchangeRate, true, true, true));
        doc.AddFieldDefinition(new StringFieldDefinition("VATType", () => CommonResources.VATCalculationType, 1, true,
            true));
        doc.AddFieldDefinition(new StringFieldDefinition("PriceType", () => Resources.PriceType, 2, false, true));
        doc.AddFieldDefinition(new SumFieldDefinition("SummVAT", () => CommonResources.SummaVAT, false, true, true));
        doc.AddFieldDefinition(new SumFieldDefinition("Summ", () => CommonResources.TotalSum, false, true, true));

        // The service-line grid receives all eight of its columns before it is registered on the
        // document by AddGridDefinition further down.
        GridDefinition gridDef = new GridDefinition("ReceivedServiceList", () => CommonResources.Services, true, true);

        gridDef.AddFieldDefinition(new StringFieldDefinition("ServCode", () => CommonResources.Code, 20, true, true));
        gridDef.AddFieldDefinition(new StringFieldDefinition("ServName", () => CommonResources.Name, 200, true, true));
        gridDef.AddFieldDefinition(new StringFieldDefinition("UnitCode", () => CommonResources.Unit, 3, true, true));
        gridDef.AddFieldDefinition(new StringFieldDefinition("UnitBrief", () => CommonResources.Brief, 6, false, true));
        gridDef.AddFieldDefinition(new QuantityFieldDefinition("Quantity", () => CommonResources.Quantity, true, true,
            true));
        gridDef.AddFieldDefinition(new PriceFieldDefinition("Price", () => CommonResources.Price, true, true));
        gridDef.AddFieldDefinition(new SumFieldDefinition("Summa", () => CommonResources.Summa, true, true, true));
        // VAT is a Boolean column on each service line, kept apart from the header VATType string
        // and the SummVAT sum.
        gridDef.AddFieldDefinition(new BoolFieldDefinition("VAT", () => CommonResources.OptionsVAT, true, true));

        doc.AddGridDefinition(gridDef);

        return doc;
    }

    /// <summary>
    /// Returns a received tax invoice definition that adds no fields or grid columns of its own in
    /// this method; it sets only flags, relation sets and empty dictionaries.
    /// </summary>
    public static DocDefinition CreateReceivedTaxInvoice()
    {
        // ChildDocTypes and WeakChildDocTypes hold the same four types (MT income, MT retail
        // income, MT return to supplier and received service), so every child listed is also
        // marked weak.
        var docDef = new TradeDocDefinition(DocumentTypeSE.ReceivedTaxInvoice)
        {
            ChangingActualnessDate = false,
            AllowStoreAsDraft = false,
            IsDocNumberUnique = false,
            HelpId = "",
            Fields = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase),
            Grids = new Dictionary<string, GridDefinition>(StringComparer.OrdinalIgnoreCase),
            ChildDocTypes = new HashSet<short>
            {
                DocumentTypeSE.MTIncome.Value,
                DocumentTypeSE.MTIncomeRetail.Value,
                DocumentTypeSE.MTReturnToSupplier.Value,
                DocumentTypeSE.ReceivedService.Value
            },
            WeakChildDocTypes = new HashSet<short>()
            {
                DocumentTypeSE.MTIncome.Value,
                DocumentTypeSE.MTIncomeRetail.Value,
                DocumentTypeSE.MTReturnToSupplier.Value,
                DocumentTypeSE.ReceivedService.Value
            },
            RelatedProvidersAccessIds = new HashSet<short>
            {
                UserAccessIdSE.DocumentsJournal.Value,
                UserAccessIdSE.ReceivedInvoicesJournal.Value
            }
        };
        // The configured TradeDocDefinition is handed to DefinitionCreation.CreateDocDefinition,
        // and whatever that call returns becomes the result instead of docDef itself.
        return DefinitionCreation.CreateDocDefinition(docDef);
    }
}
