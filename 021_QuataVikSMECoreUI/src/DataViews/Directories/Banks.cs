/*
 * Shows the bank directory in a grid sorted by code and, when the user may both add and edit,
 * offers a context command that pulls the bank list through the B2B client. The import compares
 * each incoming bank with the cached bank of the same code. It creates entries for new codes and
 * loads existing entries whose name or SWIFT code differ, then stores all of them in one batch. It
 * then refreshes the directory caches and any open Banks view, and reports the counts in a message
 * box.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Core.UI.Documents;
using System.Windows;
using System.Windows.Input;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Directories;
using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Core.UI.DataViews.Directories;

[DataView(Common.SmartEnums.DataProviderTypeSE.BanksConst)]
public class Banks : DirectoryDataView<BanksDataProvider.DataRow, BanksDataProvider.Param>
{
  public override short DirectoryType => DirectoryTypeSE.Bank.Value;
  /// <summary>
  /// Accountant systems get "Accounting_Lists_Banks", Purchases systems get
  /// "Purchases_Lists_OtherLists_Banks", and any other system type falls back to "Banks".
  /// </summary>
  public override string HelpId => Settings.SystemType == SystemTypes.Accountant ? "Accounting_Lists_Banks" : Settings.SystemType == SystemTypes.Purchases
                ? "Purchases_Lists_OtherLists_Banks"
                : "Banks";

  public Banks()
  {
    DataProvider = new BanksDataProvider(Settings.CreateApiClient());
    FillColumnsFromDataProvider();
  }

  public override void BeforeLoadData(DataViewPanel? dvp)
  {
    base.BeforeLoadData(dvp);
    // The code sort applies only when the panel has no sort yet, so an existing sort is kept.
    if (!dvp!.IsSorted)
      dvp.Set_ColumnSortOrder("Code", DevExpress.Data.ColumnSortOrder.Ascending);
  }

  public override void InitContextFunctions()
  {
    base.InitContextFunctions();
    // The import both creates and changes entries, so it is offered only when both rights are
    // granted.
    if (AllowAdd && AllowEdit)
    {
      Settings.HostingEnvironment.CurrentViewPanel!.AddContextFunction("ContextFunctions", "ImportBanksFromB2B", Common.Resources.ImportFromB2B, ImportBanksFromB2B, "cloud_16.svg", "", true);
    }
  }

  public static void ImportBanksFromB2B()
  {
    try
    {
      Mouse.OverrideCursor = Cursors.Wait;
      var result = ImportOrUpdateBanks(out var countAdd, out var countUpdate);
      var message = string.Format(Common.Resources.ImportedOrUpdated, countAdd, countUpdate);
      // When any item failed, the add/update message is replaced by one giving the success count
      // and the number of exceptions.
      if (result.Exceptions?.Count > 0)
      {
        message = string.Format(Common.Resources.ImportCompletedWithErrors,
        result.SuccessCount, result.Exceptions.Count);
      }
      var dataViewPanel = Settings.HostingEnvironment.CurrentViewPanel;
      // Compares exact types, so only a panel showing this Banks view is refreshed, not one
      // showing a derived type.
      if (dataViewPanel != null && dataViewPanel.IDV.GetType() == typeof(Banks))
      {
        dataViewPanel.Refresh(false);
      }
      Mouse.OverrideCursor = null;
      MessageBox.Show(message, Common.Resources.ImportFromB2B);
    }
    catch (Exception ex)
    {
      Settings.ErrorHandler(ex);
    }
  }

  public static DirectoryEditFieldsWithSameValueResponseModel ImportOrUpdateBanks(out int countAdd, out int countUpdate)
  {
    countAdd = 0;
    countUpdate = 0;
    var result = new DirectoryEditFieldsWithSameValueResponseModel();
    var banksList = new List<BankBase>();
    var banks = new List<b2b.V2.Bank>();
    // The client is disposed right after the list is fetched; the rest of the loop works only on
    // the returned list.
    using (var b2bClient = Settings.B2BClient)
    {
      banks = b2bClient.BusinessUnits.GetBanks();
    }

    foreach (var bank in banks)
    {
      var row = Settings.CoreCacheService.Bank.GetItem(bank.Code);
      if (row == null)
      {
        var bankDir = (BankBase)Settings.DirectoryService.Create(DirectoryTypeSE.Bank.Value);
        bankDir.Code = bank.Code;
        bankDir.Name = bank.Name;
        bankDir.SWIFTCODE = bank.SwiftCode;
        banksList.Add(bankDir);
        countAdd++;
      }
      else
      {
        // The incoming name and SWIFT code are trimmed before comparing with the cached values. A
        // bank whose values match is left out of the batch and out of both counts.
        if (row.Name != bank.Name.Trim() || row.SWIFTCODE != bank.SwiftCode.Trim())
        {
          var bankDir = (BankBase)Settings.DirectoryService.Load(DirectoryTypeSE.Bank.Value, row.Code, false);
          bankDir.Name = bank.Name;
          bankDir.SWIFTCODE = bank.SwiftCode;
          banksList.Add(bankDir);
          countUpdate++;
        }
      }
    }
    // Example: three incoming banks, one with a new code, one with a changed name and one
    // unchanged, give countAdd 1, countUpdate 1 and two queued entries. With nothing queued, the
    // store and the cache refresh are skipped and an empty response model is returned.
    if (countAdd > 0 || countUpdate > 0)
    {
      result = Settings.DirectoryService.StoreSelected(banksList, new DirStoreRequest());
      Settings.DirectoryService.RefreshDirectoryUICaches(DirectoryTypeSE.Bank.Value);
    }

    return result;
  }
}
