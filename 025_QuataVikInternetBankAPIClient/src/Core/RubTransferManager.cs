/*
 * Posts a PR document to one of two endpoints that transliterate it between Russian and English,
 * and returns the PR the server sends back.
 */
using QuataVik.InternetBank.Web.API.Common.Models;

namespace QuataVik.InternetBank.APIClient.Core;

public class RubTransferManager : BaseManager
{
    internal RubTransferManager(Client client) : base(client)
    {
    }

    public async Task<PR> TransliterateFromRussianToEnglish(PR document)
    {
        var result = await client.PostAsync<PR>("payments/pr/transliterateFromRussianToEnglish", true, postBody: document, contentType: "application/json");
        return result;
    }

    /// <summary>
    /// Same call as above, with only the endpoint path changed.
    /// </summary>
    public async Task<PR> TransliterateFromEnglishToRussian(PR document)
    {
        var result = await client.PostAsync<PR>("payments/pr/transliterateFromEnglishToRussian", true, postBody: document, contentType: "application/json");
        return result;
    }
}
