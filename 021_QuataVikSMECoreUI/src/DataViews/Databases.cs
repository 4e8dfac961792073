/*
 * Lists databases, with optional size and free-space columns and a backup-policy column controlled
 * by two boolean parameters. The parameter dialog sets them, ApplyParametersToDataProvider
 * forwards them, and BeforeLoadData shows or hides the matching columns. Add, Edit and View open
 * DatabaseWindow with the database's user roles. Context functions offer restore, reindexing and
 * auto-backup settings. Restore and reindex are enabled only for the database the user is logged
 * into.
 */
namespace QuataVik.SME.Core.UI.DataViews
{
    using System.Collections.Generic;
    using System.Linq;
    using QuataVik.SME.Core.UI.Controls;
    using QuataVik.SME.Core.UI.Documents;
    using System.Windows;
    using System.Collections.Concurrent;
    using System;
    using QuataVik.SME.Client;
    using QuataVik.SME.Common.Models.AppManager;

    /// <summary>
    /// Базы данных
    /// </summary>
    [DataView(Common.SmartEnums.DataProviderTypeSE.DatabasesConst)]
    public class Databases : DataView<DataViewsData.DatabasesDataProvider.DataRow, DataViewsData.DatabasesDataProvider.Param>
    {
        public Databases()
        {
            DataProvider = new DataViewsData.DatabasesDataProvider();

            // Both options start unchecked, so sizes and backup policy are hidden by default.
            AddParameter("ShowDatabasesSizes", Common.Resources.ShowDatabasesSizes, false);
            AddParameter("ShowAutoBackupOptions", Common.Resources.ShowAutoBackupOptions, false);

            FillColumnsFromDataProvider();
        }

        public override void BeforeLoadData(DataViewPanel dvp)
        {
            base.BeforeLoadData(dvp);

            dvp.Set_ColumnSortOrder("Name", DevExpress.Data.ColumnSortOrder.Ascending);
            // Size and FreeSpace follow ShowDatabasesSizes, and BackupPolicy follows
            // ShowAutoBackupOptions.
            dvp.Set_ColumnVisible("Size", ParamShowDatabasesSizes);
            dvp.Set_ColumnVisible("FreeSpace", ParamShowDatabasesSizes);
            dvp.Set_ColumnVisible("BackupPolicy", ParamShowAutoBackupOptions);
        }

