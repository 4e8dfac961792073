/*
 * Builds the storage page at load time. It sets the page's subsystem and title, and removes the
 * title glyph for a non-admin who can reach exactly one subsystem. It styles the title, sets the
 * background and fills the tile bar with the storage subsystem's items. Font settings are applied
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
    /// StorageView.xaml-ի փոխազդեցության տրամաբանությունը
    /// </summary>
    public partial class StorageView : ModuleView
    {
        public StorageView()
        {
            InitializeComponent();
            StoragePage.SubSystem = Trade.Client.Enums.SubSystemTypes.StorageSS;
            this.StoragePageTitle.Content = SME.Common.Resources.Storage;
            // Admins always keep the glyph, whatever their count of accessible subsystems.
            if(!Settings.LoginService.IsAdmin && Settings.UserAccessService.GetAccessibleSubsystems().Count == 1)
            {
                this.StoragePageTitle.Glyph = null;
            }
            this.StoragePageTitle.VerticalAlignment = VerticalAlignment.Center;
            this.StoragePageTitle.Margin = new Thickness(5, 0, 0, 0);
            this.StoragePageTitle.FontSize = 17;            
            Background = Settings.GetBackgroundBrush();
            foreach (var item in BaseView.SystemsUIList(Trade.Client.Enums.SubSystemTypes.StorageSS))
            {
                TileView.TileBar.Items.Add(item);
            }
            ASFontHelper.SetFontSettings(this);
        }
    }
}
