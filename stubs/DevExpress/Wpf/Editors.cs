// Stand-in for DevExpress.Xpf.Editors (not served): the editors and edit settings the project
// names, on a BaseEdit derived from WPF's Control, each with an EditValue and its change event;
// DoValidate runs the project's Validate handlers. No templates, masks or popups; nothing is drawn.
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DevExpress.Xpf.Editors.Settings;

namespace DevExpress.Xpf.Editors
{
    public class EditValueChangedEventArgs : RoutedEventArgs
    {
        public EditValueChangedEventArgs(object oldValue, object newValue) : base(BaseEdit.EditValueChangedEvent) =>
            (OldValue, NewValue) = (oldValue, newValue);

        public object OldValue { get; }
        public object NewValue { get; }
    }

    public delegate void EditValueChangedEventHandler(object sender, EditValueChangedEventArgs e);

    /// <summary>
    /// BaseEdit here never raises EditValueChanging, so setting IsCancel cannot keep an old value.
    /// In DevExpress, a handler that sets IsCancel stops the change.
    /// </summary>
    public class EditValueChangingEventArgs : RoutedEventArgs
    {
        public object OldValue { get; }
        public object NewValue { get; }
        public bool IsCancel { get; set; }
    }

    public delegate void EditValueChangingEventHandler(object sender, EditValueChangingEventArgs e);

    public class ValidationEventArgs : RoutedEventArgs
    {
        public ValidationEventArgs(RoutedEvent routedEvent, object source, object value, System.Globalization.CultureInfo culture,
            DevExpress.Xpf.Editors.Validation.Native.UpdateEditorSource updateSource) : base(routedEvent, source) =>
            (Value, Culture, UpdateSource) = (value, culture, updateSource);
        public object Value { get; }
        public System.Globalization.CultureInfo Culture { get; }
        public DevExpress.Xpf.Editors.Validation.Native.UpdateEditorSource UpdateSource { get; }
        public bool IsValid { get; set; } = true;
        public object ErrorContent { get; set; }
        public DevExpress.XtraEditors.DXErrorProvider.ErrorType ErrorType { get; set; } = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Default;
    }

    public delegate void ValidationEventHandler(object sender, ValidationEventArgs e);

    public class SpinEventArgs : RoutedEventArgs
    {
        public bool IsSpinUp { get; }
    }

    public class OpenPopupEventArgs : RoutedEventArgs
    {
        public bool Cancel { get; set; }
    }

    public enum PopupCloseMode { Normal, Cancel }

    public class ClosePopupEventArgs : RoutedEventArgs
    {
        public ClosePopupEventArgs(PopupCloseMode closeMode, object editValue) => (CloseMode, EditValue) = (closeMode, editValue);
        public PopupCloseMode CloseMode { get; }
        public object EditValue { get; set; }
    }

    public class EditorEventArgs : RoutedEventArgs { }

    public enum EditMode { Standalone, InplaceInactive }

    public enum PostMode { Immediate, Delayed }

    public enum SearchPanelParseMode { Mixed, Contains }

    public enum AutoCompleteType { Default, None, Strong }

    public enum ContentDisplayMode { None, Value, Content }

    public delegate void OpenPopupEventHandler(object sender, OpenPopupEventArgs e);

    public delegate void ClosePopupEventHandler(object sender, ClosePopupEventArgs e);

    public delegate void SpinEventHandler(object sender, SpinEventArgs e);

    public delegate void HyperlinkEditRequestNavigationEventHandler(object sender, HyperlinkEditRequestNavigationEventArgs e);

    public enum ShowLoadDialogOnClickMode { Default, Auto, Always, Never }

    public enum ShowMenuMode { Hover, Always }

    public enum MaskType { None, Numeric, RegEx, DateTime }

    public enum GlyphKind { None, DropDown, Search, Cancel, Apply, Next, Refresh, Reload, User, Backward, Blank, Down, Edit, Ellipsis, Find, First, Forward, Info, Last, More, Plus, Regular, Right }

