/*
 * Caches the current user's permissions for navigator nodes, document and directory types,
 * provider types and accessible subsystems, and answers queries from those caches.
 * LoadAllPermissionsIfNecessary fills them once. When offline it reads the local database.
 * Otherwise it calls the API, then copies the data to the local database if offline mode is
 * available. Clear empties the caches and allows a reload. Navigator-node and provider lookups
 * grant full access when no entry exists, and admins bypass navigator checks.
 */
using QuataVik.SME.Common.Models.UserAccess;
using QuataVik.SME.Common.Parameters;

namespace QuataVik.SME.Core.UI.Services;

public class UserAccessService : IUserAccessService
{
    #region Fields & Constructor

    /// <summary>
    /// Keyed by subsystem and node id together, so the same node id can carry different permissions
    /// in different subsystems.
    /// </summary>
    protected Dictionary<NavigatorNodeKey, NavigatorNodePermission> _currentUserAccessTree = new ();
    protected Dictionary<short, ProviderPermission> _providerTypesWithPermissions = new ();
    protected Dictionary<short, POPermission> _docTypesWithPermissions = new ();
    protected Dictionary<short, POPermission> _dirTypesWithPermissions = new ();
    private List<SubsystemAccess> _accessibleSubsystems = new ();
    /// <summary>
    /// Set after the first successful load and reset only by Clear; it stops repeated loads.
    /// </summary>
    protected bool _isLoadedAtLeastOnce;

    #endregion Fields & Constructor

    #region Public Methods

    public virtual List<SubsystemAccess> GetAccessibleSubsystems()
    {
        // Copies the cached list so the extra entry below never enters the cache, and repeated
        // calls do not pile up duplicates.
        var accessibleSubsystems = new List<SubsystemAccess>(_accessibleSubsystems);

        // Adds a partly accessible extra subsystem only when the navigator name parameter is not
        // blank.
        if (!string.IsNullOrWhiteSpace(Settings.ParametersService.UserAWPNavigatorName()))
        {
            accessibleSubsystems.Add(new SubsystemAccess
            {
                SubsystemId = QuataVik.SME.Trade.Common.SmartEnums.SubsystemTypesSE.UserAWPConst,
                IsPartly = true,
            });
        }

        return accessibleSubsystems;
    }

    public bool IsSubsystemAccessible(short subsystemId, out bool partlyAccess)
    {
        partlyAccess = false;
        // Goes through GetAccessibleSubsystems so the extra subsystem counts too; Find returns the
        // first match only.
        var subsystemAccess = GetAccessibleSubsystems().Find(p => p.SubsystemId == subsystemId);

        if (subsystemAccess is null)
        {
            return false;
        }

        partlyAccess = subsystemAccess.IsPartly;
        return true;
    }

    public bool IsSubsystemAccessible(short subsystemId) => IsSubsystemAccessible(subsystemId, out _);

    /// <summary>
    /// Returns the cached dictionary itself, not a copy, so a later Clear also empties what a
    /// caller already holds.
    /// </summary>
    public IReadOnlyDictionary<NavigatorNodeKey, NavigatorNodePermission> GetAccessTree()
    {
        return _currentUserAccessTree;
    }

    public POPermission GetDocumentPermission(short docType)
    {
        // Uses the indexer, so a docType without a loaded entry throws KeyNotFoundException
        // instead of getting a default.
        return _docTypesWithPermissions[docType];
    }

    public POPermission GetDirectoryPermission(short dirType)
    {
        // Like documents, an unknown dirType throws KeyNotFoundException.
        return _dirTypesWithPermissions[dirType];
    }

    public IReadOnlyDictionary<short, POPermission> GetDocumentsPermissions()
    {
        return _docTypesWithPermissions;
    }

    public IReadOnlyDictionary<short, POPermission> GetDirectoriesPermissions()
    {
        return _dirTypesWithPermissions;
    }

    public ProviderPermission GetProviderPermission(short providerType)
    {
        // A provider type with no entry gets view and operation rights.
        return _providerTypesWithPermissions.TryGetValue(providerType, out var permission) ? permission : new ProviderPermission(allowView: true, allowOperation: true);
    }

    public List<NavigatorNodeAccess> GetAccessTreeList(int userId)
    {
        // Queries the API for the given user each time and bypasses the cache.
        return Settings.CreateApiClient().UserAccessRoutes.GetAccessTree(userId);
    }

    /// <summary>
    /// Checks whether navigator node is available to work with for current user
    /// </summary>
    /// <param name="subsystemId">
    /// Subsystem Id
    /// </param>
    /// <param name="nodeAccessId">
    /// System name of navigator node
    /// </param>
    public NavigatorNodePermission GetNavigatorNodePermission(short subsystemId, short nodeAccessId)
    {
        if (Settings.LoginService.IsAdmin)
        {
            return new NavigatorNodePermission(allowView: true, allowOperation: true);
        }

        // A missing key grants full access: if (5, 12) was never loaded, view and operation are
        // both allowed.
        return GetAccessTree().TryGetValue(new NavigatorNodeKey(subsystemId, nodeAccessId), out var permission)
                ? permission : new NavigatorNodePermission(allowView: true, allowOperation: true);
    }

