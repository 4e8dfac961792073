/*
 * Shows data view definitions, identified by Group and Name, in a grid backed by
 * DataViewDefinitionsDataProvider. For the focused row the menu offers XML view and export, one
 * enable or disable toggle, and one default on or off toggle, each chosen from the row's current
 * flags. Handlers read the focused row again at click time and call IDVDService with Group and
 * Name. Rows marked System cannot be deleted. After an enable change or a delete, the panel is
 * updated by GetKey(); after a default change, the whole panel is refreshed.
 */
using QuataVik.SME.Client.Data.MetaData;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.MetaData;
using Microsoft.Extensions.DependencyInjection;

namespace QuataVik.SME.Core.UI.DataViews;

[DataView(Common.SmartEnums.DataProviderTypeSE.DataViewDefinitionsConst)]
public class DataViewDefinitions : DataView<DataViewDefinitionsDataProvider.DataRow, DataViewDefinitionsDataProvider.Param>
{
    #region Конструктор

    public DataViewDefinitions()
    {
        // The provider is assigned first so that FillColumnsFromDataProvider has a provider to
        // take the columns from.
        DataProvider = new DataViewDefinitionsDataProvider(Settings.CreateApiClient());
        FillColumnsFromDataProvider();
    }

    #endregion Конструктор

    #region Методы
    /// <summary>
    /// The base step runs before the default sort. Group is set ascending, then Name, and only when
    /// the panel is not already sorted, so a sort the user chose is kept.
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
        get => "Extensions";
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
    /// No focused row means no functions are added. Otherwise four are added: View, Export, one of
    /// Disable or Enable (the opposite of Enabled), and one of SetDefaultOff or SetDefaultOn (the
    /// opposite of Default). For example, a row with Enabled true and Default false gets Disable
    /// and SetDefaultOn.
    /// </summary>
    public override void InitContextFunctions()
    {
        if (Settings.HostingEnvironment.CurrentViewPanel == null) return;

        var selectedRow = (DataViewDefinitionsDataProvider.DataRow)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();
        if (selectedRow != null)
        {
            Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "ViewToXML", Common.Resources.View, new ButtonClickFunction(ViewToXML), "", "");
            Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "ExportToXML", Common.Resources.Export, new ButtonClickFunction(ExportToXML), "", "");

            if (selectedRow.Enabled)
            {
                Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "DisableDataView", Common.Resources.Disable, new ButtonClickFunction(DisableDataView), "", "");
            }
            else
            {
                Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "EnableDataView", Common.Resources.Enable, new ButtonClickFunction(EnableDataView), "", "");
            }

            if (selectedRow.Default)
            {
                Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "SetDefaultOffDataView", Common.Resources.SetDefaultOff, new ButtonClickFunction(SetDefaultOffDataView), "", "");
            }
            else
            {
                Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "SetDefaultOnDataView", Common.Resources.SetDefaultOn, new ButtonClickFunction(SetDefaultOnDataView), "", "");
            }
        }
    }

    public override void Delete()
    {
        if (Settings.HostingEnvironment.CurrentViewPanel == null) return;

        var selectedRow = (DataViewDefinitionsDataProvider.DataRow)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();
        if (selectedRow != null)
        {
            // A System row is rejected with an ASException before any confirmation is shown, so
            // nothing is sent to the service for it.
            if (selectedRow.System)
            {
                throw new ASException(Common.Resources.SystemDataViewDefDeleteNotAllowed);
            }
            else
            {
                // The confirmation shows the row's Name and passes No as the default result. Only
                // Yes goes on to delete.
                if (MessageBox.Show(string.Format(Common.Resources.ConfDocDel, selectedRow.Name),
                                    Settings.ProgramName,
                                    System.Windows.MessageBoxButton.YesNo,
                                    System.Windows.MessageBoxImage.Question,
                                    System.Windows.MessageBoxResult.No) ==
                    System.Windows.MessageBoxResult.Yes)
                {
                    // The service deletes by Group and Name. The panel is then updated using the
                    // row's GetKey().
                    Settings.ServiceProvider.GetRequiredService<IDVDService>().Delete(selectedRow.Group, selectedRow.Name);
                    Settings.HostingEnvironment.CurrentViewPanel.Update(selectedRow.GetKey());
                }
            }
        }
    }

    void ViewToXML() => ExportOrViewXML(false);

    void ExportToXML() => ExportOrViewXML(true);

    /// <summary>
    /// The focused row is read at click time. Blank XML from the service or a blank path ends the
    /// operation without writing a file. Malformed text makes LoadXml throw before the save.
    /// </summary>
    static void ExportOrViewXML(bool isExport)
    {
        if (Settings.HostingEnvironment.CurrentViewPanel == null) return;
        var selectedRow = (DataViewDefinitionsDataProvider.DataRow)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();
        if (selectedRow != null)
        {
            var text = Settings.ServiceProvider.GetRequiredService<IDVDService>().LoadXML(selectedRow.Group, selectedRow.Name);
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
                        // With UseShellExecute the temporary .xml file opens in the program
                        // associated with that extension. This happens only when viewing, never
                        // when exporting.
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

    void DisableDataView() => ChangeEnabled(false);

    void EnableDataView() => ChangeEnabled(true);

    /// <summary>
    /// Disable passes false and Enable passes true. The row's Group and Name go to the service
    /// together with the new value. The panel is then updated for the row's GetKey() only.
    /// </summary>
    static void ChangeEnabled(bool value)
    {
        if (Settings.HostingEnvironment.CurrentViewPanel == null) return;
        var selectedRow = (DataViewDefinitionsDataProvider.DataRow)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();
        if (selectedRow != null)
        {
            Settings.ServiceProvider.GetRequiredService<IDVDService>().ChangeEnabled(selectedRow.Group, selectedRow.Name, value);
            Settings.HostingEnvironment.CurrentViewPanel.Update(selectedRow.GetKey());
        }
    }

    void SetDefaultOffDataView() => ChangeDefault(false);

    void SetDefaultOnDataView() => ChangeDefault(true);

    /// <summary>
    /// SetDefaultOff passes false and SetDefaultOn passes true. Unlike ChangeEnabled, this method
    /// does not update a single key afterwards. It calls Refresh(false) on the whole panel.
    /// </summary>
    static void ChangeDefault(bool value)
    {
        if (Settings.HostingEnvironment.CurrentViewPanel == null) return;
        var selectedRow = (DataViewDefinitionsDataProvider.DataRow)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();
        if (selectedRow != null)
        {
            Settings.ServiceProvider.GetRequiredService<IDVDService>().ChangeDefault(selectedRow.Group, selectedRow.Name, value);
            Settings.HostingEnvironment.CurrentViewPanel.Refresh(false);
        }
    }
}
