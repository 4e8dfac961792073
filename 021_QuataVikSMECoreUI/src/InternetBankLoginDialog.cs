/*
 * Shows a login dialog for an internet bank, with the bank's logo and caption at the top. It works
 * in two modes. When the request is DigiPass-only, just the challenge text and security-key box
 * are shown, and validation passes at once. Otherwise the user enters login and password, and
 * DialogValidation calls the bank service. If the service asks for secure authentication, the
 * dialog stays open and switches to the challenge view. On success the token is kept for
 * LoginToken and the login name is saved to the registry.
 */
using QuataVik.SME.Core.UI.Controls;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.LayoutControl;
using QuataVik.SME.Core.UI.HelpClasses;
using System.Windows;
using System.Windows.Controls;
using Ardalis.SmartEnum;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI.InternetBank;
using QuataVik.SME.Core.UI.SmartEnums;
using System.Windows.Input;
using System.Windows.Media;
using HorizontalAlignment = System.Windows.HorizontalAlignment;
using VerticalAlignment = System.Windows.VerticalAlignment;

namespace QuataVik.SME.Core.UI;

public class InternetBankLoginDialog : DialogWindow
{
    private readonly TextEditExt _login;
    private readonly PasswordBoxEditExt _password;
    /// <summary>
    /// Public, so code outside the dialog can read the entered key, which this class sends only in
    /// the login/password flow.
    /// </summary>
    public readonly TextEditExt _securityKey;
    public readonly TextBlock _challenge;
    private readonly InternetBankLoginRequest _request;
    private readonly InternetBankLoginResponse _response;
    private readonly LayoutGroup _loginPassLayoutGroup;

    /// <summary>
    /// Empty until a login in DialogValidation succeeds.
    /// </summary>
    public string LoginToken => _response.Token;
    public InternetBankLoginDialog(IBBankSE bank, InternetBankLoginRequest request) : base(null)
    {
        Cursor = null;
        Caption = string.Format(QuataVik.SME.Common.Resources.IBLogin, bank.Caption);
        base.MinWidth = 460;
        MinHeight = 236;
        _request = request;
        _response = new InternetBankLoginResponse();

        var loginPassVerticalLayoutRoot = AddVerticalLayoutGroup();
        var logoHorizontalLayoutGroup = AddHorizontalLayoutGroup(loginPassVerticalLayoutRoot, LayoutGroupView.Group, "", 4);
        logoHorizontalLayoutGroup.Background = Settings.GetBackgroundBrush();

        var logoImage = AddImageControl(logoHorizontalLayoutGroup, bank);
        logoImage.HorizontalAlignment = HorizontalAlignment.Left;
        logoImage.Margin = new Thickness(15, 0, 0, 0);
        var bankTextBlock = AddTextBlock(logoHorizontalLayoutGroup, bank.Caption);
        bankTextBlock.HorizontalAlignment = HorizontalAlignment.Center;
        (bankTextBlock.Parent as LayoutItemWithRequired).VerticalAlignment = VerticalAlignment.Center;
        bankTextBlock.FontWeight = FontWeights.Bold;
        bankTextBlock.FontSize = 18;
        // A negative left margin pulls the caption left into the space taken by the 60-pixel logo.
        bankTextBlock.Margin = new Thickness(-75, 0, 0, 0);
        AddLine(loginPassVerticalLayoutRoot);

        _loginPassLayoutGroup = AddVerticalLayoutGroup(loginPassVerticalLayoutRoot);
        _login = AddStringControl(_loginPassLayoutGroup, "_login", QuataVik.SME.Common.Resources.UserName, 50);
        // Pre-fills the login with the name saved for this bank under the "Internet Bank" registry
        // section.
        _login.EditValue = RegistryHelper.ReadStringFromRegistry(bank.Value, "Internet Bank");
        (_login.Parent as LayoutItemWithRequired).Margin = new Thickness(0, 10, 0, 5);
        _password = AddPasswordControl(_loginPassLayoutGroup, "_password", QuataVik.SME.Common.Resources.Password, 50);

        var challengeLayoutGroup = AddVerticalLayoutGroup(loginPassVerticalLayoutRoot);
        challengeLayoutGroup.HorizontalAlignment = HorizontalAlignment.Center;

        _challenge = AddTextBlock(challengeLayoutGroup, string.Empty);
        _challenge.TextWrapping = TextWrapping.Wrap;
        _challenge.Visibility = Visibility.Collapsed;
        _challenge.VerticalAlignment = VerticalAlignment.Center;
        _securityKey = AddStringControl(challengeLayoutGroup, "_securityKey", string.Empty, 32, false);
        _securityKey.HorizontalAlignment = HorizontalAlignment.Center;
        // Keeps the wrapped challenge text no wider than the security-key box.
        _challenge.MaxWidth = _securityKey.Width;

        _challenge.Visibility = Visibility.Collapsed;
        GetLayoutItem(_securityKey).Visibility = Visibility.Collapsed;
        // In DigiPass-only mode the hidden login and password stop being required, so base
        // validation does not block on them. The challenge comes from the request description.
        if (request.IsOnlyDigiPass)
        {
            _loginPassLayoutGroup.Visibility = Visibility.Collapsed;
            _login.IsRequired = false;
            _password.IsRequired = false;
            _challenge.Text = request.Description;
            _challenge.Visibility = Visibility.Visible;
            GetLayoutItem(_securityKey).Visibility = Visibility.Visible;

        }

        // Enter moves focus to the next field; it is wired to login and password only when those
        // fields are shown.
        if (!request.IsOnlyDigiPass)
        {
            _login.PreviewKeyDown += new SafeEventHandler<KeyEventArgs>(CommonEventHandlers.OnKeyDownEnterMoveNext).Handler;
            _password.PreviewKeyDown += new SafeEventHandler<KeyEventArgs>(CommonEventHandlers.OnKeyDownEnterMoveNext).Handler;
        }

        _securityKey.PreviewKeyDown += new SafeEventHandler<KeyEventArgs>(CommonEventHandlers.OnKeyDownEnterMoveNext).Handler;
    }