    /// <summary>
    /// Checks whether navigator node is available for viewing by current user
    /// </summary>
    /// <param name="nodeAccessId">
    /// System name of navigator node
    /// </param>
    public bool CanViewNavigatorNode(short nodeAccessId)
    {
        if (Settings.LoginService.IsAdmin)
        {
            return true;
        }

        // Matches the node id across every subsystem. A node with no entries is viewable by
        // default, but once entries exist, one of them must allow viewing.
        var foundKeys = GetAccessTree().Keys.Where(p => p.NodeAccessId == nodeAccessId);

        // For example, a node in two subsystems with AllowView false and true is viewable; with
        // false in both it is not.
        if (foundKeys.Any())
        {
            foreach (var nodeKey in foundKeys)
            {
                // The keys come from this same dictionary, so the lookup finds each of them.
                if (GetAccessTree().TryGetValue(nodeKey, out var item))
                {
                    if (item.AllowView)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        return true;
    }

    public void LoadAllPermissionsIfNecessary()
    {
        if (!_isLoadedAtLeastOnce)
        {
            // When offline, the local database is the only source, and nothing is written back.
            if (Settings.IsOffline)
            {
                LoadAllPermissionsFromLocalDB();
            }
            else
            {
                LoadAllPermissionsFromService();

                // Only data freshly loaded from the service is copied to the local database.
                if (Settings.OfflineModeIsAvailable)
                {
                    StoreAllPermissionsInLocalDB();
                }
            }

            // If either load throws, the flag stays false and the next call tries again.
            _isLoadedAtLeastOnce = true;
        }
    }

    #endregion Public Methods

    #region Protected Methods

    /// <summary>
    /// Fills cached collection from database
    /// </summary>
    protected virtual void LoadAllPermissionsFromService()
    {
        // Dictionary.Add throws on duplicate keys, so the caches must be empty first, which Clear
        // ensures before a reload.
        foreach (var nodeAccess in Settings.CreateApiClient().UserAccessRoutes.GetAccessTree(-1))
        {
            _currentUserAccessTree.Add(new NavigatorNodeKey(nodeAccess.SubsystemId, nodeAccess.NodeAccessId), new NavigatorNodePermission(nodeAccess.AllowView, nodeAccess.AllowOperation));
        }

        // Each permission set is fetched through a newly created API client.
        foreach (var docAccess in Settings.CreateApiClient().UserAccessRoutes.GetDocumentsPermissions())
        {
            _docTypesWithPermissions.Add(docAccess.POType, new POPermission(allowAdd: docAccess.AllowAdd, allowEdit: docAccess.AllowEdit, allowView: docAccess.AllowView, allowDelete: docAccess.AllowDelete));
        }

        foreach (var directoryAccess in Settings.CreateApiClient().UserAccessRoutes.GetDirectoriesPermissions())
        {
            _dirTypesWithPermissions.Add(directoryAccess.POType, new POPermission(allowAdd: directoryAccess.AllowAdd, allowEdit: directoryAccess.AllowEdit, allowView: directoryAccess.AllowView, allowDelete: directoryAccess.AllowDelete));
        }

        foreach (var providerAccess in Settings.CreateApiClient().UserAccessRoutes.GetProvidersPermissions())
        {
            _providerTypesWithPermissions.Add(providerAccess.ProviderType, new ProviderPermission(providerAccess.AllowView, providerAccess.AllowOperation));
        }

        foreach (var subsystemAccess in Settings.CreateApiClient().UserAccessRoutes.GetAccessibleSubsystems())
        {
            _accessibleSubsystems.Add(new SubsystemAccess
            {
                SubsystemId = subsystemAccess.SubsystemId,
                IsPartly = subsystemAccess.IsPartly,
            });
        }
    }

    /// <summary>
    /// Stores cached collection in local database
    /// </summary>
    void StoreAllPermissionsInLocalDB()
    {
        // Writes the five caches as they stand after the service load.
        Settings.LocalDBUserAccessService.StoreAccessTreeInLocalDB(_currentUserAccessTree);
        Settings.LocalDBUserAccessService.StoreDocumentPermissionsInLocalDB(_docTypesWithPermissions);
        Settings.LocalDBUserAccessService.StoreDirectoriesPermissionsInLocalDB(_dirTypesWithPermissions);
        Settings.LocalDBUserAccessService.StoreProviderPermissionsInLocalDB(_providerTypesWithPermissions);
        Settings.LocalDBUserAccessService.StoreAccessibleSubsystemsInLocalDB(_accessibleSubsystems);
    }

    public bool ExistUserRole(int userId)
    {
        // Asks the API directly; cached permissions play no part.
        return Settings.CreateApiClient().UserAccessRoutes.ExistUserRole(userId);
    }

    #endregion Protected Methods

    #region Local DB methods

    /// <summary>
    /// Loads user access data from local database into cached collection
    /// </summary>
    void LoadAllPermissionsFromLocalDB()
    {
        // Replaces each cache with the loaded collection instead of adding into it, so earlier
        // contents are dropped.
        _currentUserAccessTree = Settings.LocalDBUserAccessService.LoadAccessTreeFromLocalDB();
        _docTypesWithPermissions = Settings.LocalDBUserAccessService.LoadDocumentPermissionsInLocalDB();
        _dirTypesWithPermissions = Settings.LocalDBUserAccessService.LoadDirectoriesPermissionsInLocalDB();
        _providerTypesWithPermissions = Settings.LocalDBUserAccessService.LoadProviderPermissionsFromLocalDB();
        _accessibleSubsystems = Settings.LocalDBUserAccessService.LoadAccessibleSubsystemsFromLocalDB();
    }

    public void Clear()
    {
        // Empties the collections in place and resets the flag, so the next
        // LoadAllPermissionsIfNecessary loads again.
        _currentUserAccessTree.Clear();
        _docTypesWithPermissions.Clear();
        _dirTypesWithPermissions.Clear();
        _providerTypesWithPermissions.Clear();
        _accessibleSubsystems.Clear();
        _isLoadedAtLeastOnce = false;
    }

    #endregion Local DB methods
}
