/*
 * Lists the cashier shift directory. The constructor first gives the view a
 * CashierShiftDataProvider over a new trade client and only then fills the columns from that
 * provider; DirectoryType and Caption set the directory kind and the title.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.DataView;

/// <summary>
/// Cashier shift directory list, opened by the navigator's cashier shifts entry.
/// </summary>
[DataView(DataProviderTypeSE.CashierShiftConst)]
public class CashierShiftsDataView : TradeDirectoryDataView<CashierShiftDataProvider.DataRow, CashierShiftDataProvider.Param>
{
    public override short DirectoryType => DirectoryTypeSE.CashierShift;

    public CashierShiftsDataView()
    {
        DataProvider = new CashierShiftDataProvider(TradeSettings.CreateTradeClient());
        FillColumnsFromDataProvider();
    }

    public override string Caption => QuataVik.SME.Trade.Common.Resources.CashierShifts;
}
