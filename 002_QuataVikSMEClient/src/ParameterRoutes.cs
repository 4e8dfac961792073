/*
 * Wraps the server's parameter endpoints as async calls, each paired with a blocking twin that
 * runs it through AsyncHelper.RunSync without passing a cancellation token. Every call builds its
 * URL through the shared ApiClient, sometimes adding a UrlQuery, then hands the HTTP method, URL,
 * token and any body to ExecuteAsync, which yields the typed result. Reads go out as GET, with the
 * user and parameter ids in the path or query string. Writes go out as POST with
 * ParameterStoreRequestModel bodies. No state is held beyond the client reference, so the calls
 * can be made in any order.
 */
using QuataVik.SME.Common.Models.Parameter;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;

namespace QuataVik.SME.Client;

public class ParameterRoutes
{
    /// <summary>
    /// Supplied by the owner at construction; every route here builds its URL and sends its request
    /// through it.
    /// </summary>
    private readonly ApiClient client;

    /// <summary>
    /// Internal, so only code in this assembly can create the routes.
    /// </summary>
    internal ParameterRoutes(ApiClient client)
    {
        this.client = client;
    }

    public async System.Threading.Tasks.Task<List<ParameterResponseModel>> GetValuesAsync(int userId, bool alsoRoleParams = false, System.Threading.CancellationToken cancellationToken = default)
    {
        // Both values are always added to the query, so the flag is sent even when it keeps its
        // default of false.
        var urlQuery = new UrlQuery().Add("userId", userId)
                                     .Add("alsoRoleParams", alsoRoleParams);
        var urlBuilder_ = client.CreateURLBuilder("/api/Parameter/Values", urlQuery);
        return await client.ExecuteAsync<List<ParameterResponseModel>>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }
    /// <summary>Blocking version of <see cref="GetValuesAsync"/>.</summary>
    public List<ParameterResponseModel> GetValues(int userId, bool alsoRoleParams = false) => AsyncHelper.RunSync(async () => await GetValuesAsync(userId, alsoRoleParams));

    public async System.Threading.Tasks.Task<List<ParameterResponseModel>> GetGeneralValuesAsync(System.Threading.CancellationToken cancellationToken = default)
    {
        // Takes no user id, so the request carries nothing but the fixed path.
        var urlBuilder_ = client.CreateURLBuilder("/api/Parameter/GeneralValues");
        return await client.ExecuteAsync<List<ParameterResponseModel>>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }
    /// <summary>Blocking version of <see cref="GetGeneralValuesAsync"/>.</summary>
    public List<ParameterResponseModel> GetGeneralValues() => AsyncHelper.RunSync(async () => await GetGeneralValuesAsync());

    /// <param name="paramId">The id of the parameter for which you want to get the values</param>

    public async System.Threading.Tasks.Task<List<ParameterForUsersResponseModel>> GetValuesForUsersAsync(short paramId, System.Threading.CancellationToken cancellationToken = default)
    {
        // The short id is widened to int before it goes into the query; every short fits in an
        // int, so an id of 12 is sent as 12.
        var urlQuery = new UrlQuery().Add("paramId", (int)paramId);
        var urlBuilder_ = client.CreateURLBuilder("/api/Parameter/ValuesForUsers", urlQuery);
        return await client.ExecuteAsync<List<ParameterForUsersResponseModel>>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }
    /// <summary>Blocking version of <see cref="GetValuesForUsersAsync"/>.</summary>
    public List<ParameterForUsersResponseModel> GetValuesForUsers(short paramId) => AsyncHelper.RunSync(async () => await GetValuesForUsersAsync(paramId));

    /// <param name="id">The id of the parameter. <see cref="ParameterID" /></param>
    public async System.Threading.Tasks.Task<string> GetValueAsync(short id, int userId, System.Threading.CancellationToken cancellationToken = default)
    {
        var urlQuery = new UrlQuery().Add("userId", userId);
        // The parameter id goes into the path and the user into the query, so id 5 with user 7
        // targets /api/Parameter/Value/5 with a userId of 7.
        var urlBuilder_ = client.CreateURLBuilder($"/api/Parameter/Value/{id}", urlQuery);
        return await client.ExecuteAsync<string>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }
    /// <summary>Blocking version of <see cref="GetValueAsync"/>.</summary>
    public string GetValue(short id, int userId) => AsyncHelper.RunSync(async () => await GetValueAsync(id, userId));

    /// <param name="id">The id of the parameter. <see cref="ParameterID" /></param>
    public async System.Threading.Tasks.Task<string> GetGeneralValueAsync(short id, System.Threading.CancellationToken cancellationToken = default)
    {
        // The general counterpart of GetValueAsync: same path shape, but no user query is
        // attached.
        var urlBuilder_ = client.CreateURLBuilder($"/api/Parameter/GeneralValue/{id}");
        return await client.ExecuteAsync<string>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }
    /// <summary>Blocking version of <see cref="GetGeneralValueAsync"/>.</summary>
    public string GetGeneralValue(short id) => AsyncHelper.RunSync(async () => await GetGeneralValueAsync(id));

    public async System.Threading.Tasks.Task SetValuesAsync(List<ParameterStoreRequestModel> parameters, System.Threading.CancellationToken cancellationToken = default)
    {
        // Same path as GetValuesAsync; only POST instead of GET selects the store action. The
        // whole list travels as one body, and no result is read back.
        var urlBuilder_ = client.CreateURLBuilder("/api/Parameter/Values");
        await client.ExecuteAsync(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, parameters);
    }
    /// <summary>Blocking version of <see cref="SetValuesAsync"/>.</summary>
    public void SetValues(List<ParameterStoreRequestModel> parameters) => AsyncHelper.RunSync(async () => await SetValuesAsync(parameters));

    /// <param name="id">The id of the parameter. <see cref="ParameterID"/></param>
    /// <param name="value">The value of the parameter</param>

    public async System.Threading.Tasks.Task SetValueAsync(short id, string value, int userId, bool isDefault = false, System.Threading.CancellationToken cancellationToken = default)
    {
        // Packs the arguments into the same model that SetValuesAsync sends in bulk, so the id
        // ends up both in this body and in the path below.
        var request = new ParameterStoreRequestModel
        {
            Id = id,
            Value = value,
            UserId = userId,
            IsDefault = isDefault
        };
        // The blocking SetValue below fills userId with -1 when the caller leaves it out, whereas
        // this async method has no default for it.
        var urlBuilder_ = client.CreateURLBuilder($"/api/Parameter/Value/{id}");
        await client.ExecuteAsync(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request);
    }
    /// <summary>Blocking version of <see cref="SetValueAsync"/>.</summary>
    public void SetValue(short id, string value, int userId = -1, bool isDefault = false) => AsyncHelper.RunSync(async () => await SetValueAsync(id, value, userId, isDefault));
}
