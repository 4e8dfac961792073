/*
 * Shows context function definitions, identified by Group and Name, in a grid backed by
 * ContextFunctionsDefinitionsDataProvider. The context menu is built from the focused row: XML
 * view and export, plus a single enable or disable toggle chosen by the row's Enabled flag. Every
 * handler reads the focused row again when clicked and calls IContextFunctionService with that
 * row's Group and Name. After deleting, the panel is updated by Name; after toggling, by GetKey().
 * Viewing opens a temporary XML file through the shell, and exporting writes to a path from the
 * environment.
 */
using QuataVik.SME.Client.Data.MetaData;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.MetaData;
using Microsoft.Extensions.DependencyInjection;

namespace QuataVik.SME.Core.UI.DataViews;

[DataView(Common.SmartEnums.DataProviderTypeSE.ContextFunctionDefinitionsConst)]
public class ContextFunctionsDefinitions : DataView<ContextFunctionsDefinitionsDataProvider.DataRow, ContextFunctionsDefinitionsDataProvider.Param>
{
    #region Конструктор

    public ContextFunctionsDefinitions()
    {
        // The provider must be set before FillColumnsFromDataProvider, because the columns are
        // filled from it.
        DataProvider = new ContextFunctionsDefinitionsDataProvider(Settings.CreateApiClient());
        FillColumnsFromDataProvider();
    }

    #endregion Конструктор

    #region Методы
    /// <summary>
    /// When no sort exists, Group is set ascending and then Name is set ascending, in that call
    /// order. A sort the user already chose is left alone.
    /// </summary>
    public override void BeforeLoadData(DataViewPanel dvp)
    {
        base.BeforeLoadData(dvp);

        if (!dvp.IsSorted)
        {
            dvp.Set_ColumnSortOrder("Group", DevExpress.Data.ColumnSortOrder.Ascending);
            dvp.Set_ColumnSortOrder("Name", DevExpress.Data.ColumnSortOrder.Ascending);
        }
    }

    #endregion Методы

    #region Свойства

    public override string HelpId
    {
        get => "ContextFunctionsExtensions";
    }

    public override LoadIndication LoadingIndication
    {
        get => LoadIndication.Always;
    }

    public override bool AllowDelete
    {
        get => AllowOperation;
    }

    #endregion Свойства

    /// <summary>
    /// With no focused row, no functions are added at all. Otherwise View and Export are always
    /// offered, plus exactly one toggle: an enabled row gets Disable and a disabled row gets
    /// Enable.
    /// </summary>
    public override void InitContextFunctions()
    {
        if (Settings.HostingEnvironment.CurrentViewPanel == null) return;

        var selectedRow = (ContextFunctionsDefinitionsDataProvider.DataRow)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();
        if (selectedRow != null)
        {
            Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "ViewToXML", Common.Resources.View, new ButtonClickFunction(ViewToXML), "", "");
            Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "ExportToXML", Common.Resources.Export, new ButtonClickFunction(ExportToXML), "", "");

            if (selectedRow.Enabled)
            {
                Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "DisableContextFunction", Common.Resources.Disable, new ButtonClickFunction(DisableContextFunction), "", "");
            }
            else
            {
                Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "EnableContextFunction", Common.Resources.Enable, new ButtonClickFunction(EnableContextFunction), "", "");
            }
        }
    }

    /// <summary>
    /// A definition is identified by the pair Group and Name when deleting through the service.
    /// After deletion, only Name is passed to the panel's Update.
    /// </summary>
    public override void Delete()
    {
        if (Settings.HostingEnvironment.CurrentViewPanel == null) return;

        var selectedRow = (ContextFunctionsDefinitionsDataProvider.DataRow)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();
        if (selectedRow != null)
        {
            // No is passed as the default result, and only a Yes answer goes on to delete.
            if (MessageBox.Show(string.Format(Common.Resources.ConfDocDel, selectedRow.Name),
                                Settings.ProgramName,
                                System.Windows.MessageBoxButton.YesNo,
                                System.Windows.MessageBoxImage.Question,
                                System.Windows.MessageBoxResult.No) ==
                System.Windows.MessageBoxResult.Yes)
            {
                Settings.ServiceProvider.GetRequiredService<IContextFunctionService>().Delete(selectedRow.Group, selectedRow.Name);
                Settings.HostingEnvironment.CurrentViewPanel.Update(selectedRow.Name);
            }
        }
    }

    void ViewToXML() => ExportOrViewXML(false);

    void ExportToXML() => ExportOrViewXML(true);

    /// <summary>
    /// The focused row is read at click time, so this acts on whatever row is current then. Blank
    /// XML or a blank path stops the operation silently. Malformed XML makes LoadXml throw before
    /// any file is written.
    /// </summary>
    static void ExportOrViewXML(bool isExport)
    {
        if (Settings.HostingEnvironment.CurrentViewPanel == null) return;
        var selectedRow = (ContextFunctionsDefinitionsDataProvider.DataRow)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();
        if (selectedRow != null)
        {
            var text = Settings.ServiceProvider.GetRequiredService<IContextFunctionService>().LoadXML(selectedRow.Group, selectedRow.Name);
            if (!string.IsNullOrWhiteSpace(text))
            {
                var document = new System.Xml.XmlDocument();
                document.LoadXml(text);
                var path = isExport ? UI.MetaData.Environment.GetFileNameForExportToXML() : Settings.GetTempFileName(".xml", string.Empty);
                if (!string.IsNullOrWhiteSpace(path))
                {
                    Settings.CommonCoreHelper.SaveXMLToFile(document, path);
                    if (!isExport)
                    {
                        // Shell execution opens the temporary file in the program registered for
                        // .xml. This branch runs only for viewing; export only saves the file.
                        System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                        {
                            FileName = path,
                            UseShellExecute = true
                        });
                    }
                }
            }
        }
    }

    void DisableContextFunction() => ChangeEnabled(false);

    void EnableContextFunction() => ChangeEnabled(true);

    /// <summary>
    /// This is shared by Disable (false) and Enable (true). The target value is passed straight to
    /// the service, along with the row's Group and Name. Afterwards the row's GetKey() goes to the
    /// panel's Update, which makes the menu's toggle follow the stored flag once it is rebuilt.
    /// </summary>
    static void ChangeEnabled(bool value)
    {
        if (Settings.HostingEnvironment.CurrentViewPanel == null) return;
        var selectedRow = (ContextFunctionsDefinitionsDataProvider.DataRow)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();
        if (selectedRow != null)
        {
            Settings.ServiceProvider.GetRequiredService<IContextFunctionService>().ChangeEnabled(selectedRow.Group, selectedRow.Name, value);
            Settings.HostingEnvironment.CurrentViewPanel.Update(selectedRow.GetKey());
        }
    }
}
