/*
 * Wraps the account endpoints: each method builds a path under accounts/, optionally with a
 * parameter dictionary or request object, and passes it to the shared Client's Get, GetAsync, Post
 * or PostAsync, returning the result typed as requested. Several methods read
 * client.ParamManager.IBVersion on every call and choose a request shape by server version. Below
 * 4.35.0, transactions arrive as AccountTransactionOldModel and are copied into
 * AccountTransaction. From 8.6.0, the account list moves from a GET with a dictionary to a POST
 * with an AccountParams body. Sync and async variants mirror each other, so a change to one
 * belongs in its twin as well.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using QuataVik.InternetBank.Web.API.Common;
using QuataVik.InternetBank.Web.API.Common.Models;
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.APIClient
{
    /// <summary>
    /// Reached through Client.AccountManager. It keeps no state beyond the Client reference
    /// inherited from BaseManager, so one instance serves every account call of that client.
    /// </summary>
    public class AccountManager : BaseManager
    {
        /// <summary>
        /// Internal, so only code in this assembly, such as Client.RegisterManagers, can create it;
        /// the base constructor stores the Client.
        /// </summary>
        internal AccountManager(Client client) : base(client)
        {

        }

        /// <summary>
        /// Returns one account's transactions as AccountTransaction whatever the server version.
        /// dateFrom and dateTo may be null and are then sent as null entries. Period is always
        /// CurrentMonth and ShowAMD is always true; callers cannot change either here.
        /// </summary>
        public List<AccountTransaction> GetAccountTransactions(string accountNumber, DateTime? dateFrom = null, DateTime? dateTo = null, TransactionFilterOption filterOption = TransactionFilterOption.All)
        {
            var parameters = new Dictionary<string, object>
            {
                ["DateFrom"] = dateFrom,
                ["DateTo"] = dateTo,
                ["Period"] = Period.CurrentMonth,
                ["ShowAMD"] = true,
                ["FilterOption"] = filterOption
            };

            // Version.Parse throws on a null or malformed IBVersion. Example: 4.34.9 compares
            // below 4.35.0 and takes the old-model branch, while 4.35.0 or 5.0 take the direct
            // branch.
            if (Version.Parse(client.ParamManager.IBVersion).CompareTo(new Version(4, 35, 0)) < 0)
            {
                var transactions = new List<AccountTransaction>();
                // Same path and parameters as the newer branch; only the response type differs.
                foreach (AccountTransactionOldModel trn in client.Get<List<AccountTransactionOldModel>>($"accounts/{accountNumber}/transactions", true, null, parameters))
                {
                    // Copies the listed fields one to one; any AccountTransaction property not
                    // named here keeps its default value in results from older servers.
                    transactions.Add(new AccountTransaction
                    {
                        CreationDate = trn.CreationDate,
                        OperationDate = trn.OperationDate,
                        DebitAmount = trn.DebitAmount,
                        DebitAmountAMD = trn.DebitAmountAMD,
                        CreditAmount = trn.CreditAmount,
                        CreditAmountAMD = trn.CreditAmountAMD,
                        Currency = trn.Currency,
                        OperationType = trn.OperationType,
                        Comment = trn.Comment,
                        CorrespondentAccount = trn.CorrespondentAccount,
                        CorrespondentName = trn.CorrespondentName,
                        DocumentNumber = trn.DocumentNumber,
                        TransactionID = trn.TransactionID,
                        DocumentID = trn.DocumentID
                    });
                }
                return transactions;
            }
            else
                return client.Get<List<AccountTransaction>>($"accounts/{accountNumber}/transactions", true, null, parameters);
        }

        /// <summary>
        /// Async twin of GetAccountTransactions with the same parameters, version check and field
        /// mapping; the version is read before the first await.
        /// </summary>
        public async Task<List<AccountTransaction>> GetAccountTransactionsAsync(string accountNumber, DateTime? dateFrom = null, DateTime? dateTo = null, TransactionFilterOption filterOption = TransactionFilterOption.All)
        {
            var parameters = new Dictionary<string, object>
            {
                ["DateFrom"] = dateFrom,
                ["DateTo"] = dateTo,
                ["Period"] = Period.CurrentMonth,
                ["ShowAMD"] = true,
                ["FilterOption"] = filterOption
            };

            if (Version.Parse(client.ParamManager.IBVersion).CompareTo(new Version(4, 35, 0)) < 0)
            {
                var transactions = new List<AccountTransaction>();
                foreach (AccountTransactionOldModel trn in await client.GetAsync<List<AccountTransactionOldModel>>($"accounts/{accountNumber}/transactions", true, null, parameters))
                {
                    transactions.Add(new AccountTransaction
                    {
                        CreationDate = trn.CreationDate,
                        OperationDate = trn.OperationDate,
                        DebitAmount = trn.DebitAmount,
                        DebitAmountAMD = trn.DebitAmountAMD,
                        CreditAmount = trn.CreditAmount,
                        CreditAmountAMD = trn.CreditAmountAMD,
                        Currency = trn.Currency,
                        OperationType = trn.OperationType,
                        Comment = trn.Comment,
                        CorrespondentAccount = trn.CorrespondentAccount,
                        CorrespondentName = trn.CorrespondentName,
                        DocumentNumber = trn.DocumentNumber,
                        TransactionID = trn.TransactionID,
                        DocumentID = trn.DocumentID
                    });
                }
                return transactions;
            }
            else
                return await client.GetAsync<List<AccountTransaction>>($"accounts/{accountNumber}/transactions", true, null, parameters);
        }

        /// <summary>
        /// Fetches data with a POST of the dictionary to accounts/latestTransactions. Unlike the
        /// other transaction calls it has no version branch, and showAMD and count come from the
        /// caller rather than being fixed.
        /// </summary>
        public async Task<AccountLatestTransactions> GetAccountLatestTransactions(int accountId, bool showAMD, int count, TransactionFilterOption filterOption)
        {
            var parameters = new Dictionary<string, object>
            {
                ["AccountId"] = accountId,
                ["ShowAMD"] = showAMD,
                ["Count"] = count,
                ["FilterOption"] = filterOption
            };
            return await client.PostAsync<AccountLatestTransactions>($"accounts/latestTransactions", true, null, null, parameters);
        }

        /// <summary>
        /// openingBalanceDate is required and sent as DateFrom; a null closingBalanceDate goes out
        /// as a null DateTo. GetAccountBalancesByDateAsync uses the same path and keys.
        /// </summary>
        public AccountBalances GetAccountBalances(string accountNumber, DateTime openingBalanceDate, DateTime? closingBalanceDate = null)
        {
            var parameters = new Dictionary<string, object>
            {
                ["DateFrom"] = openingBalanceDate,
                ["DateTo"] = closingBalanceDate
            };
            return client.Get<AccountBalances>($"accounts/{accountNumber}/balances", true, null, parameters);
        }

        /// <summary>
        /// Returns AccountDetails from accounts/{number}/details; the async form below calls the
        /// same path.
        /// </summary>
        public AccountDetails GetAccountDeatils(string accountNumber)
        {
            return client.Get<AccountDetails>($"accounts/{accountNumber}/details", true);
        }

        public async Task<AccountDetails> GetAccountDeatilsAsync(string accountNumber)
        {
            return await client.GetAsync<AccountDetails>($"accounts/{accountNumber}/details", true);
        }

        /// <summary>
        /// Below 8.6.0 only currency is sent, with IncludeLinks fixed to false, so subuserId,
        /// includeCardAccounts and includeBalances have no effect against those servers.
        /// </summary>
        public List<Account> GetAccounts(string currency = null, int? subuserId = null, bool includeCardAccounts = true, bool includeBalances = false)
        {
            // Example: 8.5.9 gives false and uses the GET branch; 8.6.0 and 9.1 give true and use
            // the POST branch.
            bool isNewApi = Version.Parse(client.ParamManager.IBVersion).CompareTo(new Version(8, 6, 0)) >= 0;

            if (!isNewApi)
            {
                var parameters = new Dictionary<string, object>
                {
                    ["Currency"] = currency,
                    ["IncludeLinks"] = false
                };
                return client.Get<List<Account>>("accounts", true, null, parameters);
            }
            else
            {
                // AccountParams carries all four inputs as given, including a null subuserId or
                // currency.
                var parameters = new AccountParams
                {
                    SubUserId = subuserId,
                    Currency = currency,
                    IncludeBalances = includeBalances,
                    IncludeCardAccounts = includeCardAccounts
                };

                return client.Post<List<Account>>("accounts", true, null, null, parameters);
            }
        }

        /// <summary>
        /// Async twin of GetAccounts; keep both version branches and both parameter sets in step
        /// with it.
        /// </summary>
        public async Task<List<Account>> GetAccountsAsync(string currency = null, int? subuserId = null, bool includeCardAccounts = true, bool includeBalances = false)
        {
            bool isNewApi = Version.Parse(client.ParamManager.IBVersion).CompareTo(new Version(8, 6, 0)) >= 0;

            if (!isNewApi)
            {
                var parameters = new Dictionary<string, object>
                {
                    ["Currency"] = currency,
                    ["IncludeLinks"] = false
                };
                return await client.GetAsync<List<Account>>("accounts", true, null, parameters);
            }
            else
            {
                var parameters = new AccountParams
                {
                    SubUserId = subuserId,
                    Currency = currency,
                    IncludeBalances = includeBalances,
                    IncludeCardAccounts = includeCardAccounts
                };

                return await client.PostAsync<List<Account>>("accounts", true, null, null, parameters);
            }
        }

        /// <summary>
        /// Returns the raw response string from the non-generic Get rather than a typed model.
        /// </summary>
        public string GetTreasuryAccountOwnerName(string accountNumber)
        {
            return client.Get($"accounts/{accountNumber}/ownerName", true);
        }

        public async Task<string> GetTreasuryAccountOwnerNameAsync(string accountNumber)
        {
            return await client.GetAsync($"accounts/{accountNumber}/ownerName", true);
        }

        public async Task<AccountInfo> GetAccountInfoAsync(string accountNumber)
        {
            return await client.GetAsync<AccountInfo>($"accounts/{accountNumber}/info", true);
        }

        /// <summary>
        /// Sends the note string in the argument position other POSTs here use for their
        /// parameters; no result is read.
        /// </summary>
        public void UpdateAccountNote(string accountNumber, string note)
        {
            client.Post($"accounts/{accountNumber}/updateNote", true, null, null, note);
        }

        /// <summary>
        /// Not marked async: it returns the Client's task directly, so completion and exceptions
        /// reach the caller from that task unchanged.
        /// </summary>
        public Task UpdateAccountNoteAsync(string accountNumber, string note)
        {
            return client.PostAsync($"accounts/{accountNumber}/updateNote", true, null, null, note);
        }

        public async Task<string> GetAccountCurrencyAsync(string accountNumber)
        {
            return await client.GetAsync($"accounts/{accountNumber}/currency", true);
        }

        /// <summary>
        /// Every filter goes into one dictionary posted to accounts/payerAccountDatas. A null
        /// currency or documentType is sent as a null entry, and accessLevels defaults to View.
        /// </summary>
        public async Task<List<PayerAccountData>> GetPayerAccountsAsync(string currency = null, bool includeAccountBalances = false, bool includeCardOnlineBalances = false, bool isForCharge = false, string documentType = null, bool isForPercentAccount = false, AccountAccessLevels accessLevels = AccountAccessLevels.View)
        {
            var parameters = new Dictionary<string, object>
            {
                ["Currency"] = currency,
                ["IncludeAccountBalances"] = includeAccountBalances,
                ["IncludeCardOnlineBalances"] = includeCardOnlineBalances,
                ["IsForCharge"] = isForCharge,
                ["DocumentType"] = documentType,
                ["IsForPercentAccount"] = isForPercentAccount,
                ["AccessLevel"] = accessLevels,
            };
            return await client.PostAsync<List<PayerAccountData>>("accounts/payerAccountDatas", true, null, null, parameters);
        }

        /// <summary>
        /// Sends the whole list under AccountNumbers in a single POST instead of one request per
        /// account.
        /// </summary>
        public async Task<List<AccountBalance>> GetAccountBalancesAsync(List<string> accountNumbers)
        {
            var parameters = new Dictionary<string, object>
            {
                ["AccountNumbers"] = accountNumbers
            };
            return await client.PostAsync<List<AccountBalance>>("accounts/balances", true, null, null, parameters);
        }

        /// <summary>
        /// Async counterpart of GetAccountBalances with the same path and DateFrom/DateTo keys,
        /// except that dateTo has no default here.
        /// </summary>
        public async Task<AccountBalances> GetAccountBalancesByDateAsync(string accountNumber, DateTime dateFrom, DateTime? dateTo)
        {
            var parameters = new Dictionary<string, object>
            {
                ["DateFrom"] = dateFrom,
                ["DateTo"] = dateTo
            };
            return await client.GetAsync<AccountBalances>($"accounts/" + accountNumber + "/balances", true, null, parameters);
        }

        /// <summary>
        /// Posts the AccountsIndexesParams object itself as the body and returns the list the
        /// server sends back.
        /// </summary>
        public async Task<List<UserAccountIndex>> UpdateIndexesAsync(AccountsIndexesParams indexesParams)
        {
            return await client.PostAsync<List<UserAccountIndex>>("accounts/updateIndexes", true, null, null, indexesParams);
        }
    }
}
