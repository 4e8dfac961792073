/*
 * Shows the currency directory in a grid, using a help topic that depends on the system type and a
 * default sort by currency code.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Documents;

namespace QuataVik.SME.Core.UI.DataViews.Directories;

[DataView(Common.SmartEnums.DataProviderTypeSE.CurrenciesConst)]
public class Currency : DirectoryDataView<CurrencyDataProvider.DataRow, CurrencyDataProvider.Param>
{
  public override short DirectoryType => DirectoryTypeSE.Currency.Value;

  /// <summary>
  /// Purchases systems get the purchases topic; all other system types get the accounting one.
  /// </summary>
  public override string HelpId => Settings.SystemType == SystemTypes.Purchases ? "Purchases_Lists_OtherLists_Currencies"
                                                          : "Accounting_Lists_Currencies";

  public Currency()
  {
    DataProvider = new CurrencyDataProvider(Settings.CreateApiClient());
    FillColumnsFromDataProvider();
  }

  public override void BeforeLoadData(DataViewPanel? dvp)
  {
    base.BeforeLoadData(dvp);
    // The Curr sort is applied only when the panel is not sorted yet.
    if (!dvp!.IsSorted)
      dvp.Set_ColumnSortOrder("Curr", DevExpress.Data.ColumnSortOrder.Ascending);
  }
}
