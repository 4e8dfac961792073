/*
 * Runs an application update check, download and install hand-off inside a dialog. The constructor
 * asks a service for the recommended UI version, builds an UpdateController for the current system
 * type, and queues CheckUpdates. A background worker restores the culture, then its completion
 * handler compares the installed version with the recommended one and, if newer is wanted, starts
 * the controller's asynchronous check. The check's result picks one update entry, fills the
 * details and moves to ReadyToDownload; the OK button then drives downloading and finally closing
 * with a true DialogResult. The private _state field is shared by every handler, and SetUI must be
 * called after each change to it so the buttons and images follow.
 */
using AppLife.Api;
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI.Helpers;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Core.UI
{
	public partial class AppUpdateWindow
	{
		/// <summary>
		/// Stages of the dialog; SetUI maps each one to button availability, icon and status text,
		/// and OkButton_Click acts only on ReadyToCheckUpdate, ReadyToDownload and
		/// ReadyToApplyUpdate.
		/// </summary>
		private enum UpdateState
		{
			ReadyToCheckUpdate,
			GetUpdateInfo,
			ForcedKeyUpdate,
			ReadyToDownload,
			VersionInfoNoFound,
			Downloading,
			DownloadError,
			ReadyToApplyUpdate
		}
		public UpdateController Controller { get; set; }
		private UpdateState _state;
		private readonly BackgroundWorker _worker = new BackgroundWorker();
		private readonly string _message = "";
		private readonly string _recommendedUIVersionString;
		private System.Version RecommendedUIVersion
		{
			get
			{
				return new System.Version(_recommendedUIVersionString + ".0");
			}
		}
		private readonly bool _useTestUpdate;

		public AppUpdateWindow()
		{
			InitializeComponent();
			// Throws before any service call is made, so the window is never built while offline.
			Settings.ThrowExceptionIfOffline();
			ApiClient client = new ApiClient(Settings.LoginService.ServiceAddress, null, new HttpClient());
			// The recommended version comes from one of two service endpoints depending on the
			// login mode, each taking its own token and identifier.
			if (ConfigHelper.PrilaLorLogin)
			{
				_recommendedUIVersionString = client.AdminCloud.GetUIRecommendedVersion(ADHelper.PrilaLorB2CToken, Settings.LoginService.Key).Version;
			}
			else
			{
				_recommendedUIVersionString = client.AppManager.GetUIRecommendedVersion(ADHelper.ADB2CToken, Settings.LoginService.DatabaseId).Version;

			}
			Owner = Settings.HostingEnvironment;
			_useTestUpdate = Settings.IsBetaVersion;
			ASFontHelper.SetFontSettings(this);
			Title = CommonResources.UpdateSystem;
			TBApplicationName.Text = Settings.ProgramName;
			// Beta builds also show the revision number, since test updates differ only there.
			TBCurrentVersion.Text = CommonResources.VersionCapital + " " + Settings.AppVersionString + (_useTestUpdate ? $".{Settings.AppVersion.Revision}" : "");
			TBKey.Text = CommonResources.HardwareKey + " " + Settings.LoginService.Key;
			TBUpdateInformation.Text = CommonResources.UpdateInformation;
			LIVersion.Label = CommonResources.VersionCapital;
			LIPublished.Label = CommonResources.Published;
			LISize.Label = CommonResources.Size;
			LISummary.Label = CommonResources.Details;
			CancelButton.Content = CommonResources.Cancel;
			_state = UpdateState.ReadyToCheckUpdate;
			SizeCalculator.ConfigureLine(this, Line1);
			SetUI();
			// Each supported system type gets its own application id, signing key and update
			// location; beta builds read from a network share instead of the public location,
			// except for MarketPlace.
			if (Settings.SystemType == SystemTypes.TaxMarketPlace)
			{
				Controller = new UpdateController
				{
					ApplicationId = new Guid("00000000-0000-0000-0000-000000000001"),
					PublicKeyToken = "<RSAKeyValue><Modulus>uUy+MNhTF5dh8XLIWicPl4uLCFW4kBoiGIFODgYonc937eW88G6ZJN69v4ZPR3EtMZEETeFLIxWGgQtKidqlbSMrhjBoGCuHRMbLw63t5vI22noDNeGHlJuyvEscMAWy5cCWprUD38K0r4S8xwjnvzRAuhl8hMoXkVbX+pGXvXk=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>",
					UpdateLocation = _useTestUpdate ? @"\\fileserver.example\Sys\Developers\TestEnvironment\Updates\PreRelease\SM_UI" : "https://update.vendor.example/smUI/",
					UseHostAssemblyVersion = false,
					ElevationType = UpdateElevationType.FullElevation
				};
			}
			else if (Settings.SystemType == SystemTypes.Trade)
			{
				Controller = new UpdateController
				{
					ApplicationId = new Guid("00000000-0000-0000-0000-000000000002"),
					PublicKeyToken = "<RSAKeyValue><Modulus>1ce6z07jUnLQyKD/GZOTPPNVmQQkmIo3B0SrNN0ni+YZ8DBSpExvxQYCuwYXxOi1La8B2IlyZ8lVUxFRIebi4PlcWTQ/3IKJQfPln1blHeFY5BgaaZneSatN1lfPbWfpUDp4bthEcTKOZ+0xZxOgJ2J2gMi8326qwGKxNGxpsx0=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>",
					UpdateLocation = _useTestUpdate ? @"\\fileserver.example\Sys\Developers\TestEnvironment\Updates\PreRelease\TradeUI" : "https://update.vendor.example/tradeUI/",
					UseHostAssemblyVersion = false,
					ElevationType = UpdateElevationType.FullElevation
				};
			}
			else if (Settings.SystemType == SystemTypes.Accountant)
			{
				Controller = new UpdateController
				{
					ApplicationId = new Guid("00000000-0000-0000-0000-000000000003"),
					PublicKeyToken = "<RSAKeyValue><Modulus>7Ewf+lucPoeJRq7wuoHcW0xGO6d9dSlM9b90lfty2m+NYqP97Z8KdY/yLbDuk2pXLejSZigxRyDfsmSDqHg43Cz5FvVaTik8XKcluwWV8UyzI1GZ7Yo31B7DPtQ6yTXMz05iBaxPXvn+GKF+/o9fIDPtPukIda7E0QrRzLH1kmU=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>",
					UpdateLocation = _useTestUpdate ? @"\\fileserver.example\Sys\Developers\TestEnvironment\Updates\PreRelease\AccountantUI" : "https://update.vendor.example/accountantUI/",
					UseHostAssemblyVersion = false,
					ElevationType = UpdateElevationType.FullElevation
				};
			}
			else if (Settings.SystemType == SystemTypes.MarketPlace)
			{
				Controller = new UpdateController
				{
					ApplicationId = new Guid("00000000-0000-0000-0000-000000000004"),
					PublicKeyToken = "<RSAKeyValue><Modulus>xMVglIaVHwCCenJdwoGYYBhP6KKO4Kp7Fjh5Ypa1e3lDSGgeyIc8/bjbDUUroFTgZo1EA/ltGTylvd6NNxnhy1P4AUVUbwm0cLxze6nwGLvl0eYANJRt2uOPhGihmUJ4OIlez6ZozTx268gsVcyKC8QDjU3I3ItLV2gdRjJX6QE=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>",
					UpdateLocation = @"https://update.vendor.example/marketplace7/",
					UseHostAssemblyVersion = false,
					ElevationType = UpdateElevationType.FullElevation
				};
			}
			else
			{
				// Any other system type aborts construction, so Controller is never left null once
				// the window exists.
				throw new ASException("Invalid system type");

			}
			Controller.AutoDetectProxy = true;
			// Both worker handlers are wrapped in SafeEventHandler before subscribing.
			_worker.DoWork += new SafeEventHandler<DoWorkEventArgs>(Worker_DoWork).Handler;
			_worker.RunWorkerCompleted += new SafeEventHandler<RunWorkerCompletedEventArgs>(Worker_RunWorkerCompleted).Handler;
			// Queues the first check on the dispatcher so it runs after the constructor returns,
			// not during construction.
			Dispatcher.BeginInvoke(new Action(CheckUpdates));
			Closing += AppUpdateWindow_Closing;
		}

		/// <summary>
		/// Disables both buttons through the GetUpdateInfo state before starting the worker; if
		/// starting fails, the state goes back to ReadyToCheckUpdate so the user can retry.
		/// </summary>
		private void CheckUpdates()
		{
			try
			{
				_state = UpdateState.GetUpdateInfo;
				TBUpdateState.Text = CommonResources.CheckForUpdates;
				SetUI();
				_worker.RunWorkerAsync();
			}
			catch (Exception ex)
			{
				Settings.ErrorHandler(ex, true);
				TBUpdateState.Text = "";
				_state = UpdateState.ReadyToCheckUpdate;
				SetUI();
			}
		}
		/// <summary>
		/// Runs on the worker thread and only restores the current culture there; the real decision
		/// is made in Worker_RunWorkerCompleted on the UI thread.
		/// </summary>
		private void Worker_DoWork(object sender, DoWorkEventArgs e)
		{
			LanguageService.RestoreCulture(Settings.GetCurrentCultureName());
		}

		private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			try
			{
				if (_useTestUpdate || Settings.AppVersion < RecommendedUIVersion)
				{
					TBUpdateState.Text = CommonResources.UpdateAvailable;
					TBVersion.Text = _recommendedUIVersionString;
					// The handler removes itself when it fires, so subscribing on every check does
					// not stack up handlers.
					Controller.CheckForUpdateCompleted += Controller_CheckForUpdateCompleted;
					Controller.CheckForUpdateAsync();
				}
				else
				{
					// Status text must be set before SetUI, because the ReadyToCheckUpdate branch
					// chooses its icon by comparing this text.
					if (string.IsNullOrWhiteSpace(_message))
					{
						TBUpdateState.Text = CommonResources.NoUpdatesAreFound;
					}
					else
					{
						MessageBox.Show(_message, CommonResources.CheckForUpdates);
						TBUpdateState.Text = "";
					}
					// In the update-available branch the state stays GetUpdateInfo, keeping both
					// buttons disabled until Controller_CheckForUpdateCompleted decides.
					_state = UpdateState.ReadyToCheckUpdate;
				}
				SetUI();
			}
			catch (Exception ex)
			{
				Settings.ErrorHandler(ex, true);
				TBUpdateState.Text = "";
				_state = UpdateState.ReadyToCheckUpdate;
				SetUI();
			}
		}


		/// <summary>
		/// Every call first hides both animations and shows the static image, so each state only
		/// turns on what it needs.
		/// </summary>
		private void SetUI()
		{
			DownloadAnimation48.Visibility = Visibility.Hidden;
			checkingAnimation48.Visibility = Visibility.Hidden;
			popupStaticImage.Visibility = Visibility.Visible;
			switch (_state)
			{
				case UpdateState.ReadyToCheckUpdate:
					{
						OkButton.IsEnabled = true;
						CancelButton.IsEnabled = true;
						OkButton.Content = CommonResources.Check;
						if (TBUpdateState.Text == CommonResources.NoUpdatesAreFound)
						{
							popupStaticImage.Source = ImageService.GetImage("accept_32.svg");
						}
						else
						{
							popupStaticImage.Source = ImageService.GetImage("checking_update_48.svg");
						}
						break;
					}
				case UpdateState.GetUpdateInfo:
					{
						OkButton.IsEnabled = false;
						CancelButton.IsEnabled = false;
						checkingAnimation48.Visibility = Visibility.Visible;
						popupStaticImage.Visibility = Visibility.Hidden;
						break;
					}
				case UpdateState.ForcedKeyUpdate:
					{
						OkButton.IsEnabled = false;
						CancelButton.IsEnabled = true;
						popupStaticImage.Source = ImageService.GetImage("error_32.svg");
						break;
					}
				case UpdateState.ReadyToDownload:
					{
						OkButton.IsEnabled = true;
						CancelButton.IsEnabled = true;
						popupStaticImage.Source = ImageService.GetImage("software_update_available_32.svg");
						OkButton.Content = CommonResources.Download;
						break;
					}
				case UpdateState.VersionInfoNoFound:
					{
						OkButton.IsEnabled = false;
						CancelButton.IsEnabled = true;
						popupStaticImage.Source = ImageService.GetImage("error_32.svg");
						TBUpdateState.Text = string.Format(CommonResources.UpdateDescriptionNotFound, _recommendedUIVersionString);
						break;
					}
				case UpdateState.Downloading:
					{
						OkButton.IsEnabled = false;
						CancelButton.IsEnabled = true;
						DownloadAnimation48.Visibility = Visibility.Visible;
						popupStaticImage.Visibility = Visibility.Hidden;
						// The percentage starts at zero here and is later rewritten by
						// Controller_DownloadUpdateProgressChanged.
						TBUpdateState.Text = CommonResources.Downloaded + " 0%";
						break;
					}
				case UpdateState.DownloadError:
					{
						OkButton.IsEnabled = false;
						CancelButton.IsEnabled = true;
						popupStaticImage.Source = ImageService.GetImage("error_32.svg");
						TBUpdateState.Text = CommonResources.DownloadError;
						break;
					}
				case UpdateState.ReadyToApplyUpdate:
					{
						OkButton.IsEnabled = true;
						CancelButton.IsEnabled = true;
						popupStaticImage.Source = ImageService.GetImage("software_update_available_32.svg");
						TBUpdateState.Text = CommonResources.ReadyToInstallUpdate;
						OkButton.Content = CommonResources.Install;
						break;
					}
			}
		}
		/// <summary>
		/// Closing is refused while the worker runs; otherwise any controller operation in progress
		/// is asked to cancel and the window closes.
		/// </summary>
		private void AppUpdateWindow_Closing(object sender, CancelEventArgs e)
		{
			if (_worker.IsBusy)
			{
				e.Cancel = true;
			}
			else
			{
				if (Controller.IsBusy)
				{
					Controller.CancelAsync();
				}
			}
		}

		/// <summary>
		/// Unsubscribes first so a later check can subscribe again cleanly. An error resets to
		/// ReadyToCheckUpdate; a cancelled check leaves the state as it is.
		/// </summary>
		private void Controller_CheckForUpdateCompleted(object sender, CheckForUpdateCompletedEventArgs e)
		{
			Controller.CheckForUpdateCompleted -= Controller_CheckForUpdateCompleted;
			if (e.Error != null)
			{
				Settings.ErrorHandler(e.Error, true);
				TBUpdateState.Text = "";
				_state = UpdateState.ReadyToCheckUpdate;
				SetUI();
			}
			else
			{
				if (e.Cancelled == false)
				{
					if (e.Result)
					{
						int i;
						var tempSummary = new System.Text.StringBuilder();
						bool find = false;
						// Picks at most one entry. In beta mode the first entry newer than the
						// installed version wins; otherwise the entry equal to the recommended
						// version wins. Reaching the installed version's own entry stops the scan
						// with nothing chosen, which ends in VersionInfoNoFound.
						for (i = 0; i <= Controller.AllUpdates.Count - 1; i++)
						{
							UpdateInformation info = Controller.AllUpdates[i];
							if (Settings.AppVersion < info.Version && _useTestUpdate)
							{
								TBVersion.Text = info.Version.ToString();
								// The summary is built by inserting at position zero, so the two
								// newlines end up after the summary text.
								tempSummary.Insert(0, Environment.NewLine);
								tempSummary.Insert(0, Environment.NewLine);
								// When "Version" occurs after the first character, hy-AM keeps the
								// text before it and other cultures keep the text from it onward;
								// at position 0 or when it is absent, the whole summary is used.
								if (info.SimpleSummary.IndexOf("Version") > 0)
								{
									if (Settings.GetCurrentCultureName().Equals("hy-AM", StringComparison.CurrentCultureIgnoreCase))
									{
										tempSummary.Insert(0, info.SimpleSummary.AsSpan(0, info.SimpleSummary.IndexOf("Version")));
									}
									else
									{
										tempSummary.Insert(0, info.SimpleSummary.AsSpan(info.SimpleSummary.IndexOf("Version")));
									}
								}
								else
								{
									tempSummary.Insert(0, info.SimpleSummary);
								}
								find = true;
								if (Settings.AppVersion >= info.Version)
								{
									Controller.Version = new System.Version(info.Version.Major, 0, 0, 0);
								}
								else
								{
									Controller.Version = Settings.AppVersion;
								}
								Controller.CurrentUpdate = info;
								break;
							}
							else
							{
								if (Settings.AppVersion == info.Version)
								{
									break;
								}
								else
								{
									if (info.Version == RecommendedUIVersion)
									{
										tempSummary.Insert(0, Environment.NewLine);
										tempSummary.Insert(0, Environment.NewLine);
										if (info.SimpleSummary.IndexOf("Version") > 0)
										{
											if (Settings.GetCurrentCultureName().Equals("hy-AM", StringComparison.CurrentCultureIgnoreCase))
											{
												tempSummary.Insert(0, info.SimpleSummary.AsSpan(0, info.SimpleSummary.IndexOf("Version")));
											}
											else
											{
												tempSummary.Insert(0, info.SimpleSummary.AsSpan(info.SimpleSummary.IndexOf("Version")));
											}
										}
										else
										{
											tempSummary.Insert(0, info.SimpleSummary);
										}
										find = true;
										if (Settings.AppVersion >= info.Version)
										{
											Controller.Version = new System.Version(info.Version.Major, 0, 0, 0);
										}
										else
										{
											Controller.Version = Settings.AppVersion;
										}
										Controller.CurrentUpdate = info;
										break;
									}
								}
							}
						}
						if (find)
						{
							// Details come from Controller.CurrentUpdate, which was set in the
							// loop just before find became true.
							TBPublished.Text = Controller.CurrentUpdate.PostedDate.ToString("d MMM yyyy");
							TBSize.Text = FormatBytes(Controller.CurrentUpdate.FileSize);
							TBSummary.Text = tempSummary.ToString();
							_state = UpdateState.ReadyToDownload;
						}
						else
						{
							_state = UpdateState.VersionInfoNoFound;
						}
					}
					else
					{
						_state = UpdateState.VersionInfoNoFound;
					}
					SetUI();
				}
			}
		}
		/// <summary>
		/// Picks the largest unit the size reaches and prints up to two decimals, e.g. 1536 gives
		/// "1.5 KB" and 5,000,000 gives "4.77 MB". Negative sizes match no range and return an
		/// empty string.
		/// </summary>
		private static string FormatBytes(Int64 bytesCaller)
		{
			const Double oneKiloByte = 1024;
			const Double oneMegaByte = oneKiloByte * 1024;
			const Double oneGigaByte = oneMegaByte * 1024;
			const Double oneTeraByte = oneGigaByte * 1024;
			if (bytesCaller >= oneTeraByte)
			{
				return (bytesCaller / oneTeraByte).ToString("0.##") + " TB";
			}
			else
			{
				if (bytesCaller >= oneGigaByte && bytesCaller <= oneTeraByte - 1)
				{
					return (bytesCaller / oneGigaByte).ToString("0.##") + " GB";
				}
				else
				{
					if (bytesCaller >= oneMegaByte && bytesCaller <= oneGigaByte - 1)
					{
						return (bytesCaller / oneMegaByte).ToString("0.##") + " MB";
					}
					else
					{
						if (bytesCaller >= oneKiloByte && bytesCaller <= oneMegaByte - 1)
						{
							return (bytesCaller / oneKiloByte).ToString("0.##") + " KB";
						}
						else
						{
							if (bytesCaller >= 0 && bytesCaller <= oneKiloByte - 1)
							{
								return bytesCaller.ToString("0.##") + " bytes";
							}
						}
					}
				}
			}
			return "";
		}
		private void OkButton_Click(object sender, RoutedEventArgs e)
		{
			switch (_state)
			{
				case UpdateState.ReadyToCheckUpdate:
					{
						CheckUpdates();
						break;
					}
				// Both download handlers are attached just before starting and are removed again
				// in Controller_DownloadUpdateCompleted.
				case UpdateState.ReadyToDownload:
					{
						_state = UpdateState.Downloading;
						SetUI();
						Controller.DownloadUpdateCompleted += Controller_DownloadUpdateCompleted;
						Controller.DownloadUpdateProgressChanged += Controller_DownloadUpdateProgressChanged;
						Controller.DownloadUpdateAsync();
						break;
					}
				case UpdateState.ReadyToApplyUpdate:
					{
						try
						{
							// Throws an ASException with a user message when something must be
							// closed first; the catch shows it and the dialog stays open in
							// ReadyToApplyUpdate.
							CheckForBlockingProcesses();
							// Setting DialogResult closes the dialog and hands true back to
							// whoever showed it.
							DialogResult = true;
						}
						catch (Exception ex)
						{
							Settings.ErrorHandler(ex, true);
						}
						break;
					}
			}
		}

		/// <summary>
		/// Blocks installing while any process named "excel" runs or while another process has the
		/// same name and the same executable path as this one. Errors from enumerating processes
		/// are ignored rather than blocking the update.
		/// </summary>
		private static void CheckForBlockingProcesses()
		{
			try
			{
				// The ASException thrown here is not a Win32Exception, so it passes through the
				// catch below and reaches the caller.
				if (Process.GetProcessesByName("excel").Length > 0)
				{
					throw new ASException(CommonResources.CloseMSExcel);
				}
			}
			catch (Win32Exception)
			{
			}

			Process currentProcess = Process.GetCurrentProcess();
			string currentProcessPath = NormalizeProcessPath(currentProcess.MainModule?.FileName);
			// If this process's own path cannot be read, the same-executable check is skipped
			// entirely.
			if (String.IsNullOrWhiteSpace(currentProcessPath))
			{
				return;
			}

			foreach (Process process in Process.GetProcessesByName(currentProcess.ProcessName))
			{
				// Skips this process itself, which would otherwise always match its own path.
				if (process.Id == currentProcess.Id)
				{
					continue;
				}

				try
				{
					// Accessing MainModule for other processes can raise when the current account is not
					// allowed to inspect that process.
					string processPath = process.MainModule?.FileName;
					if (String.IsNullOrWhiteSpace(processPath))
					{
						continue;
					}

					// Paths go through NormalizeProcessPath on both sides so that case and
					// relative forms do not hide a match; a copy installed under another folder is
					// not treated as blocking.
					if (NormalizeProcessPath(processPath).Equals(currentProcessPath, StringComparison.OrdinalIgnoreCase))
					{
						throw new ASException(String.Format(CommonResources.CloseOtherRunningApplications, Settings.ProgramName));
					}
				}
				catch (AccessViolationException)
				{
				}
				catch (Win32Exception)
				{
				}
			}
		}

		/// <summary>
		/// Produces a comparable process file path.
		/// </summary>
		private static string NormalizeProcessPath(string path)
		{
			// Empty or whitespace input returns an empty string; if GetFullPath rejects the path,
			// the raw path is only lower-cased.
			if (string.IsNullOrWhiteSpace(path))
			{
				return "";
			}
			try
			{
				return System.IO.Path.GetFullPath(path).ToLowerInvariant();
			}
			catch
			{
				return path.ToLowerInvariant();
			}
		}

		private void Controller_DownloadUpdateProgressChanged(object sender, DownloadUpdateProgressChangedEventArgs e)
		{
			TBUpdateState.Text = CommonResources.Downloaded + " " + e.ProgressPercentage.ToString() + "%";
		}
		/// <summary>
		/// Detaches both download handlers first so a later download does not fire them twice. An
		/// error leaves only Cancel enabled in DownloadError; a cancelled download changes nothing.
		/// </summary>
		private void Controller_DownloadUpdateCompleted(object sender, AsyncCompletedEventArgs e)
		{
			Controller.DownloadUpdateCompleted -= Controller_DownloadUpdateCompleted;
			Controller.DownloadUpdateProgressChanged -= Controller_DownloadUpdateProgressChanged;
			if (e.Error != null)
			{
				Settings.ErrorHandler(e.Error, true);
				_state = UpdateState.DownloadError;
				SetUI();
			}
			else
			{
				if (e.Cancelled == false)
				{
					_state = AppUpdateWindow.UpdateState.ReadyToApplyUpdate;
					SetUI();
				}
			}
		}
	}
}
