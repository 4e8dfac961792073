/*
 * Exposes the account endpoints of the API. Each method copies its arguments into a request object
 * and sends it through ApiClient.Post with authorization required. So every call carries the
 * current access token, gets one token refresh and retry on a 401, and returns the Value of the
 * server's response envelope.
 */
using QuataVik.OpenBanking.Api.Common;
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.OpenBanking.Api.Client;

public class AccountManager : BaseManager
{
	/// <summary>
	/// Same instance as the base Client property. The methods below go through its Post, not the
	/// base PostAsync helpers, so they are sent to the main API URL.
	/// </summary>
	ApiClient _client;

	public AccountManager(ApiClient client) : base(client)
	{
		_client = client;
	}

	/// <summary>
	/// By default returns only active accounts with FullControl access; balanceDate null leaves the date
	/// to the server.
	/// </summary>
	public async Task<IEnumerable<AccountListItem>> GetAccountListItems(bool includeBalances, bool includeCardAccounts, string currency = null,
		bool onlyCardAccounts = false, bool onlyActive = true, AccountAccessLevels desiredAccess = AccountAccessLevels.FullControl, DateTime? balanceDate = null)
	{
		var param = new AccountListItemParams
		{
			OnlyActive = onlyActive,
			IncludeBalances = includeBalances,
			IncludeCardAccounts = includeCardAccounts,
			OnlyCardAccounts = onlyCardAccounts,
			Currency = currency,
			DesiredAccess = desiredAccess,
			BalanceDate = balanceDate
		};
		return await _client.Post<IEnumerable<AccountListItem>>("accounts/v1/get-list", true, postBody: param);
	}

	/// <summary>
	/// Requests a date range of transactions; count is nullable and passed through unchanged,
	/// unlike the required count of GetAccountLatestTransactions.
	/// </summary>
	public async Task<IEnumerable<AccountTransaction>> GetAccountTransactions(string accountNumber, bool showAMD, int? count, TransactionFilterOption filterOption, DateTime dateFrom, DateTime dateTo)
	{
		var param = new AccountTransactionByNumberParams
		{
			AccountNumber = accountNumber,
			ShowAMD = showAMD,
			Count = count,
			FilterOption = filterOption,
			DateFrom = dateFrom,
			DateTo = dateTo
		};
		return await _client.Post<IEnumerable<AccountTransaction>>("accounts/v1/get-transactions-by-number", true, postBody: param);
	}

	public async Task<AccountLatestTransactions> GetAccountLatestTransactions(string accountNumber, bool showAMD, int count, TransactionFilterOption filterOption)
	{
		var param = new AccountLatestTransactionsByNumberParams
		{
			AccountNumber = accountNumber,
			ShowAMD = showAMD,
			Count = count,
			FilterOption = filterOption
		};
		return await _client.Post<AccountLatestTransactions>("accounts/v1/get-latest-transactions-by-number", true, postBody: param);
	}

	public async Task<Account> GetAccount(string number)
	{
		var param = new AccountByNumberParams
		{
			Number = number
		};
		return await _client.Post<Account>("accounts/v1/get-by-number", true, postBody: param);
	}

	/// <summary>
	/// dateTo defaults to null and is sent that way; only dateFrom is required.
	/// </summary>
	public async Task<AccountBalance> GetAccountBalancesByDate(string accountNumber, DateTime dateFrom, DateTime? dateTo = null)
	{
		var param = new GetAccountBalancesByDateParams
		{
			Number = accountNumber,
			DateFrom = dateFrom,
			DateTo = dateTo
		};
		return await _client.Post<AccountBalance>("accounts/v1/get-balance-by-date", true, postBody: param);
	}

	/// <summary>
	/// Posts with object as the result type and discards the value; a failed update still surfaces
	/// as the exception thrown by ApiClient's response checks.
	/// </summary>
	public async Task UpdateNote(int id, string note)
	{
		var param = new UpdateAccountNoteParams
		{
			Id = id,
			Note = note
		};
		await _client.Post<object>("accounts/v1/update-note", true, postBody: param);
	}
}
