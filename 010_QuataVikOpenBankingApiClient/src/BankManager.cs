/*
 * Bank lookup calls through ApiClient.Post. Listing banks and fetching one by code are sent
 * without a token, while GetCurrentBank requires authorization.
 */
using QuataVik.OpenBanking.Api.Common;

namespace QuataVik.OpenBanking.Api.Client;

public class BankManager : BaseManager
{
	ApiClient _client;

	public BankManager(ApiClient client) : base(client)
	{
		_client= client;
	}

	public async Task<IEnumerable<BankInfo>> GetBanks()
	{
		return await _client.Post<IEnumerable<BankInfo>>("banks/v1/get-list", false);
	}

	public async Task<BankInfo> GetBank(string bankCode)
	{
		var param = new GetBankParams { Code = bankCode };
		return await _client.Post<BankInfo>("banks/v1/get", false, postBody: param);
	}

	/// <summary>
	/// The only call here that can trigger a token refresh.
	/// </summary>
	public async Task<BankInfo> GetCurrentBank()
	{
		return await _client.Post<BankInfo>("banks/v1/get-current", true);
	}
}
