using QuataVik.SME.Common.Models;

#pragma warning disable
namespace QuataVik.SME.Client.Models.TreeNodes
{
    using QuataVik.SME.Common.Models.TreeNodes;

    /// <summary>
    /// Запрос
    /// </summary>
    public class TreeNodeStoreRequestModelBase
    {
        /// <summary>
        /// Запрос
        /// </summary>
        public POStoreRequest StoreRequest { get; set; } = null;

        /// <summary>
        /// Узел дерева
        /// </summary>
        public TreeNode TreeNode { get; set; }
    }
}

#pragma warning restore