    internal static class Property
    {
        internal static DependencyProperty Register<TOwner>(string name, Type type, object defaultValue = null, PropertyChangedCallback changed = null) =>
            DependencyProperty.Register(name, type, typeof(TOwner),
                new FrameworkPropertyMetadata(defaultValue ?? (type.IsValueType ? Activator.CreateInstance(type) : null), changed));
    }

    /// <summary>Base of the editors: a Control holding an EditValue that raises EditValueChanged when it changes.</summary>
    public class BaseEdit : Control
    {
        public static readonly RoutedEvent EditValueChangedEvent = EventManager.RegisterRoutedEvent(
            nameof(EditValueChanged), RoutingStrategy.Direct, typeof(EditValueChangedEventHandler), typeof(BaseEdit));

        public static readonly DependencyProperty EditValueProperty = DependencyProperty.Register(nameof(EditValue), typeof(object), typeof(BaseEdit),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                (d, e) => ((BaseEdit)d).OnEditValueChanged(e.OldValue, e.NewValue)));

        public static readonly DependencyProperty IsReadOnlyProperty = Property.Register<BaseEdit>(nameof(IsReadOnly), typeof(bool));
        public static readonly DependencyProperty ShowBorderProperty = Property.Register<BaseEdit>(nameof(ShowBorder), typeof(bool), true);
        public static readonly DependencyProperty DisplayFormatStringProperty = Property.Register<BaseEdit>(nameof(DisplayFormatString), typeof(string));
        public static readonly DependencyProperty IsPrintingModeProperty = Property.Register<BaseEdit>(nameof(IsPrintingMode), typeof(bool));
        public static readonly DependencyProperty HasValidationErrorProperty = Property.Register<BaseEdit>(nameof(HasValidationError), typeof(bool));
        public static readonly RoutedEvent ValidateEvent = EventManager.RegisterRoutedEvent(
            nameof(Validate), RoutingStrategy.Direct, typeof(ValidationEventHandler), typeof(BaseEdit));

        public object EditValue { get => GetValue(EditValueProperty); set => SetValue(EditValueProperty, value); }
        public bool IsReadOnly { get => (bool)GetValue(IsReadOnlyProperty); set => SetValue(IsReadOnlyProperty, value); }
        public bool ShowBorder { get => (bool)GetValue(ShowBorderProperty); set => SetValue(ShowBorderProperty, value); }
        public string DisplayFormatString { get => (string)GetValue(DisplayFormatStringProperty); set => SetValue(DisplayFormatStringProperty, value); }
        public bool IsPrintingMode { get => (bool)GetValue(IsPrintingModeProperty); set => SetValue(IsPrintingModeProperty, value); }
        public bool HasValidationError { get => (bool)GetValue(HasValidationErrorProperty); private set => SetValue(HasValidationErrorProperty, value); }
        public object ValidationError { get; private set; }
        public EditMode EditMode { get; set; }
        public DevExpress.Xpf.Editors.Validation.InvalidValueBehavior InvalidValueBehavior { get; set; }
        public bool AllowNullInput { get; set; }
        public bool CausesValidation { get; set; }
        public bool ValidateOnTextInput { get; set; } = true;
        public bool ValidateOnEnterKeyPressed { get; set; }
        public Type EditValueType { get; set; }

        /// <summary>True while the editor has the keyboard focus and edits its value.</summary>
        public bool IsEditorActive => IsKeyboardFocusWithin;

        /// <summary>Drops the error the last validation left.</summary>
        public void ClearError()
        {
            HasValidationError = false;
            ValidationError = null;
        }

        /// <summary>Raised before EditValue changes from the editor; the handlers may cancel it.</summary>
        public event EditValueChangingEventHandler EditValueChanging;

        /// <summary>Selects the whole text; the stand-in has no text selection of its own.</summary>
        public virtual void SelectAll() { }

        /// <summary>The value as a check box holds it.</summary>
        public bool? IsChecked { get => EditValue as bool?; set => EditValue = value; }

        public event ValidationEventHandler Validate
        {
            add => AddHandler(ValidateEvent, value);
            remove => RemoveHandler(ValidateEvent, value);
        }

