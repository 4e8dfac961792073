// Stand-in for DevExpress.Xpf.Core (not served): windows, buttons, images and tabs that the
// project's XAML names, on their WPF bases, with no theme or drawing of their own.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

namespace DevExpress.Xpf.Core
{
    public class ThemedWindow : Window
    {
        public bool ShowIcon { get; set; } = true;
    }

    public class SplashScreenWindow : Window { }

    public class SimpleButton : Button { }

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

        public override object ProvideValue(IServiceProvider serviceProvider) => null;
    }

    public class DXBorder : Border { }

    public class DXTabControl : TabControl { }

    public class DXTabItem : TabItem { }

    public class LoadingDecorator : Decorator
    {
        public static readonly DependencyProperty IsSplashScreenShownProperty =
            DependencyProperty.Register(nameof(IsSplashScreenShown), typeof(bool?), typeof(LoadingDecorator));

        public bool? IsSplashScreenShown
        {
            get => (bool?)GetValue(IsSplashScreenShownProperty);
            set => SetValue(IsSplashScreenShownProperty, value);
        }
    }

    public class ScrollViewerBase : ScrollViewer { }
}
