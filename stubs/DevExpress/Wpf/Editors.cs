// Stand-in for DevExpress.Xpf.Editors (not served): the editors and edit settings the project
// names, on a BaseEdit derived from WPF's Control, each with an EditValue and its change event.
// No templates, masks, popups or validation logic of their own; nothing is drawn.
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

    public enum MaskType { None, Numeric }

    public enum GlyphKind { None, DropDown, Search, Cancel }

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

        public object EditValue { get => GetValue(EditValueProperty); set => SetValue(EditValueProperty, value); }
        public bool IsReadOnly { get => (bool)GetValue(IsReadOnlyProperty); set => SetValue(IsReadOnlyProperty, value); }
        public bool ShowBorder { get => (bool)GetValue(ShowBorderProperty); set => SetValue(ShowBorderProperty, value); }
        public string DisplayFormatString { get => (string)GetValue(DisplayFormatStringProperty); set => SetValue(DisplayFormatStringProperty, value); }
        public bool IsPrintingMode { get => (bool)GetValue(IsPrintingModeProperty); set => SetValue(IsPrintingModeProperty, value); }

        public event EditValueChangedEventHandler EditValueChanged
        {
            add => AddHandler(EditValueChangedEvent, value);
            remove => RemoveHandler(EditValueChangedEvent, value);
        }

        protected virtual void OnEditValueChanged(object oldValue, object newValue) =>
            RaiseEvent(new EditValueChangedEventArgs(oldValue, newValue) { Source = this });
    }

    /// <summary>A text editor: its Text follows EditValue.</summary>
    public class TextEdit : BaseEdit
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
        public bool AcceptsReturn { get => (bool)GetValue(AcceptsReturnProperty); set => SetValue(AcceptsReturnProperty, value); }
        public TextWrapping TextWrapping { get => (TextWrapping)GetValue(TextWrappingProperty); set => SetValue(TextWrappingProperty, value); }
        public ScrollBarVisibility VerticalScrollBarVisibility { get => (ScrollBarVisibility)GetValue(VerticalScrollBarVisibilityProperty); set => SetValue(VerticalScrollBarVisibilityProperty, value); }
        public string Mask { get => (string)GetValue(MaskProperty); set => SetValue(MaskProperty, value); }
        public MaskType MaskType { get => (MaskType)GetValue(MaskTypeProperty); set => SetValue(MaskTypeProperty, value); }
        public bool MaskUseAsDisplayFormat { get => (bool)GetValue(MaskUseAsDisplayFormatProperty); set => SetValue(MaskUseAsDisplayFormatProperty, value); }

        private void OnTextChanged(string text)
        {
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

    public class ButtonInfo : FrameworkContentElement
    {
        public object Content { get; set; }
        public GlyphKind GlyphKind { get; set; }
        public bool IsLeft { get; set; }
        public event RoutedEventHandler Click;
    }

    public class ButtonEdit : TextEdit
    {
        public bool AllowDefaultButton { get; set; } = true;
        public bool ShowText { get; set; } = true;
        public ObservableCollection<ButtonInfo> Buttons { get; } = new ObservableCollection<ButtonInfo>();
        public event RoutedEventHandler DefaultButtonClick;
    }

    public class PopupBaseEdit : ButtonEdit { }

    public class PopupCalcEdit : PopupBaseEdit
    {
        public decimal Value { get => Convert.ToDecimal(EditValue ?? 0m); set => EditValue = value; }
    }

    public class SpinEdit : ButtonEdit
    {
        public bool IsFloatValue { get; set; } = true;
        public decimal Value { get => Convert.ToDecimal(EditValue ?? 0m); set => EditValue = value; }
    }

    public class PasswordBoxEdit : TextEdit
    {
        public string Password { get => Text; set => Text = value; }
    }

    public class ComboBoxEdit : PopupBaseEdit
    {
        public static readonly DependencyProperty ItemsSourceProperty = Property.Register<ComboBoxEdit>(nameof(ItemsSource), typeof(IEnumerable));
        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register(nameof(SelectedItem), typeof(object), typeof(ComboBoxEdit),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
        public string DisplayMember { get; set; }
        public bool IsTextEditable { get; set; } = true;
        public DataTemplate ItemTemplate { get; set; }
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
            if (newValue is bool isChecked && !Equals(oldValue, newValue))
            {
                RaiseEvent(new RoutedEventArgs(isChecked ? CheckedEvent : UncheckedEvent, this));
            }
        }
    }

    public class ToggleSwitch : System.Windows.Controls.Primitives.ToggleButton { }

    public class ListBoxEdit : BaseEdit
    {
        public static readonly DependencyProperty ItemsSourceProperty = Property.Register<ListBoxEdit>(nameof(ItemsSource), typeof(IEnumerable));

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public SelectionMode SelectionMode { get; set; }
        public DataTemplate ItemTemplate { get; set; }
        public BaseItemsControlStyleSettings StyleSettings { get; set; }
    }

    public class ProgressBarEdit : BaseEdit
    {
        public double Minimum { get; set; }
        public double Maximum { get; set; } = 100;
        public double Value { get => Convert.ToDouble(EditValue ?? 0d); set => EditValue = value; }
    }

    public class ColorEdit : BaseEdit
    {
        public Color Color { get => EditValue is Color color ? color : Colors.Transparent; set => EditValue = value; }
    }

    public class SearchControl : Control
    {
        public static readonly DependencyProperty SearchTextProperty = DependencyProperty.Register(nameof(SearchText), typeof(string), typeof(SearchControl),
            new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public string SearchText { get => (string)GetValue(SearchTextProperty); set => SetValue(SearchTextProperty, value); }
    }

    public abstract class BaseItemsControlStyleSettings : DependencyObject { }

    public class CheckedListBoxEditStyleSettings : BaseItemsControlStyleSettings { }
}

namespace DevExpress.Xpf.Editors.Settings
{
    /// <summary>How a grid cell or a bar item edits its value.</summary>
    public abstract class BaseEditSettings : FrameworkContentElement { }

    public class TextEditSettings : BaseEditSettings { }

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