        public override void InitContextFunctions()
        {
            if (Settings.HostingEnvironment.CurrentViewPanel == null)
            {
                return;
            }

            if (Settings.HostingEnvironment.CurrentViewPanel.FocusedRow() is DataViewsData.DatabasesDataProvider.DataRow row)
            {
                // Restore and reindex stay in the menu for other databases but are disabled. They
                // are enabled only when the row's id matches the logged-in database id.
                var editEnabled = row.DbId == Settings.LoginService.DatabaseId;
                Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "RestoreDatabase", Common.Resources.Restore, RestoreDatabase, isEnabled: editEnabled);
                Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "ReIndex", Common.Resources.ReIndex, ReIndex, isEnabled: editEnabled);
                // Auto-backup settings are not offered when ConfigHelper.PrilaLorLogin is set.
                if(! Helpers.ConfigHelper.PrilaLorLogin)
                    Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "AutoBackupOptions", Common.Resources.AutoBackupOptions, AutoBackupOptions);
            }
        }

        /// <summary>
        /// Creating a database requires database-admin rights outside demo mode.
        /// </summary>
        public override bool AllowAdd => Settings.LoginService.IsDBAdmin && ! Settings.LoginService.DemoMode;

        public override bool AllowEdit => true;

        public override bool AllowView => true;

        public override bool DialogSupported => true;

        public override string HelpId => "AdminTools_Databases";

        public override DataViewParametersDialogWindow CreateDialog(bool useParamValues, bool isRefreshMode)
        {
            return new DataViewDialog(this, useParamValues);
        }

        protected override void ApplyParametersToDataProvider()
        {
            base.ApplyParametersToDataProvider();
            ParametersProvider.ShowDatabasesSizes = ParamShowDatabasesSizes;
            ParametersProvider.ShowAutoBackupOptions = ParamShowAutoBackupOptions;
        }

        public override void Add()
        {
            // A new record starts with the default role set from DatabaseHelper.
            var record = new UI.Directories.Database { UsersRoles = Helpers.DatabaseHelper.GetNewDatabaseUserRoles() };
            var window = new UI.Directories.DatabaseWindow(DialogWindowMode.NewMode, record);
            window.ShowDialog();
        }

        public override void Edit()
        {
            ShowDatabaseWindow(DialogWindowMode.EditMode);
        }

        public override void View()
        {
            ShowDatabaseWindow(DialogWindowMode.ViewMode);
        }

        /// <summary>
        /// Shared by Edit and View. It builds the record from the focused row and loads that
        /// database's user roles by its id.
        /// </summary>
        private static void ShowDatabaseWindow(DialogWindowMode mode)
        {
            if (Settings.HostingEnvironment.CurrentViewPanel == null)
            {
                return;
            }

            if (Settings.HostingEnvironment.CurrentViewPanel.FocusedRow() is DataViewsData.DatabasesDataProvider.DataRow row)
            {
                var record = new UI.Directories.Database
                {
                    DbId = row.DbId,
                    Name = row.Name,
                    Caption = row.Caption,
                    UsersRoles = Helpers.DatabaseHelper.GetDatabaseUserRoles(row.DbId)
                };
                var window = new UI.Directories.DatabaseWindow(mode, record);
                window.ShowDialog();
            }
        }

        private void RestoreDatabase()
        {
            if (Settings.HostingEnvironment.CurrentViewPanel == null)
            {
                return;
            }

            if (Settings.HostingEnvironment.CurrentViewPanel.FocusedRow() is not DataViewsData.DatabasesDataProvider.DataRow row)
            {
                return;
            }

            // Nothing happens unless the user answers Yes. The default answer is No.
            if (MessageBox.Show(Common.Resources.ConfirmRestore, Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Warning, MessageBoxResult.No) != MessageBoxResult.Yes)
            {
                return;
            }

            // The restore window is opened for the row's own service address and database name.
            var win = new BackupRestoreDialogWindow(row.ServiceAddress, row.Name);
            win.ShowDialog();
        }

        private void ReIndex()
        {
            var dbIndexerRequest = new DBIndexerRequest();

            // Answering No still runs reindexing, just without DeleteSpecSymbols.
            if (System.Windows.MessageBox.Show(Common.Resources.DeleteIncorrectSymbols, Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Warning, MessageBoxResult.No) == MessageBoxResult.Yes)
            {
                dbIndexerRequest.DeleteSpecSymbols = true;
            }

            try
            {
                // Sends a "DbIndexer" processing request. Any exception is caught and shown as a
                // failure message rather than passed on.
                DPR.DataProcessingRequestHelper.Execute<DBIndexerRequest, DBIndexerResponse>(Common.Enums.DPRType.Other, "DbIndexer", dbIndexerRequest, 1, 0);
                System.Windows.MessageBox.Show(Common.Resources.ReindexingSuccesfully, Settings.ProgramName, MessageBoxButton.OK);
            }
            catch (Exception)
            {
                System.Windows.MessageBox.Show(Common.Resources.ReindexingFailed, Settings.ProgramName, MessageBoxButton.OK);
            }
        }

        public bool ParamShowDatabasesSizes
        {
            get => (bool)(Parameters["ShowDatabasesSizes"].Value);
            set => Parameters["ShowDatabasesSizes"].Value = value;
        }

        public bool ParamShowAutoBackupOptions
        {
            get => (bool)(Parameters["ShowAutoBackupOptions"].Value);
            set => Parameters["ShowAutoBackupOptions"].Value = value;
        }
        private void AutoBackupOptions()
        {
            // Works on the selection or, if none, the focused row. A null or empty list ends the
            // method.
            var selectedList = Settings.HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<DataViewsData.DatabasesDataProvider.DataRow>();
            if (null == selectedList || selectedList.Count == 0)
                return;

            var win = new StandartWindow.Backups.AutoBackupOptionsWindow(selectedList);
            // Convert.ToBoolean treats a null dialog result as false. After a change, a single
            // database is updated by its DbId, and several databases cause a full refresh of the
            // panel.
            if (Convert.ToBoolean(win.ShowDialog()))
                if (selectedList.Count == 1)
                {
                    List<object> forSelect = selectedList.Select(x => (object)x.DbId).ToList();
                    DVP.Update(forSelect);
                }
                else
                    DVP.Refresh(false);
        }

        private class DataViewDialog : DataViewParametersDialogWindow
        {
            private Databases _dataView;
            private CheckEditExt _showDatabasesSizes;
            private CheckEditExt _showAutoBackupOptions;

            public DataViewDialog(Databases dataView, bool useParamValues) : base(dataView)
            {
                this._dataView = dataView;
                Caption = _dataView.Caption;

                _showDatabasesSizes = AddBooleanControl("ShowDatabasesSizes", Common.Resources.ShowDatabasesSizes, !useParamValues);
                // A box is checked only when the existing values are reused and the parameter is
                // true. Otherwise it starts unchecked.
                _showDatabasesSizes.IsChecked = useParamValues && _dataView.ParamShowDatabasesSizes;

                _showAutoBackupOptions = AddBooleanControl("ShowAutoBackupOptions", Common.Resources.ShowAutoBackupOptions, !useParamValues);
                _showAutoBackupOptions.IsChecked = useParamValues && _dataView.ParamShowAutoBackupOptions;
            }

            public override void ApplyParams(bool useParamValues, bool isRefreshMode)
            {
                // An indeterminate (null) check state counts as false.
                _dataView.ParamShowDatabasesSizes = _showDatabasesSizes.IsChecked.HasValue && _showDatabasesSizes.IsChecked.Value;
                _dataView.ParamShowAutoBackupOptions = _showAutoBackupOptions.IsChecked.HasValue && _showAutoBackupOptions.IsChecked.Value;
            }
        }
    }
}