        /// <summary>Runs the Validate handlers on the current value and keeps their verdict.</summary>
        public bool DoValidate()
        {
            // Only the Validate handlers decide the verdict here, with no check against
            // EditValueType, Mask or MaxLength. BaseEdit raises Validate only from this method, so
            // changing EditValue does not validate, whatever ValidateOnTextInput says. DevExpress
            // also validates while the value is edited and posted.
            var args = new ValidationEventArgs(ValidateEvent, this, EditValue, System.Globalization.CultureInfo.CurrentCulture,
                DevExpress.Xpf.Editors.Validation.Native.UpdateEditorSource.DoValidate);
            RaiseEvent(args);
            HasValidationError = !args.IsValid;
            ValidationError = args.IsValid ? null : args.ErrorContent;
            return args.IsValid;
        }

        public event EditValueChangedEventHandler EditValueChanged
        {
            add => AddHandler(EditValueChangedEvent, value);
            remove => RemoveHandler(EditValueChangedEvent, value);
        }

        protected virtual void OnEditValueChanged(object oldValue, object newValue) =>
            RaiseEvent(new EditValueChangedEventArgs(oldValue, newValue) { Source = this });
    }

    /// <summary>A text editor: its Text follows EditValue.</summary>
    public class TextEditBase : BaseEdit
    {
        public static readonly DependencyProperty PrintTextWrappingProperty = Property.Register<TextEditBase>("PrintTextWrapping", typeof(TextWrapping), TextWrapping.NoWrap);
    }

    public class TextEdit : TextEditBase
    {
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(nameof(Text), typeof(string), typeof(TextEdit),
            new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((TextEdit)d).OnTextChanged((string)e.NewValue)));
        public static readonly DependencyProperty AcceptsReturnProperty = Property.Register<TextEdit>(nameof(AcceptsReturn), typeof(bool));
        public static readonly DependencyProperty TextWrappingProperty = Property.Register<TextEdit>(nameof(TextWrapping), typeof(TextWrapping), TextWrapping.NoWrap);
        public static readonly DependencyProperty VerticalScrollBarVisibilityProperty =
            Property.Register<TextEdit>(nameof(VerticalScrollBarVisibility), typeof(ScrollBarVisibility), ScrollBarVisibility.Hidden);
        public static readonly DependencyProperty MaskProperty = Property.Register<TextEdit>(nameof(Mask), typeof(string));
        public static readonly DependencyProperty MaskTypeProperty = Property.Register<TextEdit>(nameof(MaskType), typeof(MaskType));
        public static readonly DependencyProperty MaskUseAsDisplayFormatProperty = Property.Register<TextEdit>(nameof(MaskUseAsDisplayFormat), typeof(bool));

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        /// <summary>
        /// DisplayText is Text as it stands. DevExpress applies DisplayFormatString to the display
        /// text.
        /// </summary>
        public string DisplayText => Text;
        public string NullText { get; set; }
        public int MaxLength { get; set; }
        public bool MaskShowPlaceHolders { get; set; } = true;
        public int EditValuePostDelay { get; set; }
        public PostMode EditValuePostMode { get; set; }
        public char MaskPlaceHolder { get; set; } = '_';
        public AutoCompleteType MaskAutoComplete { get; set; }
        public bool MaskIgnoreBlank { get; set; } = true;
        public bool AllowSpinOnMouseWheel { get; set; } = true;
        public bool SelectAllOnMouseUp { get; set; }

        /// <summary>The text as the user typed it, before it is posted to EditValue.</summary>
        public string EditText { get => Text; set => Text = value; }

        /// <summary>Raised by the spin keys and the mouse wheel; the stand-in raises it from no input of its own.</summary>
        public event SpinEventHandler Spin;

        /// <summary>
        /// Select and SelectAll only store the numbers, and no text is selected on screen as it is
        /// in DevExpress.
        /// </summary>
        public void Select(int start, int length)
        {
            SelectionStart = start;
            SelectionLength = length;
        }

        public void Clear() => EditValue = null;

        public override void SelectAll()
        {
            SelectionStart = 0;
            SelectionLength = Text.Length;
        }
        public int CaretIndex { get; set; }
        public int SelectionStart { get; set; }
        public int SelectionLength { get; set; }

        /// <summary>The selected part of Text; setting it replaces that part.</summary>
        public string SelectedText
        {
            get => Text.Substring(Math.Min(SelectionStart, Text.Length), Math.Min(SelectionLength, Math.Max(0, Text.Length - SelectionStart)));
            set
            {
                var start = Math.Min(SelectionStart, Text.Length);
                Text = Text.Remove(start, Math.Min(SelectionLength, Text.Length - start)).Insert(start, value ?? string.Empty);
                SelectionLength = (value ?? string.Empty).Length;
            }
        }
        public bool AcceptsReturn { get => (bool)GetValue(AcceptsReturnProperty); set => SetValue(AcceptsReturnProperty, value); }
        public TextWrapping TextWrapping { get => (TextWrapping)GetValue(TextWrappingProperty); set => SetValue(TextWrappingProperty, value); }
        public ScrollBarVisibility VerticalScrollBarVisibility { get => (ScrollBarVisibility)GetValue(VerticalScrollBarVisibilityProperty); set => SetValue(VerticalScrollBarVisibilityProperty, value); }
        public string Mask { get => (string)GetValue(MaskProperty); set => SetValue(MaskProperty, value); }
        public MaskType MaskType { get => (MaskType)GetValue(MaskTypeProperty); set => SetValue(MaskTypeProperty, value); }
        public bool MaskUseAsDisplayFormat { get => (bool)GetValue(MaskUseAsDisplayFormatProperty); set => SetValue(MaskUseAsDisplayFormatProperty, value); }

        private void OnTextChanged(string text)
        {
            // Text goes to EditValue at once and as a string, whatever EditValueType,
            // EditValuePostMode, EditValuePostDelay or Mask say. DevExpress converts the text to
            // EditValueType and can delay the posting.
            if ((EditValue?.ToString() ?? string.Empty) != text)
            {
                EditValue = text;
            }
        }

        protected override void OnEditValueChanged(object oldValue, object newValue)
        {
            Text = newValue?.ToString() ?? string.Empty;
            base.OnEditValueChanged(oldValue, newValue);
        }
    }

    public abstract class ButtonInfoBase : FrameworkContentElement
    {
        public Visibility Visibility { get; set; }
        public bool IsLeft { get; set; }
    }

    public abstract class EditorButton : ButtonInfoBase { }

    public abstract class CommandButtonInfo : EditorButton
    {
        /// <summary>
        /// Click is never raised in this stub. DevExpress raises it when the button is clicked.
        /// </summary>
        public event RoutedEventHandler Click;
    }

    public class ButtonInfo : CommandButtonInfo
    {
        public object Content { get; set; }
        public object CommandParameter { get; set; }
        public GlyphKind GlyphKind { get; set; }
    }

    public class ButtonEdit : TextEdit
    {
        public bool AllowDefaultButton { get; set; } = true;
        public bool ShowText { get; set; } = true;
        public bool? IsTextEditable { get; set; } = true;
        public ObservableCollection<ButtonInfoBase> Buttons { get; } = new ObservableCollection<ButtonInfoBase>();
        public IEnumerable<ButtonInfoBase> RightButtons => Buttons.Where(b => !b.IsLeft);
        public bool ShowEditorButtons { get; set; } = true;
        /// <summary>
        /// Nothing raises DefaultButtonClick here, as no button is drawn. In DevExpress, a click on
        /// the default button raises it.
        /// </summary>
        public event RoutedEventHandler DefaultButtonClick;
    }

    public class PopupBaseEdit : ButtonEdit
    {
        protected override void OnPreviewKeyDown(System.Windows.Input.KeyEventArgs e)
        {
            BeforePreviewKeyDown(e);
            base.OnPreviewKeyDown(e);
        }

        /// <summary>Sees a key before the editor handles it.</summary>
        protected virtual void BeforePreviewKeyDown(System.Windows.Input.KeyEventArgs e) { }

        public bool IsPopupOpen { get; private set; }
        public ControlTemplate PopupContentTemplate { get; set; }
        public bool ShowSizeGrip { get; set; }
        public bool ShowPopupIfReadOnly { get; set; } = true;
        public bool ImmediatePopup { get; set; }
        public event OpenPopupEventHandler PopupOpening;
        public event ClosePopupEventHandler PopupClosed;

        /// <summary>Opens the popup unless a PopupOpening handler cancels it.</summary>
        public void ShowPopup()
        {
            var args = new OpenPopupEventArgs();
            PopupOpening?.Invoke(this, args);
            // Only the flag changes: no popup window opens, and IsReadOnly and ShowPopupIfReadOnly
            // are not consulted. DevExpress opens the popup and then raises PopupOpened.
            IsPopupOpen = !args.Cancel;
        }

        public void ClosePopup() => ClosePopup(PopupCloseMode.Normal);
        public void CancelPopup() => ClosePopup(PopupCloseMode.Cancel);

        private void ClosePopup(PopupCloseMode mode)
        {
            if (!IsPopupOpen) return;
            IsPopupOpen = false;
            PopupClosed?.Invoke(this, new ClosePopupEventArgs(mode, EditValue));
        }
    }

    public class PopupCalcEdit : PopupBaseEdit
    {
        public int Precision { get; set; } = 6;
        public decimal Value { get => Convert.ToDecimal(EditValue ?? 0m); set => EditValue = value; }
    }

    public class SpinEdit : ButtonEdit
    {
        public decimal? MinValue { get; set; }
        public decimal? MaxValue { get; set; }
        public bool IsFloatValue { get; set; } = true;
        /// <summary>
        /// Value is not kept between MinValue and MaxValue in this stub. DevExpress SpinEdit holds
        /// its value within those limits.
        /// </summary>
        public decimal Value { get => Convert.ToDecimal(EditValue ?? 0m); set => EditValue = value; }
    }

    public class PasswordBoxEdit : TextEdit
    {
        public string Password { get => Text; set => Text = value; }
        public char PasswordChar { get; set; }
    }

    public class ComboBoxEdit : LookUpEditBase { }

    public class ComboBoxEditItemCollection : ObservableCollection<object>
    {
        public void AddRange(IEnumerable<object> items)
        {
            foreach (var item in items)
            {
                Add(item);
            }
        }
    }

    public class LookUpEditBase : PopupBaseEdit
    {
        public static readonly DependencyProperty ItemsSourceProperty = Property.Register<LookUpEditBase>(nameof(ItemsSource), typeof(object));
        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register(nameof(SelectedItem), typeof(object), typeof(LookUpEditBase),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public object ItemsSource { get => GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        /// <summary>
        /// SelectedItem stands apart from EditValue here, and DisplayMember and ValueMember are not
        /// applied. In DevExpress, choosing an item sets EditValue, to the item's ValueMember value
        /// when one is named.
        /// </summary>
        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public DataTemplate ItemTemplate { get; set; }
        public bool ApplyItemTemplateToSelectedItem { get; set; }
        public bool AutoComplete { get; set; }
        public ComboBoxEditItemCollection Items { get; } = new ComboBoxEditItemCollection();

        private IList<object> Choices => ((ItemsSource as IEnumerable)?.Cast<object>() ?? Items).ToList();

        /// <summary>The index of SelectedItem among the items; -1 when none is selected.</summary>
        public int SelectedIndex
        {
            get => SelectedItem == null ? -1 : Choices.IndexOf(SelectedItem);
            set
            {
                var old = SelectedIndex;
                SelectedItem = value >= 0 && value < Choices.Count ? Choices[value] : null;
                // SelectedIndexChanged is raised only from this setter, so setting SelectedItem
                // directly raises nothing. DevExpress reports every change of the selection.
                if (old != SelectedIndex) SelectedIndexChanged?.Invoke(this, new RoutedEventArgs());
            }
        }

        public event RoutedEventHandler SelectedIndexChanged;
    }

    /// <summary>A check box editor; EditValue and IsChecked are kept equal.</summary>
    public class CheckEdit : BaseEdit
    {
        public static readonly RoutedEvent CheckedEvent = EventManager.RegisterRoutedEvent(nameof(Checked), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CheckEdit));
        public static readonly RoutedEvent UncheckedEvent = EventManager.RegisterRoutedEvent(nameof(Unchecked), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CheckEdit));
        public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.Register(nameof(IsChecked), typeof(bool?), typeof(CheckEdit),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((CheckEdit)d).EditValue = e.NewValue));
        public static readonly DependencyProperty IsThreeStateProperty = Property.Register<CheckEdit>(nameof(IsThreeState), typeof(bool));
        public static readonly DependencyProperty ContentProperty = Property.Register<CheckEdit>(nameof(Content), typeof(object));
        public static readonly DependencyProperty CheckBoxWidthProperty = Property.Register<CheckEdit>(nameof(CheckBoxWidth), typeof(double), double.NaN);
        public static readonly DependencyProperty CheckBoxHeightProperty = Property.Register<CheckEdit>(nameof(CheckBoxHeight), typeof(double), double.NaN);

        public bool? IsChecked { get => (bool?)GetValue(IsCheckedProperty); set => SetValue(IsCheckedProperty, value); }
        public bool IsThreeState { get => (bool)GetValue(IsThreeStateProperty); set => SetValue(IsThreeStateProperty, value); }
        public object Content { get => GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
        public double CheckBoxWidth { get => (double)GetValue(CheckBoxWidthProperty); set => SetValue(CheckBoxWidthProperty, value); }
        public double CheckBoxHeight { get => (double)GetValue(CheckBoxHeightProperty); set => SetValue(CheckBoxHeightProperty, value); }

        public event RoutedEventHandler Checked { add => AddHandler(CheckedEvent, value); remove => RemoveHandler(CheckedEvent, value); }
        public event RoutedEventHandler Unchecked { add => AddHandler(UncheckedEvent, value); remove => RemoveHandler(UncheckedEvent, value); }

        protected override void OnEditValueChanged(object oldValue, object newValue)
        {
            IsChecked = newValue as bool?;
            base.OnEditValueChanged(oldValue, newValue);
            // Only a bool value raises Checked or Unchecked, and a null value raises no event
            // here. DevExpress CheckEdit raises Indeterminate for a null value.
            if (newValue is bool isChecked && !Equals(oldValue, newValue))
            {
                RaiseEvent(new RoutedEventArgs(isChecked ? CheckedEvent : UncheckedEvent, this));
            }
        }
    }

    /// <summary>A switch that does not change while IsReadOnly is set.</summary>
    public class ToggleSwitch : System.Windows.Controls.Primitives.ToggleButton
    {
        public bool IsReadOnly { get; set; }
        protected override void OnToggle() { if (!IsReadOnly) base.OnToggle(); }
    }

    /// <summary>An image editor: EditValue holds the image; no load dialog or menu opens.</summary>
    public class ImageEdit : BaseEdit
    {
        public void Copy() { if (Source is System.Windows.Media.Imaging.BitmapSource bitmap) Clipboard.SetImage(bitmap); }
        public void Paste() { if (Clipboard.ContainsImage()) Source = Clipboard.GetImage(); }
        public ImageSource Source { get => EditValue as ImageSource; set => EditValue = value; }
        public ShowLoadDialogOnClickMode ShowLoadDialogOnClickMode { get; set; }
        public ShowMenuMode ShowMenuMode { get; set; }
        public bool ShowMenu { get; set; } = true;
        public Stretch Stretch { get; set; } = Stretch.Uniform;
    }

    public class DateEdit : PopupBaseEdit { }

    public class PopupColorEdit : PopupBaseEdit { }

    public class SpinButtonInfo : ButtonInfo
    {
        public event RoutedEventHandler SpinUpClick;
        public event RoutedEventHandler SpinDownClick;
    }

    public class ListBoxEdit : BaseEdit
    {
        public static readonly DependencyProperty ItemsSourceProperty = Property.Register<ListBoxEdit>(nameof(ItemsSource), typeof(IEnumerable));

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public object SelectedItem { get => EditValue; set => EditValue = value; }
        /// <summary>
        /// The stub's ListBoxEdit never fills SelectedItems, and it is kept apart from SelectedItem
        /// and EditValue. In DevExpress it follows the selection.
        /// </summary>
        public ObservableCollection<object> SelectedItems { get; } = new ObservableCollection<object>();
        public ObservableCollection<object> Items { get; } = new ObservableCollection<object>();
        public string DisplayMember { get; set; }
        public bool ShowCustomItems { get; set; }
        public SelectionMode SelectionMode { get; set; }
        public DataTemplate ItemTemplate { get; set; }
        public BaseItemsControlStyleSettings StyleSettings { get; set; }
    }

    public abstract class BaseProgressBarStyleSettings : DependencyObject { }

    public class ProgressBarMarqueeStyleSettings : BaseProgressBarStyleSettings
    {
        public double AccelerateRatio { get; set; }
    }

    public class ProgressBarEdit : BaseEdit
    {
        public ContentDisplayMode ContentDisplayMode { get; set; }
        public bool IsPercent { get; set; }
        public BaseProgressBarStyleSettings StyleSettings { get; set; }
        public double Minimum { get; set; }
        public double Maximum { get; set; } = 100;
        public double Value { get => Convert.ToDouble(EditValue ?? 0d); set => EditValue = value; }
    }

    public class ColorEdit : BaseEdit
    {
        public event RoutedEventHandler ColorChanged;

        protected override void OnEditValueChanged(object oldValue, object newValue)
        {
            base.OnEditValueChanged(oldValue, newValue);
            ColorChanged?.Invoke(this, new RoutedEventArgs());
        }
        public Color DefaultColor { get; set; }
        public Color Color { get => EditValue is Color color ? color : Colors.Transparent; set => EditValue = value; }
    }

    public class SearchControl : Control
    {
        public static readonly DependencyProperty SearchTextProperty = DependencyProperty.Register(nameof(SearchText), typeof(string), typeof(SearchControl),
            new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public string SearchText { get => (string)GetValue(SearchTextProperty); set => SetValue(SearchTextProperty, value); }
        public bool GetIsKeyboardFocusWithin() => IsKeyboardFocusWithin;
    }

    /// <summary>An item of a list box editor.</summary>
    public class ListBoxEditItem : ListBoxItem { }

    public class HyperlinkEditRequestNavigationEventArgs : RoutedEventArgs
    {
        public object Value { get; }
        public string NavigationUrl { get; }
    }

    public abstract class BaseItemsControlStyleSettings : DependencyObject { }

    public class CheckedListBoxEditStyleSettings : BaseItemsControlStyleSettings
    {
        /// <summary>Makes the list show check boxes and select several items.</summary>
        public void ApplyToEdit(ListBoxEdit edit)
        {
            edit.StyleSettings = this;
            edit.SelectionMode = SelectionMode.Multiple;
        }
    }
}

