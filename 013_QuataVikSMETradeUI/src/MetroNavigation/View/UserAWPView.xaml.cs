/*
 * Builds the UserAWP page at load time. It sets the page's subsystem and title, and removes the
 * title glyph for a non-admin who can reach exactly one subsystem. It styles the title, sets the
 * background and fills the tile bar with the UserAWP subsystem's items. Font settings are applied
 * last, after every tile has been added.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Helpers;
using DevExpress.Xpf.Core.MvvmSample;
using System.Windows;
using System.Windows.Controls;

namespace QuataVik.SME.Trade.UI.MetroNavigation.View
{
    /// <summary>
    /// Interaction logic for UserAWPView.xaml
    /// </summary>
    public partial class UserAWPView : ModuleView
    {
        public UserAWPView()
        {
            InitializeComponent();
            UserAWPPage.SubSystem = Trade.Client.Enums.SubSystemTypes.UserAWP;
            this.UserAWPPageTitle.Content = SME.Common.Resources.UserAWP;
            // Admins always keep the glyph, whatever their count of accessible subsystems.
            if (!Settings.LoginService.IsAdmin && Settings.UserAccessService.GetAccessibleSubsystems().Count == 1)
            {
                this.UserAWPPageTitle.Glyph = null;
            }
            this.UserAWPPageTitle.VerticalAlignment = VerticalAlignment.Center;
            this.UserAWPPageTitle.Margin = new Thickness(5, 0, 0, 0);
            this.UserAWPPageTitle.FontSize = 17;
            Background = Settings.GetBackgroundBrush();
            foreach (var item in BaseView.SystemsUIList(Trade.Client.Enums.SubSystemTypes.UserAWP))
            {
                TileView.TileBar.Items.Add(item);
            }
            ASFontHelper.SetFontSettings(this);
        }
    }
}
