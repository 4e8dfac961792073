/*
 * Manages the print templates of one template type in an administrator-only grid. The constructor
 * fixes the type and hides file-related columns that the context functions still read from the
 * rows, and ApplyParametersToDataProvider passes the type to the provider. Add, Edit and
 * CreateCopy show a TemplateDialogWindow and hand its values to CreateTemplate, which stores them
 * through ITemplateService before the panel refreshes at the dialog's Name. Context functions
 * chosen per focused row import, export or locate a template file, or open an XML layout in the
 * DevExpress report designer.
 */
namespace QuataVik.SME.Core.UI.DataViews
{
    using QuataVik.SME.Client;
    using QuataVik.SME.Client.Data.Reports;
    using QuataVik.SME.Common;
    using QuataVik.SME.Common.Models.Directories;
    using QuataVik.SME.Common.SmartEnums;
    using QuataVik.SME.Core.UI.Directories;
    using QuataVik.SME.Core.UI.Report;
    using QuataVik.SME.Core.UI.Services;
    using QuataVik.SME.Core.UI.SmartEnums;
    using DevExpress.Utils;
    using DevExpress.Xpf.Reports.UserDesigner;
    using DevExpress.XtraReports;
    using Microsoft.Extensions.DependencyInjection;
    using Microsoft.Win32;
    using System;
    using System.IO;
    using System.Windows;
    using System.Windows.Input;
    using Directory = System.IO.Directory;

    public class TemplatesBase : DataView<TemplatesDataProvider.DataRow, TemplatesDataProvider.Param>
    {
        /// <summary>
        /// Resolved with GetRequiredService, so construction throws if no ITemplateService is
        /// registered.
        /// </summary>
        private readonly ITemplateService _templateService;
        private readonly PrintTemplateTypeSE _templateType;

        public TemplatesBase(PrintTemplateTypeSE templateType)
        {
            DataProvider = new TemplatesDataProvider(Settings.CreateApiClient());
            _templateService = Settings.ServiceProvider.GetRequiredService<ITemplateService>();
            _templateType = templateType;
            FillColumnsFromDataProvider();
            // File, DocType, FileFormat and IsValidFileExtension stay in the data rows for the
            // context functions below but are not shown as columns.
            Columns["File"].Visible = false;
            Columns["DocType"].Visible = false;
            Columns["FileFormat"].Visible = false;
            Columns["IsValidFileExtension"].Visible = false;
        }

        public override void BeforeLoadData(DataViewPanel dvp)
        {
            base.BeforeLoadData(dvp);

            // Sorts by Name ascending only when no sort is set yet, so a sort the user chose is
            // kept across loads.
            if (!dvp.IsSorted)
            {
                dvp.Set_ColumnSortOrder("Name", DevExpress.Data.ColumnSortOrder.Ascending);
            }
        }

        /// <summary>
        /// Every permission below uses the same admin flag, so a non-admin user can't add, edit,
        /// view, delete or copy templates.
        /// </summary>
        public override bool AllowAdd
        {
            get
            {
                return Settings.LoginService.IsAdmin;
            }
        }

        public override bool AllowEdit
        {
            get
            {
                return Settings.LoginService.IsAdmin;
            }
        }

        public override bool AllowView
        {
            get
            {
                return Settings.LoginService.IsAdmin;
            }
        }

        public override bool AllowDelete
        {
            get
            {
                return Settings.LoginService.IsAdmin;
            }
        }

        public override bool AllowCreateCopy
        {
            get
            {
                return Settings.LoginService.IsAdmin;
            }
        }

        public override string HelpId => "AdminTools_PrintingTemplates";

        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider.TemplateType = _templateType;
        }

