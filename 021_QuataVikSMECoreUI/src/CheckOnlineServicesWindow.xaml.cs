/*
 * Checks whether a set of online endpoints respond, by sending an HTTP GET to each hyperlink's
 * NavigateUri and showing a status icon in that row. A click on Check runs CheckOnlineServices,
 * which calls CheckOnlineServicesInner for one endpoint after another. If the cloud endpoint
 * answers and a user is logged in, it then fetches a fresh application token into _token. The key
 * handler on the token payload editor reads that same field, so Ctrl+T copies the token only after
 * such a check has succeeded.
 */
using System;
using System.Diagnostics;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.Helpers.Backups;
using DevExpress.Xpf.Core;

namespace QuataVik.SME.Core.UI
{
    /// <summary>
    /// Окно проверки онлайн-сервисов
    /// </summary>
    // ReSharper disable once InheritdocConsiderUsage
    public partial class CheckOnlineServicesWindow : ThemedWindow
    {
        /// <summary>
        /// Icons are loaded once in the constructor and reused for every row: success, failure, in
        /// progress and not yet checked.
        /// </summary>
        private readonly ImageSource _imageChecked;
        private readonly ImageSource _imageFailed;
        private readonly ImageSource _imageRun;
        private readonly ImageSource _imageHelp;
        /// <summary>
        /// Stays null until a check refreshes it, so Ctrl+T does nothing before then.
        /// </summary>
        private string _token;

        
        public CheckOnlineServicesWindow()
        {
            InitializeComponent();
            // The explicit cast throws if the hosting environment is not a Window.
            Owner = (Window)Settings.HostingEnvironment;
            Title = QuataVik.SME.Common.Resources.CheckOnlineServices;
            ServicesTab.Header = QuataVik.SME.Common.Resources.Services;
            VersionsUpdatesLabel.Content = QuataVik.SME.Common.Resources.VersionsUpdates;
            WCFServicesLabel.Content = QuataVik.SME.Common.Resources.WCFServices;
            RESTServicesLabel.Content = QuataVik.SME.Common.Resources.RESTServices;
            CloudServicesLabel.Content = QuataVik.SME.Common.Resources.CloudServices;
            EdgeServicesLabel.Content = QuataVik.SME.Common.Resources.EdgeServices;
            TokenTab.Header = QuataVik.SME.Common.Resources.Token;
            // Each hyperlink shows its own target address as its text, so the address shown is the
            // one the check probes.
            VersionsUpdatesHyperlink.Inlines.Add(VersionsUpdatesHyperlink.NavigateUri.ToString());
            WCFServicesHyperlink.Inlines.Add(WCFServicesHyperlink.NavigateUri.ToString());
            RESTServicesHyperlink.Inlines.Add(RESTServicesHyperlink.NavigateUri.ToString());
            CloudServicesHyperlink.Inlines.Add(CloudServicesHyperlink.NavigateUri.ToString());
            EdgeServicesHyperlink.Inlines.Add(EdgeServicesHyperlink.NavigateUri.ToString());
            CheckButton.Content = QuataVik.SME.Common.Resources.Check;
            CancelButton.Content = QuataVik.SME.Common.Resources.Cancel;
            
            _imageChecked = ImageService.GetImage("check_32.svg", false);
            _imageFailed = ImageService.GetImage("delete_32.svg", false);
            _imageRun = ImageService.GetImage("run_32.svg", false);
            _imageHelp = ImageService.GetImage("help_32.svg", false);
            
            CheckButton.Click += new SafeEventHandler<RoutedEventArgs>(CheckButton_Click).Handler;
            
            // PreviewKeyDown tunnels before KeyDown, so the handler sees Ctrl+T before the editor
            // handles the key.
            TE_TokenPayload.PreviewKeyDown += new SafeEventHandler<KeyEventArgs>(TE_TokenPayload_KeyDown).Handler;
            
            ASFontHelper.SetFontSettings(this);
        }

