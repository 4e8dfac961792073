/*
 * Edits the unbound columns of a data view panel's group in a dialog. Stored columns are loaded
 * into an observable list that backs a grid on the left, and the editors on the right mirror the
 * focused row and write each change back to it. The formula button creates or reuses a same-named
 * column on the panel's grid and opens the grid's unbound expression editor on it. Confirming the
 * dialog validates and stores every column, then syncs the panel's columns and deletes removed
 * records. Closing without confirming removes panel columns added during the session.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.UnboundColumns;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using Ardalis.SmartEnum;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using AppResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Core.UI.DataViews;

public class UnboundColumnsDialog : DialogWindow
{
    /// <summary>
    /// Panel whose grid receives the unbound columns; its IDV.DataViewGroup selects which stored
    /// columns are loaded.
    /// </summary>
    private readonly DataViewPanel _dvp;
    private DocumentGridControl _unboundColumnsGrid;
    /// <summary>
    /// Panel grid columns matched by Name to a loaded column; ExpressionButton_Click appends newly
    /// created ones so later formula edits reuse them.
    /// </summary>
    private readonly List<MyGridColumn> _dvpUnboundColumns;
    /// <summary>
    /// Working list bound to the grid; rows added or removed there change it, and CollectionChanged
    /// re-evaluates the editors' read-only state.
    /// </summary>
    private readonly ObservableCollection<UnboundColumn> _unboundColumns;
    /// <summary>
    /// List of the columns as loaded at open, compared with the working list to find deleted
    /// entries and panel columns added during this session.
    /// </summary>
    private readonly List<UnboundColumn> _oldUnboundColumns;
    private ButtonEditExt _caption;
    private Button _expressionButton;
    private SpinEditExt _precision;
    private ComboBoxEditExt _columnType;
    /// <summary>
    /// Set by DialogValidation; when true the Closed handler skips removing columns added in this
    /// session.
    /// </summary>
    private bool _save;
    /// <summary>
    /// True while FocusRow copies a row into the editors, so the EditValueChanged handlers do not
    /// write those values back into the row.
    /// </summary>
    private bool _focusedRowChanged;

    public UnboundColumnsDialog(DataViewPanel dvp) : base(null)
    {
        _dvp = dvp;
        _unboundColumns = Settings.UnboundColumnsService.Get(_dvp.IDV.DataViewGroup).ToObservableCollection();
        _oldUnboundColumns = _unboundColumns.ToList();
        // Only panel columns whose Name matches a stored unbound column are tracked here.
        _dvpUnboundColumns = _dvp.Grid.Columns.Where(p => _unboundColumns.Any(c => c.Name == p.Name)).Cast<MyGridColumn>().ToList();
        ConstructUI();
    }

    public void ConstructUI()
    {
        MinHeight = 400;
        Caption = AppResources.WorkWithUnboundColumns;
        Closed += new SafeEventHandler<EventArgs>(UnboundColumnsDialog_Closed).Handler;
        var fieldsDialogGroup = AddHorizontalLayoutGroup();
        var columnsGroup = AddVerticalLayoutGroup(fieldsDialogGroup);
        _unboundColumnsGrid = AddGridControl(columnsGroup, "Columns");
        _unboundColumnsGrid.Width = 336;
        _unboundColumnsGrid.AllowDuplicate = false;
        _unboundColumnsGrid.IsVisibleDuplicateButton = false;
        // The grid shows captions read-only; captions are edited through the editor on the right.
        _unboundColumnsGrid.AddStringColumn(nameof(UnboundColumn.Caption), AppResources.Name, 50, true).AllowEditing = DevExpress.Utils.DefaultBoolean.False;
        _unboundColumnsGrid.ItemsSource = _unboundColumns;
        _unboundColumnsGrid.View.BestFitColumns();
        _unboundColumnsGrid.View.AllowResizing = false;
        _unboundColumnsGrid.View.FocusedRowHandleChanged += new SafeEventHandler<FocusedRowHandleChangedEventArgs>(View_FocusedRowHandleChanged).Handler;
        _unboundColumnsGrid.AddingRow += new SafeEventHandler<DocumentGridAddingRowEventArgs>(UnboundColumnsGrid_AddingRow).Handler;
        _unboundColumns.CollectionChanged += new SafeEventHandler<NotifyCollectionChangedEventArgs>(UnboundColumns_CollectionChanged).Handler;

        var unboundColumnsDialogGroup = AddVerticalLayoutGroup(fieldsDialogGroup, DevExpress.Xpf.LayoutControl.LayoutGroupView.Group, AppResources.Column);
        unboundColumnsDialogGroup.Margin = new(24, 24, 0, 0);
        unboundColumnsDialogGroup.VerticalAlignment = VerticalAlignment.Stretch;
        _caption = AddButtonEditControl(unboundColumnsDialogGroup, nameof(UnboundColumn.Caption), AppResources.Name, 50);
        _caption.EditValueChanged += new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(Caption_EditValueChanged).Handler;
        var namesIcon = new DevExpress.Xpf.Core.DXImage
        {
            Source = ImageService.GetImage("language_14.svg", false),
            Width = 16,
            Height = 16,
            Margin = new(2, 0, 2, 0),
            ToolTip = AppResources.Names,
        };
        var namesButton = new ButtonInfo
        {
            GlyphKind = GlyphKind.User,
            Content = namesIcon,
        };
        _caption.Buttons.Add(namesButton);
        namesButton.Click += new SafeEventHandler<RoutedEventArgs>(ButtonInfo_Click).Handler;
        // Items are the type smart enum values ordered by Order, shown by Caption with Value (a
        // short) as the edit value.
        _columnType = AddComboBoxControl(unboundColumnsDialogGroup, nameof(UnboundColumn.Type), AppResources.Type, 50, Ardalis.SmartEnum.SmartEnum<UnboundColumnTypeSE, short>.List.OrderBy(p => p.Order).ToList(), "Caption", "Value");
        _columnType.EditValueChanged += new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(ColumnType_EditValueChanged).Handler;
        // Precision spins from 0 to 5 as a short and is typed only through the spin buttons.
        _precision = AddSpinEdit(unboundColumnsDialogGroup, nameof(UnboundColumn.Precision), AppResources.Accuracy, 0, 5, 50, false, "", typeof(short));
        _precision.EditValueChanged += new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(Precision_EditValueChanged).Handler;
        _precision.IsTextEditable = false;
        AddLine(unboundColumnsDialogGroup);
        _expressionButton = AddButton(unboundColumnsDialogGroup, nameof(UnboundColumn.Expression), "functions_16.svg", AppResources.Formula);
        _expressionButton.Click += new SafeEventHandler<RoutedEventArgs>(ExpressionButton_Click).Handler;

        // Editors are locked first for an empty list, then filled from the focused row if one
        // exists.
        FieldsAreReadOnly();
        FocusRow();
    }

    /// <summary>
    /// Opens a nested dialog for the focused row's English and Russian captions; on OK a null
    /// editor value is stored as an empty string, and the row is refreshed either way.
    /// </summary>
    private void ButtonInfo_Click(object sender, RoutedEventArgs e)
    {
        int rowHandle = _unboundColumnsGrid.View.FocusedRowHandle;
        if (_unboundColumnsGrid.Grid.GetRow(rowHandle) is UnboundColumn focusedColumn)
        {
            var dialog = new DialogWindow(this) { Caption = AppResources.Names };
            var fieldsDialogGroup = dialog.AddVerticalLayoutGroup();
            var captionEn = dialog.AddStringControl(fieldsDialogGroup, nameof(UnboundColumn.CaptionEn), AppResources.NameEn, 50);
            captionEn.EditValue = focusedColumn.CaptionEn;
            var captionRu = dialog.AddStringControl(fieldsDialogGroup, nameof(UnboundColumn.CaptionRu), AppResources.NameRU, 50);
            captionRu.EditValue = focusedColumn.CaptionRu;
            if ((bool)dialog.ShowDialog())
            {
                focusedColumn.CaptionEn = captionEn.EditValue?.ToString() ?? "";
                focusedColumn.CaptionRu = captionRu.EditValue?.ToString() ?? "";
            }
            _unboundColumnsGrid.Grid.RefreshRow(rowHandle);
        }
    }

    private void UnboundColumns_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => FieldsAreReadOnly();

    /// <summary>
    /// An empty list locks the caption, type and precision editors, disables the formula button and
    /// clears caption and precision; the type combo keeps its value.
    /// </summary>
    private void FieldsAreReadOnly()
    {
        bool isReadOnly = _unboundColumns.Count == 0;
        _caption.IsReadOnly = isReadOnly;
        _columnType.IsReadOnly = isReadOnly;
        _precision.IsReadOnly = isReadOnly;
        _expressionButton.IsEnabled = !isReadOnly;
        if (isReadOnly)
        {
            _caption.EditValue = "";
            _precision.EditValue = (short)0;
        }
    }

    /// <summary>
    /// Ignored while a row is being loaded or when the combo is cleared. Decimal unlocks precision;
    /// any other type resets it to 0 and locks it, and that reset fires Precision_EditValueChanged,
    /// which writes 0 into the row's Precision.
    /// </summary>
    private void ColumnType_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
    {
        if (!_focusedRowChanged && _columnType.EditValue is not null)
        {
            int rowHandle = _unboundColumnsGrid.View.FocusedRowHandle;
            if (_unboundColumnsGrid.Grid.GetRow(rowHandle) is UnboundColumn focusedColumn)
            {
                short type = (short)_columnType.EditValue;
                if (type == UnboundColumnTypeSE.Decimal)
                    _precision.IsReadOnly = false;
                else
                {
                    _precision.EditValue = (short)0;
                    _precision.IsReadOnly = true;
                }
                focusedColumn.Type = type;
            }
            _unboundColumnsGrid.Grid.RefreshRow(rowHandle);
        }
    }

    /// <summary>
    /// Copies the spin value into the focused row's Precision, cast to short, unless a row is being
    /// loaded.
    /// </summary>
    private void Precision_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
    {
        if (!_focusedRowChanged)
        {
            int rowHandle = _unboundColumnsGrid.View.FocusedRowHandle;
            if (_unboundColumnsGrid.Grid.GetRow(rowHandle) is UnboundColumn focusedColumn)
            {
                focusedColumn.Precision = (short)_precision.EditValue;
            }
            _unboundColumnsGrid.Grid.RefreshRow(rowHandle);
        }
    }

    /// <summary>
    /// Copies the caption editor's text into the focused row, storing null as an empty string.
    /// </summary>
    private void Caption_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
    {
        if (!_focusedRowChanged)
        {
            int rowHandle = _unboundColumnsGrid.View.FocusedRowHandle;
            if (_unboundColumnsGrid.Grid.GetRow(rowHandle) is UnboundColumn focusedColumn)
            {
                focusedColumn.Caption = _caption.EditValue?.ToString() ?? "";
            }
            _unboundColumnsGrid.Grid.RefreshRow(rowHandle);
        }
    }

    /// <summary>
    /// Without a confirmed save, removes panel columns whose names are in the working list but not
    /// in the loaded list, i.e. columns created by the formula button for rows added in this
    /// session.
    /// </summary>
    private void UnboundColumnsDialog_Closed(object sender, EventArgs e)
    {
        if (!_save)
        {
            // Iterates backwards so RemoveAt does not shift columns still to be visited.
            for (int i = _dvp.Grid.Columns.Count - 1; i >= 0; i--)
            {
                if (_unboundColumns.Any(p => p.Name == _dvp.Grid.Columns[i].Name) && _oldUnboundColumns.Any(p => p.Name == _dvp.Grid.Columns[i].Name) is false)
                    _dvp.Grid.Columns.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// Requires a type before a formula can be edited.
    /// </summary>
    private void ExpressionButton_Click(object sender, RoutedEventArgs e)
    {
        if (_columnType.EditValue == null)
            throw new ASException(string.Format(AppResources.FieldIsEmpty, AppResources.Type));
        int rowHandle = _unboundColumnsGrid.View.FocusedRowHandle;
        if (_unboundColumnsGrid.Grid.GetRow(rowHandle) is UnboundColumn focusedColumn)
        {
            // Reuses the panel column with the row's Name, or builds one with PopulateColumn and
            // tracks it.
            MyGridColumn? dvpcolumn = _dvpUnboundColumns.FirstOrDefault(p => p.Name == focusedColumn.Name);
            if (dvpcolumn is null)
            {
                dvpcolumn = _dvp.PopulateColumn(focusedColumn);
                _dvpUnboundColumns.Add(dvpcolumn);
            }
            // Tag is set to true around the editor call and reset to null afterwards; the
            // resulting UnboundExpression is then copied into the row.
            dvpcolumn.Tag = true;
            _dvp.GridView.ShowUnboundExpressionEditor(dvpcolumn);
            dvpcolumn.Tag = null;
            focusedColumn.Expression = dvpcolumn.UnboundExpression;
            _unboundColumnsGrid.Grid.RefreshRow(rowHandle);
        }
    }

    /// <summary>
    /// New rows get a name of the class name plus six random characters, and a caption numbered
    /// after the current count, e.g. with two rows the caption ends in 3; type defaults to String.
    /// </summary>
    private void UnboundColumnsGrid_AddingRow(object sender, DocumentGridAddingRowEventArgs e)
    {
        string name = $"{nameof(UnboundColumn)}_{Settings.CommonCoreHelper.GetRandomString(6)}";
        string caption = $"{AppResources.UnboundColumn} {_unboundColumns.Count + 1}";
        var newItem = new UnboundColumn
        {
            Name = name,
            Caption = caption,
            CaptionEn = "",
            CaptionRu = "",
            Group = _dvp.IDV.DataViewGroup,
            Type = UnboundColumnTypeSE.String.Value,
            Expression = "",
        };
        // Adding raises CollectionChanged, which unlocks the editors once the list is non-empty.
        _unboundColumns.Add(newItem);
        // Makes the new row current and clears the selection.
        _unboundColumnsGrid.Grid.CurrentItem = newItem;
        _unboundColumnsGrid.Grid.SelectedItem = null;
    }

    protected override void DialogValidation(DialogWindowValidationArgs args)
    {
        base.DialogValidation(args);
        // Set before the checks below, so the Closed rollback is skipped from here on.
        _save = true;
        // Entries present when the dialog opened but no longer in the working list.
        var deletableColumns = _oldUnboundColumns.Except(_unboundColumns).ToList();
        short index = 0;
        // Places unbound columns after all existing ones in list order, e.g. with 10 panel columns
        // three unbound columns get indexes 11, 12 and 13.
        int handle = _dvp.Grid.Columns.Count + 1;
        foreach (UnboundColumn unboundColumn in _unboundColumns)
        {
            // A blank caption or expression throws; columns earlier in the list have already been
            // stored by then.
            if (string.IsNullOrWhiteSpace(unboundColumn.Caption))
                throw new ASException(string.Format(AppResources.FieldIsEmpty, AppResources.Name));
            if (string.IsNullOrWhiteSpace(unboundColumn.Expression))
                throw new ASException(unboundColumn.Caption + Environment.NewLine + string.Format(AppResources.FieldIsEmpty, AppResources.Formula));
            var c = _dvp.Grid.Columns.GetColumnByName(unboundColumn.Name);
            if (c is not null)
            {
                c.VisibleIndex = handle;
                ((MyGridColumn)c).ColumnVisibleIndex = handle;
                string caption = unboundColumn.Caption;
                // Header uses CaptionEn or CaptionRu for the current language, falling back to
                // Caption when that is blank or for other languages.
                if (LanguageService.IsEnglish)
                    caption = unboundColumn.CaptionEn;
                else if (LanguageService.IsRussian)
                    caption = unboundColumn.CaptionRu;
                if (string.IsNullOrWhiteSpace(caption))
                    caption = unboundColumn.Caption;
                if (c.Header.ToString() != caption)
                    c.Header = caption;
                // Decimal columns get a currency display format built from 16 and the row's
                // precision.
                if (unboundColumn.Type == UnboundColumnTypeSE.Decimal)
                    c.EditSettings.DisplayFormat = DecimalExtension.GetCurrencyFormat(16, unboundColumn.Precision);
            }
            // RowNum records the 0-based position in the list before storing.
            unboundColumn.RowNum = index;
            Settings.UnboundColumnsService.Store(unboundColumn);
            index++;
            handle++;
        }
        // Batched backwards pass: removes panel columns of deleted entries and makes every
        // remaining unbound column visible.
        _dvp.Grid.Columns.BeginUpdate();
        for (int i = _dvp.Grid.Columns.Count - 1; i >= 0; i--)
        {
            if (_unboundColumns.Any(p => p.Name == _dvp.Grid.Columns[i].Name) is false)
            {
                if (_oldUnboundColumns.Any(p => p.Name == _dvp.Grid.Columns[i].Name))
                {
                    _dvp.Grid.Columns.RemoveAt(i);
                    continue;
                }
            }
            if (_unboundColumns.Any(p => p.Name == _dvp.Grid.Columns[i].Name) && !_dvp.Grid.Columns[i].Visible)
                _dvp.Grid.Columns[i].Visible = true;
        }
        _dvp.Grid.Columns.EndUpdate();
        // Stored records of deleted entries are removed after the grid has been updated.
        foreach (var deletableColumn in deletableColumns)
            Settings.UnboundColumnsService.Delete(deletableColumn);
        _dvp.CollectUnboundExpressions();
    }

    private void View_FocusedRowHandleChanged(object sender, FocusedRowHandleChangedEventArgs e) => FocusRow();

    /// <summary>
    /// Copies the focused row into the editors under the _focusedRowChanged guard. The type is
    /// locked for stored rows and precision for non-Decimal types.
    /// </summary>
    private void FocusRow()
    {
        int rowHandle = _unboundColumnsGrid.View.FocusedRowHandle;
        if (_unboundColumnsGrid.Grid.GetRow(rowHandle) is UnboundColumn focusedColumn)
        {
            _focusedRowChanged = true;
            _caption.EditValue = focusedColumn.Caption;
            _columnType.SelectedItem = UnboundColumnTypeSE.FromValue(focusedColumn.Type);
            _columnType.IsReadOnly = focusedColumn.IsStored;
            _precision.EditValue = focusedColumn.Precision;
            _precision.IsReadOnly = focusedColumn.Type != UnboundColumnTypeSE.Decimal;
            _focusedRowChanged = false;
        }
    }
}
