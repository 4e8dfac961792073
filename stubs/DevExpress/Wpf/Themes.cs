// Stand-in for the DevExpress WPF theme, splash screen, notification and vector-image services (not served):
// the theme name and palettes are kept as values (the built-in themes carry the entries the program reads, as
// plain colours), the splash window is the one the caller builds, notifications are not shown (they end as
// Dropped) and vector images are not rendered. Nothing is drawn by the stand-in.
using System.Windows;
using System.Windows.Media;
using DevExpress.Mvvm;

namespace DevExpress.Xpf.Core
{
    public static class CompatibilitySettings
    {
        public static bool UseLightweightThemes { get; set; }
    }

    public enum PreloadCategories { Core, Ribbon, Docking, Grid, LayoutControl }

    public static class ApplicationThemeHelper
    {
        public static string ApplicationThemeName { get; set; } = string.Empty;

        /// <summary>Loads the categories' theme resources; the stand-in has none to load.</summary>
        public static void Preload(params PreloadCategories[] categories) { }
    }

    /// <summary>A theme: its name and its palette of named colours and brushes.</summary>
    public class LightweightTheme
    {
        private LightweightTheme(string name, IDictionary<string, object> palette)
        {
            Name = name;
            Palette = new Dictionary<string, object>(palette);
        }

        public string Name { get; }
        public IDictionary<string, object> Palette { get; }

        public static LightweightTheme Win11Light { get; } = new("Win11Light", LightPalette("#005FB8"));
        public static LightweightTheme Win11Dark { get; } = new("Win11Dark", DarkPalette("#60CDFF"));
        public static LightweightTheme Office2019Colorful { get; } = new("Office2019Colorful", LightPalette("#2B579A"));
        public static LightweightTheme Office2019Black { get; } = new("Office2019Black", DarkPalette("#4A8BD4"));
        public static LightweightTheme Office2019ColorfulBrickwork { get; } = new("Office2019ColorfulBrickwork", LightPalette("#A4373A"));
        public static LightweightTheme Office2019BlackBrickwork { get; } = new("Office2019BlackBrickwork", DarkPalette("#D05A5D"));
        public static LightweightTheme Office2019ColorfulSpruceLeaves { get; } = new("Office2019ColorfulSpruceLeaves", LightPalette("#217346"));
        public static LightweightTheme Office2019BlackSpruceLeaves { get; } = new("Office2019BlackSpruceLeaves", DarkPalette("#3FA36B"));

        private static IDictionary<string, object> LightPalette(string accent) =>
            PaletteOf("#FFFFFF", "#F3F3F3", "#C6C6C6", "#FFFFFF", "#262626", accent);

        private static IDictionary<string, object> DarkPalette(string accent) =>
            PaletteOf("#262626", "#333333", "#545454", "#1F1F1F", "#F0F0F0", accent);

        /// <summary>The palette entries the program reads: window, control and editor backgrounds, border,
        /// foreground, and the theme's accent as the hover border and the focus colour.</summary>
        private static IDictionary<string, object> PaletteOf(string window, string control, string border, string editor,
            string foreground, string accent)
        {
            static Color C(string value) => (Color)ColorConverter.ConvertFromString(value);
            static Brush B(string value) { var brush = new SolidColorBrush(C(value)); brush.Freeze(); return brush; }
            return new Dictionary<string, object>
            {
                ["Brush.Window.Background"] = B(window),
                ["Brush.Control.Background"] = B(control),
                ["Brush.Border"] = B(border),
                ["Brush.Editor.Background"] = B(editor),
                ["Brush.Foreground"] = B(foreground),
                ["Brush.HoverBorder"] = B(accent),
                ["Color.Foreground"] = C(foreground),
                ["Color.HoverBorder"] = C(accent),
                ["Color.Focused"] = C(accent),
            };
        }

        /// <summary>A new theme under <paramref name="name"/>: the base theme's palette with the given colours put over it.</summary>
        public static LightweightTheme OverridePalette(LightweightTheme baseTheme, string name, bool useSvgImages, string displayName,
            IDictionary<string, Color> colors)
        {
            var theme = new LightweightTheme(name, baseTheme.Palette);
            foreach (var pair in colors)
            {
                theme.Palette[pair.Key] = pair.Value;
            }
            return theme;
        }
    }

    public static class LightweightThemeManager
    {
        /// <summary>Makes the theme selectable by name; the stand-in draws with no theme, so it keeps none.</summary>
        public static void RegisterTheme(LightweightTheme theme) { }
    }

    public class ThemedWindowThemeKeyExtension : DevExpress.Xpf.Utils.Themes.ThemeKeyExtensionBase<ThemedWindowThemeKeys> { }

    public enum ThemedWindowThemeKeys { FormBorderThickness }

    /// <summary>Opens the window the factory builds as the program's splash screen and tracks its state.</summary>
    public class SplashScreenManager
    {
        private readonly Func<Window> _createWindow;
        private Window _window;
        private SplashScreenState _state = SplashScreenState.Closed;

        private SplashScreenManager(Func<Window> createWindow, DXSplashScreenViewModel viewModel) =>
            (_createWindow, ViewModel) = (createWindow, viewModel);

        internal static SplashScreenManager Active { get; private set; }

        private DXSplashScreenViewModel ViewModel { get; }

