/*
 * Checks for and applies program, database and UI upgrades. TryUpdateAppFiles shows an update
 * window on the UI dispatcher. If the user accepts, it applies the update and closes the host; if
 * an update is required but was not applied, it logs out and throws. TryUpdateApp first asks the
 * server whether the database needs an upgrade, and if so backs it up and runs the upgrade as a
 * data processing request. It then checks for a UI upgrade and throws when the database version is
 * below the UI manager's minimum service version.
 */
using System.Text.Json;
using System.Windows;
using System.Windows.Input;
using AppLife.Api;
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Exceptions;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.AppManager;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core.UI.DPR;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.Helpers.Backups;
using QuataVik.SME.Core.UI.VersionManagement;
using Microsoft.Extensions.DependencyInjection;
using Resources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Core.UI.Services;

public class AppUpdateService : IAppUpdateService
{
    public bool UpdateAvailable { get; set; }

    public void TryUpdateAppFiles(bool updateRequired = false)
    {
        bool endProgram = false;
        try
        {
            bool updateApplied = false;

            // Runs through the dispatcher because it creates and shows a window; updateApplied is
            // set inside the lambda and read after Invoke returns.
            Settings.HostingEnvironment.Dispatcher.Invoke(() =>
            {
                // The wait cursor covers only the window's construction and is cleared before the
                // modal dialog opens.
                Mouse.OverrideCursor = Cursors.Wait;
                var win = new AppUpdateWindow();
                Mouse.OverrideCursor = null;
                if (win.ShowDialog().Value)
                {
                    Settings.HostingEnvironment.DisableTimerPing();
                    var options = ApplyUpdateOptions.RunNewVersionAfterUpdate;

                    var customKeys = new Dictionary<string, string>
                    {
                        { "AppPath", AppDomain.CurrentDomain.BaseDirectory }
                    };
                    // The new version is started after the update, and the program's base
                    // directory is passed under the custom key "AppPath"; the host is then closed.
                    win.Controller.ApplyUpdate(options, customKeys);
                    Settings.HostingEnvironment.Close();
                    updateApplied = true;
                }
            });
            // endProgram is set before throwing, so the catch below rethrows this exception
            // instead of passing it to ErrorHandler; any other exception is reported and
            // swallowed.
            if (!updateApplied & updateRequired)
            {
                Settings.LoginService.Logout();
                endProgram = true;
                throw new ASException(string.Format(Resources.ExeVersOldNeedUpdate, Settings.AppVersionString));
            }   
        }
        catch (Exception ex)
        {
            if (endProgram)
                throw;
            Settings.ErrorHandler(ex, true);
        }
    }

    static void TryUpdateDb()
    {
        string messageShown = Settings.CreateApiClient().AppManager.CheckDbUpgrade();

        bool continueOperations = true;
        // A non-empty message from CheckDbUpgrade means an upgrade is pending; its text also goes
        // into the error message and the backup comment.
        if (!string.IsNullOrWhiteSpace(messageShown))
        {
            if (ConfigHelper.PrilaLorLogin)
                throw new RESTException(string.Format(Resources.DbVersOldNeedOldUI, messageShown));

            try
            {
                // The backup file name is the database name followed by the current date and time,
                // so backups taken at different times get different names.
                var dbBackupWindow = new BackupRestoreProgressWindow(new BackupRestoreRequest
                {
                    Type = OperationTypes.Backup,
                    ServiceAddress = Settings.LoginService.EdgeServiceAddress,
                    DatabaseName = Settings.LoginService.Database,
                    DoNotArchiveBackup = true,
                    FileName = $"{Settings.LoginService.Database} {DateTime.Now.FormatYYYYMMDD()} {DateTime.Now.FormatHHMMSS()}",
                    Comment = string.Format(Resources.VersionChangeToX, messageShown)
                }, 
                true);
                dbBackupWindow.ShowDialog();
            }
            catch
            {
                string message = string.Format(Resources.BackUpError, Settings.LoginService.Database);
                Serilog.Log.Error(message, $"Database {Settings.LoginService.Database}");
                // If the backup fails, the user decides whether to upgrade anyway; No is the
                // default button, and choosing it skips the upgrade and logs out.
                if (MessageBox.Show(message + " \r\n" + Resources.AskContinue, Settings.ProgramName,
                        MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.No)
                {
                    continueOperations = false;
                }
            }

            if (continueOperations)
            {
                // Jobs are deleted and the upgrade runs only after the backup step; afterwards
                // StoreInUserBasedLocalStorage is switched off before the local SQLite storage
                // database is deleted.
                Settings.CreateApiClient().AppManager.DeleteJobs();
                var requestModel = new DBUpgradeRequest();
                DataProcessingRequestHelper.Execute(DPRType.Other, "DbUpgrade",
                                    requestModel, 1, 0, null, null,
                                    Resources.DBVersionUpgrade, true);

                var storageService = Settings.ServiceProvider.GetRequiredService<SQLiteStorageService>();
                storageService.StoreInUserBasedLocalStorage = false;
                storageService.DeleteDatabase();
            }
            else
                Settings.HostingEnvironment.LogOut(false);
        }
    }

    static void TryUpdateUI()
    {
        var uiManager = Settings.ServiceProvider.GetRequiredService<IUIManager>();

        if (uiManager.CheckUpgrade())
        {
            var uiUpgrader = new UIUpgrade();
            uiUpgrader.ShowMultilineProgressWindow();
        }
        // DBVersionNew must parse as a Version; a value below ServiceMinVersion throws, and the
        // message reports VersionInDB.
        if (new Version(Settings.ParametersService.DBVersionNew()) < uiManager.ServiceMinVersion)
            throw new ASException(string.Format(Resources.ExeVersNewerThenServiceVersion, uiManager.VersionInDB));
    }

    public void TryUpdateApp()
    {
        // The database step runs first; if it throws, the UI check is skipped.
        TryUpdateDb();
        TryUpdateUI();
    }
}