        /// <summary>
        /// The method is async void because event handlers must return void; it awaits the whole
        /// check sequence.
        /// </summary>
        private async void CheckButton_Click(object sender, RoutedEventArgs e)
        {
            await CheckOnlineServices();
        }

        
        private async Task CheckOnlineServices()
        {
            // Both buttons are disabled so a second check cannot start while the awaits below are
            // pending.
            CheckButton.IsEnabled = false;
            CancelButton.IsEnabled = false;
            
            // Every row is reset to the help icon so results from an earlier run are not left on
            // screen.
            VersionsUpdatesImage.Source = _imageHelp;
            WCFServicesImage.Source = _imageHelp;
            RESTServicesImage.Source = _imageHelp;
            EdgeServicesImage.Source = _imageHelp;
            CloudServicesImage.Source = _imageHelp;
            b2cLoginImage.Source = _imageHelp;

            // The checks are awaited in turn, not in parallel, so only one row shows the run icon
            // at a time. Only the cloud result is kept, because it decides whether the token is
            // refreshed.
            await CheckOnlineServicesInner(VersionsUpdatesHyperlink, VersionsUpdatesImage);
            await CheckOnlineServicesInner(WCFServicesHyperlink, WCFServicesImage);
            await CheckOnlineServicesInner(RESTServicesHyperlink, RESTServicesImage);
            var cloudOk = await CheckOnlineServicesInner(CloudServicesHyperlink, CloudServicesImage);
            await CheckOnlineServicesInner(EdgeServicesHyperlink, EdgeServicesImage);
            await CheckOnlineServicesInner(b2cLoginHyperlink, b2cLoginImage);
            // The stored application token is cleared and then requested again. Any failure is
            // swallowed, and _token keeps its previous value.
            if (cloudOk && Settings.LoginService.IsLoggedIn)
            {
                try
                {
                    await Task.Run(() => Task.Delay(1));
                    Settings.ClearApplicationToken();
                    _token = Settings.GetApplicationToken();
                }
                catch (Exception)
                {
                    //ignored
                }
            }
            
            CheckButton.IsEnabled = true;
            CancelButton.IsEnabled = true;
        }
        
        
        /// <summary>
        /// Returns true only when a response arrived with a 2xx status. Any exception during the
        /// request, such as a network error or timeout, leaves result null and counts as a failure.
        /// For example, a 404 gives false and the failed icon. The run icon is set before the
        /// request, so it stays visible while the request is in flight.
        /// </summary>
        private async Task<bool> CheckOnlineServicesInner(Hyperlink hyperlink, Image image)
        {
            var httpClient = new HttpClient();
            HttpResponseMessage result = null;
            try
            {
                image.Source = _imageRun;
                result = await httpClient.GetAsync(hyperlink.NavigateUri);
            }
            catch (Exception)
            {
                //ignored
            }
            bool useImageChecked = result != null && result.IsSuccessStatusCode;
            image.Source = useImageChecked ? _imageChecked : _imageFailed;
            return useImageChecked;
        }

        
        /// <summary>
        /// UseShellExecute lets the operating system open the address in its default handler, such
        /// as a browser. Setting Handled stops further processing of the navigation.
        /// </summary>
        private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            Process.Start(new ProcessStartInfo { UseShellExecute = true, FileName = e.Uri.ToString() });
            e.Handled = true;
        }

        private void TE_TokenPayload_KeyDown(object sender, KeyEventArgs e)
        {
            // The comparison needs Control alone, so Ctrl+Shift+T does not match. The token also
            // must not be blank. Handled keeps the T from reaching the editor.
            if (!string.IsNullOrWhiteSpace(_token) && e.Key == Key.T && Keyboard.Modifiers == ModifierKeys.Control)
            {
                Clipboard.SetDataObject(_token);
                e.Handled = true;
                MessageBox.Show("B2B services token copied to clipboard.");
            }
        }
    }
}
