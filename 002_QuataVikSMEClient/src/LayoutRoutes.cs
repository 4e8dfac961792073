using QuataVik.SME.Common.Models.Layout;
using QuataVik.SME.Common;

namespace QuataVik.SME.Client;

/// <summary>
/// Layout calls are keyed by LayoutRow bodies or by name and caption; the internal constructor
/// means only this assembly creates it.
/// </summary>
public class LayoutRoutes
{
    private readonly ApiClient _client;

    internal LayoutRoutes(ApiClient client)
    {
        _client = client;
    }

    /// <param name="name">The name of the object type for which we want the list.</param>

    public async System.Threading.Tasks.Task<List<LayoutRow>> GetListAsync(string name, System.Threading.CancellationToken cancellationToken = default)
    {
        // The name is appended raw, not through UrlQuery, so characters such as '&', '#' or spaces
        // in it change the query rather than being sent as part of the value.
        var urlBuilder_ = _client.CreateURLBuilder("/api/Layout?name=" + name);
        return await _client.ExecuteAsync<List<LayoutRow>>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }
    /// <summary>Blocking version of <see cref="GetListAsync"/>.</summary>
    public List<LayoutRow> GetList(string name) => AsyncHelper.RunSync(async () => await GetListAsync(name));

    /// <summary>
    /// The bool result comes from the server's response body; a failed HTTP call is handled by
    /// ApiClient, not reported as false here.
    /// </summary>
    public async System.Threading.Tasks.Task<bool> StoreAsync(LayoutRow layout, System.Threading.CancellationToken cancellationToken = default)
    {
        var urlBuilder_ = _client.CreateURLBuilder("/api/Layout");
        return await _client.ExecuteAsync<bool>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, layout);
    }
    /// <summary>Blocking version of <see cref="StoreAsync"/>.</summary>
    public bool Store(LayoutRow layout) => AsyncHelper.RunSync(async () => await StoreAsync(layout));

    /// <summary>
    /// The layout is sent as the body of a DELETE request, unlike the query or path keys used
    /// elsewhere.
    /// </summary>
    public async System.Threading.Tasks.Task<bool> DeleteAsync(LayoutRow layout, System.Threading.CancellationToken cancellationToken = default)
    {
        var urlBuilder_ = _client.CreateURLBuilder("/api/Layout");
        return await _client.ExecuteAsync<bool>(HttpMethod.Delete, urlBuilder_.ToString(), cancellationToken, layout);
    }
    /// <summary>Blocking version of <see cref="DeleteAsync"/>.</summary>
    public bool Delete(LayoutRow layout) => AsyncHelper.RunSync(async () => await DeleteAsync(layout));

    /// <param name="caption">The new caption value</param>

    public async System.Threading.Tasks.Task<bool> EditCaptionAsync(LayoutRow layout, string caption, System.Threading.CancellationToken cancellationToken = default)
    {
        // The caption goes through UrlQuery while the row identifying which layout to change is in
        // the body.
        var urlQuery = new UrlQuery().Add("caption", caption);
        var urlBuilder_ = _client.CreateURLBuilder("/api/Layout/EditCaption", urlQuery);
        return await _client.ExecuteAsync<bool>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, layout);
    }
    /// <summary>Blocking version of <see cref="EditCaptionAsync"/>.</summary>
    public bool EditCaption(LayoutRow layout, string caption) => AsyncHelper.RunSync(async () => await EditCaptionAsync(layout, caption));

    /// <remarks>
    ///  We get the body of the specified record
    /// </remarks>

    public async System.Threading.Tasks.Task<string> GetBodyAsync(LayoutRow layout, System.Threading.CancellationToken cancellationToken = default)
    {
        // Uses POST only so the LayoutRow can be sent as a body to pick the record; the result is
        // the body text.
        var urlBuilder_ = _client.CreateURLBuilder("/api/Layout/Body");
        return await _client.ExecuteAsync<string>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, layout);
    }
    /// <summary>Blocking version of <see cref="GetBodyAsync"/>.</summary>
    public string GetBody(LayoutRow layout) => AsyncHelper.RunSync(async () => await GetBodyAsync(layout));

    /// <summary>
    /// Checks if a record with the specified name and caption can be deleted. For this, the created user must be the same.
    /// </summary>

    public bool IsDeleteLayoutRow(string name, string caption)
    {
        // Only a blocking form exists for this check and ExistsLayoutRow, and they use Execute
        // directly rather than AsyncHelper.
        var urlQuery = new UrlQuery().Add("name", name)
                                     .Add("caption", caption);
        var urlBuilder_ = _client.CreateURLBuilder("/api/Layout/IsDeleteLayoutRow", urlQuery);
        return _client.Execute<bool>(HttpMethod.Get, urlBuilder_.ToString());
    }

    /// <summary>
    /// Checks if a record with the specified name and caption exists in the database.
    /// </summary>

    public bool ExistsLayoutRow(string name, string caption)
    {
        // Name and caption together identify a row, so both are sent even when only one differs.
        var urlQuery = new UrlQuery().Add("name", name)
                                     .Add("caption", caption);
        var urlBuilder_ = _client.CreateURLBuilder("/api/Layout/ExistsLayoutRow", urlQuery);
        return _client.Execute<bool>(HttpMethod.Get, urlBuilder_.ToString());
    }
}