        public SplashScreenState State
        {
            get => _state;
            private set
            {
                if (_state == value) return;
                _state = value;
                StateChanged?.Invoke(this, new PropertyValueChangedEventArgs<SplashScreenState>(value));
            }
        }

        public event EventHandler<PropertyValueChangedEventArgs<SplashScreenState>> StateChanged;

        public static SplashScreenManager Create(Func<Window> createWindow, DXSplashScreenViewModel viewModel) => new(createWindow, viewModel);

        /// <summary>Shows the splash window: State reads Open once this returns, and, as the manager opens
        /// it on its own, StateChanged reports the change to Open afterwards (if it is still shown).
        /// The splash does not stay the application's main window.</summary>
        public void ShowOnStartup()
        {
            _window = _createWindow();
            _window.DataContext = ViewModel;
            _window.Show();
            if (Application.Current?.MainWindow == _window) Application.Current.MainWindow = null;
            Active = this;
            _state = SplashScreenState.Open;
            System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
            {
                if (_window != null) StateChanged?.Invoke(this, new PropertyValueChangedEventArgs<SplashScreenState>(SplashScreenState.Open));
            }));
        }

        public void Close()
        {
            if (_window == null) return;
            State = SplashScreenState.Closing;
            _window?.Close();
            _window = null;
            if (Active == this) Active = null;
            State = SplashScreenState.Closed;
        }
    }

    /// <summary>The splash screen that is open, if any.</summary>
    public static class DXSplashScreen
    {
        public static bool IsActive => SplashScreenManager.Active != null;

        public static void Close() => SplashScreenManager.Active?.Close();
    }
}

namespace DevExpress.Mvvm
{
    public enum SplashScreenState { Closed, Open, Closing }

    public class PropertyValueChangedEventArgs<T> : EventArgs
    {
        internal PropertyValueChangedEventArgs(T newValue) => NewValue = newValue;
        public T NewValue { get; }
    }

    /// <summary>What the splash window binds to.</summary>
    public class DXSplashScreenViewModel : BindableBase
    {
        private string _status;
        private bool _isIndeterminate = true;

        public string Status { get => _status; set => SetProperty(ref _status, value); }
        public bool IsIndeterminate { get => _isIndeterminate; set => SetProperty(ref _isIndeterminate, value); }
    }
}

namespace DevExpress.Mvvm.UI
{
    public enum NotificationTemplate { ShortHeaderAndLongText, LongHeaderAndShortText, ModernNotification }

    public enum PredefinedNotificationDuration { Default, Long, Short }

    public enum NotificationPosition { BottomRight }


    /// <summary>Builds the program's toast notifications from its settings. The stand-in shows none: each ends as Dropped.</summary>
    public class NotificationService
    {
        public NotificationTemplate PredefinedNotificationTemplate { get; set; }
        public PredefinedNotificationDuration PredefinedNotificationDuration { get; set; }
        public NotificationPosition CustomNotificationPosition { get; set; }
        public DataTemplate CustomNotificationTemplate { get; set; }
        public bool UseWin8NotificationsIfAvailable { get; set; }
        public string ApplicationIconPath { get; set; }
        public Type ApplicationActivator { get; set; }
        public bool CreateApplicationShortcut { get; set; }
        public string ApplicationName { get; set; }
        public string ApplicationId { get; set; }

        public INotification CreateCustomNotification(object viewModel) => new Notification();

        public INotification CreatePredefinedNotification(string text1, string text2, string text3, ImageSource image = null) =>
            new Notification();

        private sealed class Notification : INotification
        {
            public Task<NotificationResult> ShowAsync() => Task.FromResult(NotificationResult.Dropped);
        }
    }
}

namespace DevExpress.Utils.Svg
{
    /// <summary>A vector image read from a file; the stand-in renders none, so it keeps nothing of it.</summary>
    public class SvgImage
    {
    }

    public static class SvgImageHelper
    {
        public static SvgImage CreateImage(Uri uri) => new();
    }
}

namespace DevExpress.Xpf.Core.Native
{
    /// <summary>Turns a vector image into an image source. The stand-in renders nothing: the source is an empty drawing.</summary>
    public static class WpfSvgRenderer
    {
        public static ImageSource CreateImageSource(DevExpress.Utils.Svg.SvgImage image, double scale, WpfSvgPalette palette, string state,
            bool usePalette, bool useTheme) => new DrawingImage();

        public static ImageSource CreateImageSource(DevExpress.Utils.Svg.SvgImage image, Size size, WpfSvgPalette palette, string state,
            bool usePalette, bool useTheme) => new DrawingImage();
    }
}

namespace DevExpress.Data
{
    /// <summary>The Start-menu shortcut that Windows toasts need for the program's application id.</summary>
    public static class ShellHelper
    {
        private static string ShortcutPath(string name) =>
            System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Programs), name + ".lnk");

        public static bool IsApplicationShortcutExist(string name) => System.IO.File.Exists(ShortcutPath(name));

        /// <summary>Creating a shell link needs the Windows shell; the stand-in creates none and says so.</summary>
        public static bool TryCreateShortcut(string applicationId, string name, string iconPath = null, Type activatorType = null) => false;

        /// <summary>Registering a COM server needs the Windows registry; the stand-in registers nothing.</summary>
        public static void RegisterComServer(Type activatorType) { }
    }
}
