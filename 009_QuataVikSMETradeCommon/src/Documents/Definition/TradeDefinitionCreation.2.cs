/*
 * Builds the schema for a cash-in trade document by filling a TradeDocDefinition with
 * document-level settings, linked document types, related access ids and an ordered set of field
 * definitions. Each call returns a new definition, so callers never share the sets or the field
 * dictionary. Labels are passed as lambdas, so resource text is read each time a label is
 * requested rather than when the definition is built.
 */
using QuataVik.SME.Common.Documents;
using QuataVik.SME.Common.Models.SmartEnums;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Trade.Common.PersistableObject;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.Documents.Definition;

public static partial class TradeDefinitionCreation
{
    #region Definition

    /// <summary>
    /// Creates the definition in three stages: document settings in the initializer, then the type
    /// and access-id sets, then fields in display-independent add order.
    /// </summary>
    public static DocDefinition CashIn()
    {
        // The Fields dictionary uses OrdinalIgnoreCase, so lookups by "docnum" and "DocNum"
        // resolve to the same entry.
        TradeDocDefinition tradeDocDefinition = new(DocumentTypeSE.CashIn)
        {
            AllowStoreAsDraft = true,
            IsDocNumberUnique = true,
            NextDocNumParamId = 67,
            HelpId = "Sales_Documents_CashIn",
            IsExchangeable = true,
            Fields = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase)
        };
        // Types listed here can be created from a cash-in. CashOut, MTInvoice and MTSaleRetail
        // also appear in BaseDocTypes, so links run both ways for them.
        tradeDocDefinition.ChildDocTypes = new HashSet<short>
        {
            DocumentTypeSE.CashOut,
            DocumentTypeSE.MTInvoice,
            DocumentTypeSE.MTSaleRetail
        };
        // Types a cash-in can be based on; HashSet ignores any repeated entry.
        tradeDocDefinition.BaseDocTypes = new HashSet<short>
        {
            DocumentTypeSE.PayOrd,
            DocumentTypeSE.CashOut,
            DocumentTypeSE.InvoiceForPay,
            DocumentTypeSE.BankOut,
            DocumentTypeSE.MTInvoice,
            DocumentTypeSE.MTSaleRetail,
            DocumentTypeSE.MTBill
        };
        // Takes .Value from each UserAccessIdSE item because the set holds short ids, not the
        // smart-enum objects.
        tradeDocDefinition.RelatedProvidersAccessIds = new HashSet<short>
        {
            UserAccessIdSE.DocumentsJournal.Value,
            UserAccessIdSE.CashDocumentsJournal.Value,
            UserAccessIdSE.CashOpJournal.Value,
            UserAccessIdSE.CashDeskTAccount.Value,
            UserAccessIdSE.PartOpJournal.Value,
            UserAccessIdSE.PartRepCard.Value,
            UserAccessIdSE.ECRCheckDocumentsJournal.Value
        };
        // The operation type is limited to the values of CashInOpTypesSE.
        tradeDocDefinition.AddFieldDefinition(new SmartEnumFieldDefinition("OpType", (() => Resources.OpType), typeof(CashInOpTypesSE), true, true));
        // Cash desk codes are capped at 8 characters and must be present, while CashOutDesk below
        // shares the length but is optional.
        tradeDocDefinition.AddFieldDefinition(new StringFieldDefinition("CashDesk", (() => SME.Common.Resources.Cash), 8, isRequired: true));
        tradeDocDefinition.AddFieldDefinition(new StringFieldDefinition("CashOutDesk", (() => Resources.CashOutDesk), 8));
        tradeDocDefinition.AddFieldDefinition(new StringFieldDefinition("CashierShiftNumber", (() => Resources.CashierShiftNum), 12));
        tradeDocDefinition.AddFieldDefinition(new DateFieldDefinition("DocDate", (() => SME.Common.Resources.DateWord), isRequired: true));
        tradeDocDefinition.AddFieldDefinition(new StringFieldDefinition("DocNum", (() => SME.Common.Resources.DocNumber), 12, isRequired: true));
        tradeDocDefinition.AddFieldDefinition(new StringFieldDefinition("CurrCode", (() => Resources.DocCurr), 3, isRequired: true));
        // The document carries both a currency code and a required exchange rate, which ties Summ
        // to SummNCC.
        tradeDocDefinition.AddFieldDefinition(new ExchangeRateFieldDefinition("ExchangeRate", (() => SME.Common.Resources.ExchangeRateShort), isRequired: true));
        tradeDocDefinition.AddFieldDefinition(new StringFieldDefinition("ECRCheckNum", (() => SME.Common.Resources.ECRCheckNum), 8));
        tradeDocDefinition.AddFieldDefinition(new StringFieldDefinition("BaseISN", (() => SME.Common.Resources.BaseDoc), 50));
        // The label joins two resource strings with a space. For example, "Sum" and "with
        // currency" would give "Sum with currency".
        tradeDocDefinition.AddFieldDefinition(new SumFieldDefinition("Summ", (() => SME.Common.Resources.Summa + " " + Resources.WithCurr), isRequired: true));
        tradeDocDefinition.AddFieldDefinition(new SumFieldDefinition("SummNCC", (() => SME.Common.Resources.Summa + " " + Resources.NCOnly), isRequired: true));
        tradeDocDefinition.AddFieldDefinition(new StringFieldDefinition("AccountInBankCode", (() => SME.Common.Resources.Account), 8));
        tradeDocDefinition.AddFieldDefinition(new StringFieldDefinition("Employee", (() => SME.Common.Resources.Employee), 12));
        // The group bundles partner, contract and partial-sum fields under one name. Inner names
        // such as PartnerCode repeat in the next group, so they are told apart by the group name.
        tradeDocDefinition.AddFieldDefinition(new PartnerContractGroupDefinition("PartnerContractGroup", (() => SME.Common.Resources.Partner), false)
        {
            PartnerFieldDefinition = new PartnerFieldDefinition("PartnerCode", (() => SME.Common.Resources.Partner), false, false, false),
            ContractFieldDefinition = new ContractFieldDefinition("ContractCode", (() => SME.Common.Resources.Contract), false, false),
            SummaPartFieldDefinition = new SumFieldDefinition("SummaPart", (() => SME.Common.Resources.Summa), false, true)
        });
        // Reuses the partner/contract group shape for the POS terminal's partner and contract,
        // with its own labels and no partial-sum field.
        tradeDocDefinition.AddFieldDefinition(new PartnerContractGroupDefinition("BankAcquiringPartnerGroup", (() => SME.Common.Resources.Partner), false)
        {
            PartnerFieldDefinition = new PartnerFieldDefinition("PartnerCode", (() => Resources.POSTerminalPart), false, false, false),
            ContractFieldDefinition = new ContractFieldDefinition("ContractCode", (() => Resources.POSTerminalContract), false, false)
        });
        tradeDocDefinition.AddFieldDefinition(new BoolFieldDefinition("PrintPartnerTinOnCheck", (() => SME.Common.Resources.PrintExpenseJustifyingCheck)));
        tradeDocDefinition.AddFieldDefinition(new StringFieldDefinition("PaymentId", (() => SME.Common.Resources.PaymentId), 100));
        tradeDocDefinition.AddFieldDefinition(new StringFieldDefinition("PayerName", (() => SME.Common.Resources.PayerBut), 255, isRequired: true));
        tradeDocDefinition.AddFieldDefinition(new StringFieldDefinition("Base", (() => SME.Common.Resources.Base), 50));
        tradeDocDefinition.AddFieldDefinition(new StringFieldDefinition("Appendix", (() => Resources.Appendix), 50));
        tradeDocDefinition.AddFieldDefinition(new StringFieldDefinition("Comment", (() => SME.Common.Resources.Comment), 255));
        tradeDocDefinition.AddFieldDefinition(new StringFieldDefinition("ChiefAccountant", (() => SME.Common.Resources.ChAccPost1), 100));
        tradeDocDefinition.AddFieldDefinition(new StringFieldDefinition("Cashier", (() => SME.Common.Resources.Cashier), 50));
        tradeDocDefinition.AddFieldDefinition(new StringFieldDefinition("Owner", (() => SME.Common.Resources.DocOwner), 50));
        tradeDocDefinition.AddFieldDefinition(new SumFieldDefinition("PartnerRem", (() => Resources.PartnerRem), false, false, true));
        // Returned as the base DocDefinition type, so callers see only the shared contract.
        return tradeDocDefinition;
    }

    #endregion Definition
}
