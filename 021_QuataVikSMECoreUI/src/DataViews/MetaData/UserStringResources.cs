/*
 * Lists user string resources sorted by name, with add, edit and delete always enabled. Add and
 * Edit go through UserStringResourceWindow, Delete goes through the string resource service after
 * confirmation, and the panel is then updated using the resource name as key.
 */
using System.Windows;
using QuataVik.SME.Common;
using QuataVik.SME.Common.MetaData;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.MetaData;
using QuataVik.SME.Client.Data.Reports;

namespace QuataVik.SME.Core.UI.DataViews.MetaData;

[DataView(Common.SmartEnums.DataProviderTypeSE.UserResourcesConst)]
public class UserStringResources : DataView<UserResourcesDataProvider.DataRow, ExtendableParameter>
{
  public UserStringResources()
  {
    DataProvider = new UserResourcesDataProvider(Settings.CreateApiClient());
    FillColumnsFromDataProvider();
  }

  public override void BeforeLoadData(DataViewPanel? dvp)
  {
    base.BeforeLoadData(dvp);
    if (!dvp!.IsSorted)
      dvp.Set_ColumnSortOrder("Name", DevExpress.Data.ColumnSortOrder.Ascending);
  }

  public override bool AllowAdd => true;
  public override bool AllowEdit => true;
  public override bool AllowDelete => true;

  public override void Add()
  {
    // A new resource starts with an empty name.
    var resourceWindow = new UserStringResourceWindow(DialogWindowMode.NewMode, "");
    if (resourceWindow.Invoke())
    {
      // The panel is updated with the name entered in the window.
      Settings.HostingEnvironment.CurrentViewPanel!.Update(resourceWindow.NameEdit.Text);
    }
  }

  public override void Edit()
  {
    var currentRow = (UserResourcesDataProvider.DataRow?)Settings.HostingEnvironment.CurrentViewPanel!.FocusedRow();
    // Requires a focused row, and opens the window with that row's name.
    var resourceWindow = new UserStringResourceWindow(DialogWindowMode.EditMode, currentRow!.Name);
    if (resourceWindow.Invoke())
    {
      // The update uses the name from the window after editing.
      Settings.HostingEnvironment.CurrentViewPanel.Update(resourceWindow.NameEdit.Text);
    }
  }

  public override void Delete()
  {
    var currentRow = (UserResourcesDataProvider.DataRow?)Settings.HostingEnvironment.CurrentViewPanel!.FocusedRow();
    // The prompt includes the resource name and defaults to No, so nothing is deleted without a
    // focused row and a Yes answer.
    if (currentRow != null && MessageBox.Show(string.Format(Resources.ConfRecordDel, currentRow.Name), Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Warning, MessageBoxResult.No) == MessageBoxResult.Yes)
    {
      Settings.StringResourceService.Delete(currentRow.Name);
      Settings.HostingEnvironment.CurrentViewPanel.Update(currentRow.Name);
    }
  }
}
