/*
 * Gets a Dropbox access token through the browser. GetAccessToken first tries the stored token,
 * checking it with an account request. Otherwise it shows this window as a dialog. The window
 * opens the Dropbox authorize page in the default browser and then polls the B2B service once a
 * second for the redirect that matches a per-attempt state string. A usable redirect yields the
 * token, the user id and, if available, the account email. The result is reported through
 * DialogResult, which GetAccessToken reads to store the token and email. The Cancel button stops
 * the polling through the shared cancellation token.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Client;
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Dropbox.Api;

namespace QuataVik.SME.Core.UI
{
    public partial class DropBoxBrowserLoginWindow
    {
        /// <summary>
        /// The state string identifies this login attempt. It is built in Start and used both in
        /// the authorize URL and to look up the matching redirect.
        /// </summary>
        private string _oauth2State;
        private readonly CancellationTokenSource _cts;

        private string _accessToken;
        private string _userId;
        private string _accountMail;

        public string AccessToken
        {
            get { return _accessToken; }
        }

        public string UserId
        {
            get { return _userId; }
        }

        public string AccountMail
        {
            get { return _accountMail; }
        }

        public DropBoxBrowserLoginWindow(string appKey)
        {
            InitializeComponent();

            if (!Settings.IsWin11Theme)
            {
                WindowStyle = WindowStyle.ToolWindow;
            }

            Owner = Settings.HostingEnvironment;

            _cts = new CancellationTokenSource();

            Title = Common.Resources.AuthenticateWithDropbox;

            lblMessage.Content = Common.Resources.WaitingResponseFromBrowser;
            cmdCancel.Content = Common.Resources.Cancel;

            // The login flow is queued on the dispatcher rather than run here, so it starts after
            // the constructor returns, once the dialog is running.
            Dispatcher.BeginInvoke(new Action<string, CancellationToken>(Start), appKey, _cts.Token);
        }

        private async void Start(string appKey, CancellationToken ct)
        {
            // The state starts with one letter per system type. For any other type the field stays
            // null, and the concatenations below then start from an empty string.
            switch (Settings.SystemType)
            {
                case SystemTypes.Admin:
                    _oauth2State = "A";
                    break;

                case SystemTypes.TAdmin:
                    _oauth2State = "T";
                    break;

                case SystemTypes.StudAdmin:
                    _oauth2State = "S";
                    break;
            }

            // Two letters of the UI culture name plus a 32-character GUID in "N" format make the
            // state unique to each attempt.
            _oauth2State += LanguageService.CurrentUICultureName.Substring(0, 2);
            _oauth2State += Guid.NewGuid().ToString("N");

            Uri resultUri = null;
            // With a one-second delay per pass, 120 passes give the browser about two minutes to
            // return a redirect.
            int count = 120;

            using (var b2bClient = Settings.B2BClient)
            {
                Uri redirUri = b2bClient.DropBox.GetAuthorizationUri();

                // OAuthResponseType.Token asks for the token in the redirect URL fragment, which
                // ParseTokenFragment reads below.
                Uri uri = DropboxOAuth2Helper.GetAuthorizeUri(OAuthResponseType.Token, appKey, redirUri, _oauth2State);

                Process.Start(new ProcessStartInfo() { UseShellExecute = true, FileName = uri.ToString() });

                while ((!ct.IsCancellationRequested) && (resultUri == null) && (count > 0))
                {
                    try
                    {
                        // Errors during lookup are swallowed, so a failed lookup only uses up one
                        // attempt and polling continues.
                        resultUri = b2bClient.DropBox.GetRedirectUri(_oauth2State);
                    }
                    catch (Exception)
                    {
                    }
                    count--;
                    try
                    {
                        // Cancelling the delay throws, which is caught so that the loop condition
                        // sees the cancelled token and exits normally.
                        await Task.Delay(new TimeSpan(0, 0, 1), ct);
                    }
                    catch (OperationCanceledException)
                    {
                    }
                }
            }

            if ((ct.IsCancellationRequested) || (resultUri == null) || (count <= 0))
            {
                // Setting DialogResult closes the dialog and is the value ShowDialog returns to
                // GetAccessToken.
                DialogResult = false;
            }
            else
            {
                string urlString = resultUri.ToString();
                // A redirect that carries an error parameter counts as a refusal, and the token
                // fragment is not parsed.
                if (urlString.Contains("&error="))
                {
                    DialogResult = false;
                    return;
                }

                OAuth2Response oAuthResult = DropboxOAuth2Helper.ParseTokenFragment(resultUri);
                _accessToken = oAuthResult.AccessToken;
                _userId = oAuthResult.Uid;

                using (DropboxClient dbx = new DropboxClient(oAuthResult.AccessToken))
                {
                    try
                    {
                        //Дополнительная информаци о учётной записи. Она не обязательна, но в том то и дело,
                        //что удобно для пользователя. Если вдруг будет ошибка загрузки, то просто продолжим.
                        var accInfo = await dbx.Users.GetCurrentAccountAsync();
                        _accountMail = accInfo.Email;
                    }
                    catch (Exception)
                    {
                        //ignore it
                    }
                }
                
                DialogResult = true;
            }
        }

        private void CancelClick(object sender, RoutedEventArgs e)
        {
            _cts.Cancel();
        }

        public static string GetAccessToken(string appKey)
        {
            // A stored token that is non-blank and still accepted by Dropbox is reused without
            // opening the browser.
            string result = Settings.ParametersService.DropBoxAccountToken();

            //Сначала проверим мы ранее используемый токен
            if (!String.IsNullOrWhiteSpace(result) && ValidateAccessToken(result))
            {
                return result;
            }
            else
            {
                DropBoxBrowserLoginWindow window = new DropBoxBrowserLoginWindow(appKey);
                // ShowDialog returns the DialogResult set by Start, so true means a token was
                // obtained. Cancel, timeout or an error redirect return an empty string.
                if (window.ShowDialog().Value)
                {
                    result = window.AccessToken;
                    // The email is stored even when the account lookup failed and left it unset.
                    Settings.ParametersService.DropBoxAccountEMail_set(window.AccountMail);
                    Settings.ParametersService.DropBoxAccountToken_set(result);
                    return result;
                }
                else
                {
                    return String.Empty;
                }
            }
        }

        /// <summary>
        /// Простенькая проверка валидности токена. Используем для этого 
        /// обращение к облаку и получение данных об аккаунте.
        /// </summary>
        public static bool ValidateAccessToken(string token)
        {
            bool result = true;

            using (DropboxClient dbx = new DropboxClient(token))
            {
                try
                {
                    // The async call is run synchronously and blocks the caller. Any exception,
                    // including a network failure, makes the token count as invalid.
                    var accInfo = AsyncHelper.RunSync(() => dbx.Users.GetCurrentAccountAsync());
                }
                catch (Exception)
                {
                    result = false;
                    //ignore 
                }
            }

            return result;
        }
    }
}
