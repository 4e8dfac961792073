/*
 * Shows a news window that loads a page from the hosting environment's ads address into a WebView2
 * control, sized to the page's first image. ShowIfActive is the usual entry point: on a background
 * task it checks the registry rules in InfoIsActive, downloads the page to read the image size,
 * then opens the window modally on the UI thread. The constructor starts InitializeAsync, which
 * sets up the browser, navigates and, if no size was preset, reads the image size by script. After
 * the first page loads, link clicks open in the external browser. Reload clears the disk cache and
 * lets the next navigation through.
 */
using QuataVik.SME.Core.UI.Helpers;
using DevExpress.Xpf.Core;
using Microsoft.Web.WebView2.Core;
using QuataVik.SME.Core.UI.HelpClasses;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows;
using QuataVik.SME.Common;
using System.Windows.Input;
using Microsoft.Win32;
using Constants = QuataVik.SME.Core.UI.Constants;

namespace QuataVik.SME.Core.UI;

public partial class InformationWindow : ThemedWindow
{
    /// <summary>
    /// Refresh button placed in the window header; clicking it or pressing Ctrl+R calls Reload.
    /// </summary>
    private readonly HeaderItemControl _reloadHeaderItem;
    public InformationWindowCloseDelegate? InformationWindowCloseDelegate { get;  }

    public InformationWindow(InformationWindowCloseDelegate? informationWindowCloseDelegate = null)
    {
        InitializeComponent();
        // Async void: it runs only up to its first await here, so the rest of the constructor
        // finishes before the browser is ready.
        InitializeAsync();
        // Settings.HostingEnvironment is cast to Window so the dialog is owned by the host window.
        Owner = (Window?)Settings.HostingEnvironment;
        Title = QuataVik.SME.Common.Resources.ASNews;
        DontShowNextTimeButton.Content = QuataVik.SME.Common.Resources.DontShowNextTime;
        CloseButton.Content = QuataVik.SME.Common.Resources.Close;
        InformationWindowCloseDelegate = informationWindowCloseDelegate;
        if (!Settings.IsWin11Theme)
            WindowStyle = WindowStyle.ToolWindow;

        DXImage dxImage = new DXImage()
        {
            Source = ImageService.GetImage("refresh_small_16.svg"),
            Width = 18,
            Height = 18,
            SnapsToDevicePixels = true,
            UseLayoutRounding = true,
            Stretch = System.Windows.Media.Stretch.Uniform
        };
        _reloadHeaderItem = new()
        {
            Name = "Reload",
            Content = dxImage,
            ToolTip = QuataVik.SME.Common.Resources.RefreshTooltip
        };
        this.SetFontSettings();
        // Handlers are attached through SafeEventHandler wrappers rather than directly.
        _reloadHeaderItem.Click += new SafeEventHandler<RoutedEventArgs>(ReloadHeaderItem_Click).Handler;
        KeyDown += new SafeEventHandler<KeyEventArgs>(InformationWindow_KeyDown).Handler;
        HeaderItems.Add(_reloadHeaderItem);
    }

    private async void InitializeAsync()
    {
        try
        {
            // The browser user data folder is placed under the application's temp path.
            var env = await CoreWebView2Environment.CreateAsync(null, Settings.GetTempPath(), new CoreWebView2EnvironmentOptions());
            await webView.EnsureCoreWebView2Async(env);
            webView.CoreWebView2.Settings.AreBrowserAcceleratorKeysEnabled = false;//disable hotkeys 
            webView.CoreWebView2.Settings.AreDefaultContextMenusEnabled = false;//disable context menu
            webView.CoreWebView2.Settings.AreDevToolsEnabled = false;//disable dev tools (f12) 
            webView.CoreWebView2.Settings.IsZoomControlEnabled = false;//hide zoom control
            webView.CoreWebView2.Settings.IsStatusBarEnabled = false;//hide status bar
            // Awaits NavigationCompleted, so the size check below sees the loaded page; a failed
            // navigation throws and skips the rest.
            await NavigateToAsync(webView.CoreWebView2, Settings.HostingEnvironment.AdsUri.ToString());

            // ShowIfActive presets Height from the downloaded HTML; only when no height was set is
            // it read from the rendered page.
            if (webView.Height == 0 || double.IsNaN(webView.Height) == true)
            {
                await SetWidthAndHeigh();
            }

            CloseButton.Focus(); //ticket 2.3.31631
        }
        catch (Exception)
        {
        }
    }
    
