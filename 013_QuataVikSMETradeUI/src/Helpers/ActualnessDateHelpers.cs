/*
 * Lets an administrator change the actualness date in a modal window and keeps the status bar in
 * step with the server's check of that date. IsActualnessDateCorrect asks the trade client's
 * common services for the check and passes the result to the hosting environment's status bar.
 * ChangeActualnessDate blocks logins while the window is open, then refreshes that status after a
 * confirmed dialog. It turns logins back on and refreshes parameters on both the normal and the
 * exception path.
 */
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core.UI;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.UI.Documents;
using System;
using System.Windows;

using CommonResources = QuataVik.SME.Common.Resources;
using Resources = QuataVik.SME.Trade.Common.Resources;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;

namespace QuataVik.SME.Trade.UI.Helpers
{
    public static class ActualnessDateHelpers
    {
        public static void IsActualnessDateCorrect()
        {
            var result = TradeSettings.CreateTradeClient().CommonServices.InnerIsActualnessDateCorrect();
            Settings.HostingEnvironment.RefreshActualnessDateStatusBar(result);
        }

        public static void ChangeActualnessDate()
        {
            // Users who are not logged in, or are not admins, get no window and no message.
            if (Settings.LoginService.IsLoggedIn && Settings.LoginService.IsAdmin)
            {
                try
                {                    
                    // Logins stay disabled only until one of the two re-enable calls below runs.
                    Settings.ParametersService.AllowLogin_set(false);
                    ChangeActualnessDateWindow window = new ChangeActualnessDateWindow();
                    if (window.ShowDialog().Value)
                    {
                        // ResultDialog separates a successful change from one that produced
                        // errors, but the status bar is refreshed in both branches.
                        if(window.ResultDialog)
                        {
                            IsActualnessDateCorrect();
                            MessageBox.Show(Resources.ChangeActualnessDateSucc,
                                         Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Information);
                        }
                        else
                        {
                            IsActualnessDateCorrect();
                            // The error report opens only when the window built one and it has at
                            // least one row.
                            if (window.ReportErrorList != null && window.ReportErrorList.RowsCount > 0)
                                window.ReportErrorList.Show();
                        }
                    }

                    Settings.ParametersService.AllowLogin_set(true);
                    Settings.ParametersService.Refresh();
                }
                catch (Exception ex)
                {
                    // Login is re-enabled here too, so an exception anywhere above does not leave
                    // logins blocked before the error is reported.
                    Settings.ParametersService.AllowLogin_set(true);
                    Settings.ParametersService.Refresh();
                    Settings.ErrorHandler(ex);
                }
            }
        }
    }
}
