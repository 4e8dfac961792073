/*
 * Builds the document definitions for the bank outflow, bank inflow and bonus group correction
 * document types as static factory methods on a partial class. Each method creates a new
 * TradeDocDefinition for its DocumentTypeSE value, sets document-level options in an object
 * initializer, then registers field definitions one by one and returns the result as a
 * DocDefinition. Labels are passed as lambdas over resource strings, so their text is read when a
 * lambda is invoked, not when the factory runs. The two bank methods share a near-identical field
 * layout and list each other in their base and child type sets, while the bonus method adds a grid
 * instead of a partner group.
 */
using System;
using System.Collections.Generic;
using QuataVik.SME.Common.Documents;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Trade.Common.PersistableObject;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.Documents.Definition
{
    public static partial class TradeDefinitionCreation
    {
        /// <summary>
        /// Returns a new definition on every call, so callers that change the result do not affect
        /// definitions built by later calls.
        /// </summary>
        public static DocDefinition CreateBankOut()
        {
            // Fields is created inside the initializer, so the dictionary exists before any
            // AddFieldDefinition call below runs; OrdinalIgnoreCase makes keys such as "docnum"
            // and "DocNum" address the same entry.
            var bankOut = new TradeDocDefinition(DocumentTypeSE.BankOut)
            {
                AllowStoreAsDraft = true,
                IsDocNumberUnique = false,
                NextDocNumParamId = 122,
                HelpId = "Purchases_Documents_SupportingDocuments_BankOut",
                Fields = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase),
                RelatedProvidersAccessIds =
                    new HashSet<short>
                    {
                        UserAccessIdSE.DocumentsJournal.Value, UserAccessIdSE.PaymentOrdersJournal.Value,
                        UserAccessIdSE.BankOpJournal.Value, UserAccessIdSE.BankTAccount.Value,
                        UserAccessIdSE.PartOpJournal.Value, UserAccessIdSE.PartRepCard.Value,
                        UserAccessIdSE.BankDocumentsJournal.Value
                    },
                BaseDocTypes = new HashSet<short>
                {
                    DocumentTypeSE.PayOrd.Value, DocumentTypeSE.BankIn.Value,
                    DocumentTypeSE.ReceivedService.Value, DocumentTypeSE.MTIncome.Value,
                    DocumentTypeSE.MTIncomeRetail.Value, DocumentTypeSE.MTOverheadExp.Value,
                    DocumentTypeSE.MTReturnFromCustomer.Value
                },
                ChildDocTypes = new HashSet<short>
                {
                    DocumentTypeSE.CashIn.Value, DocumentTypeSE.BankIn.Value
                },
                WeakChildDocTypes = new HashSet<short>
                {
                    DocumentTypeSE.CashIn.Value, DocumentTypeSE.BankIn.Value
                },
                IsExchangeable = true
            };
            // The operation type field takes its allowed values from the BankOutOpTypeSE smart
            // enum, passed as a Type rather than as a list of values.
            bankOut.AddFieldDefinition(new SmartEnumFieldDefinition("OperType", () => Resources.OpType,
                typeof(BankOutOpTypeSE),
                true, true));
            // Unlike the BankIn version, this SecondAcc field passes a second boolean flag, so the
            // two bank documents do not configure this field identically.
            bankOut.AddFieldDefinition(new StringFieldDefinition("SecondAcc", () => Resources.InputAccount,
                8, false, true));
            bankOut.AddFieldDefinition(new DateFieldDefinition("DocDate", () => SME.Common.Resources.DateWord));
            bankOut.AddFieldDefinition(new StringFieldDefinition("DocNum", () => SME.Common.Resources.DocNumber,
                12, true, true));
            bankOut.AddFieldDefinition(new StringFieldDefinition("AccountInBankCode", () => SME.Common.Resources.Account,
                8, true, true));
            bankOut.AddFieldDefinition(new StringFieldDefinition("CurrCode", () => SME.Common.Resources.Curr,
                3, true, true));
            // Summ, ExchangeRate and SummNCC are registered in that order, giving the document an
            // amount, a rate and a national-currency amount side by side.
            bankOut.AddFieldDefinition(new SumFieldDefinition("Summ", () => SME.Common.Resources.Summa,
                true));
            bankOut.AddFieldDefinition(new ExchangeRateFieldDefinition("ExchangeRate", () => SME.Common.Resources.ExchangeRateShort));
            bankOut.AddFieldDefinition(new SumFieldDefinition("SummNCC", () => Resources.SummAMD,
                true));
            // The partner group bundles partner, contract and part-sum sub-fields into one
            // definition registered under "PartnerContractGroup" instead of adding three separate
            // top-level fields.
            bankOut.AddFieldDefinition(new PartnerContractGroupDefinition("PartnerContractGroup",
                () => SME.Common.Resources.Partner)
            {
                PartnerFieldDefinition = new PartnerFieldDefinition("PartnerCode", () => SME.Common.Resources.Partner),
                ContractFieldDefinition = new ContractFieldDefinition("ContractCode", () => SME.Common.Resources.Contract),
                SummaPartFieldDefinition = new SumFieldDefinition("SummaPart", () => SME.Common.Resources.Summa)
            });
            // Comment and Owner close the field list with length arguments of 255 and 50, matching
            // the same pair at the end of every method here.
            bankOut.AddFieldDefinition(new StringFieldDefinition("Comment", () => SME.Common.Resources.Comment,
                255, false));
            bankOut.AddFieldDefinition(new StringFieldDefinition("Owner", () => SME.Common.Resources.DocOwner,
                50, false));
            return bankOut;
        }

        /// <summary>
        /// Mirrors CreateBankOut with its own type, help id, counter parameter and op-type enum;
        /// the field list differs only in the SecondAcc label and arguments.
        /// </summary>
        public static DocDefinition CreateBankIn()
        {
            // BankOut appears in both BaseDocTypes and ChildDocTypes here, just as BankIn does in
            // the BankOut definition; unlike BankOut, no WeakChildDocTypes set is given.
            var bankIn = new TradeDocDefinition(DocumentTypeSE.BankIn)
            {
                AllowStoreAsDraft = true,
                IsDocNumberUnique = false,
                NextDocNumParamId = 121,
                HelpId = "Purchases_Documents_SupportingDocuments_BankIn",
                IsExchangeable = true,
                Fields = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase),
                RelatedProvidersAccessIds =
                    new HashSet<short>
                    {
                        UserAccessIdSE.DocumentsJournal.Value, UserAccessIdSE.PaymentOrdersJournal.Value,
                        UserAccessIdSE.BankOpJournal.Value, UserAccessIdSE.BankTAccount.Value,
                        UserAccessIdSE.PartOpJournal.Value, UserAccessIdSE.PartRepCard.Value,
                        UserAccessIdSE.BankDocumentsJournal.Value
                    },
                BaseDocTypes = new HashSet<short>
                {
                    DocumentTypeSE.PayOrd.Value,
                    DocumentTypeSE.BankOut.Value,
                    DocumentTypeSE.InvoiceForPay.Value,
                    DocumentTypeSE.MTInvoice.Value,
                    DocumentTypeSE.MTSaleRetail.Value,
                    DocumentTypeSE.MTBill.Value
                },
                ChildDocTypes = new HashSet<short>
                {
                    DocumentTypeSE.CashOut.Value,
                    DocumentTypeSE.BankOut.Value,
                    DocumentTypeSE.MTInvoice.Value,
                    DocumentTypeSE.MTSaleRetail.Value
                }
            };
            // BankInOpTypeSE supplies the operation values here, so the two bank documents offer
            // separate operation lists under the same "OperType" field name.
            bankIn.AddFieldDefinition(new SmartEnumFieldDefinition("OperType", () => Resources.OpType,
                typeof(BankInOpTypeSE),
                true,
                true));
            // Passes only one boolean after the length of 8, while the BankOut version passes two.
            bankIn.AddFieldDefinition(new StringFieldDefinition("SecondAcc", () => Resources.OutputAccount,
                8, false));
            bankIn.AddFieldDefinition(new DateFieldDefinition("DocDate", () => SME.Common.Resources.DateWord));
            bankIn.AddFieldDefinition(new StringFieldDefinition("DocNum", () => SME.Common.Resources.DocNumber,
                12, true, true));
            bankIn.AddFieldDefinition(new StringFieldDefinition("AccountInBankCode", () => SME.Common.Resources.Account,
                8, true, true));
            bankIn.AddFieldDefinition(new StringFieldDefinition("CurrCode", () => SME.Common.Resources.Curr,
                3, true, true));
            bankIn.AddFieldDefinition(new SumFieldDefinition("Summ", () => SME.Common.Resources.Summa,
                true));
            bankIn.AddFieldDefinition(new ExchangeRateFieldDefinition("ExchangeRate", () => SME.Common.Resources.ExchangeRateShort));
            bankIn.AddFieldDefinition(new SumFieldDefinition("SummNCC", () => Resources.SummAMD,
                true));
            // Same partner, contract and part-sum structure as the BankOut definition, so code
            // reading these sub-field names works for both bank documents.
            bankIn.AddFieldDefinition(new PartnerContractGroupDefinition("PartnerContractGroup",
                () => SME.Common.Resources.Partner)
            {
                PartnerFieldDefinition = new PartnerFieldDefinition("PartnerCode", () => SME.Common.Resources.Partner),
                ContractFieldDefinition = new ContractFieldDefinition("ContractCode", () => SME.Common.Resources.Contract),
                SummaPartFieldDefinition = new SumFieldDefinition("SummaPart", () => SME.Common.Resources.Summa)
            });
            bankIn.AddFieldDefinition(new StringFieldDefinition("Comment", () => SME.Common.Resources.Comment,
                255, false));
            bankIn.AddFieldDefinition(new StringFieldDefinition("Owner", () => SME.Common.Resources.DocOwner,
                50, false));
            return bankIn;
        }

        /// <summary>
        /// Builds a definition that, unlike the bank ones, sets Grids and declares no base, child
        /// or weak-child document types.
        /// </summary>
        public static DocDefinition BonusGroupCorrect()
        {
            // Grids and Fields are both created here with case-insensitive keys, before any field
            // or grid is added.
            var bonusGroupCorrect = new TradeDocDefinition(DocumentTypeSE.BonusGroupCorrect)
            {
                AllowStoreAsDraft = true,
                IsDocNumberUnique = false,
                NextDocNumParamId = 359,
                HelpId = "Purchases_Documents_SupportingDocuments_BonusGroupEdit",
                Grids = new Dictionary<string, GridDefinition>(StringComparer.OrdinalIgnoreCase),
                Fields = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase),
                IsExchangeable = true,
                RelatedProvidersAccessIds = new HashSet<short>
                {
                    UserAccessIdSE.DocumentsJournal.Value, UserAccessIdSE.BonusOpJournal.Value,
                    UserAccessIdSE.BonusTAccount.Value
                }
            };
            bonusGroupCorrect.AddFieldDefinition(new DateFieldDefinition("DocDate", () => SME.Common.Resources.DateWord));
            bonusGroupCorrect.AddFieldDefinition(new StringFieldDefinition("DocNum", () => SME.Common.Resources.DocNumber,
                12, true, true));
            bonusGroupCorrect.AddFieldDefinition(new StringFieldDefinition("CashDesk", () => SME.Common.Resources.Cash,
                8, false, true));
            bonusGroupCorrect.AddFieldDefinition(new StringFieldDefinition("CashierShiftNumber",
                () => Resources.CashierShiftNum,
                12, false, true));
            bonusGroupCorrect.AddFieldDefinition(new StringFieldDefinition("CurrCode", () => SME.Common.Resources.Curr,
                3, true, true));
            bonusGroupCorrect.AddFieldDefinition(new ExchangeRateFieldDefinition("ExchangeRate", () => SME.Common.Resources.ExchangeRateShort));
            // The grid's columns are configured fully before the grid is attached to the document.
            var partRemList = new GridDefinition("PartRemList", () => Resources.PartnerSepContractList);
            // The shared helper runs before the Contract and Summa columns are added, so whatever
            // it registers comes first in the grid's definition order.
            PartnerBonusGroupCorrectBase.AddDefToPartBonusGroupCorrectGrid(partRemList);

            // Contract is added to the grid, not to the document, so each grid row carries its own
            // contract.
            partRemList.AddFieldDefinition(new ContractFieldDefinition("Contract", () => SME.Common.Resources.Contract,
                true, true));
            // The label is composed inside the lambda: the Bonus resource is formatted with the
            // Unit resource and " (+/-)" is appended, so the text is rebuilt on each invocation
            // and shows that the sum may be signed.
            partRemList.AddFieldDefinition(new SumFieldDefinition("Summa", () => string.Format(Resources.Bonus,
                    SME.Common.Resources.Unit) + " (+/-)", true, false));
            // Attached only after all its columns are added.
            bonusGroupCorrect.AddGridDefinition(partRemList);
            bonusGroupCorrect.AddFieldDefinition(new StringFieldDefinition("Comment", () => SME.Common.Resources.Comment,
                255, false));
            bonusGroupCorrect.AddFieldDefinition(new StringFieldDefinition("Owner", () => SME.Common.Resources.DocOwner,
                50, false));
            return bonusGroupCorrect;
        }
    }
}
