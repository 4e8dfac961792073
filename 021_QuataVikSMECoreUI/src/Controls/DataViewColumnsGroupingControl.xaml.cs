/*
 * Builds a grid of column pickers, two grouping levels of three pickers each, and turns the
 * selections into a list of levels of column names for an IDataView. Configure(List<string>) fills
 * every picker with one shared list whose first entry means nothing selected.
 * Configure(List<List<string>>) and Reset set the selections from a given grouping or from the
 * view's own. GetGrouping reads them back and drops duplicates. ColumnsSelectedIndexChanged keeps
 * each level filled left to right, enabling only the next free slot. IDV must be set before either
 * Configure is called.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI.DataViews;
using DevExpress.Xpf.Editors;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace QuataVik.SME.Core.UI.Controls
{
    /// <summary>
    /// Interaction logic for DataViewColumnsGroupingControl.xaml
    /// </summary>
    public partial class DataViewColumnsGroupingControl : UserControl
    {
        /// <summary>
        /// These two constants are the dimensions of _cbColumns: the first index is the level, the
        /// second is the position within that level.
        /// </summary>
        private const int _maxGroups = 2;
        private const int _maxColumnsPerGroup = 3;

        public IDataView IDV { get; set; }
        private readonly ComboBoxEdit[,] _cbColumns = new ComboBoxEdit[_maxGroups, _maxColumnsPerGroup];
        private List<ColumnDesc>? _columns;
        /// <summary>
        /// False while code sets selections in bulk, so ColumnsSelectedIndexChanged ignores those
        /// programmatic changes.
        /// </summary>
        private bool _handleSelectedIndexChanged;

        /// <summary>
        /// Конструктор
        /// </summary>
        public DataViewColumnsGroupingControl()
        {
            this.InitializeComponent();
            // Counts the children that come from the XAML. Each new group is inserted just before
            // them, so with N XAML children the insert index is 0 and then 1, and the groups come
            // first in level order.
            var itemsForDelete = lcOrderBy.Children.Count;
            for (var i = 0; i <= _maxGroups - 1; i++)
            {
                var lg = new DevExpress.Xpf.LayoutControl.LayoutGroup();
                lg.Orientation = Orientation.Vertical;
                // Only the second and later groups get a top margin of 5, which spaces them from
                // the group above.
                lg.Margin = new Thickness(-5, i == 0 ? 0 : 5, -5, 0);
                lg.View = DevExpress.Xpf.LayoutControl.LayoutGroupView.GroupBox;
                lg.Header = QuataVik.SME.Common.Resources.GroupLevel + " " + (i + 1);
                for (var j = 0; j <= _maxColumnsPerGroup - 1; j++)
                {
                    var li = new DevExpress.Xpf.LayoutControl.LayoutItem();
                    if (j == 0)
                    {
                        li.Label = QuataVik.SME.Common.Resources.GroupBy1;
                    }
                    else
                    {
                        li.Label = QuataVik.SME.Common.Resources.GroupBy2;
                    }
                    lg.Children.Add(li);
                    _cbColumns[i, j] = new ComboBoxEdit();
                    li.Content = _cbColumns[i, j];
                    _cbColumns[i, j].Name = "CB_Columns" + i.ToString() + j.ToString();
                    // Tag holds "level position"; for example, "1 2" is the third picker of the
                    // second level. ColumnsSelectedIndexChanged parses it back.
                    _cbColumns[i, j].Tag = i.ToString() + " " + j.ToString();
                    _cbColumns[i, j].IsTextEditable = false;
                    _cbColumns[i, j].InvalidValueBehavior = DevExpress.Xpf.Editors.Validation.InvalidValueBehavior.AllowLeaveEditor;
                    _cbColumns[i, j].SelectedIndexChanged += ColumnsSelectedIndexChanged;
                }
                lcOrderBy.Children.Insert(lcOrderBy.Children.Count - itemsForDelete, lg);
            }
            ButtonClearAll.Content = QuataVik.SME.Common.Resources.ClearWord;
            ButtonReset.Content = QuataVik.SME.Common.Resources.Reset;
            _handleSelectedIndexChanged = true;
            ButtonClearAll.Click += ButtonClearAll_Click;
            ButtonReset.Click += ButtonReset_Click;
        }

        /// <summary>
        /// Сконфигурировать контрол на основе доступых полей (колонок)
        /// </summary>
        /// <param name="columns">Доступные поля</param>
        public void Configure(List<string> columns)
        {
            _handleSelectedIndexChanged = false;
            // Index 0 is the not-selected placeholder, so a selected index of 0 means an empty
            // slot, and GetGrouping reads only indices above 0.
            _columns = new List<ColumnDesc>(1) { new ColumnDesc() { Name = "", Caption = "(" + QuataVik.SME.Common.Resources.NotSelected + ")" } };
            foreach (var colName in columns)
            {
                // Only names also found in IDV.PotentiallyColumns are added, in the order of the
                // columns argument; unknown names are skipped.
                foreach (var col in IDV.PotentiallyColumns)
                {
                    if (colName == col.Name)
                    {
                        _columns.Add(new ColumnDesc() { Name = col.Name.ToString(), Caption = col.Caption.ToString() });
                    }
                }
            }
            for (var i = 0; i <= _maxGroups - 1; i++)
            {
                for (var j = 0; j <= _maxColumnsPerGroup - 1; j++)
                {
                    // All six pickers share one list instance, so an index means the same entry in
                    // every picker.
                    _cbColumns[i, j].ItemsSource = _columns;
                }
            }
            _handleSelectedIndexChanged = true;
            ButtonClearAll.IsEnabled = IDV.AllowChangeGrouping;
            ButtonReset.IsEnabled = IDV.AllowChangeGrouping;
        }

        /// <summary>
        /// Сконфигурировать контрол на основе доступых полей (колонок) и текущей группировки
        /// </summary>
        /// <param name="columns">Доступные поля</param>
        public void ReConfigure(List<string> columns)
        {
            // The current grouping is read before Configure replaces _columns, because GetGrouping
            // maps indices through the old list. The second call then drops any column that is
            // missing from the new list.
            var currentGrouping = GetGrouping();
            Configure(columns);
            Configure(currentGrouping);
        }

        /// <summary>
        /// Сконфигурировать контрол на указанной группировке
        /// </summary>
        public void Configure(List<List<string>> groupBy)
        {
            _handleSelectedIndexChanged = false;
            var i = 0;
            foreach (var level in groupBy)
            {
                var j = 0;
                foreach (var colName in level)
                {
                    // Names not found in _columns are skipped without using a slot, so j counts
                    // only matched names. groupBy must have at most two levels, each with at most
                    // three known names, to fit the array.
                    var idx = ColumnIndex(colName);
                    if (idx >= 0)
                    {
                        _cbColumns[i, j].SelectedIndex = idx;
                        _cbColumns[i, j].IsEnabled = IDV.AllowChangeGrouping;
                        j++;
                    }
                }
                // The rest of the level is cleared, and only its first empty slot can be enabled.
                // With two matched names, slot 2 is enabled and nothing after it.
                for (var j1 = j; j1 <= _maxColumnsPerGroup - 1; j1++)
                {
                    _cbColumns[i, j1].SelectedIndex = 0;
                    _cbColumns[i, j1].IsEnabled = j == j1 && IDV.AllowChangeGrouping;
                }
                i++;
            }
            // Levels not covered by groupBy are cleared, and only the first slot of the first such
            // level can be enabled. With an empty groupBy, only level 0 slot 0 stays usable.
            for (var i1 = i; i1 <= _maxGroups - 1; i1++)
            {
                for (var j = 0; j <= _maxColumnsPerGroup - 1; j++)
                {
                    _cbColumns[i1, j].SelectedIndex = 0;
                    _cbColumns[i1, j].IsEnabled = (i1 == i) && j == 0 && IDV.AllowChangeGrouping;
                }
            }
            _handleSelectedIndexChanged = true;
        }

        /// <summary>
        /// Сбросить настройки на умолчательные
        /// </summary>
        public void Reset()
        {
            // Uses the same slot logic as Configure(List<List<string>>), but the levels come from
            // IDV.Columns.GroupBy() and each item's Name is turned into a string before lookup.
            _handleSelectedIndexChanged = false;
            var i = 0;
            foreach (var level in IDV.Columns.GroupBy())
            {
                var j = 0;
                foreach (var colName in level)
                {
                    var idx = ColumnIndex(colName.Name.ToString());
                    if (idx >= 0)
                    {
                        _cbColumns[i, j].SelectedIndex = idx;
                        _cbColumns[i, j].IsEnabled = IDV.AllowChangeGrouping;
                        j++;
                    }
                }
                for (var j1 = j; j1 <= _maxColumnsPerGroup - 1; j1++)
                {
                    _cbColumns[i, j1].SelectedIndex = 0;
                    _cbColumns[i, j1].IsEnabled = j == j1 && IDV.AllowChangeGrouping;
                }
                i++;
            }
            for (var i1 = i; i1 <= _maxGroups - 1; i1++)
            {
                for (var j = 0; j <= _maxColumnsPerGroup - 1; j++)
                {
                    _cbColumns[i1, j].SelectedIndex = 0;
                    _cbColumns[i1, j].IsEnabled = (i1 == i) && j == 0 && IDV.AllowChangeGrouping;
                }
            }
            _handleSelectedIndexChanged = true;
        }

        /// <summary>
        /// Получить конфигурацию
        /// </summary>
        public List<List<string>> GetGrouping()
        {
            var result = new List<List<string>>();
            for (var i = 0; i <= _maxGroups - 1; i++)
            {
                var level = new List<string>();
                for (var j = 0; j <= _maxColumnsPerGroup - 1; j++)
                {
                    // Index 0 is the placeholder, so empty slots are skipped; reading _columns
                    // needs Configure(List<string>) to have run.
                    if (_cbColumns[i, j].SelectedIndex > 0)
                    {
                        var colName = _columns[_cbColumns[i, j].SelectedIndex].Name;
                        var exists = false;
                        // A name already placed in an earlier level, or earlier in this level, is
                        // dropped. For example, picks A,B in level 0 and B,C in level 1 give
                        // [[A,B],[C]].
                        foreach (var l in result)
                        {
                            foreach (var cn in l)
                            {
                                if (cn == colName)
                                {
                                    exists = true;
                                    break;
                                }
                            }
                            if (exists) break;                                                            
                        }
                        if (!exists)
                        {
                            foreach (var cn in level)
                            {
                                if (cn == colName)
                                {
                                    exists = true;
                                    break;
                                }
                            }
                        }
                        if (!exists) level.Add(colName);
                    }
                }
                // A level with no picks is left out, so later levels move up: an empty level 0 and
                // A in level 1 give [[A]].
                if (level.Count > 0) result.Add(level);
            }
            return result;
        }

        private void ButtonClearAll_Click(object sender, RoutedEventArgs e)
        {
            // An empty grouping clears every picker and leaves only level 0 slot 0 enabled.
            Configure(new List<List<string>>());
        }

        private void ColumnsSelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            if (!_handleSelectedIndexChanged) return;
            // The Tag set in the constructor gives the level and the position of the picker that
            // changed.
            var tags = ((string)((ComboBoxEdit)e.Source).Tag).Split(' ');
            var level = Convert.ToInt32(tags[0]);
            var column = Convert.ToInt32(tags[1]);
            // Cleared so that the selection changes made below do not re-enter this handler.
            _handleSelectedIndexChanged = false;
            // Emptying a slot clears and disables every later slot in its level. Emptying a
            // level's first slot also clears and disables every later level. The emptied slot
            // itself keeps the view's AllowChangeGrouping state.
            if (_cbColumns[level, column].SelectedIndex == 0)
            {
                _cbColumns[level, column].IsEnabled = IDV.AllowChangeGrouping;
                for (var j = column + 1; j <= _maxColumnsPerGroup - 1; j++)
                {
                    _cbColumns[level, j].SelectedIndex = 0;
                    _cbColumns[level, j].IsEnabled = false;
                }
                if (column == 0)
                {
                    for (var i = level + 1; i <= _maxGroups - 1; i++)
                    {
                        for (var j = 0; j <= _maxColumnsPerGroup - 1; j++)
                        {
                            _cbColumns[i, j].SelectedIndex = 0;
                            _cbColumns[i, j].IsEnabled = false;
                        }
                    }
                }
            }
            else
            {
                // A non-empty pick enables the next slot in the same level and the first slot of
                // the next level, so each filled slot unlocks what follows.
                if (column < _maxColumnsPerGroup - 1)
                {
                    if (!_cbColumns[level, column + 1].IsEnabled) _cbColumns[level, column + 1].IsEnabled = IDV.AllowChangeGrouping;
                }
                if (level < _maxGroups - 1)
                {
                    if (!_cbColumns[level + 1, 0].IsEnabled) _cbColumns[level + 1, 0].IsEnabled = IDV.AllowChangeGrouping;
                }
            }
            _handleSelectedIndexChanged = true;
        }

        private int ColumnIndex(string name)
        {
            // A linear search that returns the first index whose Name matches, or -1 if none does.
            for (var idx = 0; idx <= _columns.Count - 1; idx++)
            {
                if (_columns[idx].Name == name) return idx;
            }
            return -1;
        }

        private void ButtonReset_Click(object sender, RoutedEventArgs e)
        {
            Reset();
        }

        /// <summary>
        /// An entry in the pickers' list. Name is the column key that GetGrouping returns, and
        /// ToString returns Caption, which the pickers display.
        /// </summary>
        class ColumnDesc
        {
            public string Name { get; set; }
            public string Caption { get; set; }
            public override string ToString()
            {
                return Caption;
            }
        }

    }
}
