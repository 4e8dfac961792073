/*
 * Forwards connection deletion to the API's CommonCoreRoutes; GetDatabaseUsers throws
 * NotSupportedException here and is virtual so subclasses can override it.
 */
using QuataVik.SME.Client;

namespace QuataVik.SME.Core.UI.Services;

public class CommonCoreService : ICommonCoreService
{
    protected virtual ApiClient Client => Settings.CreateApiClient();

    public void DeleteDbConnection(short id)
    {
        Client.CommonCoreRoutes.DeleteDbConnection(id);
    }
    
    public virtual List<int> GetDatabaseUsers()
    {
        throw new NotSupportedException();
    }
}
