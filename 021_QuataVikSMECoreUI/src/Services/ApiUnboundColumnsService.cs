/*
 * Passes unbound column reads, stores and deletes, by group and name, to the API client's
 * UnboundColumns routes and returns their results unchanged.
 */
using QuataVik.SME.Client;
using QuataVik.SME.Common.Models.UnboundColumns;

namespace QuataVik.SME.Core.UI.Services;

public class ApiUnboundColumnsService : IUnboundColumnsService
{
    /// <summary>
    /// Each read calls Settings.CreateApiClient() again; no client is kept between calls.
    /// </summary>
    public ApiClient Client { get { return Settings.CreateApiClient(); } }
    
    public UnboundColumn Get(string group, string name)
    {
        return Client.UnboundColumns.Get(group, name);
    }
    
    public List<UnboundColumn> Get(string group)
    {
        return Client.UnboundColumns.GetList(group);
    }

    public bool Store(UnboundColumn column)
    {
        return Client.UnboundColumns.Store(column);
    }

    public bool Delete(UnboundColumn column)
    {
        return Client.UnboundColumns.Delete(column);
    }   
}
