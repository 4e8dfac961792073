/*
 * Builds an internet-bank statement report for a date range and a set of settlement accounts, and
 * marks each bank operation that has already been imported as a document. Execute reads the range
 * and accounts from Param, or narrows them to one operation's date and account when a single key
 * is given. It collects the bank codes of those accounts and makes sure the user is logged in to
 * those banks. It then fetches the bank operations and the imported records for the same range.
 * Each operation becomes a DataRow, which also gets the created document's id, state and
 * description when an imported record matches it on date, accounts, comment, amounts and document
 * id. DataRow.Matched applies a similar comparison to a key.
 */
using Ardalis.SmartEnum;
using QuataVik.Cloud.Client.PRIVIDEX;
using QuataVik.SME.Client;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Common.Models.InternetBank;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.HelpClasses;

namespace QuataVik.SME.Core.UI.DataViewsData.Reports
{
    public class IBTransactionsDataProvider : DataProvider<IBTransactionsDataProvider.DataRow, IBTransactionsDataProvider.Param>
    {
        /// <summary>
        /// A row holds one bank operation and, when an import matched it, details of the document
        /// created from that import.
        /// </summary>
        public class DataRow : ExtendableRow, IMatchedUpdateKey
        {
            public DateTime CreationDate { get; set; }

            public DateTime OperationDate { get;  set; }

            /// <summary>
            /// OperationDate without its time of day; the Date column shows this value.
            /// </summary>
            public DateOnly Date { get;  set; }

            public string Account { get; set; }

            public decimal DebitAmountCur { get; set; }

            public decimal DebitAmount { get; set; }
            
            public decimal CreditAmountCur { get; set; }

            public decimal CreditAmount { get; set; }

            public string Currency { get;  set; }

            public string OperationType { get;  set; }

            public string Comment { get;  set; }

            public string CorrespondentAccount { get;  set; }

            public string CorrespondentName { get;  set; }

            public string DocumentNumber { get;  set; }

            public string BankDocId { get;  set; }
            
            /// <summary>
            /// Null unless an imported record matched; the three fields below are likewise filled
            /// only in that case.
            /// </summary>
            public Guid? CreatedDocISN { get; set; }

            /// <summary>
            /// Stays zero when nothing matched, and CreatedDocStateName then stays null.
            /// </summary>
            public byte CreatedDocState { get; set; }

            public string CreatedDocStateName { get; set; }

            public string CreatedDocDescription { get; set; }

            /// <summary>
            /// The key must be an IBTransactionMappingRequest or the cast throws. OperationDate is
            /// compared including its time. On this side the amount is the credit when it is
            /// positive, else the debit: with CreditAmount 0 and DebitAmount 150, 150 is compared
            /// with row.Sum.
            /// </summary>
            public bool Matched(object key)
            {
                var row = (IBTransactionMappingRequest)key;

                return OperationDate == row.Date &&
                Account == row.Account &&
                CorrespondentAccount == row.CorrespondentAccount &&
                Comment == row.Comment &&
                BankDocId == row.BankDocId &&
                (CreditAmount > 0 ? CreditAmount : DebitAmount) == row.Sum &&
                (CreditAmountCur > 0 ? CreditAmountCur : DebitAmountCur) == row.SumCur;
            }
        }

        public class Param
        {
            public DateOnly StartDate
            {
                get;
                set;
            }

            public DateOnly EndDate
            {
                get;
                set;
            }

            /// <summary>
            /// A single string that Execute splits with SplitSelected into the list of accounts to
            /// query.
            /// </summary>
            public string Account
            {
                get;
                set;
            }
        }

        public override string Name
        {
            get { return "IBTransactions"; }
        }

        public IBTransactionsDataProvider() : base() { }

