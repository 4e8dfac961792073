/*
 * Routes online-banking requests to one of two back ends, an open-banking service or an
 * internet-bank service, and maps each back end's own models into the shared InternetBank row and
 * document types. GetBankConnectionMode picks the back end for a bank code from a JSON setting and
 * a cached list of open-banking banks. Read methods take a bank code, or derive one from the
 * account number with GetBankMainCode, call the matching Settings service, convert the result and
 * usually report the call through LogIBOperation. Export methods sort documents by back end, log
 * in to the banks through EnsureLoggedIn, then create documents one at a time, collecting the ids
 * that succeeded and turning failures into readable messages. A separate path writes payments to
 * an XML file through a save dialog instead of sending them.
 */
using QuataVik.EVVOVEX.Common.Language.Extensions;
using QuataVik.OnlineBanking.Common.Utility;
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.InternetBank;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.HelpClasses;
using QuataVik.SME.Core.UI.InternetBank;
using QuataVik.SME.Core.UI.Report;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Core.UI.SmartEnums;
using Serilog.Core;
using System.Text;
using System.Text.Json;
using IBOperation = QuataVik.Cloud.Client.PRIVIDEX.IBOperation;
using System.IO;

namespace QuataVik.SME.Core.UI.Helpers
{
    /// <summary>
    /// All members are static, so the only state shared between calls is the cached list of
    /// open-banking bank ids and whatever the Settings services hold.
    /// </summary>
    public class InternetBankHelper
    {

        /// <summary>
        /// Stays null until OpenBankingSupportedBanks is first read, then is filled once. Nothing
        /// in this class resets it, so a change to the service's list is not seen for the rest of
        /// the process.
        /// </summary>
        private static List<string> _openBankingSupportedBanks;
        public static List<string> OpenBankingSupportedBanks
        {
            get
            {
                if (_openBankingSupportedBanks == null)
                {
                    // Keeps only the Id of each supported bank. GetBankConnectionMode compares
                    // these ids with bank codes using List.Contains, which is an exact,
                    // case-sensitive string match, so ids and bank codes must use the same format.
                    _openBankingSupportedBanks = Settings.OpenBankingService.GetSupportedBanks().Select(p => p.Id).ToList();
                }
                return _openBankingSupportedBanks;
            }
        }

        public static int BanksClientsCount()
        {
            // Adds up the client counts of both services. BankLogedIn looks these collections up
            // by bank code, so the sum counts per-service bank clients, not distinct banks.
            return Settings.OpenBankingService.BanksClients.Count() + Settings.InternetBankService.BanksClients.Count();
        }

        /// <summary>
        /// Resolves the back end for a bank in two steps: an optional per-bank override from the
        /// JSON setting, then whether the open-banking service supports the bank. Example: with the
        /// setting {"X": OpenBank's value} and X not in the supported list, the result is
        /// InternetBank. A bank without an entry, or set to BankDefault, gets OpenBank when
        /// supported and InternetBank otherwise. A null bankCode makes TryGetValue throw
        /// ArgumentNullException.
        /// </summary>
        public static IBConnectionModesSE GetBankConnectionMode(string bankCode)
        {
            var modes = new Dictionary<string, string>();
            // An empty or whitespace setting leaves the dictionary empty, so every bank takes the
            // no-entry branch below. The setting is read again on the next line and again on each
            // call, because nothing is cached here.
            if (!string.IsNullOrWhiteSpace(Settings.ParametersService.BanksConnectionModes()))
            {
                // The setting must be a JSON object that maps bank codes to mode values as
                // strings. The dictionary uses the default ordinal comparer, so its keys must
                // match bank codes exactly, including case.
                modes = JsonSerializer.Deserialize<Dictionary<string, string>>(Settings.ParametersService.BanksConnectionModes());
            }
            if (modes.TryGetValue(bankCode, out string mode))
            {
                // BankDefault behaves the same as having no entry: support in the open-banking
                // list decides the result.
                if (mode == IBConnectionModesSE.BankDefault.Value)
                {
                    if (OpenBankingSupportedBanks.Contains(bankCode))
                    {
                        return IBConnectionModesSE.OpenBank;
                    }
                    else
                    {
                        return IBConnectionModesSE.InternetBank;
                    }
                }
                else if (OpenBankingSupportedBanks.Contains(bankCode) && mode == IBConnectionModesSE.OpenBank.Value)
                {
                    return IBConnectionModesSE.OpenBank;
                }
                else if (!OpenBankingSupportedBanks.Contains(bankCode) && mode == IBConnectionModesSE.OpenBank.Value)
                {
                    return IBConnectionModesSE.InternetBank;
                }
                else if (mode == IBConnectionModesSE.InternetBank.Value)
                {
                    return IBConnectionModesSE.InternetBank;
                }
                else
                {
                    // Any stored value that is not BankDefault, OpenBank or InternetBank ends up
                    // here. Every caller that checks for only OpenBank and InternetBank then does
                    // nothing for that bank.
                    return IBConnectionModesSE.NotConnected;
                }
            }
            else
            {
                // No entry for the bank: default to open banking when it is supported, otherwise
                // use the internet bank.
                if (OpenBankingSupportedBanks.Contains(bankCode))
                {
                    return IBConnectionModesSE.OpenBank;
                }
                else
                {
                    return IBConnectionModesSE.InternetBank;
                }
            }
        }

        /// <summary>
        /// Looks only at which service holds a client for the bank code. It does not ask which back
        /// end the bank is configured for.
        /// </summary>
        public static bool BankLogedIn(string bankCode)
        {
            return Settings.OpenBankingService.BanksClients.ContainsKey(bankCode) || Settings.InternetBankService.BanksClients.ContainsKey(bankCode);
        }

