/*
 * Maps textual data item type names to concrete item classes and to their UI wrappers, and
 * supplies the horizontal alignment names offered for data items. GetDataItem creates an empty
 * item from a type name, while GetUIDataItem wraps an existing item by reading its Type. Both
 * switches must therefore list the same six names for a created item to get a UI wrapper.
 */
#region System

using System;
using System.Collections.Generic;
using System.Windows;
using QuataVik.SME.Common;
using QuataVik.SME.Common.MetaData;
using QuataVik.SME.Core.UI.MetaData.UI_Definition.DataItems;

#endregion

namespace QuataVik.SME.Core.UI.MetaData
{
    internal static class DataItemHelper
    {
        private static List<string> _dataItemHorizontalAlignmentList;

        /// <summary>
        /// Built on first read and then cached; it holds the names Left, Right, Center and Stretch
        /// in that order.
        /// </summary>
        internal static List<string> DataItemHorizontalAlignmentList
        {
            get
            {
                if (_dataItemHorizontalAlignmentList == null)
                {
                    _dataItemHorizontalAlignmentList = new List<string>
                    {
                        HorizontalAlignment.Left.ToString(),
                        HorizontalAlignment.Right.ToString(),
                        HorizontalAlignment.Center.ToString(),
                        HorizontalAlignment.Stretch.ToString()
                    };
                }

                return _dataItemHorizontalAlignmentList;
            }
        }

        internal static DataItem GetDataItem(string type)
        {
            // Matching is exact and case-sensitive, so a null or unknown name such as "boolean"
            // falls through to default and returns null.
            switch (type)
            {
                case "Boolean":
                    return new BooleanDataItem();
                case "Date":
                    return new DateDataItem();
                case "Number":
                    return new NumberDataItem();
                case "String":
                    return new StringDataItem();
                case "Time":
                    return new TimeDataItem();
                case "TreeNode":
                    return new TreeNodeDataItem();
                default:
                    return null;
            }
        }

        /// <summary>
        /// Extension method: a null item, or a Type outside the six names, yields null instead of
        /// throwing.
        /// </summary>
        internal static UIDataItem GetUIDataItem(this DataItem item)
        {
            if (item is null)
            {
                return null;
            }

            switch (item.Type)
            {
                case "Boolean":
                    return new UIBooleanDataItem(item);
                case "Date":
                    return new UIDateDataItem(item);
                case "Number":
                    return new UINumberDataItem(item);
                case "String":
                    return new UIStringDataItem(item);
                case "Time":
                    return new UITimeDataItem(item);
                case "TreeNode":
                    return new UITreeNodeDataItem(item);
                default:
                    return null;
            }
        }
    }
}
