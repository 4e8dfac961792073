/*
 * Exports goods to a TM_A scale from inside a multi-phase progress dialog and records the outcome
 * for each good. The constructor saves its inputs, lists the phase captions, attaches the export
 * as the dialog's background work and shows the dialog. The export checks the connection and can
 * erase the scale first. It then turns each good into a scale item using its price, code and
 * barcode, uploads the valid items, and copies the scale's per-item result back. Each good gets
 * one row in ResultRows, in input order, whether it was sent or rejected.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QuataVik.ElScaleConnector;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Directories;
using QuataVik.SME.Common.Models.Job;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.ExceptionDispatch;
using QuataVik.SME.Core.UI.Progress;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Client.Data;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Client.DataProviders.Directories;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.DataViewDataProvider;
using DateExtension = QuataVik.SME.Common.Extensions.DateExtension;
using Resources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.Devices.ElScale;

public class TMADirectExporterProgress
{
    /// <summary>
    /// The erase caption is added only when the device asks to clear the scale, matching the erase
    /// phase that the export runs under the same condition.
    /// </summary>
    private readonly List<string> _phases = [];
    private readonly MultilineProgressWindow _progress;

    /// <summary>
    /// Gets one row per input good, in input order. Rows are appended here and never cleared, so
    /// after the constructor returns the list holds the outcome of the dialog's run.
    /// </summary>
    public List<ElScaleGoodsExportDataProvider.DataRow> ResultRows = [];

    /// <summary>
    /// Showing the dialog blocks construction until the background work ends, so the fields the
    /// DoWork handler reads must be set before that final call.
    /// </summary>
    public TMADirectExporterProgress(DateTime expDate, IReadOnlyList<MaterialCacheRow> goods,
        ElScalesAndTerminalsDataProvider.DataRow row)
    {
        _expDate = expDate;
        _goods = goods;
        _row = row;
        _progress = new MultilineProgressWindow { Title = TradeResources.SendingItemsToElScale };
        _phases.Add(Resources.Connecting);
        if (row.DeleteAllItemsBeforeExporting)
            _phases.Add(TradeResources.ErasingItemsFromScale);
        _phases.Add(Resources.RowsProcessed);
        _phases.Add(Resources.Sending);
        _progress.PreparePrimaryPhases(_phases);
        _progress.BackgroundWorkerDoWork += BackgroundWorkerDoWorkEventHandler;
        ExceptionDispatchHelper.ShowDialogWithExceptionHandling(_progress);
    }

    private readonly DateTime _expDate;
    private readonly IReadOnlyList<MaterialCacheRow> _goods;
    private readonly ElScalesAndTerminalsDataProvider.DataRow _row;

    private void BackgroundWorkerDoWorkEventHandler(object sender, DoWorkEventArgs e)
    {
        ExportGoodsForTMA(_expDate, _goods, _row);
    }


    /// <summary>
    /// Phases run in a fixed order: connect, an optional erase, row processing, then send. If the
    /// user cancels during row processing, the method returns before Upload. Nothing is sent, the
    /// export date is not stamped, and ResultRows keeps only the rows built so far.
    /// </summary>
    public void ExportGoodsForTMA(DateTime expDate, IReadOnlyList<MaterialCacheRow> goods,
        ElScalesAndTerminalsDataProvider.DataRow row)
    {
        //Создаем этап проверки связи
        ScalePhase phaseConnect = new() { Name = Resources.Connecting, DisableCancel = true };
        _progress.ProcessPhase(phaseConnect);

        // A failed connection check throws before the connect phase is ended, and the exception
        // leaves the background work.
        TM_A tmA = new(row.ExportFile);
        var isConnect = tmA.CheckConnection();
        if (!isConnect)
            throw new ASException(TradeResources.ConnectingToElScaleError);

        phaseConnect.EndDate = DateTime.Now;
        _progress.ProcessPhase(phaseConnect);

        if (isConnect)
        {
            //Создаем этап самостоятельной обработки если выбрано удаление товаров
            if (row.DeleteAllItemsBeforeExporting)
            {
                ScalePhase eraseProgress = new() { Name = TradeResources.ErasingItemsFromScale, DisableCancel = true };
                _progress.ProcessPhase(eraseProgress);
                tmA.EraseData();
                _progress.ProcessPhase(eraseProgress);
            }

            //Создаем этап подготовки
            ScalePhase phaseRowProcessed = new()
                { Name = Resources.RowsProcessed, DisableCancel = false, Row = 0, Total = goods.Count };
            _progress.ProcessPhase(phaseRowProcessed);


            //Загружаем историю цен на дату экспорта до дня экспорта
            var prices = new PricesDataProvider(TradeSettings.CreateTradeClient())
                .GetRows(new PricesDataProvider.Param
                {
                    EndDate = expDate.ToDateOnly(),
                    PriceType = row.PriceList
                });

            var successExport = false;

            //Формируем список сообщений для отправки
            List<TM_A.TM_AItem> sendList = [];
            // Each good is checked in turn against name, code, price, barcode and PLU rules. The
            // first failure usually sets errorMessage, but later steps can overwrite it.
            for (var i = 0; i < goods.Count; i++)
            {
                if (_progress.Canceled)
                    return;
                var item = goods[i];
                // These defaults appear in rejected rows. For example, a good without a price is
                // reported with Price 0.
                var code = 0;
                var plu = -1;
                var name = "";
                var description = "";
                string message;
                var price = 0;
                var mType = 0;

                // Prices are loaded once for all goods, with only an end date and a price list,
                // and then filtered for each good by code and unit.
                var priceHistory = prices.Where(x =>
                                                x.MTCode == item.MTCode &&
                                                x.QntUnit == item.Unit)
                    .ToList();

                

                // If AsNameChoose matches none of the three options, the name stays empty.
                if (row.AsNameChoose == NameInterpretationsSE.InterpretationName)
                    name = item.Caption;
                else if(row.AsNameChoose == NameInterpretationsSE.FullName)
                    name = item.FullCaption;
                else if(row.AsNameChoose == NameInterpretationsSE.Specification)
                {
                    name = item.Description;
                }

                description = item.Description;

                var isValidData = false;
                var errorMessage = "";

                var barCode = TradeSettings.TradeCacheService.Material.GetBarCode(item.Id, item.Unit, false);

                var weightRow = WeightItemInfo.GetInstance();
                var pieceRow = PieceItemInfo.GetInstance();

                int labelN;
                int barcodeN;

                // Only the piece unit selects type 2 with the piece label and barcode settings.
                // Every other unit is handled as weighed (type 1), which later sets IsWeight.
                if (item.Unit == pieceRow.Unit)
                {
                    mType = 2;
                    message = pieceRow.Prefix;
                    labelN = row.PieceLabelN;
                    barcodeN = row.PieceBarCodeN;
                }
                else
                {
                    mType = 1;
                    message = weightRow.Prefix;
                    labelN = row.WeightLabelN;
                    barcodeN = row.WeightBarCodeN;
                }
                

                // The scale code comes from one of three sources. If AsCodeExport matches none of
                // them, isValidData stays false with an empty message, and the good is rejected
                // with no reason unless the price check supplies one.
                if (row.AsCodeExport == "1") // код (PLU) в весах
                {
                    if (uint.TryParse(item.MTCode, out var cdue))
                    {
                        code = (int)cdue;
                        isValidData = true;
                    }
                    else
                    {
                        isValidData = false;
                        errorMessage = string.Format(TradeResources.CodeCanNotBeConvertedToString, item.MTCode);
                        code = 0;
                    }
                }
                else if (row.AsCodeExport == "2") // код штриход в весах
                {
                    if (item.PLUCode != null)
                    {
                        code = (int)item.PLUCode;
                        isValidData = true;
                    }
                    else
                    {
                        isValidData = false;
                        errorMessage = string.Format(Resources.FieldIsEmpty, TradeResources.PLUCodeInElScale);
                        code = 0;
                    }
                }
                else if (row.AsCodeExport == ElScaleExportNextCodesSE.BarCode)
                {
                    if (barCode != null)
                    {
                        // The barcode must fit in an int. A 13-digit barcode such as 4601234567890
                        // fails TryParse and rejects the good.
                        if (int.TryParse(barCode.BarCode, out var barcodeToInt))
                        {
                            code = barcodeToInt;
                            isValidData = true;
                        }
                        else
                        {
                            isValidData = false;
                            errorMessage = string.Format(TradeResources.BarCodeCanNotBeConvertedToString, barCode.BarCode);
                            code = 0;
                        }
                    }
                    else
                    {
                        isValidData = false;
                        errorMessage = string.Format(TradeResources.BarCodeWithUnitDoesNotExist, item.MTCode, item.Unit);
                        code = 0;
                    }
                }
                

                // The price check runs whatever the code result was, so a missing price replaces
                // any earlier message.
                if (!priceHistory.Any())
                {
                    isValidData = false;
                    errorMessage = string.Format(TradeResources.PriceNotFound, item.MTCode, expDate.ToDateOnly(), row.PriceList, item.Unit);
                }
                else
                {
                    //Переводим в копейки
                    price = (int)(priceHistory.LastOrDefault().Price * 100);
                }

                // The PLU always comes from the barcode. It is parsed only while the good is still
                // valid, so an earlier error message is kept.
                if (barCode != null && isValidData)
                {
                    if (uint.TryParse(barCode.BarCode, out var plue))
                    {
                        plu = (int)plue;
                        isValidData = true;
                    }
                    else
                    {
                        isValidData = false;
                        errorMessage = string.Format(TradeResources.BarCodeCanNotBeConvertedToString, barCode.BarCode);
                        plu = 0;
                    }
                }
                else
                {
                    if (isValidData)
                    {
                        isValidData = false;
                        errorMessage = string.Format(TradeResources.BarCodeWithUnitDoesNotExist, item.MTCode, item.Unit);
                        plu = 0;
                    }
                }


                // This validation runs for every good, valid or not, so an exception thrown here
                // replaces any earlier message with its own.
                try
                {
                    ValidationService.ValidateString("PLU", TradeResources.PLUCodeInElScale, code.ToString(), 5, true);
                }
                catch (Exception ex)
                {
                    isValidData = false;
                    errorMessage = ex.Message;
                }


                // Only valid goods reach sendList. Their result rows carry CodeInScale, which the
                // Zip after Upload relies on to pair rows with sent items.
                if (isValidData)
                {
                    var tmAItem = new TM_A.TM_AItem(code.ToString(), plu.ToString(), name, message, description, price,
                        mType.ToString(), labelN, barcodeN);
                    sendList.Add(tmAItem);
                    // The prefix string is parsed into a number, and the price is divided back by
                    // 100 for display.
                    ResultRows.Add(new ElScaleGoodsExportDataProvider.DataRow
                    {
                        CodeInScale = tmAItem.Code,
                        CodeInTrade = item.MTCode,
                        Name = name,
                        BarCodePrefix = int.Parse(message),
                        PLU = int.Parse(tmAItem.PLU),
                        Price = ((decimal)price / 100).RoundAs(),
                        IsWeight = mType == 1,
                        Ingredients = tmAItem.Description,
                        Exported = tmAItem.Exported,
                        ErrorComment = tmAItem.ErrorComment,
                        LabelN = tmAItem.LabelN,
                        BarCodeN = tmAItem.BarCodeN
                    });
                    successExport = true;
                }
                else
                {
                    // Rejected rows have no CodeInScale, so the Zip after Upload skips them and
                    // they stay marked as not exported.
                    ResultRows.Add(new ElScaleGoodsExportDataProvider.DataRow
                    {
                        CodeInTrade = item.MTCode,
                        Name = name,
                        PLU = null,
                        Price = ((decimal)price / 100).RoundAs(),
                        IsWeight = mType == 1,
                        Ingredients = item.Description,
                        Exported = false,
                        LabelN = labelN,
                        BarCodeN = barcodeN,
                        ErrorComment = errorMessage
                    });
                }


                // Row counts processed goods from 1, so the last update equals Total.
                phaseRowProcessed.Row = i + 1;
                _progress.ProcessPhase(phaseRowProcessed);
            }

            phaseRowProcessed.EndDate = DateTime.Now;
            _progress.ProcessPhase(phaseRowProcessed);

            //Создаем этап отправки
            ScalePhase phaseSend = new() { Name = Resources.Sending, DisableCancel = true };
            _progress.ProcessPhase(phaseSend);

            tmA.Upload(sendList);
            // Upload marks each item the scale took; the rows of the sent items (the ones with a
            // scale code, in the same order) show that result.
            foreach (var (sent, resultRow) in sendList.Zip(ResultRows.Where(r => r.CodeInScale != null)))
            {
                resultRow.Exported = sent.Exported;
                resultRow.ErrorComment = sent.ErrorComment;
            }

            phaseSend.EndDate = DateTime.Now;
            _progress.ProcessPhase(phaseSend);

            phaseRowProcessed.EndDate = DateTime.Now;
            _progress.ProcessPhase(phaseRowProcessed);
            // The device's export date is stamped when at least one good was valid, whatever
            // Upload reported for each item.
            if (successExport)
            {
                var dProvider = (ElScaleOrTerminal)DirectoryService.Load(DirectoryTypeSE.ElScaleOrTerminal.Value, row.Code);
                dProvider.ExportDate = DateTime.Now;
                DirectoryService.Store(dProvider, new DirStoreRequest());
            }
        }
    }
}
