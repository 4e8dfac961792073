/*
 * Sets up the About window. It fills its labels from shared resources and from Settings (version,
 * program name, login key, workstation limit) and collapses the licence details when no user is
 * logged in. It also shows the publish date of the running version, which it takes from an update
 * controller that InitUpdateController configures for the current system type and asks to check
 * for updates while the window is being built.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.UI;
using AppLife.Api;
using DevExpress.Xpf.Core;
using System;
using System.Linq;
using System.Windows;

namespace QuataVik.SME.Trade.UI;

public partial class About : ThemedWindow
{
	/// <summary>
	/// Set by InitUpdateController and left null when the system type matches no branch, which is
	/// why the constructor reads it through null-conditional operators.
	/// </summary>
	private UpdateController _controller { get; set; }

	public About()
	{
		InitializeComponent();
		base.Owner = (Window)Settings.HostingEnvironment;
		base.Title = Trade.Common.Resources.HlpAbout;
		TBCurrentVersion.Text = Settings.AppVersionString;
		LIVersion.Label = QuataVik.SME.Common.Resources.VersionCapital;
		LIPublished.Label = QuataVik.SME.Common.Resources.Published;
		Key.Label = QuataVik.SME.Common.Resources.Key;
		TBKey.Text = Settings.LoginService.Key;
		TBApplicationName.Text = Settings.ProgramName;
		TBInformation.Text = QuataVik.SME.Common.Resources.AboutSystem;
		CancelButton.Content = QuataVik.SME.Common.Resources.Close;
		QuataVikInfo.Text = QuataVik.SME.Common.Resources.Quatavik;
		QuataVikAddress.Text = QuataVik.SME.Common.Resources.QuataVikAddress;
		WSLimit.Label = QuataVik.SME.Common.Resources.WorkstationsLimit;
		SizeCalculator.ConfigureLine(this, Line1);
		// Must run before the next line, which reads _controller and its AllUpdates list.
		InitUpdateController();
		// Picks the update whose Version equals the running AppVersion and shows its posted date
		// as day, short month name and four-digit year; the text is null when there is no
		// controller, no update list or no matching version.
		TBPublished.Text = _controller?.AllUpdates?.FirstOrDefault((UpdateInformation p) => p.Version == Settings.AppVersion)?.PostedDate.ToString("d MMM yyyy");
		TBWSLimit.Text = Settings.LoginService.WSLimit.ToString();
		// The key and limit were already filled above; when nobody is logged in, their labels and
		// values are collapsed rather than cleared.
		if (!Settings.LoginService.IsLoggedIn)
		{
			Key.Visibility = Visibility.Collapsed;
			TBKey.Visibility = Visibility.Collapsed;
			WSLimit.Visibility = Visibility.Collapsed;
			TBWSLimit.Visibility = Visibility.Collapsed;
		}
		ASFontHelper.SetFontSettings(this);
	}

	private void InitUpdateController()
	{
		try
		{
			// Each of the three system types gets its own application id, key token and update
			// location, while all three share the same version and elevation settings.
			if (Settings.SystemType == SystemTypes.AccountingSystemUserConsole)
			{
				_controller = new UpdateController();
				_controller.ApplicationId = new Guid("00000000-0000-0000-0000-000000000001");
				_controller.PublicKeyToken = "<RSAKeyValue><Modulus>0jaT6kum5l5vRwmcf48sm7GLmou0oJD5loENhLePXYOvULnu9Wmen6xeh562h9qj2CzIBe7SwYBfNJxYJHZdt36pWp8G5OLyDnLQZfcHBYz/K7Dqzh4//Um9BkSu39RQcB5TY5cdLOKRoOT2PsuS9jWWhw1dB9Tb9CvUqgbTIl0=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
				_controller.UpdateLocation = "https://updates.example/sm7/";
				_controller.UseHostAssemblyVersion = false;
				_controller.ElevationType = UpdateElevationType.System;
			}
			else if (Settings.SystemType == SystemTypes.TradeUI)
			{
				_controller = new UpdateController();
				_controller.ApplicationId = new Guid("00000000-0000-0000-0000-000000000002");
				_controller.PublicKeyToken = "<RSAKeyValue><Modulus>1ce6z07jUnLQyKD/GZOTPPNVmQQkmIo3B0SrNN0ni+YZ8DBSpExvxQYCuwYXxOi1La8B2IlyZ8lVUxFRIebi4PlcWTQ/3IKJQfPln1blHeFY5BgaaZneSatN1lfPbWfpUDp4bthEcTKOZ+0xZxOgJ2J2gMi8326qwGKxNGxpsx0=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
				_controller.UpdateLocation = "\\\\updates.example\\Sys\\Developers\\TestEnvironment\\Updates\\TradeUI";
				_controller.UseHostAssemblyVersion = false;
				_controller.ElevationType = UpdateElevationType.System;
			}
			else if (Settings.SystemType == SystemTypes.ServerDB)
			{
				_controller = new UpdateController();
				_controller.ApplicationId = new Guid("00000000-0000-0000-0000-000000000003");
				_controller.PublicKeyToken = "<RSAKeyValue><Modulus>pW++JQucbFmhHrekc94sQvBTzPTa+RsoJprxC/518nJy1zeOTGoE0lFnd3/hoZQNha6UMex5unqiRODe5KooNgX5L+5/A5pgq4V+H+A/0RpaL+Br3/QhAFaXNxolfMSk3lFoO80YQv+NxrFkf+rT9yzfeCp3S0Hvp3f14c4bANE=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
				_controller.UpdateLocation = "https://updates.example/accountant7/";
				_controller.UseHostAssemblyVersion = false;
				_controller.ElevationType = UpdateElevationType.System;
			}
			else
			{
				// The empty catch below swallows this, so an unknown type leaves _controller null
				// and the window opens with no publish date.
				throw new ASException("Invalid system type");
			}
			_controller.AutoDetectProxy = true;
			_controller.CheckForUpdate();
		}
		catch
		{
		}
	}
}
