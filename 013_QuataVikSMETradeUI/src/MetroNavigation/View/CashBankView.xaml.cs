/*
 * Sets up the cash-and-bank module page once its XAML loads. It tags the page with the CashBankSS
 * subsystem, then sets and styles the title and applies the shared background. It adds the
 * tile-bar links to other subsystems from BaseView.SystemsUIList, which leaves cash and bank
 * itself out.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using QuataVik.SME.Common;

namespace QuataVik.SME.Trade.UI.MetroNavigation.View
{
    /// <summary>
    /// Interaction logic for CashBankView.xaml
    /// </summary>
    public partial class CashBankView : DevExpress.Xpf.Core.MvvmSample.ModuleView
    {
        public CashBankView()
        {
            this.InitializeComponent();
            CashBankPage.SubSystem = Trade.Client.Enums.SubSystemTypes.CashBankSS;
            CashBankPageTitle.Content = Trade.Common.Resources.CashBank;
            // For a non-admin who can reach only one subsystem, the title's glyph is removed;
            // everyone else keeps it.
            if (!Core.UI.Settings.LoginService.IsAdmin && Core.UI.Settings.UserAccessService.GetAccessibleSubsystems().Count == 1)
            {
                CashBankPageTitle.Glyph = null;
            }
            CashBankPageTitle.VerticalAlignment = VerticalAlignment.Center;
            CashBankPageTitle.Margin = new Thickness(5, 0, 0, 0);
            CashBankPageTitle.FontSize = 17;

            Background = Core.UI.Settings.GetBackgroundBrush();

            var listSysTileBarItem = BaseView.SystemsUIList(Trade.Client.Enums.SubSystemTypes.CashBankSS);
            foreach (var item in listSysTileBarItem)
            {
                TileView.TileBar.Items.Add(item);
            }

            Core.UI.Helpers.ASFontHelper.SetFontSettings(this);
        }
    }
}
