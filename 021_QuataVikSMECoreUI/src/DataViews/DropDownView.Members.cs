using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Microsoft.Extensions.DependencyInjection;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Core.UI.MetaData;

namespace QuataVik.SME.Core.UI.DataViews
{
    /// <summary>
    /// The members of a drop-down view that each drop-down may replace: the value and comment of
    /// a row, and the add, edit and search actions, which a drop-down lacks unless it supplies
    /// them.
    /// </summary>
    public abstract partial class DropDownView<R, P>
    {
        /// <summary>
        /// The longest value the editor accepts; 0 sets no limit.
        /// </summary>
        public virtual short ValueMemberLength()
        {
            return 0;
        }

        /// <summary>
        /// The value of the row at index: by default its key field.
        /// </summary>
        public virtual string ValueMember(int index)
        {
            string keyField = KeyFieldName();
            return string.IsNullOrWhiteSpace(keyField) ? null : typeof(R).GetProperty(keyField)?.GetValue(Data[index])?.ToString();
        }

        public virtual string CommentMember(int index)
        {
            return "";
        }

        public virtual object KeyMember(int index)
        {
            return null;
        }

        /// <summary>
        /// The boolean column that marks closed entries, when ClosedFilterSupported.
        /// </summary>
        public virtual string ClosedColumnName => "";

        public virtual bool AddNew(ref string value, ref string comment, Window owner, double top, double left)
        {
            return false;
        }

        public virtual bool Edit(ref string value, ref string comment, Window owner, double top, double left, object selectedRow)
        {
            return false;
        }

        public virtual bool FilteredSearch(ref string value, ref string comment, Window owner, double top, double left)
        {
            return false;
        }

        public void ApplyDefaultDataViewDefinition()
        {
            if (string.IsNullOrWhiteSpace(DataViewGroup))
            {
                return;
            }

            DataViewDefinition dvd = Settings.ServiceProvider.GetRequiredService<IDVDService>().LoadDefault(DataViewGroup);
            if (dvd != null)
            {
                ApplyDataViewDefinition(dvd);
            }
        }

        /// <summary>
        /// Applies a definition to the drop-down's own columns: removes, shows or hides, renames,
        /// formats and moves them, and takes its sort order when it has one.
        /// </summary>
        public void ApplyDataViewDefinition(DataViewDefinition dvd)
        {
            if (dvd == null)
            {
                return;
            }

            foreach (UI.MetaData.ViewColumn viewColumn in dvd.ViewColumns.Where(p => Columns.Contains(p.Name)))
            {
                if (viewColumn.Action == ViewColumnAction.Remove)
                {
                    _ = Columns.Remove(viewColumn.Name);
                    continue;
                }

                ViewColumn column = Columns[viewColumn.Name];
                column.Visible = viewColumn.Visible;
                column.FooterSum = viewColumn.FooterSum;
                if (!string.IsNullOrWhiteSpace(viewColumn.CaptionId) || !string.IsNullOrWhiteSpace(viewColumn.Caption))
                {
                    column.Caption = viewColumn.Caption;
                }
                if (!string.IsNullOrWhiteSpace(viewColumn.Format))
                {
                    column.Format = viewColumn.Format;
                }
                if (!string.IsNullOrWhiteSpace(viewColumn.After))
                {
                    Columns.Move(viewColumn.Name, viewColumn.After);
                }
                else if (!string.IsNullOrWhiteSpace(viewColumn.Before))
                {
                    Columns.Move(viewColumn.Name, viewColumn.Before, false);
                }
            }

            if (dvd.SortOrder.Count > 0)
            {
                Columns.ClearSorting();
                foreach (ColumnOrder order in dvd.SortOrder)
                {
                    _ = Columns.AddSorting(order.Name, order.Descending);
                }
            }
        }

        /// <summary>
        /// Each value of the list with its comment; the first row of a value wins.
        /// </summary>
        public Dictionary<string, string> GetKeyValuesDict()
        {
            if (!DataLoadedAtLeastOnce)
            {
                LoadData(LoadSource.None);
            }

            Dictionary<string, string> result = [];
            for (int i = 0; i < Data.Count; i++)
            {
                string value = ValueMember(i);
                if (value != null)
                {
                    _ = result.TryAdd(value, CommentMember(i));
                }
            }
            return result;
        }
    }
}
