/*
 * Data shapes for navigation trees: a recursive node that has a caption, an icon, an activation
 * condition and a hidden flag, plus a result that lists the available trees along with a Default
 * string.
 */
using QuataVik.SME.Client.JsonSerialization;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace QuataVik.SME.Client.Models.NavigatorTree
{
    public class NavigatorTreeNode
    {
        public string Caption { get; set; }

        public string Name { get; set; }

        public string Module { get; set; }

        public string Icon { get; set; }

        /// <summary>
        /// Child nodes use the same type, so a tree can nest to any depth.
        /// </summary>
        public List<NavigatorTreeNode> Nodes { get; set; }

        public NavigatorTreeNodeType8X Type { get; set; } 

        public string ActivationCondition { get; set; }

        public bool IsHidden { get; set; }
    }

    public class NavigatorTreeResult
    {
        public List<NavigatorTree> AvailableNavigatorTrees { get; set; }

        public string Default { get; set; }
    }
}
