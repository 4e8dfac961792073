/*
 * Main navigation module that builds one static show-module command for each section module during
 * command initialization. Because the commands are static, every NavigationMain instance
 * overwrites the same commands, and they stay null until InitializeCommands has run.
 * ShowMainCommand is a property and the other commands are public fields; GroupIndex is a plain
 * settable value.
 */
using DevExpress.Mvvm;
using DevExpress.Xpf.Core.MvvmSample;
using System.Windows.Input;

namespace QuataVik.SME.Trade.UI.MetroNavigation.ViewModel
{
    public class NavigationMain : MainModule
    {
        public int GroupIndex { get; set; }
        public static ICommand ShowMainCommand { get; set; }
        public static ICommand ShowPurchaseViewCommand;
        public static ICommand ShowSaleViewCommand;
        public static ICommand ShowPointOfSaleViewCommand;
        public static ICommand ShowStorageViewCommand;
        public static ICommand ShowCashBankViewCommand;
        public static ICommand ShowAnalysisReportsCommand;
        public static ICommand ShowEInvoicingViewCommand;
        public static ICommand ShowAdminToolsViewCommand;
        public static ICommand ShowUserAWPViewCommand;

        /// <summary>
        /// The base command setup runs first, then each section command is assigned once per call.
        /// </summary>
        protected override void InitializeCommands()
        {
            base.InitializeCommands();
            // ShowMainCommand targets NavigationMain itself, so it returns to this module.
            ShowMainCommand = CreateShowModuleCommand<NavigationMain>();
            ShowPurchaseViewCommand = this.CreateShowModuleCommand<PurchaseModel>();
            ShowSaleViewCommand = this.CreateShowModuleCommand<SaleModel>();
            ShowPointOfSaleViewCommand = this.CreateShowModuleCommand<PointOfSaleModel>();
            ShowStorageViewCommand = this.CreateShowModuleCommand<StorageModel>();
            ShowCashBankViewCommand = this.CreateShowModuleCommand<CashBankModel>();
            ShowAnalysisReportsCommand = this.CreateShowModuleCommand<AnalysisReportsModel>();
            ShowEInvoicingViewCommand = this.CreateShowModuleCommand<eInvoicingModel>();
            // The admin tools command is built the same way, even though AdminToolsModel derives
            // from Module rather than MainModule.
            ShowAdminToolsViewCommand = this.CreateShowModuleCommand<AdminToolsModel>();
            ShowUserAWPViewCommand = this.CreateShowModuleCommand<UserAWPModel>();
        }
    }
}
