using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Data;
using QuataVik.SME.Common.Models.Data;

namespace QuataVik.SME.Core.UI.DataViews
{
    /// <summary>
    /// The columns of a data view in display order, with the view's sort order, its groupings
    /// (each a list of columns) and its directory link columns. Columns are found by name.
    /// </summary>
    public class ViewColumnsCollection
    {
        public List<ViewColumn> ViewList { get; private set; } = [];

        public List<DirectoryLinkColumnData> DirectoryLinkColumns { get; private set; } = [];

        private List<ViewColumnSorting> _sortOrder = [];
        private List<List<ViewColumn>> _groupBy = [];

        /// <summary>
        /// The column of that name, or null.
        /// </summary>
        public ViewColumn this[string name] => ViewList.FirstOrDefault(p => p.Name == name);

        public bool Contains(string name) => this[name] != null;

        public IEnumerable<ViewColumn> ReferenceColumns => ViewList.Where(p => p.IsReference);

        public IEnumerable<ViewColumn> ExtendedColumns => ViewList.Where(p => p.IsExtended);

        public ViewColumn Add(ViewColumn column)
        {
            ViewList.Add(column);
            return column;
        }

        /// <summary>
        /// Adds a column bound to the row field of the same name; without a caption the name is
        /// shown.
        /// </summary>
        public ViewColumn Add(string name, string caption = null)
        {
            return Add(new ViewColumn(name, caption ?? name, name));
        }

        /// <summary>
        /// Adds a column whose value comes from the row's dynamic values rather than a property.
        /// </summary>
        public ViewColumn AddDynamic(string name, string caption, string source, DataColumnType type, bool footerSum = false,
            string format = "", string group = "", bool isSystem = false, IValueConverter converter = null)
        {
            return Add(new ViewColumn(name, caption, source, type, group)
            {
                IsDynamic = true,
                FooterSum = footerSum,
                Format = format,
                IsSystem = isSystem,
                Converter = converter
            });
        }

        public void Insert(int index, ViewColumn column) => ViewList.Insert(index, column);

        /// <summary>
        /// Removes the column and its place in the sort order and groupings.
        /// </summary>
        public bool Remove(string name)
        {
            ViewColumn column = this[name];
            if (column == null)
            {
                return false;
            }
            _ = _sortOrder.RemoveAll(p => p.Column == column);
            foreach (List<ViewColumn> group in _groupBy)
            {
                _ = group.Remove(column);
            }
            return ViewList.Remove(column);
        }

        public void Clear()
        {
            ViewList.Clear();
            _sortOrder.Clear();
            _groupBy.Clear();
        }

        /// <summary>
        /// Moves the column to the given position.
        /// </summary>
        public void Move(string name, int index)
        {
            ViewColumn column = this[name] ?? throw new ArgumentException($"Column {name} not found.", nameof(name));
            _ = ViewList.Remove(column);
            ViewList.Insert(Math.Min(index, ViewList.Count), column);
        }

        /// <summary>
        /// Moves the column right after (or, with after false, right before) the target column.
        /// </summary>
        public void Move(string name, string target, bool after = true)
        {
            ViewColumn column = this[name] ?? throw new ArgumentException($"Column {name} not found.", nameof(name));
            ViewColumn targetColumn = this[target] ?? throw new ArgumentException($"Column {target} not found.", nameof(target));
            if (column == targetColumn)
            {
                return;
            }
            _ = ViewList.Remove(column);
            int index = ViewList.IndexOf(targetColumn);
            ViewList.Insert(after ? index + 1 : index, column);
        }

        public List<ViewColumnSorting> SortOrder() => _sortOrder;

        /// <summary>
        /// Adds the column to the end of the sort order; a column already sorted only changes its
        /// direction. Returns null when no column has that name.
        /// </summary>
        public ViewColumnSorting AddSorting(string name, bool descending = false)
        {
            ViewColumn column = this[name];
            if (column == null)
            {
                return null;
            }
            ViewColumnSorting sorting = _sortOrder.FirstOrDefault(p => p.Column == column);
            if (sorting == null)
            {
                sorting = new ViewColumnSorting { Column = column };
                _sortOrder.Add(sorting);
            }
            sorting.Descending = descending;
            return sorting;
        }

        public void ClearSorting() => _sortOrder.Clear();

        public List<List<ViewColumn>> GroupBy() => _groupBy;

        /// <summary>
        /// Starts a new grouping level; AddToLastGroup fills it.
        /// </summary>
        public void AddGroup() => _groupBy.Add([]);

        public bool AddToLastGroup(string name)
        {
            ViewColumn column = this[name];
            if (column == null || _groupBy.Count == 0)
            {
                return false;
            }
            _groupBy[^1].Add(column);
            return true;
        }

        public void ClearGroupBy() => _groupBy.Clear();

        /// <summary>
        /// Marks a code column as a link to its directory. showAsLink draws the code as a
        /// hyperlink; showInContextMenu offers the directory in the row's context menu.
        /// </summary>
        public DirectoryLinkColumnData AddDirectoryLinkColumn(short directoryType, string codeColumnName, string captionColumnName,
            string directoryCaptionColumnName = "", string directoryCaption = "", bool linkUnderline = true, bool showInContextMenu = false)
        {
            DirectoryLinkColumnData link = new()
            {
                DirectoryType = directoryType,
                CodeColumnName = codeColumnName,
                CaptionColumnName = captionColumnName,
                DirectoryCaptionColumnName = directoryCaptionColumnName,
                DirectoryCaption = directoryCaption,
                ShowAsLink = linkUnderline,
                ShowInContextMenu = showInContextMenu
            };
            _ = DirectoryLinkColumns.RemoveAll(p => p.CodeColumnName == codeColumnName);
            DirectoryLinkColumns.Add(link);
            return link;
        }

        /// <summary>
        /// Drops the links whose code column is no longer among the columns.
        /// </summary>
        public void ClearDirectoryLinkColumns()
        {
            _ = DirectoryLinkColumns.RemoveAll(p => !Contains(p.CodeColumnName));
        }

        /// <summary>
        /// A copy of the collection holding the same column objects, so a column taken back from
        /// the copy keeps its settings.
        /// </summary>
        public ViewColumnsCollection Clone()
        {
            return new ViewColumnsCollection
            {
                ViewList = [.. ViewList],
                DirectoryLinkColumns = [.. DirectoryLinkColumns],
                _sortOrder = [.. _sortOrder],
                _groupBy = _groupBy.Select(p => new List<ViewColumn>(p)).ToList()
            };
        }
    }

    /// <summary>
    /// The columns of a view over rows of type R: columns may also be named by a property
    /// expression.
    /// </summary>
    public class ViewColumnsCollection<R> : ViewColumnsCollection
    {
        public ViewColumn Add(Expression<Func<R, object>> property, string caption) => Add(PropertyName(property), caption);

        public ViewColumnSorting AddSorting(Expression<Func<R, object>> property, bool descending = false) => AddSorting(PropertyName(property), descending);

        private static string PropertyName(Expression<Func<R, object>> property)
        {
            Expression body = property.Body is UnaryExpression unary ? unary.Operand : property.Body;
            return ((MemberExpression)body).Member.Name;
        }
    }
}
