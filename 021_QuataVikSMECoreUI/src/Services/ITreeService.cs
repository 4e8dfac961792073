using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.TreeNodes;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.PersistableObject;

namespace QuataVik.SME.Core.UI.Services;

using TreeNode = QuataVik.SME.Common.Models.TreeNodes.TreeNode;

/// <summary>
/// Tree-shaped directories; each node is identified by its treeId together with its code.
/// </summary>
public interface ITreeService
{
    /// <summary>
    /// Сохранит дерево
    /// </summary>
    TreeNode Store(TreeNode node, POStoreRequest sr);

    /// <summary>
    /// Создаст дерево
    /// </summary>
    TreeNode Create(string treeId);

    /// <summary>
    /// Вернет дерево по TreeID/Code 
    /// </summary>
    TreeNode Load(string treeId, string code);

    /// <summary>
    /// Удалит дерево
    /// </summary>
    void Delete(string treeId, string code, bool withoutValidation = false);

    /// <summary>
    /// Вернет окно по TreeID
    /// </summary>
    IPOWindow CreatePOWindow(string treeId);

    /// <summary>
    /// Вернет окно по узлу дерева
    /// </summary>
    IPOWindow CreatePOWindow(TreeNode treeNode);

    /// <summary>
    /// Откроет окно с узлом дерева TreeId в режиме WindowViewMode из аргумента.
    /// </summary>
    void ShowWindow(string treeId, string code, WindowViewMode viewMode,int dvpId = -1);

    /// <summary>
    /// Откроет окно с узлом дерева в режиме WindowViewMode из аргумента.
    /// </summary>
    void ShowWindow(TreeNode treeNode, WindowViewMode viewMode,int dvpId = -1);

    /// <summary>
    /// Создаст копию дерева
    /// </summary>
    TreeNode CreateCopy(string treeId,string code);
}