namespace DevExpress.Xpf.Editors.Settings
{
    using DevExpress.Xpf.Editors;

    public enum EditSettingsHorizontalAlignment { Default, Left, Center, Right, Stretch }

    /// <summary>How a grid cell or a bar item edits its value.</summary>
    public abstract class BaseEditSettings : FrameworkContentElement
    {
        public string DisplayFormat { get; set; }
        public EditSettingsHorizontalAlignment HorizontalContentAlignment { get; set; }
        public bool? IsTextEditable { get; set; } = true;
        public bool AllowNullInput { get; set; } = true;
        public double MaxWidth { get; set; } = double.PositiveInfinity;
    }

    public class TextEditSettings : BaseEditSettings
    {
        public int MaxLength { get; set; }
        public object NullValue { get; set; }
        public string Mask { get; set; }
        public MaskType MaskType { get; set; }
        public TextWrapping TextWrapping { get; set; }
    }

    public class ButtonEditSettings : TextEditSettings
    {
        public event RoutedEventHandler DefaultButtonClick;
        public bool AllowDefaultButton { get; set; } = true;
        public ObservableCollection<ButtonInfo> Buttons { get; } = new ObservableCollection<ButtonInfo>();
    }

    public class CalcEditSettings : ButtonEditSettings
    {
        public int Precision { get; set; } = 6;
        public bool SelectAllOnMouseUp { get; set; }
        public bool ShowPopupIfReadOnly { get; set; } = true;
        public bool MaskUseAsDisplayFormat { get; set; }
        public bool AllowNullInput { get; set; }
        public bool AllowSpinOnMouseWheel { get; set; } = true;
        public bool ValidateOnTextInput { get; set; } = true;
    }

