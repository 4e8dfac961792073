/*
 * Builds the purchases navigation page. It marks the page with the purchases subsystem, sets the
 * title and background, and drops the title glyph for a non-admin user with exactly one accessible
 * subsystem; it then appends that subsystem's tiles from BaseView.SystemsUIList and applies font
 * settings.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Common;
using System.Windows;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.MetroNavigation.View
{
	/// <summary>
	/// Interaction logic for PurchaseView.xaml
	/// </summary>
	public partial class PurchaseView : DevExpress.Xpf.Core.MvvmSample.ModuleView
	{
		public PurchaseView()
		{
			InitializeComponent();

			PurchasePage.SubSystem = Trade.Client.Enums.SubSystemTypes.PurchasesSS;

			PurchasePageTitle.Content = TradeResources.Purchases;

			if (!Core.UI.Settings.LoginService.IsAdmin && Core.UI.Settings.UserAccessService.GetAccessibleSubsystems().Count == 1)
			{
				PurchasePageTitle.Glyph = null;
			}

			PurchasePageTitle.VerticalAlignment = VerticalAlignment.Center;
			PurchasePageTitle.Margin = new Thickness(5, 0, 0, 0);
			PurchasePageTitle.FontSize = 17;
			Background = Core.UI.Settings.GetBackgroundBrush();
			// Tiles for the purchases subsystem are appended after any tiles already in the bar.
			foreach (var item in BaseView.SystemsUIList(Trade.Client.Enums.SubSystemTypes.PurchasesSS))
			{
				TileView.TileBar.Items.Add(item);
			}

			ASFontHelper.SetFontSettings(this);
		}
	}
}
