using System.Collections.Generic;
using QuataVik.SME.Common.Models.UserAccess;

namespace QuataVik.SME.Core.UI.Services;

/// <summary>
/// Provides access information for the current user.
/// </summary>
public interface IUserAccessService
{
    /// <summary>
    /// Retrieves the list of subsystems accessible to the user.
    /// </summary>
    /// <returns>List of accessible subsystems with their access types (full/partial)</returns>
    List<SubsystemAccess> GetAccessibleSubsystems();
    /// <summary>
    /// Determines whether the specified subsystem is accessible to the current user.
    /// </summary>
    /// <param name="subsystemId">The subsystem Id to check.</param>
    /// <param name="partlyAccess">
    /// When the method returns <c>true</c>, indicates whether the user has partial access to the subsystem.
    /// </param>
    /// <returns>
    /// <c>true</c> if the user has access to the specified subsystem; otherwise, <c>false</c>.
    /// </returns>
    bool IsSubsystemAccessible(short subsystemId, out bool partlyAccess);
    /// <summary>
    /// Determines whether the specified subsystem is accessible to the current user.
    /// </summary>
    /// <param name="subsystemId">The subsystem Id to check.</param>
    /// <returns>
    /// <c>true</c> if the user has access to the specified subsystem; otherwise, <c>false</c>.
    /// </returns>

    bool IsSubsystemAccessible(short subsystemId);

    /// <summary>
    /// Retrieves the full access tree for the current user.
    /// </summary>
    /// <returns>Dictionary of access nodes keyed by NavigatorNodeKey</returns>
    IReadOnlyDictionary<NavigatorNodeKey, NavigatorNodePermission> GetAccessTree();

    /// <summary>
    /// Gets the permission for a document type.
    /// </summary>
    /// <param name="docType">Document type.</param>
    /// <returns>
    /// Permission for the document type.
    /// </returns>
    POPermission GetDocumentPermission(short docType);

    /// <summary>
    /// Gets the permission for a directory type.
    /// </summary>
    /// <param name="dirType">Directory type.</param>
    /// <returns>
    /// Permission for the directory type.
    /// </returns>
    POPermission GetDirectoryPermission(short dirType);

    /// <summary>
    /// Gets the permissions for all document types.
    /// </summary>
    /// <returns>
    /// Dictionary mapping document type to its permission.
    /// </returns>
    IReadOnlyDictionary<short, POPermission> GetDocumentsPermissions();

    /// <summary>
    /// Gets the permissions for all directory types.
    /// </summary>
    /// <returns>
    /// Dictionary mapping directory type to its permission.
    /// </returns>
    IReadOnlyDictionary<short, POPermission> GetDirectoriesPermissions();

    /// <summary>
    /// Gets the permissions for a provider type.
    /// </summary>
    /// <param name="providerType">Provider type.</param>
    /// <returns>
    /// ProviderPermission object with provider-specific permissions.
    /// </returns>
    ProviderPermission GetProviderPermission(short providerType);
    /// <summary>
    /// Unlike the other members, which describe the current user, this takes an explicit user id
    /// and returns a flat list rather than the keyed tree from GetAccessTree.
    /// </summary>
    List<NavigatorNodeAccess> GetAccessTreeList(int userId);

    /// <summary>
    /// Retrieves the permission for a navigator node.
    /// </summary>
    /// <param name="subsystemId">The subsystem Id for node </param>
    /// <param name="nodeAccessId">The node access Id (POId) to check.</param>
    /// <returns>
    /// NavigatorNodePermission object with granular access flags for the node
    /// </returns>
    NavigatorNodePermission GetNavigatorNodePermission(short subsystemId, short nodeAccessId);

    /// <summary>
    /// Determines whether the user has access to the specified navigator node.
    /// </summary>
    /// <param name="nodeAccessId">The node access Id (POId) to check.</param>
    /// <returns>
    /// <c>true</c> if the user has access to the specified node; otherwise, <c>false</c>.
    /// </returns>
    bool CanViewNavigatorNode(short nodeAccessId);
    /// <summary>
    /// Checks whether a role with the given id exists in the system.
    /// </summary>
    /// <param name="userId">The id of the role to check.</param>
    /// <returns>true if the role exists; otherwise, false.</returns>
    bool ExistUserRole(int userId);

    /// <summary>
    /// Loads all permissions if they have not been loaded yet.
    /// </summary>
    void LoadAllPermissionsIfNecessary();
    /// <summary>
    /// Clears the cached access information for the current user.
    /// </summary>
    void Clear();

}
