/*
 * Lists the measure unit directory. The constructor first gives the view a QntUnitsDataProvider
 * over a new trade client and only then fills the columns from it; DirectoryType and Caption set
 * the directory kind and the title.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.DataView;

/// <summary>
/// Measure unit directory list, opened by the navigator's measure units entry.
/// </summary>
[DataView(DataProviderTypeSE.QntUnitsConst)]
public class QntUnitsDataView : TradeDirectoryDataView<QntUnitsDataProvider.DataRow, QntUnitsDataProvider.Param>
{
    public override short DirectoryType => DirectoryTypeSE.QntUnit;

    public QntUnitsDataView()
    {
        DataProvider = new QntUnitsDataProvider(TradeSettings.CreateTradeClient());
        FillColumnsFromDataProvider();
    }

    public override string Caption => QuataVik.SME.Common.Resources.MeasureUnits;
}
