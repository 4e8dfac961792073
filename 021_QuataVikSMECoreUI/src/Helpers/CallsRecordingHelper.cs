/*
 * Records the calls made in a session and writes test material to disk. EditRecordCallsConfig
 * shows a dialog and fills the static Config. While Config is set, callers pass in data views,
 * dialog parameters and definitions, document and directory windows, serialized documents and data
 * provider results. Each is written under its own subfolder of Config.FolderPath. Call steps go
 * into the in-memory Calls list and, when enabled, are appended to a per-session steps text file;
 * long call durations collect in CallsDurations. All state is static and shared, most export
 * methods throw ASException until Config is set, and Clear resets the state.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Statistics;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Core.UI.Services;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Windows;

namespace QuataVik.SME.Core.UI.Helpers
{
    /// <summary>
    /// Holds only static members, so every caller in the process shares one recording session, one
    /// configuration and one pair of lists.
    /// </summary>
    public class CallsRecordingHelper
    {
        /// <summary>
        /// Kept static so the browse handler, which receives only the sender, can read and update
        /// the folder editor of the most recently built configuration dialog.
        /// </summary>
        private static ButtonEditExt _folderPath = null;

        /// <summary>
        /// Gets one entry per RecordCallStep call with Count fixed at 1; repeated type and key
        /// pairs are not merged here, so duplicates stay as separate entries.
        /// </summary>
        public static List<CallCountStatisticStoreRequest> Calls { get; protected set; } = [];

        /// <summary>
        /// Holds only statistics that passed the threshold in RecordCallDuration; Clear(true)
        /// empties it without touching Calls or Config.
        /// </summary>
        public static List<CallDurationStatisticStoreRequest> CallsDurations { get; protected set; } = [];

        /// <summary>
        /// Null means recording is off. Most export methods and RecordCallStepInFile throw when it
        /// is null, and RecordCallStep then skips the steps file.
        /// </summary>
        public static TestConfig Config { get; set; }


        /// <summary>
        /// Shows the configuration dialog modally. On confirm it replaces Config with a new
        /// instance built from the controls and stamps RecordStartTime, which becomes part of the
        /// steps file name. On cancel it sets Config to null, which turns recording off even if it
        /// was on before. The return value is the dialog result, so callers can tell whether
        /// recording is now active.
        /// </summary>
        public static bool EditRecordCallsConfig()
        {
            DialogWindow window = new(null)
            {
                Name = "RecordCalls",
                Caption = "Record calls"
            };

            LayoutGroupExt group = window.AddHorizontalLayoutGroup();

            window.AddStoreValuesButton(group);

            // The editor is stored in the static field before its handler is attached, because
            // FolderPathBrowse_Click reads and writes that field rather than the sender.
            _folderPath = window.AddButtonEditControl("FolderPath", "Folder path", 255, true, 1);
            _folderPath.AllowDefaultButton = true;
            _folderPath.IsTextEditable = true;
            _folderPath.IsReadOnly = false;
            _folderPath.DefaultButtonClick += new SafeEventHandler<RoutedEventArgs>(FolderPathBrowse_Click).Handler;


            // Each control is added under a name that the confirm branch below reads back through
            // the window indexer; renaming one here without renaming it there breaks the lookup.
            window.AddStringControl("CallCaseName", "Call case Name", 100,true);

            window.AddBooleanControl("RecordCallSteps", "Record call steps", true);
            window.AddBooleanControl("RecordDataView", "Record data view", true);
            window.AddBooleanControl("RecordDocument", "Record document", true);
            window.AddBooleanControl("RecordDirectory", "Record directory", true);
            window.AddBooleanControl("RecordDocumentDefinition", "Record document definition", true);
            window.AddBooleanControl("RecordDirectoryDefinition", "Record directory definition", true);
            window.AddBooleanControl("RecordDialogDefinition", "Record dialog definition", true);


            // If the dialog result is null, Convert.ToBoolean returns false, so a closed dialog is
            // treated like a cancel.
            bool result = Convert.ToBoolean(window.ShowDialog());

            if (result)
            {
                // Values are read back by control name. RecordStartTime is taken here, so every
                // confirmed dialog starts a fresh steps file as long as the minute differs.
                Config = new()
                {
                    FolderPath = window["FolderPath"].ToString(),
                    CallCaseName = window["CallCaseName"].ToString(),
                    RecordCallSteps = Convert.ToBoolean(window["RecordCallSteps"]),
                    RecordDataView = Convert.ToBoolean(window["RecordDataView"]),
                    RecordDocument = Convert.ToBoolean(window["RecordDocument"]),
                    RecordDirectory = Convert.ToBoolean(window["RecordDirectory"]),
                    RecordDocumentDefinition = Convert.ToBoolean(window["RecordDocumentDefinition"]),
                    RecordDirectoryDefinition = Convert.ToBoolean(window["RecordDirectoryDefinition"]),
                    RecordDialogDefinition = Convert.ToBoolean(window["RecordDialogDefinition"]),
                    RecordStartTime = DateTime.Now
                };

                return result;
            }
            else
            {
                Config = null;
                return result;
            }
        }


        /// <summary>
        /// Opens a folder picker seeded with the editor's current text when that text is not blank.
        /// It writes the chosen path back only on OK, so a cancelled picker leaves the typed text
        /// unchanged.
        /// </summary>
        private static void FolderPathBrowse_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new();

            if (!string.IsNullOrWhiteSpace(_folderPath.Text))
            {
                folderBrowserDialog.SelectedPath = _folderPath.Text;
            }

            folderBrowserDialog.Description = "Folder path";
            folderBrowserDialog.ShowNewFolderButton = true;

            if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                _folderPath.Text = folderBrowserDialog.SelectedPath;
            }
        }


        /// <summary>
        /// Empties both lists and turns recording off; with removeOnlyDurations only the recorded
        /// durations are dropped (after the statistics processor has sent them).
        /// </summary>
        public static void Clear(bool removeOnlyDurations = false)
        {
            // With removeOnlyDurations set, Calls and Config are kept, so recording carries on
            // after the durations have been handed off.
            if (removeOnlyDurations)
            {
                CallsDurations.Clear();
                return;
            }
            Calls.Clear();
            CallsDurations.Clear();
            // Dropping Config turns recording off; export methods throw until
            // EditRecordCallsConfig is confirmed again.
            CallsRecordingHelper.Config = null;
        }


        /// <summary>
        /// Keeps a statistic only when DurationInS is at least the threshold. With the default of
        /// 10, a value of 9 is dropped and a value of 10 is kept. Config is not checked, so
        /// durations are collected even while recording is off.
        /// </summary>
        public static void RecordCallDuration(CallDurationStatisticStoreRequest statistic, int minDurationInSForRecord = 10)
        {
            if (statistic.DurationInS < minDurationInSForRecord)
            {
                return;
            }

            CallsDurations.Add(statistic);
        }


        public static void RecordCallStep(string type, string key)
        {
            // Added before the Config check, so steps are counted in memory even when no recording
            // session is active.
            Calls.Add(new()
            {
                Type = type,
                Key = key,
                Count = 1
            });

            // When Config is null, the null-conditional yields null and Convert.ToBoolean turns
            // that into false, so the file is written only for an active session with step
            // recording enabled.
            if (Convert.ToBoolean(Config?.RecordCallSteps))
            {
                // Appends to Metadata/steps_ followed by the case name, then the start month, day,
                // hour and minute, then .txt. Every step of one session lands in the same file,
                // each line prefixed with the time in hours, minutes and seconds.
                ExportToTxt(DateTime.Now.ToString("HH.mm.ss") + ": type " + type + ", key" + key, Path.Combine(Config.FolderPath, "Metadata"), "steps_" + Config.CallCaseName + Config.RecordStartTime.ToString("MMdd_HHmm"));
            }
        }

        /// <summary>
        /// Writes a free-form line to the same steps file as RecordCallStep and returns its path,
        /// or an empty string if the write failed. It does not check RecordCallSteps itself; the
        /// export methods check that flag before calling it.
        /// </summary>
        public static string RecordCallStepInFile(string data)
        {
            if (Config == null)
            {
                throw new ASException("Turn on record calls");
            }

            return ExportToTxt(DateTime.Now.ToString("HH.mm.ss") + ": " + data, Path.Combine(Config.FolderPath, "Metadata"), "steps_" + Config.CallCaseName + Config.RecordStartTime.ToString("MMdd_HHmm"));
        }


        #region Dialog

        /// <summary>
        /// Describes one control for export. Value is typed object, so System.Text.Json writes it
        /// using its runtime type.
        /// </summary>
        public class ControlInfo
        {
            public string Name { get; set; }
            public string Type { get; set; }
            public string Caption { get; set; }
            public string GroupName { get; set; }
            public bool IsReadOnly { get; set; }
            public object Value { get; set; }

            /// <summary>
            /// Needed because the list-writing ExportToJson overloads require new() on the row
            /// type, and lists of ControlInfo are routed to those overloads.
            /// </summary>
            public ControlInfo() { }

            public ControlInfo(string name, string type, object value)
            {
                Type = type;
                Value = value;
                Name = name;
            }

            public ControlInfo(string name, string type, string caption, string groupName, bool isReadOnly, object value = null)
            {
                Type = type;
                GroupName = groupName;
                Caption = caption;
                Value = value;
                Name = name;
                IsReadOnly = isReadOnly;
            }
        }

        #endregion


        #region DataView

        /// <summary>
        /// Exports the panel's rows as CSV to
        /// DataViewResults/&lt;folder&gt;/expected_&lt;view&gt;_&lt;case&gt;.csv. There is no
        /// try/catch here, so I/O errors reach the caller, and no start or finish lines are written
        /// to the steps file.
        /// </summary>
        public static void ExportDataView(string dataViewName, short providerType, DataViewPanel panel)
        {
            if (Config == null)
            {
                throw new ASException("Turn on record calls");
            }

            string fileName = "expected_" + dataViewName + "_" + Config.CallCaseName;

            string dataViewAccessIdName = GetDataViewAccessIdName(providerType);

            // The folder is prefixed with the access id name when one is found. For example, name
            // Orders and view Open give Orders_Open, and a null name gives just Open.
            string folderName = (string.IsNullOrWhiteSpace(dataViewAccessIdName) ? "" : dataViewAccessIdName + "_") + dataViewName;

            string exportFolder = Path.Combine(Config.FolderPath, "DataViewResults", folderName);

            if (!Directory.Exists(exportFolder))
            {
                Directory.CreateDirectory(exportFolder);
            }

            string filePath = Path.Combine(exportFolder, fileName + ".csv");

            if (File.Exists(filePath))
            {
                // An existing file gets a suffix with month, day, hour, minute and second. Two
                // exports in the same second share that name, and File.Create then truncates the
                // earlier file.
                filePath = Path.Combine(exportFolder, fileName + "_" + DateTime.Now.ToString("MMdd_HHmmss") + ".csv");
            }

            // Creates an empty file and closes it at once, so the path exists and no handle stays
            // open when the panel writes to it.
            using (File.Create(filePath)) { };

            panel.ExportToExcelDataAware("csv", filePath, "Sheet1", false, false);
        }


        /// <summary>
        /// Saves the dialog name, caption and control values for a data view to
        /// DialogParams/&lt;prefix_&gt;&lt;view&gt;/params_&lt;view&gt;_&lt;case&gt;.json, using
        /// the same folder naming as ExportDataView. When step recording is on, start and finish
        /// lines bracket the export in the steps file.
        /// </summary>
        public static void ExportDataViewDialogResult(string dataViewName, short providerType, string dialogName, string dialogCaption, List<ControlInfo> param)
        {
            if (Config == null)
            {
                throw new ASException("Turn on record calls");
            }

            if (Convert.ToBoolean(Config?.RecordCallSteps))
            {
                RecordCallStepInFile("Calls recording - " + dataViewName + " data view dialog result export start");
            }

            string dataViewAccessId = GetDataViewAccessIdName(providerType);

            string folderName = (string.IsNullOrWhiteSpace(dataViewAccessId) ? "" : dataViewAccessId + "_") + dataViewName;

            string exportFolder = Path.Combine(Config.FolderPath, "DialogParams", folderName);

            // The anonymous object goes to the object overload, so the whole record is written as
            // one JSON document; its property names come from the member names, subject to the
            // shared serializer options.
            ExportToJson(new { DialogName = dialogName, DialogCaption = dialogCaption, param }, exportFolder, "params_" + dataViewName + "_" + Config.CallCaseName);


            if (Convert.ToBoolean(Config?.RecordCallSteps))
            {
                RecordCallStepInFile("Calls recording - " + dataViewName + " data view dialog result export finished");
            }
        }
        #endregion


        #region Dialog definition

        /// <summary>
        /// The file name holds no case name, so definitions are kept per dialog. A repeat export in
        /// the same folder gets a time suffix instead of overwriting.
        /// </summary>
        public static void ExportDialogDefinition(string name, string caption, List<ControlInfo> data)
        {
            if (Config == null)
            {
                throw new ASException("Turn on record calls");
            }

            if (Convert.ToBoolean(Config?.RecordCallSteps))
            {
                RecordCallStepInFile("Calls recording - " + name + " dialog definition export start");
            }

            string exportFolder = Path.Combine(Config.FolderPath, "DialogDefinitions", name);

            ExportToJson(new { Name = name, Caption = caption, IsDialogWindow = true, Controls = data }, exportFolder, "dialog_" + name);

            if (Convert.ToBoolean(Config?.RecordCallSteps))
            {
                RecordCallStepInFile("Calls recording - " + name + " dialog definition export finished");
            }
        }

        #endregion 

        #region Document

        /// <summary>
        /// Writes straight to the given path with no Config check. Because data is a list, the
        /// line-per-row overload is used: one JSON object per line, and an existing file is
        /// truncated.
        /// </summary>
        public static void ExportPOWindow(IPOWindow documentWindow, string fileName)
        {
            List<ControlInfo> data = documentWindow.GetControlsInfoForRecord();

            ExportToJson(data, fileName);
        }

        /// <summary>
        /// Also ignores Config and overwrites the given path, but wraps the controls with name and
        /// caption into a single JSON document.
        /// </summary>
        public static void ExportDialogWindow(DialogWindow dialogWindow, string fileName)
        {
            List<ControlInfo> data = dialogWindow.GetControlsInfoForRecord();

            ExportToJson(new { Name = dialogWindow.Name, Caption = dialogWindow.Caption, IsDialogWindow = true, Controls = data }, fileName);
        }

        /// <summary>
        /// Saves the live controls of a document window under DocumentWindows/&lt;poName&gt;.
        /// </summary>
        public static void ExportDocumentWindow(string poName, IPOWindow documentWindow)
        {
            if (Config == null)
            {
                throw new ASException("Turn on record calls");
            }

            if (Convert.ToBoolean(Config?.RecordCallSteps))
            {
                RecordCallStepInFile("Calls recording - " + poName + " document export start");
            }

            string exportFolder = Path.Combine(Config.FolderPath, "DocumentWindows", poName);

            // A List<ControlInfo> selects the generic list overload, so the file holds one JSON
            // object per line, not a JSON array.
            List<ControlInfo> data = documentWindow.GetControlsInfoForRecord();

            ExportToJson(data, exportFolder, "docWindow_" + poName + "_" + Config.CallCaseName);

            if (Convert.ToBoolean(Config?.RecordCallSteps))
            {
                RecordCallStepInFile("Calls recording - " + poName + " document export finished");
            }
        }

        /// <summary>
        /// Reads the controls from the window; the overload below takes a list that is already
        /// built. Both write to the same folder and file name, so their files collide and get time
        /// suffixes.
        /// </summary>
        public static void ExportDirectoryWindow(string poName, IPOWindow directoryWindow)
        {
            if (Config == null)
            {
                throw new ASException("Turn on record calls");
            }

            if (Convert.ToBoolean(Config?.RecordCallSteps))
            {
                RecordCallStepInFile("Calls recording - " + poName + " directory export start");
            }

            string exportFolder = Path.Combine(Config.FolderPath, "DirectoryWindows", poName);

            List<ControlInfo> data = directoryWindow.GetControlsInfoForRecord();

            ExportToJson(data, exportFolder, "directoryWindow_" + poName + "_" + Config.CallCaseName);

            if (Convert.ToBoolean(Config?.RecordCallSteps))
            {
                RecordCallStepInFile("Calls recording - " + poName + " directory export finished");
            }
        }

        public static void ExportDirectoryWindow(string poName, List<ControlInfo> data)
        {
            if (Config == null)
            {
                throw new ASException("Turn on record calls");
            }

            if (Convert.ToBoolean(Config?.RecordCallSteps))
            {
                RecordCallStepInFile("Calls recording - " + poName + " directory export start");
            }

            string exportFolder = Path.Combine(Config.FolderPath, "DirectoryWindows", poName);

            ExportToJson(data, exportFolder, "directoryWindow_" + poName + "_" + Config.CallCaseName);

            if (Convert.ToBoolean(Config?.RecordCallSteps))
            {
                RecordCallStepInFile("Calls recording - " + poName + " directory export finished");
            }
        }

        /// <summary>
        /// Unlike the document definition export below, this one writes the isDialogWindow flag the
        /// caller passes; the file name omits the case name.
        /// </summary>
        public static void ExportDirectoryWindowDefinition(string poName, string caption, bool isDialogWindow, List<ControlInfo> data)
        {
            if (Config == null)
            {
                throw new ASException("Turn on record calls");
            }

            if (Convert.ToBoolean(Config?.RecordCallSteps))
            {
                RecordCallStepInFile("Calls recording - " + poName + " directory definition export start");
            }

            string exportFolder = Path.Combine(Config.FolderPath, "DirectoryWindowsDefinitions", poName);

            ExportToJson(new { Name = poName, Caption = caption, IsDialogWindow=isDialogWindow, Controls = data }, exportFolder, "directoryWindow_" + poName);

            if (Convert.ToBoolean(Config?.RecordCallSteps))
            {
                RecordCallStepInFile("Calls recording - " + poName + " directory definition export finished");
            }
        }

        /// <summary>
        /// Writes name, caption and controls without an IsDialogWindow member, which differs from
        /// the directory and dialog definition files.
        /// </summary>
        public static void ExportDocumetWindowDefinition(string poName, string caption, List<ControlInfo> data)
        {
            if (Config == null)
            {
                throw new ASException("Turn on record calls");
            }

            if (Convert.ToBoolean(Config?.RecordCallSteps))
            {
                RecordCallStepInFile("Calls recording - " + poName + " document definition export start");
            }

            string exportFolder = Path.Combine(Config.FolderPath, "DocumentWindowsDefinitions", poName);

            ExportToJson(new { Name = poName, Caption = caption, Controls = data }, exportFolder, "documentWindow_" + poName);

            if (Convert.ToBoolean(Config?.RecordCallSteps))
            {
                RecordCallStepInFile("Calls recording - " + poName + " document definition export finished");
            }
        }

        /// <summary>
        /// jsonData is already serialized. The string overload is the exact match, so the text is
        /// written as given without being serialized again or checked.
        /// </summary>
        public static void ExportDocument(string poName, string jsonData)
        {
            if (Config == null)
            {
                throw new ASException("Turn on record calls");
            }

            if (Convert.ToBoolean(Config?.RecordCallSteps))
            {
                RecordCallStepInFile("Calls recording - " + poName + " document export start");
            }

            string exportFolder = Path.Combine(Config.FolderPath, "Documents", poName);

            ExportToJson(jsonData, exportFolder, "document_" + poName + "_" + Config.CallCaseName);

            if (Convert.ToBoolean(Config?.RecordCallSteps))
            {
                RecordCallStepInFile("Calls recording - " + poName + " document export finished");
            }
        }

        /// <summary>
        /// Same flow as ExportDocument, but under Directories with a directory_ file name prefix.
        /// </summary>
        public static void ExportDirectory(string poName, string jsonData)
        {
            if (Config == null)
            {
                throw new ASException("Turn on record calls");
            }

            if (Convert.ToBoolean(Config?.RecordCallSteps))
            {
                RecordCallStepInFile("Calls recording - " + poName + " directory export start");
            }

            string exportFolder = Path.Combine(Config.FolderPath, "Directories", poName);

            ExportToJson(jsonData, exportFolder, "directory_" + poName + "_" + Config.CallCaseName);

            if (Convert.ToBoolean(Config?.RecordCallSteps))
            {
                RecordCallStepInFile("Calls recording - " + poName + " directory export finished");
            }
        }

        #endregion

        #region DataProvider

        /// <summary>
        /// Writes two files that share the provider and case name so they can be paired: the rows
        /// as one JSON object per line under DataProviderResults, and the parameters as a single
        /// JSON document under DataProviderParams.
        /// </summary>
        public static void ExportDataProviderResult<R>(string providerName, object param, List<R> rows) where R : ExtendableRow, new()
        {
            if (Config == null)
            {
                throw new ASException("Turn on record calls");
            }

            if (Convert.ToBoolean(Config?.RecordCallSteps))
            {
                RecordCallStepInFile("Calls recording - " + providerName + " data provider result export start");
            }

            string exportFolder = Path.Combine(Config.FolderPath, "DataProviderResults", providerName);

            ExportToJson(rows, exportFolder, "expected_" + providerName + "_" + Config.CallCaseName);

            exportFolder = Path.Combine(Config.FolderPath, "DataProviderParams", providerName);

            ExportToJson(param, exportFolder, "params_" + providerName + "_" + Config.CallCaseName);

            if (Convert.ToBoolean(Config?.RecordCallSteps))
            {
                RecordCallStepInFile("Calls recording - " + providerName + " data provider result export finished");
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Serializes each row on its own line with the shared options. FileMode.Create truncates
        /// an existing file, and an empty list leaves an empty file. Errors are passed to
        /// Settings.ErrorHandler instead of being thrown.
        /// </summary>
        private static void ExportToJson<R>(List<R> data, string fileFullName) where R : new()
        {
            try
            {
                using FileStream file = new(fileFullName, FileMode.Create, FileAccess.Write);
                using StreamWriter textFile = new(file);
                foreach (R row in data)
                {
                    string tableRow = JsonSerializer.Serialize(row, JsonSerializerFactory.JsonOptions);
                    textFile.WriteLine(tableRow);
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// Serializes the whole object graph into one JSON document and writes it to the exact
        /// path, replacing any existing file.
        /// </summary>
        private static void ExportToJson(object data, string fileFullName)
        {
            try
            {
                string jsonString = JsonSerializer.Serialize(data, JsonSerializerFactory.JsonOptions);

                File.WriteAllText(fileFullName, jsonString);

            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// Creates the folder, picks a free name and returns the path, or an empty string if
        /// something throws before the write.
        /// </summary>
        private static string ExportToJson<R>(List<R> data, string exportFolder, string fileName) where R : new()
        {
            try
            {
                if (!Directory.Exists(exportFolder))
                {
                    Directory.CreateDirectory(exportFolder);
                }

                string filePath = Path.Combine(exportFolder, fileName + ".json");

                // If the file exists, a suffix is added. For example, expected_Orders_Smoke.json
                // becomes expected_Orders_Smoke_ plus month, day, hour, minute and second, then
                // .json. A second clash in the same second overwrites that file.
                if (File.Exists(filePath))
                {
                    filePath = Path.Combine(exportFolder, fileName + "_" + DateTime.Now.ToString("MMdd_HHmmss") + ".json");
                }

                // The line-per-row writer handles its own errors, so this method returns the path
                // even when that write failed.
                ExportToJson(data, filePath);

                return filePath;
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }

            return "";
        }


        /// <summary>
        /// Writes caller-supplied JSON text verbatim, with the same folder creation and suffix rule
        /// as the other overloads.
        /// </summary>
        private static string ExportToJson(string jsonData, string exportFolder, string fileName)
        {
            try
            {
                if (!Directory.Exists(exportFolder))
                {
                    Directory.CreateDirectory(exportFolder);
                }

                string filePath = Path.Combine(exportFolder, fileName + ".json");

                if (File.Exists(filePath))
                {
                    filePath = Path.Combine(exportFolder, fileName + "_" + DateTime.Now.ToString("MMdd_HHmmss") + ".json");
                }

                File.WriteAllText(filePath, jsonData);

                return filePath;
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }

            return "";
        }

        /// <summary>
        /// Serializes before choosing the path, so a serialization error leaves the folder created
        /// but writes no file, and the method returns an empty string.
        /// </summary>
        private static string ExportToJson(object data, string exportFolder, string fileName)
        {
            try
            {
                if (!Directory.Exists(exportFolder))
                {
                    Directory.CreateDirectory(exportFolder);
                }

                string jsonString = JsonSerializer.Serialize(data, JsonSerializerFactory.JsonOptions);

                string filePath = Path.Combine(exportFolder, fileName + ".json");

                if (File.Exists(filePath))
                {
                    filePath = Path.Combine(exportFolder, fileName + "_" + DateTime.Now.ToString("MMdd_HHmmss") + ".json");
                }

                File.WriteAllText(filePath, jsonString);

                return filePath;
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }

            return "";
        }

        /// <summary>
        /// Unlike the JSON writers, this never adds a suffix. Every entry is appended to the same
        /// file, each preceded by a line break, so the file starts with an empty line.
        /// </summary>
        private static string ExportToTxt(string data, string exportFolder, string fileName)
        {
            try
            {
                if (!Directory.Exists(exportFolder))
                {
                    Directory.CreateDirectory(exportFolder);
                }

                string filePath = Path.Combine(exportFolder, fileName + ".txt");

                if (!File.Exists(filePath))
                {
                    using (File.Create(filePath)) { };
                }

                File.AppendAllText(filePath, Environment.NewLine + data);

                return filePath;
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }

            return "";
        }



        private static string GetDataViewAccessIdName(short dataViewId)
        {
            // The dynamic access means the RefObjectType, RefObjectId and Name members are checked
            // only at run time. The first entry that names a data provider (kind DataProvider or
            // Directory) and whose id matches wins. Null is returned when none match, and callers
            // then leave the folder name without a prefix.
            var dataViewTypes = (List<object>)TypeExtensions.GetSmartEnumFields(DefinitionMappingsService.GetPartialSmartEnum(nameof(UserAccessIdSE)));

            // Members are resolved at run time, so a field without RefObjectType, RefObjectId or
            // Name throws a binder exception rather than being skipped.
            foreach (dynamic dataViewType in dataViewTypes)
            {
                if ((dataViewType.RefObjectType == NavigationCommandRefObjectType.DataProvider || dataViewType.RefObjectType == NavigationCommandRefObjectType.Directory)
                    && dataViewType.RefObjectId == dataViewId)
                {
                    return Convert.ToString(dataViewType.Name);
                }
            }

            return null;
        }


        #endregion


        /// <summary>
        /// Filled only by EditRecordCallsConfig. Within this class only FolderPath, CallCaseName,
        /// RecordCallSteps and RecordStartTime are read; the other flags are not read here.
        /// </summary>
        public class TestConfig
        {
            /// <summary>
            /// The empty-string defaults keep Path.Combine and the name concatenations free of null
            /// when an instance is built without the dialog.
            /// </summary>
            public string FolderPath { get; set; } = "";
            public string CallCaseName { get; set; } = "";
            public bool RecordCallSteps {  get; set; }
            public bool RecordDataView { get; set; }
            public bool RecordDocument { get; set; }
            public bool RecordDirectory { get; set; }
            public bool RecordDocumentDefinition { get; set; }
            public bool RecordDirectoryDefinition { get; set; }
            public bool RecordDialogDefinition { get; set; }
            /// <summary>
            /// Formatted as month, day, hour and minute in the steps file name, so sessions started
            /// in the same minute with the same case name share one steps file.
            /// </summary>
            public DateTime RecordStartTime { get; set; }
        }
    }
}
