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
    public static class TradeDefinitionCreation
    {
        public static DocDefinition CashOut()
        {
            // Template for a cash withdrawal order. Fields are keyed case-insensitively, so
            // "docnum" and "DocNum" resolve to the same definition. Adding a second field under a
            // name differing only in case collides with the first.
            var definition = new TradeDocDefinition(type: DocumentTypeSE.CashOut)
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

            definition.AddFieldDefinition(new SmartEnumFieldDefinition(
                name: "OpType",
                displayNameFunc: () => Resources.OpType,
                type: typeof(CashOutOpTypesSE),
                isMandatory: true,
                isValueRequired: true));
            definition.AddFieldDefinition(new StringFieldDefinition(
                name: "CashDesk",
                displayNameFunc: () => SME.Common.Resources.Cash,
                maxLength: 8,
                isMandatory: true,
                isVisible: true));
            definition.AddFieldDefinition(new StringFieldDefinition(
                name: "CashInDesk",
                displayNameFunc: () => Resources.CashInDesk,
                maxLength: 8));
            definition.AddFieldDefinition(new StringFieldDefinition(
                name: "CashierShiftNumber",
                displayNameFunc: () => Resources.CashierShiftNum,
                maxLength: 12));
            definition.AddFieldDefinition(new DateFieldDefinition(
                name: "DocDate",
                displayNameFunc: () => SME.Common.Resources.DateWord,
                isMandatory: true,
                isVisible: true));
            definition.AddFieldDefinition(new StringFieldDefinition(
                name: "DocNum",
                displayNameFunc: () => SME.Common.Resources.DocNumber,
                maxLength: 12,
                isMandatory: true,
                isVisible: true));
            // A three-character currency code.
            definition.AddFieldDefinition(new StringFieldDefinition(
                name: "CurrCode",
                displayNameFunc: () => Resources.DocCurr,
                maxLength: 3,
                isMandatory: true));
            // The exchange rate is mandatory but read-only, so it has to be supplied by the
            // program and cannot be typed in.
            definition.AddFieldDefinition(new ExchangeRateFieldDefinition(
                name: "ExchangeRate",
                displayNameFunc: () => SME.Common.Resources.ExchangeRateShort,
                isMandatory: true,
                isValueRequired: true,
                isReadOnly: true));
            definition.AddFieldDefinition(new StringFieldDefinition(
                name: "BaseISN",
                displayNameFunc: () => SME.Common.Resources.BaseDoc,
                maxLength: 50));
            // The amount is held twice, once in the document currency and once in national
            // currency only. Both must be filled in and both stay visible.
            definition.AddFieldDefinition(new SumFieldDefinition(
                name: "Summ",
                displayNameFunc: () => SME.Common.Resources.Summa + " " + Resources.WithCurr,
                isMandatory: true,
                isValueRequired: true,
                isVisible: true));
            definition.AddFieldDefinition(new SumFieldDefinition(
                name: "SummNCC",
                displayNameFunc: () => SME.Common.Resources.Summa + " " + Resources.NCOnly,
                isMandatory: true,
                isValueRequired: true,
                isVisible: true));
            definition.AddFieldDefinition(new StringFieldDefinition(
                name: "AccountInBankCode",
                displayNameFunc: () => SME.Common.Resources.Account,
                maxLength: 8));
            definition.AddFieldDefinition(new StringFieldDefinition(
                name: "Employee",
                displayNameFunc: () => SME.Common.Resources.Employee,
                maxLength: 12,
                isVisible: true));
            // Partner and contract are optional here, but when the group is used the part sum must
            // hold a value.
            definition.AddFieldDefinition(new PartnerContractGroupDefinition(
                name: "PartnerContractGroup",
                displayNameFunc: () => SME.Common.Resources.Partner)
            {
                PartnerFieldDefinition = new PartnerFieldDefinition(
                    name: "PartnerCode",
                    displayNameFunc: () => SME.Common.Resources.Partner,
                    isValueRequired: false),
                ContractFieldDefinition = new ContractFieldDefinition(
                    name: "ContractCode",
                    displayNameFunc: () => SME.Common.Resources.Contract,
                    isValueRequired: false),
                SummaPartFieldDefinition = new SumFieldDefinition(
                    name: "SummaPart",
                    displayNameFunc: () => SME.Common.Resources.Summa,
                    isValueRequired: true)
            });
            // A second partner/contract pair for the POS terminal used in bank acquiring. Its
            // inner names repeat "PartnerCode" and "ContractCode" from the group above; the two
            // are kept apart only by their group names. Unlike that group, it has no part-sum
            // field.
            definition.AddFieldDefinition(new PartnerContractGroupDefinition(
                name: "BankAcquiringPartnerGroup",
                displayNameFunc: () => SME.Common.Resources.Partner)
            {
                PartnerFieldDefinition = new PartnerFieldDefinition(
                    name: "PartnerCode",
                    displayNameFunc: () => Resources.POSTerminalPart,
                    isValueRequired: false),
                ContractFieldDefinition = new ContractFieldDefinition(
                    name: "ContractCode",
                    displayNameFunc: () => Resources.POSTerminalContract,
                    isValueRequired: false)
            });
            definition.AddFieldDefinition(new StringFieldDefinition(
                name: "ECRReturnCheckNum",
                displayNameFunc: () => SME.Common.Resources.ECRCheckNum,
                maxLength: 8));
            definition.AddFieldDefinition(new StringFieldDefinition(
                name: "Base",
                displayNameFunc: () => SME.Common.Resources.Base,
                maxLength: 50));
            definition.AddFieldDefinition(new StringFieldDefinition(
                name: "Appendix",
                displayNameFunc: () => Resources.Appendix,
                maxLength: 50));
            definition.AddFieldDefinition(new StringFieldDefinition(
                name: "Comment",
                displayNameFunc: () => SME.Common.Resources.Comment,
                maxLength: 255));
            definition.AddFieldDefinition(new StringFieldDefinition(
                name: "NPassport",
                displayNameFunc: () => Resources.NPassport,
                maxLength: 255));
            definition.AddFieldDefinition(new StringFieldDefinition(
                name: "ReceiverName",
                displayNameFunc: () => SME.Common.Resources.RecTO,
                maxLength: 50,
                isMandatory: true,
                isVisible: true));
            definition.AddFieldDefinition(new StringFieldDefinition(
                name: "Owner",
                displayNameFunc: () => SME.Common.Resources.DocOwner,
                maxLength: 50));
            // PartnerRem uses the default flags of the sum field type, since none are passed.
            definition.AddFieldDefinition(new SumFieldDefinition(
                name: "PartnerRem",
                displayNameFunc: () => Resources.PartnerRem));

            return definition;
        }

        /// <summary>
        /// Template for a receipt taking excise stamps out of circulation. Unlike the cash
        /// withdrawal order, it lists no source or follow-up documents. It does not mark the
        /// document number as unique, and it adds an item grid.
        /// </summary>
        public static DocDefinition CreateEMarkReceipt()
        {
            // Both field and grid dictionaries compare names case-insensitively, matching the cash
            // withdrawal template. Grids must be initialized here before AddGridDefinition is
            // called below.
            var definition = new TradeDocDefinition(type: DocumentTypeSE.EMarkReceipt)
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

            definition.AddFieldDefinition(new DateFieldDefinition(
                name: "DocDate",
                displayNameFunc: () => SME.Common.Resources.DateWord,
                isMandatory: true,
                isVisible: true));
            definition.AddFieldDefinition(new StringFieldDefinition(
                name: "DocNum",
                displayNameFunc: () => SME.Common.Resources.DocNumber,
                maxLength: 12,
                isMandatory: true,
                isVisible: true));
            definition.AddFieldDefinition(new StringFieldDefinition(
                name: "Comment",
                displayNameFunc: () => SME.Common.Resources.Comment,
                maxLength: 255));
            definition.AddFieldDefinition(new StringFieldDefinition(
                name: "Owner",
                displayNameFunc: () => SME.Common.Resources.DocOwner,
                maxLength: 50));
            definition.AddFieldDefinition(new StringFieldDefinition(
                name: "EMarkReceiptNumber",
                displayNameFunc: () => Resources.EMarkReceiptNumber,
                maxLength: 20));
            definition.AddFieldDefinition(new StringFieldDefinition(
                name: "Storage",
                displayNameFunc: () => SME.Common.Resources.Storage,
                maxLength: 5));

            // The item list is mandatory, so the receipt requires this grid.
            var mtList = new GridDefinition(
                name: "MTList",
                displayNameFunc: () => SME.Common.Resources.ItemList,
                isMandatory: true,
                isVisible: true);
            mtList.AddFieldDefinition(new StringFieldDefinition(
                name: "Code",
                displayNameFunc: () => SME.Common.Resources.Code,
                maxLength: 20,
                isMandatory: true,
                isVisible: true));
            mtList.AddFieldDefinition(new StringFieldDefinition(
                name: "Name",
                displayNameFunc: () => SME.Common.Resources.Name,
                maxLength: 200,
                isVisible: true));
            // UnitCode is a three-character code, and UnitBrief holds the short display name of up
            // to six characters.
            mtList.AddFieldDefinition(new StringFieldDefinition(
                name: "UnitCode",
                displayNameFunc: () => SME.Common.Resources.Unit,
                maxLength: 3,
                isMandatory: true,
                isVisible: true));
            mtList.AddFieldDefinition(new StringFieldDefinition(
                name: "UnitBrief",
                displayNameFunc: () => SME.Common.Resources.Brief,
                maxLength: 6,
                isVisible: true));
            mtList.AddFieldDefinition(new QuantityFieldDefinition(
                name: "Quantity",
                displayNameFunc: () => SME.Common.Resources.Quantity,
                isMandatory: true,
                isValueRequired: true,
                isVisible: true));
            // RowId is a read-only integer column sized to the digit count of int.MaxValue (10),
            // so any positive int row number fits. Precision 0 means no fractional part.
            mtList.AddFieldDefinition(new NumberFieldDefinition(
                name: "RowId",
                displayNameFunc: () => Resources.RowID,
                maxLength: (short)int.MaxValue.ToString().Length,
                precision: 0,
                isReadOnly: true,
                isCalculated: false,
                type: typeof(int),
                isMandatory: true,
                displayNameDetailsFunc: null,
                validatorClassName: ""));

            definition.AddGridDefinition(mtList);

            return definition;
        }
    }
}
