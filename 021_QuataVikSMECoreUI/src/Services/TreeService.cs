/*
 * Wraps the API client's tree routes for creating, loading, copying, storing and deleting tree
 * nodes, and for showing a node in a window. Store and Delete turn a server-reported failure into
 * an ASException and, on success, refresh the core tree cache so later reads see the change; the
 * other routes return the server result as is.
 */
using QuataVik.SME.Client;
using QuataVik.SME.Client.Models.TreeNodes;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.TreeNodes;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Core.UI.TreeNode;
using TreeNodeDeleteRequestModel = QuataVik.SME.Client.Models.TreeNodes.TreeNodeDeleteRequestModel;

namespace QuataVik.SME.Core.UI.Services;

public class TreeService : ITreeService
{
    protected virtual ApiClient Client => Settings.CreateApiClient();

    public Common.Models.TreeNodes.TreeNode Store(Common.Models.TreeNodes.TreeNode node, Common.Models.POStoreRequest sr)
    {
        var storeRequest = new TreeNodeStoreRequestModelBase { TreeNode = node, StoreRequest = sr };
        var response = Client.TreeRoutes.Store(storeRequest);
        // Only the first reported exception is thrown; its message, field name and code are copied
        // over.
        if (response.Exceptions != null && response.Exceptions.Count > 0)
        {
            throw new ASException(response.Exceptions[0].Message, response.Exceptions[0].FieldName)
            {
                ErrorCode = response.Exceptions[0].Code
            };
        }

        // The cache refresh runs only after a successful store, since a failure throws first.
        Settings.CoreCacheService.Tree.Refresh(true, false);
        return response.TreeNode;
    }

    public Common.Models.TreeNodes.TreeNode Create(string treeId)
    {
        return Client.TreeRoutes.Create(treeId);
    }

    public Common.Models.TreeNodes.TreeNode Load(string treeId, string code)
    {
        return Client.TreeRoutes.Load(treeId, code);
    }

    public void Delete(string treeId, string code, bool withoutValidation = false)
    {
        var request = new TreeNodeDeleteRequestModel
        {
            WithoutValidation = withoutValidation,
            Code = code,
        };

        var response = Client.TreeRoutes.Delete(treeId, request);
        // Delete reports at most one exception, unlike the list returned by Store.
        if (response.Exception != null)
        {
            throw new ASException(response.Exception.Message, response.Exception.FieldName)
            {
                ErrorCode = response.Exception.Code
            };
        }

        Settings.CoreCacheService.Tree.Refresh(true, false);
    }

    public IPOWindow CreatePOWindow(string treeId)
    {
        return new TreeNodeWindow(treeId);
    }

    public IPOWindow CreatePOWindow(Common.Models.TreeNodes.TreeNode treeNode)
    {
        return new TreeNodeWindow(treeNode);
    }

    public void ShowWindow(
        string treeId,
        string code,
        Enums.WindowViewMode viewMode,
        int dvpId = -1)
    {
        // Loads the node from the server first, then shows it through the node overload.
        ShowWindow(Load(treeId, code), viewMode, dvpId);
    }

    public void ShowWindow(
        Common.Models.TreeNodes.TreeNode treeNode,
        Enums.WindowViewMode viewMode,
        int dvpId = -1)
    {
        var treeNodeWindow = CreatePOWindow(treeNode);

        // -1 means no DVP id was given, so the window keeps its own DVPID.
        if (dvpId != -1)
        {
            treeNodeWindow.DVPID = dvpId;
        }

        treeNodeWindow.Show(viewMode);
    }

    public Common.Models.TreeNodes.TreeNode CreateCopy(string treeId, string code)
    {
        return Client.TreeRoutes.CreateCopy(treeId, code);
    }
}
