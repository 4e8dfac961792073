using QuataVik.SME.Common.Models;
using System.Collections.Generic;

#pragma warning disable
namespace QuataVik.SME.Client.Models.TreeNodes
{
    /// <summary>
    /// Raw server reply. TreeRoutes.StoreAsync turns JSONDocument into the TreeNode of
    /// TreeNodeStoreResponseModelBase.
    /// </summary>
    public class TreeNodeStoreResponseModel
    {
        /// <summary>
        /// Код директории.
        /// </summary>
        public string TreeId { get; set; }

        /// <summary>
        /// Коллекция исключений
        /// </summary>
        public List<QuataVik.SME.Common.Models.ExceptionModel> Exceptions { get; set; }

        /// <summary>
        /// Узел дерева в формате JSON.
        /// </summary>
        public string JSONDocument { get; set; }
    }
}

#pragma warning restore
