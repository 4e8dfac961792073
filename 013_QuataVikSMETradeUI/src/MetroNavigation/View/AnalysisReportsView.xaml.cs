/*
 * Sets up the analysis-and-reports module page in code once its XAML is loaded. It tags the page
 * with the AnalysisReports subsystem and fills and styles the title. It applies the shared
 * background brush and fills the tile bar with links to the other subsystems the user can open, as
 * built by BaseView.SystemsUIList.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using QuataVik.SME.Common;

namespace QuataVik.SME.Trade.UI.MetroNavigation.View
{
    /// <summary>
    /// Interaction logic for AnalysisReportsView.xaml
    /// </summary>
    public partial class AnalysisReportsView : DevExpress.Xpf.Core.MvvmSample.ModuleView
    {
        public AnalysisReportsView()
        {
            this.InitializeComponent();
            AnalysisReportsViewPage.SubSystem = Trade.Client.Enums.SubSystemTypes.AnalysisReports;
            AnalysisReportsPageTitle.Content = SME.Common.Resources.AnalysisCaption;
            // A user with no admin rights who can reach exactly one subsystem gets the title's
            // glyph cleared. An admin, or a user with two or more subsystems, keeps it.
            if (!Core.UI.Settings.LoginService.IsAdmin && Core.UI.Settings.UserAccessService.GetAccessibleSubsystems().Count == 1)
            {
                AnalysisReportsPageTitle.Glyph = null;
            }
            AnalysisReportsPageTitle.VerticalAlignment = VerticalAlignment.Center;
            AnalysisReportsPageTitle.Margin = new Thickness(5, 0, 0, 0);
            AnalysisReportsPageTitle.FontSize = 17;
            
            Background = Core.UI.Settings.GetBackgroundBrush();

            var listSysTileBarItem = BaseView.SystemsUIList(Trade.Client.Enums.SubSystemTypes.AnalysisReports);
            foreach (var item in listSysTileBarItem)
            {
                TileView.TileBar.Items.Add(item);
            }

            Core.UI.Helpers.ASFontHelper.SetFontSettings(this);
        }
    }
}