        /// <summary>
        /// Checks the banks in set order and stops at the first failed login with false. Banks
        /// already logged in stay logged in. A NotConnected bank throws instead of returning false.
        /// An empty set returns true. GetBankConnectionMode is evaluated again in each else-if
        /// branch, so the setting is parsed up to three times per bank.
        /// </summary>
        public static bool EnsureLoggedIn(HashSet<string> bankCodes)
        {
            foreach (var bankCode in bankCodes)
            {
                if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.OpenBank)
                {
                    // The open-banking login reports success as a bool.
                    if (!Settings.OpenBankingService.Login(bankCode))
                    {
                        return false;
                    }
                }
                else if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.InternetBank)
                {
                    // The internet-bank login returns a string instead, and an empty or whitespace
                    // result counts as a failed login.
                    var res = Settings.InternetBankService.EnsureLoggedIn(bankCode);
                    if (string.IsNullOrWhiteSpace(res))
                    {
                        return false;
                    }
                }
                else if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.NotConnected)
                {
                    // The exception stops the loop, so banks later in the set are not tried. The
                    // message is formatted with the bank code.
                    throw new ASException(string.Format(Resources.IBConnectionModeNotSpecified, bankCode));
                }
            }
            return true;
        }

        /// <summary>
        /// Gathers accounts one requested account number at a time. The open-banking service is
        /// asked by bank code, while the internet-bank service is asked by account number. Neither
        /// branch calls EnsureLoggedIn, so callers log in beforehand.
        /// </summary>
        public static List<InternetBank.Account> GetAccounts(HashSet<string> accountNumbers, bool includeBalances)
        {
            List<InternetBank.Account> resultAccounts = new List<InternetBank.Account>();
            foreach (string accountNumber in accountNumbers)
            {
                // GetBankMainCode derives the bank code from the account number. Every
                // account-based method in this class uses it to choose the back end.
                string bankCode = accountNumber.GetBankMainCode();
                if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.OpenBank)
                {
                    List<OpenBanking.Api.Common.AccountListItem> accountInfos = Settings.OpenBankingService.GetAccounts(bankCode, includeBalances);
                    // Open-banking items carry no links, so Links is null. DisplayAccountNumber
                    // repeats the raw Number because there is no separate display form.
                    resultAccounts.AddRange(accountInfos.Select(p => new InternetBank.Account()
                    {
                        AccountNumber = p.Number,
                        AccessLevel = InternetBank.Converter.Convert(p.AccessLevels),
                        Balance = p.Balance,
                        Currency = p.Currency,
                        DisplayAccountNumber = p.Number,
                        Id = p.Id,
                        InterestRate = p.InterestRate,
                        IsGoalAccount = p.IsGoalAccount,
                        Name = p.Name,
                        Note = p.Note,
                        ExpectedBalance = p.ExpectedBalance,
                        DisplayType = p.DisplayType,
                        GoalAmount = p.GoalAmount,
                        Links = null,
                        Type = InternetBank.Converter.Convert(p.Type)
                    }));
                }
                else if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.InternetBank)
                {
                    // Internet-bank accounts bring their own display number and link list. Each
                    // link is copied into an InternetBank.Link made from its Rel and HRef.
                    List<QuataVik.InternetBank.Web.API.Common.Models.Account> accountInfos = Settings.InternetBankService.GetAccounts(accountNumber, includeBalances);
                    resultAccounts.AddRange(accountInfos.Select(p => new InternetBank.Account()
                    {
                        AccountNumber = p.AccountNumber,
                        AccessLevel = InternetBank.Converter.Convert(p.AccessLevel),
                        Balance = p.Balance,
                        Currency = p.Currency,
                        DisplayAccountNumber = p.DisplayAccountNumber,
                        Id = p.Id,
                        InterestRate = p.InterestRate,
                        IsGoalAccount = p.IsGoalAccount,
                        Name = p.Name,
                        Note = p.Note,
                        ExpectedBalance = p.ExpectedBalance,
                        DisplayType = p.DisplayType,
                        GoalAmount = p.GoalAmount,
                        Links = p.Links.Select(l => new InternetBank.Link(l.Rel, l.HRef)).ToList(),
                        Type = InternetBank.Converter.Convert(p.Type)
                    }));
                }
                // Runs after the mode branches, so one Accounts call is logged for each account
                // number whatever mode it resolved to. Tax code comes from the application
                // parameters, not from the account.
                LogIBOperation(Settings.ParametersService.TaxCode(), accountNumber, IBOperation.Accounts);
            }
            return resultAccounts;
        }

        /// <summary>
        /// Both back ends take the same date pair. A null date becomes today, so a call with no
        /// dates asks for today's opening and closing balances. writeLog lets a caller skip the
        /// Accounts log entry. The method returns null when the bank resolves to NotConnected.
        /// </summary>
        public static InternetBank.AccountBalances GetAccountBalances(string accountNumber, DateTime? openingBalanceDate = null, DateTime? closingBalanceDate = null, bool writeLog = true)
        {
            string bankCode = accountNumber.GetBankMainCode();
            if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.OpenBank)
            {
                // Either way the result is copied field by field into the shared AccountBalances
                // type, so callers never see the back end's own model.
                var result = Settings.OpenBankingService.GetAccountBalances(accountNumber, openingBalanceDate ?? DateTime.Today, closingBalanceDate ?? DateTime.Today);
                if (writeLog)
                {
                    LogIBOperation(Settings.ParametersService.TaxCode(), accountNumber, IBOperation.Accounts);
                }
                return new InternetBank.AccountBalances()
                {
                    ClosingBalance = result.ClosingBalance,
                    ClosingExpectedBalance = result.ClosingExpectedBalance,
                    OpeningBalance = result.OpeningBalance,
                    OpeningExpectedBalance = result.OpeningExpectedBalance
                };
            }
            else if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.InternetBank)
            {
                var result = Settings.InternetBankService.GetAccountBalances(accountNumber, openingBalanceDate ?? DateTime.Today, closingBalanceDate ?? DateTime.Today);
                if (writeLog)
                {
                    LogIBOperation(Settings.ParametersService.TaxCode(), accountNumber, IBOperation.Accounts);
                }
                return new InternetBank.AccountBalances()
                {
                    ClosingBalance = result.ClosingBalance,
                    ClosingExpectedBalance = result.ClosingExpectedBalance,
                    OpeningBalance = result.OpeningBalance,
                    OpeningExpectedBalance = result.OpeningExpectedBalance
                };
            }
            return null;
        }

        /// <summary>
        /// Splits the accounts by back end first. Accounts whose bank is NotConnected are left out
        /// without any error. Open-banking rows come first in the result, followed by internet-bank
        /// rows. Revaluation rows, marked with the operation type "RVL", are removed unless
        /// alsoRevaluationType is set. ibOpType only changes the operation code that gets logged.
        /// </summary>
        public static List<InternetBank.InternetBankTransaction> GetTransactions(DateOnly startDate, DateOnly endDate, List<string> accountNumbers, DebitCreditSE debitCredit = null, IBOperation ibOpType = IBOperation.Transactions, bool alsoRevaluationType = false)
        {
            List<InternetBank.InternetBankTransaction> result = new List<InternetBank.InternetBankTransaction>();
            List<string> openBankingAccounts = new List<string>();
            List<string> internetBankAccounts = new List<string>();
            foreach (string accountNumber in accountNumbers)
            {
                var bankCode = accountNumber.GetBankMainCode();
                var connectionMode = GetBankConnectionMode(bankCode);
                if (connectionMode == IBConnectionModesSE.OpenBank)
                {
                    openBankingAccounts.Add(accountNumber);
                }
                else if (connectionMode == IBConnectionModesSE.InternetBank)
                {
                    internetBankAccounts.Add(accountNumber);
                }
            }
            // The filter is shared by both back ends. null means all transactions, a value equal
            // to Debit means debits only, and any other non-null value means credits only.
            OnlineBanking.Common.Enums.TransactionFilterOption transactionFilterType = OnlineBanking.Common.Enums.TransactionFilterOption.All;
            if (debitCredit != null)
            {
                transactionFilterType = debitCredit.Value == DebitCreditSE.Debit ? OnlineBanking.Common.Enums.TransactionFilterOption.OnlyDebits : OnlineBanking.Common.Enums.TransactionFilterOption.OnlyCredits;
            }
            foreach (string accountNumber in openBankingAccounts)
            {
                // The open-banking service is called once per account, and each account's rows are
                // then tagged with that account number.
                List<OpenBanking.Api.Common.AccountTransaction> transactions = Settings.OpenBankingService.GetTransactions(startDate.ToDateTime(), endDate.ToDateTime(), accountNumber, transactionFilterType);
                if (!alsoRevaluationType)
                {
                    transactions = transactions.Where(t => t.OperationType != "RVL").ToList();
                }
                // Debit and credit are crossed on purpose: the result's debit amounts come from
                // the source's credit fields and its credit amounts from the source's debit
                // fields. Changing this mapping flips the side of every open-banking amount seen
                // by consumers. Amount fields without a currency suffix take the source's AMD
                // amounts.
                result.AddRange(transactions.Select(t => new InternetBank.InternetBankTransaction()
                {
                    Account = accountNumber,
                    CreationDate = t.CreationDate,
                    OperationDate = t.OperationDate,
                    DebitAmountCur = t.CreditAmount,
                    DebitAmount = t.CreditAmountAMD,
                    CreditAmountCur = t.DebitAmount,
                    CreditAmount = t.DebitAmountAMD,
                    Currency = t.Currency,
                    OperationType = t.OperationType,
                    Comment = t.Comment,
                    CorrespondentAccount = t.CorrespondentAccount,
                    CorrespondentName = t.CorrespondentName,
                    DocumentNumber = t.DocumentNumber,
                    TransactionID = t.TransactionId,
                    TransactionShortID = t.TransactionId.Substring(0, t.TransactionId.Length - 2),
                    DocumentID = t.DocumentId,
                }));
                LogIBOperation(Settings.ParametersService.TaxCode(), accountNumber, ibOpType);
            }
            // One call covers all internet-bank accounts and already returns the shared
            // transaction type, so no mapping is needed. The call is made even when the list is
            // empty.
            List<InternetBank.InternetBankTransaction> internetBankTransactions = Settings.InternetBankService.GetTransactions(startDate.ToDateTime(), endDate.ToDateTime(), internetBankAccounts, transactionFilterType);
            if (!alsoRevaluationType)
            {
                internetBankTransactions = internetBankTransactions.Where(t => t.OperationType != "RVL").ToList();
            }
            result.AddRange(internetBankTransactions);
            // Logged only after the single batch call succeeds: one entry per account, with the
            // caller's operation code.
            foreach (var accountNumber in internetBankAccounts)
            {
                LogIBOperation(Settings.ParametersService.TaxCode(), accountNumber, ibOpType);
            }
            return result;
        }

        /// <summary>
        /// Reads a bank's deposits through the bank's own back end, by bank code. Open-banking
        /// deposits need a second call for online details such as maturity date, rate and accrued
        /// interest. Both branches fill OutstandingPrincipal from OriginalPrincipal. An empty list
        /// is returned when the bank is NotConnected.
        /// </summary>
        public static List<InternetBank.DepositRow> GetDeposits(string bankCode)
        {
            List<InternetBank.DepositRow> result = new List<InternetBank.DepositRow>();
            if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.OpenBank)
            {
                List<OpenBanking.Api.Common.Deposit> deposits = Settings.OpenBankingService.GetDeposits(bankCode);
                // The detail request sends the ids of every deposit from the first call. Each row
                // below looks its id up in depositsDetails.Contracts.
                var depositsDetails = Settings.OpenBankingService.GetDepositsOnlineDataList(bankCode, deposits.Select(d => d.Id).ToList());

                result.AddRange(deposits.Select(p => new InternetBank.DepositRow()
                {
                    DisplayContract = p.ContractNumber,
                    DisplayCategory = p.DisplayCategory,
                    Currency = p.Currency,
                    OriginalDate = p.OriginalDate.ToDateOnly(),
                    MaturityDate = depositsDetails.Contracts.FirstOrDefault(c => c.Id == p.Id).MaturityDate.ToDateOnly(),
                    OriginalPrincipal = p.OriginalPrincipal,
                    InterestRate = depositsDetails.Contracts.FirstOrDefault(c => c.Id == p.Id).InterestRate,
                    OutstandingPrincipal = p.OriginalPrincipal,
                    CalculatedInterest = depositsDetails.Contracts.FirstOrDefault(c => c.Id == p.Id).CalculatedInterest,
                    ClosingDate = p.ClosingDate.ToDateOnly(),
                    IsReplenishable = p.IsReplenishable,
                    IsCapitalizable = p.IsCapitalizable,
                    IsExtendable = p.IsExtendable,
                    PayPeriodName = Decode.InterestPayPeriod(p.PayPeriod),
                }));
                // A bank code is passed where LogIBOperation expects an account. The log keeps
                // only its first three characters as the bank code.
                LogIBOperation(Settings.ParametersService.TaxCode(), bankCode, IBOperation.Deposits);
            }
            else if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.InternetBank)
            {
                List<QuataVik.InternetBank.Web.API.Common.Models.Deposit> deposits = Settings.InternetBankService.GetDeposits(bankCode);
                result.AddRange(deposits.Select(p => new InternetBank.DepositRow()
                {
                    DisplayContract = p.DisplayContract,
                    DisplayCategory = p.DisplayCategory,
                    Currency = p.Currency,
                    OriginalDate = p.OriginalDate.ToDateOnly(),
                    MaturityDate = p.MaturityDate.ToDateOnly(),
                    OriginalPrincipal = p.OriginalPrincipal,
                    InterestRate = p.InterestRate,
                    OutstandingPrincipal = p.OriginalPrincipal,
                    CalculatedInterest = p.CalculatedInterest,
                    ClosingDate = p.ClosingDate.ToDateOnly(),
                    IsReplenishable = p.IsReplenishable,
                    IsCapitalizable = p.IsCapitalizable,
                    IsExtendable = p.IsExtendable,
                    PayPeriodName = Decode.InterestPayPeriod(p.PayPeriod),
                }));
                LogIBOperation(Settings.ParametersService.TaxCode(), bankCode, IBOperation.Deposits);
            }
            return result;
        }

        /// <summary>
        /// Same two-call shape as GetDeposits. Open-banking credit code, maturity, rate,
        /// outstanding principal and interest all come from the online details, matched by contract
        /// id. Every credit id must therefore appear in creditsDetails.Contracts, or the field
        /// lookups throw.
        /// </summary>
        public static List<InternetBank.CreditRow> GetCredits(string bankCode)
        {
            List<InternetBank.CreditRow> result = new List<InternetBank.CreditRow>();
            if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.OpenBank)
            {
                List<OpenBanking.Api.Common.Credit> credits = Settings.OpenBankingService.GetCredits(bankCode);
                var creditsDetails = Settings.OpenBankingService.GetCreditsOnlineDataList(bankCode, credits.Select(d => d.Id).ToList());
                result.AddRange(credits.Select(p => new InternetBank.CreditRow()
                {
                    DisplayContract = p.ContractNumber,
                    CreditCode = creditsDetails.Contracts.FirstOrDefault(c => c.Id == p.Id).CreditCode,
                    DisplayCategory = p.DisplayCategory,
                    OriginalDate = p.OriginalDate.ToDateOnly(),
                    MaturityDate = creditsDetails.Contracts.FirstOrDefault(c => c.Id == p.Id).MaturityDate.ToDateOnly(),
                    OriginalPrincipal = p.OriginalPrincipal,
                    Currency = p.Currency,
                    InterestRate = creditsDetails.Contracts.FirstOrDefault(c => c.Id == p.Id).InterestRate,
                    OutstandingPrincipal = creditsDetails.Contracts.FirstOrDefault(c => c.Id == p.Id).OutstandingPrincipal,
                    CalculatedInterest = creditsDetails.Contracts.FirstOrDefault(c => c.Id == p.Id).CalculatedInterest,
                }));
                LogIBOperation(Settings.ParametersService.TaxCode(), bankCode, IBOperation.Credits);
            }
            else if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.InternetBank)
            {
                List<QuataVik.InternetBank.Web.API.Common.Models.Credit> credits = Settings.InternetBankService.GetCredits(bankCode);
                result.AddRange(credits.Select(p => new InternetBank.CreditRow()
                {
                    DisplayContract = p.DisplayContract,
                    CreditCode = p.CreditCode,
                    DisplayCategory = p.DisplayCategory,
                    OriginalDate = p.OriginalDate.ToDateOnly(),
                    MaturityDate = p.MaturityDate.ToDateOnly(),
                    OriginalPrincipal = p.OriginalPrincipal,
                    Currency = p.Currency,
                    InterestRate = p.InterestRate,
                    OutstandingPrincipal = p.OutstandingPrincipal,
                    CalculatedInterest = p.CalculatedInterest,
                }));
                LogIBOperation(Settings.ParametersService.TaxCode(), bankCode, IBOperation.Credits);
            }
            return result;
        }

        /// <summary>
        /// Cards need only one call per back end. Validity dates are turned into DateOnly, and the
        /// internet-bank branch copies each field into the same CardRow shape.
        /// </summary>
        public static List<InternetBank.CardRow> GetCards(string bankCode)
        {
            List<InternetBank.CardRow> result = new List<InternetBank.CardRow>();
            if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.OpenBank)
            {
                List<OpenBanking.Api.Common.Card> cards = Settings.OpenBankingService.GetCards(bankCode);
                result.AddRange(cards.Select(p => new InternetBank.CardRow()
                {
                    DisplayCardNumber = p.DisplayNumber,
                    DisplayAccountNumber = p.AccountNumber,
                    Currency = p.Currency,
                    DisplayCardType = p.DisplayType,
                    Name = p.Name,
                    EMail = p.Email,
                    FromDate = p.ValidFrom.ToDateOnly(),
                    ToDate = p.ValidThru.ToDateOnly(),
                    Note = p.Note,
                    MainCardNumber = p.DisplayMainCardNumber,
                    AccountBalance = p.AccountBalance,
                    ExpectedBalance = p.AccountExpectedBalance,
                }));

                LogIBOperation(Settings.ParametersService.TaxCode(), bankCode, IBOperation.Cards);
            }
            else if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.InternetBank)
            {
                List<QuataVik.InternetBank.Web.API.Common.Models.Card> cards = Settings.InternetBankService.GetCards(bankCode);
                result.AddRange(cards.Select(p => new InternetBank.CardRow()
                {
                    DisplayCardNumber = p.DisplayCardNumber,
                    DisplayAccountNumber = p.DisplayAccountNumber,
                    Currency = p.Currency,
                    DisplayCardType = p.DisplayCardType,
                    Name = p.Name,
                    EMail = p.EMail,
                    FromDate = p.FromDate.ToDateOnly(),
                    ToDate = p.ToDate.ToDateOnly(),
                    Note = p.Note,
                    MainCardNumber = p.MainCardNumber,
                    AccountBalance = p.AccountBalance,
                    ExpectedBalance = p.ExpectedBalance,
                }));

                LogIBOperation(Settings.ParametersService.TaxCode(), bankCode, IBOperation.Cards);
            }
            return result;
        }

        /// <summary>
        /// Bonds follow the deposits pattern. In the open-banking branch, maturity, rate,
        /// outstanding principal and interest come from the per-contract online details, so each
        /// bond id must be present in bondsDetails.Contracts.
        /// </summary>
        public static List<InternetBank.BondRow> GetBonds(string bankCode)
        {
            List<InternetBank.BondRow> result = new List<InternetBank.BondRow>();
            if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.OpenBank)
            {
                List<OpenBanking.Api.Common.Bond> bonds = Settings.OpenBankingService.GetBonds(bankCode);
                var bondsDetails = Settings.OpenBankingService.GetBondsOnlineDataList(bankCode, bonds.Select(d => d.Id).ToList());
                result.AddRange(bonds.Select(p => new InternetBank.BondRow()
                {
                    Isin = p.Isin,
                    DisplayContract = p.ContractNumber,
                    OriginalDate = p.OriginalDate.ToDateOnly(),
                    MaturityDate = bondsDetails.Contracts.FirstOrDefault(c => c.Id == p.Id).MaturityDate.ToDateOnly(),
                    Currency = p.Currency,
                    InterestRate = bondsDetails.Contracts.FirstOrDefault(c => c.Id == p.Id).InterestRate,
                    ClosingDate = p.ClosingDate.ToDateOnly(),
                    OutstandingPrincipal = bondsDetails.Contracts.FirstOrDefault(c => c.Id == p.Id).OutstandingPrincipal,
                    CalculatedInterest = bondsDetails.Contracts.FirstOrDefault(c => c.Id == p.Id).CalculatedInterest,
                }));

                LogIBOperation(Settings.ParametersService.TaxCode(), bankCode, IBOperation.Bonds);
            }
            else if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.InternetBank)
            {
                List<QuataVik.InternetBank.Web.API.Common.Models.Bond> bonds = Settings.InternetBankService.GetBonds(bankCode);
                result.AddRange(bonds.Select(p => new InternetBank.BondRow()
                {
                    Isin = p.Isin,
                    DisplayContract = p.DisplayContract,
                    OriginalDate = p.OriginalDate.ToDateOnly(),
                    MaturityDate = p.MaturityDate.ToDateOnly(),
                    Currency = p.Currency,
                    InterestRate = p.InterestRate,
                    ClosingDate = p.ClosingDate.ToDateOnly(),
                    OutstandingPrincipal = p.OutstandingPrincipal,
                    CalculatedInterest = p.CalculatedInterest,
                }));

                LogIBOperation(Settings.ParametersService.TaxCode(), bankCode, IBOperation.Bonds);
            }
            return result;
        }

        /// <summary>
        /// Purchased securities come from a single call per back end. Both models share field
        /// names, so the two mappings are identical except for the source type.
        /// </summary>
        public static List<InternetBank.PurchasedSecurityRow> GetPurchasedSecurities(string bankCode)
        {
            List<InternetBank.PurchasedSecurityRow> result = new List<InternetBank.PurchasedSecurityRow>();
            if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.OpenBank)
            {
                List<OpenBanking.Api.Common.PurchasedSecurity> bonds = Settings.OpenBankingService.GetPurchasedSecurities(bankCode);
                result.AddRange(bonds.Select(p => new InternetBank.PurchasedSecurityRow()
                {
                    ContractNumber = p.ContractNumber,
                    IssuanceNumber = p.IssuanceNumber,
                    Type = p.Type,
                    Currency = p.Currency,
                    InterestRate = p.InterestRate,
                    NominalValue = p.NominalValue,
                    FreePartAmount = p.FreePartAmount,
                    Count = p.Count,
                    PledgedPartAmount = p.PledgedPartAmount,
                    IssueDate = p.IssueDate.ToDateOnly(),
                    PurchaseDate = p.PurchaseDate.ToDateOnly(),
                    MaturityDate = p.MaturityDate.ToDateOnly(),
                    PayPeriodName = Decode.InterestPayPeriod(p.PayPeriod),
                }));

                LogIBOperation(Settings.ParametersService.TaxCode(), bankCode, IBOperation.PurchasedSecurities);
            }
            else if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.InternetBank)
            {
                List<QuataVik.InternetBank.Web.API.Common.Models.PurchasedSecurity> bonds = Settings.InternetBankService.GetPurchasedSecurities(bankCode);
                result.AddRange(bonds.Select(p => new InternetBank.PurchasedSecurityRow()
                {
                    ContractNumber = p.ContractNumber,
                    IssuanceNumber = p.IssuanceNumber,
                    Type = p.Type,
                    Currency = p.Currency,
                    InterestRate = p.InterestRate,
                    NominalValue = p.NominalValue,
                    FreePartAmount = p.FreePartAmount,
                    Count = p.Count,
                    PledgedPartAmount = p.PledgedPartAmount,
                    IssueDate = p.IssueDate.ToDateOnly(),
                    PurchaseDate = p.PurchaseDate.ToDateOnly(),
                    MaturityDate = p.MaturityDate.ToDateOnly(),
                    PayPeriodName = Decode.InterestPayPeriod(p.PayPeriod),
                }));

                LogIBOperation(Settings.ParametersService.TaxCode(), bankCode, IBOperation.PurchasedSecurities);
            }
            return result;
        }

        /// <summary>
        /// The date range is passed straight to the back end. Open-banking documents name their
        /// number Number, and the internet bank names it DocNum; both end up in DocNum.
        /// </summary>
        public static List<InternetBank.ApplicationRow> GetApplications(string bankCode, DateOnly startDate, DateOnly endDate)
        {
            List<InternetBank.ApplicationRow> result = new List<InternetBank.ApplicationRow>();
            if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.OpenBank)
            {
                List<OpenBanking.Api.Common.DocumentListItem> applications = Settings.OpenBankingService.GetApplications(bankCode, startDate.ToDateTime(), endDate.ToDateTime());
                result.AddRange(applications.Select(a => new InternetBank.ApplicationRow()
                {
                    Date = a.Date.ToDateOnly(),
                    DocNum = a.Number,
                    DisplayType = a.DisplayType,
                    Details = a.Details,
                    DisplayState = a.DisplayState,
                    Comments = a.Comments,
                    FirstSignature = a.AreFirstSignaturesCompleted,
                    SecondSignature = a.AreSecondSignaturesCompleted,
                }));

                LogIBOperation(Settings.ParametersService.TaxCode(), bankCode, IBOperation.Applications);
            }
            else if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.InternetBank)
            {
                List<QuataVik.InternetBank.Web.API.Common.Models.Application> applications = Settings.InternetBankService.GetApplications(bankCode, startDate.ToDateTime(), endDate.ToDateTime());
                result.AddRange(applications.Select(a => new InternetBank.ApplicationRow()
                {
                    Date = a.Date.ToDateOnly(),
                    DocNum = a.DocNum,
                    DisplayType = a.DisplayType,
                    Details = a.Details,
                    DisplayState = a.DisplayState,
                    Comments = a.Comments,
                    FirstSignature = a.AreFirstSignaturesCompleted,
                    SecondSignature = a.AreSecondSignaturesCompleted,
                }));

                LogIBOperation(Settings.ParametersService.TaxCode(), bankCode, IBOperation.Applications);
            }
            return result;
        }

        /// <summary>
        /// Returns the merchant transactions for one account over a date range, mapped into
        /// MerchantTransactionRow.
        /// </summary>
        public static List<InternetBank.MerchantTransactionRow> GetMerchantTransactions(DateOnly startDate, DateOnly endDate, string accountNumber)
        {
            List<InternetBank.MerchantTransactionRow> result = new List<InternetBank.MerchantTransactionRow>();
            string bankCode = accountNumber.GetBankMainCode();
            if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.OpenBank)
            {
                List<OpenBanking.Api.Common.MerchantTransaction> transactions = Settings.OpenBankingService.GetMerchantTransactions(startDate.ToDateTime(), endDate.ToDateTime(), accountNumber);
                result.AddRange(transactions.Select(t => new InternetBank.MerchantTransactionRow()
                {
                    OperationDate = t.OperationDate.ToDateOnly(),
                    TransactionDate = DateTime.TryParse(t.TransactionDate, out DateTime tDate) ? tDate : null,
                    TransactionType = t.TransactionDirection,
                    Currency = t.Currency,
                    Amount = t.Amount,
                    MerchantFee = t.MerchantFee,
                    AmountWithoutMerchantFee = t.AmountWithoutMerchantFee,
                    MerchantName = t.MerchantName,
                    CardNumber = t.CardNumber,
                    CardTypeName = t.CardTypeName,
                    CardBelongingName = t.CardBelongingName,
                    TokenPan = t.TokenPan,
                    RRN = t.TransactionReferenceNumber,
                    TerminalId = t.TerminalId,
                    AuthorizationCode = t.AuthorizationCode,
                }));

                LogIBOperation(Settings.ParametersService.TaxCode(), accountNumber, IBOperation.MerchantTransactions);
            }
            else if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.InternetBank)
            {
                // The internet-bank service already returns MerchantTransactionRow objects, so its
                // list replaces the empty result instead of being appended to it.
                result = Settings.InternetBankService.GetMerchantTransactions(startDate.ToDateTime(), endDate.ToDateTime(), accountNumber);

                LogIBOperation(Settings.ParametersService.TaxCode(), accountNumber, IBOperation.MerchantTransactions);
            }
            return result;
        }

        /// <summary>
        /// Starts from an empty RateRow, so a NotConnected bank gets an empty object, not null.
        /// This method writes no log entry.
        /// </summary>
        public static InternetBank.RateRow GetRate(string bankCode, string currency1, string currency2)
        {
            InternetBank.RateRow result = new();
            if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.OpenBank)
            {
                OpenBanking.Api.Common.Rate clientRate = Settings.OpenBankingService.GetClientRate(bankCode, currency1, currency2);
                result = new InternetBank.RateRow()
                {
                    Currency1 = clientRate.Currency1,
                    Currency2 = clientRate.Currency2,
                    AmountCurrency = clientRate.AmountCurrency,
                    RateFor = clientRate.RateFor,
                    RateLabel = clientRate.RateLabel,
                    RateValue = clientRate.RateValue,
                };
            }
            else if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.InternetBank)
            {
                QuataVik.InternetBank.Web.API.Common.Models.ClientRate clientRate = Settings.InternetBankService.GetClientRate(bankCode, currency1, currency2);
                result = new InternetBank.RateRow()
                {
                    Currency1 = clientRate.Currency1,
                    Currency2 = clientRate.Currency2,
                    AmountCurrency = clientRate.AmountCurrency,
                    RateFor = clientRate.RateFor,
                    RateLabel = clientRate.RateLabel,
                    RateValue = clientRate.OfferedRateValue,
                };
            }
            return result;
        }

        /// <summary>
        /// Returns null when the bank is NotConnected. This method writes no log entry. Overdraft
        /// details are copied only when the source has them; otherwise OverdraftInfo stays null.
        /// </summary>
        public static InternetBank.AccountDetails GetAccountDetails(string accountNumber)
        {
            string bankCode = accountNumber.GetBankMainCode();
            if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.OpenBank)
            {
                OpenBanking.Api.Common.Account accountInfo = Settings.OpenBankingService.GetAccount(accountNumber);
                return new InternetBank.AccountDetails()
                {
                    AccessLevel = InternetBank.Converter.Convert(accountInfo.AccessLevels),
                    AccountNumber = accountInfo.Number,
                    Currency = accountInfo.Currency,
                    Balance = accountInfo.CurrentBalance ?? 0,
                    DisplayAccountNumber = accountInfo.Number,
                    Id = accountInfo.Id,
                    InterestRate = accountInfo.InterestRate,
                    IsGoalAccount = accountInfo.IsGoalAccount,
                    Name = accountInfo.Name,
                    Note = accountInfo.Note,
                    ExpectedBalance = accountInfo.ExpectedBalance,
                    DisplayType = accountInfo.DisplayType,
                    GoalAmount = accountInfo.GoalAmount,
                    Links = null,
                    Type = InternetBank.Converter.Convert(accountInfo.Type),
                    OverdraftInfo = accountInfo.OverdraftInfo != null ? new AccountOverdraftInfo()
                    {
                        ContractAmount = accountInfo.OverdraftInfo.ContractAmount,
                        DebtAmount = accountInfo.OverdraftInfo.DebtAmount,
                        DebtDate = accountInfo.OverdraftInfo.DebtDate,
                        DebtInterestAmount = accountInfo.OverdraftInfo.DebtInterestAmount,
                        RepaymentDate = accountInfo.OverdraftInfo.RepaymentDate,
                        SigningDate = accountInfo.OverdraftInfo.SigningDate,
                        UsedAmount = accountInfo.OverdraftInfo.UsedAmount
                    } : null,
                };
            }
            else if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.InternetBank)
            {
                QuataVik.InternetBank.Web.API.Common.Models.AccountDetails accountInfo = Settings.InternetBankService.GetAccountDetails(accountNumber);
                return new InternetBank.AccountDetails()
                {
                    AccessLevel = InternetBank.Converter.Convert(accountInfo.AccessLevel),
                    AccountNumber = accountInfo.AccountNumber,
                    Currency = accountInfo.Currency,
                    Balance = accountInfo.Balance,
                    DisplayAccountNumber = accountInfo.DisplayAccountNumber,
                    Id = accountInfo.Id,
                    InterestRate = accountInfo.InterestRate,
                    IsGoalAccount = accountInfo.IsGoalAccount,
                    Name = accountInfo.Name,
                    Note = accountInfo.Note,
                    ExpectedBalance = accountInfo.ExpectedBalance,
                    DisplayType = accountInfo.DisplayType,
                    GoalAmount = accountInfo.GoalAmount,
                    Links = accountInfo.Links.Select(l => new InternetBank.Link(l.Rel, l.HRef)).ToList(),
                    Type = InternetBank.Converter.Convert(accountInfo.Type),
                    OverdraftInfo = accountInfo.OverdraftInfo != null ? new AccountOverdraftInfo()
                    {
                        ContractAmount = accountInfo.OverdraftInfo.ContractAmount,
                        DebtAmount = accountInfo.OverdraftInfo.DebtAmount,
                        DebtDate = accountInfo.OverdraftInfo.DebtDate,
                        DebtInterestAmount = accountInfo.OverdraftInfo.DebtInterestAmount,
                        RepaymentDate = accountInfo.OverdraftInfo.RepaymentDate,
                        SigningDate = accountInfo.OverdraftInfo.SigningDate,
                        UsedAmount = accountInfo.OverdraftInfo.UsedAmount
                    } : null,
                };
            }
            return null;
        }

        /// <summary>
        /// Payment lists for one account and date range. StateWithText receives DisplayState in
        /// both branches. The internet-bank branch also fills CreatedByAdmin, DocIdString, Template
        /// and links, which open banking does not provide.
        /// </summary>
        public static List<InternetBank.PaymentRow> GetPayments(DateOnly startDate, DateOnly endDate, string accountNumber)
        {
            string bankCode = accountNumber.GetBankMainCode();
            List<InternetBank.PaymentRow> result = new List<InternetBank.PaymentRow>();
            if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.OpenBank)
            {
                List<OpenBanking.Api.Common.DocumentListItem> payments = Settings.OpenBankingService.GetPayments(startDate.ToDateTime(), endDate.ToDateTime(), accountNumber);
                result.AddRange(payments.Select(p => new InternetBank.PaymentRow()
                {
                    Amount = p.Amount.Value,
                    CanBeSigned = p.CanBeSigned,
                    Comments = p.Comments,
                    Currency = p.Currency,
                    Date = p.Date.ToDateOnly(),
                    Details = p.Details,
                    DisplayState = p.DisplayState,
                    DisplaySubState = p.DisplaySubState,
                    StateWithText = p.DisplayState,
                    DisplayType = p.DisplayType,
                    DocId = p.Id,
                    DocNum = p.Number,
                    PayerAccOrCard = p.PayerAccountOrCard,
                    Receiver = p.Receiver,
                    ReceiverAccOrCard = p.ReceiverId,
                    State = Convert.ToByte(p.State),
                    Type = p.Type,
                    TimeStamp = p.Version,
                    UtilityCode = p.UtilityCode,
                    Links = null
                }));

                LogIBOperation(Settings.ParametersService.TaxCode(), accountNumber, IBOperation.Payments);
            }
            else if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.InternetBank)
            {
                List<QuataVik.InternetBank.Web.API.Common.Models.Payment> payments = Settings.InternetBankService.GetPayments(startDate.ToDateTime(), endDate.ToDateTime(), accountNumber);
                result.AddRange(payments.Select(p => new InternetBank.PaymentRow()
                {
                    Amount = p.Amount,
                    CanBeSigned = p.CanBeSigned,
                    Comments = p.Comments,
                    CreatedByAdmin = p.CreatedByAdmin,
                    Currency = p.Currency,
                    Date = p.Date.ToDateOnly(),
                    Details = p.Details,
                    DisplayState = p.DisplayState,
                    DisplaySubState = p.DisplaySubState,
                    StateWithText = p.DisplayState,
                    DisplayType = p.DisplayType,
                    DocId = p.DocId,
                    DocIdString = p.DocIdString,
                    DocNum = p.DocNum,
                    PayerAccOrCard = p.PayerAccOrCard,
                    Receiver = p.Receiver,
                    ReceiverAccOrCard = p.ReceiverAccOrCard,
                    State = Convert.ToByte(p.State),
                    Template = p.Template,
                    TimeStamp = p.TimeStamp,
                    Type = p.Type,
                    UtilityCode = p.UtilityCode,
                    Links = p.Links.Select(l => new InternetBank.Link(l.Rel, l.HRef)).ToList()
                }));
                LogIBOperation(Settings.ParametersService.TaxCode(), accountNumber, IBOperation.Payments);
            }
            return result;
        }

        /// <summary>
        /// Reads imported transaction data from the application's own API client rather than from a
        /// bank. No connection mode is checked and nothing is logged.
        /// </summary>
        public static List<ImportedIBTransactionsData> GetImportedIBTransactionsData(DateOnly startDate, DateOnly endDate, List<string> accountNumbers)
        {
            return Settings.CreateApiClient().InternetBank.GetImportedIBTransactionsData(startDate, endDate, accountNumbers);
        }

        /// <summary>
        /// Sends a batch of payment orders. Bank codes of all payments, NotConnected ones included,
        /// are logged in to first, so a NotConnected bank throws before anything is sent. A failed
        /// login returns an empty list without adding any report error. Internet-bank payments are
        /// sent before open-banking ones. Each failure is recorded in repViewer and the loop goes
        /// on. The result holds the DocIds that were created, in send order.
        /// </summary>
        public static List<Guid> ExportPaymentsToInternetBank(List<IBPayment> payOrdersList, EnumerateErrorsReportViewer repViewer, IBOperation ibOperationType)
        {
            List<Guid> exportedPaymentIds = new List<Guid>();
            List<IBPayment> internetBankPayments = [];
            List<IBPayment> openBankingPayments = [];
            HashSet<string> bankCodes = [];
            foreach (var payment in payOrdersList)
            {
                string bankCode = payment.PayerAcc.GetBankMainCode();
                bankCodes.Add(bankCode);
                if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.OpenBank)
                {
                    openBankingPayments.Add(payment);
                }
                else if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.InternetBank)
                {
                    internetBankPayments.Add(payment);
                }
            }
            if (EnsureLoggedIn(bankCodes))
            {
                foreach (var p in internetBankPayments)
                {
                    try
                    {
                        Settings.InternetBankService.CreatePayment(p);
                        exportedPaymentIds.Add(p.DocId);
                    }
                    catch (Exception ex)
                    {
                        // InvisibleException failures are left out of the report, but the payment
                        // still counts as not exported.
                        if (ex is not InvisibleException)
                        {
                            string exMessage = ex.Message;
                            if (ex is QuataVik.InternetBank.APIClient.Core.ApiException apiEx)
                            {
                                // Validation errors from the internet-bank client are expanded
                                // into a numbered list of field errors; any other exception keeps
                                // its own message.
                                exMessage = GetIBApiExceptionMsg(apiEx);
                            }
                            // The header names the document by its localized type caption, number
                            // and date, so the user can tell which payment in the batch failed.
                            string exMessageHeader = string.Format(Resources.DocDescrWithDate, SmartEnumHelper.GetSmartEnumRowCaption(typeof(DocumentTypeSE), p.DocType.ToString()), p.DocNum, p.Date.FormatDDMMYYYY());
                            repViewer.AddError(exMessageHeader + "\r\n" + exMessage, p.DocId);
                        }
                    }
                    // Logged after every attempt, success or failure. The payer's tax code and
                    // account are used instead of the application's tax code.
                    LogIBOperation(p.PayerTaxCode, p.PayerAcc, ibOperationType);
                }


                // Open-banking payments use the same loop, but their errors are turned into text
                // with GetOBApiExceptionMsg.
                if (openBankingPayments.Count > 0)
                {
                    foreach (var p in openBankingPayments)
                    {
                        try
                        {
                            Settings.OpenBankingService.CreatePayment(p);
                            exportedPaymentIds.Add(p.DocId);
                        }
                        catch (Exception ex)
                        {
                            if (ex is not InvisibleException)
                            {
                                string exMessage = ex.Message;
                                if (ex is OpenBanking.Api.Client.Core.ApiException apiEx)
                                {
                                    exMessage = GetOBApiExceptionMsg(apiEx);
                                }
                                string exMessageHeader = string.Format(Resources.DocDescrWithDate, SmartEnumHelper.GetSmartEnumRowCaption(typeof(DocumentTypeSE), p.DocType.ToString()), p.DocNum, p.Date.FormatDDMMYYYY());
                                repViewer.AddError(exMessageHeader + "\r\n" + exMessage, p.DocId);
                            }
                        }
                        LogIBOperation(p.PayerTaxCode, p.PayerAcc, ibOperationType);
                    }
                }



            }
            return exportedPaymentIds;
        }

        /// <summary>
        /// Single-payment version of the export. The back end is chosen before login, and anything
        /// not OpenBank takes the internet-bank branch; NotConnected never gets that far because
        /// EnsureLoggedIn throws for it. Failures are rethrown as ASException with a document
        /// header, so the log call is skipped for them. Guid.Empty comes back when login fails or
        /// an InvisibleException is swallowed.
        /// </summary>
        public static Guid ExportPaymentToInternetBank(IBPayment payOrder, IBOperation ibOperationType)
        {
            Guid exportedPaymentId = Guid.Empty;
            bool isOBPayment = false;
            HashSet<string> bankCodes = [];
            string bankCode = payOrder.PayerAcc.GetBankMainCode();
            bankCodes.Add(bankCode);
            if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.OpenBank)
            {
                isOBPayment = true;
            }
            if (EnsureLoggedIn(bankCodes))
            {
                if (!isOBPayment)
                {
                    try
                    {
                        Settings.InternetBankService.CreatePayment(payOrder);
                        exportedPaymentId = payOrder.DocId;
                    }
                    catch (Exception ex)
                    {

                        if (ex is not InvisibleException)
                        {
                            string exMessage = ex.Message;
                            if (ex is QuataVik.InternetBank.APIClient.Core.ApiException apiEx)
                            {
                                exMessage = GetIBApiExceptionMsg(apiEx);
                            }
                            string exMessageHeader = string.Format(Resources.DocDescrWithDate, SmartEnumHelper.GetSmartEnumRowCaption(typeof(DocumentTypeSE), payOrder.DocType.ToString()), payOrder.DocNum, payOrder.Date.FormatDDMMYYYY());
                            // Throwing here leaves exportedPaymentId unset and skips the
                            // LogIBOperation call below.
                            throw new ASException(exMessageHeader + "\r\n" + exMessage);
                        }
                    }

                    LogIBOperation(payOrder.PayerTaxCode, payOrder.PayerAcc, ibOperationType);
                }
                else
                {
                    try
                    {
                        Settings.OpenBankingService.CreatePayment(payOrder);
                        exportedPaymentId = payOrder.DocId;
                    }
                    catch (Exception ex)
                    {
                        if (ex is not InvisibleException)
                        {
                            string exMessage = ex.Message;
                            if (ex is OpenBanking.Api.Client.Core.ApiException apiEx)
                            {
                                exMessage = GetOBApiExceptionMsg(apiEx);
                            }
                            string exMessageHeader = string.Format(Resources.DocDescrWithDate, SmartEnumHelper.GetSmartEnumRowCaption(typeof(DocumentTypeSE), payOrder.DocType.ToString()), payOrder.DocNum, payOrder.Date.FormatDDMMYYYY());
                            throw new ASException(exMessageHeader + "\r\n" + exMessage);
                        }
                    }
                    LogIBOperation(payOrder.PayerTaxCode, payOrder.PayerAcc, ibOperationType);
                }
            }
            return exportedPaymentId;
        }

        /// <summary>
        /// Batch export for payments with multiple rows. Its flow matches
        /// ExportPaymentsToInternetBank, but it calls CreateMultiplePayment. The log entry always
        /// uses CreatePayments, the payment's own TaxCode, and a count equal to the number of rows.
        /// </summary>
        public static List<Guid> ExportWGPaymentsToInternetBank(List<IBWGPayment> wgPayList, EnumerateErrorsReportViewer repViewer)
        {
            List<Guid> exportedPaymentIds = new List<Guid>();
            List<IBWGPayment> internetBankPayments = [];
            List<IBWGPayment> openBankingPayments = [];
            HashSet<string> bankCodes = [];
            foreach (var payment in wgPayList)
            {
                string bankCode = payment.PayerAcc.GetBankMainCode();
                bankCodes.Add(bankCode);
                if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.OpenBank)
                {
                    openBankingPayments.Add(payment);
                }
                else if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.InternetBank)
                {
                    internetBankPayments.Add(payment);
                }
            }
            if (EnsureLoggedIn(bankCodes))
            {
                foreach (var p in internetBankPayments)
                {
                    try
                    {
                        Settings.InternetBankService.CreateMultiplePayment(p);
                        exportedPaymentIds.Add(p.DocId);
                    }
                    catch (Exception ex)
                    {
                        if (ex is not InvisibleException)
                        {
                            string exMessage = ex.Message;
                            if (ex is QuataVik.InternetBank.APIClient.Core.ApiException apiEx)
                            {
                                exMessage = GetIBApiExceptionMsg(apiEx);
                            }
                            string exMessageHeader = string.Format(Resources.DocDescrWithDate, SmartEnumHelper.GetSmartEnumRowCaption(typeof(DocumentTypeSE), p.DocType.ToString()), p.DocNum, p.Date.FormatDDMMYYYY());
                            repViewer.AddError(exMessageHeader + "\r\n" + exMessage, p.DocId);
                        }
                    }
                    // Count is the number of rows, so a document with five rows is logged as five
                    // payments.
                    LogIBOperation(p.TaxCode, p.PayerAcc, IBOperation.CreatePayments, p.Rows.Count());
                }


                if (openBankingPayments.Count > 0)
                {
                    foreach (var p in openBankingPayments)
                    {
                        try
                        {
                            Settings.OpenBankingService.CreateMultiplePayment(p);
                            exportedPaymentIds.Add(p.DocId);
                        }
                        catch (Exception ex)
                        {
                            if (ex is not InvisibleException)
                            {
                                string exMessage = ex.Message;
                                if (ex is OpenBanking.Api.Client.Core.ApiException apiEx)
                                {
                                    exMessage = GetOBApiExceptionMsg(apiEx);
                                }
                                string exMessageHeader = string.Format(Resources.DocDescrWithDate, SmartEnumHelper.GetSmartEnumRowCaption(typeof(DocumentTypeSE), p.DocType.ToString()), p.DocNum, p.Date.FormatDDMMYYYY());
                                repViewer.AddError(exMessageHeader + "\r\n" + exMessage, p.DocId);
                            }
                        }
                        LogIBOperation(p.TaxCode, p.PayerAcc, IBOperation.CreatePayments, p.Rows.Count());
                    }
                }



            }
            return exportedPaymentIds;
        }

        /// <summary>
        /// Creates one currency-conversion document. There is no try/catch, so service exceptions
        /// reach the caller. The list holds at most one DocId. The log entry is written after a
        /// successful login even when the mode branch created nothing.
        /// </summary>
        public static List<Guid> CreateCurrencyConversion(IBCurrConversion currConversion)
        {
            List<Guid> exportedPaymentIds = new List<Guid>();
            HashSet<string> bankCodes = [];
            string bankCode = currConversion.PayerAcc.GetBankMainCode();
            bankCodes.Add(bankCode);
            if (EnsureLoggedIn(bankCodes))
            {
                if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.OpenBank)
                {
                    Settings.OpenBankingService.CreateCurrencyConversion(currConversion);
                    exportedPaymentIds.Add(currConversion.DocId);
                }
                else if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.InternetBank)
                {
                    Settings.InternetBankService.CreateCurrencyConversion(currConversion);
                    exportedPaymentIds.Add(currConversion.DocId);
                }
                LogIBOperation(Settings.ParametersService.TaxCode(), currConversion.PayerAcc, IBOperation.CurrencyConversion);
            }
            return exportedPaymentIds;
        }

        /// <summary>
        /// Single-document version of ExportWGPaymentsToInternetBank. Like
        /// ExportPaymentToInternetBank, it rethrows failures as ASException with a document header,
        /// and it returns Guid.Empty when login fails or an InvisibleException is swallowed.
        /// </summary>
        public static Guid ExportWGPaymentToInternetBank(IBWGPayment wgPay)
        {
            Guid exportedPaymentId = Guid.Empty;
            bool isOBPayment = false;
            HashSet<string> bankCodes = [];
            string bankCode = wgPay.PayerAcc.GetBankMainCode();
            bankCodes.Add(bankCode);
            if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.OpenBank)
            {
                isOBPayment = true;
            }
            if (EnsureLoggedIn(bankCodes))
            {
                if (!isOBPayment)
                {
                    try
                    {
                        Settings.InternetBankService.CreateMultiplePayment(wgPay);
                        exportedPaymentId = wgPay.DocId;
                    }
                    catch (Exception ex)
                    {

                        if (ex is not InvisibleException)
                        {
                            string exMessage = ex.Message;
                            if (ex is QuataVik.InternetBank.APIClient.Core.ApiException apiEx)
                            {
                                exMessage = GetIBApiExceptionMsg(apiEx);
                            }
                            string exMessageHeader = string.Format(Resources.DocDescrWithDate, SmartEnumHelper.GetSmartEnumRowCaption(typeof(DocumentTypeSE), wgPay.DocType.ToString()), wgPay.DocNum, wgPay.Date.FormatDDMMYYYY());
                            throw new ASException(exMessageHeader + "\r\n" + exMessage);
                        }
                    }

                    LogIBOperation(wgPay.TaxCode, wgPay.PayerAcc, IBOperation.CreatePayments, wgPay.Rows.Count());
                }
                else
                {
                    try
                    {
                        Settings.OpenBankingService.CreateMultiplePayment(wgPay);
                        exportedPaymentId = wgPay.DocId;
                    }
                    catch (Exception ex)
                    {
                        if (ex is not InvisibleException)
                        {
                            string exMessage = ex.Message;
                            if (ex is OpenBanking.Api.Client.Core.ApiException apiEx)
                            {
                                exMessage = GetOBApiExceptionMsg(apiEx);
                            }
                            string exMessageHeader = string.Format(Resources.DocDescrWithDate, SmartEnumHelper.GetSmartEnumRowCaption(typeof(DocumentTypeSE), wgPay.DocType.ToString()), wgPay.DocNum, wgPay.Date.FormatDDMMYYYY());
                            throw new ASException(exMessageHeader + "\r\n" + exMessage);
                        }
                    }
                    LogIBOperation(wgPay.TaxCode, wgPay.PayerAcc, IBOperation.CreatePayments, wgPay.Rows.Count());
                }
            }
            return exportedPaymentId;
        }

        /// <summary>
        /// Builds the message for an internet-bank API failure. For a validation exception, each
        /// field error's DecodedMessage is used as a format string, with Field as {0} and Field2 as
        /// {1}. Example: "Invalid" with one error "{0} is empty" on Field "Amount" gives
        /// "Invalid\r\n1. Amount is empty". A DecodedMessage with unbalanced braces makes
        /// string.Format throw FormatException. Other exceptions keep their Message.
        /// </summary>
        public static string GetIBApiExceptionMsg(QuataVik.InternetBank.APIClient.Core.ApiException ex)
        {
            string exMessage = ex.Message;
            if (ex is QuataVik.InternetBank.APIClient.Core.ApiValidationException apiValidationException)
            {
                exMessage = apiValidationException.Error.Message;
                // The loop runs from 0 to Count - 1 inclusive, so each field error is used once
                // and numbering starts at 1.
                for (int i = 0; i <= apiValidationException.Error.FieldErrors.Count - 1; i++)
                {
                    exMessage += $"\r\n{i + 1}. {string.Format(apiValidationException.Error.FieldErrors[i].DecodedMessage.Trim(), apiValidationException.Error.FieldErrors[i].Field, apiValidationException.Error.FieldErrors[i].Field2)}";
                }
            }
            return exMessage;
        }

        /// <summary>
        /// Open-banking version of the same message builder. Besides validation field errors, it
        /// swaps in localized resource texts for unsupported actions and for unauthorized access.
        /// Any other ApiException keeps its own Message.
        /// </summary>
        public static string GetOBApiExceptionMsg(OpenBanking.Api.Client.Core.ApiException ex)
        {
            string exMessage = ex.Message;
            if (ex is OpenBanking.Api.Client.Core.ValidationException apiValidationException)
            {
                exMessage = apiValidationException.Message;
                for (int i = 0; i <= apiValidationException.ValidationResult.FieldErrors.Count - 1; i++)
                {
                    exMessage += $"\r\n{i + 1}. {string.Format(apiValidationException.ValidationResult.FieldErrors[i].DecodedMessage.Trim(), apiValidationException.ValidationResult.FieldErrors[i].Field, apiValidationException.ValidationResult.FieldErrors[i].Field2)}";
                }
            }
            else if (ex is OpenBanking.Api.Client.Core.ActionNotSupportedException)
            {
                exMessage = Resources.ActionNotSupported;
            }
            else if (ex is OpenBanking.Api.Client.Core.UnauthorizedException)
            {
                exMessage = Resources.IBAccessDenied;
            }
            return exMessage;
        }

        /// <summary>
        /// Records a usage entry for an online-banking call with the cloud service. Any exception,
        /// whether from the client, the token or a short account string, is swallowed. A failed log
        /// entry therefore never breaks the banking operation that triggered it; it is just lost.
        /// Tax code, operation and count pass through unchanged.
        /// </summary>
        public static void LogIBOperation(string taxCode, string account, QuataVik.Cloud.Client.PRIVIDEX.IBOperation ibOpType, int count = 1)
        {
            try
            {
                // The client is disposed when the block ends, and a fresh application token is set
                // on it for each call.
                using (var cloudClient = Settings.CloudClient)
                {
                    cloudClient.Token = Settings.GetApplicationToken();
                    var request = new QuataVik.Cloud.Client.PRIVIDEX.IBCallRequest()
                    {
                        TaxCode = taxCode,
                        BankCode = string.IsNullOrWhiteSpace(account) ? "" : account.Substring(0, 3),
                        Op = ibOpType,
                        Count = count
                    };
                    cloudClient.PRIVIDEX.RegisterIBCall(request);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes payment orders to an XML import file instead of sending them. Each document is
        /// validated and serialized. Failed ones are reported and left out of the result, but the
        /// others are still written. If the user cancels the save dialog, the method returns an
        /// empty list and writes and logs nothing. Otherwise every document in payOrders is logged
        /// as exported, including ones that failed validation.
        /// </summary>
        public static List<Guid> ExportToXMLForIBank(List<IBPayment> payOrders, EnumerateErrorsReportViewer repViewer, ExportType exportType)
        {
            List<Guid> result = new List<Guid>();
            var xmlDoc = new System.Xml.XmlDocument();

            var xmlRoot = xmlDoc.CreateElement("As_Import-Export_File");

            System.Xml.XmlElement payOrdersElement;
            System.Xml.XmlElement budgetPayOrdersElement = null;
            // The pass-payment format uses a single PassPay container. The regular format has a
            // PayOrd container and a PayBudg container, and third-party payments go into PayBudg.
            if (exportType == ExportType.InternetBankPassPayXML)
            {
                payOrdersElement = xmlDoc.CreateElement("PassPay");
            }
            else
            {
                payOrdersElement = xmlDoc.CreateElement("PayOrd");
                budgetPayOrdersElement = xmlDoc.CreateElement("PayBudg");
            }

            foreach (IBPayment doc in payOrders)
            {
                try
                {
                    // Validation throws on the first problem. The catch then reports it against
                    // the document's id and moves on to the next document.
                    CheckPaymentForExport(doc);
                    if (exportType == ExportType.InternetBankPassPayXML)
                    {
                        payOrdersElement.AppendChild(SerializeOnePassPay(doc, xmlDoc));
                    }
                    else
                    {
                        if (doc.IsThirdParty)
                        {
                            // Child elements get the same names as their containers, which
                            // produces PayOrd/PayOrd and PayBudg/PayBudg nesting;
                            // SerializeOnePayOrd picks the name by the same IsThirdParty test.
                            budgetPayOrdersElement.AppendChild(SerializeOnePayOrd(doc, xmlDoc));
                        }
                        else
                        {
                            payOrdersElement.AppendChild(SerializeOnePayOrd(doc, xmlDoc));
                        }
                    }

                    result.Add(doc.DocId);
                }

                catch (Exception ex)
                {
                    repViewer.AddError(ex, doc.DocId, true);
                }
            }

            // Containers are added even when empty, so a file always has its section elements,
            // with PayBudg present in the regular format only.
            xmlRoot.AppendChild(payOrdersElement);
            if (exportType != ExportType.InternetBankPassPayXML)
            {
                xmlRoot.AppendChild(budgetPayOrdersElement);
            }
            xmlDoc.AppendChild(xmlRoot);
            string exportFileNamePrefix = exportType == ExportType.InternetBankPassPayXML ? "PassPayOrder_" : "PayOrder_";
            // The default file name is the prefix plus month, day, hour and minute, for example
            // PayOrder_0315_1420.
            string exportFileName = Settings.CommonCoreHelper.GetFileNameFromExportDialog(".xml", "XML Files (.xml)|*.xml", exportFileNamePrefix + DateTime.Now.ToString("MMdd_HHmm"), true);
            if (string.IsNullOrWhiteSpace(exportFileName))
            {
                return new List<Guid>();
            }
            XMLToFile(xmlDoc, exportFileName);

            // Loops over payOrders, not result, so documents that failed validation are logged
            // too.
            foreach (var payment in payOrders)
            {
                LogIBOperation(payment.PayerTaxCode, payment.PayerAcc, IBOperation.ExportPayments);
            }


            return result;
        }

        /// <summary>
        /// Unlike the other document getters, this one logs in first. A failed login or a
        /// NotConnected bank returns null. throwExists is passed to the service unchanged.
        /// </summary>
        public static InternetBank.IBPayment GetPayment(string accountNumber, Guid isn, string receiverAccount, bool throwExists = false)
        {
            IBPayment result = null;
            string bankCode = accountNumber.GetBankMainCode();
            if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.OpenBank)
            {
                if (Settings.OpenBankingService.Login(bankCode))
                {
                    result = Settings.OpenBankingService.GetPayment(accountNumber, isn, receiverAccount, throwExists);
                }
            }
            else if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.InternetBank)
            {
                if (!string.IsNullOrWhiteSpace(Settings.InternetBankService.EnsureLoggedIn(bankCode)))
                {
                    result = Settings.InternetBankService.GetPayment(accountNumber, isn, receiverAccount, throwExists);
                }
            }

            return result;
        }

        /// <summary>
        /// Fetches a multi-row payment by id from the bank's back end without logging in first.
        /// Returns null when the bank is NotConnected.
        /// </summary>
        public static InternetBank.IBWGPayment GetWGPayment(string accountNumber, Guid isn, bool throwExists = false)
        {
            IBWGPayment result = null;
            string bankCode = accountNumber.GetBankMainCode();
            if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.OpenBank)
            {
                result = Settings.OpenBankingService.GetMultiplePayment(accountNumber, isn, throwExists);
            }
            else if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.InternetBank)
            {
                result = Settings.InternetBankService.GetMultiplePayment(accountNumber, isn, throwExists);
            }
            return result;
        }

        /// <summary>
        /// The open-banking service is asked by bank code and the internet-bank service by account
        /// number. Returns null when the bank is NotConnected.
        /// </summary>
        public static InternetBank.IBCurrConversion GetCurrencyConversion(string accountNumber, Guid isn, bool throwExists = false)
        {
            IBCurrConversion result = null;
            string bankCode = accountNumber.GetBankMainCode();
            if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.OpenBank)
            {
                result = Settings.OpenBankingService.GetCurrencyConversion(bankCode, isn, throwExists);
            }
            else if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.InternetBank)
            {
                result = Settings.InternetBankService.GetCurrecnyConversion(accountNumber, isn, throwExists);
            }
            return result;
        }

        /// <summary>
        /// Fetches a card transfer by id. Both back ends are asked by account number, with no login
        /// step and no log entry.
        /// </summary>
        public static InternetBank.IBCardTransfer GetCardTransfer(string accountNumber, Guid isn, bool throwExists = false)
        {
            IBCardTransfer result = null;
            string bankCode = accountNumber.GetBankMainCode();
            if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.OpenBank)
            {
                result = Settings.OpenBankingService.GetCardTransfer(accountNumber, isn, throwExists);
            }
            else if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.InternetBank)
            {
                result = Settings.InternetBankService.GetCardTransfer(accountNumber, isn, throwExists);
            }
            return result;
        }

        /// <summary>
        /// Returns the back end's history rows unchanged, or null when the bank is NotConnected.
        /// </summary>
        public static List<InternetBank.DocumentHistoryRow> GetPaymentHistory(Guid docISN, string accountNumber)
        {
            string bankCode = accountNumber.GetBankMainCode();
            if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.OpenBank)
            {
                return Settings.OpenBankingService.GetPaymentHistory(bankCode, docISN);
            }
            else if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.InternetBank)
            {
                return Settings.InternetBankService.GetPaymentHistory(bankCode, docISN);
            }
            return null;
        }

        /// <summary>
        /// Signing has three steps: get a challenge for the listed payment ids, show the login
        /// dialog in DigiPass-only mode so the user can enter the response, then send the challenge
        /// and the entered security key back to sign. If the dialog is cancelled, nothing is signed
        /// or logged. Any message the back end returns is shown in a message box.
        /// </summary>
        public static void SignPayments(string accountNumber, List<Guid> paymentIds)
        {
            string bankCode = accountNumber.GetBankMainCode();
            if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.OpenBank)
            {
                var signatureRequest = Settings.OpenBankingService.GetSignatureOptions(bankCode, paymentIds);
                IBBankSE ibBank = IBBankSE.FromValue(bankCode);
                InternetBankLoginRequest requestParams = new InternetBankLoginRequest
                {
                    Challenge = signatureRequest.Challenge,
                    Description = signatureRequest.Description,
                    IsOnlyDigiPass = true,
                };
                InternetBankLoginDialog w = new InternetBankLoginDialog(ibBank, requestParams);
                string temp = "";
                // Only a dialog result that converts to true continues. Any other result ends the
                // method without signing.
                if (Convert.ToBoolean(w.ShowDialog()))
                {
                    // The same challenge that was shown in the dialog must be sent back together
                    // with the key, because the signature answers that challenge. Open banking
                    // returns an object, and only its ignored-documents message is kept.
                    temp = Settings.OpenBankingService.SignPayments(bankCode, paymentIds, signatureRequest.Challenge, Convert.ToString(w._securityKey.EditValue)).IgnoredDocumentsMessage;
                    if (!string.IsNullOrWhiteSpace(temp))
                    {
                        MessageBox.Show(temp);
                    }
                    LogIBOperation(Settings.ParametersService.TaxCode(), accountNumber, IBOperation.SignPayments, paymentIds.Count());
                }
            }
            else if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.InternetBank)
            {
                var signatureRequest = Settings.InternetBankService.GetSignatureOptions(bankCode, paymentIds);
                IBBankSE ibBank = IBBankSE.FromValue(bankCode);
                InternetBankLoginRequest requestParams = new InternetBankLoginRequest
                {
                    Challenge = signatureRequest.ChallengeValue,
                    Description = signatureRequest.Description,
                    IsOnlyDigiPass = true,
                };
                InternetBankLoginDialog w = new InternetBankLoginDialog(ibBank, requestParams);
                string temp = "";
                if (Convert.ToBoolean(w.ShowDialog()))
                {
                    // The internet bank returns the message string directly; an empty or
                    // whitespace string means there is nothing to show.
                    temp = Settings.InternetBankService.SignPayments(bankCode, paymentIds, signatureRequest.ChallengeValue, Convert.ToString(w._securityKey.EditValue));
                    if (!string.IsNullOrWhiteSpace(temp))
                    {
                        MessageBox.Show(temp);
                    }
                    LogIBOperation(Settings.ParametersService.TaxCode(), accountNumber, IBOperation.SignPayments, paymentIds.Count());
                }
            }
        }

        /// <summary>
        /// Removes the listed payments by bank code through the bank's back end. Each logs the
        /// removal with a count equal to the number of ids. A NotConnected bank does nothing and
        /// logs nothing.
        /// </summary>
        public static void RemovePayments(string accountNumber, List<Guid> paymentIds)
        {
            string bankCode = accountNumber.GetBankMainCode();
            if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.OpenBank)
            {
                Settings.OpenBankingService.RemovePayments(bankCode, paymentIds);
                LogIBOperation(Settings.ParametersService.TaxCode(), accountNumber, IBOperation.RemovePayments, paymentIds.Count());
            }

            else if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.InternetBank)
            {
                Settings.InternetBankService.RemovePayments(bankCode, paymentIds);
                LogIBOperation(Settings.ParametersService.TaxCode(), accountNumber, IBOperation.RemovePayments, paymentIds.Count());
            }
        }

        /// <summary>
        /// Open banking needs only the document id and detail text. The internet bank needs the
        /// full document description: number, type, date and amount. In this method the
        /// internet-bank call receives the bank code, while the other cancel methods pass the
        /// account number.
        /// </summary>
        public static void CancelLocalPayment(string accountNumber, Guid targetId, string targetNum, string targetType, DateOnly targetDate, decimal targetAmount, string detail)
        {
            string bankCode = accountNumber.GetBankMainCode();
            if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.OpenBank)
            {
                Settings.OpenBankingService.CancelLoacalPayment(bankCode, targetId, detail);
                LogIBOperation(Settings.ParametersService.TaxCode(), accountNumber, IBOperation.CancelLocalPayment);
            }

            else if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.InternetBank)
            {
                Settings.InternetBankService.CancelPayment(bankCode, targetId, targetNum, targetType, targetDate.ToDateTime(), targetAmount, detail);
                LogIBOperation(Settings.ParametersService.TaxCode(), accountNumber, IBOperation.CancelLocalPayment);
            }
        }

        /// <summary>
        /// Cancels a budget payment. The log entry is written under RemovePayments instead of a
        /// cancel-specific operation.
        /// </summary>
        public static void CancelBudgetPayment(string accountNumber, Guid targetId, string targetNum, string targetType, DateOnly targetDate, decimal targetAmount, string detail)
        {
            string bankCode = accountNumber.GetBankMainCode();
            if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.OpenBank)
            {
                Settings.OpenBankingService.CancelBudgetPayment(bankCode, targetId, detail);
                LogIBOperation(Settings.ParametersService.TaxCode(), accountNumber, IBOperation.RemovePayments);
            }
            else if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.InternetBank)
            {
                Settings.InternetBankService.CancelPayment(accountNumber, targetId, targetNum, targetType, targetDate.ToDateTime(), targetAmount, detail);
                LogIBOperation(Settings.ParametersService.TaxCode(), accountNumber, IBOperation.RemovePayments);
            }
        }

        /// <summary>
        /// The open-banking call takes the account number here, and the internet bank uses its
        /// generic CancelPayment with the full document description.
        /// </summary>
        public static void CancelMultiplePayment(string accountNumber, Guid targetId, string targetNum, string targetType, DateOnly targetDate, decimal targetAmount, string detail)
        {
            string bankCode = accountNumber.GetBankMainCode();
            if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.OpenBank)
            {
                Settings.OpenBankingService.CancelMultiplePayment(accountNumber, targetId, detail);
                LogIBOperation(Settings.ParametersService.TaxCode(), accountNumber, IBOperation.RemovePayments);
            }
            else if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.InternetBank)
            {
                Settings.InternetBankService.CancelPayment(accountNumber, targetId, targetNum, targetType, targetDate.ToDateTime(), targetAmount, detail);
                LogIBOperation(Settings.ParametersService.TaxCode(), accountNumber, IBOperation.RemovePayments);
            }
        }

        /// <summary>
        /// The document state is passed only to the open-banking service. The internet-bank branch
        /// ignores it.
        /// </summary>
        public static void CancelPayment(string accountNumber, byte state, Guid targetId, string targetNum, string targetType, DateOnly targetDate, decimal targetAmount, string detail)
        {
            string bankCode = accountNumber.GetBankMainCode();
            if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.OpenBank)
            {
                Settings.OpenBankingService.CancelPayment(bankCode, state, targetId, detail);
                LogIBOperation(Settings.ParametersService.TaxCode(), accountNumber, IBOperation.RemovePayments);
            }
            else if (GetBankConnectionMode(bankCode) == IBConnectionModesSE.InternetBank)
            {
                Settings.InternetBankService.CancelPayment(accountNumber, targetId, targetNum, targetType, targetDate.ToDateTime(), targetAmount, detail);
                LogIBOperation(Settings.ParametersService.TaxCode(), accountNumber, IBOperation.RemovePayments);
            }
        }

        /// <summary>
        /// Turns one payment into a PayOrd element, or into a PayBudg element for a third-party
        /// payment. Each value becomes an attribute. DOCDATE uses a two-digit year, and SOCIALCARD
        /// is always empty.
        /// </summary>
        private static System.Xml.XmlElement SerializeOnePayOrd(IBPayment doc, System.Xml.XmlDocument xmlDoc)
        {
            var xmlSerDoc = !doc.IsThirdParty ? xmlDoc.CreateElement("PayOrd") : xmlDoc.CreateElement("PayBudg");

            xmlSerDoc.SetAttribute("DOCNUM", doc.DocNum);
            xmlSerDoc.SetAttribute("DOCDATE", doc.Date.FormatDDMMYY());
            xmlSerDoc.SetAttribute("PAYERACC", doc.PayerAcc);
            xmlSerDoc.SetAttribute("TAXCODE", doc.PayerTaxCode);
            xmlSerDoc.SetAttribute("TAXAUTHORITYCODE", doc.TaxAuthorityCode);
            xmlSerDoc.SetAttribute("SOCIALCARD", "");
            xmlSerDoc.SetAttribute("BENACC", doc.ReceiverAcc);
            xmlSerDoc.SetAttribute("BENEFICIARY", doc.ReceiverName);
            xmlSerDoc.SetAttribute("RECEIVERLEGALSTATUS", ConvertReceiverLegalStatusForXML(doc.ReceiverLegalStatus));
            // AMD amounts are written from AmountAMD after RoundAs(1). Other currencies write
            // Amount.ToString(), which uses the current culture's decimal separator.
            xmlSerDoc.SetAttribute("AMOUNT", doc.Currency == "AMD" ? doc.AmountAMD.RoundAs(1).ToString() : doc.Amount.ToString());
            xmlSerDoc.SetAttribute("CURRENCY", doc.Currency);
            xmlSerDoc.SetAttribute("DETAILS", doc.Details);

            if (doc.IsThirdParty)
            {
                // Boolean.ToString gives "True", so ToLower is needed to write "true".
                xmlSerDoc.SetAttribute("ISTHIRDPARTY", Convert.ToString(doc.IsThirdParty).ToLower());
                xmlSerDoc.SetAttribute("THIRDPARTYRESIDENCETYPE", ConvertResidencyTypeForXML(doc.ThirdPartyResidenceType));
                xmlSerDoc.SetAttribute("THIRDPARTYLEGALSTATE", ConvertLegalStatusForXML(doc.ThirdPartyLegalState));
                // SetAttribute replaces the value set earlier under the same name, so this writes
                // the tax authority code again without adding a second attribute.
                xmlSerDoc.SetAttribute("TAXAUTHORITYCODE", doc.TaxAuthorityCode);
                xmlSerDoc.SetAttribute("THIRDPARTYTAXCODE", doc.ThirdPartyTaxCode);
                xmlSerDoc.SetAttribute("THIRDPARTYSOCIALCARD", doc.ThirdPartySocialCard);
                xmlSerDoc.SetAttribute("THIRDPARTYNAME", doc.ThirdPartyName);
                // The passport type attribute is left out entirely when the type converts to an
                // empty string, which ConvertPassportTypeForXML returns for NotSet.
                if (!string.IsNullOrWhiteSpace(ConvertPassportTypeForXML(doc.ThirdPartyPassportType)))
                {
                    xmlSerDoc.SetAttribute("THIRDPARTYPASSPORTTYPE", ConvertPassportTypeForXML(doc.ThirdPartyPassportType));
                }
                xmlSerDoc.SetAttribute("THIRDPARTYPASSPORTNO", doc.ThirdPartyPassportNo);
                xmlSerDoc.SetAttribute("THIRDPARTYADDRESS", doc.ThirdPartyAddress);
            }

            return xmlSerDoc;
        }

        /// <summary>
        /// Pass-payment element: it carries the beneficiary's name and passport number instead of a
        /// beneficiary account. Its amount follows the same AMD rule as SerializeOnePayOrd.
        /// </summary>
        private static System.Xml.XmlElement SerializeOnePassPay(IBPayment doc, System.Xml.XmlDocument xmlDoc)
        {
            var xmlSerPassPay = xmlDoc.CreateElement("PassPay");

            xmlSerPassPay.SetAttribute("DOCNUM", doc.DocNum);
            xmlSerPassPay.SetAttribute("DOCDATE", doc.Date.FormatDDMMYY());
            xmlSerPassPay.SetAttribute("PAYERACC", doc.PayerAcc);
            xmlSerPassPay.SetAttribute("BENEFICIARYNAME", doc.ReceiverName);
            xmlSerPassPay.SetAttribute("BENEFICIARYPASSPORTNUM", doc.ReceiverPassportNum);
            xmlSerPassPay.SetAttribute("RECEIVERLEGALSTATUS", ConvertReceiverLegalStatusForXML(doc.ReceiverLegalStatus));
            xmlSerPassPay.SetAttribute("AMOUNT", doc.Currency == "AMD" ? doc.AmountAMD.RoundAs(1).ToString() : doc.Amount.ToString());
            xmlSerPassPay.SetAttribute("CURRENCY", doc.Currency);
            xmlSerPassPay.SetAttribute("DETAILS", doc.Details);

            return xmlSerPassPay;
        }

        /// <summary>
        /// Serializes the document to a string, then writes that string to the file as single-byte
        /// Windows-1252 text. The declaration added here becomes part of the caller's document. The
        /// text goes through ToArmenianANSI before it is saved.
        /// </summary>
        private static void XMLToFile(System.Xml.XmlDocument xmlDoc, string fileName)
        {
            using (var writer = new StringWriter())
            {
                var settings = new System.Xml.XmlWriterSettings()
                {
                    Encoding = Encoding.Unicode,
                    NamespaceHandling = System.Xml.NamespaceHandling.OmitDuplicates,
                    Indent = true,
                    OmitXmlDeclaration = false
                };
                var printer = System.Xml.XmlWriter.Create(writer, settings);
                var xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "UTF-16", "yes");
                // Goes in front of the root element, so the declaration is the first node of the
                // saved text.
                xmlDoc.InsertBefore(xmldecl, xmlDoc.DocumentElement);
                // Assigning InnerXml re-parses the whole document from the converted text.
                xmlDoc.InnerXml = xmlDoc.InnerXml.ToArmenianANSI();
                xmlDoc.Save(writer);
                // On .NET Core, Windows-1252 is only available after the code-pages provider is
                // registered; without it GetEncoding below would throw.
                System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
                // The false argument overwrites any existing file instead of appending to it.
                using (StreamWriter fs = new StreamWriter(fileName, false, Encoding.GetEncoding("Windows-1252")))
                {
                    fs.Write(writer.ToString());
                    fs.Flush();
                }
            }
        }

        /// <summary>
        /// Maps a residency value to the online-banking enum. Any value other than Resident or
        /// NotResident, including null, becomes NotSet.
        /// </summary>
        public static OnlineBanking.Common.Enums.ResidenceType ConvertResidencyType(string residencyCode)
        {
            if (residencyCode == ResidencyTypeSE.Resident.Value)
            {
                return OnlineBanking.Common.Enums.ResidenceType.Resident;
            }
            else if (residencyCode == ResidencyTypeSE.NotResident.Value)
            {
                return OnlineBanking.Common.Enums.ResidenceType.NonResident;
            }
            else
            {
                return OnlineBanking.Common.Enums.ResidenceType.NotSet;
            }
        }

        /// <summary>
        /// Gives the XML text for a residency type; NotSet becomes an empty string.
        /// </summary>
        public static string ConvertResidencyTypeForXML(OnlineBanking.Common.Enums.ResidenceType residencyType)
        {
            if (residencyType == OnlineBanking.Common.Enums.ResidenceType.Resident)
            {
                return "Resident";
            }
            else if (residencyType == OnlineBanking.Common.Enums.ResidenceType.NonResident)
            {
                return "NotResident";
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Maps a legal-status value to ClientStatus: LegalEntity to Legal, FizEntity to Natural,
        /// IndividualEntity to Entrepreneur, and anything else to NotSet.
        /// </summary>
        public static OnlineBanking.Common.Enums.ClientStatus ConvertLegalStatus(string residencyCode)
        {
            if (residencyCode == LegalStatusTypeSE.LegalEntity.Value)
            {
                return OnlineBanking.Common.Enums.ClientStatus.Legal;
            }
            else if (residencyCode == LegalStatusTypeSE.FizEntity.Value)
            {
                return OnlineBanking.Common.Enums.ClientStatus.Natural;
            }
            else if (residencyCode == LegalStatusTypeSE.IndividualEntity.Value)
            {
                return OnlineBanking.Common.Enums.ClientStatus.Entrepreneur;
            }
            else
            {
                return OnlineBanking.Common.Enums.ClientStatus.NotSet;
            }
        }

        /// <summary>
        /// XML text for a client status; NotSet becomes an empty string.
        /// </summary>
        public static string ConvertLegalStatusForXML(OnlineBanking.Common.Enums.ClientStatus residencyType)
        {
            if (residencyType == OnlineBanking.Common.Enums.ClientStatus.Legal)
            {
                return "Legal";
            }
            else if (residencyType == OnlineBanking.Common.Enums.ClientStatus.Natural)
            {
                return "Natural";
            }
            else if (residencyType == OnlineBanking.Common.Enums.ClientStatus.Entrepreneur)
            {
                return "Entrepreneur";
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Maps a receiver legal-status value to the enum. Only LegalEntity and FizEntity are
        /// recognized; everything else becomes NotSet.
        /// </summary>
        public static OnlineBanking.Common.Enums.ReceiverLegalStatus ConvertReceiverLegalStatus(string residencyCode)
        {
            if (residencyCode == ReceiverLegalStatusTypeSE.LegalEntity.Value)
            {
                return OnlineBanking.Common.Enums.ReceiverLegalStatus.Legal;
            }
            else if (residencyCode == ReceiverLegalStatusTypeSE.FizEntity.Value)
            {
                return OnlineBanking.Common.Enums.ReceiverLegalStatus.Natural;
            }
            else
            {
                return OnlineBanking.Common.Enums.ReceiverLegalStatus.NotSet;
            }
        }

        /// <summary>
        /// Reverse of the string overload above, so Legal and Natural round-trip. NotSet becomes an
        /// empty string, not a stored value.
        /// </summary>
        public static string ConvertReceiverLegalStatus(OnlineBanking.Common.Enums.ReceiverLegalStatus residencyType)
        {
            if (residencyType == OnlineBanking.Common.Enums.ReceiverLegalStatus.Legal)
            {
                return ReceiverLegalStatusTypeSE.LegalEntity.Value;
            }
            else if (residencyType == OnlineBanking.Common.Enums.ReceiverLegalStatus.Natural)
            {
                return ReceiverLegalStatusTypeSE.FizEntity.Value;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// XML text for a receiver's legal status; NotSet becomes an empty string.
        /// </summary>
        public static string ConvertReceiverLegalStatusForXML(OnlineBanking.Common.Enums.ReceiverLegalStatus residencyType)
        {
            if (residencyType == OnlineBanking.Common.Enums.ReceiverLegalStatus.Legal)
            {
                return "Legal";
            }
            else if (residencyType == OnlineBanking.Common.Enums.ReceiverLegalStatus.Natural)
            {
                return "Natural";
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Maps a passport-type value to the enum; a value that is not one of the three known types
        /// becomes NotSet.
        /// </summary>
        public static OnlineBanking.Common.Enums.PassportType ConvertPassportType(string residencyCode)
        {
            if (residencyCode == PassportTypesSE.PassportRA.Value)
            {
                return OnlineBanking.Common.Enums.PassportType.RA;
            }
            else if (residencyCode == PassportTypesSE.PassportForeign.Value)
            {
                return OnlineBanking.Common.Enums.PassportType.Foreign;
            }
            else if (residencyCode == PassportTypesSE.DeathCertificate.Value)
            {
                return OnlineBanking.Common.Enums.PassportType.DeathCertificate;
            }
            else
            {
                return OnlineBanking.Common.Enums.PassportType.NotSet;
            }
        }

        /// <summary>
        /// XML text for a passport type. The empty result for NotSet is how SerializeOnePayOrd
        /// knows to leave the attribute out.
        /// </summary>
        public static string ConvertPassportTypeForXML(OnlineBanking.Common.Enums.PassportType residencyType)
        {
            if (residencyType == OnlineBanking.Common.Enums.PassportType.RA)
            {
                return "RA";
            }
            else if (residencyType == OnlineBanking.Common.Enums.PassportType.Foreign)
            {
                return "Foreign";
            }
            else if (residencyType == OnlineBanking.Common.Enums.PassportType.DeathCertificate)
            {
                return "DeathCertificate";
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Checks run in a fixed order, and the first failure throws an ASException that names the
        /// field. Example: a payment with no details and the same payer and receiver account
        /// reports only the empty details. Only an amount of exactly zero is rejected. The account
        /// comparison is an exact, case-sensitive string match.
        /// </summary>
        public static void CheckPaymentForExport(IBPayment payment)
        {
            if (string.IsNullOrWhiteSpace(payment.DocNum))
            {
                throw new ASException(string.Format(Resources.FieldIsEmpty, Resources.DocNumber));
            }
            if (string.IsNullOrWhiteSpace(payment.PayerAcc))
            {
                throw new ASException(string.Format(Resources.FieldIsEmpty, Resources.PayerSettlAcc));
            }
            if (string.IsNullOrWhiteSpace(payment.ReceiverName))
            {
                throw new ASException(string.Format(Resources.FieldIsEmpty, Resources.ReceiverName));
            }
            if (string.IsNullOrWhiteSpace(payment.ReceiverAcc))
            {
                throw new ASException(string.Format(Resources.FieldIsEmpty, Resources.ReceiverSettlAcc));
            }
            if (payment.Amount == 0)
            {
                throw new ASException(string.Format(Resources.FieldIsEmpty, Resources.Summa));
            }
            if (string.IsNullOrWhiteSpace(payment.Details))
            {
                throw new ASException(string.Format(Resources.FieldIsEmpty, Resources.PaymentAim));
            }
            if (payment.PayerAcc == payment.ReceiverAcc)
            {
                throw new ASException(Resources.CBSameDebitAndCreditAcc);
            }
        }
    }
}
