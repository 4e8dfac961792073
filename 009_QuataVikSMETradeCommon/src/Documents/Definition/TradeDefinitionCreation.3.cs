/*
 * Builds the definitions of two trade document types: a cash-out document and an e-mark receipt.
 * Each method creates a TradeDocDefinition, sets its document-level options in the object
 * initializer, and then appends field definitions one call at a time. The e-mark receipt also
 * builds an item grid, fills it with its own fields and attaches it to the definition. The two
 * methods share no state, and each call returns a fresh definition object.
 */
using System;
using System.Collections.Generic;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Documents;
using QuataVik.SME.Common.Models.SmartEnums;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Trade.Common.PersistableObject;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.Documents.Definition
{
    public static partial class TradeDefinitionCreation
    {
        /// <summary>
        /// Returns a new cash-out definition on every call. Its result is the initializer settings
        /// plus the header fields and the two partner/contract groups added below, in the order
        /// they are added.
        /// </summary>
        public static DocDefinition CashOut()
        {
            // CashIn appears both among the base types and as the only child type, so this
            // document can be linked to a cash-in document in either direction. The Fields
            // dictionary compares keys ordinally and ignores case, so two names that differ only
            // in letter case count as the same key.
            var definition = new TradeDocDefinition(docType: DocumentTypeSE.CashOut)
            {
                AllowStoreAsDraft = true,
                IsDocNumberUnique = true,
                NextDocNumParamId = 68,
                HelpId = "Purchases_Documents_SupportingDocuments_CashOut",
                BaseDocTypes = new HashSet<short>
                {
                    DocumentTypeSE.CashIn,
                    DocumentTypeSE.BankIn,
                    DocumentTypeSE.ReceivedService,
                    DocumentTypeSE.MTIncome,
                    DocumentTypeSE.MTIncomeRetail,
                    DocumentTypeSE.MTOverheadExp,
                    DocumentTypeSE.MTReturnFromCustomer
                },
                ChildDocTypes = new HashSet<short>
                {
                    DocumentTypeSE.CashIn // ПКО
                },
                RelatedProvidersAccessIds = new HashSet<short>
                {
                    UserAccessIdSE.DocumentsJournal,
                    UserAccessIdSE.CashDocumentsJournal,
                    UserAccessIdSE.CashOpJournal,
                    UserAccessIdSE.CashDeskTAccount,
                    UserAccessIdSE.PartOpJournal,
                    UserAccessIdSE.PartRepCard,
                    UserAccessIdSE.ECRCheckDocumentsJournal
                },
                IsExchangeable = true,
                Fields = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase)
            };

            // The operation type is limited to the CashOutOpTypesSE smart enum and must be filled.
            definition.AddFieldDefinition(new SmartEnumFieldDefinition(
                name: "OpType",
                captionDelegate: () => Resources.OpType,
                smartEnumType: typeof(CashOutOpTypesSE),
                isRequired: true));
            // The cash desk code is required and is up to 8 characters long. CashInDesk below has
            // the same length but is optional.
            definition.AddFieldDefinition(new StringFieldDefinition(
                name: "CashDesk",
                captionDelegate: () => SME.Common.Resources.Cash,
                length: 8,
                isRequired: true));
            definition.AddFieldDefinition(new StringFieldDefinition(
                name: "CashInDesk",
                captionDelegate: () => Resources.CashInDesk,
                length: 8));
            definition.AddFieldDefinition(new StringFieldDefinition(
                name: "CashierShiftNumber",
                captionDelegate: () => Resources.CashierShiftNum,
                length: 12));
            // DocDate and DocNum are both required. DocNum is up to 12 characters and is subject
            // to the IsDocNumberUnique setting above.
            definition.AddFieldDefinition(new DateFieldDefinition(
                name: "DocDate",
                captionDelegate: () => SME.Common.Resources.DateWord,
                isRequired: true));
            definition.AddFieldDefinition(new StringFieldDefinition(
                name: "DocNum",
                captionDelegate: () => SME.Common.Resources.DocNumber,
                length: 12,
                isRequired: true));
            // The currency code is capped at 3 characters, and a required exchange rate goes with
            // it.
            definition.AddFieldDefinition(new StringFieldDefinition(
                name: "CurrCode",
                captionDelegate: () => Resources.DocCurr,
                length: 3,
                isRequired: true));
            definition.AddFieldDefinition(new ExchangeRateFieldDefinition(
                name: "ExchangeRate",
                captionDelegate: () => SME.Common.Resources.ExchangeRateShort,
                isRequired: true));
            definition.AddFieldDefinition(new StringFieldDefinition(
                name: "BaseISN",
                captionDelegate: () => SME.Common.Resources.BaseDoc,
                length: 50));
            // The caption is built each time the delegate runs, by joining two resource strings
            // with a space. Because it is not fixed at creation, it follows whatever those
            // resources return at that moment. SummNCC below uses the same pattern.
            definition.AddFieldDefinition(new SumFieldDefinition(
                name: "Summ",
                captionDelegate: () => SME.Common.Resources.Summa + " " + Resources.WithCurr,
                isRequired: true));
            definition.AddFieldDefinition(new SumFieldDefinition(
                name: "SummNCC",
                captionDelegate: () => SME.Common.Resources.Summa + " " + Resources.NCOnly,
                isRequired: true));
            definition.AddFieldDefinition(new StringFieldDefinition(
                name: "AccountInBankCode",
                captionDelegate: () => SME.Common.Resources.Account,
                length: 8));
            definition.AddFieldDefinition(new StringFieldDefinition(
                name: "Employee",
                captionDelegate: () => SME.Common.Resources.Employee,
                length: 12));
            // This group nests the partner, contract and part-sum fields under one name. Partner
            // and contract may stay empty, but SummaPart is required inside the group.
            definition.AddFieldDefinition(new PartnerContractGroupDefinition(
                name: "PartnerContractGroup",
                captionDelegate: () => SME.Common.Resources.Partner)
            {
                PartnerFieldDefinition = new PartnerFieldDefinition(
                    name: "PartnerCode",
                    captionDelegate: () => SME.Common.Resources.Partner,
                    isRequired: false),
                ContractFieldDefinition = new ContractFieldDefinition(
                    name: "ContractCode",
                    captionDelegate: () => SME.Common.Resources.Contract,
                    isRequired: false),
                SummaPartFieldDefinition = new SumFieldDefinition(
                    name: "SummaPart",
                    captionDelegate: () => SME.Common.Resources.Summa,
                    isRequired: true)
            });
            // This second group reuses the sub-field names PartnerCode and ContractCode under a
            // different group name. It takes its captions from the POS terminal resources and
            // defines no part-sum field.
            definition.AddFieldDefinition(new PartnerContractGroupDefinition(
                name: "BankAcquiringPartnerGroup",
                captionDelegate: () => SME.Common.Resources.Partner)
            {
                PartnerFieldDefinition = new PartnerFieldDefinition(
                    name: "PartnerCode",
                    captionDelegate: () => Resources.POSTerminalPart,
                    isRequired: false),
                ContractFieldDefinition = new ContractFieldDefinition(
                    name: "ContractCode",
                    captionDelegate: () => Resources.POSTerminalContract,
                    isRequired: false)
            });
            // The return check number holds up to 8 characters and is optional.
            definition.AddFieldDefinition(new StringFieldDefinition(
                name: "ECRReturnCheckNum",
                captionDelegate: () => SME.Common.Resources.ECRCheckNum,
                length: 8));
            // Base, Appendix and Owner each allow 50 characters, while Comment and NPassport allow
            // 255.
            definition.AddFieldDefinition(new StringFieldDefinition(
                name: "Base",
                captionDelegate: () => SME.Common.Resources.Base,
                length: 50));
            definition.AddFieldDefinition(new StringFieldDefinition(
                name: "Appendix",
                captionDelegate: () => Resources.Appendix,
                length: 50));
            definition.AddFieldDefinition(new StringFieldDefinition(
                name: "Comment",
                captionDelegate: () => SME.Common.Resources.Comment,
                length: 255));
            definition.AddFieldDefinition(new StringFieldDefinition(
                name: "NPassport",
                captionDelegate: () => Resources.NPassport,
                length: 255));
            // ReceiverName is the only free-text field here that must be filled, up to 50
            // characters.
            definition.AddFieldDefinition(new StringFieldDefinition(
                name: "ReceiverName",
                captionDelegate: () => SME.Common.Resources.RecTO,
                length: 50,
                isRequired: true));
            definition.AddFieldDefinition(new StringFieldDefinition(
                name: "Owner",
                captionDelegate: () => SME.Common.Resources.DocOwner,
                length: 50));
            // PartnerRem passes no isRequired argument, so it takes the constructor's default.
            definition.AddFieldDefinition(new SumFieldDefinition(
                name: "PartnerRem",
                captionDelegate: () => Resources.PartnerRem));

            // The definition is returned with all of the fields and groups added above.
            return definition;
        }

        /// <summary>
        /// Returns a new e-mark receipt definition on every call. Its fields are a small header
        /// plus one required item grid.
        /// </summary>
        public static DocDefinition CreateEMarkReceipt()
        {
            // ChangingActualnessDate is set to false explicitly. Unlike CashOut, this definition
            // also creates a Grids dictionary, which uses the same ordinal case-insensitive
            // comparison as Fields.
            var definition = new TradeDocDefinition(docType: DocumentTypeSE.EMarkReceipt)
            {
                ChangingActualnessDate = false,
                AllowStoreAsDraft = true,
                NextDocNumParamId = 10199,
                HelpId = "Deregistration_Of_Stamps_From_Circulation",
                RelatedProvidersAccessIds = new HashSet<short>
                {
                    UserAccessIdSE.DocumentsJournal,
                    UserAccessIdSE.EMarkReceipListJournal
                },
                Fields = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase),
                Grids = new Dictionary<string, GridDefinition>(StringComparer.OrdinalIgnoreCase)
            };

            // The date and number header fields mirror the cash-out ones: both are required, and
            // the number allows 12 characters.
            definition.AddFieldDefinition(new DateFieldDefinition(
                name: "DocDate",
                captionDelegate: () => SME.Common.Resources.DateWord,
                isRequired: true));
            definition.AddFieldDefinition(new StringFieldDefinition(
                name: "DocNum",
                captionDelegate: () => SME.Common.Resources.DocNumber,
                length: 12,
                isRequired: true));
            definition.AddFieldDefinition(new StringFieldDefinition(
                name: "Comment",
                captionDelegate: () => SME.Common.Resources.Comment,
                length: 255));
            definition.AddFieldDefinition(new StringFieldDefinition(
                name: "Owner",
                captionDelegate: () => SME.Common.Resources.DocOwner,
                length: 50));
            // The receipt number allows 20 characters and the storage code allows 5. Neither is
            // required.
            definition.AddFieldDefinition(new StringFieldDefinition(
                name: "EMarkReceiptNumber",
                captionDelegate: () => Resources.EMarkReceiptNumber,
                length: 20));
            definition.AddFieldDefinition(new StringFieldDefinition(
                name: "Storage",
                captionDelegate: () => SME.Common.Resources.Storage,
                length: 5));

            // The grid itself is marked required. It collects the item rows, and its fields are
            // added to the grid object rather than to the document.
            var mtList = new GridDefinition(
                name: "MTList",
                captionDelegate: () => SME.Common.Resources.ItemList,
                isRequired: true);
            // In each row, Code (20 characters) and UnitCode (3 characters) are required. Name and
            // UnitBrief may stay empty.
            mtList.AddFieldDefinition(new StringFieldDefinition(
                name: "Code",
                captionDelegate: () => SME.Common.Resources.Code,
                length: 20,
                isRequired: true));
            mtList.AddFieldDefinition(new StringFieldDefinition(
                name: "Name",
                captionDelegate: () => SME.Common.Resources.Name,
                length: 200));
            mtList.AddFieldDefinition(new StringFieldDefinition(
                name: "UnitCode",
                captionDelegate: () => SME.Common.Resources.Unit,
                length: 3,
                isRequired: true));
            mtList.AddFieldDefinition(new StringFieldDefinition(
                name: "UnitBrief",
                captionDelegate: () => SME.Common.Resources.Brief,
                length: 6));
            // Quantity is a required field in every row.
            mtList.AddFieldDefinition(new QuantityFieldDefinition(
                name: "Quantity",
                captionDelegate: () => SME.Common.Resources.Quantity,
                isRequired: true));
            // The length is taken from the digit count of int.MaxValue. "2147483647" has 10
            // characters, so the short length is 10. With precision 0 and type int, the field can
            // hold any non-negative int row id without a fractional part.
            mtList.AddFieldDefinition(new NumberFieldDefinition(
                name: "RowId",
                captionDelegate: () => Resources.RowID,
                length: (short)int.MaxValue.ToString().Length,
                precision: 0,
                type: typeof(int),
                isRequired: true));

            // The grid is attached only after all of its fields have been added, so it enters the
            // definition already complete.
            definition.AddGridDefinition(mtList);

            // The definition is returned with its header fields and the MTList grid.
            return definition;
        }
    }
}