   /// <summary>
   /// Matches the first img tag whose attributes come in the order src, width, height, with quoted
   /// values and digit-only sizes. For example, &lt;img src="a.png" width="600" height="400"&gt;
   /// gives ("a.png", 600, 400). If width comes before src, or the values are unquoted, it does not
   /// match.
   /// </summary>
   public static (string src, double width, double height) ParseImgAttributes(string html)
   {
       var regex = new System.Text.RegularExpressions.Regex(
           @"<img[^>]+src\s*=\s*['""]([^'""]+)['""][^>]*width\s*=\s*['""](\d+)['""][^>]*height\s*=\s*['""](\d+)['""][^>]*>",
           System.Text.RegularExpressions.RegexOptions.IgnoreCase);

       var match = regex.Match(html);
       // Throws when no tag matches; ShowIfActive catches this and shows no window.
       if (!match.Success)
       {
           throw new System.InvalidOperationException("No <img> tag with the required attributes found in the provided HTML.");
       }

       string src = match.Groups[1].Value;
       double width = double.Parse(match.Groups[2].Value);
       double height = double.Parse(match.Groups[3].Value);

       return (src, width, height);
   }

    private async Task SetWidthAndHeigh()
    {
        var JScript = @$"document.getElementsByTagName('img')[0].height" ;
        // ExecuteScriptAsync returns the result as JSON text, such as "400". Anything that is not
        // an integer leaves the size unchanged.
        if(int.TryParse(await webView.ExecuteScriptAsync(JScript), out int height)) //JScript result 
            webView.Height = height;
        JScript = @$"document.getElementsByTagName('img')[0].width" ;
        if(int.TryParse(await webView.ExecuteScriptAsync(JScript), out int width))
            webView.Width = width; 
    }
    /// <summary>
    /// Wraps one navigation as a Task that completes on the next NavigationCompleted event. The
    /// handler removes itself so it runs only once. It is attached before Navigate so the event
    /// cannot be missed.
    /// </summary>
    public static Task NavigateToAsync(CoreWebView2 coreWebView2, string url)
    {
        // RunContinuationsAsynchronously keeps the awaiting code from running inline inside the
        // WebView2 event callback.
        var tcs = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

        void handler(object? s, CoreWebView2NavigationCompletedEventArgs args)
        {
            coreWebView2.NavigationCompleted -= handler;

            if (args.IsSuccess)
            {

                tcs.TrySetResult(true);
            }
            else
            {
                // On failure the task faults with ASException carrying the WebErrorStatus name.
                tcs.TrySetException(new ASException("Navigation failed with error:" + args.WebErrorStatus.ToString()));
            }
        }

        coreWebView2.NavigationCompleted += handler;
        coreWebView2.Navigate(url);
        return tcs.Task;
    }

    private void CloseButton_Click(object sender, RoutedEventArgs e)
    {
        Close();
    }

    private void DontShowNextTimeButton_Click(object sender, RoutedEventArgs e)
    {
        DontShowNextTime();
        Close();
    }

