/*
 * Builds the sales navigation page. It marks the page with the sales subsystem, sets the title and
 * background, and drops the title glyph for a non-admin user with exactly one accessible
 * subsystem; it then appends that subsystem's tiles from BaseView.SystemsUIList and applies font
 * settings.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Common;
using System.Windows;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.MetroNavigation.View
{
	/// <summary>
	/// Interaction logic for SaleView.xaml
	/// </summary>
	public partial class SaleView : DevExpress.Xpf.Core.MvvmSample.ModuleView
	{
		public SaleView()
		{
			InitializeComponent();

			SalePage.SubSystem = Trade.Client.Enums.SubSystemTypes.SalesSS;

			SalePageTitle.Content = CommonResources.Sales;

			if (!Core.UI.Settings.LoginService.IsAdmin && Core.UI.Settings.UserAccessService.GetAccessibleSubsystems().Count == 1)
			{
				SalePageTitle.Glyph = null;
			}

			SalePageTitle.VerticalAlignment = VerticalAlignment.Center;
			SalePageTitle.Margin = new Thickness(5, 0, 0, 0);
			SalePageTitle.FontSize = 17;
			Background = Core.UI.Settings.GetBackgroundBrush();
			// Tiles for the sales subsystem are appended after any tiles already in the bar.
			foreach (var item in BaseView.SystemsUIList(Trade.Client.Enums.SubSystemTypes.SalesSS))
			{
				TileView.TileBar.Items.Add(item);
			}

			ASFontHelper.SetFontSettings(this);
		}
	}
}
