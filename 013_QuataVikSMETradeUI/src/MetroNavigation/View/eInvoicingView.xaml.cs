/*
 * Sets up the e-invoicing module page once its XAML loads. It tags the page with the eInvoicingSS
 * subsystem, styles the title, applies the shared background and adds tile-bar links from
 * BaseView.SystemsUIList that leave e-invoicing out.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using QuataVik.SME.Common;

namespace QuataVik.SME.Trade.UI.MetroNavigation.View
{
    /// <summary>
    /// Interaction logic for eInvoicingView.xaml
    /// </summary>
    public partial class eInvoicingView : DevExpress.Xpf.Core.MvvmSample.ModuleView
    {
        public eInvoicingView()
        {
            this.InitializeComponent();
            EInvPage.SubSystem = Trade.Client.Enums.SubSystemTypes.eInvoicingSS;
            // Unlike the analysis and cash-and-bank pages, no access check clears the title's
            // glyph here, so every user keeps it.
            EInvPageTitle.Content = SME.Common.Resources.EInvoicing;
            EInvPageTitle.VerticalAlignment = VerticalAlignment.Center;
            EInvPageTitle.Margin = new Thickness(5, 0, 0, 0);
            EInvPageTitle.FontSize = 17;

            Background = Core.UI.Settings.GetBackgroundBrush();

            var listSysTileBarItem = BaseView.SystemsUIList(Trade.Client.Enums.SubSystemTypes.eInvoicingSS);
            foreach (var item in listSysTileBarItem)
            {
                TileView.TileBar.Items.Add(item);
            }

            Core.UI.Helpers.ASFontHelper.SetFontSettings(this);
        }
    }
}
