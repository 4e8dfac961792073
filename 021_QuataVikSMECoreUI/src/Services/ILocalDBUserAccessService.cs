/*
 * Writes the user's access data into the local database and reads it back. This covers the
 * navigator access tree, directory and document permissions keyed by short type code, provider
 * permissions and accessible subsystems. Each Load method returns the same collection type that
 * its Store counterpart takes. The members carry an explicit public modifier, which interfaces
 * allow.
 */
using QuataVik.SME.Common.Models.UserAccess;
using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Core.UI.Services;

public interface ILocalDBUserAccessService
{
    public void StoreAccessTreeInLocalDB(Dictionary<NavigatorNodeKey, NavigatorNodePermission> currentUserAccessTree);

    public void StoreDirectoriesPermissionsInLocalDB(Dictionary<short, POPermission> dirTypesWithPermissions);

    public void StoreDocumentPermissionsInLocalDB(Dictionary<short, POPermission> docTypesWithPermissions);

    public void StoreProviderPermissionsInLocalDB(Dictionary<short, ProviderPermission> providerTypesWithPermissions);

    public void StoreAccessibleSubsystemsInLocalDB(List<SubsystemAccess> accessibleSubsystems);

    public Dictionary<NavigatorNodeKey, NavigatorNodePermission> LoadAccessTreeFromLocalDB();

    public Dictionary<short, POPermission> LoadDirectoriesPermissionsInLocalDB();

    public Dictionary<short, POPermission> LoadDocumentPermissionsInLocalDB();

    public Dictionary<short, ProviderPermission> LoadProviderPermissionsFromLocalDB();

    public List<SubsystemAccess> LoadAccessibleSubsystemsFromLocalDB();
}
