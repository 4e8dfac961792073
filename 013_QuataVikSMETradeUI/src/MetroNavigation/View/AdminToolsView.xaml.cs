/*
 * Administrative-tools module view: it loads its XAML, points the embedded navigation page at the
 * AdminTools subsystem, styles the title and fills the tile bar.
 */
using System.Windows;
using System.Windows.Controls;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Common;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.MvvmSample;
using DevExpress.Xpf.Navigation;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.MetroNavigation.View
{
	/// <summary>
	///     Interaction logic for AdminToolsView.xaml
	/// </summary>
	public partial class AdminToolsView : ModuleView
	{
		public AdminToolsView()
		{
			InitializeComponent();

			// Setting SubSystem builds the link page at once, so NavPage must already exist, which
			// InitializeComponent ensures.
			NavPage.SubSystem = Trade.Client.Enums.SubSystemTypes.AdminTools;
			PageTitle.Content = CommonResources.AdministrativeTools;
			PageTitle.VerticalAlignment = VerticalAlignment.Center;
			PageTitle.Margin = new Thickness(5,0,0,0);
			PageTitle.FontSize = 17;
			Background = Settings.GetBackgroundBrush();

			foreach (TileBarItem i in BaseView.SystemsUIList(Trade.Client.Enums.SubSystemTypes.AdminTools))
			{
				TileView.TileBar.Items.Add(i);
			}
			// Font settings are applied last, after the tiles and title are in place.
			ASFontHelper.SetFontSettings(this);
		}
	}
}
