using QuataVik.SME.Common.Models.InternetBank;
using QuataVik.SME.Common.Models.Common;

namespace QuataVik.SME.Client;

/// <summary>
/// Thin wrapper over the shared ApiClient; every call posts or gets against an /api/InternetBank
/// route and leaves serialization, status handling and errors to ApiClient.
/// </summary>
public class InternetBankRoutes
{
    /// <summary>
    /// Protected so a derived route class can issue further InternetBank calls through the same
    /// client.
    /// </summary>
    protected readonly ApiClient _client;

    public InternetBankRoutes(ApiClient client)
    {
        _client = client;
    }

    /// <summary>
    /// Gets imported Internet Bank transaction data for the specified date range and account numbers.
    /// </summary>
    public async System.Threading.Tasks.Task<List<ImportedIBTransactionsData>> GetImportedIBTransactionsDataAsync(DateOnly startDate, DateOnly endDate, List<string> accountNumbers, System.Threading.CancellationToken cancellationToken = default)
    {
        // The range and account filter travel in a POST body rather than the query string, so a
        // long account list does not lengthen the URL.
        var request = new ImportedIBPaymentDataGetRequest
        {
            StartDate = startDate,
            EndDate = endDate,
            AccountNumbers = accountNumbers
        };
        var urlBuilder_ = _client.CreateURLBuilder("/api/InternetBank/GetImportedIBTransactionsData");
        // The blocking form below passes no token, so only this async form can be cancelled.
        return await _client.ExecuteAsync<List<ImportedIBTransactionsData>>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request);
    }
    /// <summary>Blocking version of <see cref="GetImportedIBTransactionsDataAsync"/>.</summary>
    public List<ImportedIBTransactionsData> GetImportedIBTransactionsData(DateOnly startDate, DateOnly endDate, List<string> accountNumbers) => AsyncHelper.RunSync(async () => await GetImportedIBTransactionsDataAsync(startDate, endDate, accountNumbers));

    /// <summary>
    /// Adds imported data to an existing record.
    /// </summary>
    public async System.Threading.Tasks.Task AddMappingAsync(IBTransactionMappingRequest request, System.Threading.CancellationToken cancellationToken = default)
    {
        // Same request shape as RemoveMapping; only the route differs, so the two calls undo each
        // other for one mapping.
        var urlBuilder_ = _client.CreateURLBuilder("/api/InternetBank/AddMapping");
        await _client.ExecuteAsync(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request);
    }
    /// <summary>Blocking version of <see cref="AddMappingAsync"/>.</summary>
    public void AddMapping(IBTransactionMappingRequest request) => AsyncHelper.RunSync(async () => await AddMappingAsync(request));

    /// <summary>
    /// Adds imported data to existing records.
    /// </summary>
    public async System.Threading.Tasks.Task UpdateMatchedAsync(List<IdWithISNData> request, System.Threading.CancellationToken cancellationToken = default)
    {
        // Sends the whole list in one POST, so a batch of matches costs a single round trip.
        var urlBuilder_ = _client.CreateURLBuilder("/api/InternetBank/UpdateMatched");
        await _client.ExecuteAsync(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request);
    }
    /// <summary>Blocking version of <see cref="UpdateMatchedAsync"/>.</summary>
    public void UpdateMatched(List<IdWithISNData> request) => AsyncHelper.RunSync(async () => await UpdateMatchedAsync(request));

    /// <summary>
    /// Removes imported data from an existing record.
    /// </summary>
    public async System.Threading.Tasks.Task RemoveMappingAsync(IBTransactionMappingRequest request, System.Threading.CancellationToken cancellationToken = default)
    {
        var urlBuilder_ = _client.CreateURLBuilder("/api/InternetBank/RemoveMapping");
        await _client.ExecuteAsync(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request);
    }
    /// <summary>Blocking version of <see cref="RemoveMappingAsync"/>.</summary>
    public void RemoveMapping(IBTransactionMappingRequest request) => AsyncHelper.RunSync(async () => await RemoveMappingAsync(request));

    /// <summary>
    /// Gets data with imported Internet Bank key
    /// </summary>
    public async System.Threading.Tasks.Task<IBTransactionMappingRequest> GetIBTransactionKeyAsync(Guid matchedDocISN, System.Threading.CancellationToken cancellationToken = default)
    {
        // The Guid is formatted into the path with its default hyphenated form, so no extra
        // escaping is needed.
        var urlBuilder_ = _client.CreateURLBuilder($"/api/InternetBank/GetIBTransactionKey/{matchedDocISN}");
        return await _client.ExecuteAsync<IBTransactionMappingRequest>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }
    /// <summary>Blocking version of <see cref="GetIBTransactionKeyAsync"/>.</summary>
    public IBTransactionMappingRequest GetIBTransactionKey(Guid matchedDocISN) => AsyncHelper.RunSync(async () => await GetIBTransactionKeyAsync(matchedDocISN));

    /// <summary>
    /// Determines whether there are imported Internet Bank transactions for the specified date range, filtered by account numbers.
    /// </summary>
    public async System.Threading.Tasks.Task<List<ImportedTransactionsResponse>> ExistsImportedTransactionsAsync(DateOnly startDate, DateOnly endDate, List<string>? accountNumbers, System.Threading.CancellationToken cancellationToken = default)
    {
        // Same request type as GetImportedIBTransactionsData, but here the account list is
        // nullable and a null list is sent as is; what the server does with null is up to it.
        var request = new ImportedIBPaymentDataGetRequest
        {
            StartDate = startDate,
            EndDate = endDate,
            AccountNumbers = accountNumbers
        };
        var urlBuilder_ = _client.CreateURLBuilder("/api/InternetBank/ExistsImportedTransactions");
        // Despite the Exists name, the result is a list of responses rather than a single bool.
        return await _client.ExecuteAsync<List<ImportedTransactionsResponse>>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request);
    }
    /// <summary>Blocking version of <see cref="ExistsImportedTransactionsAsync"/>.</summary>
    public List<ImportedTransactionsResponse> ExistsImportedTransactions(DateOnly startDate, DateOnly endDate, List<string>? accountNumbers) => AsyncHelper.RunSync(async () => await ExistsImportedTransactionsAsync(startDate, endDate, accountNumbers));
}
