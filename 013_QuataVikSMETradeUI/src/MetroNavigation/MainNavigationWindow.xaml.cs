/*
 * Builds the module list on MvvmRoot and converts between the active module, string keys and
 * numeric subsystem ids. The constructor takes one of two paths. It either registers only the
 * module for a user's single accessible subsystem, or it registers NavigationMain and then every
 * section module, adding UserAWP only when its navigator name is set. The keys
 * GetCurrentModuleCode returns are the same keys NavigateToCommandByKey and GetSubSystemByKey
 * accept, so a key read from one can be passed to the others. Font settings are applied last,
 * after either path.
 */
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.UI.MetroNavigation.View;
using QuataVik.SME.Trade.UI.MetroNavigation.ViewModel;
using DevExpress.Xpf.Core.MvvmSample;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using QuataVik.SME.Common.Parameters;

namespace QuataVik.SME.Trade.UI.MetroNavigation
{
  /// <summary>
  /// Interaction logic for MainNavigationWindow.xaml
  /// </summary>
  public partial class MainNavigationWindow : UserControl
  {
    public MainNavigationWindow()
    {
      InitializeComponent();
      // This single-module path runs only when the session is online, the user is not an admin and
      // exactly one subsystem is accessible. An admin or an offline session gets the full
      // navigation even with one subsystem.
      if (!Settings.IsOffline && !Settings.LoginService.IsAdmin && Settings.UserAccessService.GetAccessibleSubsystems().Count == 1)
      {
        MvvmRoot.BeginInit();
        // Subsystem ids here match the numbers GetSubSystemByKey returns. An id with no case here,
        // such as 6, leaves MvvmRoot with no module registered.
        switch (Settings.UserAccessService.GetAccessibleSubsystems()[0].SubsystemId)
        {
          case 1:
            MvvmRoot.Modules.Add(new ModuleDescription { ModuleType = typeof(PurchaseModel), ViewType = typeof(PurchaseView) });
            break;
          case 2:
            MvvmRoot.Modules.Add(new ModuleDescription { ModuleType = typeof(SaleModel), ViewType = typeof(SaleView) });
            break;
          case 7:
            MvvmRoot.Modules.Add(new ModuleDescription { ModuleType = typeof(PointOfSaleModel), ViewType = typeof(PointOfSaleView) });
            break;
          case 3:
            MvvmRoot.Modules.Add(new ModuleDescription { ModuleType = typeof(StorageModel), ViewType = typeof(StorageView) });
            break;
          case 4:
            MvvmRoot.Modules.Add(new ModuleDescription { ModuleType = typeof(CashBankModel), ViewType = typeof(CashBankView) });
            break;
          case 5:
            MvvmRoot.Modules.Add(new ModuleDescription { ModuleType = typeof(AnalysisReportsModel), ViewType = typeof(AnalysisReportsView) });
            break;
          case 8:
            MvvmRoot.Modules.Add(new ModuleDescription { ModuleType = typeof(eInvoicingModel), ViewType = typeof(eInvoicingView) });
            break;
          case 9:
            MvvmRoot.Modules.Add(new ModuleDescription { ModuleType = typeof(AdminToolsModel), ViewType = typeof(AdminToolsView) });
            break;
        }
        MvvmRoot.EndInit();
      }
      else
      {
        // NavigationMain is registered alone inside its own BeginInit/EndInit pair. The section
        // modules below are added after EndInit, outside that pair.
        MvvmRoot.BeginInit();
        MvvmRoot.Modules.Add(new ModuleDescription { ModuleType = typeof(NavigationMain), ViewType = typeof(MainView) });
        MvvmRoot.EndInit();

        MvvmRoot.Modules.Add(new ModuleDescription { ModuleType = typeof(PurchaseModel), ViewType = typeof(PurchaseView) });
        MvvmRoot.Modules.Add(new ModuleDescription { ModuleType = typeof(CashBankModel), ViewType = typeof(CashBankView) });
        MvvmRoot.Modules.Add(new ModuleDescription { ModuleType = typeof(StorageModel), ViewType = typeof(StorageView) });
        MvvmRoot.Modules.Add(new ModuleDescription { ModuleType = typeof(SaleModel), ViewType = typeof(SaleView) });
        MvvmRoot.Modules.Add(new ModuleDescription { ModuleType = typeof(PointOfSaleModel), ViewType = typeof(PointOfSaleView) });
        MvvmRoot.Modules.Add(new ModuleDescription { ModuleType = typeof(AnalysisReportsModel), ViewType = typeof(AnalysisReportsView) });
        MvvmRoot.Modules.Add(new ModuleDescription { ModuleType = typeof(eInvoicingModel), ViewType = typeof(eInvoicingView) });
        MvvmRoot.Modules.Add(new ModuleDescription { ModuleType = typeof(AdminToolsModel), ViewType = typeof(AdminToolsView) });
        // UserAWP is added only when the parameters service returns a non-blank navigator name. A
        // null, empty or whitespace name leaves it out.
        if (!String.IsNullOrWhiteSpace(Settings.ParametersService.UserAWPNavigatorName()))
        {
          MvvmRoot.Modules.Add(new ModuleDescription { ModuleType = typeof(UserAWPModel), ViewType = typeof(UserAWPView) });

        }
      }
      // This runs after both branches, so the font settings are applied whichever modules were
      // registered.
      ASFontHelper.SetFontSettings(this);
    }

