/*
 * Holds a data view's layout: visible column names, ColumnOrder sort entries, grouping levels as
 * lists of names, naming text and a filter string. The three lists start empty on each instance,
 * so they are non-null unless replaced.
 */
using System.Collections.Generic;

namespace QuataVik.SME.Common.Models.Data
{
    public class DataViewSetting
    {
        public List<string> Columns { get; set; } = new List<string>();

        public List<ColumnOrder> SortOrder { get; set; } = new List<ColumnOrder>();

        public List<List<string>> GroupBy { get; set; } = new List<List<string>>();

        public short Id { get; set; }

        public string ViewName { get; set; }

        public string GroupName { get; set; }

        public string Caption { get; set; }

        public string Definition { get; set; }
        public string FilterString { get; set; }

        /// <summary>
        /// Empties the three lists and sets FilterString to an empty string; Id, the names, Caption
        /// and Definition are left as they are.
        /// </summary>
        public void Clear()
        {
            Columns.Clear();
            SortOrder.Clear();
            GroupBy.Clear();
            FilterString = "";
        }

        /// <summary>
        /// The clone gets ViewName, GroupName, Caption and FilterString, while its Id and
        /// Definition stay unset.
        /// </summary>
        public DataViewSetting Clone()
        {
            DataViewSetting clone = new DataViewSetting
            {
                ViewName = ViewName,
                GroupName = GroupName,
                Caption = Caption
            };
            foreach (string str in Columns)
                clone.Columns.Add(str);
            // ColumnOrder objects are shared by reference, so changing Descending on a clone's
            // entry also changes the original's entry.
            foreach (ColumnOrder order in SortOrder)
                clone.SortOrder.Add(order);
            // Each inner group list is rebuilt, so editing the clone's groups leaves the
            // original's groups intact.
            foreach (List<string> item in GroupBy)
            {
                List<string> newItem = new List<string>();
                foreach (string subitem in item)
                    newItem.Add(subitem);

                clone.GroupBy.Add(newItem);
            }
            clone.FilterString = FilterString;
            return clone;
        }
    }

    public class ColumnOrder
    {
        public ColumnOrder()
        {
            Descending = false;
        }

        public string Name { get; set; }
        public bool Descending { get; set; }
    }
}
