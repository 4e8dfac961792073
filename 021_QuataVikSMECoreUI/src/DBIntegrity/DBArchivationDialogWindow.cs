/*
 * Runs a database archivation from a dialog: the user picks a date and whether to create a first
 * and/or a second archive database, and pressing OK starts the run in the window-validation
 * handler. That handler first sends an archivation data processing request against the current
 * database. It then reserves the chosen cloud databases, creates each one, backs up the current
 * database once and restores that backup into each new database. Finally it repeats the
 * archivation request against each new database through an API client bound to that database's id.
 * Reservation results, the backup file name and the managers live in fields shared between these
 * steps, every step writes to a log grid through the dispatcher, and controls and buttons stay
 * locked during the run so the window cannot be closed.
 */
using QuataVik.Cloud.Client;
using QuataVik.Cloud.Client.PRIVIDEX;
using QuataVik.Cloud.Client.Edge;
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.DPR;
using QuataVik.SME.Common.Models.UIRequests;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DPR;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.Helpers.Backups;
using QuataVik.SME.Core.UI.Services;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Resources = QuataVik.SME.Common.Resources;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Core.UI.DBIntegrity
{
    public class DBArchivationDialogWindow : DialogWindow
    {
        /// <summary>
        /// Log entry shown in the results grid; implementing IDXDataErrorInfo lets a failed entry
        /// be reported as a row error.
        /// </summary>
        public class LogRow : IDXDataErrorInfo
        {
            public DateTime Date { get; set; }
            public string Message { get; set; }
            public bool Error { get; set; }

            /// <summary>
            /// When Error is set, reports the whole row as a critical error whose text is the
            /// message itself; otherwise info is left untouched.
            /// </summary>
            public void GetError(ErrorInfo info)
            {
                if (Error)
                {
                    info.ErrorType = ErrorType.Critical;
                    info.ErrorText = Message;
                }
            }

            /// <summary>
            /// No per-cell errors: the row-level state from GetError is the only error a log row
            /// reports.
            /// </summary>
            public void GetPropertyError(string propertyName, ErrorInfo info)
            {
            }
        }

        private readonly DateEditControl _date;
        private readonly CheckEditExt _createFirstDb;
        private readonly TextEditExt _firstDbName;
        private readonly TextEditExt _firstDbComment;
        private readonly CheckEditExt _createSecondDb;
        private readonly TextEditExt _secondDbName;
        private readonly TextEditExt _secondDbComment;
        private readonly DocumentGridControl _logGrid;
        private readonly DocumentGridColumn _dateCol;
        private readonly DocumentGridColumn _messageCol;
        private readonly TableView _logView;
        /// <summary>
        /// Backing list of the log grid; rows are only appended, through AddToLogInner.
        /// </summary>
        private readonly BindingList<LogRow> _logRows;
        private readonly string _dprName;
        private CreateDatabaseManager _createDatabaseManager;
        private BackupsManager _backupsManager;
        /// <summary>
        /// Ids of the reserved cloud databases, filled by CheckDatabases and zero until then; used
        /// to create, restore into and address the new databases.
        /// </summary>
        private int _firstDbId = 0;
        private int _secondDbId = 0;
        /// <summary>
        /// Backup file name shared across the CreateAndRestoreDatabase calls of one run: set when
        /// the backup is made and reused by later restores and the delete.
        /// </summary>
        private string _fileName;
        /// <summary>
        /// Template and edge service from the latest reservation; with both boxes checked the
        /// second reservation overwrites them, so both databases are created with its values.
        /// </summary>
        private string _dbTemplate;
        private string _edgeService;

        public DBArchivationDialogWindow(string dprName) : base(Settings.HostingEnvironment)
        {
            _dprName = dprName;

            Title = CommonResources.Archive;

            Icon = ImageService.GetImage("database_lightning_16.svg");
            HelpId = "AdminTools_Archive";

            ResizeMode = ResizeMode.CanResize;
            SizeToContent = SizeToContent.Manual;

            Width = SizeCalculator.Width(800);
            Height = SizeCalculator.Height(600);

            // The checkbox handlers later set the required and read-only state of all four name
            // and comment fields, overriding what is passed here.
            _date = AddDateControl("ArchivationDate", CommonResources.DateWord, false);
            _createFirstDb = AddBooleanControl("FirstDb", CommonResources.CreateFirstDb, false);
            _createFirstDb.EditValueChanged += CreateFirstDb_EditValueChanged;
            _firstDbName = AddStringControl("FirstDbName", CommonResources.ArchivationFirstDBName, 20, true);
            _firstDbComment = AddStringControl("FirstDbComment", CommonResources.ArchivationFirstDBComment, 50, false);
            _createSecondDb = AddBooleanControl("SecondDb", CommonResources.CreateSecondDb, false);
            _createSecondDb.EditValueChanged += CreateSecondDb_EditValueChanged;
            _secondDbName = AddStringControl("SecondDbName", CommonResources.ArchivationSecondDBName, 20);
            _secondDbComment = AddStringControl("SecondDbComment", CommonResources.ArchivationSecondDBComment, 50);
            LayoutGroupExt infoLayout = AddVerticalLayoutGroup(null, LayoutGroupView.GroupBox, CommonResources.ArchivationResults);
            infoLayout.UseLayoutRounding = true;
            _logGrid = AddGridControl(infoLayout, "LogGrid");
            _logGrid.AllowAdd = false;
            _logGrid.AllowDelete = false;
            _logGrid.AllowDuplicate = false;
            _logGrid.ShowButtons = false;
            _logGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
            _logGrid.VerticalAlignment = VerticalAlignment.Stretch;
            // Log columns are display-only; the date column's mask shows just the time of day.
            _dateCol = _logGrid.AddDateColumn("Date", "Date", true);
            _dateCol.FixedWidth = true;
            _dateCol.EditSettings = new DateEditSettings() { Mask = "hh:mm:ss", MaskUseAsDisplayFormat = true };
            _dateCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
            _messageCol = _logGrid.AddStringColumn("Message", "Message", 550, true);
            _messageCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
            _logRows = new BindingList<LogRow>();
            _logGrid.ItemsSource = _logRows;
            _logView = _logGrid.View;
            _logView.AllowMoveColumnToDropArea = false;
            _logView.IsColumnMenuEnabled = false;
            _logView.IsRowCellMenuEnabled = true;
            _logView.ShowColumnHeaders = false;
            _logView.AllowColumnFiltering = false;
            _logView.EnterMoveNextColumn = true;
            _logView.ShowFocusedRectangle = false;
            _logView.ShowGroupPanel = false;
            _logView.AllowBestFit = true;
            _logView.AutoWidth = true;
            _logView.EditorButtonShowMode = EditorButtonShowMode.ShowOnlyInEditor;
            _logView.NewItemRowPosition = NewItemRowPosition.None;
            _logView.NavigationStyle = GridViewNavigationStyle.Cell;
            // Both name fields share one validator, which acts only while a field is required.
            _firstDbName.Validate += DbName_Validate;
            _secondDbName.Validate += DbName_Validate;
            // Loaded fills in defaults, Closing blocks closing while a run holds the buttons
            // disabled, and WindowValidation runs the archivation when OK is pressed.
            Loaded += DatabaseArchivationWindow_Loaded;
            Closing += DatabaseArchivationWindow_Closing;
            WindowValidation += DBArchivation_WindowValidation;
        }

        /// <summary>
        /// Performs the whole archivation in a fixed order: main database request, reservation,
        /// creation and restore of each new database, then the request against each new database. A
        /// failing step logs its messages, unlocks the controls and stops the run; exceptions, such
        /// as those thrown by CheckDatabases, are logged as error rows. Every path leaves e.isValid
        /// false.
        /// </summary>
        private async void DBArchivation_WindowValidation(object sender, DialogWindowValidationArgs e)
        {
            try
            {
                // At least one target database must be chosen; otherwise nothing runs.
                if (!_createFirstDb.IsChecked.Value && !_createSecondDb.IsChecked.Value)
                {
                    e.isValid = false;
                    return;
                }
                // Locks the controls and both buttons, which also makes the closing handler refuse
                // to close the window during the run.
                SetReadOnly(true);
                AddToLog(QuataVik.SME.Common.Resources.ArchivationStart);
                // One request object serves all three calls; the MainDb, FirstDb and SecondDb
                // flags tell which database a call is for.
                var request = new ArchivationRequestModel
                {
                    ArchivationDate = _date.EditValue.Value,
                    FirstDbName = _firstDbName.Text,
                    SecondDbName = _secondDbName.Text,
                    MainDb = true
                };
                // No API client is passed here, unlike the later calls that target the new
                // databases.
                var response = DataProcessingRequestHelper.Execute<ArchivationRequestModel, ArchivationResponseModel>(DPRType.Other, _dprName, request, 1, 0, null, null, null, null, false, null, null, 900);
                request.MainDb = false;

                // Server messages are logged, then cleared from the response.
                AddRowsInfoToLog(response.RowInfo, response.Succeeded);
                response.RowInfo = new List<string>();
                if (!response.Succeeded)
                {
                    SetReadOnly(false);
                    e.isValid = false;
                    return;
                }

                // Throws before anything is created when the user lacks rights or a name is
                // rejected; the catch block logs the message.
                this.CheckDatabases();

                // res is true when creation or restore failed; CreateAndRestoreDatabase returns
                // true on success, hence the negation.
                bool res = false;
                if (_createFirstDb.IsChecked.Value)
                {
                    res = !(await CreateAndRestoreDatabase(_firstDbName.Text, true, _firstDbId));
                }
                if (res)
                {
                    SetReadOnly(false);
                    e.isValid = false;
                    return;
                }
                // The second database is created only after the first succeeded, because a failure
                // above has already returned.
                if (_createSecondDb.IsChecked.Value)
                {
                    res = !(await CreateAndRestoreDatabase(_secondDbName.Text, false, _secondDbId));
                }
                if (res)
                {
                    SetReadOnly(false);
                    e.isValid = false;
                    return;
                }

                // Each new database gets its own archivation request, sent through a client
                // holding a token for that database id after its service caches are refreshed.
                if (_createFirstDb.IsChecked.Value)
                {
                    AddToLog(QuataVik.SME.Common.Resources.ArchivationStart + " - " + _firstDbName.Text);
                    request.FirstDb = true;
                    var apiClient = CreateApiClientForOtherDb(_firstDbId);
                    apiClient.CacheRoutes.RefreshServiceCaches();
                    response = DataProcessingRequestHelper.Execute<ArchivationRequestModel, ArchivationResponseModel>(DPRType.Other, _dprName, request, 1, 0, null, null, null, null, false, null, apiClient, 900);
                    request.FirstDb = false;

                    AddRowsInfoToLog(response.RowInfo, response.Succeeded);
                    response.RowInfo = new List<string>();
                    if (!response.Succeeded)
                    {
                        SetReadOnly(false);
                        e.isValid = false;
                        return;
                    }
                }
                if (_createSecondDb.IsChecked.Value)
                {
                    AddToLog(QuataVik.SME.Common.Resources.ArchivationStart + " - " + _secondDbName.Text);
                    request.SecondDb = true;
                    var apiClient = CreateApiClientForOtherDb(_secondDbId);
                    apiClient.CacheRoutes.RefreshServiceCaches();
                    response = DataProcessingRequestHelper.Execute<ArchivationRequestModel, ArchivationResponseModel>(DPRType.Other, _dprName, request, 1, 0, null, null, null, null, false, null, apiClient, 900);

                    AddRowsInfoToLog(response.RowInfo, response.Succeeded);
                    if (!response.Succeeded)
                    {
                        SetReadOnly(false);
                        e.isValid = false;
                        return;
                    }
                }
                AddToLog(QuataVik.SME.Common.Resources.ArchivationSuccessful);
            }
            catch (Exception ex)
            {
                // Logged as an error row; execution then falls through to unlock the controls.
                AddToLog(ex.Message, true);
            }
            SetReadOnly(false);
            e.isValid = false;
        }

        /// <summary>
        /// Checks permission, validates each chosen name with the cloud service and reserves the
        /// database, storing its id, suggested template and edge service. Throws ASException with
        /// the permission message when the user is not a database admin or is in demo mode, and
        /// with the service's text when a name check returns a non-empty result. The first database
        /// is reserved before the second name is checked, so a rejected second name leaves the
        /// first reservation in place.
        /// </summary>
        private void CheckDatabases()
        {
            if (!Settings.LoginService.IsDBAdmin || Settings.LoginService.DemoMode)
            {
                throw new ASException(string.Format(CommonResources.DontHavePermissionToCreatePO, CommonResources.Database));
            }
            using var cloudClient = Settings.CloudClient;
            string chkResult;
            // One reservation model is reused: key, mode and service address are shared, while
            // name and caption are overwritten for each database.
            var createModel = new DatabaseReservationRequest
            {
                Key = Settings.LoginService.Key,
                PSMode = Settings.LoginService.PSMode,
                AppService = Settings.LoginService.ServiceAddress
            };
            if (_createFirstDb.IsChecked.Value)
            {
                chkResult = cloudClient.PRIVIDEX.CheckCloudDatabaseName(_firstDbName.Text);
                if (!string.IsNullOrEmpty(chkResult))
                {
                    throw new ASException(chkResult);
                }
                createModel.DbName = _firstDbName.Text;
                createModel.Caption = _firstDbComment.Text;
                DatabaseReservationResponse dbReservationResponse = cloudClient.PRIVIDEX.ReserveCloudDatabase(createModel);
                _firstDbId = dbReservationResponse.DbId;
                _dbTemplate = dbReservationResponse.SuggestedTemplate;
                _edgeService = dbReservationResponse.EdgeService;
            }
            if (_createSecondDb.IsChecked.Value)
            {
                chkResult = cloudClient.PRIVIDEX.CheckCloudDatabaseName(_secondDbName.Text);
                if (!string.IsNullOrEmpty(chkResult))
                {
                    throw new ASException(chkResult);
                }
                createModel.DbName = _secondDbName.Text;
                createModel.Caption = _secondDbComment.Text;
                DatabaseReservationResponse dbReservationResponse = cloudClient.PRIVIDEX.ReserveCloudDatabase(createModel);
                _secondDbId = dbReservationResponse.DbId;
                _dbTemplate = dbReservationResponse.SuggestedTemplate;
                _edgeService = dbReservationResponse.EdgeService;
            }
        }

        /// <summary>
        /// Creates the reserved database, copies the current database's user roles onto it and
        /// restores a backup of the current database into it; returns false after logging when any
        /// step fails. The backup is made only on the run's first call and deleted only after its
        /// last restore: with both boxes checked, the first call backs up and restores, and the
        /// second reuses _fileName, restores and deletes; with one box checked, a single call does
        /// all three.
        /// </summary>
        private async Task<bool> CreateAndRestoreDatabase(string dbName, bool firstDb, int dbId)
        {
            AddToLog(string.Format(QuataVik.SME.Common.Resources.ArchivationDBCreation, dbName));
            var createModel = new DatabaseCreateRequest
            {
                DbId = dbId,
                Template = _dbTemplate
            };
            _createDatabaseManager = new CreateDatabaseManager(createModel, _edgeService);
            var op = await CreateDatabase();
            if (!op)
            {
                return false;
            }
            else
            {
                // The new database receives the same user roles as the database currently logged
                // in.
                DatabaseHelper.UpdateUsersRoles(dbId, DatabaseHelper.GetDatabaseUserRoles(Settings.LoginService.DatabaseId));
            }
            // True for the first database, or for the second when it is the only one chosen.
            if (firstDb || (!_createFirstDb.IsChecked.Value && _createSecondDb.IsChecked.Value))
            {
                // The name is the current database name followed by the current date and the
                // current time, separated by spaces.
                _fileName = Settings.LoginService.Database
                + " " + DateTime.Now.FormatYYYYMMDD()
                + " " + DateTime.Now.FormatHHMMSS();
                var createBackupModel = new BackupRestoreRequest()
                {
                    Type = OperationTypes.Backup,
                    DatabaseName = Settings.LoginService.Database,
                    FileName = _fileName,
                    DoNotArchiveBackup = true,
                    Comment = Settings.LoginService.Database + "_Duplicate"
                };
                _backupsManager = new BackupsManager(createBackupModel);
                op = await StartBackupRestore(createBackupModel.Type);
                if (!op)
                {
                    return false;
                }
                // The backup was requested without an extension; the name used for the restore and
                // the delete carries Settings.NewBackupExtension.
                _fileName = _fileName + "." + Settings.NewBackupExtension;
            }
            var restoreBackupModel = new BackupRestoreRequest()
            {
                Type = OperationTypes.Restore,
                DatabaseName = dbName,
                FileName = _fileName,
                DoNotArchiveBackup = true,
                Comment = CommonResources.Archive
            };
            _backupsManager = new BackupsManager(restoreBackupModel);
            op = await StartBackupRestore(restoreBackupModel.Type);
            if (!op)
            {
                return false;
            }

            // Deletes the backup after the last restore of the run; skipped only when this is the
            // first database and the second still needs the same file.
            if (!firstDb || !_createSecondDb.IsChecked.Value)
            {
                BackupsManager.DeleteBackup(_fileName, Settings.LoginService.DatabaseId);
            }

            return true;
        }

        /// <summary>
        /// Turns a creation failure into a logged error row and a false result instead of an
        /// exception.
        /// </summary>
        private async Task<bool> CreateDatabase()
        {
            try
            {
                await _createDatabaseManager.CreateDatabaseAsync();
                return true;
            }
            catch (Exception ex)
            {
                AddToLog(ex.Message, true);
                return false;
            }
        }

        /// <summary>
        /// Runs the backup or restore configured in _backupsManager, which the caller must set just
        /// before; any other operation type does nothing and still returns true. Exceptions are
        /// logged and turned into false.
        /// </summary>
        private async Task<bool> StartBackupRestore(OperationTypes opType)
        {
            try
            {
                if (opType == OperationTypes.Backup)
                {
                    await _backupsManager.CreateBackupAsync();
                }
                else if (opType == OperationTypes.Restore)
                {
                    await _backupsManager.RestoreBackupAsync();
                }
                return true;
            }
            catch (Exception ex)
            {
                AddToLog(ex.Message, true);
                return false;
            }
        }

        /// <summary>
        /// Validates a name field only while it is required: blank input fails with the empty-field
        /// message, and after trimming, a name holding a character code above 127 fails with the
        /// invalid-name message.
        /// </summary>
        private void DbName_Validate(object sender, ValidationEventArgs e)
        {
            if (sender as TextEditExt is TextEditExt t && t.IsRequired)
            {
                var value = e.Value.ToString();
                if (string.IsNullOrWhiteSpace(value))
                {
                    e.IsValid = false;
                    e.ErrorContent = CommonResources.FieldIsEmptyWithoutName;
                    return;
                }
                value = value.Trim();
                // Reads the UTF-16 little-endian bytes in pairs, low byte first, to rebuild each
                // code unit; for example 'é' gives bytes E9 00, code unit 233, which is above 127
                // and fails, while 'Arch_A' passes.
                var byteArray = System.Text.Encoding.Unicode.GetBytes(value);

                for (int i = 0; i <= byteArray.Length - 1; i += 2)
                {
                    short c = (short)(byteArray[i + 1] << 8 | byteArray[i]);
                    // The loop keeps going after a failure; the result stays invalid.
                    if (c > 127)
                    {
                        e.IsValid = false;
                        e.ErrorContent = CommonResources.InvalidDBName;
                    }
                }
            }
        }

        private void CreateFirstDb_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            CreateFirstDb_EditValueChanged();
        }
        /// <summary>
        /// Keeps the first name and comment fields in step with the checkbox: required and editable
        /// when checked, read-only and not required when cleared, then re-validates both at once.
        /// </summary>
        private void CreateFirstDb_EditValueChanged()
        {
            _firstDbName.IsRequired = _createFirstDb.IsChecked.Value;
            _firstDbName.IsReadOnly = !_createFirstDb.IsChecked.Value;
            _firstDbName.DoValidate();
            _firstDbComment.IsRequired = _createFirstDb.IsChecked.Value;
            _firstDbComment.IsReadOnly = !_createFirstDb.IsChecked.Value;
            _firstDbComment.DoValidate();
        }

        private void CreateSecondDb_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            CreateSecondDb_EditValueChanged();
        }
        /// <summary>
        /// Same rule for the second database's fields.
        /// </summary>
        private void CreateSecondDb_EditValueChanged()
        {
            _secondDbName.IsRequired = _createSecondDb.IsChecked.Value;
            _secondDbName.IsReadOnly = !_createSecondDb.IsChecked.Value;
            _secondDbName.DoValidate();
            _secondDbComment.IsRequired = _createSecondDb.IsChecked.Value;
            _secondDbComment.IsReadOnly = !_createSecondDb.IsChecked.Value;
            _secondDbComment.DoValidate();
        }

        /// <summary>
        /// Defaults: the archivation date comes from the hosting environment's current date, both
        /// comments from the caption of the current cloud database, and both boxes start checked.
        /// </summary>
        private void DatabaseArchivationWindow_Loaded(object sender, RoutedEventArgs e)
        {
            _date.EditValue = Settings.HostingEnvironment.CurrentDate;
            ControlsHelper.SetFocus(_date, true);
            _firstDbComment.EditValue = DatabaseHelper.GetCloudDatabase(Settings.LoginService.DatabaseId).Caption;
            _secondDbComment.EditValue = _firstDbComment.EditValue;
            _createFirstDb.IsChecked = true;
            _createSecondDb.IsChecked = true;
        }

        /// <summary>
        /// Locks or unlocks all controls plus OK and Cancel. On unlock the checkbox handlers run
        /// again so the name and comment fields regain the read-only state that matches their
        /// checkboxes.
        /// </summary>
        private void SetReadOnly(bool isReadOnly)
        {
            SetControlsReadonly(isReadOnly);
            _okButton.IsEnabled = !isReadOnly;
            _cancelButton.IsEnabled = !isReadOnly;
            if (!isReadOnly)
            {
                this.CreateFirstDb_EditValueChanged();
                this.CreateSecondDb_EditValueChanged();
            }
        }

        /// <summary>
        /// Appends the row and focuses the last visible row, so the newest entry is the focused
        /// one.
        /// </summary>
        private void AddToLogInner(LogRow row)
        {
            _logRows.Add(row);
            var dataRowHandle = _logView.Grid.GetRowHandleByVisibleIndex(_logRows.Count - 1);
            _logView.MoveFocusedRow(_logView.Grid.GetRowVisibleIndexByHandle(dataRowHandle));
        }

        /// <summary>
        /// Marshals through the dispatcher synchronously at Render priority, so callers on any
        /// thread can log and the row exists once the call returns; the date defaults to now.
        /// </summary>
        private void AddToLog(string msg, bool error = false, DateTime? date = null)
            => Dispatcher.Invoke(DispatcherPriority.Render,
            new Action(() =>
            {
                AddToLogInner(new LogRow
                {
                    Date = date ?? DateTime.Now,
                    Message = msg,
                    Error = error
                });
            }));

        /// <summary>
        /// Logs server messages of the form 'time,text': when the part before the first comma
        /// parses as a DateTime, it becomes the row date and the rest becomes the message;
        /// otherwise the whole string is logged with the current time. Only the last message is
        /// marked as an error, and only when the request failed. Null or empty lists log nothing.
        /// </summary>
        private void AddRowsInfoToLog(List<string> rowInfo, bool succeeded)
        {
            if (rowInfo != null && rowInfo.Count > 0)
            {
                for (int i = 0; i < rowInfo.Count; i++)
                {
                    var rowInfoString = rowInfo[i];
                    var delimeter = rowInfoString.IndexOf(',');
                    bool err = i == rowInfo.Count - 1 && !succeeded;
                    if (delimeter >= 0 && DateTime.TryParse(rowInfoString[..delimeter], out DateTime dt))
                    {
                        AddToLog(rowInfoString[(delimeter + 1)..], err, dt);
                    }
                    else
                    {
                        AddToLog(rowInfoString, err);
                    }
                }
            }
        }

        /// <summary>
        /// Cancel is disabled only while SetReadOnly(true) is in effect, so closing is refused for
        /// the duration of a run.
        /// </summary>
        private void DatabaseArchivationWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!_cancelButton.IsEnabled)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Throws when offline; otherwise builds a client with the same service address and HTTP
        /// client but a token for the given database id.
        /// </summary>
        private static ApiClient CreateApiClientForOtherDb(int databaseId)
        {
            Settings.ThrowExceptionIfOffline();
            return new ApiClient(Settings.LoginService.ServiceAddress, ApplicationServiceConfig.GetTokenForOtherDb(databaseId), Settings.HttpClient);
        }
    }
}
