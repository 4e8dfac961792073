/*
 * Declares grid panel operations: the filter-row switch, expanding all groups or one level,
 * collapsing, the grouping level, visible columns and best fit.
 */
using DevExpress.Xpf.Grid;
using System.Collections.Generic;

namespace QuataVik.SME.Core.UI.DataViews
{

    public interface IPanelView
    {
        bool ShowFilterRow { get; set; }
        void ExpandGroups();
        void ExpandGroupLevel(int level);
        void CollapseGroups();

        int GroupingLevel { get; }
        IEnumerable<ColumnBase> GetVisibleColumns();
        void BestFitColumn(GridColumn col);
    }
}
