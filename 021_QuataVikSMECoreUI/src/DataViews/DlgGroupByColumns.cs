/*
 * Lets the user pick which columns of a data view grid to group by and which aggregates to compute
 * for them. The left list holds the columns still available and the right grid holds the chosen
 * ones. Drag-and-drop or a double-click moves a fresh GroupingColumn copy from one BindingList to
 * the other, so each column name sits in only one list at a time. Saved groupings are
 * JSON-serialized SerializableGroupingInfo rows stored through Settings.LayoutService and mirrored
 * in the caller's layout list; loading one clears the selection and replays its columns. After the
 * dialog closes, the caller reads GetSelectedColumns and ShowQTY.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Common.Models.Layout;
using QuataVik.SME.Core.UI.Controls;
using DevExpress.Utils;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.DragDrop;
using DevExpress.Xpf.LayoutControl;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Core.UI.DataViews
{
    /// <summary>
    /// Modal dialog whose constructor builds every control; the event handlers below then move
    /// columns between the available list and the selected grid.
    /// </summary>
    public class DlgGroupByColumns : DialogWindow
    {
        #region Fields
        /// <summary>
        /// Attached to _innerList in ConstructUI; its Drop event runs AddColumnToLst, which returns
        /// columns dragged off the grid.
        /// </summary>
        private readonly ListBoxDragDropManager _lstMng = new ListBoxDragDropManager();
        /// <summary>
        /// Attached to _innerGrid in ConstructUI; ChangeViewEditorMode reads its AssociatedObject,
        /// so the attachment must exist before the first mouse press.
        /// </summary>
        private readonly GridDragDropManager _grdMng = new GridDragDropManager();
        /// <summary>
        /// Columns not yet chosen; a row is removed here when it moves to _selectedColumns and a
        /// copy is appended when it moves back.
        /// </summary>
        private BindingList<GroupingColumn> _allColumns;
        /// <summary>
        /// Chosen columns bound to the grid; when the caller passes ColumnsInfo, this is that same
        /// list instance, so every move also changes the caller's object.
        /// </summary>
        private BindingList<GroupingColumn> _selectedColumns;
        private GridControl _innerGrid;
        private ListBoxEdit _innerList;
        private DataViewPanel _myDvp;
        /// <summary>
        /// The caller's list of saved layouts; SaveLayoutClick adds to or overwrites entries in
        /// this same list instance.
        /// </summary>
        private List<GridLayoutItem> _arrLayouts;
        
        #endregion
        
        #region Public Methods
        internal DlgGroupByColumns(DataViewPanel dvp, SerializableGroupingInfo? selectedOptions, List<GridLayoutItem>? arrSavedLayouts) : base(null)
        {
            // A preview handler runs before the grid receives the press, so the editor mode is
            // switched before the click reaches the cell.
            PreviewMouseLeftButtonDown += new SafeEventHandler<MouseButtonEventArgs>(ChangeViewEditorMode).Handler;
            Title = CommonResources.GroupByColumns;
            ConstructUI(dvp, selectedOptions, arrSavedLayouts);
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// Caption cells get MouseDownFocused, so a press there selects the row rather than opening
        /// an editor; the checkbox columns get MouseDown, so a single click toggles the flag.
        /// </summary>
        private void ChangeViewEditorMode(object sender, MouseButtonEventArgs e)
        {
            var grd = (GridControl)_grdMng.AssociatedObject;
            // Before any cell has been focused there is no current column, and the mode stays as
            // it was.
            if (grd.CurrentColumn == null)
            {
                return;
            }

            if (grd.CurrentColumn.Name == "Caption")
            {
                ((TableView)grd.View).EditorShowMode = EditorShowMode.MouseDownFocused;
            }
            else
            {
                ((TableView)grd.View).EditorShowMode = EditorShowMode.MouseDown;
            }
        }
        /// <summary>
        /// Matches by Name rather than by reference, because each move creates a new GroupingColumn
        /// instance; a null row or null list yields false.
        /// </summary>
        private static bool RowBelongsToList(GroupingColumn? row, BindingList<GroupingColumn>? columns)
        {
            if (row != null && columns != null)
            {
                foreach (GroupingColumn column in columns)
                {
                    if (column.Name == row.Name)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Builds the layout top to bottom: header text and layout menu, then the list and grid
        /// side by side, then the ShowQTY checkbox, and finally fills both lists from the data
        /// view's columns.
        /// </summary>
        private void ConstructUI(DataViewPanel dvp, SerializableGroupingInfo? selectedOptions = null, List<GridLayoutItem>? arrSavedViews = null)
        {
            // This local hides the ShowQTY property; it only carries the initial checkbox value
            // taken from the saved options.
            bool ShowQTY = false;
            // grid of all columns on left
            DataViewGrid = dvp.Grid;
            _myDvp = dvp;
            _allColumns = new BindingList<GroupingColumn>();
            _selectedColumns = new BindingList<GroupingColumn>();
            _arrLayouts = arrSavedViews;
            // Without options or ColumnsInfo the selection starts empty and the quantity checkbox
            // starts unchecked.
            if (selectedOptions != null && selectedOptions.ColumnsInfo != null)
            {
                _selectedColumns = selectedOptions.ColumnsInfo;
                ShowQTY = selectedOptions.ShowQty;
            }

            LayoutGroupExt layoutTop =
                AddHorizontalLayoutGroup(null, LayoutGroupView.Group, "", 4);
            layoutTop.HorizontalAlignment = HorizontalAlignment.Stretch;
            AddTextBlock(layoutTop, CommonResources.GrpDlgText);
            // Four menu items for loading, clearing, saving and editing groupings, each wired to
            // its click handler.
            var barButtonItems = new List<BarButtonItem>();
            var btn1 = new BarButtonItem
            {
                Name = "bLayoutLoad",
                Content = CommonResources.LayoutLoad,
                LargeGlyph = ImageService.GetImage("layout_icon32.svg", false),
                Glyph = ImageService.GetImage("layout_icon16.svg", false)
            };
            btn1.ItemClick += new SafeEventHandler<ItemClickEventArgs>(LoadLayoutClick).Handler;
            barButtonItems.Add(btn1);

            var btn2 = new BarButtonItem
            {
                Name = "bLayoutClear",
                Content = CommonResources.ClearWord,
                LargeGlyph = ImageService.GetImage("delete_16.svg", false),
                Glyph = ImageService.GetImage("delete_16.svg", false)
            };
            btn2.ItemClick += new SafeEventHandler<ItemClickEventArgs>(ClearSelectedColumns).Handler;
            barButtonItems.Add(btn2);
            var btn3 = new BarButtonItem
            {
                Name = "bLayoutSave",
                Content = CommonResources.Save,
                LargeGlyph = ImageService.GetImage("layout_add32.svg", false),
                Glyph = ImageService.GetImage("layout_add16.svg", false)
            };
            btn3.ItemClick += new SafeEventHandler<ItemClickEventArgs>(SaveLayoutClick).Handler;
            barButtonItems.Add(btn3);
            var btn4 = new BarButtonItem
            {
                Name = "bLayoutEdit",
                Content = CommonResources.Edit,
                LargeGlyph = ImageService.GetImage("layout_edit32.svg", false),
                Glyph = ImageService.GetImage("layout_edit16.svg", false)
            };
            btn4.ItemClick += new SafeEventHandler<ItemClickEventArgs>(EditLayoutClick).Handler;
            barButtonItems.Add(btn4);
            // Puts the four items into a drop-down button aligned to the right of the header row.
            AddDropDownButton(layoutTop, "mnuGroupByType", "", CommonResources.GroupingView, "",
                "", true, HorizontalAlignment.Right, 16, 16, barButtonItems, true);
            LayoutGroupExt layoutMain =
                AddHorizontalLayoutGroup(null, LayoutGroupView.Group, "", 4);
            PreviewMouseLeftButtonDown += new SafeEventHandler<MouseButtonEventArgs>(ChangeViewEditorMode).Handler;
            Title = CommonResources.GroupByColumns;
            // The list shows each GroupingColumn by its Caption and accepts drops coming from the
            // grid.
            _innerList = new ListBoxEdit
            {
                Name = "AllColumns",
                DisplayMember = "Caption",
                Width = 150,
                AllowDrop = true
            };
            layoutMain.Children.Add(_innerList);
            _lstMng.Attach(_innerList);
            _lstMng.Drop += new SafeEventHandler<ListBoxDropEventArgs>(AddColumnToLst).Handler;
            _innerList.MouseDoubleClick += new SafeEventHandler<MouseButtonEventArgs>(MoveListItem).Handler;
            // Both drag managers use the same visual, which shows the caption of the first dragged
            // row.
            _lstMng.DragElementTemplate = DraggedRowTemplate();
            _lstMng.AllowDrag = true;
            _lstMng.AllowDrop = true;
            // AddGridControl returns a wrapper; InnerGrid and InnerView are the underlying grid
            // and table view used for dragging and editing.
            var info = AddGridControl(layoutMain, "Columns");
            _innerGrid = info.InnerGrid;
            _innerGrid.Name = "Columns";

            _grdMng.Attach(_innerGrid);
            _grdMng.DragElementTemplate = DraggedRowTemplate();
            _grdMng.Drop += new SafeEventHandler<GridDropEventArgs>(AddColumnToGrd).Handler;
            _innerGrid.MouseDoubleClick += new SafeEventHandler<MouseButtonEventArgs>(MoveGridItem).Handler;
            // This is only the starting mode; ChangeViewEditorMode resets it on each mouse press.
            info.InnerView.EditorShowMode = EditorShowMode.MouseDownFocused;
            _grdMng.AllowDrag = true;
            _grdMng.AllowDrop = true;
            info.ShowButtons = false;
            // The Caption column is display-only; the five columns that follow are boolean flags
            // edited in place.
            var columnCaption = info.AddStringColumn("Caption", CommonResources.Column, 50, true);
            columnCaption.ReadOnly = true;
            columnCaption.AllowEditing = DefaultBoolean.False;
            columnCaption.Width = new GridColumnWidth(100);
            var columnGrouBy = info.AddBooleanColumn("GroupBy", CommonResources.GrpColGroupBy);
            columnGrouBy.Width = new GridColumnWidth(50);
            columnGrouBy.ReadOnly = false;
            columnGrouBy.AllowEditing = DefaultBoolean.True;
            columnGrouBy.FieldName = "GroupBy";
            var columnCalcSum = info.AddBooleanColumn("CalcSum", CommonResources.GrpColGroupSum);
            columnCalcSum.Width = new GridColumnWidth(50);
            columnCalcSum.ReadOnly = false;
            columnCalcSum.AllowEditing = DefaultBoolean.True;
            columnCalcSum.FieldName = "CalcSum";
            // Sum and Avg checkboxes are enabled only when AllowSum is set, which happens for
            // numeric rows, while Max and Min below follow EnableAggregates, which also holds for
            // dates and strings.
            columnCalcSum.CellTemplate = AggrColTemplate(false, "CalcSum");
            var columnCalcAvg = info.AddBooleanColumn("CalcAvg", CommonResources.GrpColGroupAvg);
            columnCalcAvg.Width = new GridColumnWidth(50);
            columnCalcAvg.ReadOnly = false;
            columnCalcAvg.AllowEditing = DefaultBoolean.True;
            columnCalcAvg.FieldName = "CalcAvg";
            columnCalcAvg.CellTemplate = AggrColTemplate(false, "CalcAvg");
            var columnCalcMax = info.AddBooleanColumn("CalcMax", CommonResources.GrpColGroupMax);
            columnCalcMax.Width = new GridColumnWidth(50);
            columnCalcMax.ReadOnly = false;
            columnCalcMax.AllowEditing = DefaultBoolean.True;
            columnCalcMax.FieldName = "CalcMax";
            columnCalcMax.CellTemplate = AggrColTemplate(true, "CalcMax");
            var columnCalcMin = info.AddBooleanColumn("CalcMin", CommonResources.GrpColGroupMin);
            columnCalcMin.ReadOnly = false;
            columnCalcMin.Width = new GridColumnWidth(50);
            columnCalcMin.AllowEditing = DefaultBoolean.True;
            columnCalcMin.FieldName = "CalcMin";
            columnCalcMin.CellTemplate = AggrColTemplate(true, "CalcMin");
            // The checkbox is registered under the name ShowQTY, which the ShowQTY property and
            // LoadGroupByLayout use through this["ShowQTY"].
            var qtyEditvalue = AddBooleanControl("ShowQTY", CommonResources.GrpShowQty, false, "", false, "");
            qtyEditvalue.EditValue = ShowQTY;
            this.MinHeight = 400;
            // Caps the height at the hosting area minus 100, e.g. a host 900 high gives 800; a
            // host 100 high or less gives 400, which equals MinHeight.
            if (Settings.HostingEnvironment.ActualHeight - 100 > 0)
            {
                this.MaxHeight = Settings.HostingEnvironment.ActualHeight - 100;
            }
            else
            {
                this.MaxHeight = 400;
            }
            // arrange it in proper order from dvp

            var arr = new BindingList<GroupingColumn>();
            // Walks the data view's own column collection, so the available list keeps the grid's
            // column order.
            foreach (GridColumn column in DataViewGrid.Columns)
            {
                // Only visible, movable columns qualify; the Selected and _GroupQuantity columns
                // are always left out.
                if (!(column.Visible && column.Name != "Selected" && column.Name != "_GroupQuantity" &&
                      column.AllowMoving != DefaultBoolean.False))
                {
                    // skip invisible columns
                    continue;
                }

                // Each column type decides the flags: int, int?, decimal and decimal? allow sums;
                // DateTime, DateOnly and string allow only Max/Min; bool and any other type (e.g.
                // double) allow no aggregates.
                var newRow = new GroupingColumn();
                newRow.Name = column.Name;
                newRow.Caption = column.Header.ToString();
                newRow.EnableAggregates = true;
                newRow.AllowSum = false;
                if (column.FieldType == typeof(DateTime) || column.FieldType == typeof(DateTime?))
                {
                    newRow.TypeGroup = DataColumnType.DateTime;
                }
                else if (column.FieldType == typeof(DateOnly) || column.FieldType == typeof(DateOnly?))
                {
                    newRow.TypeGroup = DataColumnType.DateOnly;
                }                
                else if (column.FieldType == typeof(string))
                {
                    newRow.TypeGroup = DataColumnType.String;
                }
                else if (column.FieldType == typeof(bool))
                {
                    newRow.TypeGroup = DataColumnType.Boolean;
                    newRow.AllowSum = false;
                    newRow.EnableAggregates = false;
                }
                else if (column.FieldType == typeof(int) || column.FieldType == typeof(int?))
                {
                    newRow.TypeGroup = DataColumnType.Integer;
                    newRow.AllowSum = true;
                }
                else if (column.FieldType == typeof(decimal) || column.FieldType == typeof(decimal?))
                {
                    newRow.TypeGroup = DataColumnType.Decimal;
                    newRow.AllowSum = true;
                }
                else
                {
                    newRow.TypeGroup = DataColumnType.Unknown;
                    newRow.AllowSum = false;
                    newRow.EnableAggregates = false;
                }

                arr.Add(newRow);
            }

            // process previous selection unused columns
            if (_selectedColumns != null)
            {
                List<GroupingColumn> removeGroupingColumns = new List<GroupingColumn>();
                foreach (GroupingColumn col in _selectedColumns)
                {
                    // The candidates are gathered first and removed afterwards, because removing
                    // from a BindingList while enumerating it would throw.
                    if (!RowBelongsToList(col, arr))
                    {
                        removeGroupingColumns.Add(col);
                    }
                }

                if (removeGroupingColumns.Count > 0)
                {
                    foreach (var col in removeGroupingColumns)
                    {
                        _selectedColumns.Remove(col);
                    }
                    removeGroupingColumns = null;
                }

                removeGroupingColumns = new List<GroupingColumn>();
                foreach (GroupingColumn col in arr)
                {
                    if (RowBelongsToList(col, _selectedColumns))
                    {
                        removeGroupingColumns.Add(col);
                    }
                }

                if (removeGroupingColumns.Count > 0)
                {
                    foreach (var col in removeGroupingColumns)
                    {
                        arr.Remove(col);
                    }
                    removeGroupingColumns = null;
                }
            }

            // The grid stays bound to _selectedColumns itself, so later Add and Remove calls on it
            // show up in the grid without rebinding.
            _allColumns = arr; // do not reset grid control to unbound yet!
            _innerList.ItemsSource = _allColumns;
            info.ItemsSource = _selectedColumns;
        }

        /// <summary>
        /// Opens a second dialog listing the saved layouts read-only; on OK the focused row is
        /// applied to this dialog.
        /// </summary>
        private void LoadLayoutClick(object sender, ItemClickEventArgs e)
        {
            var Dialog = new DialogWindow(null) { Title = CommonResources.GroupByColumns };
            var infoD = Dialog.AddGridControl("Layouts");
            FillGrid(infoD);
            infoD.ShowButtons = false;            
            infoD.ButtonDuplicate.IsVisible = false;
            infoD.ButtonDelete.IsVisible = false;
            infoD.Grid.View.NavigationStyle = GridViewNavigationStyle.Row;
            infoD.AllowDelete = false;
            infoD.AllowAdd = false;
            infoD.AllowDuplicate = false;
            infoD.AllowEdit = false;
            // On activation the first row receives focus, so OK picks it without a click.
            Dialog.Activated += new SafeEventHandler<EventArgs>(FocusGrid).Handler;
            // ShowDialog returns bool?; the cast expects a value to be present.
            if ((bool)Dialog.ShowDialog())
            {
                LoadGroupByLayout(infoD);
            }
        }

        /// <summary>
        /// The sender is the layouts grid from LoadLayoutClick. The focused row's Tag is matched
        /// against saved Captions, and no match (-1) leaves the dialog unchanged.
        /// </summary>
        private void LoadGroupByLayout(object sender)
        {
            var currentObj = ((DocumentGridControl)sender).Grid.CurrentItem;
            if (currentObj == null)
            {
                return;
            }
            var currentItem = (GridLayoutItem)currentObj;
            int iLayout = FindLayoutByKey(currentItem.Tag.ToString());
            if (iLayout > -1)
            {
                string jsonstring = _arrLayouts[iLayout].Layout;
                // Closes the layouts window if the grid is still hosted in one.
                Window dlg = Window.GetWindow((DependencyObject)sender) as DialogWindow;
                if (dlg != null) { dlg.Close(); }
                SerializableGroupingInfo restoredGroupinfo =
                    JsonSerializer.Deserialize<SerializableGroupingInfo>(jsonstring);
                // Clearing first returns every selected column to the available list. The saved
                // rows are then replayed with bCreateNew false, so their stored GroupBy and
                // CalcSum survive and the available entry is found by Name.
                ClearSelectedColumns(this, null);
                foreach (var row in restoredGroupinfo.ColumnsInfo)
                {
                    MoveListItemToGrid(row, false);
                }
                // Restores the quantity checkbox from the saved grouping.
                this["ShowQTY"] = restoredGroupinfo.ShowQty;
            }
        }

        /// <summary>
        /// Linear search comparing each Caption to the key exactly and case-sensitively; returns
        /// the first matching index or -1.
        /// </summary>
        private int FindLayoutByKey(string sKey)
        {
            for (int i = 0; i<= _arrLayouts.Count-1; i++)
            {
                if (_arrLayouts[i].Caption == sKey)
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// Fills the given grid with trimmed copies of the saved layouts, so edits made in that
        /// dialog never touch _arrLayouts directly. The hidden Tag column lets the results be
        /// mapped back to the original layouts.
        /// </summary>
        private void FillGrid(DocumentGridControl grd)
        {

                List<GridLayoutItem> rows = new List<GridLayoutItem>();
                foreach (GridLayoutItem oldRow in _arrLayouts)
                {
                    GridLayoutItem newRow = new GridLayoutItem
                    {
                        Caption = oldRow.Caption.Trim(),
                        Tag = oldRow.Tag.Trim()
                    };
                    rows.Add(newRow);
                }

                grd.ButtonAdd.IsVisible = false;
                grd.ButtonDuplicate.IsVisible = false;
                grd.AllowDelete = true;
                grd.AllowAdd = false;
                grd.AllowDrop = false;
                grd.AllowDuplicate = false;
                grd.AllowEdit = true;
                grd.ItemsSource = rows;
                var columnCaption = grd.AddStringColumn("Caption", CommonResources.Name, 50, true);
                columnCaption.AllowMoving = DefaultBoolean.False;
                columnCaption.FieldName = "Caption";
                columnCaption.AllowEditing = DefaultBoolean.True;
                columnCaption.ShowInColumnChooser = false;

                var columnTag = grd.AddStringColumn("Tag", CommonResources.Name, 30, true);
                columnTag.AllowMoving = DefaultBoolean.False;
                columnTag.FieldName = "Tag";
                columnTag.AllowEditing = DefaultBoolean.False;
                columnTag.Visible = false;           
        }

        /// <summary>
        /// Lets the user rename or delete saved layouts. On OK the rows that remain are compared by
        /// Tag with _arrLayouts to find deletions and renames.
        /// </summary>
        private void EditLayoutClick(object sender, ItemClickEventArgs e)
        {
            var Dialog = new DialogWindow(null) { Title = CommonResources.GroupByColumns };
            var infoD = Dialog.AddGridControl("Layouts");
            FillGrid(infoD);
            infoD.ButtonAdd.IsVisible = false;
            infoD.ButtonDuplicate.IsVisible = false;
            infoD.AllowDelete = true;
            infoD.AllowAdd = false;
            infoD.AllowDrop = false;
            infoD.AllowDuplicate = false;
            infoD.AllowEdit = true;

            // The validation handler runs before the dialog may close, rejecting empty or repeated
            // names.
            Dialog.WindowValidation += LayoutWindowEditValidation;

            if ((bool)Dialog.ShowDialog())
            {
                // Go throw results
                var newResultCaptions = new Dictionary<string, string>();
                for (int i = 0; i <= infoD.Grid.VisibleRowCount - 1; i++)
                {
                    int iRowHandle = infoD.Grid.GetRowHandleByVisibleIndex(i);
                    string newCaption = Convert.ToString(infoD.Grid.GetCellValue(iRowHandle, infoD.Grid.Columns["Caption"])).Trim();
                    string Tag  = Convert.ToString(infoD.Grid.GetCellValue(iRowHandle, infoD.Grid.Columns["Tag"])).Trim();
                    newResultCaptions.Add(Tag, newCaption);
                }
                try
                {
                    // A layout whose Tag is no longer among the rows was deleted in the dialog and
                    // is removed from the layout service.
                    foreach (GridLayoutItem gridLayoutItem in _arrLayouts)
                    {
                        if (!newResultCaptions.ContainsKey(gridLayoutItem.Tag))
                        {
                            Settings.LayoutService.IsDeleteLayoutRow(_myDvp.IdvName(), gridLayoutItem.Tag);
                        }
                    }

                    foreach (GridLayoutItem gridLayoutItem in _arrLayouts)
                    {
                        // A rename re-stores the layout body under the new caption only if the
                        // caption changed, the old row exists and deleting it succeeded. For
                        // example, tag A renamed to B deletes A and then stores B with A's body
                        // and type.
                        if (newResultCaptions.TryGetValue(gridLayoutItem.Tag, out string newCaption) && (newCaption != gridLayoutItem.Caption) &&
                            Settings.LayoutService.ExistsLayoutRow(_myDvp.IdvName(), gridLayoutItem.Tag) && 
                            Settings.LayoutService.IsDeleteLayoutRow(_myDvp.IdvName(), gridLayoutItem.Tag))
                        {
                            string s = newCaption;
                            StoreLayoutValues(s, gridLayoutItem.Layout, gridLayoutItem.Type);
                        }
                    }
                }
                catch (Exception exception)
                {
                    // The first exception stops the remaining deletes and renames, and it is
                    // passed to the shared error handler.
                    Settings.ErrorHandler(exception);
                }
                // Reloads the panel's layouts so it reflects what the service now holds.
                _myDvp.LoadLayouts();
            }
        }
        /// <summary>
        /// Saves one layout under this data view's name, with the type stored as a byte. A failure
        /// is reported and returns false, and callers then skip updating their local list.
        /// </summary>
        private bool StoreLayoutValues(string caption, string body, DataViewTypes dvType)
        {
            try
            {
                Settings.LayoutService.Store(new LayoutRow()
                {
                    Body = body,
                    Caption = caption,
                    LayoutType = (byte)dvType,
                    Name = _myDvp.IdvName()
                });
            }
            catch (Exception exception)
            {
                Settings.ErrorHandler(exception);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Checks every visible row and keeps going after an error, so several messages may appear.
        /// For example, two rows named Main set isValid false on the second one with a
        /// duplicate-name message.
        /// </summary>
        private void LayoutWindowEditValidation(DialogWindow dialog, DialogWindowValidationArgs args)
        {
            var grd = (DocumentGridControl)dialog["Layouts"];
            var flds = new Dictionary<string, string>();
            for (int i = 0; i <= grd.Grid.VisibleRowCount - 1; i++)
            {
                int iRowHandle = grd.Grid.GetRowHandleByVisibleIndex(i);
                string fld = Convert.ToString(grd.Grid.GetCellValue(iRowHandle, grd.Grid.Columns["Caption"])).Trim();
                string tag = Convert.ToString(grd.Grid.GetCellValue(iRowHandle, grd.Grid.Columns["Tag"])).Trim();

                if (string.IsNullOrWhiteSpace(fld))
                {
                    MessageBox.Show(string.Format(CommonResources.FieldIsEmpty, CommonResources.Name));
                    args.isValid = false;
                }
                else if (flds.ContainsValue(fld))
                {
                    MessageBox.Show(string.Format(CommonResources.LayoutDuplicate, fld));
                    args.isValid = false;
                }
                flds.Add(tag, fld);
            }
        }

        /// <summary>
        /// Focuses the row at list index 0 and gives the view keyboard focus, so keyboard input
        /// acts on the first layout right away.
        /// </summary>
        private void FocusGrid(object sender, EventArgs e)
        {
            var grd = (DocumentGridControl)((DialogWindow)sender)["Layouts"];
            if (grd.Grid.VisibleRowCount > 0)
            {
                int rowHandle = Convert.ToInt32(grd.Grid.GetRowHandleByListIndex(0));
                grd.View.FocusedRowHandle = rowHandle;
                Keyboard.Focus(grd.Grid.View);
            }
        }
        /// <summary>
        /// Index 0 is taken each time because MoveGridRowToList removes that row from
        /// _selectedColumns; the loop ends when the list is empty and the moved rows are appended
        /// to the end of the available list.
        /// </summary>
        private void ClearSelectedColumns(object sender, ItemClickEventArgs e)
        {
            while (_selectedColumns.Count > 0)
            {
                MoveGridRowToList(_selectedColumns[0]);
            }
        }
        /// <summary>
        /// Reading GetSelectedColumns removes rows not used in grouping, so a selection where no
        /// column is used in grouping saves nothing.
        /// </summary>
        private void SaveLayoutClick(object sender, ItemClickEventArgs e)
        {
            if (GetSelectedColumns == null || GetSelectedColumns.Count == 0)
            {
                return;   
            }
            var Dialog = new DialogWindow(null) { Title = CommonResources.GroupByColumns };

            // Prompts for the name under which the grouping is stored.
            Dialog.AddButtonEditControl("LayoutCaption", CommonResources.Name, 50, true, 1, false);
            Dialog["LayoutCaption"] = "";
            if ((bool)Dialog.ShowDialog())
            {
                string layoutName = Convert.ToString(Dialog["LayoutCaption"]).Trim();

                // The stored JSON holds the current checkbox value and the pruned selected
                // columns.
                var sGroupByInfo = new SerializableGroupingInfo() { ShowQty = ShowQTY, ColumnsInfo = GetSelectedColumns };
                var json1 = JsonSerializer.Serialize(sGroupByInfo);

                if (StoreLayoutValues(layoutName, json1, DataViewTypes.GroupByReport))
                {
                    // The local list mirrors the store: an entry whose Caption equals the name
                    // gets the new JSON, and otherwise a new entry is added whose Tag equals its
                    // Caption.
                    int iLayout = FindLayoutByKey(layoutName);
                    if (iLayout > -1)
                    {
                        // overwrite
                        _arrLayouts[iLayout].Layout = json1;
                    }
                    else
                    {
                        // add new
                        _arrLayouts.Add(new GridLayoutItem
                        {
                            Caption = layoutName,
                            Tag = layoutName,
                            Type = DataViewTypes.GroupByReport,
                            Layout = json1
                        });
                    }
                }
            }
        }
        #endregion Private Methods

        #region Templates
        /// <summary>
        /// The outer template binds a ContentPresenter to the drag's FirstDraggingObject and
        /// renders it with the inner template, which shows only that row's Caption.
        /// </summary>
        private static DataTemplate DraggedRowTemplate()
        {
            var valueTemplate = new DataTemplate();
            var valueBinding = new Binding("Caption");
            var factory = new FrameworkElementFactory(typeof(TextBlock));
            factory.SetBinding(TextBlock.TextProperty, valueBinding);
            valueTemplate.VisualTree = factory;

            //Dragged Row data template
            var rowTemplate = new DataTemplate { DataType = typeof(GroupingColumn) };
            var rowBinding = new Binding("FirstDraggingObject")
            { Mode = BindingMode.OneWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged };
            var cpFactory = new FrameworkElementFactory(typeof(ContentPresenter));
            cpFactory.SetBinding(ContentPresenter.ContentProperty, rowBinding);
            cpFactory.SetValue(ContentPresenter.ContentTemplateProperty, valueTemplate);
            rowTemplate.VisualTree = cpFactory;
            return rowTemplate;
        }

        /// <summary>
        /// Builds a checkbox cell whose enabled state follows the row's EnableAggregates (onlyGroup
        /// true) or AllowSum (false). Its value binds two-way to the given field. The Data prefix
        /// is needed because a grid cell's data context exposes the row object through Data.
        /// </summary>
        private static DataTemplate AggrColTemplate(bool onlyGroup, string fieldName)
        {
            var cellTemplate = new DataTemplate { DataType = typeof(GroupingColumn) };
            Binding binding;
            if (onlyGroup)
            {
                binding = new Binding("Data.EnableAggregates");
            }
            else
            {
                binding = new Binding("Data.AllowSum");
            }

            binding.Mode = BindingMode.OneWay;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            var cpFactory = new FrameworkElementFactory(typeof(CheckEdit));
            cpFactory.SetBinding(UIElement.IsEnabledProperty, binding);
            // Turning off three-state keeps each flag true or false, never null.
            cpFactory.SetValue(CheckEdit.IsThreeStateProperty, false);
            binding = new Binding("Data." + fieldName) { Mode = BindingMode.TwoWay };

            cpFactory.SetBinding(BaseEdit.EditValueProperty, binding);
            cpFactory.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Center);
            cpFactory.SetValue(VerticalAlignmentProperty, VerticalAlignment.Center);
            // PART_Editor is the name the grid looks for to treat this control as the cell's
            // in-place editor.
            cpFactory.SetValue(NameProperty, "PART_Editor");
            cellTemplate.VisualTree = cpFactory;
            return cellTemplate;
        }

        #endregion Templates

        #region Public Properties
        /// <summary>
        /// The data view's grid that supplies the available columns; it is set at the start of
        /// ConstructUI.
        /// </summary>
        private GridControl DataViewGrid { get; set; }

        /// <summary>
        /// Reads the named checkbox's current value; a null value converts to false.
        /// </summary>
        public bool ShowQTY
        {
            get => Convert.ToBoolean(this["ShowQTY"]);
        }

        /// <summary>
        /// Returns null when nothing is selected. Otherwise it removes, in place, every row whose
        /// UsedInGrouping is false and returns the same bound list, so reading it also changes the
        /// grid. The index advances only when nothing was removed: for [A used, B unused, C used],
        /// B is removed, C shifts to index 1 and is kept, giving [A, C].
        /// </summary>
        public BindingList<GroupingColumn> GetSelectedColumns
        {
            get
            {
                // is now bound directly
                if (_selectedColumns == null || _selectedColumns.Count == 0)
                {
                    return null;
                }
                for (int i = 0; i < _selectedColumns.Count;)
                {
                    if (!_selectedColumns[i].UsedInGrouping)
                    {
                        _selectedColumns.RemoveAt(i);
                    }
                    else
                    {
                        i++;
                    }
                }
                return _selectedColumns;
            }
        }
        #endregion Public Properties
        #region Private Event Handlers
        /// <summary>
        /// Moves each dragged row that is not already selected. Handled ends up reflecting only the
        /// last dragged row.
        /// </summary>
        private void AddColumnToGrd(object sender, GridDropEventArgs e)
        {
            foreach (GroupingColumn dragRow in e.DraggedRows)
            {
                if (!RowBelongsToList(dragRow, _selectedColumns))
                {
                    MoveListItemToGrid(dragRow);
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
        }
        /// <summary>
        /// Returns dragged rows to the available list unless a row with the same Name is already
        /// there.
        /// </summary>
        private void AddColumnToLst(object sender, ListBoxDropEventArgs e)
        {
            foreach (GroupingColumn dragRow in e.DraggedRows)
            {
                // Check in previously unused
                if (!RowBelongsToList(dragRow, _allColumns))
                {
                    MoveGridRowToList(dragRow);
                    // column to primary list
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
        }
        /// <summary>
        /// A double-click on the list moves the selected column into the grid unless it is already
        /// selected.
        /// </summary>
        private void MoveListItem(object sender, MouseButtonEventArgs e)
        {
            if (_innerList.SelectedItem == null)
            {
                return;
            }
            var row = (GroupingColumn)_innerList.SelectedItem;
            if (!RowBelongsToList(row, _selectedColumns))
            {
                MoveListItemToGrid(row);
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Adds a fresh copy of the row to the selection, recomputing AllowSum from TypeGroup. With
        /// bCreateNew true (a user move), numeric columns default to Sum and others to GroupBy, and
        /// the original row instance is removed from the available list. With bCreateNew false (a
        /// restored layout), the saved GroupBy and CalcSum are kept, and the available entry is
        /// removed by Name because deserialized rows are different instances.
        /// </summary>
        private void MoveListItemToGrid(GroupingColumn? row, bool bCreateNew = true)
        {
            var newRow = new GroupingColumn
            {
                Caption = row.Caption,
                Name = row.Name,
                TypeGroup = row.TypeGroup
            };
            newRow.AllowSum = newRow.TypeGroup == DataColumnType.Decimal ||
                              newRow.TypeGroup == DataColumnType.Integer;
            newRow.EnableAggregates = row.EnableAggregates;
            if (bCreateNew)
            {
                if (newRow.AllowSum)
                {
                    newRow.CalcSum = true;
                    newRow.GroupBy = false;
                }
                else
                {
                    newRow.GroupBy = true;
                    newRow.CalcSum = false;
                }
            }
            else
            {
                newRow.CalcSum = row.CalcSum;
                newRow.GroupBy = row.GroupBy;
            }
            newRow.CalcAvg = row.CalcAvg;
            newRow.CalcMin = row.CalcMin;
            newRow.CalcMax = row.CalcMax;
            // The count is taken before the add; only the first Name match is removed.
            var am = _allColumns.Count;
            _selectedColumns.Add(newRow);
            if (!bCreateNew)
            {
                if (_allColumns.Count > 0)
                {
                    for (int i = 0; i < am; i++)
                    {
                        if (_allColumns[i].Name == row.Name)
                        {
                            _allColumns.RemoveAt(i);
                            break;
                        }
                    }
                }
            }
            else
            {
                _allColumns.Remove(row);
            }
            // Refreshes the grid and list after the bound collections change.
            _innerGrid.RefreshData();
            _innerList.UpdateLayout();
        }

        /// <summary>
        /// Appends a copy to the available list and removes the original from the selection.
        /// AllowSum is not copied, and MoveListItemToGrid recomputes it from TypeGroup on the next
        /// move.
        /// </summary>
        private  void MoveGridRowToList(GroupingColumn row)
        {
            //Return row to allcolumns (primary grid table)
            var newRow = new GroupingColumn
            {
                Caption = row.Caption,
                Name = row.Name,
                TypeGroup = row.TypeGroup,
                GroupBy = row.GroupBy,
                CalcSum = row.CalcSum,
                CalcAvg = row.CalcAvg,
                CalcMin = row.CalcMin,
                CalcMax = row.CalcMax,
                EnableAggregates = row.EnableAggregates
            };
            _allColumns.Add(newRow);
            _selectedColumns.Remove(row);
        }

        /// <summary>
        /// A double-click on the grid returns the current row to the available list unless a row
        /// with the same Name is already there.
        /// </summary>
        private void MoveGridItem(object sender, MouseButtonEventArgs e)
        {
            if (_innerGrid.CurrentItem == null)
            {
                return;
            }

            var row = (GroupingColumn)_innerGrid.CurrentItem;
            if (!RowBelongsToList(row, _allColumns))
            {
                MoveGridRowToList(row);
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }
        #endregion
    }
}
