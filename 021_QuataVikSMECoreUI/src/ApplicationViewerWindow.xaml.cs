/*
 * Displays three JSON Web Tokens side by side with their decoded payloads: one from the service
 * configuration, one from the application settings and one for the user. Each payload is decoded
 * and pretty-printed once, in the constructor. The refresh button fetches the application token
 * again and redraws only that pair. The copy buttons put an editor's current raw text on the
 * clipboard. All four click handlers are attached through SafeEventHandler wrappers.
 */
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.Services;
using DevExpress.Xpf.Core;
using Microsoft.IdentityModel.JsonWebTokens;
using System;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;

namespace QuataVik.SME.Core.UI
{
  public partial class AppTokenViewerWindow : ThemedWindow 
  {
    private static readonly JsonSerializerOptions _options = new JsonSerializerOptions()
    {
      WriteIndented = true,
      IndentSize = 4,
      Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
    };

    public AppTokenViewerWindow()
    {
      InitializeComponent();
      Icon = Settings.HostingEnvironment.Icon;

      string token = ApplicationServiceConfig.Token;
      TE_ServiceToken.EditValue = token;
      // Nothing here catches exceptions, so a token that cannot be parsed or decoded makes the
      // constructor throw and the window is not shown.
      TE_ServiceTokenPayload.EditValue = GetJWTTokenPayloadJSON(token);

      token = Settings.GetApplicationToken();
      TE_Token.EditValue = token;
      TE_TokenPayload.EditValue = GetJWTTokenPayloadJSON(token);

      string userToken = ADHelper.ADB2CToken;
      TE_UserToken.EditValue = userToken;
      TE_UserTokenPayload.EditValue = GetJWTTokenPayloadJSON(userToken);

      ButtonGetToken.Click += new RoutedEventHandler(new SafeEventHandler<RoutedEventArgs>(ButtonGetToken_Click).Handler);
      ButtonCopy.Click += new RoutedEventHandler(new SafeEventHandler<RoutedEventArgs>(ButtonCopy_Click).Handler);
      ButtonCopyUser.Click += new RoutedEventHandler(new SafeEventHandler<RoutedEventArgs>(ButtonCopyUser_Click).Handler);
      ButtonCopyService.Click += new RoutedEventHandler(new SafeEventHandler<RoutedEventArgs>(ButtonCopyService_Click).Handler);
      ASFontHelper.SetFontSettings(this);      
    }

    public static void ShowWindow()
    {
      var wnd = new AppTokenViewerWindow
      {
        Owner = Settings.HostingEnvironment
      };
      wnd.ShowDialog();
    }

    /// <summary>
    /// Parses the token, decodes its middle segment and returns it as indented JSON; the header and
    /// signature are ignored.
    /// </summary>
    public static string GetJWTTokenPayloadJSON(string token)
    {
      var jwt = new JsonWebToken(token);

      string payload = jwt.EncodedPayload;
      // JWT segments drop their trailing '=' padding. A length of 10 gives 10 % 4 = 2, so two '='
      // are appended to reach 12. A multiple of 4 gives 4 and is left unchanged.
      int padding = 4 - (payload.Length % 4);
      if (padding < 4)
        payload = payload.PadRight(payload.Length + padding, '=');

      byte[] decoded = Convert.FromBase64String(payload);
      // The round trip through JsonElement only re-serializes the compact payload with the
      // indented options.
      var uglyJson = JsonSerializer.Deserialize<JsonElement>(Encoding.UTF8.GetString(decoded));
      string formattedJson = JsonSerializer.Serialize(uglyJson, _options);

      return formattedJson;
    }

    /// <summary>
    /// Unlike the constructor, this path catches failures and passes them to Settings.ErrorHandler,
    /// so a bad token here does not close the window.
    /// </summary>
    private void ButtonGetToken_Click(object sender, RoutedEventArgs e)
    {
      try
      {
        string token = Settings.GetApplicationToken();
        TE_Token.EditValue = token;
        TE_TokenPayload.EditValue = GetJWTTokenPayloadJSON(token);
      }
      catch (Exception exc)
      {
        Settings.ErrorHandler(exc, true);
      }
    }

    private void ButtonCopy_Click(object sender, RoutedEventArgs e)
    {
      // Copies whatever the editor shows now and does not fetch a new token.
      Clipboard.SetDataObject(TE_Token.Text);
    }
    private void ButtonCopyUser_Click(object sender, RoutedEventArgs e)
    {
      Clipboard.SetDataObject(TE_UserToken.Text);
    }
    private void ButtonCopyService_Click(object sender, RoutedEventArgs e)
    {
      Clipboard.SetDataObject(TE_ServiceToken.Text);
    }
  }
}
