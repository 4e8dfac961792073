/*
 * Shows user script definitions in a grid backed by UserScriptsDefinitionsDataProvider and adds
 * actions for deleting a script and for viewing or exporting its XML. Every action takes the row
 * focused in the host's current view panel when it runs. It then calls IUserScriptService with the
 * row's Name. Viewing saves the XML to a temporary file and opens it through the shell. Exporting
 * saves it to a path from the environment.
 */
using QuataVik.SME.Client.Data.MetaData;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.MetaData;
using Microsoft.Extensions.DependencyInjection;

namespace QuataVik.SME.Core.UI.DataViews;

[DataView(Common.SmartEnums.DataProviderTypeSE.UserScriptsDefinitionsConst)]
public class UserScriptsDefinitions : DataView<UserScriptsDefinitionsDataProvider.DataRow, UserScriptsDefinitionsDataProvider.Param>
{
    #region Конструктор

    public UserScriptsDefinitions()
    {
        // The provider is set before FillColumnsFromDataProvider, which fills the columns from it,
        // so keep this order.
        DataProvider = new UserScriptsDefinitionsDataProvider(Settings.CreateApiClient());
        FillColumnsFromDataProvider();
    }

    #endregion Конструктор

    #region Методы
    /// <summary>
    /// The default ascending sort by Name is applied only when the panel has no sort yet, and after
    /// the base step. A sort the user chose is left unchanged.
    /// </summary>
    public override void BeforeLoadData(DataViewPanel dvp)
    {
        base.BeforeLoadData(dvp);

        if (!dvp.IsSorted)
        {
            dvp.Set_ColumnSortOrder("Name", DevExpress.Data.ColumnSortOrder.Ascending);
        }
    }

    #endregion Методы

    #region Свойства

    public override string HelpId
    {
        get => "Extensions";
    }

    public override LoadIndication LoadingIndication
    {
        get => LoadIndication.Always;
    }

    public override bool AllowDelete
    {
        // Delete is permitted exactly when AllowOperation is true.
        get => AllowOperation;
    }

    #endregion Свойства

    /// <summary>
    /// Both buttons are added even when no row is focused. The handlers then return without acting
    /// if no row is focused at click time.
    /// </summary>
    public override void InitContextFunctions()
    {
        if (Settings.HostingEnvironment.CurrentViewPanel == null) return;

        Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "ViewToXML", Common.Resources.View, new ButtonClickFunction(ViewToXML), "", "");
        Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "ExportToXML", Common.Resources.Export, new ButtonClickFunction(ExportToXML), "", "");
    }

    /// <summary>
    /// A null panel or no focused row returns at once. Otherwise the user confirms, with No passed
    /// as the default result. On Yes, the script is deleted by Name and the panel is updated with
    /// that same Name.
    /// </summary>
    public override void Delete()
    {
        if (Settings.HostingEnvironment.CurrentViewPanel == null) return;
        var selectedRow = (UserScriptsDefinitionsDataProvider.DataRow)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();
        if (selectedRow != null)
        {
            if (MessageBox.Show(string.Format(Common.Resources.ConfDocDel, selectedRow.Name),
                                Settings.ProgramName,
                                System.Windows.MessageBoxButton.YesNo,
                                System.Windows.MessageBoxImage.Question,
                                System.Windows.MessageBoxResult.No) ==
                System.Windows.MessageBoxResult.Yes)
            {
                Settings.ServiceProvider.GetRequiredService<IUserScriptService>().Delete(selectedRow.Name);
                Settings.HostingEnvironment.CurrentViewPanel.Update(selectedRow.Name);
            }
        }
    }

    void ViewToXML() => ExportOrViewXML(false);

    void ExportToXML() => ExportOrViewXML(true);

    /// <summary>
    /// This method is static and holds no state, so it reads the focused row at click time. Blank
    /// XML or a blank target path ends it silently. Text that is not well-formed XML makes LoadXml
    /// throw before any file is written.
    /// </summary>
    static void ExportOrViewXML(bool isExport)
    {
        if (Settings.HostingEnvironment.CurrentViewPanel == null) return;
        var selectedRow = (UserScriptsDefinitionsDataProvider.DataRow)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();
        if (selectedRow != null)
        {
            var text = Settings.ServiceProvider.GetRequiredService<IUserScriptService>().LoadXML(selectedRow.Name);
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
                        // Shell execution hands the temporary .xml file to the program registered
                        // for that extension. This runs only for viewing.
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
}
