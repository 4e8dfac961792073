/*
 * Reads a TM_A scale's item list inside a two-phase progress dialog (connect, then load rows) and
 * exposes the items as display rows. The constructor prepares the phases, attaches the download as
 * the dialog's background work and shows the dialog, which blocks until the work ends. ResultRows
 * is set to an empty list when the load phase starts and is replaced only after every item has
 * been converted. If the download or a conversion fails, the list stays empty.
 */
using System.ComponentModel;
using QuataVik.ElScaleConnector;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Job;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.ExceptionDispatch;
using QuataVik.SME.Core.UI.Progress;
using QuataVik.SME.Trade.Client.DataProviders.Directories;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.UI.DataViewDataProvider;
using DateExtension = QuataVik.SME.Common.Extensions.DateExtension;
using Resources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.Devices.ElScale;

public class TMADirectImporterProgress
{
    private readonly List<string> _phases = [];
    private readonly MultilineProgressWindow _progress;
    private readonly ElScalesAndTerminalsDataProvider.DataRow _row;
    /// <summary>
    /// This list is null until the background work reaches the load phase.
    /// </summary>
    public List<ElScaleGoodsShowDataProvider.DataRow> ResultRows;

    public TMADirectImporterProgress(ElScalesAndTerminalsDataProvider.DataRow row)
    {
        _row = row;
        _progress = new MultilineProgressWindow { Title = TradeResources.ViewScaleItemList };
        _phases.Add(Resources.Connecting);
        _phases.Add(Resources.RowsLoaded);
        _progress.PreparePrimaryPhases(_phases);
        _progress.BackgroundWorkerDoWork += BackgroundWorkerDoWorkEventHandler;
        ExceptionDispatchHelper.ShowDialogWithExceptionHandling(_progress);
    }

    private void BackgroundWorkerDoWorkEventHandler(object sender, DoWorkEventArgs e)
    {
        DirectImportForTMA();
    }

    public void DirectImportForTMA()
    {
        //Создаем этап проверки связи
        ScalePhase phaseConnect = new() { Name = Resources.Connecting, DisableCancel = true };
        _progress.ProcessPhase(phaseConnect);

        // The device's ExportFile value is given to the TM_A connector, as the exporter does.
        TM_A tmA = new(_row.ExportFile);
        var isConnect = tmA.CheckConnection();
        if (!isConnect) throw new ASException(TradeResources.ConnectingToElScaleError);

        phaseConnect.EndDate = DateTime.Now;
        _progress.ProcessPhase(phaseConnect);


        //Создаем этап экспорта товаров с весов
        ScalePhase phaseRowLoaded = new() { Name = Resources.RowsLoaded, DisableCancel = true };
        _progress.ProcessPhase(phaseRowLoaded);
        ResultRows = [];


        //Загружаем данные с весов
        var items = tmA.Download();
        var listItems = new List<ElScaleGoodsShowDataProvider.DataRow>();
        // Prefix and PLU must parse as ints, and the price is stored in hundredths. For example,
        // 1234 is shown as 12.34. A type of "1" marks a weighed item.
        foreach (var item in items)
            listItems.Add(new ElScaleGoodsShowDataProvider.DataRow
            {
                CodeInScale = item.Code,
                Name = item.Name,
                BarCodePrefix = int.Parse(item.Prefix),
                PLU = int.Parse(item.PLU),
                Price = ((decimal)item.Price / 100).RoundAs(),
                IsWeight = item.Type == 1.ToString(),
                Ingredients = item.Description,
                LabelN = item.LabelN,
                BarCodeN = item.BarCodeN
            });


        _progress.ProcessPhase(phaseRowLoaded);
        ResultRows = listItems;
    }
}