        /// <summary>
        /// The set of functions depends on the focused row. Import is offered only for non-system
        /// templates. Export and folder browsing are offered only when the row has a valid file
        /// extension, and the XML designer only when FileFormat also equals "XML". Nothing is added
        /// for non-admins or when no row is focused.
        /// </summary>
        public override void InitContextFunctions()
        {
            var focusedRow = (TemplatesDataProvider.DataRow)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();

            if (focusedRow != null && Settings.LoginService.IsAdmin)
            {
                if (!focusedRow.IsSystem)
                {
                    Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction(
                        "ContextFunctions",
                        "ImportTemplate",
                        Resources.ImportFile,
                        ImportTemplate);
                }

                if (focusedRow.IsValidFileExtension)
                {
                    Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction(
                            "ContextFunctions",
                            "ExportTemplate",
                            Resources.ExportFile,
                            ExportTemplate);

                    Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction(
                        "ContextFunctions",
                        "ExploreFolder",
                        Resources.ExploreFileFolder,
                        ExploreFolder);

                    if (focusedRow.FileFormat == "XML")
                    {
                        Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction(
                            "ContextFunctions",
                            "OpenPrintTemplateDesignerForXML",
                            Resources.EditPrintTemplate,
                            OpenPrintTemplateDesignerForXML);
                    }
                }
            }
        }

        public override void Add()
        {
            var dialog = new TemplateDialogWindow(DialogWindowMode.NewMode, _templateType, Settings.HostingEnvironment);

            // A cancelled dialog returns false or null, and Convert.ToBoolean turns both into
            // false, so nothing is stored or refreshed.
            if (Convert.ToBoolean(dialog.ShowDialog()))
            {
                CreateTemplate(dialog, DialogWindowMode.NewMode);

                // The panel refresh is keyed by the template Name entered in the dialog.
                Settings.HostingEnvironment.CurrentViewPanel.Update(Convert.ToString(dialog["Name"]));
            }
        }

        public override void Edit()
        {
            if (Settings.HostingEnvironment.CurrentViewPanel != null)
            {
                var dialog = new TemplateDialogWindow(DialogWindowMode.EditMode, _templateType, Settings.HostingEnvironment);

                if (Convert.ToBoolean(dialog.ShowDialog()))
                {
                    CreateTemplate(dialog, DialogWindowMode.EditMode);

                    Settings.HostingEnvironment.CurrentViewPanel.Update(Convert.ToString(dialog["Name"]));
                }
            }
        }

        public override void CreateCopy()
        {
            var dialog = new TemplateDialogWindow(DialogWindowMode.CreateCopyMode, _templateType, Settings.HostingEnvironment);

            if (Convert.ToBoolean(dialog.ShowDialog()))
            {
                CreateTemplate(dialog, DialogWindowMode.CreateCopyMode);

                Settings.HostingEnvironment.CurrentViewPanel.Update(Convert.ToString(dialog["Name"]));
            }
        }

        public override void Delete()
        {
            if (Settings.HostingEnvironment.CurrentViewPanel == null)
            {
                return;
            }

            var focusedRow = (TemplatesDataProvider.DataRow)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();

            if (focusedRow != null)
            {
                // System templates are protected: deleting one throws an ASException before any
                // confirmation is shown.
                if (focusedRow.IsSystem)
                {
                    throw new ASException(Resources.SystemTemplateDeleteNotAllowed);
                }

                // The default button is No, so the service delete and the refresh run only on an
                // explicit Yes.
                if (MessageBox.Show(
                    string.Format(Resources.ConfRecordDel, focusedRow.Name),
                    Settings.ProgramName,
                    MessageBoxButton.YesNo,
                    MessageBoxImage.Question,
                    MessageBoxResult.No) == MessageBoxResult.Yes)
                {
                    _templateService.Delete(focusedRow.Name);

                    Settings.HostingEnvironment.CurrentViewPanel.Update(focusedRow.Name);
                }
            }
        }