    private static void DontShowNextTime()
    {
        // Writes the flag that InfoIsActive reads under the same value name.
        RegistryHelper.StoreToRegistry("ShowQuatavikInfo", value: false);
    }
    /// <summary>
    /// Returns true when the key is missing. It also returns true when ShowQuatavikInfo is true, or
    /// when at least 7 days have passed since QuatavikInfoLastDate. For example, if the flag is
    /// false and the last date is the 1st, a check on the 5th (4 days) returns false, and a check
    /// on the 8th returns true.
    /// </summary>
    public static bool InfoIsActive()
    {
        var active = true;

        using RegistryKey rKey = Registry.CurrentUser.OpenSubKey(Settings.RegistryKey, true);
        if (rKey != null)
        {
            active = Convert.ToBoolean(rKey.GetValue("ShowQuatavikInfo", true));
            if (!active)
            {
                var date = rKey.GetValue("QuatavikInfoLastDate");
                // The date may be read back as a DateTime or as a string, so both forms are
                // handled. Any other form, or no date, leaves the result false.
                if (date is DateTime dateTime)
                    active = DateTime.Now - dateTime >= TimeSpan.FromDays(7);
                else
                    if (date is string dateString)
                        active = DateTime.Now - Convert.ToDateTime(dateString) >= TimeSpan.FromDays(7);
            }

            // Each active result records today's date, so the 7-day wait restarts from the last
            // time the window was allowed.
            if (active == true)
                rKey.SetValue("QuatavikInfoLastDate", value: DateTime.Now.Date);
        }
        return active;

    }
    public static void ShowIfActive(InformationWindowCloseDelegate? informationWindowCloseDelegate = null)
    {
        // Runs off the UI thread so the registry check and the download do not block the caller.
        // Any exception ends the attempt quietly.
        Task.Run(async () =>
        {
            if (InfoIsActive())
            {
                try
                {
                    var client = new HttpClient();
                    var html = await client.GetStringAsync(Settings.HostingEnvironment.AdsUri.ToString());
                    var (src, width, height) = ParseImgAttributes(html);
                    // Dispatcher.Invoke blocks this background task until the modal dialog closes.
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        var window = new InformationWindow(informationWindowCloseDelegate)
                        {
                            webView =
                            {
                                Height = height,
                                Width  = width
                            }
                        };
                        window.ShowDialog();
                    });
                }
                catch 
                {
                    // ignored
                }
            }
        });
    }

    private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
    {
        // Recenters on every size change, for example when the script sets the browser size after
        // load.
        CenterWindowOnScreen(e.NewSize.Width, e.NewSize.Height);
    }

    private void CenterWindowOnScreen(double windowWidth, double windowHeight)
    {
        var screenWidth = SystemParameters.PrimaryScreenWidth;
        var screenHeight = SystemParameters.PrimaryScreenHeight;
        // Centers on the primary screen. With a 1920x1080 screen and a 600x400 window, Left = 660
        // and Top = 340.
        Left = screenWidth / 2 - windowWidth / 2;
        Top = screenHeight / 2 - windowHeight / 2;
    }

    /// <summary>
    /// Lets only the first navigation (the ads page) pass through; Reload sets it again.
    /// </summary>
    private bool _firstPage = true;
    private void WB_Navigating(object sender, CoreWebView2NavigationStartingEventArgs e)
    {
        if (_firstPage)
        {
            _firstPage = false;
            return;
        }
        // Every later navigation is cancelled. Absolute http or https targets open in the default
        // browser through the shell, and other schemes are dropped.
        e.Cancel = true;
        if (Uri.TryCreate(e.Uri, UriKind.Absolute, out var target)
            && (target.Scheme == Uri.UriSchemeHttp || target.Scheme == Uri.UriSchemeHttps))
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo { FileName = target.AbsoluteUri, UseShellExecute = true });

    }
    private void ThemedWindow_Closed(object sender, EventArgs e)
    {
        try
        {
            InformationWindowCloseDelegate?.Invoke();
        }
        catch (Exception ex)
        {
            // Errors from the caller's close callback go to the shared error handler instead of
            // escaping the Closed event.
            Settings.ErrorHandler(ex);
        }
    }
    private void InformationWindow_KeyDown(object sender, KeyEventArgs e)
    {
        if (Constants.HotKeys.WithModifier.Control_R.Matches(this, e))
        {
            Reload();
        }
    }
    private void ReloadHeaderItem_Click(object sender, RoutedEventArgs e)
    {
        Reload();
    }
    async void Reload()
    {
        // The disk cache is cleared first so the reload fetches the page again rather than reusing
        // cached content.
        await webView.CoreWebView2.Profile.ClearBrowsingDataAsync(CoreWebView2BrowsingDataKinds.DiskCache);
        // Set before Reload so WB_Navigating lets the reloaded page through instead of cancelling
        // it.
        _firstPage = true;
        webView.CoreWebView2.Reload();
    }
}
