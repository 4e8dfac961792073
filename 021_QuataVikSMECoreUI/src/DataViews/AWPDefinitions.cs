/*
 * Shows AWP definitions in a grid backed by AWPDefinitionsDataProvider and adds row actions for
 * deleting a definition and for viewing or exporting its XML. Each action reads the focused row of
 * the host's current view panel when it runs, not when the menu is built. It then calls
 * IAWPService from the service provider with that row's Name. Viewing writes the XML to a
 * temporary file and opens it through the shell. Exporting writes it to a path obtained from the
 * environment.
 */
using QuataVik.SME.Client.Data.MetaData;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.MetaData;
using Microsoft.Extensions.DependencyInjection;

namespace QuataVik.SME.Core.UI.DataViews;

[DataView(Common.SmartEnums.DataProviderTypeSE.AWPDefinitionsConst)]
public class AWPDefinitions : DataView<AWPDefinitionsDataProvider.DataRow, AWPDefinitionsDataProvider.Param>
{
    #region Конструктор

    public AWPDefinitions()
    {
        // The provider is assigned before FillColumnsFromDataProvider runs, so keep this order:
        // the columns are filled from the provider.
        DataProvider = new AWPDefinitionsDataProvider(Settings.CreateApiClient());
        FillColumnsFromDataProvider();
    }

    #endregion Конструктор

    #region Методы
    /// <summary>
    /// The base step runs first. The default ascending sort by Name is applied only when the panel
    /// has no sort yet, so a sort the user chose is kept across reloads.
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
        get => "AWPDefs";
    }

    public override LoadIndication LoadingIndication
    {
        get => LoadIndication.Always;
    }

    /// <summary>
    /// Delete is allowed exactly when the view's general AllowOperation flag is true.
    /// </summary>
    public override bool AllowDelete
    {
        get => AllowOperation;
    }

    #endregion Свойства

    /// <summary>
    /// Both buttons are added whether or not a row is focused. If no row is focused at click time,
    /// the handlers return without doing anything.
    /// </summary>
    public override void InitContextFunctions()
    {
        if (Settings.HostingEnvironment.CurrentViewPanel == null) return;

        Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "ViewToXMLAWP", Common.Resources.View, new ButtonClickFunction(ViewToXMLAWP), "", "");
        Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "ExportToXMLAWP", Common.Resources.Export, new ButtonClickFunction(ExportToXMLAWP), "", "");
    }

    public override void Delete()
    {
        if (Settings.HostingEnvironment.CurrentViewPanel == null) return;

        // The cast assumes the panel only ever holds rows from this view's provider.
        var selectedRow = (AWPDefinitionsDataProvider.DataRow)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();
        if (selectedRow != null)
        {
            // The confirmation shows the row's Name and passes No as the default result. Any
            // answer other than Yes leaves the definition in place.
            if (MessageBox.Show(string.Format(Common.Resources.ConfDocDel, selectedRow.Name),
                                Settings.ProgramName,
                                System.Windows.MessageBoxButton.YesNo,
                                System.Windows.MessageBoxImage.Question,
                                System.Windows.MessageBoxResult.No) ==
                System.Windows.MessageBoxResult.Yes)
            {
                Settings.ServiceProvider.GetRequiredService<IAWPService>().Delete(selectedRow.Name);
                // The panel is told to update the entry with the same Name that was just deleted.
                Settings.HostingEnvironment.CurrentViewPanel.Update(selectedRow.Name);
            }
        }
    }

    void ViewToXMLAWP() => ExportOrViewXML(false);

    void ExportToXMLAWP() => ExportOrViewXML(true);

    /// <summary>
    /// This method is static and keeps no state between clicks. A null panel, no focused row, blank
    /// XML from the service or a blank path each end it without writing anything. Text that is not
    /// well-formed XML makes LoadXml throw before any file is created.
    /// </summary>
    static void ExportOrViewXML(bool isExport)
    {
        if (Settings.HostingEnvironment.CurrentViewPanel == null) return;
        var selectedRow = (AWPDefinitionsDataProvider.DataRow)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();
        if (selectedRow != null)
        {
            var text = Settings.ServiceProvider.GetRequiredService<IAWPService>().LoadXML(selectedRow.Name);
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
                        // UseShellExecute lets the operating system open the temporary .xml file
                        // with the program associated with that extension.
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
