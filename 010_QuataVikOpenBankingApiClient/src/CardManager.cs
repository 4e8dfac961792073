/*
 * Fetches the caller's cards, with account balances by default, and the online balance of a single
 * card, posting each request through the stored ApiClient.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using QuataVik.OpenBanking.Api.Common;

namespace QuataVik.OpenBanking.Api.Client;

public class CardManager : BaseManager
{
    private ApiClient _client;

    public CardManager(ApiClient client) : base(client)
    {
        this._client = client;
    }

    public async Task<IEnumerable<Card>> GetCards(bool includeAccountBalances = true)
    {
        return await _client.Post<IEnumerable<Card>>("cards/v1/get-list", true,
            requestBody: new GetCardParams {
                IncludeAccountBalances = includeAccountBalances
            }
        );
    }

    public async Task<CardOnlineBalance> GetCardOnlineBalance(string cardId)
    {
        // cardId is sent exactly as given, with no check here for null or empty.
        return await _client.Post<CardOnlineBalance>("cards/v1/get-online-balance", true, requestBody: new GetCardOnlineBalanceParams() {
            Id = cardId
        });
    }
}