    public class DateEditSettings : ButtonEditSettings
    {
        public bool MaskUseAsDisplayFormat { get; set; }
        public bool AllowSpinOnMouseWheel { get; set; } = true;
        public bool ValidateOnTextInput { get; set; } = true;
    }

    public class ComboBoxEditSettings : ButtonEditSettings
    {
        public IEnumerable ItemsSource { get; set; }
        public string DisplayMember { get; set; }
        public DataTemplate ItemTemplate { get; set; }
    }

    public class HyperlinkEditSettings : TextEditSettings
    {
        public event HyperlinkEditRequestNavigationEventHandler RequestNavigation;
    }

    public class CheckEditSettings : BaseEditSettings { }

    public class ImageEditSettings : BaseEditSettings
    {
        public bool ShowMenu { get; set; } = true;
        public Stretch Stretch { get; set; } = Stretch.Uniform;
    }

    public class ProgressBarEditSettings : BaseEditSettings
    {
        public double Minimum { get; set; }
        public double Maximum { get; set; } = 100;
    }
}

namespace DevExpress.Xpf.Editors.Validation.Native
{
    public enum UpdateEditorSource { DoValidate, LostFocus, ValueChanging, ValueSaving }
}

namespace DevExpress.Xpf.Editors.Validation
{
    public enum InvalidValueBehavior { AllowLeaveEditor, WaitForValidValue }
}

