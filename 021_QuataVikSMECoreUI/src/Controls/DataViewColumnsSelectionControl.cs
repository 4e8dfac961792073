/*
 * A two-pane column picker: a tree of available columns, grouped by each column's Group, and an
 * ordered list of the columns to show. Configure must run after IDV, and optionally DVS, are set;
 * it builds both panes from them. Adding or removing a column hides or reveals its tree node
 * rather than rebuilding the tree, while the list gains or loses an item. Drag-and-drop and the Up
 * and Down buttons reorder the list, and Fill or GetColumns read the resulting column names back
 * in on-screen order. The ColumnAdded, ColumnRemoved and ResetClick events tell the host what the
 * user did.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Core.UI.DataViews;
using DevExpress.Xpf.Editors.Settings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace QuataVik.SME.Core.UI.Controls
{
    /// <summary>
    /// Interaction logic for DataViewColumnsSelectionControl.xaml
    /// </summary>
    public partial class DataViewColumnsSelectionControl : UserControl
    {
        /// <summary>
        /// Добавлен столбец
        /// </summary>
        public delegate void ColumnAddedEventHandler();
        /// <summary>
        /// Добавлен столбец
        /// </summary>
        public event ColumnAddedEventHandler ColumnAdded;
        /// <summary>
        /// Исключен столбец
        /// </summary>
        public delegate void ColumnRemovedEventHandler();
        /// <summary>
        /// Исключен столбец
        /// </summary>
        public event ColumnRemovedEventHandler ColumnRemoved;

        /// <summary>
        /// Maps a group name to its header node in the tree. Configure rebuilds it, and AddColumn
        /// and RemoveColumn look nodes up here by the column's Group, so any grouped column they
        /// handle must have had a header built by Configure.
        /// </summary>
        private readonly Dictionary<string, TVColumn> _groups;
        /// <summary>
        /// Index in SelectedColumns of the item being dragged. MoveListBoxItem sets it when a drag
        /// starts, DropListBoxItem reads it instead of the drag data, and it goes back to 0 after a
        /// drop.
        /// </summary>
        private int _draggedValue = 0;

        /// <summary>
        /// Возвращает или задает представления данных
        /// </summary>
        public IDataView IDV { get; set; }

        /// <summary>
        /// Возвращает или задает настройки выводимых столбцов
        /// </summary>
        public DataViewSetting DVS { get; set; }

        #region TVColumn
        /// <summary>
        /// Tree node of the available pane. Leaves carry a Column and have IsLeaf true; group
        /// headers have IsLeaf false and no Column, and the Add button is enabled only for leaves.
        /// </summary>
        private class TVColumn : TreeViewItem
        {
            public ViewColumn Column;
            public bool IsLeaf;
        }
        #endregion

        #region LVColumn
        /// <summary>
        /// Item of the selected list; Fill and GetColumns read the column name from its Column, and
        /// every list item is one of these because AddToSelectedColumns is the only place that adds
        /// them.
        /// </summary>
        private class LVColumn : ListViewItem
        {
            public ViewColumn Column;
        }
        #endregion

        #region Конструктор
        public DataViewColumnsSelectionControl()
        {
            InitializeComponent();

            btAdd.Content = Common.Resources.NewAdd + " >";
            btRemove.Content = "< " + Common.Resources.Delete;
            btMoveDown.Content = Common.Resources.Down;
            btMoveUp.Content = Common.Resources.Up;
            btReset.Content = Common.Resources.Reset;
            lblFilter.Text = Common.Resources.FilterString;
            // The filter label and box are shown only for the Debet system type, but Fill copies
            // txtFilter.Text into the setting either way.
            lblFilter.Visibility = Settings.SystemType == SystemTypes.Debet ? Visibility.Visible : Visibility.Collapsed;
            txtFilter.Visibility = lblFilter.Visibility;
            TBAvailableColumns.Text = Common.Resources.AvailableColumns;
            TBColumns.Text = Common.Resources.ShowColumns;
            _groups = new Dictionary<string, TVColumn>();

            // This style is applied to every list item container, so each item can start a drag on
            // mouse move and accept a drop, and DropListBoxItem runs on the item under the cursor.
            Style ListboxItemStyle = new Style(typeof(ListBoxItem));
            ListboxItemStyle.Setters.Add(new Setter(AllowDropProperty, true));
            ListboxItemStyle.Setters.Add(new EventSetter(PreviewMouseMoveEvent, new MouseEventHandler(MoveListBoxItem)));
            ListboxItemStyle.Setters.Add(new EventSetter(DropEvent, new DragEventHandler(DropListBoxItem)));
            SelectedColumns.AllowDrop = true;
            // DragOver on the list as a whole drives auto-scrolling while an item is dragged near
            // its edges.
            SelectedColumns.DragOver += new DragEventHandler(new SafeEventHandler<System.Windows.DragEventArgs>(ScrollOnDrag).Handler);
            SelectedColumns.ItemContainerStyle = ListboxItemStyle;

            SelectedColumns.SelectionChanged += new SelectionChangedEventHandler(new SafeEventHandler<System.Windows.Controls.SelectionChangedEventArgs>(SelectedColumns_SelectionChanged).Handler);
            AvailableColumns.SelectedItemChanged += new RoutedPropertyChangedEventHandler<object>(new SafeEventHandler<System.Windows.RoutedPropertyChangedEventArgs<object>>(AvailableColumns_SelectedItemChanged).Handler);

            btAdd.Click += new RoutedEventHandler(new SafeEventHandler<System.Windows.RoutedEventArgs>(ButtonAdd_Click).Handler);
            btRemove.Click += new RoutedEventHandler(new SafeEventHandler<System.Windows.RoutedEventArgs>(ButtonRemove_Click).Handler);
            btReset.Click += new RoutedEventHandler(new SafeEventHandler<System.Windows.RoutedEventArgs>(ButtonReset_Click).Handler);
            btMoveUp.Click += new RoutedEventHandler(new SafeEventHandler<System.Windows.RoutedEventArgs>(ButtonMoveUp_Click).Handler);
            btMoveDown.Click += new RoutedEventHandler(new SafeEventHandler<System.Windows.RoutedEventArgs>(ButtonMoveDown_Click).Handler);
        }
        #endregion

        #region MoveListBoxItem
        /// <summary>
        /// Starts a move drag when the mouse moves with the left button held over a list item: the
        /// item is selected, its index is remembered, and its caption is passed as the drag data.
        /// </summary>
        private void MoveListBoxItem(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed && sender is ListBoxItem)
            {
                ListBoxItem draggedItem = (ListBoxItem)sender;
                draggedItem.IsSelected = true;
                _draggedValue = SelectedColumns.Items.IndexOf(draggedItem);
                DragDrop.DoDragDrop(draggedItem, ((LVColumn)draggedItem).Column.Caption, DragDropEffects.Move);
            }
        }
        /// <summary>
        /// Scrolls the list by 3 units for each DragOver event while the cursor is within 10 pixels
        /// of the top or bottom. For example, with ActualHeight 200 a cursor at Y 195 is past 190,
        /// so the offset grows by 3; repeated events keep scrolling.
        /// </summary>
        private void ScrollOnDrag(object sender, System.Windows.DragEventArgs e)
        {
            var scrollViewer = QuataVik.SME.Core.UI.DataViews.DataViewPanel.FindScrollViewer(SelectedColumns);
            if (scrollViewer == null)
                return;

            int scrollThreshold = 10;  // область прокрутки рядом с краями списка
            double mouseY = e.GetPosition(SelectedColumns).Y;
            int speedStep = 3;

            if (mouseY < scrollThreshold)
            {
                scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset - speedStep);
            }
            else if (mouseY > SelectedColumns.ActualHeight - scrollThreshold)
            {
                scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset + speedStep);
            }
        }
        #endregion

        #region DropListBoxItem
        /// <summary>
        /// Moves the dragged item to the target's index by removal and reinsertion, with the target
        /// index taken before removal. With A B C D, dropping A (0) on C (2) gives B C A D, so the
        /// item lands after the target; dropping D (3) on B (1) gives A D B C, so it lands before
        /// it.
        /// </summary>
        private void DropListBoxItem(object sender, DragEventArgs e)
        {
            // The dragged object is read before removal so that the same object can be reinserted.
            object droppedData = SelectedColumns.Items[_draggedValue];
            if (e.Source is ListBoxItem)
            {
                ListBoxItem target = (ListBoxItem)e.Source;
                int index = _draggedValue;
                int target_index = SelectedColumns.Items.IndexOf(target);
                if (index > target_index)
                {
                    SelectedColumns.Items.RemoveAt(index);
                    SelectedColumns.Items.Insert(target_index, droppedData);
                }
                else
                {
                    SelectedColumns.Items.RemoveAt(index);
                    SelectedColumns.Items.Insert(target_index, droppedData);
                }
                // The moved item is selected again and scrolled into view.
                SelectedColumns.SelectedItem = droppedData;
                SelectedColumns.ScrollIntoView(droppedData);
                _draggedValue = 0;
            }
        }
        #endregion

        #region Configure
        /// <summary>
        /// Настроить содержимое
        /// </summary>
        public void Configure()
        {
            // Both panes and the group map are cleared first, so calling Configure again fully
            // rebuilds the control from IDV and DVS.
            SelectedColumns.Items.Clear();
            AvailableColumns.Items.Clear();
            _groups.Clear();

            // With no setting or an empty one, the list follows IDV.Columns.ViewList in its own
            // order. Otherwise saved names are matched, in saved order, against
            // PotentiallyColumns; invisible columns and unknown names are skipped, and a name
            // matching several columns adds each of them.
            if ((DVS == null) || (DVS.Columns.Count == 0))
                foreach (ViewColumn _column in IDV.Columns.ViewList)
                {
                    if (_column.Visible)
                        AddToSelectedColumns(_column);
                }
            else
            {
                foreach (string _colName in DVS.Columns)
                {
                    foreach (ViewColumn _column in IDV.PotentiallyColumns)
                    {
                        if (_column.Visible && (_column.Name == _colName))
                            AddToSelectedColumns(_column);
                    }
                }
            }
            if (DVS != null)
                txtFilter.Text = DVS.FilterString;
            // Every visible potential column gets a tree node, even if it is already selected.
            // Ungrouped columns become top-level leaves, and grouped ones go under a header
            // created the first time its group appears. Selected columns' nodes are collapsed so
            // that add and remove can simply toggle them.
            foreach (ViewColumn _c in IDV.PotentiallyColumns.Where(p => p.Visible))
            {
                TVColumn tvi = null;
                if (string.IsNullOrWhiteSpace(_c.Group))
                {
                    tvi = new TVColumn { Header = _c.Caption, Column = _c, IsLeaf = true };
                    tvi.MouseDoubleClick += new MouseButtonEventHandler(new SafeEventHandler<System.Windows.Input.MouseButtonEventArgs>(AvailableColumns_MouseDoubleClick).Handler);
                    AvailableColumns.Items.Add(tvi);
                }
                else
                {
                    TVColumn group;
                    if (!_groups.TryGetValue(_c.Group, out group))
                    {
                        group = new TVColumn { Header = _c.Group, IsLeaf = false };
                        group.IsExpanded = true;
                        AvailableColumns.Items.Add(group);
                        _groups.Add(_c.Group, group);
                    }

                    tvi = new TVColumn { Header = _c.Caption, Column = _c, IsLeaf = true };
                    tvi.MouseDoubleClick += new MouseButtonEventHandler(new SafeEventHandler<System.Windows.Input.MouseButtonEventArgs>(AvailableColumns_MouseDoubleClick).Handler);
                    group.Items.Add(tvi);
                }
                // SelectedColumnsIndexOf compares by reference, so this depends on the list
                // holding the same ViewColumn instances as PotentiallyColumns.
                if (SelectedColumnsIndexOf(_c) == -1)
                    tvi.Visibility = Visibility.Visible;
                else
                    tvi.Visibility = Visibility.Collapsed;
            }
            // A group header is hidden when all of its children are hidden, for example when both
            // columns of a two-column group are already selected.
            foreach (TVColumn tvi in _groups.Values)
            {
                bool hasItem = false;
                foreach (TVColumn item in tvi.Items)
                {
                    if (item.Visibility == Visibility.Visible)
                    {
                        hasItem = true;
                        break;
                    }
                }
                tvi.Visibility = hasItem ? Visibility.Visible : Visibility.Collapsed;
            }
            // The first list item and the first visible top-level node are selected. That node may
            // be a group header, in which case RefreshButtonsState disables Add.
            if (SelectedColumns.Items.Count > 0)
                SelectedColumns.SelectedIndex = 0;
            foreach (TVColumn tvi in AvailableColumns.Items)
            {
                if (tvi.Visibility == Visibility.Visible)
                {
                    tvi.IsSelected = true;
                    break;
                }
            }
        }
        #endregion

        #region AddToSelectedColumns
        /// <summary>
        /// System columns are shown in gray with a tooltip; RemoveColumn and RefreshButtonsState
        /// refuse to remove them. The new item is returned so that AddColumn can select it.
        /// </summary>
        private LVColumn AddToSelectedColumns(ViewColumn col)
        {
            LVColumn lvc;
            if (col.IsSystem)
                lvc = new LVColumn { Column = col, Content = new TextBlock { Text = col.Caption, Foreground = Brushes.Gray }, ToolTip = string.Format(Common.Resources.VisibilityControlledBySystem, col.Caption) };
            else
                lvc = new LVColumn { Content = col.Caption, Column = col };
            lvc.MouseDoubleClick += new MouseButtonEventHandler(new SafeEventHandler<System.Windows.Input.MouseButtonEventArgs>(SelectedColumns_MouseDoubleClick).Handler);
            SelectedColumns.Items.Add(lvc);
            return lvc;
        }
        #endregion

        #region SelectedColumnsIndexOf
        /// <summary>
        /// Linear search by reference over the list items; returns -1 when the column is not
        /// listed.
        /// </summary>
        private int SelectedColumnsIndexOf(ViewColumn col)
        {
            int result = -1;
            for (int i = 0; i <= SelectedColumns.Items.Count - 1; i++)
            {
                if (((LVColumn)SelectedColumns.Items[i]).Column == col)
                {
                    result = i;
                    break;
                }
            }
            return result;
        }
        #endregion

        #region AvailableColumns_MouseDoubleClick
        private void AvailableColumns_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            AddColumn();
        }

        #endregion

        #region ButtonAdd_Click
        private void ButtonAdd_Click(object sender, RoutedEventArgs e)
        {
            AddColumn();
        }
        #endregion

        #region ButtonRemove_Click
        private void ButtonRemove_Click(object sender, RoutedEventArgs e)
        {
            RemoveColumn();
        }
        #endregion

        #region SelectedColumns_MouseDoubleClick
        private void SelectedColumns_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            RemoveColumn();
        }
        #endregion

        #region AddColumn
        /// <summary>
        /// Adds the column selected in the tree to the end of the list, hides its node and moves
        /// the tree selection to a neighbour, so pressing Add repeatedly walks through the tree.
        /// ColumnAdded is raised even when nothing was added, such as when a group header is
        /// selected.
        /// </summary>
        private void AddColumn()
        {
            if (AvailableColumns.SelectedItem != null)
            {
                TVColumn tvc = (TVColumn)AvailableColumns.SelectedItem;
                // Hiding a node does not clear its selection, so IsVisible is checked to stop an
                // already added column from being added twice.
                if (tvc.IsLeaf && tvc.IsVisible)
                {
                    LVColumn lvc = AddToSelectedColumns(tvc.Column);
                    SelectedColumns.SelectedItem = lvc;
                    tvc.Visibility = Visibility.Collapsed;

                    // нужно выбрать
                    if (string.IsNullOrWhiteSpace(tvc.Column.Group))
                    {
                        SetSelected(AvailableColumns.Items, tvc, null);
                    }
                    else
                    {
                        SetSelected(_groups[tvc.Column.Group].Items, tvc, _groups[tvc.Column.Group]);
                    }
                }
            }
            RefreshButtonsState();
            ColumnAdded?.Invoke();
        }
        /// <summary>
        /// Moves the selection to the next visible sibling after item, or else to the previous
        /// visible one, or else to groupItem, or else to the first visible top-level node. With
        /// siblings A B C and C just hidden, the loop records A, then B, as prev, finds no later
        /// visible node, and selects B.
        /// </summary>
        private void SetSelected(ItemCollection items, TVColumn item, TVColumn groupItem)
        {
            //0 - не найден, 1 - след., 2 - выбран
            short found = 0;
            TVColumn prev = null;
            foreach (TVColumn tvi in items)
            {
                if (found == 0)
                {
                    if (tvi == item)
                        found = 1;
                    else if (tvi.IsVisible)
                        prev = tvi;
                }
                else if (tvi.IsVisible)
                {
                    tvi.IsSelected = true;
                    found = 2;
                    break;
                }
            }
            if (found != 2)
            {
                if (prev != null)
                    prev.IsSelected = true;
                else if (groupItem != null)
                    groupItem.IsSelected = true;
                else//последний элемент - ищем первый видимый
                {
                    foreach (object tvi in AvailableColumns.Items)
                    {
                        prev = (TVColumn)tvi;
                        if (prev.IsVisible)
                        {
                            prev.IsSelected = true;
                            break;
                        }
                    }
                }
            }
        }
        #endregion

        #region RemoveColumn
        /// <summary>
        /// A system column is rejected before anything changes and without raising the event.
        /// Otherwise its tree node is revealed and selected, the list item is removed, and the list
        /// keeps the same index selected or moves to the last item. With 3 items, removing index 2
        /// leaves 2 items, so index 1 is selected. ColumnRemoved is raised even when nothing was
        /// selected.
        /// </summary>
        private void RemoveColumn()
        {
            if (SelectedColumns.SelectedItem != null)
            {
                LVColumn lvc = (LVColumn)SelectedColumns.SelectedItem;
                if (lvc.Column.IsSystem)
                {
                    return;
                }
                if (string.IsNullOrWhiteSpace(lvc.Column.Group))
                    foreach (TVColumn tvc in AvailableColumns.Items)
                    {
                        if (tvc.Column == lvc.Column)
                        {
                            tvc.Visibility = Visibility.Visible;
                            tvc.IsSelected = true;
                            break;
                        }
                    }
                else
                {
                    // The group header may have been collapsed when all its children were
                    // selected, so it is shown and expanded again.
                    _groups[lvc.Column.Group].Visibility = Visibility.Visible;
                    _groups[lvc.Column.Group].IsExpanded = true;
                    foreach (TVColumn tvc in _groups[lvc.Column.Group].Items)
                    {
                        if (tvc.Column == lvc.Column)
                        {
                            tvc.Visibility = Visibility.Visible;
                            tvc.IsSelected = true;
                            break;
                        }
                    }
                }
                int ind = SelectedColumns.SelectedIndex;
                SelectedColumns.Items.Remove(lvc);
                if (SelectedColumns.Items.Count > ind)
                    SelectedColumns.SelectedIndex = ind;
                else
                    SelectedColumns.SelectedIndex = SelectedColumns.Items.Count - 1;
            }
            RefreshButtonsState();
            ColumnRemoved?.Invoke();
        }
        #endregion

        #region RefreshButtonsState
        /// <summary>
        /// Add is enabled only when a leaf is selected in the tree. Remove is enabled only when a
        /// non-system item is selected. Up is enabled when the selected index is above 0, and Down
        /// when it is below count minus 1, which also holds for index -1 when the list has two or
        /// more items.
        /// </summary>
        private void RefreshButtonsState()
        {
            int count = SelectedColumns.Items.Count;
            if (AvailableColumns.SelectedItem != null)
            {
                TVColumn tvc = (TVColumn)AvailableColumns.SelectedItem;
                btAdd.IsEnabled = tvc.IsLeaf;
            }
            else
                btAdd.IsEnabled = false;

            if (count == 0)
            {
                btRemove.IsEnabled = false;
            }
            else
            {
                LVColumn lvc = (LVColumn)SelectedColumns.SelectedItem;
                if (lvc == null) { btRemove.IsEnabled = false; } else { btRemove.IsEnabled = !lvc.Column.IsSystem; };
            }

            btMoveUp.IsEnabled = SelectedColumns.SelectedIndex > 0;
            btMoveDown.IsEnabled = SelectedColumns.SelectedIndex < count - 1;
        }
        #endregion

        #region SelectedColumns_SelectionChanged
        /// <summary>
        /// Any selection change in the list updates the buttons.
        /// </summary>
        private void SelectedColumns_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            RefreshButtonsState();
        }
        #endregion

        #region ButtonReset_Click
        /// <summary>
        /// Clears the setting, then Configure rebuilds both panes from it as it now stands, and
        /// ResetClick is raised last.
        /// </summary>
        private void ButtonReset_Click(object sender, RoutedEventArgs e)
        {
            DVS.Clear();
            Configure();

            ResetClick?.Invoke();
        }
        #endregion

        #region ButtonMoveUp_Click
        /// <summary>
        /// Moves the item up by removing it and reinserting it at ind - 1; it is selected again
        /// because removing it clears the selection. For example, index 2 moves to index 1.
        /// </summary>
        private void ButtonMoveUp_Click(object sender, RoutedEventArgs e)
        {
            int ind = SelectedColumns.SelectedIndex;
            if (ind > 0)
            {
                LVColumn lvc = (LVColumn)SelectedColumns.SelectedItem;
                SelectedColumns.Items.Remove(lvc);
                SelectedColumns.Items.Insert(ind - 1, lvc);
                SelectedColumns.SelectedItem = lvc;
                SelectedColumns.ScrollIntoView(lvc);
            }
        }
        #endregion

        #region ButtonMoveDown_Click
        /// <summary>
        /// Mirror of the move up: the item is reinserted at ind + 1 when it is not last.
        /// </summary>
        private void ButtonMoveDown_Click(object sender, RoutedEventArgs e)
        {
            int ind = SelectedColumns.SelectedIndex;
            int count = SelectedColumns.Items.Count;
            if (ind < count - 1)
            {
                LVColumn lvc = (LVColumn)SelectedColumns.SelectedItem;
                SelectedColumns.Items.Remove(lvc);
                SelectedColumns.Items.Insert(ind + 1, lvc);
                SelectedColumns.SelectedItem = lvc;
                SelectedColumns.ScrollIntoView(lvc);
            }
        }
        #endregion

        #region Fill
        /// <summary>
        /// Заполнить
        /// </summary>
        /// <param name="dvs"></param>
        public void Fill(DataViewSetting dvs)
        {
            // The setting's column list is overwritten with the list's names in on-screen order;
            // the filter is trimmed, and null text stays null.
            dvs.Columns.Clear();

            for (int i = 0; i <= SelectedColumns.Items.Count - 1; i++)
            {
                LVColumn lvc = (LVColumn)SelectedColumns.Items[i];
                dvs.Columns.Add(lvc.Column.Name);
            }
            dvs.FilterString = txtFilter.Text?.Trim();
        }
        #endregion

        #region GetColumns
        /// <summary>
        /// Получить столбцы
        /// </summary>
        /// <returns></returns>
        public List<string> GetColumns()
        {
            // Same names as Fill, in on-screen order, but collected into a new list without
            // touching any setting.
            List<string> result = new();

            for (int i = 0; i <= SelectedColumns.Items.Count - 1; i++)
            {
                LVColumn lvc = (LVColumn)SelectedColumns.Items[i];
                result.Add(lvc.Column.Name);
            }

            return result;
        }
        #endregion

        #region ButtonReset_Click
        /// <summary>
        /// Raised after Reset has cleared DVS and rebuilt the panes.
        /// </summary>
        public delegate void ResetClickEventHandler();
        public event ResetClickEventHandler ResetClick;
        #endregion

        /// <summary>
        /// A selection change in the tree updates the buttons, so Add follows whether a leaf or a
        /// group header is selected.
        /// </summary>
        private void AvailableColumns_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            RefreshButtonsState();
        }
    }
}
