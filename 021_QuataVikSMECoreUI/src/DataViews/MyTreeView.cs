/*
 * Adapts a DevExpress tree list view to IPanelView, treating node depth as grouping depth.
 * TreeLevel and ExpandGroupLevel walk the node tree recursively from the roots, and turning the
 * filter row on moves focus and editing into it.
 */
using System;
using System.Collections.Generic;
using DevExpress.Xpf.Grid;
using System.Windows;
using System.Windows.Controls;
using System.Collections;
using DevExpress.Xpf.Editors;
using QuataVik.SME.Core.UI.Controls;

namespace QuataVik.SME.Core.UI.DataViews
{
    public class MyTreeView : TreeListView, IPanelView
    {
        /// <summary>
        /// Depth-first walk that raises maxLevel to the highest Level found in this node's subtree,
        /// the node itself included.
        /// </summary>
        public static void CompareLevel(TreeListNode node, ref int maxLevel)
        {
            if (node.Level > maxLevel)
                maxLevel = node.Level;
            foreach (TreeListNode item in node.Nodes)
                CompareLevel(item, ref maxLevel);
        }

        public int TreeLevel
        {
            get
            {
                // Starts at 1, so the result is never below 1, even with no nodes; nodes at levels
                // 0, 1 and 2 give 2.
                int MaxLevel = 1;
                foreach (TreeListNode node in base.Nodes)
                {
                    if (node.Level > MaxLevel)
                        MaxLevel = Convert.ToInt32(node.Level);
                    foreach (TreeListNode itemNode in node.Nodes)
                    {
                        CompareLevel(itemNode, ref MaxLevel);
                    }
                }
                return MaxLevel;
            }
        }

        int IPanelView.GroupingLevel => TreeLevel;
        public void CollapseGroups() => base.CollapseAllNodes();
        public void ExpandGroups() => base.ExpandAllNodes();

        public void ExpandGroupLevel(int level)
        {
            base.CollapseAllNodes();
            // After the decrement, ExpandGroupLevel(3) expands nodes with Level up to 2, and the
            // walk never descends below a node whose Level exceeds the limit, so deeper nodes stay
            // collapsed.
            level--;
            foreach (TreeListNode node in base.Nodes)
            {
                if (node.Level <= level)
                    node.IsExpanded = true;
                if (node.Level <= level)
                    foreach (TreeListNode itemNode in node.Nodes)
                    {
                        InnerExpandNodes(itemNode, level);
                    }

            }
        }

        private static void InnerExpandNodes(TreeListNode node, int level)
        {
            // A limit of 0 expands only qualifying root nodes, because this check stops the walk
            // before any child is touched.
            if (level == 0)
                return;
            if (node.Level <= level)
                node.IsExpanded = true;
            if (node.Level <= level)
                foreach (TreeListNode itemNode in node.Nodes)
                {
                    InnerExpandNodes(itemNode, level);
                }
        }

        public bool ShowFilterRow
        {
            get => this.ShowAutoFilterRow;
            set
            {
                this.ShowAutoFilterRow = value;
                if (value)
                {
                    // Defaults to the second visible column when there is more than one, but the
                    // first visible column with SortIndex 0 wins; with no visible columns col
                    // stays null.
                    GridColumn? col = null;
                    if (this.VisibleColumns.Count > 1)
                        col = (GridColumn)this.VisibleColumns[1];
                    for (int i = 0; i <= this.VisibleColumns.Count - 1; i++)
                    {
                        if (this.VisibleColumns[i].SortIndex == 0)
                        {
                            col = (GridColumn)this.VisibleColumns[i];
                            break;
                        }
                    }
                    // Queued on the dispatcher so focusing runs after this setter returns; the
                    // view's Parent must be a GridControl for the cast to succeed.
                    this.Dispatcher.BeginInvoke(() =>
                    {
                        this.FocusedRowHandle = GridControl.AutoFilterRowHandle;
                        ((GridControl)this.Parent).CurrentColumn = col;
                        this.ShowEditor();

                    });
                }
            }
        }

        public IEnumerable<ColumnBase> GetVisibleColumns() => this.VisibleColumns;
        public void FitColumn(GridColumn col) => this.BestFitColumn(col);
        void IPanelView.BestFitColumn(GridColumn col) => this.FitColumn(col);
    }
}
