/*
 * Stores, queries and deletes call-count and call-duration statistics on the server. Every URL is
 * composed as /api/ plus ControllerName plus an action name, and the request object travels as the
 * body through the shared ApiClient. Store calls post whole lists and read no result. Queries post
 * a StatisticsGetRequest and get typed lists back, and deletes send a StatisticsDeleteRequest body
 * with DELETE. The blocking twins run the async versions through AsyncHelper.RunSync without a
 * cancellation token.
 */
using QuataVik.SME.Common.Models.Statistics;

namespace QuataVik.SME.Client;

public class StatisticsRoutes
{
    /// <summary>
    /// Protected, so derived classes send their requests through the same client.
    /// </summary>
    protected readonly ApiClient _client;

    /// <summary>
    /// Every route below interpolates this value, so StoreCallCount resolves to
    /// /api/Statistics/StoreCallCount; changing it moves all six routes at once.
    /// </summary>
    protected string ControllerName => "Statistics";

    /// <summary>
    /// Public, unlike the parameter routes, so code outside the assembly can create this class or
    /// derive from it.
    /// </summary>
    public StatisticsRoutes(ApiClient client)
    {
        _client = client;
    }

    public async System.Threading.Tasks.Task StoreCallCountAsync(List<CallCountStatisticStoreRequest> request, System.Threading.CancellationToken cancellationToken = default)
    {
        // The whole list goes in one POST body; the call completes when the request does and reads
        // no response value.
        var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/StoreCallCount");
        await _client.ExecuteAsync(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request);
    }
    /// <summary>Blocking version of <see cref="StoreCallCountAsync"/>.</summary>
    public void StoreCallCount(List<CallCountStatisticStoreRequest> request) => AsyncHelper.RunSync(async () => await StoreCallCountAsync(request));

    public async System.Threading.Tasks.Task StoreCallDurationAsync(List<CallDurationStatisticStoreRequest> request, System.Threading.CancellationToken cancellationToken = default)
    {
        // The duration counterpart of StoreCallCountAsync, posting the full list in one request.
        var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/StoreCallDuration");
        await _client.ExecuteAsync(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request);
    }
    /// <summary>Blocking version of <see cref="StoreCallDurationAsync"/>.</summary>
    public void StoreCallDuration(List<CallDurationStatisticStoreRequest> request) => AsyncHelper.RunSync(async () => await StoreCallDurationAsync(request));

    public async System.Threading.Tasks.Task<List<CallCountStatistic>> GetCallCountsAsync(StatisticsGetRequest request, System.Threading.CancellationToken cancellationToken = default)
    {
        // The filter travels as a POST body rather than a query string, and the response is read
        // as a list of count records.
        var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/GetCallCounts");
        return await _client.ExecuteAsync<List<CallCountStatistic>>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request);
    }
    /// <summary>Blocking version of <see cref="GetCallCountsAsync"/>.</summary>
    public List<CallCountStatistic> GetCallCounts(StatisticsGetRequest request) => AsyncHelper.RunSync(async () => await GetCallCountsAsync(request));

    public async System.Threading.Tasks.Task<List<CallDurationStatistic>> GetCallDurationsAsync(StatisticsGetRequest request, System.Threading.CancellationToken cancellationToken = default)
    {
        // Same filter model as GetCallCountsAsync, but the response is read as duration records.
        var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/GetCallDurations");
        return await _client.ExecuteAsync<List<CallDurationStatistic>>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request);
    }
    /// <summary>Blocking version of <see cref="GetCallDurationsAsync"/>.</summary>
    public List<CallDurationStatistic> GetCallDurations(StatisticsGetRequest request) => AsyncHelper.RunSync(async () => await GetCallDurationsAsync(request));

    public async System.Threading.Tasks.Task DeleteCallCountsAsync(StatisticsDeleteRequest request, System.Threading.CancellationToken cancellationToken = default)
    {
        // Uses DELETE with a body, so the request object tells the server which count records to
        // remove.
        var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/DeleteCallCounts");
        await _client.ExecuteAsync(HttpMethod.Delete, urlBuilder_.ToString(), cancellationToken, request);
    }
    /// <summary>Blocking version of <see cref="DeleteCallCountsAsync"/>.</summary>
    public void DeleteCallCounts(StatisticsDeleteRequest request) => AsyncHelper.RunSync(async () => await DeleteCallCountsAsync(request));

    public async System.Threading.Tasks.Task DeleteCallDurationsAsync(StatisticsDeleteRequest request, System.Threading.CancellationToken cancellationToken = default)
    {
        // The duration counterpart of DeleteCallCountsAsync, taking the same
        // StatisticsDeleteRequest body.
        var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/DeleteCallDurations");
        await _client.ExecuteAsync(HttpMethod.Delete, urlBuilder_.ToString(), cancellationToken, request);
    }
    /// <summary>Blocking version of <see cref="DeleteCallDurationsAsync"/>.</summary>
    public void DeleteCallDurations(StatisticsDeleteRequest request) => AsyncHelper.RunSync(async () => await DeleteCallDurationsAsync(request));
}