    /// <summary>
    /// Maps the current module's runtime type to a key by exact type equality, so a subclass of a
    /// listed model falls through to the default. Any unlisted type gives "Main". eInvoicingModel
    /// maps to "EInvoicing", not to its type name.
    /// </summary>
    public string GetCurrentModuleCode()
    {
      var type = MvvmRoot.MainModule.CurrentModule.GetType();
      if (type == typeof(NavigationMain)) return "Main";
      if (type == typeof(PurchaseModel)) return "PurchaseModel";
      if (type == typeof(SaleModel)) return "SaleModel";
      if (type == typeof(PointOfSaleModel)) return "PointOfSaleModel";
      if (type == typeof(StorageModel)) return "StorageModel";
      if (type == typeof(CashBankModel)) return "CashBankModel";
      if (type == typeof(AnalysisReportsModel)) return "AnalysisReportsModel";
      if (type == typeof(eInvoicingModel)) return "EInvoicing";
      if (type == typeof(AdminToolsModel)) return "AdminToolsModel";
      if (type == typeof(UserAWPModel)) return "UserAWPModel";


      return "Main";

    }

    /// <summary>
    /// Picks the static NavigationMain command for the key and executes it with a null parameter. A
    /// null key becomes an empty string and matches no case, as "Main" and unknown keys also do, so
    /// nothing is executed.
    /// </summary>
    public void NavigateToCommandByKey(string sKey)
    {
      ICommand commandToExecute = null;
      switch (sKey ?? "")
      {
        case "PurchaseModel":
          commandToExecute = NavigationMain.ShowPurchaseViewCommand;
          break;
        case "SaleModel":
          commandToExecute = NavigationMain.ShowSaleViewCommand;
          break;
        case "PointOfSaleModel":
          commandToExecute = NavigationMain.ShowPointOfSaleViewCommand;
          break;
        case "StorageModel":
          commandToExecute = NavigationMain.ShowStorageViewCommand;
          break;
        case "CashBankModel":
          commandToExecute = NavigationMain.ShowCashBankViewCommand;
          break;
        case "AnalysisReportsModel":
          commandToExecute = NavigationMain.ShowAnalysisReportsCommand;
          break;
        case "EInvoicing":
          commandToExecute = NavigationMain.ShowEInvoicingViewCommand;
          break;
        case "AdminToolsModel":
          commandToExecute = NavigationMain.ShowAdminToolsViewCommand;
          break;
        case "UserAWPModel":
          commandToExecute = NavigationMain.ShowUserAWPViewCommand;
          break;

      }

      if (commandToExecute != null) commandToExecute.Execute(null);
    }

    /// <summary>
    /// Returns the subsystem id for a key, using the same numbers as the constructor switch; for
    /// example "StorageModel" gives 3 and "PointOfSaleModel" gives 7. "B2BModel" gives 6 and
    /// "UserAWPModel" gives 100, and the constructor switch has no case for either. "Main", null
    /// and unknown keys all give 0.
    /// </summary>
    public short GetSubSystemByKey(string sKey)
    {
      switch (sKey)
      {
        case "PurchaseModel":
          return 1;
        case "SaleModel":
          return 2;
        case "PointOfSaleModel":
          return 7;
        case "StorageModel":
          return 3;
        case "CashBankModel":
          return 4;
        case "AnalysisReportsModel":
          return 5;
        case "B2BModel":
          return 6;
        case "EInvoicing":
          return 8;
        case "AdminToolsModel":
          return 9;
        case "UserAWPModel":
          return 100;
        default:
          return 0;
      }
    }
  }
}
