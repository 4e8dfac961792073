/*
 * Starts the WPF trade application. On startup it attaches a handler for unhandled UI-thread
 * exceptions, initializes trade settings with the executing assembly and three resource
 * assemblies, and creates the theme. It then shows a splash screen, and once the splash reports
 * Open it preloads the theme resources for the main window's controls. An unhandled exception is
 * logged, shown to the user, and ends the application.
 */
using Serilog;
using System;
using System.Windows;
using System.Windows.Threading;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.UI;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Client.Models;
using QuataVik.SME.Common;
using DevExpress.Xpf.Core;
using DevExpress.Mvvm;
using DevExpress.Xpf.Core.Native;
using Microsoft.Extensions.DependencyInjection;


#nullable enable

namespace QuataVik.SME.Trade.Host
{
	/// <summary>
	/// Interaction logic for App.xaml
	/// </summary>
	public partial class App : Application
	{
		static App()
		{
			// The static constructor runs before any App instance exists, so this setting is in
			// place before OnStartup creates the theme.
			CompatibilitySettings.UseLightweightThemes = true;
		}

		#region FIELDS

		public static SplashScreenManager? SplashScreen { get; private set; }

		#endregion


		protected override void OnStartup(StartupEventArgs e)
		{
			base.OnStartup(e);

			DispatcherUnhandledException += App_DispatcherUnhandledException;

			new TradeSettings().Init(SystemTypes.Trade, System.Reflection.Assembly.GetExecutingAssembly(), [
					typeof(QuataVik.SME.Trade.Common.Resources).Assembly,
					typeof(Material).Assembly,
					typeof(TradeSettings).Assembly
				], ConfigureServices);

			Settings.CreateTheme();

			SplashScreen = SplashScreenManager.Create(delegate () { return new SplashScreenWindow(); }, new DXSplashScreenViewModel() { IsIndeterminate = false, Status = "" });
			SplashScreen.ShowOnStartup();
			SplashScreen.StateChanged += new SafeEventHandler<PropertyValueChangedEventArgs<SplashScreenState>>(SplashScreen_StateChanged).Handler;
		}
		private void SplashScreen_StateChanged(object? sender, PropertyValueChangedEventArgs<SplashScreenState> e)
		{
			// Only the change to Open triggers the preload, which therefore runs while the splash
			// is on screen; other state changes are ignored.
			if (e.NewValue == SplashScreenState.Open)
			{
				PreloadControlResources();
			}
		}
		private static void PreloadControlResources()
		{
			// Loads the theme resources of the controls the main window is built of (ribbon, bars,
			// docking, grids, layout), so it opens without loading them itself.
			ApplicationThemeHelper.Preload(PreloadCategories.Core, PreloadCategories.Ribbon, PreloadCategories.Docking,
				PreloadCategories.Grid, PreloadCategories.LayoutControl);
		}
		private void App_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
		{
			Log.Error(e.Exception, "Unhandled exception");

			QuataVik.SME.Core.UI.MessageBox.Show(e.Exception.Message, QuataVik.SME.Common.Resources.UnhandledExceptionWord, MessageBoxButton.OK, MessageBoxImage.Error);

			Shutdown();

			// Marking the exception handled stops WPF from treating it as fatal, so the
			// application ends through the Shutdown call above rather than by crashing.
			e.Handled = true;
		}


		#region Services

		private void ConfigureServices(IServiceCollection services)
		{

		}
		#endregion
	}
}
