// Stand-in for DevExpress.Xpf.Core (not served): windows, buttons, images and tabs that the
// project's XAML names, on their WPF bases, with no theme or drawing of their own.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

namespace DevExpress.Xpf.Core
{
    [Flags]
    public enum ControlBoxButtons { None = 0, Close = 1, Minimize = 2, Maximize = 4, Default = Close | Minimize | Maximize }

    public enum WindowTitleAlignment { Left, Center }

    public enum WindowKind { Normal, Ribbon }

    public class ThemedWindow : Window
    {
        public bool ShowIcon { get; set; } = true;
        public ControlBoxButtons ControlBoxButtonSet { get; set; } = ControlBoxButtons.Default;
        public WindowTitleAlignment TitleAlignment { get; set; }
        public WindowKind WindowKind { get; set; }
        public System.Collections.ObjectModel.ObservableCollection<object> HeaderItems { get; } = new System.Collections.ObjectModel.ObservableCollection<object>();
    }

    public class SplashScreenWindow : Window { }

    public class SimpleButton : Button
    {
        public ImageSource Glyph { get; set; }
        public Dock GlyphAlignment { get; set; } = Dock.Left;
        public double? GlyphHeight { get; set; }
        public double? GlyphWidth { get; set; }
        public double GlyphToContentOffset { get; set; }
    }

    public class DXImage : Image { }

    /// <summary>
    /// {dx:DXImage 'path'}: names an image of the vendor's image library, which the stand-in does
    /// not ship, so it provides no image.
    /// </summary>
    [MarkupExtensionReturnType(typeof(ImageSource))]
    public class DXImageExtension : MarkupExtension
    {
        public DXImageExtension() { }
        public DXImageExtension(string image) => Image = image;

        public string Image { get; set; }
        public string ImagePath => Image;

        public override object ProvideValue(IServiceProvider serviceProvider) => GetImageSource();

        /// <summary>The image the extension names; the stand-in ships no image library.</summary>
        protected virtual ImageSource GetImageSource() => null;
    }

    public class DXBorder : Border { }

    public enum ScrollBars { None, Horizontal, Vertical, Auto }

    public class TabControlSelectionChangedEventArgs : RoutedEventArgs
    {
        public TabControlSelectionChangedEventArgs(int oldSelectedIndex, int newSelectedIndex) =>
            (OldSelectedIndex, NewSelectedIndex) = (oldSelectedIndex, newSelectedIndex);
        public int OldSelectedIndex { get; }
        public int NewSelectedIndex { get; }
    }

    public delegate void TabControlSelectionChangedEventHandler(object sender, TabControlSelectionChangedEventArgs e);

    /// <summary>A tab control; SelectedContainer is the selected tab, and SelectionChanged reports a change of it.</summary>
    public class DXTabControl : TabControl
    {
        private int _lastIndex = -1;

        public object SelectedContainer
        {
            get => SelectedItem as DXTabItem ?? ItemContainerGenerator.ContainerFromIndex(SelectedIndex) as DXTabItem;
            set => SelectedItem = value;
        }

        public new event TabControlSelectionChangedEventHandler SelectionChanged;

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            var old = _lastIndex;
            _lastIndex = SelectedIndex;
            SelectionChanged?.Invoke(this, new TabControlSelectionChangedEventArgs(old, SelectedIndex));
        }
    }

    public class DropDownButton : SimpleButton
    {
        public object PopupContent { get; set; }
        public Thickness ArrowPadding { get; set; }
    }

    public class SplitButton : DropDownButton { }

    public class HeaderItemControl : Button { }

    public class DXTabItem : TabItem
    {
        public DXTabControl Owner => ItemsControl.ItemsControlFromItemContainer(this) as DXTabControl;
    }

    public class LoadingDecorator : Decorator { }

    public class ScrollViewerBase : ScrollViewer { }

    public enum ScrollBarMode { Standard, TouchOverlap }

    public class ObservableCollectionCore<T> : System.Collections.ObjectModel.ObservableCollection<T> { }

    /// <summary>A message box in the program's theme; the stand-in shows WPF's own.</summary>
    public static class DXMessageBox
    {
        public static MessageBoxResult Show(string text) => MessageBox.Show(text);
    }

    public static class ScrollBarExtensions
    {
        public static readonly DependencyProperty ScrollBarModeProperty =
            DependencyProperty.RegisterAttached("ScrollBarMode", typeof(ScrollBarMode), typeof(ScrollBarExtensions));

        public static void SetScrollBarMode(DependencyObject element, ScrollBarMode mode) => element.SetValue(ScrollBarModeProperty, mode);
    }
}

namespace DevExpress.Xpf.Core.Native
{
    /// <summary>Brushes by colour name that recolour the vector images; the stand-in recolours nothing.</summary>
    public class WpfSvgPalette : Dictionary<string, Brush> { }

    /// <summary>A text element of a render template; the stand-in draws nothing.</summary>
    public class RenderTextBlock
    {
        public string Name { get; set; }
        public Thickness Margin { get; set; }
    }

    /// <summary>A light template of render elements, for grid cells.</summary>
    public class RenderTemplate
    {
        public RenderTextBlock RenderTree { get; set; }
    }

    public static class LayoutHelper
    {
        /// <summary>The nearest parent of the given type, through the visual tree and, where that ends, the logical tree.</summary>
        public static T FindParentObject<T>(DependencyObject child) where T : DependencyObject
        {
            for (var current = child; current != null;
                 current = (current is Visual ? VisualTreeHelper.GetParent(current) : null) ?? LogicalTreeHelper.GetParent(current))
            {
                if (current is T found) return found;
            }
            return null;
        }
    }
}
