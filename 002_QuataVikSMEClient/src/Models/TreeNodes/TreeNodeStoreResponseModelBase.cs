/*
 * Holds a stored tree node in typed form, alongside its tree id and exceptions.
 * TreeRoutes.StoreAsync fills Exceptions, and it fills TreeNode only when the server returns JSON
 * text.
 */
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.TreeNodes;
using System.Collections.Generic;

#pragma warning disable
namespace QuataVik.SME.Client.Models.TreeNodes
{
    public class TreeNodeStoreResponseModelBase
    {
        /// <summary>
        /// Код дерева.
        /// </summary>
        public string TreeId { get; set; }

        /// <summary>
        /// Коллекция исключений
        /// </summary>
        public List<QuataVik.SME.Common.Models.ExceptionModel> Exceptions { get; set; }

        /// <summary>
        /// Узел дерева.
        /// </summary>
        public TreeNode TreeNode { get; set; }
    }
}

#pragma warning restore
