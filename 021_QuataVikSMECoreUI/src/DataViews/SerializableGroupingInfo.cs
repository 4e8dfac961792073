/*
 * Bundles a named list of GroupingColumn settings together with the ShowQty flag.
 */
using System.ComponentModel;

namespace QuataVik.SME.Core.UI.DataViews
{
    public class SerializableGroupingInfo
    {
        public bool ShowQty { get; set; }
        public BindingList<GroupingColumn> ColumnsInfo { get; set; }
        public string Name { get; set; }
    }
}