        public override Schema GetSchema()
        {
            // The four amount columns show footer sums and share the currency format from
            // DecimalExtension.
            var schema = new Schema
            {
                Name = Name,
                Caption = DataProviderTypeSE.IBTransactions.Caption,
                Columns = new List<Column>()
                {
                    new Column()
                    {
                        Name = "Date",
                        Caption = Resources.DateWord,
                        Source = "Date",
                        Type = SupportedType.DateTime
                    },
                    new Column()
                    {
                        Name = "Account",
                        Caption = Resources.SettlementAccount,
                        Source = "Account"
                    },
                    new Column()
                    {
                        Name = "CreatedDocDescription",
                        Caption = Resources.Matched,
                        Source = "CreatedDocDescription"
                    },
                    new Column()
                    {
                        Name = "CreatedDocStateName",
                        Caption = Resources.State,
                        Source = "CreatedDocStateName"
                    },
                    new Column()
                    {
                        Name = "DebitAmountCur",
                        Caption = Resources.Debit,
                        Source = "DebitAmountCur",
                        Type = SupportedType.Double,
                        FooterSum = true,
                        Format = DecimalExtension.GetCurrencyFormat(),
                    },
                    new Column()
                    {
                        Name = "CreditAmountCur",
                        Caption = Resources.Credit,
                        Source = "CreditAmountCur",
                        Type = SupportedType.Double,
                        FooterSum = true,
                        Format = DecimalExtension.GetCurrencyFormat(),
                    },
                    new Column()
                    {
                        Name = "Comment",
                        Caption = Resources.Comment,
                        Source = "Comment"
                    },
                    new Column()
                    {
                        Name = "DocumentNumber",
                        Caption = Resources.DocNumber,
                        Source = "DocumentNumber"
                    },
                    new Column()
                    {
                        Name = "CorrespondentAccount",
                        Caption = Resources.CorrAcc,
                        Source = "CorrespondentAccount"
                    },
                    new Column()
                    {
                        Name = "CorrespondentName",
                        Caption = Resources.CorrName,
                        Source = "CorrespondentName"
                    },
                    new Column()
                    {
                        Name = "Currency",
                        Caption = Resources.CurrShort,
                        Source = "Currency"
                    },
                    new Column()
                    {
                        Name = "DebitAmount",
                        Caption = Resources.DebitNCC,
                        Source = "DebitAmount",
                        Type = SupportedType.Double,
                        FooterSum = true,
                        Format = DecimalExtension.GetCurrencyFormat(),
                    },
                    new Column()
                    {
                        Name = "CreditAmount",
                        Caption = Resources.CreditNCC,
                        Source = "CreditAmount",
                        Type = SupportedType.Double,
                        FooterSum = true,
                        Format = DecimalExtension.GetCurrencyFormat(),
                    }
                }
            };

            return schema;
        }