        /// <summary>
        /// In CreateCopyMode this builds a new Template from the dialog, stores it, and then copies
        /// the focused row's file to the new name, so the focused row must still be the source
        /// template. In NewMode it creates a Template with only the Name and type, and in EditMode
        /// it loads the existing one by Name. Both then get Caption, DocType and Enabled from the
        /// dialog and are stored.
        /// </summary>
        private void CreateTemplate(TemplateDialogWindow dialog, DialogWindowMode mode)
        {
            if (mode == DialogWindowMode.CreateCopyMode)
            {
                var focusedRow = (TemplatesDataProvider.DataRow)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();

                if (focusedRow != null)
                {
                    var newOne = new Template()
                    {
                        Name = Convert.ToString(dialog["Name"]),
                        TemplateType = _templateType,
                        Caption = Convert.ToString(dialog["Caption"]),
                        Enabled = Convert.ToBoolean(dialog["Enabled"])
                    };

                    // DocType is set only when the dialog gives non-blank text. Convert.ToInt16
                    // throws on text that is not a whole number in the range -32768 to 32767.
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(dialog["DocType"])))
                    {
                        newOne.DocType = Convert.ToInt16(dialog["DocType"]);
                    }

                    // The new record is stored first, so CopyFile is called with a target name
                    // that already has a stored template.
                    _templateService.Store(newOne);

                    _templateService.CopyFile(focusedRow.Name, newOne.Name, newOne.TemplateType);
                }
            }
            else
            {
                Template template = null;

                if (mode == DialogWindowMode.NewMode)
                {
                    template = new Template()
                    {
                        Name = Convert.ToString(dialog["Name"]),
                        TemplateType = _templateType
                    };
                }
                else if (mode == DialogWindowMode.EditMode)
                {
                    template = _templateService.Load(Convert.ToString(dialog["Name"]));
                }

                template.Caption = Convert.ToString(dialog["Caption"]);

                if (!string.IsNullOrWhiteSpace(Convert.ToString(dialog["DocType"])))
                {
                    template.DocType = Convert.ToInt16(dialog["DocType"]);
                }

                template.Enabled = Convert.ToBoolean(dialog["Enabled"]);

                _templateService.Store(template);
            }
        }

        /// <summary>
        /// Lets the user pick a local file and passes its path to ImportFile under the focused
        /// template's name and this view's type, then refreshes that row.
        /// </summary>
        private void ImportTemplate()
        {
            if (Settings.HostingEnvironment.CurrentViewPanel == null)
            {
                return;
            }

            var focusedRow = (TemplatesDataProvider.DataRow)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();

            if (focusedRow != null)
            {
                var dialog = new OpenFileDialog();
                string docFullPath;
                string path;

                if (focusedRow.IsValidFileExtension)
                {
                    docFullPath = focusedRow.File;
                    path = Path.GetDirectoryName(docFullPath);

                    // If neither the recorded file nor its folder exists, the dialog falls back to
                    // the local Templates folder but keeps the file name. For example,
                    // C:\Old\inv.docx with C:\Old missing becomes <current
                    // dir>\Templates\inv.docx.
                    if (!File.Exists(docFullPath) && !Directory.Exists(path))
                    {
                        path = GetTemplatesHomeDir();
                        docFullPath = $"{path}{Path.DirectorySeparatorChar}{Path.GetFileName(docFullPath)}";
                    }

                    dialog.FileName = docFullPath;
                    dialog.InitialDirectory = path;
                }
                else
                {
                    // Rows without a valid extension get only the Templates folder as a starting
                    // point, with no file name.
                    path = GetTemplatesHomeDir();
                    dialog.InitialDirectory = path;
                }

                dialog.Title = Resources.ImportFileSelection;
                dialog.DefaultExt = ".xml";
                dialog.Filter = "XML Files|*.xml;*.xsd|Word Documents|*.doc;*.docx;*.docm|Excel Workbooks|*.xls;*.xlsx;*.xlsm";

                if (Convert.ToBoolean(dialog.ShowDialog()))
                {
                    _templateService.ImportFile(focusedRow.Name, _templateType, dialog.FileName);

                    Settings.HostingEnvironment.CurrentViewPanel.Update(focusedRow.Name);
                }
            }
        }

        /// <summary>
        /// Returns &lt;current directory&gt;\Templates and creates it if it is absent. If creation
        /// throws for any reason, the current directory itself is returned, so callers always get a
        /// path. Environment.CurrentDirectory is the process's working directory, which need not be
        /// the executable's folder.
        /// </summary>
        private static string GetTemplatesHomeDir()
        {
            var path = $"{Environment.CurrentDirectory}{Path.DirectorySeparatorChar}Templates";

            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    path = Environment.CurrentDirectory;
                }
            }

            return path;
        }

        /// <summary>
        /// Asks for a target path with the same folder fallback as import, then writes the bytes
        /// returned by ExportFile there, overwriting any existing file.
        /// </summary>
        private void ExportTemplate()
        {
            var focusedRow = (TemplatesDataProvider.DataRow)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();

            if (focusedRow != null)
            {
                if (!focusedRow.IsValidFileExtension)
                {
                    return;
                }

                var docFullPath = focusedRow.File;
                var path = Path.GetDirectoryName(docFullPath);

                var dialog = new SaveFileDialog();
                if (!File.Exists(docFullPath) && !Directory.Exists(path))
                {
                    path = GetTemplatesHomeDir();
                    docFullPath = $"{path}{Path.DirectorySeparatorChar}{Path.GetFileName(docFullPath)}";
                }

                dialog.FileName = docFullPath;
                dialog.InitialDirectory = path;

                dialog.Title = Resources.ExportFileSelection;
                dialog.DefaultExt = focusedRow.FileFormat;

                // The filter is picked from FileFormat, including its leading dot. An unlisted
                // format such as .pdf gets a filter built from itself: ".pdf Files|*.pdf".
                switch (focusedRow.FileFormat)
                {
                    case ".repx":
                        dialog.Filter = "Report Files|*.repx";
                        break;
                    case ".docx":
                    case ".docm":
                    case ".doc":
                        dialog.Filter = "Word Documents|*.doc;*.docx;*.docm";
                        break;
                    case ".xlsx":
                    case ".xls":
                        dialog.Filter = "Excel Workbooks|*.xls;*.xlsx";
                        break;
                    case ".xlsm":
                        dialog.Filter = "Excel Workbooks|*.xls;*.xlsx;*.xlsm";
                        break;
                    case ".xml":
                        dialog.Filter = "XML Files|*.xml";
                        break;
                    default:
                        dialog.Filter = $"{focusedRow.FileFormat} Files|*{focusedRow.FileFormat}";
                        break;
                }

                // The bytes are fetched only after the user confirms, so cancelling makes no
                // service call.
                if (Convert.ToBoolean(dialog.ShowDialog()))
                {
                    docFullPath = dialog.FileName;

                    var binary = _templateService.ExportFile(focusedRow.Name, _templateType);

                    File.WriteAllBytes(docFullPath, binary);
                }
            }
        }

        private void ExploreFolder()
        {
            var focusedRow = (TemplatesDataProvider.DataRow)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();

            if (focusedRow != null)
            {
                if (!focusedRow.IsValidFileExtension)
                {
                    return;
                }

                var path = focusedRow.File;

                // Explorer opens only for a file that exists locally. Otherwise an ASException
                // names the missing path.
                if (!File.Exists(path))
                {
                    throw new ASException(string.Format(Resources.FileDoesNotExist, path));
                }

                var folder = Path.GetDirectoryName(path);
                // The folder is passed as one entry of the argument list, so a path containing
                // spaces reaches explorer as a single argument.
                System.Diagnostics.Process.Start("explorer.exe", new[] { folder });
            }
        }

        /// <summary>
        /// Downloads the template bytes through a new API client into a temp file with the row's
        /// extension. It then sets that extension on DevExpress's default storage options and loads
        /// the layout into an XtraReportTemplate built for the row's DocType. Finally it opens a
        /// ReportDesigner on it, owned by the hosting environment.
        /// </summary>
        private void OpenPrintTemplateDesignerForXML()
        {
            var focusedRow = (TemplatesDataProvider.DataRow)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();

            // The wait cursor covers the download and the layout loading, and it is cleared before
            // the designer window opens.
            Mouse.OverrideCursor = Cursors.Wait;
            var extension = Path.GetExtension(focusedRow.File);
            var tmpFile = Settings.GetTempFileName(extension);

            var binary = Settings.CreateApiClient().TemplateRoutes.ExportFile(focusedRow.Name, _templateType);
            File.WriteAllBytes(tmpFile, binary);
            DevExpress.XtraReports.Configuration.Settings.Default.StorageOptions.Extension = extension;

            var xrep = new XtraReportTemplate(focusedRow.DocType);

            DeserializationSettings.InvokeTrusted(() => xrep.LoadLayoutFromXml(tmpFile));

            Mouse.OverrideCursor = null;

            ReportDesigner rd = new ReportDesigner();

            rd.DocumentSource = xrep;
            rd.ShowWindow(Settings.HostingEnvironment);
        }
    }
}