namespace DevExpress.Xpf.Editors.DateNavigator
{
    public enum DateNavigatorCalendarView { Month, Year }

    public class DateNavigator : Control
    {
        public static readonly DependencyProperty CalendarViewProperty = DevExpress.Xpf.Editors.Property.Register<DateNavigator>("CalendarView", typeof(DateNavigatorCalendarView));
        public static readonly DependencyProperty IsMultiSelectProperty = DevExpress.Xpf.Editors.Property.Register<DateNavigator>("IsMultiSelect", typeof(bool));
        public static readonly DependencyProperty ShowWeekNumbersProperty = DevExpress.Xpf.Editors.Property.Register<DateNavigator>("ShowWeekNumbers", typeof(bool));
        public static readonly DependencyProperty SelectedDatesProperty = DevExpress.Xpf.Editors.Property.Register<DateNavigator>(nameof(SelectedDates), typeof(IList<DateTime>));

        public DateTime FocusedDate { get; set; }
        public IList<DateTime> SelectedDates { get => (IList<DateTime>)GetValue(SelectedDatesProperty); set => SetValue(SelectedDatesProperty, value); }
    }

}

namespace DevExpress.Xpf.Editors.ExpressionEditor
{
    public enum ExpressionEditorMode { Standard, AutoComplete }
}