        public override DataProviderResult<DataRow> Execute(Param param, Client.Data.ExecutionSettings settings, List<object>? keys = null, bool withoutAccessCheck = false, HashSet<string>? columns = null)
        {
            DateOnly startDate;
            DateOnly endDate;
            List<string> accountsValues;
            IBTransactionMappingRequest? ibKey = null;

            // Null keys means a report load driven by Param; otherwise the key replaces the range
            // and the accounts.
            if (keys == null)
            {
                startDate = param.StartDate;
                endDate = param.EndDate;
                accountsValues = param.Account.SplitSelected<string>();
            }
            else
            {
                // Only one key per call is accepted; more keys raise ASException with a localized
                // message.
                if (keys.Count > 1)
                    throw new ASException(Resources.NotSupportSeveralKeys);

                ibKey = (IBTransactionMappingRequest)keys[0];
                // Start and end are the same day, so the fetch covers only the key's operation
                // date.
                startDate = ibKey.Date.ToDateOnly();
                endDate = ibKey.Date.ToDateOnly();
                accountsValues = new List<string>(1) { ibKey.Account };
            }

            var result = new DataProviderResult<DataRow>()
            {
                Rows = new List<DataRow>()
            };

            // The HashSet keeps each bank once, so several accounts at the same bank lead to a
            // single entry in the login check.
            var bankCodes = new HashSet<string>();
            foreach (var account in accountsValues)
            {
                var bankCode = SettlementAccountHelper.GetBankMainCode(account);
                bankCodes.Add(bankCode);
            }

            // When EnsureLoggedIn returns false, the empty result is returned instead of an error.
            if (!InternetBankHelper.EnsureLoggedIn(bankCodes))
                return result;

            // All operations of the period and accounts are fetched; imported records for the
            // same range are fetched next for matching.
            var transactionsRaw = InternetBankHelper.GetTransactions(startDate, endDate, accountsValues, ibOpType: IBOperation.All);
            // Imported records are read once for the whole range and searched for each operation
            // below.
            var importedTransactions = InternetBankHelper.GetImportedIBTransactionsData(startDate, endDate, accountsValues);

            // With a key, the list is cut to the first operation equal to it on date with time,
            // account, correspondent account, comment, both amounts and TransactionID. On each
            // side the amount is the credit when it is positive, else the debit.
            if (ibKey != null)
                transactionsRaw = new List<InternetBank.InternetBankTransaction>(1) { transactionsRaw.FirstOrDefault(p => p.OperationDate == ibKey.Date &&
                    p.Account == ibKey.Account &&
                    p.CorrespondentAccount == ibKey.CorrespondentAccount &&
                    p.Comment == ibKey.Comment &&
                    (p.CreditAmountCur > 0 ? p.CreditAmountCur : p.DebitAmountCur) == ibKey.SumCur &&
                    (p.CreditAmount > 0 ? p.CreditAmount : p.DebitAmount) == ibKey.Sum &&
                    p.TransactionID == ibKey.BankDocId) };

            if (transactionsRaw != null)
            {
                foreach (var row in transactionsRaw)
                {
                    var dataRow = new DataRow
                    {
                        CreationDate = row.CreationDate,
                        Comment = row.Comment,
                        Account = row.Account,
                        CorrespondentAccount = row.CorrespondentAccount,
                        CorrespondentName = row.CorrespondentName,
                        CreditAmountCur = row.CreditAmountCur,
                        CreditAmount = row.CreditAmount,
                        Currency = row.Currency,
                        DebitAmountCur = row.DebitAmountCur,
                        DebitAmount = row.DebitAmount,
                        BankDocId = row.TransactionID,
                        DocumentNumber = row.DocumentNumber,
                        OperationDate = row.OperationDate,
                        OperationType = row.OperationType,
                        Date = row.OperationDate.ToDateOnly()
                    };

                    // Here the debit is used only when the credit is exactly zero. CreditAmount 0
                    // with DebitAmount 250 gives rowSum 250, while CreditAmount 100 gives 100
                    // whatever the debit is.
                    var rowCurSum = row.CreditAmountCur == 0 ? row.DebitAmountCur : row.CreditAmountCur;
                    var rowSum = row.CreditAmount == 0 ? row.DebitAmount : row.CreditAmount;
                    // Find returns the first imported record that matches, or null. The bank
                    // document id may equal either the full TransactionID or the
                    // TransactionShortID.
                    var importedTransaction = importedTransactions.Find(p => p.Date == row.OperationDate &&
                        p.Account == row.Account &&
                        p.CorrespondentAccount == row.CorrespondentAccount &&
                        p.Comment == row.Comment &&
                        p.Sum == rowSum &&
                        p.SumCur == rowCurSum &&
                        (p.BankDocId == row.TransactionID || p.BankDocId == row.TransactionShortID));
                    if (importedTransaction != null)
                    {
                        dataRow.CreatedDocISN = importedTransaction.CreatedDocISN;
                        dataRow.CreatedDocState = importedTransaction.CreatedDocState;
                        // Ardalis SmartEnum FromValue throws SmartEnumNotFoundException when the
                        // stored state byte is not a defined DocumentStateSE value.
                        dataRow.CreatedDocStateName = SmartEnum<DocumentStateSE, byte>.FromValue(dataRow.CreatedDocState).Caption;
                        // The description fills the localized format with the caption of the
                        // document type, the document number, and its date as formatted by
                        // FormatDDMMYYYY.
                        dataRow.CreatedDocDescription = string.Format(Resources.DocDescrWithDate,
                            SmartEnumHelper.GetSmartEnumRowCaption(typeof(DocumentTypeSE), importedTransaction.CreatedDocType.ToString()),
                            importedTransaction.CreatedDocNum,
                            importedTransaction.CreatedDocDate.FormatDDMMYYYY());
                    }

                    // Every operation is added whether or not an import matched it; unmatched
                    // operations keep empty document columns.
                    result.Rows.Add(dataRow);
                }
            }

            return result;
        }
    }
}
