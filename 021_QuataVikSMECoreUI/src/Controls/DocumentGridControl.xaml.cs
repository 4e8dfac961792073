/*
 * Hosts a DevExpress GridControl and toolbar as an editable list of document rows. The Add*Column
 * methods build DocumentGridColumn objects with editors, templates and widths, while toolbar
 * buttons and shortcuts go through guarded row methods that check the read-only and permission
 * flags and then raise events so handlers can make, veto or report the data change. Drop-down
 * cells either raise ClickDropDown or open a ModalBrowser over the column's IDropDownView below
 * the cell. ConfigureButtons recomputes toolbar state when a flag or the row count changes.
 * RowChanged reports "n/total" and refreshes HasValidationError, and layout choices persist under
 * a registry key named after the control.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using DevExpress.Xpf.Grid;
using Microsoft.Win32;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Editors;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Common.Extensions;
using DevExpress.Xpf.Bars;
using QuataVik.SME.Common;
using System.Collections.Generic;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Common.Models.SmartEnums;
using DevExpress.Xpf.LayoutControl;
using System.ComponentModel;
using System.Windows.Threading;

namespace QuataVik.SME.Core.UI.Controls
{
    /// <summary>
    /// Interaction logic for DocumentGridControl.xaml
    /// </summary>
    public partial class DocumentGridControl : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Each public event gets its own delegate type. The row and drop-down methods read the
        /// args objects back after raising the events (Cancel, RowNumber, NewRowNumber, RowHandle,
        /// NewValue), so a handler steers what the control does next by setting fields on them
        /// rather than by returning a value.
        /// </summary>
        public delegate void AddingRowWithDialogEventHandler(object sender, DocumentGridAddingRowEventArgs e);
        public delegate void EditingRowWithDialogEventHandler(object sender, DocumentGridEditingRowEventArgs e);
        public delegate void DuplicatingRowWithDialogEventHandler(object sender, DocumentGridDuplicatingRowEventArgs e);
        public delegate void AddingRowEventHandler(object sender, DocumentGridAddingRowEventArgs e);
        public delegate void DeletingRowEventHandler(object sender, DocumentGridDeletingRowEventArgs e);
        public delegate void DuplicatingRowEventHandler(object sender, DocumentGridDuplicatingRowEventArgs e);
        public delegate void DeletedRowEventHandler(object sender, EventArgs e);
        public delegate void WriteToStatusBarForCurrentRowEventHandler(object sender, string msg);
        public delegate void EscapePressedEventHandler(object sender, EventArgs e);
        public delegate void ControlEnterPressedEventHandler(object sender, EventArgs e);
        public delegate void ClickDropDownEventHandler(object sender, DocumentGridClickDropDownEventArgs e);
        public delegate void DropDownEditedEventHandler(object sender, DocumentGridDropDownEditedEventArgs e);
        public delegate void BeforeAddNewDropDownEventHandler(object sender, DocumentGridClickDropDownEventArgs e);
        public delegate void RefreshButtonsEventHandler(object sender, System.EventArgs e);
        public delegate void InsertingRowEventHandler(object sender, DocumentGridInsertingRowEventArgs e);
        public delegate void MovingRowUpEventHandler(object sender, DocumentGridMovingRowUpOrDownEventArgs e);
        public delegate void MovingRowDownEventHandler(object sender, DocumentGridMovingRowUpOrDownEventArgs e);
        /// <summary>
        /// Signature of BeforeClickDropDown. InnerClickDropDown and InnerCommentClickDropDown call
        /// it before their read-only checks, so it runs even for clicks that are then ignored.
        /// </summary>
        public delegate void PrepareDropDownClick(int rowHandle, DocumentGridColumn column);
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// In grid mode AddRow raises this event and calls InnerAddRow only when the handler leaves
        /// args.RowNumber other than -1. That value is read as the visible index of the row the
        /// handler added.
        /// </summary>
        public event AddingRowEventHandler AddingRow;
        /// <summary>
        /// Bubbling routed event raised from Grid_PropertyChanged each time the grid's
        /// VisibleRowCount changes, so containers can react to rows being added, deleted or
        /// filtered without subscribing to the grid itself.
        /// </summary>
        public static RoutedEvent VisibleRowsCountChanged { get; } = EventManager.RegisterRoutedEvent("VisibleRowsCountChangedEvent", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DocumentGridControl));
        public event AddingRowWithDialogEventHandler AddingRowWithDialog;
        public event EditingRowWithDialogEventHandler EditingRowWithDialog;
        public event DuplicatingRowEventHandler DuplicatingRow;
        public event DuplicatingRowWithDialogEventHandler DuplicatingRowWithDialog;
        /// <summary>
        /// DeleteCurrentRow raises this before removing anything, and a handler that sets
        /// args.Cancel keeps the row. DeletedRow follows only when the deletion actually ran.
        /// </summary>
        public event DeletingRowEventHandler DeletingRow;
        public event DeletedRowEventHandler DeletedRow;
        public event WriteToStatusBarForCurrentRowEventHandler WriteToStatusBarForCurrentRow;
        public event EscapePressedEventHandler EscapePressed;
        public event ControlEnterPressedEventHandler ControlEnterPressed;
        public event ClickDropDownEventHandler ClickDropDown;
        public event DropDownEditedEventHandler DropDownEdited;
        public event BeforeAddNewDropDownEventHandler BeforeAddNewDropDown;
        public event RefreshButtonsEventHandler RefreshButtons;
        public event InsertingRowEventHandler InsertingRow;
        public event MovingRowUpEventHandler MovingRowUp;
        public event MovingRowDownEventHandler MovingRowDown;

        /// <summary>
        /// The setter applies the two-line header template to every column that already exists.
        /// CreateGridColumn reads the same field, so columns added later follow it too.
        /// RestoreSettings sets this property rather than the field for that reason.
        /// </summary>
        public bool ShowColHeaderIn2Lines
        {
            get { return _showColHeaderIn2Lines; }
            set
            {
                _showColHeaderIn2Lines = value;

                foreach (GridColumn col in Grid.Columns)
                {
                    if (value)
                    {
                        col.HeaderTemplate = (DataTemplate)this.Resources["Column2RowHeaderTemplate"];
                    }
                    else
                    {
                        col.HeaderTemplate = null;
                    }
                }

            }
        }



        /// <summary>
        /// True selects inline editing. AddRow and DuplicateRow raise AddingRow and DuplicatingRow
        /// and then focus the new row, and InsertRow and the Insert button are available. False
        /// switches add and duplicate to the *WithDialog events and disables inserting.
        /// </summary>
        public bool IsGridMode { get => _isGridMode; set => _isGridMode = value; }
        private bool _isGridMode = true;

        /// <summary>
        /// Window that owns the popups. It is handed to ModalBrowser and to every drop-down event
        /// args object.
        /// </summary>
        public Window Owner { get; set; }


        /// <summary>
        /// Read by each Add*Column method when it picks a display template, so it must be set
        /// before the columns are added. Changing it later leaves existing columns as they are.
        /// </summary>
        public bool HasRowDeletedColumn { get => _hasRowDeletedColumn; set => _hasRowDeletedColumn = value; }
        private bool _hasRowDeletedColumn;

        /// <summary>
        /// Optional callback invoked with the row handle and column before a drop-down click is
        /// processed.
        /// </summary>
        public PrepareDropDownClick BeforeClickDropDown { get; set; }

        /// <summary>
        /// Backing value for IsReadOnly. The setter also copies it into IsReadOnlyProperty for
        /// bindings. Writing that dependency property directly, for example through a binding, does
        /// not run the CLR setter, so the field, the columns and the buttons are updated only
        /// through IsReadOnly.
        /// </summary>
        bool _isReadOnly;

        public static readonly DependencyProperty IsReadOnlyProperty =
             DependencyProperty.Register(nameof(IsReadOnly), typeof(bool), typeof(DocumentGridControl));

        /// <summary>
        /// Setting it re-runs validation at once. While true, an empty or non-ICollection items
        /// source counts as a validation error (see CalculateHasValidationError).
        /// </summary>
        public bool IsRequired
        {
            get => (bool)GetValue(IsRequiredProperty);
            set { SetValue(IsRequiredProperty, value); CheckHasValidationError(); }
        }

        bool _allowInsert;
        bool _allowMoveUp;
        bool _allowMoveDown;
        bool _hasRowIndicator;

        public static readonly DependencyProperty IsRequiredProperty =
             DependencyProperty.Register(nameof(IsRequired), typeof(bool), typeof(DocumentGridControl));

        /// <summary>
        /// Exposes the XAML-named grid and view parts so hosts can configure them directly. The
        /// control itself also works through these wrappers.
        /// </summary>
        public DevExpress.Xpf.Grid.GridControl Grid => InnerGrid;
        public ToolBarControl InnerButtonsPanel => ButtonsToolbar;

        public TableView View => InnerView;

        /// <summary>
        /// The setter also sets AllowEdit, so hiding the button also makes the dialog read-only.
        /// EditRowWithDialog refuses to run at all while the button is hidden, which makes this the
        /// switch for Ctrl+E as well.
        /// </summary>
        public bool IsVisibleViewEditButton
        {
            get { return ButtonViewEdit.IsVisible; }
            set { ButtonViewEdit.IsVisible = value; AllowEdit = value; }
        }


        /// <summary>
        /// As with the other visibility setters, this also sets the matching Allow flag, and that
        /// setter calls ConfigureButtons. Showing the button therefore also permits duplicating.
        /// </summary>
        public bool IsVisibleDuplicateButton
        {
            get { return ButtonDuplicate.IsVisible; }
            set { ButtonDuplicate.IsVisible = value; AllowDuplicate = value; }
        }

        public bool IsVisibleAddButton
        {
            get { return ButtonAdd.IsVisible; }
            set { ButtonAdd.IsVisible = value; AllowAdd = value; }
        }

        public bool IsVisibleDeleteButton
        {
            get { return ButtonDelete.IsVisible; }
            set { ButtonDelete.IsVisible = value; AllowDelete = value; }
        }


        /// <summary>
        /// Extra toolbar items created by AddButton, AddSplitButton and AddDropDown.
        /// ConfigureButtons enables or disables them all together: against IsReadOnly when online,
        /// and always disabled in offline mode.
        /// </summary>
        private readonly List<BarEditItemExt> _addedButtons;


        /// <summary>
        /// The property has only a getter. SetValidationErrorProperty is its single writer, reached
        /// through CheckHasValidationError from the constructor, IsRequired, ItemsSource and
        /// RowChanged.
        /// </summary>
        public static readonly DependencyProperty HasValidationErrorProperty =
             DependencyProperty.Register(nameof(HasValidationError), typeof(bool), typeof(DocumentGridControl));
        public bool HasValidationError
        {
            get => (bool)GetValue(HasValidationErrorProperty);
        }

        bool _showColHeaderIn2Lines;


        /// <summary>
        /// The setter marks only the columns visible at that moment as ReadOnly, so columns hidden
        /// when it runs keep their previous state. View.AllowEditing is forced on, and columns
        /// whose AllowEditing is Default become True while explicit False stays False. Edit
        /// blocking therefore rests on column.ReadOnly and on the IsReadOnly guards in the row and
        /// drop-down methods. The PropertyChanged notification uses the name "ReadOnlyChanged",
        /// which listeners must match literally.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return _isReadOnly;
            }
            set
            {
                _isReadOnly = value;
                SetValue(IsReadOnlyProperty, value);
                View.AllowEditing = true;
                foreach (GridColumn column in View.VisibleColumns)
                {

                    column.ReadOnly = value;
                    if (column.AllowEditing != DevExpress.Utils.DefaultBoolean.False)
                        column.AllowEditing = DevExpress.Utils.DefaultBoolean.True;

                }
                ConfigureButtons();
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ReadOnlyChanged"));
            }
        }

        /// <summary>
        /// Each Allow* setter stores the flag and immediately recomputes the toolbar through
        /// ConfigureButtons, so flags can be changed at any time without a separate refresh call.
        /// </summary>
        public bool AllowAdd
        {
            get => _allowAdd;
            set { _allowAdd = value; ConfigureButtons(); }
        }


        public bool AllowEdit
        {
            get => _allowEdit;
            set { _allowEdit = value; ConfigureButtons(); }
        }

        /// <summary>
        /// When true, ConfigureButtons disables every button whatever the Allow flags say. The
        /// setter does not call ConfigureButtons, so the change shows up on the next flag change,
        /// row-count change or explicit ConfigureButtons call.
        /// </summary>
        public bool IsOpenedInOfflineModeDoc { get; set; } = false;

        public bool AllowDelete
        {
            get => _allowDelete;
            set { _allowDelete = value; ConfigureButtons(); }
        }

        public bool AllowDuplicate
        {
            get => _allowDuplicate;
            set { _allowDuplicate = value; ConfigureButtons(); }
        }

        public bool AllowInsert
        {
            get { return _allowInsert; }
            set { _allowInsert = value; ConfigureButtons(); }
        }

        public bool AllowMoveUp
        {
            get { return _allowMoveUp; }
            set { _allowMoveUp = value; ConfigureButtons(); }
        }

        public bool AllowMoveDown
        {
            get { return _allowMoveDown; }
            set { _allowMoveDown = value; ConfigureButtons(); }
        }


        /// <summary>
        /// True when the items source's element type derives from DocumentGridRow. Only then do the
        /// validation and add/insert/edit paths cast rows to DocumentGridRow and call
        /// ValidateWithoutResponse on them.
        /// </summary>
        bool _isDocumentGridRowBound;
        /// <summary>
        /// The setter assigns the source to the grid and then detects row validation support from
        /// the first generic type argument. Example: List&lt;OrderLine&gt; with OrderLine deriving
        /// from DocumentGridRow gives true. An ArrayList, an array or null gives false, and so does
        /// List&lt;DocumentGridRow&gt;, because IsSubclassOf is false for the type itself.
        /// Validation is recomputed for the new source.
        /// </summary>
        public object ItemsSource
        {
            get
            {
                return Grid.ItemsSource;
            }
            set
            {
                Grid.ItemsSource = value;
                System.Type t = value?.GetType();
                if (t is not null && t.IsGenericType)
                {
                    System.Type argType = t.GetGenericArguments()[0];
                    _isDocumentGridRowBound = argType.IsSubclassOf(typeof(DocumentGridRow));
                }
                else
                    _isDocumentGridRowBound = false;


                CheckHasValidationError();
            }
        }

        /// <summary>
        /// Only collapses or shows the toolbar. The Allow flags and keyboard shortcuts keep working
        /// while it is hidden.
        /// </summary>
        public bool ShowButtons
        {
            get
            {
                return ButtonsToolbar.Visibility == Visibility.Visible;
            }
            set
            {
                if (value)
                    ButtonsToolbar.Visibility = Visibility.Visible;
                else
                    ButtonsToolbar.Visibility = Visibility.Collapsed;
            }
        }



        /// <summary>
        /// Добавление Неформатированной/string колонки, где формат ограничивается только слева на право  
        /// </summary>
        /// <param name="fieldDefinition"></param>
        /// <param name="trimValue"></param>
        /// <returns></returns>
        public DocumentGridColumn AddStringColumn(FieldDefinition fieldDefinition, bool trimValue = true)
        {
            // Throws InvalidCastException if the definition is not a StringFieldDefinition. Its
            // Length becomes both the editor MaxLength and the column width.
            var sfd = (StringFieldDefinition)fieldDefinition;

            return AddStringColumn(sfd.Name, sfd.Caption, sfd.Length, trimValue);
        }

        /// <summary>
        /// Добавление Неформатированной/string колонки, где формат ограничивается только слева на право
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="caption"></param>
        /// <param name="length"></param>
        /// <param name="trimValue"></param>
        /// <returns></returns>
        public DocumentGridColumn AddStringColumn(string propertyName, string caption, short length = 0, bool trimValue = true)
        {
            // Passes trimValue to the column, so View_CellValueChanged trims typed text and
            // replaces null with a space. Contains is set as the filter condition even though
            // CreateGridColumn turns column filtering off.
            DocumentGridColumn gridColumn = CreateGridColumn(propertyName, caption, trimValue);
            gridColumn.AutoFilterCondition = AutoFilterCondition.Contains;

            TextEditSettings settings = new TextEditSettings
            {
                MaskType = MaskType.None,
                MaxLength = length,
                AllowNullInput = false,
            };
            gridColumn.EditSettings = settings;
            gridColumn.Width = SizeCalculator.WidthForString(length);

            // A row-deleted column switches the cell to the control's own TextColumnTemplate.
            // Without it the default DevExpress display is kept.
            if (HasRowDeletedColumn)
                gridColumn.DisplayTemplate = (ControlTemplate)this.Resources["TextColumnTemplate"];

            Grid.Columns.Add(gridColumn);

            return gridColumn;
        }

        /// <summary>
        /// Добавление Number колонки, где длина ограничивается только слева на право согласно маске и length
        /// </summary>
        /// <param name="fieldDefinition"></param>
        /// <param name="showTotal"></param>
        /// <param name="useCurrencyFormat"></param>
        /// <param name="isOwnProcessingClickDropDown"></param>
        /// <returns></returns>
        public DocumentGridColumn AddNumberColumn(FieldDefinition fieldDefinition, bool showTotal = false, bool useCurrencyFormat = true, bool isOwnProcessingClickDropDown = false)
        {
            // Throws InvalidCastException for other definition types. When PrecisionDefinedInParam
            // is set, length and precision come from the application parameters service instead of
            // the definition. IsNonNegative is inverted into allowNegativeNumbers.
            var nfd = (NumberFieldDefinition)fieldDefinition;

            if (nfd.PrecisionDefinedInParam)
            {
                return AddNumberColumn(nfd.Name, nfd.Caption, nfd.LengthFromParam(Settings.ParametersService), nfd.PrecisionFromParam(Settings.ParametersService), !nfd.IsNonNegative, showTotal, useCurrencyFormat, isOwnProcessingClickDropDown);
            }
            else
            {
                return AddNumberColumn(nfd.Name, nfd.Caption, nfd.Length, nfd.Precision, !nfd.IsNonNegative, showTotal, useCurrencyFormat, isOwnProcessingClickDropDown);
            }
        }


        /// <summary>
        /// Добавление Number колонки, где длина ограничивается только слева на право
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="caption"></param>
        /// <param name="length"></param>
        /// <param name="precision"></param>
        /// <param name="allowNegativeNumbers"></param>
        /// <param name="showTotal"></param>
        /// <param name="useCurrencyFormat"></param>
        /// <param name="isOwnProcessingClickDropDown"></param>
        /// <returns></returns>
        public DocumentGridColumn AddNumberColumn(string propertyName, string caption, short length, short precision = 0, bool allowNegativeNumbers = false, bool showTotal = false, bool useCurrencyFormat = true, bool isOwnProcessingClickDropDown = false)
        {
            // Number columns never trim, because their values are not strings.
            DocumentGridColumn gridColumn = CreateGridColumn(propertyName, caption, false);
            gridColumn.AllowNegativeNumbers = allowNegativeNumbers;

            gridColumn.AutoFilterCondition = AutoFilterCondition.Contains;

            //Put a red color to the number with less than Zero
            gridColumn.Precision = precision;
            // Each call adds one format condition to the view that paints values below 0 with the
            // predefined RedText format. Adding the same field twice adds two conditions.
            View.FormatConditions.Add(
            new FormatCondition()
            {
                ValueRule = DevExpress.Xpf.Core.ConditionalFormatting.ConditionRule.Less,
                FieldName = propertyName,
                Value1 = 0.0M, //decimal
                PredefinedFormatName = "RedText",
            }
            );

            if (HasRowDeletedColumn)
                gridColumn.DisplayTemplate = (ControlTemplate)this.Resources["NumericColumnTemplate"];
            else
                gridColumn.DisplayTemplate = (ControlTemplate)Settings.GenericResources["ColumnDisplayTemplate"];

            // The mask is built from length and precision, either as a currency or a plain number
            // format. MaskUseAsDisplayFormat shows unedited cells through the same mask, and
            // ValidateOnTextInput false defers validation until the value is committed.
            CalcEditSettings settings = new CalcEditSettings
            {
                MaskType = MaskType.Numeric,
                Mask = useCurrencyFormat ? DecimalExtension.GetCurrencyFormat(length, precision) : DecimalExtension.GetNumberFormat(length, precision),
                Precision = precision,
                MaskUseAsDisplayFormat = true,
                ShowPopupIfReadOnly = false,
                AllowNullInput = false,
                AllowSpinOnMouseWheel = false,
                ValidateOnTextInput = false,
                SelectAllOnMouseUp = true
            };

            // For host-handled columns the calculator's own popup button is removed and replaced
            // by an ellipsis button. Its click goes to ColumnDropDownClick and then to
            // InnerClickDropDown, which raises ClickDropDown because IsOwnProcessingClickDropDown
            // is set.
            if (isOwnProcessingClickDropDown)
            {
                settings.AllowDefaultButton = false;

                ButtonInfo btnInfo = new ButtonInfo
                {
                    GlyphKind = GlyphKind.Ellipsis
                };
                btnInfo.Click += new SafeEventHandler<RoutedEventArgs>(ColumnDropDownClick).Handler;

                settings.Buttons.Add(btnInfo);
            }

            gridColumn.EditSettings = settings;
            gridColumn.Width = SizeCalculator.WidthForNumber(length);

            Grid.Columns.Add(gridColumn);


            // The total summary's DisplayFormat wraps the editor mask, so a mask M becomes "{0:M}"
            // and the footer is formatted like the cells. Turning on ShowTotalSummary makes the
            // footer row visible for the whole view.
            if (showTotal)
            {
                GridSummaryItemCollection sic = Grid.TotalSummary;
                sic.Add(new GridSummaryItem
                {
                    SummaryType = DevExpress.Data.SummaryItemType.Sum,
                    FieldName = propertyName,
                    DisplayFormat = "{0:" + settings.Mask + "}"
                });

                View.ShowTotalSummary = true;
            }

            // Enabling the drop-down on every number column lets Ctrl+Down or Ctrl+Up in
            // View_PreviewKeyDown open the calculator popup, or follow the ClickDropDown path when
            // the host handles the column.
            gridColumn.DropDownEnabled = true;
            gridColumn.IsOwnProcessingClickDropDown = isOwnProcessingClickDropDown;

            return gridColumn;
        }

        /// <summary>
        /// Adds an unbound, non-editable integer column that Grid_CustomUnboundColumnData fills
        /// with list position + 1. Setting _hasRowIndicator makes InnerAddRow and InsertRow skip
        /// visible column 0 when they focus the first column, so this column must be added first.
        /// Deletes and inserts also call RefreshData so the numbers are redrawn.
        /// </summary>
        public DocumentGridColumn AddRowIndicator(short width = 35)
        {
            DocumentGridColumn gridColumn = CreateGridColumn("RowIndicator", QuataVik.SME.Common.Resources.RowNumber, false);
            gridColumn.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
            gridColumn.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            gridColumn.Width = width;

            Grid.Columns.Add(gridColumn);
            _hasRowIndicator = true;

            return gridColumn;
        }

        /// <summary>
        /// Добавление Date колонки, где длина ограничивается только слева на право согласно длине даты (Common.Extensions.StringExtension.ToStringCustomFormatDate())
        /// </summary>
        /// <param name="fieldDefinition"></param>
        /// <param name="useLongDate"></param>
        /// <returns></returns>
        public DocumentGridColumn AddDateColumn(FieldDefinition fieldDefinition, bool useLongDate = false)
        {
            return AddDateColumn(fieldDefinition.Name, fieldDefinition.Caption, useLongDate);
        }

        /// <summary>
        /// Добавление Date колонки, где длина ограничивается только слева на право согласно длине даты (Common.Extensions.StringExtension.ToStringCustomFormatDate())
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="caption"></param>
        /// <param name="useLongDate"></param>
        /// <returns></returns>
        public DocumentGridColumn AddDateColumn(string propertyName, string caption, bool useLongDate = false)
        {
            // Date columns use cell templates rather than EditSettings. The long or short variant
            // decides both the template and the width, and InnerView_ValidateCell clears an editor
            // left at its empty mask.
            DocumentGridColumn gridColumn = CreateGridColumn(propertyName, caption, false);

            if (useLongDate)
            {
                gridColumn.CellTemplate = (DataTemplate)this.Resources["DateLongEditTemplate"];
            }
            else
            {
                gridColumn.CellTemplate = (DataTemplate)this.Resources["DateEditTemplate"];
            }

            gridColumn.Width = SizeCalculator.WidthForDate(useLongDate);

            Grid.Columns.Add(gridColumn);

            return gridColumn;
        }

        /// <summary>
        /// Добавление Check колонки, где длина ограничивается только слева на право согласно длине bool тип
        /// </summary>
        /// <param name="fieldDefinition"></param>
        /// <returns></returns>
        public DocumentGridColumn AddBooleanColumn(FieldDefinition fieldDefinition)
        {
            // Passes only name and caption, so the definition's subtype does not matter here.
            return AddBooleanColumn(fieldDefinition.Name, fieldDefinition.Caption);
        }

        /// <summary>
        /// Добавление Check колонки, где длина ограничивается только слева на право согласно длине bool тип
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="caption"></param>
        /// <returns></returns>
        public DocumentGridColumn AddBooleanColumn(string propertyName, string caption)
        {
            DocumentGridColumn gridColumn = CreateGridColumn(propertyName, caption, false);


            // AllowNullInput false keeps the check box two-state. View_CellValueChanging commits
            // each click immediately for columns with CheckEditSettings.
            CheckEditSettings settings = new CheckEditSettings
            {
                AllowNullInput = false,
            };
            gridColumn.EditSettings = settings;

            // The cell template follows the application theme flag, and both templates come from
            // the shared generic resources rather than this control's own resources.
            if (Settings.IsWin11Theme)
                gridColumn.CellTemplate = (DataTemplate)Settings.GenericResources["GridBooleanCellWin11Template"];
            else
                gridColumn.CellTemplate = (DataTemplate)Settings.GenericResources["GridBooleanCellTemplate"];

            Grid.Columns.Add(gridColumn);

            return gridColumn;
        }

        public DocumentGridColumn AddTreeDropDownColumn(FieldDefinition fieldDefinition, bool allowAdditionButtons = false, bool isOwnProcessingClickDropDown = false)
        {
            // Throws InvalidCastException unless the definition is a TreeNodeFieldDefinition. Its
            // tree id and leaf-only flag configure a TreeNodes drop-down view, which then goes
            // through the IDropDownView overload.
            var treeNodeFieldDefinition = (TreeNodeFieldDefinition)fieldDefinition;

            return AddDropDownColumn(treeNodeFieldDefinition.Name, treeNodeFieldDefinition.Caption,
                                     new TreeNodes(treeNodeFieldDefinition.TreeId, "", true, true, true, treeNodeFieldDefinition.OnlyLeaf, true),
                                     allowAdditionButtons, isOwnProcessingClickDropDown);

        }

        public DocumentGridColumn AddSmartEnumDropDownColumn(FieldDefinition fieldDefinition, bool allowAdditionButtons = false, bool isOwnProcessingClickDropDown = false)
        {
            // Throws InvalidCastException unless the definition is a SmartEnumFieldDefinition. Its
            // enum type, value list and value member feed a SmartEnum view shown by caption.
            var smartEntityFieldDefinition = (SmartEnumFieldDefinition)fieldDefinition;

            return AddDropDownColumn(smartEntityFieldDefinition.Name, smartEntityFieldDefinition.Caption,
                                     new SmartEnum(smartEntityFieldDefinition.SmartEnumType, smartEntityFieldDefinition.Values, false, '0', false, smartEntityFieldDefinition.ValueMember, CaptionMember.Caption),
                                     allowAdditionButtons, isOwnProcessingClickDropDown);
        }

        public DocumentGridColumn AddDropDownColumn(FieldDefinition fieldDefinition, IDropDownView idv, bool allowAdditionButtons = false, bool isOwnProcessingClickDropDown = false, bool clearDefaultButton = false)
        {
            return AddDropDownColumn(fieldDefinition.Name, fieldDefinition.Caption, idv, allowAdditionButtons, isOwnProcessingClickDropDown,
                clearDefaultButton);
        }

        /// <summary>
        /// Drop-down columns backed by an IDropDownView always trim their values, and MaxLength
        /// comes from the view's value member length. With clearDefaultButton the column gets no
        /// buttons and DropDownEnabled is false, leaving a plain text cell that Ctrl+Down ignores.
        /// </summary>
        public DocumentGridColumn AddDropDownColumn(string propertyName, string caption, IDropDownView idv, bool allowAdditionButtons = false, bool isOwnProcessingClickDropDown = false, bool clearDefaultButton = false)

        {
            DocumentGridColumn gridColumn = CreateGridColumn(propertyName, caption, true);

            gridColumn.DropDownEnabled = !clearDefaultButton;

            gridColumn.AllowAdditionButtons = allowAdditionButtons;
            gridColumn.DataView = idv;

            gridColumn.AutoFilterCondition = AutoFilterCondition.Contains;

            gridColumn.IsOwnProcessingClickDropDown = isOwnProcessingClickDropDown;

            //传入的idv添加新按钮可用，EditSettings中添加新按钮
            ButtonEditSettings settings = new ButtonEditSettings()
            {
                MaskType = MaskType.None,
                MaxLength = idv.ValueMemberLength(),
                AllowNullInput = false,
                AllowDefaultButton = false
            };

            //Выпадающий список
            if (!clearDefaultButton)
            {
                // The ellipsis button opens the browser. It is routed through ColumnDropDownClick
                // so the popup opens after the click has finished.
                ButtonInfo btnInfo = new ButtonInfo
                {
                    GlyphKind = GlyphKind.Ellipsis
                };
                btnInfo.Click += new SafeEventHandler<RoutedEventArgs>(ColumnDropDownClick).Handler;

                settings.Buttons.Add(btnInfo);

                // The Plus and Search buttons appear only when the view supports that action and
                // the caller asked for additional buttons. AddNewDropDown and EditDropDown later
                // also check AddNewEnabled and EditEnabled before doing anything.
                if (idv.AddNewSupported && gridColumn.AllowAdditionButtons)
                {
                    ButtonInfo btnInfo1 = new ButtonInfo
                    {
                        GlyphKind = GlyphKind.Plus,
                        ToolTip = QuataVik.SME.Common.Resources.NewAdd + " " + HotKeysSE.Ctrl_N.CaptionWithBrackets
                    };
                    btnInfo1.Click += new SafeEventHandler<RoutedEventArgs>(ColumnDropDownAddNew).Handler;

                    settings.Buttons.Add(btnInfo1);
                }
                if (idv.EditSupported && gridColumn.AllowAdditionButtons)
                {
                    ButtonInfo btnInfo2 = new ButtonInfo
                    {
                        GlyphKind = GlyphKind.Search,
                        ToolTip = QuataVik.SME.Common.Resources.Edit + " " + HotKeysSE.Ctrl_E.CaptionWithBrackets
                    };
                    btnInfo2.Click += new SafeEventHandler<RoutedEventArgs>(ColumnDropDownEdit).Handler;
                    settings.Buttons.Add(btnInfo2);
                }

            }

            gridColumn.EditSettings = settings;

            if (HasRowDeletedColumn)
                gridColumn.DisplayTemplate = (ControlTemplate)this.Resources["TextColumnTemplate"];

            Grid.Columns.Add(gridColumn);

            return gridColumn;
        }


        /// <summary>
        /// Добавление DropDown String колонки, где длина ограничивается только справа на лево
        /// </summary>
        /// <param name="fieldDefinition"></param>
        /// <param name="trimValue"></param>
        /// <param name="glyphKind"></param>
        /// <param name="allowAdditionButtons"></param>
        /// <param name="isOwnProcessingClickDropDown"></param>
        /// <returns></returns>
        public DocumentGridColumn AddDropDownColumn(FieldDefinition fieldDefinition, bool trimValue = true, GlyphKind glyphKind = GlyphKind.Ellipsis, bool allowAdditionButtons = false, bool isOwnProcessingClickDropDown = false)
        {
            // Throws InvalidCastException unless the definition is a StringFieldDefinition.
            var sfd = (StringFieldDefinition)fieldDefinition;

            return AddDropDownColumn(sfd.Name, sfd.Caption, sfd.Length, trimValue, glyphKind, allowAdditionButtons, isOwnProcessingClickDropDown);
        }

        /// <summary>
        /// Добавление DropDown String колонки, где длина ограничивается только справа на лево
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="caption"></param>
        /// <param name="length"></param>
        /// <param name="trimValue"></param>
        /// <param name="glyphKind"></param>
        /// <param name="allowAdditionButtons"></param>
        /// <param name="isOwnProcessingClickDropDown"></param>
        /// <returns></returns>
        public DocumentGridColumn AddDropDownColumn(string propertyName, string caption, short length, bool trimValue = true, GlyphKind glyphKind = GlyphKind.Ellipsis, bool allowAdditionButtons = false, bool isOwnProcessingClickDropDown = false)
        {
            // No DataView is set on this kind of column, so InnerClickDropDown always raises
            // ClickDropDown for the host. AddNewDropDown and EditDropDown return at their DataView
            // null check, so the Plus button's only effect is the BeforeAddNewDropDown event.
            DocumentGridColumn gridColumn = CreateGridColumn(propertyName, caption, trimValue);
            gridColumn.AutoFilterCondition = AutoFilterCondition.Contains;
            gridColumn.DropDownEnabled = true;
            gridColumn.AllowAdditionButtons = allowAdditionButtons;

            gridColumn.IsOwnProcessingClickDropDown = isOwnProcessingClickDropDown;

            ButtonEditSettings settings = new ButtonEditSettings
            {
                MaskType = MaskType.None,
                MaxLength = length,
                AllowNullInput = false,
                AllowDefaultButton = false
            };

            // The caller chooses the glyph for the main button, which defaults to an ellipsis.
            ButtonInfo btnInfo = new ButtonInfo
            {
                GlyphKind = glyphKind
            };
            btnInfo.Click += new SafeEventHandler<RoutedEventArgs>(ColumnDropDownClick).Handler;

            settings.Buttons.Add(btnInfo);

            if (gridColumn.AllowAdditionButtons)
            {
                ButtonInfo btnInfo1 = new ButtonInfo
                {
                    GlyphKind = GlyphKind.Plus,
                    ToolTip = QuataVik.SME.Common.Resources.NewAdd + " " + HotKeysSE.Ctrl_N.CaptionWithBrackets
                };
                btnInfo1.Click += new SafeEventHandler<RoutedEventArgs>(ColumnDropDownAddNew).Handler;

                settings.Buttons.Add(btnInfo1);
            }
            if (gridColumn.AllowAdditionButtons)
            {
                ButtonInfo btnInfo2 = new ButtonInfo
                {
                    GlyphKind = GlyphKind.Search,
                    ToolTip = QuataVik.SME.Common.Resources.Edit + " " + HotKeysSE.Ctrl_E.CaptionWithBrackets
                };
                btnInfo2.Click += new SafeEventHandler<RoutedEventArgs>(ColumnDropDownEdit).Handler;
                settings.Buttons.Add(btnInfo2);
            }

            gridColumn.EditSettings = settings;
            gridColumn.Width = SizeCalculator.WidthForString(length);

            if (HasRowDeletedColumn)
                gridColumn.DisplayTemplate = (ControlTemplate)this.Resources["TextColumnTemplate"];

            Grid.Columns.Add(gridColumn);
            return gridColumn;
        }

        /// <summary>
        /// Добавление DropDown String колонки, где длина ограничивается только справа на лево
        /// </summary>
        /// <param name="fieldDefinition"></param>
        /// <param name="idv"></param>
        /// <param name="length"></param>
        /// <param name="trimValue"></param>
        /// <param name="glyphKind"></param>
        /// <returns></returns>
        public DocumentGridColumn AddDropDownCommentColumn(FieldDefinition fieldDefinition, IDropDownView idv, short length = 50, bool trimValue = true, GlyphKind glyphKind = GlyphKind.Ellipsis)
        {
            return AddDropDownCommentColumn(fieldDefinition.Name, fieldDefinition.Caption, idv, length, trimValue, glyphKind);
        }

        /// <summary>
        /// Добавление DropDown String колонки, где длина ограничивается только справа на лево
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="caption"></param>
        /// <param name="idv"></param>
        /// <param name="length"></param>
        /// <param name="trimValue"></param>
        /// <param name="glyphKind"></param>
        /// <returns></returns>
        public DocumentGridColumn AddDropDownCommentColumn(string propertyName, string caption, IDropDownView idv, short length = 50, bool trimValue = true, GlyphKind glyphKind = GlyphKind.Ellipsis)
        {
            // Flagged IsCommentClickDropDown so keyboard opening goes to
            // InnerCommentClickDropDown, which writes the chosen entry's CommentMember rather than
            // its ValueMember into the cell.
            DocumentGridColumn gridColumn = CreateGridColumn(propertyName, caption, trimValue);
            gridColumn.DataView = idv;

            gridColumn.DropDownEnabled = true;
            gridColumn.IsCommentClickDropDown = true;
            gridColumn.AutoFilterCondition = AutoFilterCondition.Contains;

            ButtonEditSettings settings = new ButtonEditSettings
            {
                MaskType = MaskType.None,
                MaxLength = length,
                AllowNullInput = false,
                AllowDefaultButton = false
            };

            ButtonInfo btnInfo = new ButtonInfo
            {
                GlyphKind = glyphKind
            };
            btnInfo.Click += new SafeEventHandler<RoutedEventArgs>(CommentColumnDropDownClick).Handler;

            settings.Buttons.Add(btnInfo);

            gridColumn.EditSettings = settings;
            // Only the width is capped. Example: length 80 gets the width for 50 characters but
            // still accepts 80, while length 30 gets the width for 30.
            gridColumn.Width = SizeCalculator.WidthForString(length >= 50 ? 50 : length); //max 50 width

            if (HasRowDeletedColumn)
                gridColumn.DisplayTemplate = (ControlTemplate)this.Resources["TextColumnTemplate"];

            Grid.Columns.Add(gridColumn);
            return gridColumn;
        }

        /// <summary>
        /// Every Add*Column method starts here. Name and FieldName both take propertyName, and Name
        /// is the key StoreSettings and RestoreSettings use for widths, so property names must be
        /// unique per grid. Sorting and filtering are off. AllowEditing Default is later promoted
        /// to True by the IsReadOnly setter, which explicit False survives.
        /// </summary>
        private DocumentGridColumn CreateGridColumn(string propertyName, string caption, bool trimValue)
        {
            DocumentGridColumn gridColumn = new DocumentGridColumn
            {
                Name = propertyName,
                FieldName = propertyName,
                Header = caption,
                Visible = true,
                TrimValue = trimValue,
                AllowEditing = DevExpress.Utils.DefaultBoolean.Default,
                AllowColumnFiltering = DevExpress.Utils.DefaultBoolean.False,
                AllowSorting = DevExpress.Utils.DefaultBoolean.False,

            };

            if (_showColHeaderIn2Lines)
            {
                gridColumn.HeaderTemplate = (DataTemplate)this.Resources["Column2RowHeaderTemplate"];
            }

            return gridColumn;
        }

        /// <summary>
        /// Registering the button in _addedButtons puts its enabled state under ConfigureButtons.
        /// It is not recomputed here, so it keeps its created state until the next ConfigureButtons
        /// call. The PreviewKeyDown hook lets Ctrl+Enter on the button raise ControlEnterPressed.
        /// </summary>
        public BarEditItemExt AddButton(string imageURI = "", string caption = "", string tooltip = "", double width = 0)
        {
            BarEditItemExt button = new();
            button.AddButton(imageURI, caption, tooltip, width);
            _addedButtons.Add(button);
            ButtonsToolbar.Items.Add(button);

            //blocked button wil show the tooltip
            ToolTipService.SetShowOnDisabled(button, true);
            button.PreviewKeyDown += new SafeEventHandler<KeyEventArgs>(ButtonPreviewKeyDown).Handler;

            return button;
        }

        public BarEditItemExt AddSplitButton(
            string imageURI = "",
            string caption = "",
            string tooltip = "",
            bool isTabStop = false,
            double imgWidth = 16,
            double imgHeight = 16,
            IEnumerable<IBarItem>? popupItems = null,
            bool showGlyphsInPopupMenu = true,
            double width = 0)
        {
            // Same registration as AddButton, with an optional popup item list for the split part.
            BarEditItemExt button = new();
            button.AddSplitButton(imageURI, caption, tooltip, isTabStop, imgWidth, imgHeight, popupItems, showGlyphsInPopupMenu, width);
            _addedButtons.Add(button);
            ButtonsToolbar.Items.Add(button);

            //blocked button will show the tooltip
            ToolTipService.SetShowOnDisabled(button, true);
            button.PreviewKeyDown += new SafeEventHandler<KeyEventArgs>(ButtonPreviewKeyDown).Handler;

            return button;
        }


        /// <summary>
        /// Registered for enable/disable like the buttons, but given no PreviewKeyDown hook of its
        /// own.
        /// </summary>
        public BarEditItemExt AddDropDown(LayoutItemWithRequired sp, DropDownControl dropDown, string caption = "", string tooltip = "")
        {
            BarEditItemExt button = new();
            button.AddDropDown(sp, dropDown, caption, tooltip);
            _addedButtons.Add(button);
            ButtonsToolbar.Items.Add(button);

            //blocked button will show the tooltip
            ToolTipService.SetShowOnDisabled(button, true);

            return button;
        }

        /// <summary>
        /// Shortcut that discards the error message and never forces rows to validate again.
        /// </summary>
        public bool CalculateHasValidationError(bool validateWithoutRequired = false)
        {
            return CalculateHasValidationError(out _, validateWithoutRequired);
        }

        /// <summary>
        /// Checks in order and stops at the first error. An editor error in the view comes first,
        /// then a required but empty source, then each row in list order. errorMessage is filled
        /// only for a row error and stays empty otherwise. Example: IsRequired true, empty list and
        /// validateWithoutRequired false returns true with "".
        /// </summary>
        public bool CalculateHasValidationError(out string errorMessage, bool validateWithoutRequired = false, bool validateAgain = false)
        {
            errorMessage = "";

            if (View.HasValidationError)
                return true;

            int itemsCount;
            // A source that is not an ICollection is treated as having zero items, so it fails the
            // required check and the row loop never runs.
            if (Grid.ItemsSource is not ICollection ic)
                itemsCount = 0;
            else
                itemsCount = ic.Count;

            if (IsRequired && itemsCount == 0 && !validateWithoutRequired)
                return true;

            if (_isDocumentGridRowBound)
            {
                // Rows are read by list index, not visible index, so the first failing row in the
                // source order supplies the message. A row whose HasValidationError is still null
                // has not been validated yet and is validated here. validateAgain re-validates
                // every row.
                for (int i = 0; i < itemsCount; i++)
                {
                    var temp1 = Grid.GetRowByListIndex(i);
                    var temp = (DocumentGridRow)temp1;
                    if (temp is not null)
                    {
                        if (validateAgain || (temp.HasValidationError == null))
                            temp.ValidateWithoutResponse();

                        if (Convert.ToBoolean(temp.HasValidationError))
                        {
                            errorMessage = temp.ValidationErrorMessage;
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Central refresh of toolbar state. It is called by every Allow* and IsReadOnly setter, on
        /// row-count changes and at the end of the constructor.
        /// </summary>
        public void ConfigureButtons()
        {
            if (IsOpenedInOfflineModeDoc)
                ConfigureButtonsInOffineReadOnlyModeDoc();
            else
                ConfigureButtonsInOnlineModeDoc();
        }

        /// <summary>
        /// Offline documents get everything disabled, and insert and move are hidden too, whatever
        /// the flags are.
        /// </summary>
        private void ConfigureButtonsInOffineReadOnlyModeDoc()
        {
            ButtonAdd.IsEnabled = false;
            ButtonViewEdit.IsEnabled = false;
            ButtonDelete.IsEnabled = false;
            ButtonDuplicate.IsEnabled = false;

            ButtonInsert.IsVisible = false;
            ButtonMoveUp.IsVisible = false;
            ButtonMoveDown.IsVisible = false;

            ButtonInsert.IsEnabled = false;
            ButtonMoveUp.IsEnabled = false;
            ButtonMoveDown.IsEnabled = false;

            // _addedButtons is assigned in the constructor after InitializeComponent, so this
            // check covers calls made before then. RefreshButtons is raised after the extra
            // buttons are updated so the host can override their state.
            if (_addedButtons is not null)
            {
                foreach (BarEditItemExt dr in _addedButtons)
                {
                    dr.IsEnabled = false;
                }

                RefreshButtons?.Invoke(this, new EventArgs());
            }
        }

        private void ConfigureButtonsInOnlineModeDoc()
        {
            // Duplicate and Insert follow ButtonAdd.IsEnabled, so they can never be enabled while
            // adding is blocked. View/Edit stays enabled in read-only mode, because the dialog
            // then opens for viewing, and its tooltip switches between Edit and View.
            ButtonAdd.IsEnabled = !IsReadOnly && AllowAdd;
            ButtonViewEdit.ToolTip = (AllowEdit && !IsReadOnly ? QuataVik.SME.Common.Resources.Edit : QuataVik.SME.Common.Resources.View) +
                          " " + HotKeysSE.Ctrl_E.CaptionWithBrackets;
            ButtonViewEdit.IsEnabled = IsVisibleViewEditButton && Grid.VisibleRowCount > 0;

            ButtonDelete.IsEnabled = !IsReadOnly && AllowDelete && Grid.VisibleRowCount > 0;
            ButtonDuplicate.IsEnabled = ButtonAdd.IsEnabled && AllowDuplicate && Grid.VisibleRowCount > 0;

            ButtonInsert.IsVisible = AllowAdd && AllowInsert && IsGridMode;
            ButtonMoveUp.IsVisible = AllowMoveUp;
            ButtonMoveDown.IsVisible = AllowMoveDown;

            ButtonInsert.IsEnabled = ButtonAdd.IsEnabled && AllowInsert && IsGridMode && Grid.VisibleRowCount > 0;
            ButtonInsert.ToolTip = QuataVik.SME.Common.Resources.Insert +
                              " " + HotKeysSE.Ctrl_I.CaptionWithBrackets + (AllowDuplicate ? ", " + HotKeysSE.Ctrl_Alt_I.CaptionWithBrackets : "");

            ButtonMoveUp.IsEnabled = !IsReadOnly && AllowMoveUp && Grid.VisibleRowCount > 0;
            ButtonMoveDown.IsEnabled = !IsReadOnly && AllowMoveDown && Grid.VisibleRowCount > 0;

            if (_addedButtons is not null)
            {
                foreach (BarEditItemExt dr in _addedButtons)
                {
                    dr.IsEnabled = !IsReadOnly;
                }

                RefreshButtons?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Writes the dependency property only when the value changes, so bindings on
        /// HasValidationError are not notified on every row change.
        /// </summary>
        private void CheckHasValidationError()
        {
            var hasValidationError = CalculateHasValidationError(false);
            if (HasValidationError != hasValidationError)
                SetValidationErrorProperty(hasValidationError);
        }

        private void SetValidationErrorProperty(bool value)
        {
            SetValue(HasValidationErrorProperty, value);
        }

        /// <summary>
        /// Pending edits are committed and the editor closed first, so the focused handle and
        /// values are final before the host sees them. This is the one row method where the control
        /// itself removes the row, after DeletingRow. The row indicator is refreshed even when the
        /// deletion was cancelled.
        /// </summary>
        private void DeleteCurrentRow()
        {
            if (IsReadOnly || !AllowDelete)
                return;

            View.CommitEditing();
            View.HideEditor();

            int rowHandle = View.FocusedRowHandle;

            if (CommonEventHandlers.IsDataRow(rowHandle, Grid))
            {
                var args = new DocumentGridDeletingRowEventArgs(this, rowHandle);
                DeletingRow?.Invoke(this, args);
                if (!args.Cancel)
                {
                    View.DeleteRow(rowHandle);

                    DeletedRow?.Invoke(this, new EventArgs());
                }

                if (this._hasRowIndicator)
                {
                    Grid.RefreshData();
                }
            }
        }
        /// <summary>
        /// Grid mode lets the AddingRow handler create the item and report its visible index, and
        /// the control then focuses and opens it. Dialog mode hands everything to
        /// AddingRowWithDialog and does no focusing.
        /// </summary>
        private void AddRow()
        {
            if (IsReadOnly || !AllowAdd)
                return;

            Grid.Focus();

            var args = new DocumentGridAddingRowEventArgs(this);

            if (IsGridMode)
            {
                AddingRow?.Invoke(this, args);
                if (args.RowNumber != -1)
                {
                    InnerAddRow(args);
                }
            }
            else
            {
                AddingRowWithDialog?.Invoke(this, args);
            }
        }

        /// <summary>
        /// Public, so a host can also run this focus-and-edit step with its own args. RowNumber is
        /// a visible index that is turned into a handle to fetch the row. The new row is validated
        /// at once so its errors show, then the cell editor is opened.
        /// </summary>
        public void InnerAddRow(DocumentGridAddingRowEventArgs args)
        {
            var rowHandle = Grid.GetRowHandleByVisibleIndex(args.RowNumber);
            View.MoveFocusedRow(Grid.GetRowVisibleIndexByHandle(rowHandle));


            if (_isDocumentGridRowBound)
            {
                var temp1 = Grid.GetRow(rowHandle);
                var temp = (DocumentGridRow)temp1;
                if (temp is not null)
                    temp.ValidateWithoutResponse();
            }

            if (args.FocusFirstColumn)
            {
                // FocusFirstColumn skips the row indicator, which AddRowIndicator expects to be
                // visible column 0. FocusColumnIndex in the other branch is used as given, so it
                // must already count the indicator if there is one.
                View.Grid.CurrentColumn = View.VisibleColumns[_hasRowIndicator ? 1 : 0];

                // Dispatcher.Invoke at Loaded priority runs MyShowEditor only after pending
                // higher-priority work such as data binding and rendering, so the new row's cells
                // exist when the editor opens.
                Dispatcher.Invoke(MyShowEditor, DispatcherPriority.Loaded);
            }
            else
            {
                View.Grid.CurrentColumn = View.VisibleColumns[args.FocusColumnIndex];

                Dispatcher.Invoke(MyShowEditor, DispatcherPriority.Loaded);
            }
        }
        /// <summary>
        /// After commit and the data-row check, the MovingRowUp handler reorders the data, and
        /// focus then follows the row to handle - 1. Handle 0 is refused. Example: handle 3 raises
        /// the event and then focuses handle 2.
        /// </summary>
        private void MoveRowUp()
        {
            if (IsReadOnly || !AllowMoveUp)
                return;

            Grid.Focus();

            View.CommitEditing();
            View.HideEditor();

            int rowHandle = View.FocusedRowHandle;
            if (CommonEventHandlers.IsDataRow(rowHandle, Grid))
            {
                if (rowHandle > 0)
                {
                    var args = new DocumentGridMovingRowUpOrDownEventArgs(this, rowHandle);
                    MovingRowUp?.Invoke(this, args);
                    if (this._hasRowIndicator)
                    {
                        Grid.RefreshRow(rowHandle);
                    }
                    View.FocusedRowHandle = rowHandle - 1;
                    View.Grid.SelectedItem = View.Grid.CurrentItem;
                }
            }
        }

        /// <summary>
        /// Mirror of MoveRowUp. Example: with 5 visible rows handle 4 is refused, while handle 2
        /// raises MovingRowDown and then focuses handle 3.
        /// </summary>
        private void MoveRowDown()
        {
            if (IsReadOnly || !AllowMoveDown)
                return;

            Grid.Focus();

            View.CommitEditing();
            View.HideEditor();

            int rowHandle = View.FocusedRowHandle;
            if (CommonEventHandlers.IsDataRow(rowHandle, Grid))
            {
                if (rowHandle < Grid.VisibleRowCount - 1)
                {
                    var args = new DocumentGridMovingRowUpOrDownEventArgs(this, rowHandle);
                    MovingRowDown?.Invoke(this, args);
                    if (this._hasRowIndicator)
                    {
                        Grid.RefreshRow(rowHandle);
                    }
                    View.FocusedRowHandle = rowHandle + 1;
                    View.Grid.SelectedItem = View.Grid.CurrentItem;
                }
            }
        }

        /// <summary>
        /// Gated only by the button's visibility, so it also runs in read-only mode. The args then
        /// say editing is not allowed, and the handler is expected to show the row read-only.
        /// Re-validation and totals run only when editing was allowed and the handler set
        /// RowEdited.
        /// </summary>
        private void EditRowWithDialog()
        {
            if (!IsVisibleViewEditButton)
                return;

            Grid.Focus();

            View.CommitEditing();
            View.HideEditor();

            int rowHandle = View.FocusedRowHandle;
            if (CommonEventHandlers.IsDataRow(rowHandle, Grid))
            {
                var args = new DocumentGridEditingRowEventArgs(this, rowHandle, AllowEdit && !IsReadOnly);
                EditingRowWithDialog?.Invoke(this, args);

                if (AllowEdit && !IsReadOnly)
                {
                    if (args.RowEdited)
                    {
                        if (_isDocumentGridRowBound)
                        {
                            var temp1 = Grid.GetRow(rowHandle);
                            var temp = (DocumentGridRow)temp1;
                            if (temp is not null)
                                temp.ValidateWithoutResponse();
                        }

                        Grid.UpdateTotalSummary();
                    }
                }
            }
        }


        /// <summary>
        /// Grid mode expects the DuplicatingRow handler to add the copy and report its visible
        /// index in NewRowNumber. -1 leaves focus and totals untouched. Dialog mode leaves the
        /// whole operation to DuplicatingRowWithDialog.
        /// </summary>
        private void DuplicateRow()
        {
            if (IsReadOnly || !AllowDuplicate)
                return;

            Grid.Focus();

            View.CommitEditing();
            View.HideEditor();

            int rowHandle = View.FocusedRowHandle;
            if (CommonEventHandlers.IsDataRow(rowHandle, Grid))
            {
                var args = new DocumentGridDuplicatingRowEventArgs(this, rowHandle);

                if (IsGridMode)
                {
                    DuplicatingRow?.Invoke(this, args);
                    if (args.NewRowNumber != -1)
                    {
                        View.MoveFocusedRow(Grid.GetRowVisibleIndexByHandle(Grid.GetRowHandleByVisibleIndex(args.NewRowNumber)));
                        Grid.UpdateTotalSummary();
                    }
                }
                else
                {
                    DuplicatingRowWithDialog?.Invoke(this, args);
                }
            }
        }


        /// <summary>
        /// Grid mode only. The InsertingRow handler must set args.RowHandle to the inserted row,
        /// because focus moves there without a -1 check. args.IsDuplicate is read back after the
        /// handler, and only duplicates trigger a totals update.
        /// </summary>
        private void InsertRow(bool isDuplicate = false)
        {
            if (IsReadOnly || !AllowInsert || !IsGridMode)
                return;

            Grid.Focus();

            View.CommitEditing();
            View.HideEditor();

            int rowHandle = View.FocusedRowHandle;
            if (CommonEventHandlers.IsDataRow(rowHandle, Grid))
            {
                var args = new DocumentGridInsertingRowEventArgs(this, rowHandle, isDuplicate);
                InsertingRow?.Invoke(this, args);

                View.FocusedRowHandle = args.RowHandle;
                View.Grid.SelectedItem = View.Grid.CurrentItem;

                if (args.IsDuplicate)
                {
                    Grid.UpdateTotalSummary();
                }

                if (_isDocumentGridRowBound)
                {
                    var temp1 = Grid.GetRow(args.RowHandle);
                    var temp = (DocumentGridRow)temp1;
                    if (temp is not null)
                        temp.ValidateWithoutResponse();
                }

                if (args.FocusFirstColumn)
                {
                    View.Grid.CurrentColumn = View.VisibleColumns[_hasRowIndicator ? 1 : 0];

                    Dispatcher.Invoke(MyShowEditor, DispatcherPriority.Loaded);
                }

                if (this._hasRowIndicator)
                {
                    Grid.RefreshData();
                }
            }

        }

        /// <summary>
        /// Selecting the whole editor text means the first keystroke replaces the value instead of
        /// appending to it.
        /// </summary>
        private void MyShowEditor()
        {
            View.ShowEditor();
            if (View.ActiveEditor != null)
            {
                View.ActiveEditor.SelectAll();
            }
        }
        /// <summary>
        /// Builds the position text from the focused handle. Example: 10 visible rows with the
        /// focused row at visible index 2 gives "3/10", no rows gives "", and a focused non-data
        /// row gives "0/10". The text is sent only while Visibility is Visible, but validation is
        /// rechecked in every case.
        /// </summary>
        private void RowChanged()
        {
            int rowHandle = View.FocusedRowHandle; // не работает группировка Grid.View.FocusedRowHandle;
            if (Visibility == Visibility.Visible)
            {
                string recordNumberInGrid;
                if ((Grid.VisibleRowCount > 0) && (CommonEventHandlers.IsDataRow(rowHandle, Grid)))
                    recordNumberInGrid = (Grid.GetRowVisibleIndexByHandle(rowHandle) + 1).ToString() + "/" + Grid.VisibleRowCount.ToString();
                else if (Grid.VisibleRowCount == 0)
                    recordNumberInGrid = "";
                else
                    recordNumberInGrid = "0/" + Grid.VisibleRowCount.ToString();

                WriteToStatusBarForCurrentRow?.Invoke(this, recordNumberInGrid);
            }

            CheckHasValidationError();
        }

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, the click is ignored when the grid or column
        /// is read-only and the column does not ask for events in read-only mode, or when editing
        /// is switched off for a column the host does not handle. Example: IsReadOnly with
        /// IsRaiseClickDropDownEventInReadOnlyMode and AllowEditing Default still proceeds.
        /// </summary>
        void InnerClickDropDown(int rowHandle, DocumentGridColumn column, bool upClick = false)
        {
            if (BeforeClickDropDown is not null)
            {
                BeforeClickDropDown(rowHandle, column);
            }
            if ((IsReadOnly || column.ReadOnly) && !column.IsRaiseClickDropDownEventInReadOnlyMode || (column.AllowEditing == DevExpress.Utils.DefaultBoolean.False && !column.IsOwnProcessingClickDropDown))
                return;
            try
            {

                // Host path: a column without a DataView, or one marked for own processing, raises
                // ClickDropDown with the current text. Any non-null NewValue the handler sets is
                // written into the focused cell and the editor reopens.
                if (column.DataView == null || column.IsOwnProcessingClickDropDown)
                {
                    View.CommitEditing();
                    View.HideEditor();

                    var args = new DocumentGridClickDropDownEventArgs
                    {
                        Grid = this,
                        RowHandle = rowHandle,
                        Column = column,
                        Value = View.Grid.GetFocusedValue()?.ToString(),
                        NewValue = null
                    };

                    // Top and Left start from the args' own values and are overwritten only when
                    // the cell element can be located. GetCoordinatesForPopup leaves them
                    // unchanged otherwise.
                    var top = args.Top;
                    var left = args.Left;

                    GetCoordinatesForPopup(rowHandle, column, ref top, ref left);

                    args.Top = top;
                    args.Left = left;
                    args.Owner = Owner;
                    args.RowChangedDelegate = new DataViews.ModalBrowserWindow.ModalBrowserRowChangedDelegate(ColumnDropDownBrowserRowChanged);
                    args.UpClick = upClick;

                    ClickDropDown?.Invoke(this, args);

                    if (args.NewValue != null)
                    {
                        View.Grid.SetFocusedRowCellValue(column, args.NewValue);
                        View.CommitEditing();
                        View.ShowEditor();
                    }
                }
                else
                {
                    // Browser path: the current cell text is used both as the lookup value and as
                    // the initial search. When Show returns true, the selected row's ValueMember
                    // goes into the cell. upClick is passed through to Show.
                    ModalBrowser b = new(column.DataView, false, true);
                    double top = 0;
                    double left = 0;

                    GetCoordinatesForPopup(rowHandle, column, ref top, ref left);

                    b.Top = top;
                    b.Left = left;

                    View.CommitEditing();
                    View.HideEditor();
                    b.LookUpValue = View.Grid.GetFocusedValue()?.ToString();
                    b.Owner = Owner;
                    b.SearchString = View.Grid.GetFocusedValue()?.ToString();
                    if (b.Show(upClick))
                    {
                        View.Grid.SetFocusedRowCellValue(column, column.DataView.ValueMember(b.SelectedRowIndex)); 
                        View.CommitEditing();
                        View.ShowEditor();
                    }
                }
                // Called after either path so the status bar position and HasValidationError
                // reflect the new value.
                RowChanged();
            }
            catch (Exception ex)
            {
                // Errors from the host handler or the browser are passed to the application error
                // handler instead of escaping into the dispatcher.
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// Same checks and host path as InnerClickDropDown. The browser path starts with an empty
        /// lookup value and writes the selected row's CommentMember, so the cell receives
        /// descriptive text that is looked up from the view rather than a key.
        /// </summary>
        void InnerCommentClickDropDown(int rowHandle, DocumentGridColumn column, bool upClick = false)
        {
            if (BeforeClickDropDown is not null)
            {
                BeforeClickDropDown(rowHandle, column);
            }
            if ((IsReadOnly || column.ReadOnly) && !column.IsRaiseClickDropDownEventInReadOnlyMode || (column.AllowEditing == DevExpress.Utils.DefaultBoolean.False && !column.IsOwnProcessingClickDropDown))
                return;

            try
            {
                if (column.DataView == null || column.IsOwnProcessingClickDropDown)
                {
                    View.CommitEditing();
                    View.HideEditor();

                    var args = new DocumentGridClickDropDownEventArgs
                    {
                        Grid = this,
                        RowHandle = rowHandle,
                        Column = column,
                        Value = View.Grid.GetFocusedValue()?.ToString(),
                        NewValue = null,
                        UpClick = upClick
                    };
                    var top = args.Top;
                    var left = args.Left;

                    GetCoordinatesForPopup(rowHandle, column, ref top, ref left);

                    args.Top = top;
                    args.Left = left;
                    args.Owner = Owner;
                    args.RowChangedDelegate = new DataViews.ModalBrowserWindow.ModalBrowserRowChangedDelegate(ColumnDropDownBrowserRowChanged);

                    ClickDropDown?.Invoke(this, args);

                    if (args.NewValue != null)
                    {
                        View.Grid.SetFocusedRowCellValue(column, args.NewValue);
                        View.CommitEditing();
                        View.ShowEditor();
                    }
                }
                else
                {
                    var temp = new ModalBrowser(column.DataView, false, true);
                    double top = 0;
                    double left = 0;

                    GetCoordinatesForPopup(rowHandle, column, ref top, ref left);

                    temp.Top = top;
                    temp.Left = left;

                    View.CommitEditing();
                    View.HideEditor();
                    temp.LookUpValue = "";
                    temp.Owner = Owner;
                    temp.SearchString = View.Grid.GetFocusedValue()?.ToString();
                    if (temp.Show(upClick))
                    {
                        View.Grid.SetFocusedRowCellValue(column, column.DataView.CommentMember(temp.SelectedRowIndex)); 
                        View.CommitEditing();
                        View.ShowEditor();
                    }
                }
                RowChanged();
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// Only for a column with a DataView whose add-new is enabled, in an editable grid and
        /// column. AddNew fills value and comment by reference and reports success. Only the value
        /// is written into the cell, and the comment is discarded.
        /// </summary>
        private void AddNewDropDown(int rowHandle, DocumentGridColumn column)
        {
            if (IsReadOnly || column.AllowEditing == DevExpress.Utils.DefaultBoolean.False || column.ReadOnly || column.DataView is null || !column.DataView.AddNewEnabled) return;

            try
            {
                View.CommitEditing();
                View.HideEditor();

                string value = "";
                string comment = "";

                double top = 0;
                double left = 0;

                GetCoordinatesForPopup(rowHandle, column, ref top, ref left);

                if (column.DataView.AddNew(ref value, ref comment, Owner, top, left))
                {
                    View.Grid.SetFocusedRowCellValue(column, value);
                    View.CommitEditing();
                    View.ShowEditor();
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }


        /// <summary>
        /// Returns without opening anything when the cell is blank, since there is no entry to
        /// edit. After a successful Edit the possibly changed value is written back, and
        /// DropDownEdited carries both value and comment so the host can update other columns.
        /// </summary>
        private void EditDropDown(int rowHandle, DocumentGridColumn column)
        {
            if (IsReadOnly || column.AllowEditing == DevExpress.Utils.DefaultBoolean.False || column.ReadOnly || column.DataView is null || !column.DataView.EditEnabled) return;

            try
            {
                View.CommitEditing();
                View.HideEditor();

                string value = View.Grid.GetFocusedValue()?.ToString();
                string comment = "";

                double top = 0;
                double left = 0;

                if (string.IsNullOrWhiteSpace(value))
                    return;

                GetCoordinatesForPopup(rowHandle, column, ref top, ref left);

                if (column.DataView.Edit(ref value, ref comment, Owner, top, left, View.Grid.GetFocusedRow()))
                {
                    View.Grid.SetFocusedRowCellValue(column, value);
                    View.CommitEditing();
                    View.ShowEditor();
                    var args = new DocumentGridDropDownEditedEventArgs
                    {
                        Grid = this,
                        RowHandle = rowHandle,
                        Column = column,
                        Value = value,
                        Comment = comment,
                        Owner = Owner,
                        RowChangedDelegate = new DataViews.ModalBrowserWindow.ModalBrowserRowChangedDelegate(ColumnDropDownBrowserRowChanged)
                    };

                    DropDownEdited?.Invoke(this, args);
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// Places the popup under the cell's bottom-left corner. PointToScreen gives device pixels,
        /// and TransformFromDevice converts them to the DIPs that window Top and Left use. Example:
        /// at 150 % scaling a cell corner at screen (300, 150) px becomes (200, 100), so top = 100
        /// + the cell height.
        /// </summary>
        private void GetCoordinatesForPopup(int rowHandle, DocumentGridColumn column, ref double top, ref double left)
        {
            FrameworkElement element = View.GetCellElementByRowHandleAndColumn(rowHandle, column);
            if (element is not null)
            {
                Point p1 = element.PointToScreen(new Point(0, 0));
                Point p2 = PresentationSource.FromVisual(this).CompositionTarget.TransformFromDevice.Transform(p1);
                top = p2.Y + element.ActualHeight;
                left = p2.X;
            }
        }

        /// <summary>
        /// Only VisibleRowCount matters here. It triggers the routed event, the status and
        /// validation refresh, and the button recalculation, because several buttons depend on the
        /// row count being above 0.
        /// </summary>
        private void Grid_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Grid.VisibleRowCount))
            {
                RaiseEvent(new RoutedEventArgs(VisibleRowsCountChanged));
                RowChanged();
                ConfigureButtons();
            }
        }

        #region DropDownGrid

        private void DocumentGridControl_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {

        }

        /// <summary>
        /// The row and column are captured now. BeginInvoke defers InnerClickDropDown until the
        /// button click has returned, so the popup opens from a settled editor state. This catch
        /// only covers the scheduling, and errors inside InnerClickDropDown are handled there.
        /// </summary>
        private void ColumnDropDownClick(object sender, RoutedEventArgs e)
        {
            try
            {
                int rowHandle = View.FocusedRowHandle;
                var column = (DocumentGridColumn)Grid.CurrentColumn;
                Dispatcher.BeginInvoke(new Action<int, DocumentGridColumn, bool>(InnerClickDropDown), rowHandle, column, false);
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        private void CommentColumnDropDownClick(object sender, RoutedEventArgs e)
        {
            try
            {
                int rowHandle = View.FocusedRowHandle;
                var column = (DocumentGridColumn)Grid.CurrentColumn;
                Dispatcher.BeginInvoke(new Action<int, DocumentGridColumn, bool>(InnerCommentClickDropDown), rowHandle, column, false);
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// Handed to popups as RowChangedDelegate so their own cursor position shows in this grid's
        /// status bar. Example: 4 and 20 give "4/20".
        /// </summary>
        private void ColumnDropDownBrowserRowChanged(int visibleRowNumber, int totalVisibleRows)
        {
            string recordNumberInGrid = visibleRowNumber.ToString() + "/" + totalVisibleRows.ToString();
            if (Visibility == Visibility.Visible)
            {
                WriteToStatusBarForCurrentRow?.Invoke(this, recordNumberInGrid);
            }
        }

        /// <summary>
        /// BeforeAddNewDropDown receives the button as sender and can cancel by setting
        /// args.RowHandle to -1. Otherwise AddNewDropDown is deferred with the handle captured
        /// before the event, not with any value the handler put into args.
        /// </summary>
        private void ColumnDropDownAddNew(object sender, RoutedEventArgs e)
        {
            try
            {
                int rowHandle = View.FocusedRowHandle;
                var column = (DocumentGridColumn)Grid.CurrentColumn;

                var args = new DocumentGridClickDropDownEventArgs
                {
                    Grid = this,
                    RowHandle = rowHandle,
                    Column = column,
                    Value = View.Grid.GetFocusedValue()?.ToString(),
                    NewValue = null
                };
                var top = args.Top;
                var left = args.Left;

                GetCoordinatesForPopup(rowHandle, column, ref top, ref left);

                args.Top = top;
                args.Left = left;
                args.Owner = Owner;
                args.RowChangedDelegate = new DataViews.ModalBrowserWindow.ModalBrowserRowChangedDelegate(ColumnDropDownBrowserRowChanged);

                BeforeAddNewDropDown?.Invoke(sender, args);

                if (args.RowHandle != -1)
                    Dispatcher.BeginInvoke(new Action<int, DocumentGridColumn>(AddNewDropDown), rowHandle, column);
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        private void ColumnDropDownEdit(object sender, RoutedEventArgs e)
        {
            try
            {
                int rowHandle = View.FocusedRowHandle;
                var column = (DocumentGridColumn)Grid.CurrentColumn;
                Dispatcher.BeginInvoke(new Action<int, DocumentGridColumn>(EditDropDown), rowHandle, column);
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        #endregion DropDownGrid

        #region EventHandlers

        /// <summary>
        /// For trimming columns a null value becomes a single space and padded text is trimmed, for
        /// example "  ABC " becomes "ABC". The cast assumes string values in trimming columns.
        /// Non-trimming text editors turn null into "" by writing a space and then an empty string.
        /// </summary>
        private void View_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            var column = (DocumentGridColumn)e.Column;
            if (column.TrimValue)
            {
                var value = (string)e.Value;
                if (value == null)
                {
                    e.Handled = true;
                    InnerGrid.SetCellValue(e.RowHandle, e.Column, " ");
                }
                else if (value != value.Trim())
                {
                    e.Handled = true;
                    InnerGrid.SetCellValue(e.RowHandle, e.Column, value.Trim());
                }
            }
            else
            {
                if (e.Value == null && column.EditSettings is TextEditSettings)
                {
                    e.Handled = true;
                    InnerGrid.SetCellValue(e.RowHandle, e.Column, " ");
                    InnerGrid.SetCellValue(e.RowHandle, e.Column, "");
                }
            }
        }

        /// <summary>
        /// Check boxes are committed as soon as they change, so the new value reaches the data
        /// source without leaving the cell.
        /// </summary>
        private void View_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column.EditSettings is CheckEditSettings)
                View.CommitEditing();
        }

        /// <summary>
        /// Handles validation for the custom date editor only. If the editor still shows its bare
        /// mask, the short or long pattern depending on UseLongDate, the value is cleared with
        /// validation suppressed, and the editor's previous suppression flag is restored
        /// afterwards.
        /// </summary>
        private void InnerView_ValidateCell(object sender, GridCellValidationEventArgs e)
        {
            if (View.ActiveEditor is DateEditControl ec)
            {
                e.Handled = true;
                string emptyValue = ec.UseLongDate ? "  /  /    " : "  /  /  ";
                if (e.Value.Equals(emptyValue))
                {
                    bool savedSuppressValidation = ec.SuppressValidation;
                    ec.SuppressValidation = true;
                    ec.ClearBaseEditValue();
                    ec.SuppressValidation = savedSuppressValidation;
                }
            }
        }

        /// <summary>
        /// Focus and row changes both refresh the status bar position and the validation flag.
        /// </summary>
        private void View_FocusedRowHandleChanged(object sender, FocusedRowHandleChangedEventArgs e)
        {
            RowChanged();
        }

        private void View_GotFocus(object sender, RoutedEventArgs e)
        {
            RowChanged();
        }

        /// <summary>
        /// Clears the position text when the view loses focus, so another control can own the
        /// status bar.
        /// </summary>
        private void View_LostFocus(object sender, RoutedEventArgs e)
        {
            WriteToStatusBarForCurrentRow?.Invoke(this, "");
        }

        private void View_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.D && Keyboard.Modifiers == ModifierKeys.Control)
            {
                e.Handled = true;
                DeleteCurrentRow();
            }
            else if (e.Key == System.Windows.Input.Key.Insert)
            {
                e.Handled = true;
                AddRow();
            }
            else if (e.Key == System.Windows.Input.Key.Delete && !View.IsEditing)
            {
                e.Handled = true;
                DeleteCurrentRow();
            }
            else if (e.Key == System.Windows.Input.Key.N && Keyboard.Modifiers == ModifierKeys.Control)
            {
                e.Handled = true;
                AddRow();
            }
            else if (e.Key == System.Windows.Input.Key.E && Keyboard.Modifiers == ModifierKeys.Control)
            {
                e.Handled = true;
                EditRowWithDialog();
            }
            else if (e.Key == System.Windows.Input.Key.Y && Keyboard.Modifiers == ModifierKeys.Control)
            {
                e.Handled = true;
                DuplicateRow();
            }
            else if (e.Key == System.Windows.Input.Key.I && Keyboard.Modifiers == ModifierKeys.Control)
            {
                e.Handled = true;
                InsertRow();
            }
            else if (e.Key == System.Windows.Input.Key.I && Keyboard.Modifiers == (ModifierKeys.Control | ModifierKeys.Alt) && AllowDuplicate)
            {
                e.Handled = true;
                InsertRow(AllowDuplicate);
            }
        }


        private void ButtonAdd_Click(object sender, RoutedEventArgs e)
        {
            AddRow();
        }

        private void ButtonDuplicate_Click(object sender, RoutedEventArgs e)
        {
            DuplicateRow();
        }

        private void ButtonInsert_Click(object sender, RoutedEventArgs e)
        {
            InsertRow();
        }

        private void ButtonViewEdit_Click(object sender, RoutedEventArgs e)
        {
            EditRowWithDialog();
        }

        private void ButtonDelete_Click(object sender, RoutedEventArgs e)
        {
            DeleteCurrentRow();
        }

        private void ButtonMoveUp_Click(object sender, RoutedEventArgs e)
        {
            MoveRowUp();
        }

        private void ButtonMoveDown_Click(object sender, RoutedEventArgs e)
        {
            MoveRowDown();
        }

        /// <summary>
        /// Closing an editor commits its value, so edits reach the data source without the row
        /// having to be left.
        /// </summary>
        private void View_HiddenEditor(object sender, EditorEventArgs e)
        {
            View.CommitEditing();
        }

        /// <summary>
        /// Tunnelling shortcuts, checked before the grid sees the key. Ctrl+Down and Ctrl+Up open
        /// the column's drop-down, with Ctrl+Up passing the up flag. Calculator columns show their
        /// built-in popup unless the host handles them. Ctrl+Shift+E and Ctrl+Shift+N edit or add
        /// through the column's DataView synchronously, without the deferral the buttons use.
        /// </summary>
        private void View_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Down && Keyboard.Modifiers == ModifierKeys.Control)
            {
                var column = (DocumentGridColumn)Grid.CurrentColumn;
                // On a column without a drop-down, Ctrl+Down is not handled and passes on to the
                // grid. The else-if chain also keeps it from reaching the later branches.
                if (column is not null && column.DropDownEnabled)
                {
                    int rowHandle = View.FocusedRowHandle;
                    if (View.ActiveEditor is PopupCalcEdit && !column.IsOwnProcessingClickDropDown)
                    {
                        ((PopupCalcEdit)View.ActiveEditor).ShowPopup();
                        e.Handled = true;
                        return;
                    }
                    else if (CommonEventHandlers.IsDataRow(rowHandle, Grid))
                    {
                        if (column.IsCommentClickDropDown)
                        {
                            InnerCommentClickDropDown(rowHandle, column);
                        }
                        else
                        {
                            InnerClickDropDown(rowHandle, column);
                        }

                        e.Handled = true;
                        return;
                    }
                }
            }
            else if (e.Key == System.Windows.Input.Key.Up && Keyboard.Modifiers == ModifierKeys.Control)
            {
                var column = (DocumentGridColumn)Grid.CurrentColumn;
                if (column is not null && column.DropDownEnabled)
                {
                    int rowHandle = View.FocusedRowHandle;
                    if (View.ActiveEditor is PopupCalcEdit && !column.IsOwnProcessingClickDropDown)
                    {
                        ((PopupCalcEdit)View.ActiveEditor).ShowPopup();
                        e.Handled = true;
                        return;
                    }
                    else if (CommonEventHandlers.IsDataRow(rowHandle, Grid))
                    {
                        if (column.IsCommentClickDropDown)
                        {
                            InnerCommentClickDropDown(rowHandle, column, true);
                        }
                        else
                        {
                            InnerClickDropDown(rowHandle, column, true);
                        }

                        e.Handled = true;
                        return;

                    }
                }
            }
            else if ((e.Key == System.Windows.Input.Key.E || e.Key == System.Windows.Input.Key.N) && Keyboard.Modifiers == (ModifierKeys.Control | ModifierKeys.Shift))
            {
                var column = (DocumentGridColumn)Grid.CurrentColumn;
                if (column is not null && column.DataView is not null)
                {
                    int rowHandle = View.FocusedRowHandle;
                    if (CommonEventHandlers.IsDataRow(rowHandle, Grid))
                    {
                        if (e.Key == System.Windows.Input.Key.E && column.AllowAdditionButtons && column.DataView.EditSupported)
                        {
                            EditDropDown(rowHandle, column);
                            e.Handled = true;
                            return;
                        }
                        else if (e.Key == System.Windows.Input.Key.N && column.AllowAdditionButtons && column.DataView.AddNewSupported)
                        {
                            // Same cancel protocol as ColumnDropDownAddNew. Here the sender is the
                            // view, and AddNewDropDown runs immediately instead of being deferred.
                            DocumentGridClickDropDownEventArgs args = new DocumentGridClickDropDownEventArgs
                            {
                                Grid = this,
                                RowHandle = rowHandle,
                                Column = column,
                                Value = View.Grid.GetFocusedValue()?.ToString(),
                                NewValue = null
                            };
                            var top = args.Top;
                            var left = args.Left;
                            GetCoordinatesForPopup(rowHandle, column, ref top, ref left);
                            args.Top = top;
                            args.Left = left;
                            args.Owner = Owner;
                            args.RowChangedDelegate = new DataViews.ModalBrowserWindow.ModalBrowserRowChangedDelegate(ColumnDropDownBrowserRowChanged);
                            BeforeAddNewDropDown?.Invoke(sender, args);
                            if (args.RowHandle != -1)
                                AddNewDropDown(rowHandle, column);
                            e.Handled = true;
                            return;
                        }
                    }
                }
            }
            else if (Keyboard.Modifiers == ModifierKeys.None && e.Key == System.Windows.Input.Key.Escape
                 && View.IsEditing == false) //Проверка что данные в грид не вводяться
            {
                e.Handled = true;
                EscapePressed?.Invoke(this, new EventArgs());
                return;
            }
            else if (e.Key == System.Windows.Input.Key.N && Keyboard.Modifiers == ModifierKeys.Control)
            {
                e.Handled = true;
                AddRow();
            }
            else if (e.Key == System.Windows.Input.Key.E && Keyboard.Modifiers == ModifierKeys.Control)
            {
                e.Handled = true;
                EditRowWithDialog();
            }
            else if (e.Key == System.Windows.Input.Key.Y && Keyboard.Modifiers == ModifierKeys.Control)
            {
                e.Handled = true;
                DuplicateRow();
            }
            else if (e.Key == System.Windows.Input.Key.I && Keyboard.Modifiers == ModifierKeys.Control)
            {
                e.Handled = true;
                InsertRow();
            }
            else if (e.Key == System.Windows.Input.Key.I && Keyboard.Modifiers == (ModifierKeys.Control | ModifierKeys.Alt) && AllowDuplicate)
            {
                e.Handled = true;
                InsertRow(AllowDuplicate);
            }
        }

        /// <summary>
        /// Ctrl+Enter commits the current edit before raising ControlEnterPressed, so the host
        /// reads the final cell value. A plain Enter unselects the current cell and is not marked
        /// handled, so the grid still processes it.
        /// </summary>
        private void Grid_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Enter && Keyboard.Modifiers == ModifierKeys.Control)
            {
                e.Handled = true;
                View.CommitEditing();
                ControlEnterPressed?.Invoke(this, new EventArgs());
            }
            else if (e.Key == System.Windows.Input.Key.Enter)
                View.UnselectCell(View.FocusedRowHandle, (GridColumn)Grid.CurrentColumn);
        }

        /// <summary>
        /// Shared by the added toolbar items and by the control as a whole, so Ctrl+Enter outside
        /// the grid also raises ControlEnterPressed.
        /// </summary>
        private void ButtonPreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Enter && Keyboard.Modifiers == ModifierKeys.Control)
            {
                e.Handled = true;
                ControlEnterPressed?.Invoke(this, new EventArgs());
            }
        }

        #endregion EventHandlers

        #region Controls

        /// <summary>
        /// The parameterless form used by XAML passes false, so the View/Edit button starts hidden.
        /// </summary>
        public DocumentGridControl() : this(false)
        {

        }

        public string Caption { get; set; } = "";
        bool _allowAdd = true;
        bool _allowEdit = true;
        bool _allowDelete = true;
        bool _allowDuplicate = true;

        /// <summary>
        /// InitializeComponent must come first because every named part (grid, view, buttons) is
        /// created there. isSupportDialogMode only decides the View/Edit button's visibility. It is
        /// set on the button directly, so AllowEdit keeps its default of true.
        /// </summary>
        public DocumentGridControl(bool isSupportDialogMode = false)
        {
            InitializeComponent();
            Grid.ClipboardCopyMode = DevExpress.Xpf.Grid.ClipboardCopyMode.IncludeHeader;
            IsRequired = false;

            _addedButtons = new List<BarEditItemExt>();

            View.RowStyle = (Style)this.Resources["RowStyle"];

            SetValidationErrorProperty(false);

            // AllowInfiniteGridSize is static, so this setting applies to every DevExpress grid in
            // the process, not only this one.
            DataControlBase.AllowInfiniteGridSize = true;

            ButtonAdd.ToolTip = QuataVik.SME.Common.Resources.NewAdd + " " + HotKeysSE.Ctrl_N.CaptionWithBrackets;
            ButtonAdd.ItemClick += new SafeEventHandler<RoutedEventArgs>(ButtonAdd_Click).Handler;

            ButtonViewEdit.IsVisible = IsVisibleViewEditButton;
            ButtonViewEdit.ToolTip = QuataVik.SME.Common.Resources.Edit + " " + HotKeysSE.Ctrl_E.CaptionWithBrackets;
            ButtonViewEdit.ItemClick += new SafeEventHandler<RoutedEventArgs>(ButtonViewEdit_Click).Handler;

            ButtonViewEdit.IsVisible = isSupportDialogMode;

            ButtonDelete.ToolTip = QuataVik.SME.Common.Resources.Delete + " " + HotKeysSE.Ctrl_D.CaptionWithBrackets;
            ButtonDelete.ItemClick += new SafeEventHandler<RoutedEventArgs>(ButtonDelete_Click).Handler;

            ButtonDuplicate.ToolTip = QuataVik.SME.Common.Resources.Copy + " " + HotKeysSE.Ctrl_Y.CaptionWithBrackets;
            ButtonDuplicate.ItemClick += new SafeEventHandler<RoutedEventArgs>(ButtonDuplicate_Click).Handler;

            ButtonMoveUp.ToolTip = QuataVik.SME.Common.Resources.Up;
            ButtonMoveUp.ItemClick += new SafeEventHandler<RoutedEventArgs>(ButtonMoveUp_Click).Handler;

            ButtonMoveDown.ToolTip = QuataVik.SME.Common.Resources.Down;
            ButtonMoveDown.ItemClick += new SafeEventHandler<RoutedEventArgs>(ButtonMoveDown_Click).Handler;

            Grid.PropertyChanged += new SafeEventHandler<PropertyChangedEventArgs>(Grid_PropertyChanged).Handler;
            PreviewMouseWheel += new SafeEventHandler<MouseWheelEventArgs>(DocumentGridControl_PreviewMouseWheel).Handler;

            View.CellValueChanged += new SafeEventHandler<CellValueChangedEventArgs>(View_CellValueChanged).Handler;
            View.CellValueChanging += new SafeEventHandler<CellValueChangedEventArgs>(View_CellValueChanging).Handler;

            View.ValidateCell += new SafeEventHandler<GridCellValidationEventArgs>(InnerView_ValidateCell).Handler;
            View.FocusedRowHandleChanged += new SafeEventHandler<FocusedRowHandleChangedEventArgs>(View_FocusedRowHandleChanged).Handler;
            View.GotFocus += new SafeEventHandler<RoutedEventArgs>(View_GotFocus).Handler;
            View.LostFocus += new SafeEventHandler<RoutedEventArgs>(View_LostFocus).Handler;
            View.KeyDown += new SafeEventHandler<System.Windows.Input.KeyEventArgs>(View_KeyDown).Handler;
            ButtonInsert.ItemClick += new SafeEventHandler<RoutedEventArgs>(ButtonInsert_Click).Handler;

            View.HiddenEditor += new SafeEventHandler<EditorEventArgs>(View_HiddenEditor).Handler;
            View.PreviewKeyDown += new SafeEventHandler<System.Windows.Input.KeyEventArgs>(View_PreviewKeyDown).Handler;
            Grid.PreviewKeyDown += new SafeEventHandler<System.Windows.Input.KeyEventArgs>(Grid_PreviewKeyDown).Handler;
            PreviewKeyDown += new SafeEventHandler<System.Windows.Input.KeyEventArgs>(ButtonPreviewKeyDown).Handler;

            View.ShowGridMenu += new SafeEventHandler<GridMenuEventArgs>(ShowGridMenu).Handler;

            this.IsVisibleChanged += new SafeEventHandler<DependencyPropertyChangedEventArgs>(DocumentGridControl_IsVisibleChanged).Handler;

            InnerGrid.CustomUnboundColumnData += new SafeEventHandler<GridColumnDataEventArgs>(Grid_CustomUnboundColumnData).Handler;
            // Runs once all handlers and _addedButtons exist, so the toolbar starts in a state
            // consistent with the default flags.
            ConfigureButtons();

            InnerView.UseLightweightTemplates = DevExpress.Xpf.Grid.UseLightweightTemplates.SummaryRow |
                DevExpress.Xpf.Grid.UseLightweightTemplates.GroupSummaryRow |
                DevExpress.Xpf.Grid.UseLightweightTemplates.GroupRow;

            InnerView.SearchPanelPosition = SearchPanelPosition.Far;
        }

        /// <summary>
        /// Adjusts the column header menu. Grouping items are always shown, and sort items only
        /// when the column's AllowSorting is True, which CreateGridColumn sets to False. The column
        /// chooser and best-fit items are redirected to this control's handlers. Two toggles are
        /// added whose check glyph mirrors the current state. When no column is current, the
        /// default items are left unchanged.
        /// </summary>
        private void ShowGridMenu(object sender, GridMenuEventArgs e)
        {
            if (e.MenuType == GridMenuType.Column)
            {
                for (int i = 0; i <= e.Items.Count - 1; i++)
                {
                    if (((TableView)e.OriginalSource).Grid.CurrentColumn is not null)
                    {
                        if (e.Items[i].Name == "ItemGroupColumn" || e.Items[i].Name == "ItemGroupBox")
                            e.Items[i].IsVisible = true;
                        else if (e.Items[i].Name == "ItemSortAscending" || e.Items[i].Name == "ItemSortDescending" || e.Items[i].Name == "ItemClearSorting")
                            e.Items[i].IsVisible = ((TableView)e.OriginalSource).Grid.CurrentColumn.AllowSorting == DevExpress.Utils.DefaultBoolean.True;
                        else
                        {
                            e.Items[i].IsVisible = true;
                            if (e.Items[i].Name == "ItemColumnChooser")
                            {
                                var bi = (BarItem)e.Items[i];
                                bi.Command = null;
                                bi.ItemClick += new SafeEventHandler<ItemClickEventArgs>(ShowColumnChooser).Handler;
                            }
                            else if (e.Items[i].Name == "BestFitColumns")
                            {
                                var bi = (BarItem)e.Items[i];
                                bi.Command = null;
                                bi.ItemClick += ColumnsAutofit;

                            }
                        }
                    }
                }

                e.Customizations.Add(new BarItemLinkSeparator());

                var button = new DevExpress.Xpf.Bars.BarButtonItem
                {
                    Name = "bShowHeaderIn2Lines",
                    Content = QuataVik.SME.Common.Resources.ShowHeaderIn2Lines
                };

                var temp = button as BarItem;

                if (ColHeadersShownIn2lines())
                {
                    temp.Glyph = ImageService.GetImage("check_16.svg", usePalette: true);
                }
                else
                {
                    temp.Glyph = null;
                }

                temp.ItemClick += ShowHeaderIn2Lines;
                e.Customizations.Add(temp);


                DevExpress.Xpf.Bars.BarButtonItem button2 = new DevExpress.Xpf.Bars.BarButtonItem
                {
                    Name = "AutoWidthColumns",
                    Content = QuataVik.SME.Common.Resources.AutoWidthColumns
                };
                temp = button2 as BarItem;

                if (IsAutoWidthMode())
                {
                    temp.Glyph = ImageService.GetImage("check_16.svg", usePalette: true);
                }
                else
                {
                    temp.Glyph = null;
                }

                temp.ItemClick += new SafeEventHandler<ItemClickEventArgs>(AutoWidthColumns).Handler;

                e.Customizations.Add(temp);
            }
            // Leaving Handled false lets the grid go on to show the menu with these changes.
            e.Handled = false;
        }

        /// <summary>
        /// The chooser dialog needs the hosting Window. If the control is not inside a Window, for
        /// example before it is attached to one, the click does nothing.
        /// </summary>
        private void ShowColumnChooser(object sender, ItemClickEventArgs e)
        {
            DependencyObject parent = VisualTreeHelper.GetParent(this);
            while (parent != null && parent is not Window)
            {
                parent = VisualTreeHelper.GetParent(parent);
            }

            if (parent != null)
                DataViewPanel.ShowColumnChooser(this.Grid, parent);
        }

        /// <summary>
        /// Запрещается выделение текста в TextBox внутри колоки ширина которой была сужена 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PreventMouseClick(object sender, MouseButtonEventArgs e)
        {
            // Resetting the selection to the start and marking the event handled keeps the click
            // from reaching the TextBox at all.
            TextBox tb = (TextBox)sender;
            tb.SelectionStart = 0;
            tb.SelectionLength = 0;
            //Stop the event, so the textbox never gets it
            e.Handled = true;
        }

        /// <summary>
        /// Flips the stored flag and flips each column's header template on its own.
        /// ColHeadersShownIn2lines judges the state by the first column only.
        /// </summary>
        private void ShowHeaderIn2Lines(object sender, ItemClickEventArgs e)
        {
            _showColHeaderIn2Lines = !_showColHeaderIn2Lines;

            foreach (GridColumn col in Grid.Columns)
            {
                if (col.HeaderTemplate == null)
                    col.HeaderTemplate = (DataTemplate)this.Resources["Column2RowHeaderTemplate"];
                else
                    col.HeaderTemplate = null;
            }
        }

        /// <summary>
        /// Reads the state from column 0, so a grid without columns always reports false.
        /// </summary>
        private bool ColHeadersShownIn2lines()
        {
            return (Grid.Columns.Count > 0 && ((GridColumn)Grid.Columns[0]).HeaderTemplate != null);
        }

        private void AutoWidthColumns(object sender, ItemClickEventArgs e)
        {
            InnerView.AutoWidth = !InnerView.AutoWidth;
        }

        private bool IsAutoWidthMode()
        {
            return InnerView.AutoWidth;
        }

        /// <summary>
        /// AutoWidth is turned off first. Afterwards the columns keep the widths BestFitColumns
        /// computed, and the menu's auto-width toggle shows as unchecked.
        /// </summary>
        private void ColumnsAutofit(object sender, ItemClickEventArgs e)
        {
            InnerView.AutoWidth = false;
            InnerView.BestFitColumns();
        }

        /// <summary>
        /// Call after the columns have been added, since widths are applied only to existing
        /// columns matched by trimmed Name. Missing values convert to false, and stored
        /// "True"/"False" strings convert back. Width strings are parsed with the current culture,
        /// and unparsable or non-positive widths are skipped, for example "120.5" restores 120.5
        /// while "0" is ignored.
        /// </summary>
        public void RestoreSettings(RegistryKey rk)
        {
            if (string.IsNullOrWhiteSpace(Name))
                throw new InvalidOperationException("Name is empty");

            if (rk != null)
            {
                var registryGridKey = rk.OpenSubKey("Grid\\" + Name, false);

                if (registryGridKey == null)
                    return;

                // Going through the property rather than the field updates the headers of columns
                // already present.
                ShowColHeaderIn2Lines = Convert.ToBoolean(registryGridKey.GetValue("HeadersIn2Lines")); // HeadersIn2Lines - в 2 строки
                InnerView.AutoWidth = Convert.ToBoolean(registryGridKey.GetValue("AutoWidth"));// AutoWidth - По ширине
                var columnWithWidth = new Dictionary<string, double>();

                var columnRegistryKey = registryGridKey.OpenSubKey("Columns");
                if (columnRegistryKey != null)
                {
                    foreach (string longname in columnRegistryKey.GetValueNames())
                    {
                        if (double.TryParse(columnRegistryKey.GetValue(longname, "0").ToString(), out double doubleWidth))
                        {
                            if (doubleWidth > 0)
                                columnWithWidth.Add(longname, doubleWidth);
                        }
                    }
                    columnRegistryKey.Close();
                }
                registryGridKey.Close();

                foreach (GridColumn gc in Grid.Columns)
                {
                    if (columnWithWidth.TryGetValue(gc.Name.Trim(), out double width))
                    {
                        gc.Width = width;
                    }
                }
            }
        }

        /// <summary>
        /// Writes under the same Grid\&lt;Name&gt; subkey that RestoreSettings reads. Widths are
        /// stored as ActualWidth strings in the current culture, and columns never laid out report
        /// NaN and are skipped. Entries are only added or overwritten, so values for columns that
        /// no longer exist stay and are ignored on restore.
        /// </summary>
        public void StoreSettings(RegistryKey rk)
        {
            if (string.IsNullOrWhiteSpace(Name))
                throw new InvalidOperationException("Name is empty");

            if (rk != null)
            {
                using var registryGridKey = rk.CreateSubKey("Grid\\" + Name);
                registryGridKey.SetValue("HeadersIn2Lines", ShowColHeaderIn2Lines);
                registryGridKey.SetValue("AutoWidth", IsAutoWidthMode());
                using var registryColumnKey = registryGridKey.CreateSubKey("Columns");
                foreach (GridColumn gc in Grid.Columns)
                {
                    if (!string.IsNullOrWhiteSpace(gc.Name))
                    {
                        string width = gc.ActualWidth.ToString();
                        if (width != "NaN")
                            registryColumnKey.SetValue(gc.Name.Trim(), width);
                    }
                }
            }

        }

        /// <summary>
        /// Clears the status text when the control hides and re-announces the position when it
        /// shows again. RowChanged itself still checks Visibility before writing.
        /// </summary>
        private void DocumentGridControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!IsVisible)
            {
                WriteToStatusBarForCurrentRow?.Invoke(this, "");
            }
            else
            {
                RowChanged();
            }
        }


        /// <summary>
        /// Supplies the row indicator's numbers from the list-source position, so the first item
        /// shows 1. Because this is the source order, deletes, inserts and moves need the
        /// RefreshData or RefreshRow calls in the row methods to redraw correct numbers.
        /// </summary>
        private void Grid_CustomUnboundColumnData(object sender, GridColumnDataEventArgs e)
        {
            if (e.IsGetData)
            {
                e.Value = e.ListSourceRowIndex + 1;
            }
        }
        #endregion Controls
    }
}