    protected override void DialogValidation(DialogWindowValidationArgs args)
    {
        base.DialogValidation(args);
        // Calls the service only while no token is held and not in DigiPass-only mode. After a
        // secure-authentication reply, the next confirm sends login, password and the now-visible
        // security key together.
        if (string.IsNullOrWhiteSpace(_response.Token) && !_request.IsOnlyDigiPass)
        {
            _request.User = _login.Text;
            _request.Password = _password.Text;
            _request.SecurityKey = _securityKey.Text;
            var loginResult = Settings.InternetBankService.Login(_request);
            // isValid = false keeps the dialog open so the user can type the key shown by the
            // challenge message.
            if (loginResult.ResponseType == InternetBankResponseTypes.SecureAuthenticationRequired)
            {
                args.isValid = false;
                _loginPassLayoutGroup.Visibility = Visibility.Collapsed;
                _challenge.Visibility = Visibility.Visible;
                _challenge.Text = loginResult.Message;
                GetLayoutItem(_securityKey).Visibility = Visibility.Visible;
            }
            else
            {
                // Any other response type is accepted. The token and the login name are stored,
                // the name keyed by the request's bank code.
                args.isValid = true;
                _response.Token = loginResult.Token;
                RegistryHelper.StoreToRegistry(_request.BankCode, _login.Text, "Internet Bank");
            }
        }
        else
        {
            args.isValid = true;
        }


    }

    /// <summary>
    /// Adds a 60x60 logo from the "Bank/" image folder, looked up by the bank's Icon name.
    /// </summary>
    private static DXImage AddImageControl(LayoutGroup container, IBBankSE bankCode)
    {
        var img = new DXImage()
        {
            Source = ImageService.GetImage(bankCode.Icon, false, "Bank/"),
            Width = 60,
            Height = 60,
            Stretch = Stretch.Uniform
        };
        container.Children.Add(img);
        return img;
    }

    /// <summary>
    /// Finds the bank from the first three characters of the account. For example, "123456" is
    /// looked up by "123". It returns null for accounts shorter than three characters. An unknown
    /// prefix throws ASException with the account in the message.
    /// </summary>
    public static IBBankSE GetInfo(string account)
    {
        try
        {
            if (account.Length >= 3)
            {
                return SmartEnum<IBBankSE, string>.FromValue(account.Substring(0, 3));
            }
            return null;
        }
        catch (SmartEnumNotFoundException)
        {
            throw new ASException(string.Format(QuataVik.SME.Common.Resources.CouldNotLoginToIBWithAccount, account));
        }
    }
}