namespace DevExpress.Xpf.ExpressionEditor
{
    /// <summary>The editor of a column's expression; the stand-in keeps the expression text.</summary>
    public class ExpressionEditorControl : Control
    {
        public ExpressionEditorContext Context { get; } = new ExpressionEditorContext();
    }

    /// <summary>What an expression may name: the columns offered to the user.</summary>
    public class ExpressionEditorContext
    {
        public List<ColumnInfo> Columns { get; } = new List<ColumnInfo>();
    }

    public class ColumnInfo
    {
        public string Name { get; set; }
        public string Description { get; set; }
    }
}

namespace DevExpress.Xpf.Editors.Popups
{
    /// <summary>What a popup editor shows its popup content in.</summary>
    public class PopupContentControl : ContentControl { }
}

namespace DevExpress.Xpf.Editors.Themes
{
    public class SpinEditThemeKeyExtension : DevExpress.Xpf.Utils.Themes.ThemeKeyExtensionBase<SpinEditThemeKeys> { }

    public enum SpinEditThemeKeys { ArrowBrush }

    public class InplaceBaseEditThemeKeyExtension : DevExpress.Xpf.Utils.Themes.ThemeKeyExtensionBase<InplaceBaseEditThemeKeys> { }

    public enum InplaceBaseEditThemeKeys { EditorTemplate }
}
