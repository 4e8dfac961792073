/*
 * Builds the point-of-sale navigation page. The constructor sets the title and background, appends
 * the subsystem tiles from BaseView.SystemsUIList and wires the tile click handlers. The first
 * Loaded event then uses the user's permissions to decide which tiles are shown, and sets their
 * captions, tooltips and header template. Clicking Sale makes sure a cashier shift is open (or
 * skips that when offline) and opens one of two sale windows, chosen by the cashier display's
 * touch mode. The other tiles close the shift, open the shift report viewer, ECR setup, the ECR
 * report print dialog or a video through the shell.
 */
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Documents.Goods;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.Navigation;
using QuataVik.SME.Trade.UI.OtherWindows;
using QuataVik.SME.Trade.UI.ReportViewers.Cash_Bank;
using QuataVik.SME.Trade.UI.SmartEnums;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using CommonResources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.MetroNavigation.View
{
	/// <summary>
	/// Interaction logic for PointOfSaleView.xaml
	/// </summary>
	public partial class PointOfSaleView : DevExpress.Xpf.Core.MvvmSample.ModuleView
	{

		#region Private Fields

		/// <summary>
		/// Set true in the constructor and cleared on the last line of the Loaded handler, so the
		/// permission checks and tile setup run once; if that handler throws before its end, the
		/// flag stays true and the setup runs again on the next Loaded.
		/// </summary>
		private bool _firstActivated;
		/// <summary>
		/// Fetched once at construction; its TouchMode, FullScreen, Width and Height are read on
		/// every Sale click to pick and size the sale window.
		/// </summary>
		private CustomUIElements.UserControls.CashierDisplayInfo _cashierDisplayInfoInstance;

		#endregion Private Fields

		#region Constructor

		public PointOfSaleView()
		{
			_firstActivated = true;
			_cashierDisplayInfoInstance = CustomUIElements.UserControls.CashierDisplayInfo.GetInstance();

			InitializeComponent();

			PointOfSalePageTitle.Content = TradeResources.PointOfSalePOS;

			// A non-admin user with exactly one accessible subsystem gets no title glyph; admins
			// and users with zero or several subsystems keep it.
			if (!Core.UI.Settings.LoginService.IsAdmin && Core.UI.Settings.UserAccessService.GetAccessibleSubsystems().Count == 1)
			{
				PointOfSalePageTitle.Glyph = null;
			}

			PointOfSalePageTitle.VerticalAlignment = VerticalAlignment.Center;
			PointOfSalePageTitle.Margin = new Thickness(5, 0, 0, 0);
			PointOfSalePageTitle.FontSize = 17;
			Background = Core.UI.Settings.GetBackgroundBrush();

			// Tiles returned for the point-of-sale subsystem are appended after any tiles already
			// in the bar.
			foreach (var item in BaseView.SystemsUIList(Trade.Client.Enums.SubSystemTypes.PointOfSaleSS))
			{
				TileView.TileBar.Items.Add(item);
			}

			// Setup runs on Loaded, which WPF raises each time the view enters the visual tree, so
			// the handler guards itself with _firstActivated.
			Loaded += PointOfSaleView_Initialized;
			CloseCashierShiftTile.Click += CloseCashierShiftTile_Click;
			SaleTile.Click += SaleTile_Click;
			ReportsTile.Click += ReportsTile_Click;
			PrintECRReportShiftTile.Click += PrintECRReportShiftTile_Click;
			ECRSetupTile.Click += ECRSetupTile_Click;
			WatchVideoTile.Click += WatchVideoTile_Click;

			ASFontHelper.SetFontSettings(this);
		}

		#endregion Constructor

		#region Events

		private void PointOfSaleView_Initialized(object? sender, EventArgs e)
		{
			if (!_firstActivated)
				return;

			// Sale is shown when the user may view the POS Sale node, or, only while offline, when
			// the Sales subsystem is accessible and its MTBill node is viewable.
			if (Core.UI.Settings.UserAccessService.GetNavigatorNodePermission(Trade.Common.SmartEnums.SubsystemTypesSE.PointOfSaleConst, UserAccessIdSE.Sale).AllowView ||
				(Core.UI.Settings.IsOffline && Core.UI.Settings.UserAccessService.IsSubsystemAccessible(Trade.Common.SmartEnums.SubsystemTypesSE.SalesConst) &&
				Core.UI.Settings.UserAccessService.GetNavigatorNodePermission(Trade.Common.SmartEnums.SubsystemTypesSE.SalesConst, UserAccessIdSE.MTBill).AllowView))
				SaleTile.Visibility = Visibility.Visible;
			else
				SaleTile.Visibility = Visibility.Collapsed;

			SaleTile.ToolTip = TradeResources.Sale;
			SaleTile_TextBlock.Text = TradeResources.Sale.ToUpper();
			SaleTile.HeaderTemplate = (DataTemplate)Resources["TileHeaderTemplate"];

			if (Core.UI.Settings.UserAccessService.GetNavigatorNodePermission(Trade.Common.SmartEnums.SubsystemTypesSE.PointOfSaleConst, UserAccessIdSE.PrintECRReportPOS).AllowView)
				PrintECRReportShiftTile.Visibility = Visibility.Visible;
			else
				PrintECRReportShiftTile.Visibility = Visibility.Collapsed;

			PrintECRReportShiftTile_TextBlock.Text = CommonResources.PrintECRXZReport.ToUpper();
			PrintECRReportShiftTile.ToolTip = CommonResources.PrintECRXZReport;
			PrintECRReportShiftTile.HeaderTemplate = (DataTemplate)Resources["TileHeaderTemplate"];

			if (Core.UI.Settings.UserAccessService.GetNavigatorNodePermission(Trade.Common.SmartEnums.SubsystemTypesSE.PointOfSaleConst, UserAccessIdSE.CloseCashierShift).AllowView)
				CloseCashierShiftTile.Visibility = Visibility.Visible;
			else
				CloseCashierShiftTile.Visibility = Visibility.Collapsed;

			CloseCashierShiftTile_TextBlock.Text = TradeResources.CashierShiftClose.ToUpper();
			CloseCashierShiftTile.ToolTip = TradeResources.CashierShiftClose;
			CloseCashierShiftTile.HeaderTemplate = (DataTemplate)Resources["TileHeaderTemplate"];

			// Unlike the other tiles, Reports is gated by the data-provider permission for the
			// cashier shift report, the same permission whose AllowOperation is passed to the
			// viewer on click.
			if (Core.UI.Settings.UserAccessService.GetProviderPermission(DataProviderTypeSE.CashierShiftReport).AllowView)
				ReportsTile.Visibility = Visibility.Visible;
			else
				ReportsTile.Visibility = Visibility.Collapsed;

			ReportsTile_TextBlock.Text = CommonResources.Reports.ToUpper();
			ReportsTile.ToolTip = CommonResources.Reports;
			ReportsTile.HeaderTemplate = (DataTemplate)Resources["TileHeaderTemplate"];

			if (Core.UI.Settings.UserAccessService.GetNavigatorNodePermission(Trade.Common.SmartEnums.SubsystemTypesSE.PointOfSaleConst, UserAccessIdSE.ECRConfiguration.Value).AllowView)
				ECRSetupTile.Visibility = Visibility.Visible;
			else
				ECRSetupTile.Visibility = Visibility.Collapsed;

			ECRSetupTile_TextBlock.Text = TradeResources.ECRConfiguration.ToUpper();
			ECRSetupTile.ToolTip = TradeResources.ECRConfiguration;
			ECRSetupTile.HeaderTemplate = (DataTemplate)Resources["TileHeaderTemplate"];

			// Unlike the other tiles, the video caption is not upper-cased and gets its own fixed
			// foreground and bold weight.
			WatchVideoTile.ToolTip = TradeResources.WatchPOSVideo;
			WatchVideoTile_TextBlock.Text = TradeResources.WatchPOSVideo;
			WatchVideoTile.HeaderTemplate = (DataTemplate)Resources["TileHeaderTemplate"];
			WatchVideoTile.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#6f6f6f");
			WatchVideoTile.FontWeight = FontWeights.Bold;

			_firstActivated = false;
		}

		private void SaleTile_Click(object? sender, EventArgs e)
		{
			try
			{
				// True if a shift is already open, true without opening one when offline,
				// otherwise true only if OpenCashierShift returns true; when it stays false the
				// click ends with no window shown.
				var CashierShiftIsOpened = false;
				if (CashierShiftHelper.ExistsOpenedCashierShift())
					CashierShiftIsOpened = true;
				else
				{
					if (Core.UI.Settings.IsOffline)
						CashierShiftIsOpened = true;
					else
					{
						if (CashierShiftHelper.OpenCashierShift())
							CashierShiftIsOpened = true;
					}
				}
				// Runs whatever the shift state; offline selling with a retail default storage
				// throws an ASException, which the catch below hands to ErrorHandler, so no window
				// opens.
				if (Core.UI.Settings.IsOffline)
				{
					if (SaleWindowHelper.IsDefaultStorageRetail())
						throw new ASException(TradeResources.StorageMustBeWholesale);
				}
				if (CashierShiftIsOpened)
				{
					// Needs both auto-save enabled and a stored auto-saved document; the message
					// is only a warning and the sale window still opens after it is dismissed.
					if (Core.UI.Settings.ParametersService.AutoSave() && (TradeDocument)Core.UI.Settings.LocalDBDocumentService.GetLastAutoSavedDocument() != null)
						Core.UI.MessageBox.Show(TradeResources.HappendEmergencyStopOfApplication + "\n" + TradeResources.FoundAutoSavedSale, TradeResources.ProgramName,
							MessageBoxButton.OK, MessageBoxImage.Warning);
					// The two sample-screen touch modes open SamplePOSSaleWindow and every other
					// mode opens SaleWindow, both modal and built from the same size and
					// full-screen settings.
					if (_cashierDisplayInfoInstance.TouchMode == POSScreenModesSE.SampleScreen.Value || _cashierDisplayInfoInstance.TouchMode == POSScreenModesSE.SampleScreenWithFavorites.Value)
					{
						var samplePOSSaleWindow = new SamplePOSSaleWindow(Core.UI.Settings.HostingEnvironment, _cashierDisplayInfoInstance.TouchMode,
							_cashierDisplayInfoInstance.FullScreen, _cashierDisplayInfoInstance.Width, _cashierDisplayInfoInstance.Height);
						samplePOSSaleWindow.ShowDialog();
					}
					else
					{
						var SaleWindow = new SaleWindow(Core.UI.Settings.HostingEnvironment, _cashierDisplayInfoInstance.TouchMode,
							_cashierDisplayInfoInstance.FullScreen, _cashierDisplayInfoInstance.Width, _cashierDisplayInfoInstance.Height);
						SaleWindow.ShowDialog();
					}
				}
			}
			catch (Exception ex)
			{
				Core.UI.Settings.ErrorHandler(ex, true);
			}
		}

		private void CloseCashierShiftTile_Click(object? sender, EventArgs e)
		{
			try
			{
				// Any exception from closing the shift is reported through ErrorHandler instead of
				// leaving the click handler.
				CashierShiftHelper.CloseCashierShift();
			}
			catch (Exception ex)
			{
				Core.UI.Settings.ErrorHandler(ex, true);
			}
		}

		private void ReportsTile_Click(object? sender, EventArgs e)
		{
			var CashierShiftReportViewer = new CashierShiftReportViewer();
			// AllowOperation comes from the same provider permission that decided whether the
			// Reports tile is visible.
			CashierShiftReportViewer.AllowOperation = Core.UI.Settings.UserAccessService.GetProviderPermission(DataProviderTypeSE.CashierShiftReport).AllowOperation;
			CashierShiftReportViewer.Show(false, true);
		}

		private void ECRSetupTile_Click(object? sender, EventArgs e)
		{
			NavigationBarsController.OpenECRConfiguration();
		}

		private void PrintECRReportShiftTile_Click(object? sender, EventArgs e)
		{
			try
			{
				var window = new ECRPrintReportWindow("");
				window.ShowDialog();
			}
			catch (Exception ex)
			{
				Core.UI.Settings.ErrorHandler(ex, true);
			}
		}

		private void WatchVideoTile_Click(object? sender, EventArgs e)
		{
			try
			{
				// UseShellExecute = true makes the shell open the address with its default
				// handler; without it, .NET Core tries to start the address as an executable file.
				Process.Start(new ProcessStartInfo { FileName = "https://www.youtube.com/watch?v=VvnGy4MTuk4", UseShellExecute = true });
			}
			catch (Exception ex)
			{
				Core.UI.Settings.ErrorHandler(ex, true);
			}
		}

		private void WatchVideoTile_MouseEnter(object sender, MouseEventArgs e)
		{
			// The cast throws InvalidCastException if the sender is not a Tile, and the name check
			// limits the restyling to WatchVideoTile.
			var tile = (DevExpress.Xpf.LayoutControl.Tile)sender;
			SolidColorBrush firstbrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#439467"));
			LinearGradientBrush secondbrush = new LinearGradientBrush
			{
				StartPoint = new System.Windows.Point(0.5, 0),
				EndPoint = new System.Windows.Point(0.5, 1)
			};
			secondbrush.GradientStops.Add(new GradientStop((Color)ColorConverter.ConvertFromString("#F38020"), 0));
			// Offset 1.3 lies past the brush's end at 1, so the bottom edge stops about 77%
			// (1/1.3) of the way from the first colour to white.
			secondbrush.GradientStops.Add(new GradientStop((Color)ColorConverter.ConvertFromString("#FFFFFF"), 1.3));
			if (tile.Name == "WatchVideoTile")
			{
				WatchVideoTile_Border.Background = secondbrush;
				WatchVideoTile_TextBlock.Foreground = firstbrush;
			}
		}

		private void WatchVideoTile_MouseLeave(object sender, MouseEventArgs e)
		{
			var tile = (DevExpress.Xpf.LayoutControl.Tile)sender;
			// Leaving the tile sets the border background and the caption foreground to the same
			// solid colour.
			SolidColorBrush firstbrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#83C887"));
			SolidColorBrush secondbrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#83C887"));
			if (tile.Name == "WatchVideoTile")
			{
				WatchVideoTile_Border.Background = firstbrush;
				WatchVideoTile_TextBlock.Foreground = secondbrush;
			}
		}
		#endregion Events

	}
}
