/*
 * Builds a modal, code-defined dialog. The bottom row holds a status text and Next/OK/Cancel
 * buttons, and a DevExpress LayoutControl is filled by the Add* methods with labelled editors,
 * each registered by name in Controls. Values go through the string indexer, which switches on
 * each control's concrete type. OK or Next runs per-control validation, then the WindowValidation
 * event, then saves stored values and registry settings before closing or raising NextPressed.
 * When AddStoreValuesButton has been called, values are loaded on Loaded from
 * Settings.DialogService as string dictionaries keyed by control name, so every control must be
 * added before the window loads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Xpf.Core;
using DevExpress.Utils;
using DevExpress.Xpf.Core.ConditionalFormatting;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Dialog;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Constants;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Helpers;
using Microsoft.Win32;
using static QuataVik.SME.Core.UI.DialogWindow;
using QuataVik.SME.Core.UI.Converters;

namespace QuataVik.SME.Core.UI;

#nullable disable

/// <summary>
/// Scanner and magnetic-card input reach the dialog through the two empty virtual hooks below,
/// which subclasses override.
/// </summary>
public class DialogWindow : ThemedWindow, IScanable, IMagneticCardReadable
{
    #region Declarations
    /// <summary>
    /// Collapsed by default; only SetButtonsContent makes it visible, for the two "with next"
    /// modes.
    /// </summary>
    protected SimpleButton _nextButton;
    protected SimpleButton _okButton;
    protected TextBlock _txtStatus;
    protected SimpleButton _cancelButton;

    /// <summary>
    /// Root container: every Add* method given a null container puts its item here, and the
    /// window's Content wraps it through _barManager.
    /// </summary>
    public LayoutControl _layoutControl;
    protected Button _optionsButton;
    /// <summary>
    /// Stays null unless InitializeOptionsPopupMenu runs, so Ctrl+O and OptionsButtonClick depend
    /// on the options menu having been built.
    /// </summary>
    protected DevExpress.Xpf.Bars.PopupMenu _optionsPopupMenu;
    private BarButtonItem _barButtonSaveAs;
    private BarButtonItem _barButtonManageTemplates;
    private BarSubItem _barSubItemAvailableTemplates;
    private BarItemLink _barButtonManageTemplatesItemLink;
    private BarItemLink _barSubItemAvailableTemplatesItemLink;
    /// <summary>
    /// Menu buttons for templates, reused by index on every refresh; the list only grows, and
    /// surplus buttons keep a null Tag and get no link.
    /// </summary>
    private List<BarButtonItem> _availableTemplates;
    /// <summary>
    /// Fetched from Settings.DialogService when the options menu is built, then edited in place by
    /// Save As and by the edit/delete grid.
    /// </summary>
    private List<DialogValuesTemplate> _dialogValueTemplates;
    /// <summary>
    /// Only AddTabedGroup appends here; tabs made with AddTabItem are not tracked, so only the
    /// former show up in GetControlsInfoForRecord.
    /// </summary>
    protected List<DXTabItem> _tabControls;

    /// <summary>
    /// Keyed by control.Name exactly as the Add method left it. Most Add methods upper-case the
    /// name, and the indexer, GetUIElement and CheckControlExistence upper-case their argument
    /// before lookup; GetLayoutItem does not.
    /// </summary>
    public Dictionary<string, ControlDescriptor> Controls { get; protected set; }
    /// <summary>
    /// One descriptor per registered control whose exact type is in the supported list, added by
    /// AddInCollections in the order controls are added.
    /// </summary>
    public readonly List<StoreValueDescriptor> StoredValues;
    /// <summary>
    /// Prefix for the flag entries in a stored dictionary: control AMOUNT is saved as "AMOUNT" with
    /// its value and, when needed, "StoreFlag_AMOUNT" with "1" or "0".
    /// </summary>
    private const string _storeFlag = "StoreFlag_";

    /// <summary>
    /// Set to the first control passed to AddInCollections unless a caller assigns it earlier;
    /// DialogWindow_Activated focuses it once.
    /// </summary>
    public Control SetFocusOnActivation;
    private bool _firstActivation;
    /// <summary>
    /// Free-form per-dialog bag exposed through Properties; nothing in this class reads it.
    /// </summary>
    private readonly Dictionary<string, object> _properties;
    /// <summary>
    /// Per-control storage record. DefaultValue is captured from the control before anything is
    /// loaded, ActualValue comes from stored data or from the control before saving, and the two
    /// store flags are compared to decide whether a flag entry must be written.
    /// </summary>
    public class StoreValueDescriptor
    {
        public string Name;
        public string Caption { get; set; }
        public bool DefaultStoreFlag { get; set; }
        public bool ActualStoreFlag { get; set; }
        public bool ShareStoreFlagWithPreviousControl { get; set; }
        public string DefaultValue { get; set; }
        public string ActualValue { get; set; }

        /// <summary>
        /// Checked with an exact GetType match, not "is", so a subclass of one of these types is
        /// not stored; PasswordBoxEditExt, MemoEditControl, the multi-filter controls and
        /// DocumentGridControl are absent and never persisted.
        /// </summary>
        private static readonly List<Type> _supportedTypes = new()
        {
            typeof(DropDownControl),
            typeof(MultiSelectDropDownControl),
            typeof(CheckEditExt),
            typeof(RadioButtonExt),
            typeof(DateEditControl),
            typeof(PopupCalcEditExt),
            typeof(ButtonEditExt),
            typeof(TextEditExt),
            typeof(TimeEditControl),
            typeof(SpinEditExt),
            typeof(ComboBoxExt),
            typeof(DropDownCommentControl),
            typeof(ComboBoxEditExt),
            typeof(MonthYearControl),
        };

        /// <summary>
        /// Serialises a control's value into the stored string form: a checked box gives "1", an
        /// unchecked one "0", an unset three-state box "", a date yyyyMMdd through FormatYYYYMMDD,
        /// and a ComboBoxExt its selected index as text, e.g. "2". The first matching branch wins.
        /// </summary>
        public static string GetValue(Control control)
        {
            // Starts empty so an unmatched control type yields "" rather than null.
            var value = "";
            if (control is DropDownControl dd)
                value = dd.Code;
            else if (control is MultiSelectDropDownControl msdd)
                value = msdd.SelectedString;
            else if (control is CheckEditExt cb)
                value = cb.IsThreeState ? (cb.IsChecked == null ? string.Empty : (Convert.ToBoolean(cb.IsChecked) ? "1" : "0")) : (Convert.ToBoolean(cb.IsChecked) ? "1" : "0");
            else if (control is RadioButtonExt rb)
                value = Convert.ToBoolean(rb.IsChecked) ? "1" : "0";
            else if (control is DateEditControl d)
                value = d.EditValue != null ? d.EditValue.FormatYYYYMMDD() : "";
            else if (control is PopupCalcEditExt popupCalcEdit)
                value = popupCalcEdit.Value.ToString();
            else if (control is TimeEditControl time)
                value = time.EditValue.ToString();
            else if (control is ButtonEditExt bed)
                value = bed.Text;
            else if (control is TextEditExt te)
                value = te.Text;
            else if (control is SpinEditExt see)
                value = see.Value.ToString();
            else if (control is ComboBoxExt cbe)
                value = cbe.SelectedIndex.ToString();
            else if (control is DropDownCommentControl cw)
                value = cw.Text;
            else if (control is ComboBoxEditExt cbee)
                value = cbee.Text;
            else if (control is MonthYearControl myc)
                value = myc.EditValue != null ? ((DateTime?)myc.EditValue).Value.FormatYYYYMMDD() : "";

            return value;
        }
        /// <summary>
        /// Inverse of GetValue. Numeric and index parses that fail leave the control unchanged
        /// rather than clearing it, while blank dates clear the editor.
        /// </summary>
        public static void SetValue(Control control, string value)
        {
            if (control is DropDownControl dd)
                dd.Code = value;
            else if (control is MultiSelectDropDownControl msdd)
                msdd.SelectedString = value;
            else if (control is CheckEditExt cb)
            {
                if (cb.IsThreeState)
                {
                    // Three-state boxes map "1" to true, "0" to false and anything else, including
                    // "", to null (indeterminate).
                    cb.IsChecked = value == "1" ? true : (value == "0" ? false : null);
                }
                else
                {
                    // Two-state boxes are checked only for exactly "1"; "", "true" or "0" all
                    // leave them unchecked.
                    cb.IsChecked = Convert.ToBoolean(value == "1");
                }
            }
            else if (control is RadioButtonExt rb)
                rb.IsChecked = Convert.ToBoolean(value == "1");
            else if (control is DateEditControl d)
            {
                // DateEditControl is fed a DateOnly and MonthYearControl a DateTime, matching the
                // casts Set_Value uses for the same two types.
                if (string.IsNullOrWhiteSpace(value))
                    d.EditValue = null;
                else
                    d.EditValue = value.YYYYMMDDToDateOnly();
            }
            else if (control is PopupCalcEditExt popupCalcEdit)
            {
                // decimal.TryParse uses the current culture, so a value written under one decimal
                // separator may not parse under another and is then ignored.
                if (decimal.TryParse(value, out decimal result))
                    popupCalcEdit.Value = result;
            }
            else if (control is ButtonEditExt bed)
                bed.Text = value;
            else if (control is TextEditExt te)
                te.Text = value;
            else if (control is TimeEditControl time)
                time.EditValue = value;
            else if (control is SpinEditExt see)
            {
                if (decimal.TryParse(value, out decimal result))
                    see.Value = result;
            }
            else if (control is ComboBoxExt cbe)
            {
                // The stored text is an item index, e.g. "1" selects the second item; a
                // non-numeric value keeps the current selection.
                if (int.TryParse(value, out int result))
                    cbe.SelectedIndex = result;
            }
            else if (control is DropDownCommentControl cw)
                cw.Text = value;
            else if (control is ComboBoxEditExt cbee)
                cbee.Text = value;
            else if (control is MonthYearControl myc)
            {
                if (string.IsNullOrWhiteSpace(value))
                    myc.EditValue = null;
                else
                    myc.EditValue = value.YYYYMMDDToDate();
            }
        }
        /// <summary>
        /// Exact-type test against _supportedTypes; AddInCollections and every load/store loop use
        /// it to skip other controls.
        /// </summary>
        public static bool Supported(Control control)
        {
            return _supportedTypes.Contains(control.GetType());
        }
    }
    /// <summary>
    /// Registry entry for one added control; LayoutItem is null for grids, which are added without
    /// a layout item.
    /// </summary>
    public class ControlDescriptor
    {
        public Control Control { get; set; }
        public LayoutItemWithRequired LayoutItem { get; set; }
        public string Caption { get; set; }
        public string Name { get; set; }
        public string DataItemName { get; set; }
        public string SpecData { get; set; }
    }

    /// <summary>
    /// Raised once, on the window's first activation, after focus is set.
    /// </summary>
    public event WindowActivatedEventHandler WindowActivated;
    /// <summary>
    /// Raised by DialogValidation after every control passed its own validation; handlers veto
    /// saving through the args.
    /// </summary>
    public event WindowValidationEventHandler WindowValidation;
    /// <summary>
    /// Raised instead of setting DialogResult when validation succeeds after Next, or after
    /// Ctrl+Enter in a "with next" mode; the window stays open.
    /// </summary>
    public event NextPressedEventHandler NextPressed;
    public delegate void WindowActivatedEventHandler(DialogWindow window);

    public delegate void WindowValidationEventHandler(DialogWindow window, DialogWindowValidationArgs args);
    public delegate void NextPressedEventHandler(DialogWindow window, EventArgs e);

    private DialogWindowMode _mode;
    private string _caption;
    private bool _touchMode;

    private ToggleButton _storeValuesButton;
    private Button _selectFieldsToSaveButton;
    private Button _clearValuesButton;
    protected BarManager _barManager;
    #endregion

    /// <summary>
    /// No-op defaults; subclasses that accept card or scanner input override them.
    /// </summary>
    public virtual void OnMagneticCardReader(string mcrData){ }
    public virtual void OnScanner(string scannerData){ }

    public string HelpId { get; set; }
    /// <summary>
    /// Read by the constructor, so an override runs before the derived constructor body and must
    /// not rely on the subclass's own fields.
    /// </summary>
    public virtual string OkButtonText => Common.Resources.Ok;
    public virtual System.Windows.Media.ImageSource OkButtonImageSource { get; }
    public virtual string CancelButtonText => Common.Resources.Cancel;
    public virtual System.Windows.Media.ImageSource CancelButtonImageSource { get; }
    /// <summary>
    /// An empty key turns RestoreSettings and StoreSettings into no-ops.
    /// </summary>
    protected string _registryKey = "";
    /// <summary>
    /// Read at the moment each control is added, so an override must give its final value from the
    /// start.
    /// </summary>
    protected virtual bool SkipReadOnlyControlsValidation { get; } = true;

    #region Initialization
    /// <summary>
    /// Builds the visual tree, empty registries and event wiring; controls are added afterwards by
    /// the caller or a subclass constructor.
    /// </summary>
    public DialogWindow(Window owner = null)
    {
        WindowStartupLocation = WindowStartupLocation.CenterOwner;
        ShowInTaskbar = false;
        ResizeMode = ResizeMode.NoResize;
        ShowIcon = false;
        SizeToContent = SizeToContent.WidthAndHeight;
        UseLayoutRounding = true;
        FontFamily = Settings.FontFamily;
        FontSize = Settings.GetFontSize();
        Foreground = Settings.GetForegroundBrush();

        // With LastChildFill, the button grid docked to the bottom is added first and the layout
        // control added last takes the remaining space.
        var dockPanel = new DockPanel { LastChildFill = true, };

        var grid = new Grid();
        dockPanel.Children.Add(grid);
        DockPanel.SetDock(grid, Dock.Bottom);

        // Five columns: the status text sits in the first star column, Next, OK and Cancel take
        // the three auto columns, and the last star column balances the first.
        var columnDefinition1 = new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) };
        var columnDefinition2 = new ColumnDefinition { Width = new GridLength(1, GridUnitType.Auto) };
        var columnDefinition3 = new ColumnDefinition { Width = new GridLength(1, GridUnitType.Auto) };
        var columnDefinition4 = new ColumnDefinition { Width = new GridLength(1, GridUnitType.Auto) };
        var columnDefinition5 = new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) };
        
        grid.ColumnDefinitions.Add(columnDefinition1);
        grid.ColumnDefinitions.Add(columnDefinition2);
        grid.ColumnDefinitions.Add(columnDefinition3);
        grid.ColumnDefinitions.Add(columnDefinition4);
        grid.ColumnDefinitions.Add(columnDefinition5);

        var rowDefinition1 = new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) };
        grid.RowDefinitions.Add(rowDefinition1);

        _nextButton = new SimpleButton()
        {
            HorizontalAlignment = HorizontalAlignment.Center,
            Content = Common.Resources.NextWord,
            MinWidth = 100,
            Margin = new Thickness(15, 0, 15, 5),
            UseLayoutRounding = true
        };
        Grid.SetRow(_nextButton, 0);
        Grid.SetColumn(_nextButton, 1);
        // Hidden until Mode selects a "with next" mode.
        _nextButton.Visibility = Visibility.Collapsed;
        grid.Children.Add(_nextButton);

        _okButton = new SimpleButton()
        {
            HorizontalAlignment = HorizontalAlignment.Center,
            Content = OkButtonText,
            MinWidth = 100,
            Margin = new Thickness(15, 0, 15, 5),
            UseLayoutRounding = true,
        };
        // A null image keeps a text-only button.
        if (OkButtonImageSource != null)
        {
            _okButton.Glyph = OkButtonImageSource;
        }
        Grid.SetRow(_okButton, 0);
        Grid.SetColumn(_okButton, 2);
        grid.Children.Add(_okButton);

        // IsCancel makes Esc press this button, and in a dialog shown with ShowDialog WPF then
        // closes it with DialogResult false; it needs no Click handler.
        _cancelButton = new SimpleButton()
        {
            HorizontalAlignment = HorizontalAlignment.Center,
            Content = CancelButtonText,
            MinWidth = 100,
            IsCancel = true,
            Margin = new Thickness(15, 0, 15, 5),
            UseLayoutRounding = true,
        };
        if (CancelButtonImageSource != null)
        {
            _cancelButton.Glyph = CancelButtonImageSource;
        }
        Grid.SetRow(_cancelButton, 0);
        Grid.SetColumn(_cancelButton, 3);
        grid.Children.Add(_cancelButton);

        // Status line written by WriteToStatusBar and by grid row events.
        _txtStatus = new TextBlock
        {
            Name = "txtStatus",
            Margin = new Thickness(5, 5, 5, 5),
            HorizontalAlignment = HorizontalAlignment.Left,
            VerticalAlignment = VerticalAlignment.Center,
            UseLayoutRounding = true,
            Text = ""
        };

        Grid.SetRow(_txtStatus, 0);
        Grid.SetColumn(_txtStatus, 0);
        grid.Children.Add(_txtStatus);

        _layoutControl = new LayoutControl
        {
            VerticalAlignment = VerticalAlignment.Stretch,
            Orientation = Orientation.Vertical,
            UseLayoutRounding = true,
            ScrollBars = ScrollBars.Auto
        };

        dockPanel.Children.Add(_layoutControl);

        // Wrapping the content in a BarManager gives the options menu items a manager to register
        // with.
        _barManager = new BarManager
        {
            Child = dockPanel
        };

        Content = _barManager;
        _firstActivation = true;
        SetFocusOnActivation = null;
        Controls = new Dictionary<string, ControlDescriptor>();
        _tabControls = new List<DXTabItem>();
        _properties = new Dictionary<string, object>();
        StoredValues = new List<StoreValueDescriptor>();
        // _mode is set before Caption so the initial Title is the plain caption.
        _mode = DialogWindowMode.None;
        Caption = "";

        // Without an explicit owner the hosting environment is cast to Window, so it must be a
        // Window or the cast throws.
        if (owner == null)
            Owner = (Window)Settings.HostingEnvironment;
        else
            Owner = owner;

        // Window and button events are subscribed through SafeEventHandler wrappers; Cancel has no
        // Click subscription because IsCancel closes the window.
        Closed += new SafeEventHandler<EventArgs>(DialogWindow_Closed).Handler;
        Loaded += new SafeEventHandler<RoutedEventArgs>(DialogWindow_Loaded).Handler;
        Activated += new SafeEventHandler<EventArgs>(DialogWindow_Activated).Handler;
        PreviewKeyDown += new SafeEventHandler<KeyEventArgs>(DialogWindow_PreviewKeyDown).Handler;

        _okButton.Click += new SafeEventHandler<RoutedEventArgs>(OkButton_Click).Handler;
        _nextButton.Click += new SafeEventHandler<RoutedEventArgs>(NextButton_Click).Handler;
    }

    /// <summary>
    /// Clears each layout item's Content so the control instances are no longer children of the
    /// closed window's layout items.
    /// </summary>
    private void DialogWindow_Closed(object sender, EventArgs e)
    {
        if (Controls != null)
        {
            foreach (var control in Controls.Values)
            {
                if (control.LayoutItem != null) control.LayoutItem.Content = null;
            }
        }
    }
    /// <summary>
    /// Runs after the caller has added controls and set their initial values, which is why defaults
    /// are captured here rather than in the constructor.
    /// </summary>
    private void DialogWindow_Loaded(object sender, RoutedEventArgs e)
    {
        if (TouchMode)
        {
            _nextButton.Height = 40;
            _okButton.Height = 40;
            _cancelButton.Height = 40;
        }
        // One try for all three steps: if LoadValues throws, RestoreSettings and
        // RegisterDatesCommand are skipped for this load and the error goes to
        // Settings.ErrorHandler.
        try
        {
            LoadValues();
            RestoreSettings();
            RegisterDatesCommand();
        }
        catch (Exception ex)
        {
            Settings.ErrorHandler(ex, true);
        }
        // A null Config makes Convert.ToBoolean receive null and give false, so no definition is
        // exported.
        if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordDialogDefinition))
        {
            CallsRecordingHelper.ExportDialogDefinition(Name, Caption, GetControlsInfoForRecord(true));
        }
    }
    /// <summary>
    /// Static, so one class-level binding serves every DateEditControl in the process and
    /// registration happens only once.
    /// </summary>
    private static CommandBinding _bnd;
    /// <summary>
    /// After this call, Alt+D pressed in any DateEditControl runs ShowSpecialDates, which finds the
    /// date's SpecialDateButton in its window.
    /// </summary>
    public static void RegisterDatesCommand()
    {
        if (_bnd != null)
            return;
        var mKeyMulti = new RoutedCommand();
        mKeyMulti.InputGestures.Add(new KeyGesture(Key.D, ModifierKeys.Alt));
        _bnd = new CommandBinding(mKeyMulti, new SafeEventHandler<ExecutedRoutedEventArgs>(ShowSpecialDates).Handler);

        // add bnd command binding to DateEditControl class
        CommandManager.RegisterClassCommandBinding(typeof(DateEditControl), _bnd);
    }
    #endregion

    #region Public
    public Dictionary<string, object> Properties
    {
        get { return _properties; }
    }
    /// <summary>
    /// The Title is computed when the caption is set, from the mode at that moment, so Mode must be
    /// set before Caption for the suffix to match; DeleteMode and any unlisted mode leave Title
    /// unchanged.
    /// </summary>
    public string Caption
    {
        get
        {
            return (_caption);
        }
        set
        {
            _caption = value;
            switch (_mode)
            {
                case DialogWindowMode.None:
                    Title = value;
                    break;

                case DialogWindowMode.NewMode:
                case DialogWindowMode.NewModeWithNext:
                case DialogWindowMode.CreateCopyMode:
                case DialogWindowMode.CreateCopyModeWithNext:
                    Title = value + Common.Resources.CaptionNew;
                    break;

                case DialogWindowMode.EditMode:
                    Title = value + Common.Resources.CaptionEdit;
                    break;

                case DialogWindowMode.ViewMode:
                    Title = value + Common.Resources.CaptionView;
                    break;
            }
        }
    }
    /// <summary>
    /// Changing the mode updates the buttons only, not the Title.
    /// </summary>
    public DialogWindowMode Mode
    {
        get { return (_mode); }
        set
        {
            _mode = value;
            SetButtonsContent();
        }
    }

    /// <summary>
    /// In ViewMode, OK and Next are hidden and Cancel is relabelled "OK", so the only way out
    /// closes through IsCancel with DialogResult false. Ctrl+Enter in ViewMode sets DialogResult
    /// true instead.
    /// </summary>
    private void SetButtonsContent()
    {
        if (_mode == DialogWindowMode.ViewMode)
        {
            _nextButton.Visibility = Visibility.Collapsed;
            _okButton.Visibility = Visibility.Collapsed;
            _cancelButton.Content = "OK";
        }
        else
        {
            // DeleteMode relabels OK as Delete; every other editing mode uses the plain OK text.
            _okButton.Content = _mode == DialogWindowMode.DeleteMode ? Common.Resources.Delete : Common.Resources.Ok;
            _cancelButton.Content = Common.Resources.Cancel;
            _nextButton.Content = Common.Resources.NextWord;
            if (_mode == DialogWindowMode.NewModeWithNext || _mode == DialogWindowMode.CreateCopyModeWithNext)
                _nextButton.Visibility = Visibility.Visible;
            else _nextButton.Visibility = Visibility.Collapsed;
        }
    }
    /// <summary>
    /// Read only in DialogWindow_Loaded, where it raises the three buttons' height to 40, so it
    /// must be set before the window is shown.
    /// </summary>
    public bool TouchMode
    {
        get { return _touchMode; }
        set { _touchMode = value; }
    }
    /// <summary>
    /// Must be true before AddStoreValuesButton runs, because the options menu and template items
    /// are built only from there.
    /// </summary>
    public bool AllowParameterTemplates { get; set; }
    /// <summary>
    /// True once AddStoreValuesButton has created the toggle; LoadValues, StoreValues and the
    /// Ctrl+S/Ctrl+D keys all test it.
    /// </summary>
    public bool AllowStoreValues => _storeValuesButton != null;

    public bool StoreValuesIsChecked
    {
        get
        {
            if (_storeValuesButton == null) return false;

            return _storeValuesButton.IsChecked.Value;
        }
    }

    /// <summary>
    /// Walks from the store toggle to its layout item and then to that item's group. This works
    /// because AddStoreValuesButton creates the item with no help text, so it sits directly in the
    /// container; the result is null when there is no store button.
    /// </summary>
    protected LayoutGroup ButtonsContainer()
    {
        if (_storeValuesButton == null) return null;

        return (LayoutGroup)((LayoutItem)_storeValuesButton.Parent).Parent;
    }
    #endregion

    #region Добавление контролов

    #region Not Editable Controls
    public TextEditExt AddStringControl(string name, string caption, short length, bool isRequired = false, bool storeValue = false,
        string captionForStoreValue = "", bool isNew = false, string helpText = "")
    {
        return AddStringControl(null, name, caption, length, isRequired, storeValue, captionForStoreValue, HorizontalAlignment.Left, LayoutItemLabelPosition.Left, isNew, helpText);
    }
    /// <summary>
    /// The definition must be a StringFieldDefinition or the cast throws; definition-based
    /// overloads never mark the field for storing.
    /// </summary>
    public virtual TextEditExt AddStringControl(Common.PersistableObject.FieldDefinition definition, bool isNew = false, string helpText = "")
    {
        Common.PersistableObject.StringFieldDefinition stringDefinition = (Common.PersistableObject.StringFieldDefinition)definition;

        return AddStringControl(stringDefinition.Name, stringDefinition.Caption, stringDefinition.Length, stringDefinition.IsRequired, false, "", isNew, helpText);
    }
    public virtual TextEditExt AddStringControl(LayoutGroup container, Common.PersistableObject.FieldDefinition definition, bool isNew = false, string helpText = "")
    {
        Common.PersistableObject.StringFieldDefinition stringDefinition = (Common.PersistableObject.StringFieldDefinition)definition;

        return AddStringControl(container, stringDefinition.Name, stringDefinition.Caption, stringDefinition.Length, stringDefinition.IsRequired,
            false, "", HorizontalAlignment.Left, LayoutItemLabelPosition.Left, isNew, helpText);
    }

    /// <summary>
    /// Shared pattern of the editor Add methods: reject a duplicate name, create the labelled
    /// layout item, build the editor, bind IsRequired to the item, set Content, register in
    /// Controls/StoredValues, then register with TabValidationHelper. The layout item must exist
    /// before AddInCollections, which falls back to its label as the stored caption.
    /// </summary>
    public TextEditExt AddStringControl(LayoutGroup container, string name, string caption, short length, bool isRequired = false,
        bool storeValue = false, string captionForStoreValue = "", HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left,
        LayoutItemLabelPosition labelPosition = LayoutItemLabelPosition.Left, bool isNew = false, string helpText = "")
    {
        // Throws InvalidOperationException when the upper-cased name is already registered.
        CheckControlExistence(name);

        var li = AddLayoutItem(container, caption, horizontalAlignment, labelPosition, isNew, helpText);

        var te = new TextEditExt
        {
            Name = name.ToUpper(),
            IsRequired = isRequired,
            MaxLength = length,
            MinWidth = 5,
            SkipValidationIfReadOnly = SkipReadOnlyControlsValidation,
        };

        // A stretched field takes its width from the layout; otherwise the width comes from the
        // maximum length.
        if (horizontalAlignment != HorizontalAlignment.Stretch)
            te.Width = SizeCalculator.WidthForString(length);

        CommonEventHandlers.AddIsRequiredBinding(te, li);

        li.Content = te;

        AddInCollections(te, caption, li, storeValue, captionForStoreValue, container);

        TabValidationHelper.RegisterControl(te);

        return te;
    }

    /// <summary>
    /// Adds a plain button. Its name is kept as given, not upper-cased, and the label comes from
    /// labelCaption while caption is the button text. Buttons are not in the supported list and are
    /// never stored.
    /// </summary>
    public Button AddButton(LayoutGroup container, string name, string imageURI = "", string caption = "", string labelCaption = "", string tooltip = "",
        bool isTabStop = false, HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, double imgWidth = 16, double imgHeight = 16)
    {
        CheckControlExistence(name);

        Button button = new Button();

        LayoutItemWithRequired li = AddLayoutItem(container, labelCaption);
        li.HorizontalAlignment = horizontalAlignment;

        button.Name = name;
        if (!string.IsNullOrWhiteSpace(tooltip))
        {
            button.ToolTip = tooltip;
        }
        button.IsTabStop = isTabStop;

        // Without an image the caption is the whole content; with one, an icon plus an optional
        // caption text block is shown.
        if (string.IsNullOrWhiteSpace(imageURI))
        {
            button.Content = caption;
        }
        else
        {
            StackPanel sp = new StackPanel();
            sp.Orientation = Orientation.Horizontal;

            var imgSource = ImageService.GetImage(imageURI);
            DXImage img = new DXImage
            {
                Source = imgSource,
                Width = imgWidth,
                Height = imgHeight
            };
            sp.Children.Add(img);

            if (!string.IsNullOrWhiteSpace(caption))
            {
                TextBlock tb = new TextBlock()
                {
                    Text = caption,
                    Margin = new Thickness(3, 0, 0, 0)
                };
                sp.Children.Add(tb);
            }

            sp.Margin = new Thickness(-7, 0, -7, 0);

            button.Content = sp;
        }

        li.Content = button;

        AddInCollections(button, caption, li, false, "", container);

        return button;
    }

    /// <summary>
    /// Adds a split button whose arrow opens a PopupMenu filled with popupItems, if any; its name
    /// is kept as given and it is registered but not stored.
    /// </summary>
    public SplitButton AddSplitButton(LayoutGroup container, string name, string imageURI = "", string caption = "", string labelCaption = "",
        string tooltip = "", bool isTabStop = false, HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, double imgWidth = 16,
        double imgHeight = 16, IEnumerable<IBarItem> popupItems = null, bool showGlyphsInPopupMenu = true)
    {
        CheckControlExistence(name);

        SplitButton button = new SplitButton
        {
            IsTabStop = isTabStop,
            Name = name,
            ArrowPadding = new Thickness(2, 0, 2, 0)
        };

        if (!string.IsNullOrWhiteSpace(tooltip))
        {
            button.ToolTip = tooltip;
        }

        if (string.IsNullOrWhiteSpace(imageURI))
        {
            button.Content = caption;
        }
        else
        {
            StackPanel sp = new StackPanel() { Orientation = Orientation.Horizontal, Margin = new Thickness(-10, 0, -3, 0) };

            var imgSource = ImageService.GetImage(imageURI);
            DXImage img = new DXImage()
            {
                Source = imgSource,
                Width = imgWidth,
                Height = imgHeight
            };
            sp.Children.Add(img);

            if (!string.IsNullOrWhiteSpace(caption))
            {
                TextBlock tb = new TextBlock() { Text = caption, Margin = new Thickness(3, 0, 0, 0) };
                sp.Children.Add(tb);
            }

            button.Content = sp;
        }

        // A null popupItems leaves the button without popup content; showGlyphsInPopupMenu
        // controls whether item images appear in the menu.
        if (popupItems != null)
        {
            DevExpress.Xpf.Bars.PopupMenu popupMenu = new DevExpress.Xpf.Bars.PopupMenu();
            DevExpress.Xpf.Bars.BarManager.SetShowGlyphsInPopupMenus(popupMenu, showGlyphsInPopupMenu);

            foreach (var item in popupItems)
            {
                popupMenu.Items.Add(item);
            }
            button.PopupContent = popupMenu;
        }

        LayoutItemWithRequired li = AddLayoutItem(container, labelCaption);
        li.HorizontalAlignment = horizontalAlignment;

        li.Content = button;

        AddInCollections(button, caption, li, storeValue: false, captionForStoreValue: "", container);

        return button;
    }

    /// <summary>
    /// Same construction as AddSplitButton, for a DropDownButton.
    /// </summary>
    public DropDownButton AddDropDownButton(LayoutGroup container, string name, string imageURI = "", string caption = "", string labelCaption = "",
        string tooltip = "", bool isTabStop = false, HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, double imgWidth = 16,
        double imgHeight = 16, IEnumerable<IBarItem> popupItems = null, bool showGlyphsInPopupMenu = true)
    {
        CheckControlExistence(name);

        DropDownButton button = new DropDownButton
        {
            IsTabStop = isTabStop,
            Name = name,
            ArrowPadding = new Thickness(2, 0, 2, 0)
        };

        if (!string.IsNullOrWhiteSpace(tooltip))
        {
            button.ToolTip = tooltip;
        }

        if (string.IsNullOrWhiteSpace(imageURI))
        {
            button.Content = caption;
        }
        else
        {
            StackPanel sp = new StackPanel() { Orientation = Orientation.Horizontal, Margin = new Thickness(-10, 0, -3, 0) };

            var imgSource = ImageService.GetImage(imageURI);
            DXImage img = new DXImage()
            {
                Source = imgSource,
                Width = imgWidth,
                Height = imgHeight
            };
            sp.Children.Add(img);

            if (!string.IsNullOrWhiteSpace(caption))
            {
                TextBlock tb = new TextBlock() { Text = caption, Margin = new Thickness(3, 0, 0, 0) };
                sp.Children.Add(tb);
            }

            button.Content = sp;
        }

        if (popupItems != null)
        {
            DevExpress.Xpf.Bars.PopupMenu popupMenu = new DevExpress.Xpf.Bars.PopupMenu();
            DevExpress.Xpf.Bars.BarManager.SetShowGlyphsInPopupMenus(popupMenu, showGlyphsInPopupMenu);

            foreach (var item in popupItems)
            {
                popupMenu.Items.Add(item);
            }
            button.PopupContent = popupMenu;
        }

        LayoutItemWithRequired li = AddLayoutItem(container, labelCaption);
        li.HorizontalAlignment = horizontalAlignment;

        li.Content = button;

        AddInCollections(button, caption, li, storeValue: false, captionForStoreValue: "", container);

        return button;
    }

    #endregion

    #region Editable Controls
    public ButtonEditExt AddButtonEditControl(string name, string caption, short length, bool isRequired = false, short estimatedButtonsCount = 1,
        bool storeValue = false, string captionForStoreValue = "", bool isNew = false, string helpText = "")
    {
        return AddButtonEditControl(null, name, caption, length, isRequired, estimatedButtonsCount, storeValue, captionForStoreValue, LayoutItemLabelPosition.Left, isNew, helpText);
    }
    /// <summary>
    /// The width adds 20 per expected side button to the text width, e.g. WidthForString(10) + 40
    /// for estimatedButtonsCount 2.
    /// </summary>
    public ButtonEditExt AddButtonEditControl(LayoutGroup container, string name, string caption, short length, bool isRequired = false, short estimatedButtonsCount = 1,
        bool storeValue = false, string captionForStoreValue = "", LayoutItemLabelPosition labelPosition = LayoutItemLabelPosition.Left, bool isNew = false, string helpText = "")
    {
        CheckControlExistence(name);

        var li = AddLayoutItem(container, caption, HorizontalAlignment.Left, labelPosition, isNew, helpText);

        var te = new ButtonEditExt
        {
            Name = name.ToUpper(),
            IsRequired = isRequired,
            MaxLength = length,
            MinWidth = 5,
            Owner = this,
            Width = SizeCalculator.WidthForString(length) + 20 * estimatedButtonsCount,
            SkipValidationIfReadOnly = SkipReadOnlyControlsValidation,
        };

        CommonEventHandlers.AddIsRequiredBinding(te, li);

        li.Content = te;

        AddInCollections(te, caption, li, storeValue, captionForStoreValue, container);

        TabValidationHelper.RegisterControl(te);

        return te;
    }

    public PasswordBoxEditExt AddPasswordControl(string name, string caption, short length, bool isRequired = false, bool isNew = false, string helpText = "")
    {
        return AddPasswordControl(null, name, caption, length, isRequired, isNew, helpText);
    }
    /// <summary>
    /// Password fields are registered and validated but never stored, since their type is not in
    /// the supported list.
    /// </summary>
    public PasswordBoxEditExt AddPasswordControl(LayoutGroup container, string name, string caption, short length, bool isRequired = false, bool isNew = false, string helpText = "")
    {
        CheckControlExistence(name);

        var li = AddLayoutItem(container, caption, HorizontalAlignment.Left, LayoutItemLabelPosition.Left, isNew, helpText);

        PasswordBoxEditExt pw = new PasswordBoxEditExt
        {
            Name = name.ToUpper(),
            MaxLength = length,
            MinWidth = 5,
            SkipValidationIfReadOnly = SkipReadOnlyControlsValidation,
        };

        CommonEventHandlers.AddIsRequiredBinding(pw, li);
        // IsRequired is set after the binding to the layout item exists.
        pw.IsRequired = isRequired;
        pw.Width = SizeCalculator.WidthForString(length);

        li.Content = pw;

        AddInCollections(pw, caption, li, false, "", container);

        TabValidationHelper.RegisterControl(pw);

        return pw;
    }
    public MonthYearControl AddMonthYearControl(string name, string caption, bool isFirstMonthDay, bool isRequired = false,
        bool storeValue = false, string captionForStoreValue = "", bool isNew = false, string helpText = "")
    {
        return AddMonthYearControl(null, name, caption, isFirstMonthDay, isRequired, storeValue, captionForStoreValue, isNew, helpText);
    }
    /// <summary>
    /// isFirstMonthDay is passed straight to the control, and the stored value is its date as
    /// yyyyMMdd.
    /// </summary>
    public MonthYearControl AddMonthYearControl(LayoutGroup container, string name, string caption, bool isFirstMonthDay, bool isRequired = false,
        bool storeValue = false, string captionForStoreValue = "", bool isNew = false, string helpText = "")
    {
        CheckControlExistence(name);

        var li = AddLayoutItem(container, caption, HorizontalAlignment.Left, LayoutItemLabelPosition.Left, isNew, helpText);

        MonthYearControl myc = new MonthYearControl
        {
            Name = name.ToUpper(),
            IsRequired = isRequired,
            IsFirstMonthDay = isFirstMonthDay,
            Width = SizeCalculator.WidthForMonthYear(),
            SkipValidationIfReadOnly = SkipReadOnlyControlsValidation,
        };

        CommonEventHandlers.AddIsRequiredBinding(myc, li);

        li.Content = myc;

        AddInCollections(myc, caption, li, storeValue, captionForStoreValue, container);

        TabValidationHelper.RegisterControl(myc);

        return myc;
    }
    public PopupCalcEditExt AddNumericControl(string name, string caption, short length, short precision = 0, bool isRequired = false, bool allowNegativeNumbers = false,
        bool useCurrencyFormat = true, bool storeValue = false, string captionForStoreValue = "", Type editValueType = null, bool isNew = false, string helpText = "")
    {
        return AddNumericControl(null, name, caption, length, precision, isRequired, allowNegativeNumbers, useCurrencyFormat, storeValue, captionForStoreValue, editValueType, isNew, helpText);
    }
    /// <summary>
    /// The mask is a currency or plain number format built from length and precision;
    /// editValueType, when given, overrides the type of EditValue that the indexer returns.
    /// </summary>
    public PopupCalcEditExt AddNumericControl(LayoutGroup container, string name, string caption, short length, short precision = 0, bool isRequired = false, bool allowNegativeNumbers = false,
        bool useCurrencyFormat = true, bool storeValue = false, string captionForStoreValue = "", Type editValueType = null, bool isNew = false, string helpText = "")
    {
        CheckControlExistence(name);

        var li = AddLayoutItem(container, caption, HorizontalAlignment.Left, LayoutItemLabelPosition.Left, isNew, helpText);

        PopupCalcEditExt popupCalcEdit = new PopupCalcEditExt
        {
            Name = name.ToUpper(),
            Mask = useCurrencyFormat ? DecimalExtension.GetCurrencyFormat(length, precision) : DecimalExtension.GetNumberFormat(length, precision),
            Precision = precision,
            IsRequired = isRequired,
            AllowNegativeNumbers = allowNegativeNumbers,
            Width = SizeCalculator.WidthForNumber(length),
            SkipValidationIfReadOnly = SkipReadOnlyControlsValidation,
        };
        if (editValueType != null)
            popupCalcEdit.EditValueType = editValueType;

        CommonEventHandlers.AddIsRequiredBinding(popupCalcEdit, li);

        li.Content = popupCalcEdit;

        AddInCollections(popupCalcEdit, caption, li, storeValue, captionForStoreValue, container);

        TabValidationHelper.RegisterControl(popupCalcEdit);

        return popupCalcEdit;
    }
    /// <summary>
    /// When the definition keeps precision in parameters, length and precision are read from
    /// Settings.ParametersService at creation time; negatives are allowed unless the definition is
    /// non-negative.
    /// </summary>
    public virtual PopupCalcEditExt AddNumericControl(Common.PersistableObject.FieldDefinition definition, bool useCurrencyFormat = true, bool isNew = false, string helpText = "")
    {
        Common.PersistableObject.NumberFieldDefinition numericDefinition = (Common.PersistableObject.NumberFieldDefinition)definition;

        if (numericDefinition.PrecisionDefinedInParam)
        {
            return AddNumericControl(numericDefinition.Name, numericDefinition.Caption, numericDefinition.LengthFromParam(Settings.ParametersService),
                 numericDefinition.PrecisionFromParam(Settings.ParametersService),
                numericDefinition.IsRequired, !numericDefinition.IsNonNegative, useCurrencyFormat, false, "", numericDefinition.Type, isNew, helpText);
        }
        return AddNumericControl(numericDefinition.Name, numericDefinition.Caption, numericDefinition.Length, numericDefinition.Precision,
            numericDefinition.IsRequired, !numericDefinition.IsNonNegative, useCurrencyFormat, false, "", numericDefinition.Type, isNew, helpText);
    }
    public virtual PopupCalcEditExt AddNumericControl(LayoutGroup container, Common.PersistableObject.FieldDefinition definition, bool useCurrencyFormat = true, bool isNew = false, string helpText = "")
    {
        Common.PersistableObject.NumberFieldDefinition numericDefinition = (Common.PersistableObject.NumberFieldDefinition)definition;

        if (numericDefinition.PrecisionDefinedInParam)
        {
            return AddNumericControl(container, numericDefinition.Name, numericDefinition.Caption, numericDefinition.LengthFromParam(Settings.ParametersService),
                 numericDefinition.PrecisionFromParam(Settings.ParametersService),
                numericDefinition.IsRequired, !numericDefinition.IsNonNegative, useCurrencyFormat, false, "", numericDefinition.Type, isNew, helpText);
        }
        return AddNumericControl(container, numericDefinition.Name, numericDefinition.Caption, numericDefinition.Length, numericDefinition.Precision,
            numericDefinition.IsRequired, !numericDefinition.IsNonNegative, useCurrencyFormat, false, "", numericDefinition.Type, isNew, helpText);
    }

    public SpinEditExt AddSpinEdit(string name, string caption, decimal minValue = 0, decimal maxValue = 2, double minWidth = 50,
        bool storeValue = false, string captionForStoreValue = "", Type editValueType = null, bool isNew = false, string helpText = "")
    {
        return AddSpinEdit(null, name, caption, minValue, maxValue, minWidth, storeValue, captionForStoreValue, editValueType, LayoutItemLabelPosition.Left, isNew, helpText);
    }
    /// <summary>
    /// Spin edits get no IsRequired or read-only skip setting and are integer-only; the default
    /// range is 0 to 2.
    /// </summary>
    public SpinEditExt AddSpinEdit(LayoutGroup container, string name, string caption, decimal minValue = 0, decimal maxValue = 2, double minWidth = 50,
        bool storeValue = false, string captionForStoreValue = "", Type editValueType = null, LayoutItemLabelPosition labelPosition = LayoutItemLabelPosition.Left, bool isNew = false, string helpText = "")
    {
        CheckControlExistence(name);

        var li = AddLayoutItem(container, caption, HorizontalAlignment.Left, labelPosition, isNew, helpText);

        var spinEdit = new SpinEditExt
        {
            Name = name.ToUpper(),
            IsFloatValue = false,
            MinValue = minValue,
            MaxValue = maxValue,
            IsReadOnly = false,
            MinWidth = minWidth
        };
        if (editValueType != null)
            spinEdit.EditValueType = editValueType;

        li.HorizontalContentAlignment = HorizontalAlignment.Left;

        CommonEventHandlers.AddIsRequiredBinding(spinEdit, li);

        li.Content = spinEdit;

        AddInCollections(spinEdit, caption, li, storeValue, captionForStoreValue, container);

        TabValidationHelper.RegisterControl(spinEdit);

        return spinEdit;
    }
    /// <summary>
    /// Dates read through the indexer as DateOnly? and are stored as yyyyMMdd.
    /// </summary>
    public DateEditControl AddDateControl(string name, string caption, bool useLongDate = false, bool isRequired = false, bool storeValue = false,
        string captionForStoreValue = "", bool isNew = false, string helpText = "")
    {
        return AddDateControl(null, name, caption, useLongDate, isRequired, storeValue, captionForStoreValue, isNew, helpText);
    }
    public virtual DateEditControl AddDateControl(Common.PersistableObject.FieldDefinition definition, bool useLongDate = false, bool isNew = false, string helpText = "")
    {
        return AddDateControl(definition.Name, definition.Caption, useLongDate, definition.IsRequired, false, "", isNew, helpText);
    }
    public DateEditControl AddDateControl(LayoutGroup container, string name, string caption, bool useLongDate = false, bool isRequired = false, bool storeValue = false,
        string captionForStoreValue = "", bool isNew = false, string helpText = "")
    {
        CheckControlExistence(name);

        var li = AddLayoutItem(container, caption, HorizontalAlignment.Left, LayoutItemLabelPosition.Left, isNew, helpText);

        DateEditControl dec = new DateEditControl
        {
            Name = name.ToUpper(),
            UseLongDate = useLongDate,
            IsRequired = isRequired,
            SkipValidationIfReadOnly = SkipReadOnlyControlsValidation,
        };

        CommonEventHandlers.AddIsRequiredBinding(dec, li);

        dec.Width = SizeCalculator.WidthForDate(useLongDate);

        li.Content = dec;

        AddInCollections(dec, caption, li, storeValue, captionForStoreValue, container);

        TabValidationHelper.RegisterControl(dec);

        return dec;
    }
    public TimeEditControl AddTimeControl(string name, string caption, bool showSeconds = false, bool isRequired = false, bool storeValue = false,
        string captionForStoreValue = "", bool isNew = false, string helpText = "")
    {
        return AddTimeControl(null, name, caption, showSeconds, isRequired, storeValue, captionForStoreValue, isNew, helpText);
    }
    /// <summary>
    /// The time is stored with EditValue.ToString() and written back as the same string, which is
    /// also what the indexer's setter expects.
    /// </summary>
    public TimeEditControl AddTimeControl(LayoutGroup container, string name, string caption, bool showSeconds = false, bool isRequired = false, bool storeValue = false,
        string captionForStoreValue = "", bool isNew = false, string helpText = "")
    {
        CheckControlExistence(name);

        var li = AddLayoutItem(container, caption, HorizontalAlignment.Left, LayoutItemLabelPosition.Left, isNew, helpText);

        TimeEditControl tec = new TimeEditControl
        {
            Name = name.ToUpper(),
            ShowSeconds = showSeconds,
            IsRequired = isRequired,
            SkipValidationIfReadOnly = SkipReadOnlyControlsValidation,
        };

        CommonEventHandlers.AddIsRequiredBinding(tec, li);

        tec.Width = SizeCalculator.WidthForTime(showSeconds);

        li.Content = tec;

        AddInCollections(tec, caption, li, storeValue, captionForStoreValue, container);

        TabValidationHelper.RegisterControl(tec);

        return tec;
    }

    /// <summary>
    /// Passes storeValue and then false for isThreeState, matching the parameter order of the
    /// container overload.
    /// </summary>
    public CheckEditExt AddBooleanControl(string name, string caption, bool storeValue = false,
        string captionForStoreValue = "", bool isNew = false, string helpText = "")
    {
        return AddBooleanControl(null, name, caption, storeValue, false, captionForStoreValue, isNew, helpText);
    }
    public virtual CheckEditExt AddBooleanControl(Common.PersistableObject.FieldDefinition definition, bool isNew = false, string helpText = "")
    {
        return AddBooleanControl(definition.Name, definition.Caption, false, "", isNew, helpText);
    }
    public virtual CheckEditExt AddBooleanControl(LayoutGroup container, Common.PersistableObject.FieldDefinition definition, bool isNew = false, string helpText = "")
    {
        return AddBooleanControl(container, definition.Name, definition.Caption, false, false, "", isNew, helpText);
    }
    /// <summary>
    /// Check boxes bind the layout item's read-only state instead of IsRequired, start unchecked,
    /// and are not registered with TabValidationHelper.
    /// </summary>
    public CheckEditExt AddBooleanControl(LayoutGroup container, string name, string caption, bool storeValue = false,
        bool isThreeState = false, string captionForStoreValue = "", bool isNew = false, string helpText = "")
    {
        CheckControlExistence(name);

        var li = AddLayoutItem(container, caption, HorizontalAlignment.Left, LayoutItemLabelPosition.Left, isNew, helpText);

        CheckEditExt chb = new CheckEditExt();

        CommonEventHandlers.AddIsReadonlyBinding(chb, li);

        chb.Name = name.ToUpper();
        chb.Focusable = true;

        chb.IsChecked = false;
        chb.IsThreeState = isThreeState;

        li.Content = chb;

        AddInCollections(chb, caption, li, storeValue, captionForStoreValue, container);

        return chb;
    }

    public RadioButtonExt AddRadioButton(string name, string caption, string groupName, bool storeValue = false, string captionForStoreValue = "")
    {
        return AddRadioButton(null, name, caption, groupName, storeValue, captionForStoreValue);
    }
    /// <summary>
    /// Radio buttons with the same groupName exclude each other. The layout item turns read-only
    /// whenever the button is disabled, through an inverse-boolean binding.
    /// </summary>
    public RadioButtonExt AddRadioButton(LayoutGroup container, string name, string caption, string groupName, bool storeValue = false, string captionForStoreValue = "")
    {
        CheckControlExistence(name);

        LayoutItemWithRequired li = AddLayoutItem(container, caption);

        var rb = new RadioButtonExt();

        var isReadOnlyBinding = new Binding(nameof(rb.IsEnabled))
        {
            Source = rb,
            Mode = BindingMode.OneWay,
            Converter = new DevExpress.Xpf.Grid.InverseBooleanConverter()
        };
        li.SetBinding(LayoutItemWithRequired.IsReadOnlyProperty, isReadOnlyBinding);

        rb.Name = name.ToUpper();
        rb.Focusable = true;

        rb.IsChecked = false;
        rb.GroupName = groupName;

        li.Content = rb;

        AddInCollections(rb, caption, li, storeValue, captionForStoreValue, container);
        return rb;
    }
    #endregion

    #region Other Controls
    public System.Windows.Shapes.Rectangle AddLine()
    {
        return AddLine(null);
    }
    /// <summary>
    /// The separator is placed in a stretched layout item but never registered in Controls, so it
    /// has no name, value or validation.
    /// </summary>
    public System.Windows.Shapes.Rectangle AddLine(LayoutGroup container)
    {
        LayoutItemWithRequired li = AddLayoutItem(container, "");

        System.Windows.Shapes.Rectangle rec = new System.Windows.Shapes.Rectangle();
        SizeCalculator.ConfigureLine(this, rec);

        li.HorizontalAlignment = HorizontalAlignment.Stretch;
        li.Content = rec;

        return rec;
    }
    public TextBlock AddTextBlock(string text, TextBlockImage icon = TextBlockImage.None)
    {
        return AddTextBlock(null, text, icon);
    }
    /// <summary>
    /// Text blocks are not registered; the returned TextBlock is how callers change the text later.
    /// With an icon, the image and text sit side by side in a horizontal panel.
    /// </summary>
    public TextBlock AddTextBlock(LayoutGroup container, string text, TextBlockImage icon = TextBlockImage.None)
    {
        LayoutItemWithRequired li = AddLayoutItem(container, "");
        li.HorizontalAlignment = HorizontalAlignment.Stretch;

        TextBlock tb = new TextBlock { Text = text };

        if (icon == TextBlockImage.None)
        {
            li.Content = tb;
        }
        else
        {
            StackPanel sp = new StackPanel { Orientation = Orientation.Horizontal };

            DXImage img = new DXImage
            {
                Stretch = System.Windows.Media.Stretch.Fill,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center
            };
            string imgRef = "";

            switch (icon)
            {
                case TextBlockImage.Warning:
                    imgRef = "warning_32.svg";
                    break;
                case TextBlockImage.Error:
                    imgRef = "error_32.svg";
                    break;
                case TextBlockImage.Information:
                    imgRef = "information_32.svg";
                    break;
                case TextBlockImage.Question:
                    imgRef = "question_16.svg";
                    break;
            }

            img.Source = ImageService.GetImage(imgRef);
            sp.Children.Add(img);

            tb.VerticalAlignment = VerticalAlignment.Center;
            tb.Margin = new Thickness(5, 0, 0, 0);
            sp.Children.Add(tb);

            li.Content = sp;
        }

        return tb;
    }

    /// <summary>
    /// Chart-kind picker whose items are images, so its value is the selected index: two items when
    /// onlyBarsAndLines, otherwise four, starting at 0. The stored caption falls back to the fixed
    /// DiagramKind label because the name is passed as the caption.
    /// </summary>
    public ComboBoxExt AddDiagramKind(LayoutGroup container, string name, bool storeValue = false, bool onlyBarsAndLines = false, string captionForStoreValue = "")
    {
        CheckControlExistence(name);

        ComboBoxExt cbe = new ComboBoxExt
        {
            Name = name.ToUpper(),
        };

        LayoutItemWithRequired li = AddLayoutItem(container, "");
        li.Label = Common.Resources.DiagramKind;
        li.HorizontalAlignment = HorizontalAlignment.Left;


        List<DXImage> dxImages = new List<DXImage>();
        // The same Binding object is applied to each image; every SetBinding gets its own
        // expression, so each icon's opacity tracks the combo box's IsEnabled.
        Binding isEnabledBind = new Binding(nameof(cbe.IsEnabled))
        {
            Source = cbe,
            Converter = new BooleanToOpacity()
        };

        DXImage img;

        img = new DXImage() { Source = ImageService.GetImage("chart_bar_icon_16.svg") };
        img.SetBinding(DXImage.OpacityProperty, isEnabledBind);
        dxImages.Add(img);

        img = new DXImage() { Source = ImageService.GetImage("chart_stock_icon_16.svg") };
        img.SetBinding(DXImage.OpacityProperty, isEnabledBind);
        dxImages.Add(img);

        if (!onlyBarsAndLines)
        {
            img = new DXImage() { Source = ImageService.GetImage("pie_chart_icon_16.svg") };
            img.SetBinding(DXImage.OpacityProperty, isEnabledBind);
            dxImages.Add(img);

            img = new DXImage() { Source = ImageService.GetImage("chart_pie_icon_16.svg") };
            img.SetBinding(DXImage.OpacityProperty, isEnabledBind);
            dxImages.Add(img);
        }


        cbe.ItemsSource = dxImages;

        cbe.SelectedIndex = 0;

        li.Content = cbe;

        AddInCollections(cbe, name, li, storeValue, captionForStoreValue, container);

        return cbe;
    }

    public DropDownControl AddDropDownControl(string name, string caption, IDropDownView idv, bool isRequired = false, bool allowAdditionButtons = false,
        bool storeValue = false, bool isShowComment = true, int codeLength = -1, bool isNew = false, string helpText="")
    {
        return AddDropDownControl(null, name, caption, idv, isRequired, allowAdditionButtons, storeValue, isShowComment, codeLength, "", LayoutItemLabelPosition.Left, isNew, helpText);
    }
    public virtual DropDownControl AddDropDownControl(Common.PersistableObject.FieldDefinition definition, IDropDownView idv, bool allowAdditionButtons = false, bool isShowComment = true,
        int codeWidth = -1, bool isNew = false, string helpText = "")
    {
        // codeWidth is passed into the parameter named codeLength, which the main overload assigns
        // to CodeWidth.
        return AddDropDownControl(definition.Name, definition.Caption, idv, definition.IsRequired, allowAdditionButtons, false, isShowComment, codeWidth, isNew, helpText);
    }
    public virtual DropDownControl AddDropDownControl(LayoutGroup container, Common.PersistableObject.FieldDefinition definition, IDropDownView idv, bool allowAdditionButtons = false, bool isShowComment = true,
        int codeWidth = -1, bool isNew = false, string helpText = "")
    {
        return AddDropDownControl(container, definition.Name, definition.Caption, idv, definition.IsRequired, allowAdditionButtons, false, isShowComment, codeWidth, "", LayoutItemLabelPosition.Left, isNew, helpText);
    }
    /// <summary>
    /// The definition must be a TreeNodeFieldDefinition; its tree id and OnlyLeaf flag configure
    /// the TreeNodes view used as the drop-down data.
    /// </summary>
    public virtual DropDownControl AddTreeDropDownControl(LayoutGroup container, Common.PersistableObject.FieldDefinition fieldDefinition, bool allowAdditionButtons = false, bool isShowComment = true,
        int codeWidth = -1, bool isNew = false, string helpText = "")
    {
        Common.PersistableObject.TreeNodeFieldDefinition definition = (Common.PersistableObject.TreeNodeFieldDefinition)fieldDefinition;
        return AddDropDownControl(container, definition.Name, definition.Caption,
            new TreeNodes(definition.TreeId, "", true, true, true, definition.OnlyLeaf, true),
            definition.IsRequired, allowAdditionButtons, false, isShowComment, codeWidth, "", LayoutItemLabelPosition.Left, isNew, helpText);
    }

    public void AddControl(string name, string caption, Control myControl, bool storeValue = false,
        string captionForStoreValue = "")
    {
        AddControl(null, name, caption, myControl, storeValue, false, captionForStoreValue);
    }
    /// <summary>
    /// Registers any caller-built control under the upper-cased name. The IsRequired binding is
    /// optional, the item is forced enabled and editable, and there is no TabValidationHelper
    /// registration.
    /// </summary>
    public void AddControl(LayoutGroup container, string name, string caption, Control myControl, bool storeValue = false,
        bool addLayoutItemBinding = false, string captionForStoreValue = "")
    {
        CheckControlExistence(name);

        var li = AddLayoutItem(container, caption);

        myControl.Name = name.ToUpper();

        if (addLayoutItemBinding)
        {
            CommonEventHandlers.AddIsRequiredBinding(myControl, li);
        }

        li.Content = myControl;
        li.IsEnabled = true;
        li.IsReadOnly = false;

        AddInCollections(myControl, caption, li, storeValue, captionForStoreValue, container);
    }

    /// <summary>
    /// Places a control with no layout item and no registration, so it is invisible to the indexer,
    /// validation and value storage.
    /// </summary>
    public static void AddControlWithoutName(LayoutGroup container, Control myControl)
    {
        container.Children.Add(myControl);
    }

    /// <summary>
    /// Width is taken from RecommendedWidth after DataView and CodeWidth are set, since those are
    /// set in the initializer before the read.
    /// </summary>
    public DropDownControl AddDropDownControl(LayoutGroup container, string name, string caption, IDropDownView idv, bool isRequired = false, bool allowAdditionButtons = false,
        bool storeValue = false, bool isShowComment = true, int codeWidth = -1, string captionForStoreValue = "",
        LayoutItemLabelPosition labelPosition = LayoutItemLabelPosition.Left, bool isNew = false, string helpText = "")
    {
        CheckControlExistence(name);

        var ddc = new DropDownControl
        {
            Name = name.ToUpper(),
            IsRequired = isRequired,
            AllowAdditionButtons = allowAdditionButtons,
            CodeWidth = codeWidth,
            DataView = idv,
            Owner = this,
            Code = "",
            ShowComment = isShowComment,
            SkipValidationIfReadOnly = SkipReadOnlyControlsValidation,
        };

        ddc.Width = ddc.RecommendedWidth;

        var li = AddLayoutItem(container, caption, HorizontalAlignment.Left, labelPosition, isNew, helpText);

        CommonEventHandlers.AddIsRequiredBinding(ddc, li);

        li.Content = ddc;

        AddInCollections(ddc, caption, li, storeValue, captionForStoreValue, container);

        // Tab validation watches the inner code editor rather than the composite control.
        TabValidationHelper.RegisterControl(ddc.InnerCodeEdit);

        return ddc;
    }

    public DropDownCommentControl AddDropDownCommentControl(string name, string caption, IDropDownView idv, bool isRequired,
        bool storeValue = false, short length = 50, HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, string captionForStoreValue = "", bool isNew = false, string helpText = "")
    {
        return AddDropDownCommentControl(null, name, caption, idv, isRequired, storeValue, length, horizontalAlignment, captionForStoreValue, LayoutItemLabelPosition.Left, isNew, helpText);
    }
    /// <summary>
    /// The free-text comment drop-down is stored through its Text; length is both MaxLength and the
    /// width basis unless stretched.
    /// </summary>
    public DropDownCommentControl AddDropDownCommentControl(LayoutGroup container, string name, string caption, IDropDownView idv, bool isRequired,
        bool storeValue = false, short length = 50, HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, string captionForStoreValue = "",
        LayoutItemLabelPosition labelPosition = LayoutItemLabelPosition.Left, bool isNew = false, string helpText = "")
    {
        CheckControlExistence(name);

        var dcw = new DropDownCommentControl
        {
            Name = name.ToUpper(),
            IsRequired = isRequired,
            DataView = idv,
            Owner = this,
            Text = "",
            MaxLength = length,
            MinWidth = 5,
            SkipValidationIfReadOnly = SkipReadOnlyControlsValidation,
        };

        var li = AddLayoutItem(container, caption, HorizontalAlignment.Left, labelPosition, isNew, helpText);

        CommonEventHandlers.AddIsRequiredBinding(dcw, li);

        if (horizontalAlignment != HorizontalAlignment.Stretch)
            dcw.Width = SizeCalculator.WidthForString(length);

        li.Content = dcw;

        AddInCollections(dcw, caption, li, storeValue, captionForStoreValue, container);

        TabValidationHelper.RegisterControl(dcw.InnerCodeEdit);

        return dcw;
    }

    public DocumentGridControl AddGridControl(string name)
    {
        return AddGridControl(null, name);
    }
    /// <summary>
    /// Grids get no layout item and go straight into the container; status-bar and Escape events
    /// are wired so Escape in the grid closes the dialog with DialogResult false.
    /// </summary>
    public DocumentGridControl AddGridControl(LayoutGroup container, string name)
    {
        CheckControlExistence(name);

        var doc = new DocumentGridControl
        {
            Name = name.ToUpper(),
            Owner = this,
        };

        doc.WriteToStatusBarForCurrentRow += new SafeEventHandler<string>(WriteToStatusBarForCurrentRow).Handler;
        doc.EscapePressed += new SafeEventHandler<EventArgs>(OnGridEscapePressed).Handler;

        if (container == null)
            _layoutControl.Children.Add(doc);
        else
            container.Children.Add(doc);

        // A null layout item is acceptable only because DocumentGridControl is not a supported
        // stored type, so AddInCollections never reads its label.
        AddInCollections(doc, name, null, false, null, container);

        TabValidationHelper.RegisterControl(doc);

        return doc;
    }

    public MultiSelectDropDownControl AddMultiSelectDropDownControl(string name, string caption, IDropDownView idv, bool isRequired = false, bool storeValue = false,
        string captionForStoreValue = "", bool isNew = false, string helpText = "")
    {
        return AddMultiSelectDropDownControl(null, name, caption, idv, isRequired, storeValue, captionForStoreValue, isNew, helpText);
    }
    /// <summary>
    /// Stored as its SelectedString, which starts empty.
    /// </summary>
    public MultiSelectDropDownControl AddMultiSelectDropDownControl(LayoutGroup container, string name, string caption, IDropDownView idv, bool isRequired = false, bool storeValue = false,
        string captionForStoreValue = "", bool isNew = false, string helpText = "")
    {
        CheckControlExistence(name);

        var msc = new MultiSelectDropDownControl
        {
            Name = name.ToUpper(),
            IsRequired = isRequired,
            Owner = this,
            DataView = idv,
            SelectedString = "",
            SkipValidationIfReadOnly = SkipReadOnlyControlsValidation,
        };

        var li = AddLayoutItem(container, caption, HorizontalAlignment.Left, LayoutItemLabelPosition.Left, isNew, helpText);

        CommonEventHandlers.AddIsRequiredBinding(msc, li);

        li.Content = msc;

        AddInCollections(msc, caption, li, storeValue, captionForStoreValue, container);

        TabValidationHelper.RegisterControl(msc.InnerCodeEdit);

        return msc;
    }

    public MultiFilterControl AddMultiFilterControl(string name, string caption, MultiFilterTypes supportedFilterTypes, string treeId = "", bool isFullTree = false,
        IDropDownView idv = null, bool isRequired = false, bool storeValue = true, bool showComment = true, bool isExpanded = true,
        string captionForStoreValue = "", bool isNew = false, string helpText = "")
    {
        return AddMultiFilterControl(null, name, caption, supportedFilterTypes, treeId, isFullTree, idv, isRequired, storeValue, showComment, isExpanded, captionForStoreValue, isNew, helpText);
    }
    /// <summary>
    /// The name is kept as given, and the storeValue default is true; MultiFilterControl is not in
    /// the supported list, so AddInCollections creates no stored entry for it.
    /// </summary>
    public MultiFilterControl AddMultiFilterControl(LayoutGroup container, string name, string caption, MultiFilterTypes supportedFilterTypes, string treeId = "", bool isFullTree = false,
        IDropDownView idv = null, bool isRequired = false, bool storeValue = true, bool showComment = true, bool isExpanded = true,
        string captionForStoreValue = "", bool isNew = false, string helpText = "")
    {
        CheckControlExistence(name);

        var mf = new MultiFilterControl(supportedFilterTypes, treeId, isFullTree, idv, true)
        {
            Name = name,
            Owner = this,
            IsRequired = isRequired,
            ShowComment = showComment,
            IsExpanded = isExpanded,
            SkipValidationIfReadOnly = SkipReadOnlyControlsValidation,
        };

        mf.Width = mf.RecommendedWidth;

        var li = AddLayoutItem(container, caption, HorizontalAlignment.Left, LayoutItemLabelPosition.Left, isNew, helpText);

        CommonEventHandlers.AddIsRequiredBinding(mf, li);

        li.Content = mf;

        AddInCollections(mf, caption, li, storeValue, captionForStoreValue, container);

        TabValidationHelper.RegisterControl(mf.InnerCodeEdit);

        return mf;
    }

    public DateMultiFilterControl AddDateMultiFilterControl(string name, string caption, MultiFilterTypes supportedFilterTypes, bool useLongDate = false, bool addSpecialDateButton = true,
        bool isRequired = false, bool storeValue = true,
        string captionForStoreValue = "", bool isNew = false, string helpText = "")
    {
        return AddDateMultiFilterControl(null, name, caption, supportedFilterTypes, useLongDate, addSpecialDateButton, isRequired, storeValue, captionForStoreValue, isNew, helpText);
    }
    /// <summary>
    /// Built with the date-specific constructor and without Owner; its name is also kept as given
    /// and it is likewise not in the supported list.
    /// </summary>
    public DateMultiFilterControl AddDateMultiFilterControl(LayoutGroup container, string name, string caption, MultiFilterTypes supportedFilterTypes, bool useLongDate = false, bool addSpecialDateButton = true,
        bool isRequired = false, bool storeValue = true,
        string captionForStoreValue = "", bool isNew = false, string helpText = "")
    {
        CheckControlExistence(name);

        var mf = new DateMultiFilterControl(supportedFilterTypes, useLongDate, addSpecialDateButton, false)
        {
            Name = name,
            IsRequired = isRequired,
            SkipValidationIfReadOnly = SkipReadOnlyControlsValidation,
        };

        var li = AddLayoutItem(container, caption, HorizontalAlignment.Left, LayoutItemLabelPosition.Left, isNew, helpText);

        CommonEventHandlers.AddIsRequiredBinding(mf, li);

        li.Content = mf;

        AddInCollections(mf, caption, li, storeValue, captionForStoreValue, container);

        TabValidationHelper.RegisterControl(mf);

        return mf;
    }

    public MemoEditControl AddMemoControl(string name, string caption, short length = 255, bool isRequired = false,
        bool storeValue = false, HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, string captionForStoreValue = "", bool isNew = false, string helpText = "")
    {
        return AddMemoControl(null, name, caption, length, isRequired, storeValue, horizontalAlignment, captionForStoreValue, isNew, helpText);
    }
    /// <summary>
    /// Memo values read through the indexer as EditValue; the caption doubles as the drop-down
    /// editor's caption, and memos are not in the supported list.
    /// </summary>
    public MemoEditControl AddMemoControl(LayoutGroup container, string name, string caption, short length = 255, bool isRequired = false,
        bool storeValue = false, HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, string captionForStoreValue = "", bool isNew = false, string helpText = "")
    {
        CheckControlExistence(name);

        var li = AddLayoutItem(container, caption, HorizontalAlignment.Left, LayoutItemLabelPosition.Left, isNew, helpText);

        MemoEditControl memo = new MemoEditControl
        {
            Name = name.ToUpper(),
            IsRequired = isRequired,
            MaxLength = length,
            Owner = this,
            DropDownCaption = caption,
            MinWidth = 32,
            SkipValidationIfReadOnly = SkipReadOnlyControlsValidation,
        };

        CommonEventHandlers.AddIsRequiredBinding(memo, li);

        if (horizontalAlignment != HorizontalAlignment.Stretch)
            memo.Width = SizeCalculator.WidthForString(length);

        li.Content = memo;

        AddInCollections(memo, caption, li, storeValue, captionForStoreValue, container);

        TabValidationHelper.RegisterControl(memo);

        return memo;
    }

    public ComboBoxEditExt AddComboBoxControl(string name, string caption, short length, IEnumerable<string> itemsSource, bool isRequired = false, bool storeValue = false,
        HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, string captionForStoreValue = "", bool isNew = false, string helpText="")
    {
        return AddComboBoxControl(null, name, caption, length, itemsSource, isRequired, storeValue, horizontalAlignment, captionForStoreValue, isNew, helpText);
    }
    /// <summary>
    /// Free-text combo over a string list; storage and the indexer use its Text, not a selected
    /// index.
    /// </summary>
    public ComboBoxEditExt AddComboBoxControl(LayoutGroup container, string name, string caption, short length, IEnumerable<string> itemsSource, bool isRequired = false, bool storeValue = false,
        HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, string captionForStoreValue = "", bool isNew = false, string helpText = "")
    {
        CheckControlExistence(name);

        var li = AddLayoutItem(container, caption, HorizontalAlignment.Left, LayoutItemLabelPosition.Left, isNew, helpText);

        ComboBoxEditExt cb = new ComboBoxEditExt
        {
            Name = name.ToUpper(),
            IsRequired = isRequired,
            MaxLength = length,
            MinWidth = 5,
            Text = "",
            ItemsSource = itemsSource,
            SkipValidationIfReadOnly = SkipReadOnlyControlsValidation,
        };

        CommonEventHandlers.AddIsRequiredBinding(cb, li);
        if (horizontalAlignment != HorizontalAlignment.Stretch)
            cb.Width = SizeCalculator.WidthForString(length);

        li.Content = cb;
        AddInCollections(cb, caption, li, storeValue, captionForStoreValue, container);

        TabValidationHelper.RegisterControl(cb);

        return cb;
    }

    /// <summary>
    /// The display/value member variant still stores and reads Text, i.e. the displayed string, not
    /// the value member.
    /// </summary>
    public ComboBoxEditExt AddComboBoxControl(LayoutGroup container, string name, string caption, short length, System.Collections.IList itemsSource, string displayMember, string valueMember, bool isRequired = false, bool storeValue = false,
        HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, string captionForStoreValue = "",
        LayoutItemLabelPosition labelPosition = LayoutItemLabelPosition.Left, bool isNew = false, string helpText = "")
    {
        CheckControlExistence(name);

        var li = AddLayoutItem(container, caption, HorizontalAlignment.Left, labelPosition, isNew, helpText);

        ComboBoxEditExt cb = new ComboBoxEditExt
        {
            Name = name.ToUpper(),
            IsRequired = isRequired,
            MaxLength = length,
            MinWidth = 5,
            Text = "",
            ItemsSource = itemsSource,
            DisplayMember = displayMember,
            ValueMember = valueMember,
            SkipValidationIfReadOnly = SkipReadOnlyControlsValidation,
        };

        CommonEventHandlers.AddIsRequiredBinding(cb, li);
        if (horizontalAlignment != HorizontalAlignment.Stretch)
            cb.Width = SizeCalculator.WidthForString(length);

        li.Content = cb;
        AddInCollections(cb, caption, li, storeValue, captionForStoreValue, container);

        TabValidationHelper.RegisterControl(cb);

        return cb;
    }

    /// <summary>
    /// Requires a window Name because stored values are keyed by it. Adds three right-aligned
    /// buttons (store toggle, field selection, clear), then the options menu when templates are
    /// allowed. Their state is filled in later by LoadValues.
    /// </summary>
    public void AddStoreValuesButton(LayoutGroup container)
    {
        if (string.IsNullOrWhiteSpace(Name))
            throw new InvalidOperationException("Dialog name is empty");

        LayoutItemWithRequired li;
        DXImage img;
        StackPanel sp;
        System.Windows.Media.ImageSource imgSource;

        li = AddLayoutItem(container, "");
        li.HorizontalAlignment = HorizontalAlignment.Right;

        _storeValuesButton = new ToggleButton { UseLayoutRounding = true, IsTabStop = false };
        li.Content = _storeValuesButton;
        _storeValuesButton.ToolTip = Common.Resources.SaveValuesTooltip;
        _storeValuesButton.Click += new SafeEventHandler<RoutedEventArgs>(StoreValuesButton_Click).Handler;

        imgSource = ImageService.GetImage("save_16.svg");
        img = new DXImage { Source = imgSource, Width = 16, Height = 16 };
        sp = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(-7, 0, -7, 0) };
        sp.Children.Add(img);
        _storeValuesButton.Content = sp;

        li = AddLayoutItem(container, "");
        li.HorizontalAlignment = HorizontalAlignment.Right;

        _selectFieldsToSaveButton = new Button { UseLayoutRounding = true, IsTabStop = false };
        li.Content = _selectFieldsToSaveButton;
        _selectFieldsToSaveButton.ToolTip = Common.Resources.SelectFieldsToSave;
        _selectFieldsToSaveButton.Click += new SafeEventHandler<RoutedEventArgs>(SelectFieldsToSaveButton_Click).Handler;

        imgSource = ImageService.GetImage("list_check_16.svg");
        img = new DXImage { Source = imgSource, Width = 16, Height = 16 };
        sp = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(-7, 0, -7, 0) };
        sp.Children.Add(img);
        _selectFieldsToSaveButton.Content = sp;

        li = AddLayoutItem(container, "");
        li.HorizontalAlignment = HorizontalAlignment.Right;

        _clearValuesButton = new Button { UseLayoutRounding = true, IsTabStop = false };
        li.Content = _clearValuesButton;
        _clearValuesButton.ToolTip = Common.Resources.ClearValuesTooltip;
        _clearValuesButton.Click += new SafeEventHandler<RoutedEventArgs>(ClearValuesButton_Click).Handler;

        imgSource = ImageService.GetImage("eraser_16.svg");
        img = new DXImage { Source = imgSource, Width = 16, Height = 16 };
        sp = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(-7, 0, -7, 0) };
        sp.Children.Add(img);
        _clearValuesButton.Content = sp;

        AddOptionsButtonIfNeeded();
    }

    /// <summary>
    /// Builds the Save as / Edit / Load entries, registers them with _barManager and loads this
    /// dialog's templates; the Edit and Load links start hidden until InnerRefreshOptionsPopupMenu
    /// finds templates.
    /// </summary>
    private void AddOptionsButtonIfNeeded()
    {
        if (AllowParameterTemplates)
        {
            #region Options button

            InitializeOptionsPopupMenu();
            #endregion

            #region Create menu items
            _barButtonSaveAs = new BarButtonItem
            {
                Content = Common.Resources.SaveAs,
                Glyph = ImageService.GetImage("save_as_16"),
            };
            _barButtonSaveAs.ItemClick += new SafeEventHandler<ItemClickEventArgs>(BarButtonSaveAs_ItemClick).Handler;
            _barManager.Items.Add(_barButtonSaveAs);

            _barButtonManageTemplates = new BarButtonItem
            {
                Content = Common.Resources.Edit,
            };
            _barButtonManageTemplates.ItemClick += new SafeEventHandler<ItemClickEventArgs>(BarButtonEditDeleteTemplates_ItemClick).Handler;
            _barManager.Items.Add(_barButtonManageTemplates);

            _barSubItemAvailableTemplates = new BarSubItem
            {
                Content = Common.Resources.Download
            };
            _barManager.Items.Add(_barSubItemAvailableTemplates);
            _availableTemplates = new List<BarButtonItem>();

            _dialogValueTemplates = Settings.DialogService.GetTemplates(Name, true);
            #endregion

            #region Inserting menu items
            _optionsPopupMenu.ItemLinks.Add(_barButtonSaveAs.CreateLink());
            _barButtonManageTemplatesItemLink = _barButtonManageTemplates.CreateLink();
            _optionsPopupMenu.ItemLinks.Add(_barButtonManageTemplatesItemLink);
            _barSubItemAvailableTemplatesItemLink = _barSubItemAvailableTemplates.CreateLink();
            _optionsPopupMenu.ItemLinks.Add(_barSubItemAvailableTemplatesItemLink);

            #endregion
            InnerRefreshOptionsPopupMenu();
        }
    }

    /// <summary>
    /// Places the options button next to the store buttons via ButtonsContainer; when there is no
    /// store button that returns null and AddLayoutItem puts it in the root layout.
    /// </summary>
    protected void InitializeOptionsPopupMenu()
    {
        _optionsPopupMenu = new DevExpress.Xpf.Bars.PopupMenu();

        var buttonsContainer = ButtonsContainer();
        var li = AddLayoutItem(buttonsContainer, "");
        li.HorizontalAlignment = HorizontalAlignment.Right;
        _optionsButton = new Button
        {
            UseLayoutRounding = true,
            IsTabStop = false,
            ToolTip = Common.Resources.Options + HotKeysSE.Ctrl_O.CaptionWithBrackets
        };
        _optionsButton.Click += new SafeEventHandler<RoutedEventArgs>(OptionsButton_Click).Handler;
        li.Content = _optionsButton;
        DXImage img = new DXImage { Source = ImageService.GetImage("options_16.svg"), Width = 16, Height = 16 };
        StackPanel sp = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(-7, 0, -7, 0) };
        sp.Children.Add(img);
        _optionsButton.Content = sp;
    }

    /// <summary>
    /// Skipped when templates are off, because the menu links InnerRefreshOptionsPopupMenu touches
    /// only exist then.
    /// </summary>
    private protected virtual void RefreshOptionsPopupMenu()
    {
        if (AllowParameterTemplates)
            InnerRefreshOptionsPopupMenu();
    }

    /// <summary>
    /// Rebuilds the Load submenu from _dialogValueTemplates, reusing buttons by position. With
    /// three existing buttons and two templates, the first two are relabelled and retagged with the
    /// template ids and the third keeps a null Tag and gets no link; a fourth template creates a
    /// fourth button and wires its click once.
    /// </summary>
    private void InnerRefreshOptionsPopupMenu()
    {
        _barButtonManageTemplatesItemLink.IsVisible = false;
        _barSubItemAvailableTemplatesItemLink.IsVisible = false;
        if (_dialogValueTemplates.Count != 0)
        {
            _barButtonManageTemplatesItemLink.IsVisible = true;
            _barSubItemAvailableTemplatesItemLink.IsVisible = true;

            _barSubItemAvailableTemplates.ItemLinks.Clear();
            foreach (var templateButton in _availableTemplates)
                templateButton.Tag = null;
            int i = 0;
            foreach (var template in _dialogValueTemplates)
            {
                if (i < _availableTemplates.Count)
                {
                    _availableTemplates[i].Content = template.Caption;
                    _availableTemplates[i].Tag = template.Id;
                }
                else
                {
                    BarButtonItem templateButton = new BarButtonItem { Content = template.Caption, Tag = template.Id };
                    templateButton.ItemClick += new SafeEventHandler<ItemClickEventArgs>(ApplyTemplate_ItemClick).Handler;
                    _availableTemplates.Add(templateButton);
                }
                _barSubItemAvailableTemplates.ItemLinks.Add(_availableTemplates[i].CreateLink());
                i++;
            }
        }
    }

    /// <summary>
    /// The clicked button's Tag is the template id. Defaults are captured first so Clear can undo
    /// the template, the values are copied into the descriptors, and every one is pushed into its
    /// control regardless of store flags. In None mode the Title also names the template.
    /// </summary>
    private void ApplyTemplate_ItemClick(object sender, ItemClickEventArgs e)
    {
        var values = _dialogValueTemplates.FirstOrDefault(el => el.Id == (int)e.Item.Tag);

        if (values?.Values != null)
        {
            OnStoreDefaultValues();
            InnerLoadValues(values.Values);
            InnerOnLoadActualValues(true);
            if(Mode == DialogWindowMode.None)
                Title = string.Format(Common.Resources.CaptionWithHotKey, Caption, values.Caption);
        }
    }
    /// <summary>
    /// Collects every stored value without flags and asks for a name in a nested one-field dialog.
    /// A template with the same caption is overwritten, otherwise a new one is added, and the id
    /// returned by StoreTemplate is written back.
    /// </summary>
    private void BarButtonSaveAs_ItemClick(object sender, ItemClickEventArgs e)
    {
        var values = GetValuesToStore(false);

        DialogWindow dw = new(null) { Title = Common.Resources.SaveAs, Mode = DialogWindowMode.NewMode };
        dw.AddStringControl("Caption", Common.Resources.Name, 100, true);
        if (dw.ShowDialog() == true)
        {
            var template = new DialogValuesTemplate {
                Caption = dw["Caption"].ToString(), Values = values };
            var existingTemplate = _dialogValueTemplates.FirstOrDefault(el=>el.Caption == template.Caption);
            if (existingTemplate != null)
            {
                template.Id = existingTemplate.Id;
                existingTemplate.Values = template.Values;
            }
            else
            {
                _dialogValueTemplates.Add(template);
            }
            template.Id = Settings.DialogService.StoreTemplate(Name, template);

            RefreshOptionsPopupMenu();
        }
    }
    /// <summary>
    /// The grid edits _dialogValueTemplates directly, so clones are taken first. On OK each
    /// original either takes the edited caption or, if the row was deleted, is sent with null
    /// Values to UpdateTemplates; on Cancel the clones replace the edited list.
    /// </summary>
    private void BarButtonEditDeleteTemplates_ItemClick(object sender, ItemClickEventArgs e)
    {
        DialogWindow dw = new(null) { Title = Common.Resources.DialogValuesGroups };
        var grid = dw.AddGridControl("DialogValuesGroups");
        grid.ButtonAdd.IsVisible = false;
        grid.ButtonDuplicate.IsVisible = false;
        grid.AllowDelete = true;
        grid.AllowAdd = false;
        grid.AllowDrop = false;
        grid.AllowDuplicate = false;
        grid.AllowEdit = true;
        grid.ItemsSource = _dialogValueTemplates;

        List<DialogValuesTemplate> initialTemplates = new();
        foreach (var template in _dialogValueTemplates)
        {
            initialTemplates.Add(template.Clone() as DialogValuesTemplate);
        }

        var colCaption = grid.AddStringColumn("Caption", Common.Resources.Name, 50, true);
        colCaption.AllowMoving = DefaultBoolean.False;
        colCaption.FieldName = "Caption";
        colCaption.AllowEditing = DefaultBoolean.True;
        colCaption.ShowInColumnChooser = false;

        if (dw.ShowDialog() == true)
        {
            foreach (var oldTemplate in initialTemplates)
            {
                var newTemplate = _dialogValueTemplates.FirstOrDefault(el=>el.Id == oldTemplate.Id);
                if (newTemplate != null)
                {
                    oldTemplate.Caption = newTemplate.Caption;
                }
                else
                {
                    oldTemplate.Values = null;
                }
            }
            Settings.DialogService.UpdateTemplates(Name, initialTemplates);
            RefreshOptionsPopupMenu();
        }
        else
        {
            _dialogValueTemplates = initialTemplates;
        }
    }

    private void OptionsButton_Click(object sender, RoutedEventArgs e)
    {
        OptionsButtonClick();
    }

    /// <summary>
    /// Opens the popup under the options button; errors are routed to Settings.ErrorHandler instead
    /// of escaping the click or key handler.
    /// </summary>
    private void OptionsButtonClick()
    {
        try
        {
            _optionsPopupMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            _optionsPopupMenu.PlacementTarget = _optionsButton;
            _optionsPopupMenu.IsOpen = true;
        }
        catch (Exception ex)
        {
            Settings.ErrorHandler(ex, true);
        }
    }

    /// <summary>
    /// Requires a window Name. The button is named "SpecialDate_" plus the date control's name and
    /// registered in Controls, which is how ShowSpecialDates finds it from Alt+D. There is no
    /// existence check, so a second button for the same date control fails on Controls.Add inside
    /// AddInCollections and goes to Settings.ErrorHandler.
    /// </summary>
    public void AddSpecialDateButton(LayoutGroup container, DateEditControl dateControl, DateEditControl periodEndControl = null)
    {
        if (string.IsNullOrWhiteSpace(Name))
            throw new InvalidOperationException("Dialog name is empty");

        LayoutItemWithRequired li = AddLayoutItem(container, "");
        li.HorizontalContentAlignment = HorizontalAlignment.Left;
        li.Margin = new Thickness(15, 0, 0, 0);

        SpecialDateButton _specialDateButton = new SpecialDateButton
        {
            Name = "SpecialDate_" + dateControl.Name,
            DateControl = dateControl,
            DatePeriodEndControl = periodEndControl,
            ToolTip = Common.Resources.Dates + " (Alt+D)",
        };
        dateControl.ToolTip = Common.Resources.SpecialDateHotKeyMsg;
        if (periodEndControl != null)
        {
            periodEndControl.ToolTip = Common.Resources.SpecialDateHotKeyMsg;
        }

        _specialDateButton.IsTabStop = false;

        li.Content = _specialDateButton;

        AddInCollections(_specialDateButton, "", li, false, null, container);
    }
    #endregion

    #endregion

    #region Добавление контейнеров
    /// <summary>
    /// Returns the new group for use as a container; the header is applied only when non-blank and
    /// the group goes into the root layout when parent is null.
    /// </summary>
    public LayoutGroupExt AddHorizontalLayoutGroup(LayoutGroup parent = null, LayoutGroupView viewType = LayoutGroupView.Group, string header = "", double itemSpace = 4)
    {
        LayoutGroupExt lg = new LayoutGroupExt
        {
            View = viewType,
            Orientation = Orientation.Horizontal,
            ItemSpace = itemSpace,
        };

        if (!string.IsNullOrWhiteSpace(header)) lg.Header = header;

        if (parent == null)
            _layoutControl.Children.Add(lg);
        else
            parent.Children.Add(lg);

        return lg;
    }
    /// <summary>
    /// Vertical counterpart of AddHorizontalLayoutGroup, without an item-spacing setting.
    /// </summary>
    public LayoutGroupExt AddVerticalLayoutGroup(LayoutGroup container = null, LayoutGroupView view = LayoutGroupView.Group, string header = "")
    {
        LayoutGroupExt lg = new LayoutGroupExt
        {
            View = view,
            Orientation = Orientation.Vertical,
        };

        if (!string.IsNullOrWhiteSpace(header)) lg.Header = header;

        if (container == null)
            _layoutControl.Children.Add(lg);
        else
            container.Children.Add(lg);

        return lg;
    }
    #endregion

    #region Доступ к элементам управления
    /// <summary>
    /// Looks the name up upper-cased and returns null when it is missing.
    /// </summary>
    public Control GetUIElement(string name)
    {
        if (Controls.ContainsKey(name.ToUpper()))
            return Controls[name.ToUpper()].Control;
        else
            return null;
    }
    /// <summary>
    /// Drops the registrations only; the control and its layout item stay on screen.
    /// </summary>
    protected void RemoveUIElement(string name)
    {
        name = name.ToUpper();

        Controls.Remove(name);
        StoredValues.Remove(name);
    }
    protected internal bool HasControls()
    {
        return Controls.Count > 0;
    }
    /// <summary>
    /// Guards every Add method that takes a name; the comparison is against the upper-cased form.
    /// </summary>
    protected internal void CheckControlExistence(string name)
    {
        if (Controls.ContainsKey(name.ToUpper()))
            throw new InvalidOperationException(
                string.Format("Control \"{0}\" already exists.", name)
            );
    }
    #endregion

    #region TabControls
    /// <summary>
    /// Returns the tab control; tab pages are then added with AddTabedGroup or AddTabItem.
    /// </summary>
    public DXTabControl AddTabControl(LayoutGroup container = null)
    {
        var tc = new DXTabControl();

        if (container == null)
            _layoutControl.Children.Add(tc);
        else
            container.Children.Add(tc);

        return tc;
    }
    /// <summary>
    /// Adds a tab page and returns its inner LayoutControl to use as a container. A new tab item
    /// has no name, so one is built from the header through Settings.ConvertCaptionToControlName;
    /// the tab is tracked for recording, and Enter on its header moves focus into the page.
    /// </summary>
    public LayoutGroup AddTabedGroup(DXTabControl tc, string header)
    {
        var dti = new DXTabItem();

        tc.Items.Add(dti);

        dti.Header = header;

        if (string.IsNullOrWhiteSpace(dti.Name))
        {
            string nameControl = Settings.ConvertCaptionToControlName("Tab", header);

            dti.Name = nameControl;
        }

        dti.HeaderTemplate = (DataTemplate)Settings.GenericResources["TabHeaderDialog"];

        dti.PreviewKeyDown += new SafeEventHandler<KeyEventArgs>(OnKeyDownEnterMoveNextTabItem).Handler;

        LayoutControl lc = new LayoutControl
        {
            Margin = (Settings.IsWin11Theme ? new Thickness(-8, -8, -8, -8) : new Thickness(-15, -15, -15, -15)),
            Orientation = Orientation.Vertical
        };
        lc.Name = dti.Name;

        dti.Content = lc;
        _tabControls.Add(dti);

        return lc;
    }
    /// <summary>
    /// Unlike AddTabedGroup, returns the tab item itself, gives it no name and does not track it;
    /// the page's LayoutControl is reached through its Content.
    /// </summary>
    public DXTabItem AddTabItem(DXTabControl tc, string header)
    {
        var dti = new DXTabItem();

        tc.Items.Add(dti);

        dti.Header = header;

        dti.HeaderTemplate = (DataTemplate)Settings.GenericResources["TabHeaderDialog"];

        dti.PreviewKeyDown += new SafeEventHandler<KeyEventArgs>(OnKeyDownEnterMoveNextTabItem).Handler;

        LayoutControl lc = new LayoutControl
        {
            Margin = (Settings.IsWin11Theme ? new Thickness(-8, -8, -8, -8) : new Thickness(-15, -15, -15, -15)),
            Orientation = Orientation.Vertical
        };

        dti.Content = lc;

        return (dti);
    }

    /// <summary>
    /// Keeps the destination's MinWidth equal to the source's ActualWidth, so two groups line up at
    /// the wider of the two.
    /// </summary>
    public static void BindWidth(LayoutGroup lgDestination, LayoutGroup lgSource)
    {
        Binding bindingWidth = new Binding("ActualWidth");
        bindingWidth.Source = lgSource;
        lgDestination.SetBinding(MinWidthProperty, bindingWidth);
    }
    public static void BindHeight(LayoutGroup lgDestination, LayoutGroup lgSource)
    {
        Binding bindingHeight = new Binding("ActualHeight");
        bindingHeight.Source = lgSource;
        lgDestination.SetBinding(MinHeightProperty, bindingHeight);
    }

    /// <summary>
    /// Enter with no modifiers while focus is on the tab header rather than inside its page moves
    /// focus to the next element; a LayoutControl content satisfies the LayoutGroup cast.
    /// </summary>
    public void OnKeyDownEnterMoveNextTabItem(object sender, KeyEventArgs e)
    {
        if (e.Key == Key.Enter && Keyboard.Modifiers == ModifierKeys.None)
        {
            DXTabItem tabItem = (DXTabItem)sender;
            if (!((LayoutGroup)tabItem.Content).IsKeyboardFocusWithin)
            {
                tabItem.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                e.Handled = true;
            }
        }
    }
    #endregion

    #region Индексатор
    /// <summary>
    /// Reading an unknown name yields null, while writing one throws InvalidOperationException.
    /// </summary>
    public object this[string name]
    {
        get { return Value(name); }
        set { Set_Value(name, value); }
    }
    #endregion

    /// <summary>
    /// Produces the description used for recording: tracked tabs first with no value, then each
    /// registered control, and for grids one entry per column carrying the grid's name as parent.
    /// Values are skipped when withoutValues is true; a failure reading one is recorded as null.
    /// </summary>
    public List<CallsRecordingHelper.ControlInfo> GetControlsInfoForRecord(bool withoutValues = false)
    {
        var list = new List<CallsRecordingHelper.ControlInfo>();
        foreach (var tabItem in _tabControls)
        {
            list.Add(new CallsRecordingHelper.ControlInfo(
                tabItem.Name,
                tabItem.GetType().Name,
                value: null));
        }

        foreach (var control in Controls.Values)
        {
            object controlValue = null;
            if (!withoutValues)
            {
                try
                {
                    controlValue = this.Value(control.Name);
                    // For a grid the indexer returns the control itself, so its ItemsSource is
                    // recorded instead.
                    if (control.Control.GetType().Name == nameof(DocumentGridControl))
                        controlValue = ((DocumentGridControl)controlValue).ItemsSource;
                }
                catch
                {
                    controlValue = null;
                }
            }
            list.Add(new CallsRecordingHelper.ControlInfo(
                    control.Control.Name,
                    control.Control.GetType().Name,
                    control.Caption,
                    null,
                    ControlsHelper.IsControlReadonly(control.Control),
                    controlValue
                ));
            if (control.Control.GetType().Name == nameof(DocumentGridControl))
            {
                foreach (GridColumn grControl in ((DocumentGridControl)control.Control).Grid.Columns)
                {
                    list.Add(new CallsRecordingHelper.ControlInfo(
                    grControl.Name,
                    grControl.GetType().Name,
                    Convert.ToString(grControl.Header),
                    control.Control.Name,
                    grControl.ReadOnly || grControl.AllowEditing == DefaultBoolean.False,
                    null
                ));
                }
            }
        }
        return list;
    }

    #region Методы работы с контролами
    /// <summary>
    /// Returns each type's native value: bool? for check boxes and radios, DateOnly? for dates,
    /// DateTime? for month/year, EditValue for numeric and memo editors, an int index for
    /// ComboBoxExt, and the DocumentGridControl itself for grids. The first matching branch wins;
    /// unmatched or unknown names give null.
    /// </summary>
    private object Value(string name)
    {
        if (Controls.TryGetValue(name.ToUpper(), out ControlDescriptor cd))
        {
            Control c = cd.Control;
            if (c is DropDownControl dd)
                return dd.Code;
            else if (c is MultiSelectDropDownControl msdd)
                return msdd.SelectedString;
            else if (c is CheckEditExt cb)
                return cb.IsChecked;
            else if (c is RadioButtonExt rb)
                return rb.IsChecked;
            else if (c is DateEditControl d)
                return d.EditValue;
            else if (c is TimeEditControl time)
                return time.EditValue;
            else if (c is PopupCalcEditExt popupCalcEdit)
                return popupCalcEdit.EditValue;
            else if (c is PasswordBoxEditExt pw)
                return pw.Text;
            else if (c is ButtonEditExt bed)
                return bed.Text;
            else if (c is TextEditExt te)
                return te.Text;
            else if (c is SpinEditExt see)
                return see.Value;
            else if (c is ComboBoxExt cbe)
                return cbe.SelectedIndex;
            else if (c is DropDownCommentControl cw)
                return cw.Text;
            else if (c is MonthYearControl myc)
                return myc.EditValue;
            else if (c is ComboBoxEditExt cbee)
                return cbee.Text;
            else if (c is MemoEditControl moc)
                return moc.EditValue;
            else if (c is DocumentGridControl dgc)
                return dgc;
            else
                return null;
        }
        else
            return null;
    }
    /// <summary>
    /// Casts the value to the type each branch expects, so a wrong type throws
    /// InvalidCastException: this["AMOUNT"] = 5 fails for a numeric editor because a boxed int does
    /// not unbox to decimal. A null for a two-state check box or a radio button throws when unboxed
    /// to bool, and types with no branch, such as buttons or grids, are ignored.
    /// </summary>
    private void Set_Value(string name, object value)
    {
        if (Controls.TryGetValue(name.ToUpper(), out ControlDescriptor cd))
        {
            Control c = cd.Control;

            if (c is DropDownControl dd)
                dd.Code = (string)value;
            else if (c is MultiSelectDropDownControl msdd)
                msdd.SelectedString = (string)value;
            else if (c is CheckEditExt cb)
                cb.IsChecked = cb.IsThreeState ? ((bool?)value) : new bool?((bool)value);
            else if (c is RadioButtonExt rb)
                rb.IsChecked = new bool?((bool)value);
            else if (c is DateEditControl d)
                d.EditValue = (DateOnly?)value;
            else if (c is TimeEditControl time)
                time.EditValue = (string)value;
            else if (c is PopupCalcEditExt popupCalcEdit)
                popupCalcEdit.Value = (decimal)value;
            else if (c is PasswordBoxEditExt pw)
                pw.Text = (string)value;
            else if (c is ButtonEditExt bed)
                bed.Text = (string)value;
            else if (c is TextEditExt te)
                te.Text = (string)value;
            else if (c is SpinEditExt see)
                see.EditValue = (decimal)value;
            else if (c is ComboBoxExt cbe)
                cbe.SelectedIndex = (int)value;
            else if (c is DropDownCommentControl cw)
                cw.Text = (string)value;
            else if (c is ComboBoxEditExt cbee)
                cbee.Text = (string)value;
            else if (c is MonthYearControl myc)
                myc.EditValue = (DateTime?)value;
            else if (c is MemoEditControl moc)
                moc.EditValue = (string)value;
        }
        else
            throw new InvalidOperationException(
                string.Format("Control \"{0}\" absent.", name)
            );
    }
    /// <summary>
    /// Applies the flag to every registered control; types without a branch in SetControlReadonly
    /// are left as they are.
    /// </summary>
    protected void SetControlsReadonly(bool value)
    {
        foreach (var kvp in Controls)
            SetControlReadonly(kvp.Value.Control, value);
    }
    /// <summary>
    /// Covers text, button, drop-down, date, numeric, check, multi-select, comment, combo and memo
    /// editors; spin, time, month/year, password and radio controls are not handled here.
    /// </summary>
    protected virtual void SetControlReadonly(Control control, bool value)
    {
        if (control is TextEditExt te)
            te.IsReadOnly = value;
        else if (control is ButtonEditExt bed)
            bed.IsReadOnly = value;
        else if (control is DropDownControl dd)
            dd.IsReadOnly = value;
        else if (control is DateEditControl d)
            d.IsReadOnly = value;
        else if (control is PopupCalcEditExt popupCalcEdit)
            popupCalcEdit.IsReadOnly = value;
        else if (control is CheckEditExt cb)
            cb.IsReadOnly = value;
        else if (control is MultiSelectDropDownControl msdd)
            msdd.IsReadOnly = value;
        else if (control is DropDownCommentControl cw)
            cw.IsReadOnly = value;
        else if (control is ComboBoxEditExt cbe)
            cbe.IsReadOnly = value;
        else if (control is MemoEditControl memoControl)
            memoControl.IsReadOnly = value;
    }
    #endregion

    #region Checks
    private void OkButton_Click(object sender, RoutedEventArgs e)
    {
        OnValidationWindow(true);
    }
    private void NextButton_Click(object sender, RoutedEventArgs e)
    {
        OnValidationWindow(false);
    }
    private void StoreValuesButton_Click(object sender, RoutedEventArgs e)
    {
        StoreValuesButtonClick();
    }
    private void ClearValuesButton_Click(object sender, RoutedEventArgs e)
    {
        ClearValuesButtonClick();
    }
    /// <summary>
    /// Enables field selection to match the toggle and saves only the store flag at once; the
    /// values themselves are written when the dialog is accepted.
    /// </summary>
    private void StoreValuesButtonClick()
    {
        try
        {
            _selectFieldsToSaveButton.IsEnabled = _storeValuesButton.IsChecked.Value;

            Settings.DialogService.StoreValues(Name, new DialogValues {StoreValues = _storeValuesButton.IsChecked.Value});
        }
        catch (Exception ex)
        {
            Settings.ErrorHandler(ex, true);
        }
    }
    /// <summary>
    /// Restores every stored control to the defaults captured before loading; nothing is persisted.
    /// </summary>
    private void ClearValuesButtonClick()
    {
        try
        {
            OnLoadDefaultValues();
        }
        catch (Exception ex)
        {
            Settings.ErrorHandler(ex, true);
        }
    }
    /// <summary>
    /// Makes the first control the activation focus, registers its descriptor under control.Name
    /// and, for supported types, adds a stored-value entry captioned by captionForStoreValue or the
    /// layout item's label. Exceptions, such as a duplicate key, go to Settings.ErrorHandler
    /// instead of reaching the caller.
    /// </summary>
    protected virtual void AddInCollections(Control control, string caption, LayoutItemWithRequired li, bool storeValue, string captionForStoreValue, LayoutGroup container = null)
    {
        try
        {
            if (SetFocusOnActivation == null)
                SetFocusOnActivation = control;
            ControlDescriptor cd = new ControlDescriptor
            {
                Control = control,
                Caption = caption,
                LayoutItem = li,
                Name = control.Name
            };
            Controls.Add(control.Name, cd);
            if (StoreValueDescriptor.Supported(control))
            {
                // li must be non-null here; every supported type is added with a layout item.
                captionForStoreValue = string.IsNullOrWhiteSpace(captionForStoreValue) ? li.Label.ToString() : captionForStoreValue;
                StoredValues.Add(control.Name, captionForStoreValue, storeValue);
            }
        }
        catch (Exception ex)
        {
            Settings.ErrorHandler(ex, true);
        }
    }
    /// <summary>
    /// Validates each registered control and stops at the first failure, whose name suggests it
    /// also receives focus; an ArgumentOutOfRangeException from one control is ignored. Then the
    /// dialog-level check runs. Success stores values and registry settings before setting
    /// DialogResult, which WPF allows only for a window shown with ShowDialog, or before raising
    /// NextPressed.
    /// </summary>
    protected virtual void OnValidationWindow(bool okPressed, bool showValidationError = false)
    {
        foreach (ControlDescriptor cd in Controls.Values)
        {
            try
            {
                if (!ControlsHelper.DoValidateAndSetFocus(cd.Control, out string inn, false, showValidationError))
                    return;
            }
            catch (ArgumentOutOfRangeException) { }
        }
        DialogWindowValidationArgs args = new DialogWindowValidationArgs();

        DialogValidation(args);

        if (args.isValid)
        {
            StoreValues();
            StoreSettings();
            if (okPressed)
                DialogResult = true;
            else
                NextPressed?.Invoke(this, new EventArgs());
        }
        else
        {
            // A failed check with no ErrorContent shows no message, only the optional focus
            // change.
            if (!string.IsNullOrEmpty(args.ErrorContent))
            {
                MessageBox.Show(args.ErrorContent, Common.Resources.ErrorWord, MessageBoxButton.OK, MessageBoxImage.Error);
            }
            if (args.SetFocusWhenInvalidSave != null)
            {
                ControlsHelper.SetFocus(args.SetFocusWhenInvalidSave);
            }
        }
    }
    /// <summary>
    /// Subclasses can override to validate in code; the base raises WindowValidation and leaves the
    /// verdict to its handlers.
    /// </summary>
    protected virtual void DialogValidation(DialogWindowValidationArgs args)
    {
        WindowValidation?.Invoke(this, args);
    }
    #endregion

    #region Сохранение/загрузка настроек окна
    /// <summary>
    /// Runs on Loaded and only when there is a store button. Defaults are captured from the
    /// controls before anything is loaded, so Clear returns to the code-defined state. Stored
    /// values replace them only when the saved toggle was on and a values dictionary exists.
    /// </summary>
    protected void LoadValues()
    {
        if (!AllowStoreValues)
            return;

        var settings = Settings.DialogService.GetValues(Name);

        bool isChecked = settings.StoreValues;
        Dictionary<string, string> valuesToLoad = settings.Values;

        _storeValuesButton.IsChecked = isChecked;
        _selectFieldsToSaveButton.IsEnabled = isChecked;

        OnStoreDefaultValues();

        // Non-short-circuit &, but both conditions must still hold before values are applied.
        if (valuesToLoad != null & isChecked)
        {
            InnerLoadValues(valuesToLoad);

            OnLoadActualValues();
        }
    }

    /// <summary>
    /// Copies stored strings into the descriptors without touching controls, except for the
    /// extended view of a DataViewParametersDialogWindow, which is applied at once if flagged. Each
    /// ActualValue is reset to its default and then overridden. A flag entry "1" sets
    /// ActualStoreFlag, any other text clears it, and a missing flag entry leaves the current flag
    /// as it was.
    /// </summary>
    private void InnerLoadValues(Dictionary<string,string> valuesToLoad)
    {
        if (this is DataViewParametersDialogWindow dw && dw.ExtendedView != null)
        {
            var itemvd = StoredValues.GetItem(((FrameworkElement)dw.ExtendedView).Name);
            if (itemvd != null)
            {
                itemvd.ActualValue = itemvd.DefaultValue;
                if (valuesToLoad.TryGetValue(_storeFlag + itemvd.Name, out string dataViewControlValue))
                {
                    itemvd.ActualStoreFlag = Convert.ToString(dataViewControlValue) == "1";
                }
                if (valuesToLoad.TryGetValue(itemvd.Name, out dataViewControlValue))
                {
                    itemvd.ActualValue = dataViewControlValue;
                }
                if (itemvd.ActualStoreFlag)
                {
                    StoreValueDescriptor.SetValue(dw.ExtendedView, itemvd.ActualValue);
                }
            }
        }

        foreach (StoreValueDescriptor item in StoredValues)
        {
            string name = item.Name;
            item.ActualValue = item.DefaultValue;
            if (valuesToLoad.TryGetValue(_storeFlag + name, out string controlValue))
            {
                item.ActualStoreFlag = Convert.ToString(controlValue) == "1";
            }
            
            if (valuesToLoad.TryGetValue(name, out controlValue))
            {
                item.ActualValue = controlValue;
            }
        }
    }
    /// <summary>
    /// GetValuesToStore runs outside the try, so its exceptions reach the caller; only the service
    /// call is guarded.
    /// </summary>
    private void StoreValues()
    {
        if (!AllowStoreValues)
            return;

        var values = GetValuesToStore(true);

        try
        {
            Settings.DialogService.StoreValues(Name, new DialogValues { StoreValues = _storeValuesButton.IsChecked.Value, Values = values });
        }
        catch (Exception ex)
        {
            Settings.ErrorHandler(ex, true);
        }
    }

    /// <summary>
    /// Pushes loaded values into the controls; subclasses can override to apply them differently.
    /// </summary>
    public virtual void OnLoadActualValues()
    {
        InnerOnLoadActualValues(false);
    }

    /// <summary>
    /// Writes each descriptor's ActualValue into its control when its flag is set, or always when
    /// notCheckStoreFlag is true as for templates; descriptors without a registered supported
    /// control are skipped.
    /// </summary>
    private void InnerOnLoadActualValues(bool notCheckStoreFlag)
    {
        for (int i = 0; i <= StoredValues.Count - 1; i++)
        {
            StoreValueDescriptor item = StoredValues[i];
            if ((item.ActualStoreFlag || notCheckStoreFlag) && Controls.TryGetValue(item.Name, out ControlDescriptor c) && StoreValueDescriptor.Supported(c.Control))
            {
                var controlValue = item.ActualValue;
                StoreValueDescriptor.SetValue(c.Control, controlValue);
            }
        }
    }
    /// <summary>
    /// Refreshes ActualValue from the controls, then builds the dictionary. With checkStoreFlag, a
    /// flag entry is written only when it differs from the default flag, and a value only for
    /// flagged fields: default true and actual false gives just "StoreFlag_X":"0", while both false
    /// gives nothing. Without the check, every value is written and no flags.
    /// </summary>
    private Dictionary<string, string> GetValuesToStore(bool checkStoreFlag)
    {
        var values = new Dictionary<string, string>();

        OnStoreActualValues();

        foreach (StoreValueDescriptor item in StoredValues)
        {
            var name = item.Name;

            if (checkStoreFlag && item.DefaultStoreFlag != item.ActualStoreFlag)
                values.Add(_storeFlag + name, item.ActualStoreFlag ? "1" : "0");

            if (item.ActualStoreFlag || !checkStoreFlag)
                values.Add(name, item.ActualValue);
        }
        return values;
    }

    /// <summary>
    /// Writes each supported control's captured default back into it.
    /// </summary>
    public virtual void OnLoadDefaultValues()
    {
        foreach (StoreValueDescriptor item in StoredValues)
        {
            if (Controls.TryGetValue(item.Name, out ControlDescriptor c) && StoreValueDescriptor.Supported(c.Control))
            {
                StoreValueDescriptor.SetValue(c.Control, item.DefaultValue);
            }
        }
    }
    /// <summary>
    /// Snapshots every supported control's current value into ActualValue, which is what gets
    /// saved.
    /// </summary>
    public virtual void OnStoreActualValues()
    {
        for (int i = 0; i <= StoredValues.Count - 1; i++)
        {
            StoreValueDescriptor item = StoredValues[i];
            if (Controls.TryGetValue(item.Name, out ControlDescriptor c) && StoreValueDescriptor.Supported(c.Control))
            {
                item.ActualValue = StoreValueDescriptor.GetValue(c.Control);
            }
        }
    }
    /// <summary>
    /// Snapshots the current values as defaults; LoadValues and template loading call it before
    /// overwriting controls.
    /// </summary>
    public virtual void OnStoreDefaultValues()
    {
        for (int i = 0; i <= StoredValues.Count - 1; i++)
        {
            StoreValueDescriptor item = StoredValues[i];
            if (Controls.TryGetValue(item.Name, out ControlDescriptor c) && StoreValueDescriptor.Supported(c.Control))
            {
                item.DefaultValue = StoreValueDescriptor.GetValue(c.Control);
            }
        }
    }
    #endregion

    #region Events
    /// <summary>
    /// Activated fires on every return to the window, so the flag limits focusing and
    /// WindowActivated to the first time.
    /// </summary>
    private void DialogWindow_Activated(object sender, EventArgs e)
    {
        if (_firstActivation)
        {
            ControlsHelper.SetFocus(SetFocusOnActivation);
            WindowActivated?.Invoke(this);
            _firstActivation = false;
        }
    }

    /// <summary>
    /// Preview handling sees keys before the focused editor. Ctrl+F4 closes; Ctrl+Enter accepts, as
    /// Next in "with next" modes; Ctrl+S and Ctrl+D toggle and clear stored values only when a
    /// store button exists; F1 opens help for HelpId; Ctrl+O opens options; Alt+Shift+J exports the
    /// dialog to a temporary JSON file and copies its path, without marking the key handled.
    /// </summary>
    private void DialogWindow_PreviewKeyDown(object sender, KeyEventArgs e)
    {
        try
        {
            if (e.Key == Key.F4 && Keyboard.Modifiers == ModifierKeys.Control)
            {
                e.Handled = true;
                Close();
            }
            else if (e.Key == Key.Enter && Keyboard.Modifiers == ModifierKeys.Control)
            {
                e.Handled = true;
                // View mode has no visible OK button, so Ctrl+Enter closes with DialogResult true
                // without validation.
                if (Mode == DialogWindowMode.ViewMode)
                    DialogResult = true;
                else
                    OnValidationWindow(Mode != DialogWindowMode.NewModeWithNext && Mode != DialogWindowMode.CreateCopyModeWithNext);
            }
            else if (e.Key == Key.S && Keyboard.Modifiers == ModifierKeys.Control)
            {
                if (AllowStoreValues)
                {
                    _storeValuesButton.IsChecked = !_storeValuesButton.IsChecked;
                    StoreValuesButtonClick();

                    e.Handled = true;
                }
            }
            else if (e.Key == Key.D && Keyboard.Modifiers == ModifierKeys.Control)
            {
                if (AllowStoreValues)
                {
                    ClearValuesButtonClick();
                    e.Handled = true;
                }
            }
            else if (e.Key == Key.F1)
            {
                e.Handled = true;
                Settings.HostingEnvironment.ShowHelp(HelpId);
            }
            else if (HotKeys.WithModifier.Control_O.Matches(this, e))
            {
                if (_optionsButton != null)
                {
                    OptionsButtonClick();
                    e.Handled = true;
                }
            }
            else if (HotKeys.WithModifier.Alt_Shift_J.Matches(this, e))
            {
                string filename = Settings.GetTempFileName(".json");
                CallsRecordingHelper.ExportDialogWindow(this, filename);
                CommonEventHandlers.CopyUnicodeTextToClipboard(filename);
            }
        }
        catch (Exception ex)
        {
            Settings.ErrorHandler(ex, true);
        }
    }
    #endregion
    /// <summary>
    /// Creates the labelled item and returns it even when help text wraps it with a help icon in a
    /// horizontal group; in that case the group, not the item, is what sits in the container.
    /// </summary>
    protected LayoutItemWithRequired AddLayoutItem(LayoutGroup container, string caption, HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left,
        LayoutItemLabelPosition labelPosition = LayoutItemLabelPosition.Left, bool isNew = false, string helpText = "")
    {
        LayoutItemWithRequired lif = new LayoutItemWithRequired(isNew)
        {
            Label = caption,
            LabelPosition = labelPosition,
            HorizontalAlignment = horizontalAlignment
        };

        // Top labels use a separate resource template.
        if (labelPosition == LayoutItemLabelPosition.Top)
            lif.LabelTemplate = (DataTemplate)Settings.GenericResources["LayoutItemRequiredTop"];


        LayoutGroup lgWithHelp = null;
        if (!string.IsNullOrWhiteSpace(helpText))
        {
            lgWithHelp = new LayoutGroup()
            {
                Orientation = Orientation.Horizontal,
            };
            DXImage helpImage = new DXImage() {
                Margin = new Thickness(10, 0, 0, 0),
                Source = ImageService.GetImage("help_16.svg"),
                Width = 16,
                Height = 16,
                ToolTip = helpText
            };
            lgWithHelp.Children.Add(lif);
            lgWithHelp.Children.Add(helpImage);
        }

        if (container == null)
        {
            if (lgWithHelp == null)
                _layoutControl.Children.Add(lif);
            else
                _layoutControl.Children.Add(lgWithHelp);
        }
        else
        {
            if (lgWithHelp == null)
                container.Children.Add(lif);
            else
                container.Children.Add(lgWithHelp);
        }

        return lif;
    }

    private void WriteToStatusBarForCurrentRow(object sender, string msg)
    {
        _txtStatus.Text = msg;
    }
    public void WriteToStatusBar(string msg)
    {
        _txtStatus.Text = msg;
    }

    /// <summary>
    /// Escape in a grid closes the dialog as a cancel, bypassing validation.
    /// </summary>
    private void OnGridEscapePressed(object sender, EventArgs e)
    {
        DialogResult = false;
    }

    /// <summary>
    /// Class-level Alt+D handler. It finds the DialogWindow hosting the date editor and opens the
    /// dates menu of the first SpecialDateButton whose start or end date control has the same name;
    /// with no such button nothing happens.
    /// </summary>
    private static void ShowSpecialDates(object sender, ExecutedRoutedEventArgs e)
    {
        DateEditControl dc = sender as DateEditControl;
        if (dc == null)
            return;

        DialogWindow dw = Window.GetWindow(dc) as DialogWindow;
        if (dw == null)
            return;

        foreach (ControlDescriptor cd in dw.Controls.Values)
        {
            // The test is an exact type match, so a subclass of SpecialDateButton would not be
            // found.
            if (cd.Control.GetType() == typeof(SpecialDateButton))
            {
                SpecialDateButton sdb = (SpecialDateButton)cd.Control;
                
                if (sdb.DateControl.Name == dc.Name || (sdb.DatePeriodEndControl != null && sdb.DatePeriodEndControl.Name == dc.Name))
                {
                    sdb.ShowDatesMenu();
                    return;
                }
            }
        }
    }

    #region Dialog Settings
    /// <summary>
    /// Opens HKCU\&lt;Settings.RegistryKey&gt;\Dialog Windows\&lt;_registryKey&gt; read-only and
    /// hands it to the overridable hook; a missing key is skipped, and any exception, including one
    /// thrown by the hook, is swallowed.
    /// </summary>
    protected void RestoreSettings()
    {
        if (string.IsNullOrWhiteSpace(_registryKey))
            return;

        try
        {
            using (RegistryKey rk = Registry.CurrentUser.OpenSubKey($"{Settings.RegistryKey}\\{@"Dialog Windows"}\\{_registryKey}", false))
            {
                if (rk != null)
                {
                    RestoreSettings(rk);
                }
            }
        }
        catch (Exception)
        {
        }
    }
    /// <summary>
    /// Override to read saved layout or options from the already opened key.
    /// </summary>
    protected virtual void RestoreSettings(RegistryKey rk) { }

    /// <summary>
    /// Called after successful validation. CreateSubKey opens or creates the key for writing before
    /// calling the hook; errors are swallowed.
    /// </summary>
    protected void StoreSettings()
    {
        if (string.IsNullOrWhiteSpace(_registryKey))
            return;

        try
        {
            using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(Settings.RegistryKey + @"\Dialog Windows\" + _registryKey))
            {
                if (rk != null)
                {
                    StoreSettings(rk);
                }
            }
        }
        catch (Exception)
        {
        }
    }
    /// <summary>
    /// Override to write settings that RestoreSettings(RegistryKey) reads back.
    /// </summary>
    protected virtual void StoreSettings(RegistryKey rk) { }
    #endregion

    /// <summary>
    /// The selection window receives this dialog so it can work on its stored-value descriptors.
    /// </summary>
    private void SelectFieldsToSaveButton_Click(object sender, RoutedEventArgs e)
    {
        SelectDialogFieldsToSaveWindow dw = new SelectDialogFieldsToSaveWindow(this);
        dw.ShowDialog();
    }


    /// <summary>
    /// The name of the member the expression reads, e.g. x => x.CreateForSurplus gives
    /// "CreateForSurplus"; a value-type member comes wrapped in a conversion to object.
    /// </summary>
    protected static string GetPropertyName<T>(System.Linq.Expressions.Expression<Func<T, object>> property)
    {
        // After unwrapping the conversion the body must be a member access; x => x.A.ToString()
        // has a method call body and fails with InvalidCastException.
        var body = property.Body is System.Linq.Expressions.UnaryExpression unary ? unary.Operand : property.Body;
        return ((System.Linq.Expressions.MemberExpression)body).Member.Name;
    }

    /// <summary>
    /// Looks up control.Name exactly, without upper-casing; returns null for unregistered controls
    /// and for grids, which have no layout item.
    /// </summary>
    protected LayoutItemWithRequired GetLayoutItem(Control control)
    {
        if (!Controls.TryGetValue(control.Name, out ControlDescriptor cd))
            return null;
        else
            return cd.LayoutItem;
    }
    /// <summary>
    /// The name must match the registered key exactly, so pass the upper-cased form used by most
    /// Add methods.
    /// </summary>
    protected LayoutItemWithRequired GetLayoutItem(string name)
    {
        if (!Controls.TryGetValue(name, out ControlDescriptor cd))
            return null;
        else
            return cd.LayoutItem;
    }

    #region Utils
    /// <summary>
    /// Moves the grid to the row with the given handle and the named column, focuses the view and
    /// opens the editor. Dispatcher.Invoke at Loaded priority lets pending higher-priority work,
    /// such as creating that editor, run first; a null ActiveEditor is skipped.
    /// </summary>
    protected static void SelectCellInGrid(TableView tableView, DocumentGridControl grid, int rowHnd, string columnToSelect)
    {
        tableView.Grid.CurrentItem = tableView.Grid.GetRow(rowHnd);
        grid.Grid.CurrentColumn = tableView.Grid.Columns[columnToSelect];
        tableView.Focus();
        tableView.ShowEditor();
        tableView.Dispatcher.Invoke(() =>
        {
            tableView.ActiveEditor?.SelectAll();
        }, System.Windows.Threading.DispatcherPriority.Loaded);
    }
    #endregion
}
