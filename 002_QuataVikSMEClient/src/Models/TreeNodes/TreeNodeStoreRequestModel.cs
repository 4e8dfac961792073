using QuataVik.SME.Common.Models;

#pragma warning disable
namespace QuataVik.SME.Client.Models.TreeNodes
{
    /// <summary>
    /// Wire form of TreeNodeStoreRequestModelBase, with the node replaced by its JSON text.
    /// </summary>
    public class TreeNodeStoreRequestModel
    {
        /// <summary>
        /// Запрос
        /// </summary>
        public POStoreRequest StoreRequest { get; set; } = null;

        /// <summary>
        /// Узел дерева в формате JSON.
        /// </summary>
        public string JSONDocument { get; set; }
    }
}

#pragma warning restore
