/*
 * Shows CPA classifier entries in a grid, hiding the type code, and offers a context command that
 * updates them from B2B. The update runs as a data processing request. Afterwards the view
 * refreshes the CPA code cache, puts every returned exception into an error report window, and
 * reloads the panel only when something was created or edited. It then reports counts in a message
 * box.
 */
using System.Windows;
using System.Windows.Input;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.DPR;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.DPR;
using QuataVik.SME.Core.UI.Report;

namespace QuataVik.SME.Core.UI.DataViews.Directories;

[DataView(Common.SmartEnums.DataProviderTypeSE.CPAClassificationsConst)]
public class CPACodes : DirectoryDataView<CPAClassifiersDataProvider.DataRow, CPAClassifiersDataProvider.Param>
{
  public override short DirectoryType => DirectoryTypeSE.CPAClassifier.Value;

  public CPACodes()
  {
    DataProvider = new CPAClassifiersDataProvider(Settings.CreateApiClient());
    FillColumnsFromDataProvider();
  }

  /// <summary>
  /// Warehouse systems get the classifier help topic; every other system type gets the sales one.
  /// </summary>
  public override string HelpId => Settings.SystemType == SystemTypes.Warehouse
                ? "Warehouse_Lists_Classifier"
                : "Sales_Lists_CPAClassifications";

  public override void BeforeLoadData(DataViewPanel? dvp)
  {
    base.BeforeLoadData(dvp);
    // The raw Type column is always hidden, while TypeName stays available for sorting.
    dvp!.Set_ColumnVisible("Type", false);
    // Without an existing sort, rows are ordered by type name descending and then by code
    // ascending.
    if (!dvp.IsSorted)
    {
      dvp.Set_ColumnSortOrder("TypeName", DevExpress.Data.ColumnSortOrder.Descending);
      dvp.Set_ColumnSortOrder("Code", DevExpress.Data.ColumnSortOrder.Ascending);
    }
  }

  public override void InitContextFunctions()
  {
    base.InitContextFunctions();
    if (AllowAdd && AllowEdit)
    {
      Settings.HostingEnvironment.CurrentViewPanel!.AddContextFunction("ContextFunctions", "UpdateCPACodesFromB2B", Common.Resources.ImportFromB2B, UpdateCPACodesFromB2B, "cloud_16.svg", "", false);
    }
  }

  private void UpdateCPACodesFromB2B()
  {
    var errorReport = new EnumerateErrorsReportViewer(Common.Resources.ASerrWindow,
    nameof(UpdateCPACodesFromB2B));
    Mouse.OverrideCursor = Cursors.Wait;
    // The request carries no last-synced date.
    var request = new Common.Models.DPR.UpdateCPACodesFromB2BRequest { LastSyncedDate = null };
    var dprResponse = DataProcessingRequestHelper.Execute<UpdateCPACodesFromB2BRequest, UpdateCPACodesFromB2BResponse>(
        Common.Enums.DPRType.Other, nameof(UpdateCPACodesFromB2B), request);
    // The cache is refreshed whatever the response holds, even when the request reported errors.
    Settings.CoreCacheService.CPACode.Refresh(true);
    string result;
    if (dprResponse.Exceptions?.Count > 0)
    {
      foreach (var ex in dprResponse.Exceptions)
      {
        errorReport.AddError(ex);
      }
      // With errors, the first number is created plus edited. For example, 4 created, 2 edited and
      // 1 exception give 6 and 1.
      result = string.Format(Common.Resources.ImportCompletedWithErrors, dprResponse.CreatedCount + dprResponse.EditedCount, dprResponse.Exceptions.Count);
    }
    else
    {
      result = string.Format(Common.Resources.ImportedOrUpdated, dprResponse.CreatedCount, dprResponse.EditedCount);
    }
    // The panel reload is skipped when nothing was created or edited.
    if (dprResponse.CreatedCount > 0 || dprResponse.EditedCount > 0)
    {
      Settings.HostingEnvironment.CurrentViewPanel!.Refresh(false);
    }
    Mouse.OverrideCursor = null;
    // The error report window opens before the summary message box, and only if at least one
    // exception was added.
    if (errorReport.HasErrors)
    {
      errorReport.Show();
    }
    _ = MessageBox.Show(result, Common.Resources.ImportFromB2B);
  }
}
