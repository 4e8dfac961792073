/*
 * Sends a list of goods to a CAS scale from a progress window and collects one result row per item
 * in ResultRows. The constructor builds the phase captions (Connecting, optionally Erasing, then
 * Sending). It attaches ExportGoodsForCas to the window's background work event and shows the
 * window through ExceptionDispatchHelper. ExportGoodsForCas connects with a Cas object built from
 * the row's ExportFile, optionally erases the scale and loads prices once for the export date and
 * price list. For each item it then works out the PLU, name, price, barcode and label settings,
 * and either uploads the item or records why it was skipped. If anything was uploaded, the scale's
 * directory entry gets a new ExportDate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QuataVik.ElScaleConnector;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Directories;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.ExceptionDispatch;
using QuataVik.SME.Core.UI.Progress;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Client.DataProviders.Directories;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.DataViewDataProvider;

namespace QuataVik.SME.Trade.UI.Devices.ElScale
{
    /// <summary>
    /// Keeps the export inputs in fields so the parameterless background handler can pass them on;
    /// ResultRows is filled by that handler.
    /// </summary>
    public class CasDirectExporterProgress
    {
        /// <summary>
        /// Runs the background work and shows the phases; ProcessPhase is called once when a phase
        /// starts and again after its state changes.
        /// </summary>
        private readonly MultilineProgressWindow _progress;
        /// <summary>
        /// Captions for PreparePrimaryPhases, added in the same order and under the same condition
        /// as the ScalePhase objects that ExportGoodsForCas reports.
        /// </summary>
        private readonly List<string> _phases = new List<string>();
        private readonly DateTime _expDate;
        private readonly IReadOnlyList<MaterialCacheRow> _goods;
        private readonly ElScalesAndTerminalsDataProvider.DataRow _row;
        /// <summary>
        /// Gets one row per processed item, uploaded or not, in goods order; after a cancel it
        /// holds only the items handled before it.
        /// </summary>
        public List<ElScaleGoodsExportDataProvider.DataRow> ResultRows = [];

        public CasDirectExporterProgress(DateTime expDate, IReadOnlyList<MaterialCacheRow> goods, ElScalesAndTerminalsDataProvider.DataRow row)
        {
            _expDate = expDate;
            _goods = goods;
            _row = row;
            _progress = new MultilineProgressWindow { Title = Trade.Common.Resources.SendingItemsToElScale };
            _phases.Add(QuataVik.SME.Common.Resources.Connecting);
            // The erase caption is listed only when the scale row asks for erasing, matching the
            // optional erase phase in ExportGoodsForCas.
            if (row.DeleteAllItemsBeforeExporting)
                _phases.Add(Trade.Common.Resources.ErasingItemsFromScale);
            _phases.Add(QuataVik.SME.Common.Resources.Sending);
            _progress.PreparePrimaryPhases(_phases);
            _progress.BackgroundWorkerDoWork += BackgroundWorkerDoWorkEventHandler;
            // The window is shown last, after the handler is attached, so its background work has
            // ExportGoodsForCas to run.
            ExceptionDispatchHelper.ShowDialogWithExceptionHandling(_progress);
        }

        private void BackgroundWorkerDoWorkEventHandler(object sender, DoWorkEventArgs e)
        {
            ExportGoodsForCas(_expDate, _goods, _row);
        }

        /// <summary>
        /// A failed connection check throws ASException and aborts the whole export. A bad code,
        /// price, barcode or PLU does not throw; it becomes a row with Exported false and an
        /// ErrorComment.
        /// </summary>
        public void ExportGoodsForCas(DateTime expDate, IReadOnlyList<MaterialCacheRow> goods, ElScalesAndTerminalsDataProvider.DataRow row)
        {
            // Connecting and erasing have cancel disabled; only the sending phase allows it, and
            // the loop checks Canceled before each item.
            var phase = new ScalePhase { Name = QuataVik.SME.Common.Resources.Connecting, DisableCancel = true };
            _progress.ProcessPhase(phase);
            var cas = new Cas(row.ExportFile);
            bool successfulConnection = cas.CheckConnection();
            if (!successfulConnection)
                throw new ASException(Trade.Common.Resources.ConnectingToElScaleError);
            // Setting EndDate and reporting the same phase again marks it finished in the window.
            phase.EndDate = DateTime.Now;
            _progress.ProcessPhase(phase);

            if (successfulConnection)
            {
                if (row.DeleteAllItemsBeforeExporting)
                {
                    var delPhase = new ScalePhase { Name = Trade.Common.Resources.ErasingItemsFromScale, DisableCancel = true };
                    _progress.ProcessPhase(delPhase);
                    // Erasing happens once, before the first upload, never between items.
                    cas.EraseData();
                    _progress.ProcessPhase(delPhase);
                }
                var expPhase = new ScalePhase { Name = QuataVik.SME.Common.Resources.Sending, DisableCancel = false, Row = 0, Total = goods.Count };
                _progress.ProcessPhase(expPhase);
                // Prices are fetched once for all goods, with the export date as EndDate and the
                // row's price list, and are filtered per item inside the loop.
                var prices = new PricesDataProvider(TradeSettings.CreateTradeClient()).GetRows(new PricesDataProvider.Param { EndDate = expDate.ToDateOnly(), PriceType = row.PriceList });
                // Set once any item has been uploaded; it decides whether the scale's ExportDate
                // is stored at the end.
                var warningPricesDisplayed = false;
                for (int i = 0; i < goods.Count; i++)
                {
                    // Canceling returns at once, skipping the phase end and the ExportDate update
                    // even if some items were already uploaded.
                    if (_progress.Canceled)
                        return;
                    var item = goods[i];

                    // Дані для експорту
                    int plu = 0; // номер PLU
                    // An item that reaches Upload always has this set from its parsed barcode,
                    // because every path that leaves it unset also clears the success flag.
                    int barCodeNumber = -1;
                    int prefix = 0; // префікс штрихкоду
                    string name1 = ""; // назва товару
                    string name2 = "";
                    string name3 = "";
                    string directMessage = item.Description; // інгредієнти
                    int unitPrice = 0; // ціна в копійках
                    int numMessage = 1;
                    int labelN = 0;
                    int barCodeN = 0;
                    string exportError = "";
                    int groupType = 0;
                    // successfulConnection is reused here as the per-item success flag: each check
                    // below may clear it, and only an item for which it is still true at the end
                    // is uploaded.
                    successfulConnection = false;
                    // ret is the barcode for this item and unit, or null; it can supply the PLU
                    // and is the barcode number sent to the scale.
                    var ret = TradeSettings.TradeCacheService.Material.GetBarCode(item.Id, item.Unit);

                    // Deferred query over the loaded prices, matching both code and unit; it is
                    // evaluated by Any and LastOrDefault below.
                    IEnumerable<PricesDataProvider.DataRow> priceList = prices.Where(x => x.MTCode == item.MTCode && x.QntUnit == item.Unit); //Ціна по коду і одиниці

                    // If AsNameChoose matches none of the three options, name1 stays empty; name2
                    // and name3 are always sent empty.
                    if (row.AsNameChoose == NameInterpretationsSE.InterpretationName.Value)
                    {
                        name1 = item.Caption;
                    }
                    else if (row.AsNameChoose == NameInterpretationsSE.FullName.Value)
                    {
                        name1 = item.FullCaption;
                    }
                    else if (row.AsNameChoose == NameInterpretationsSE.Specification.Value)
                    {
                        name1 = item.Description;
                    }

                    // Можливі данні для експорту
                    if (row.AsCodeExport == "1")
                    {
                        // Code mode "1" takes the PLU from MTCode, which must parse as an unsigned
                        // number: "00125" gives PLU 125, while a code with letters fails the item.
                        if (UInt32.TryParse(item.MTCode, out var cod))
                        {
                            plu = (int)cod;
                            successfulConnection = true;
                        }
                        else
                        {
                            successfulConnection = false;
                            exportError = string.Format(Trade.Common.Resources.CodeCanNotBeConvertedToString, item.MTCode);
                            plu = 0;
                        }
                    }
                    else if (row.AsCodeExport == "2")
                    {
                        // Code mode "2" uses the item's stored PLUCode; an empty one fails the
                        // item.
                        if (item.PLUCode != null)
                        {
                            plu = (int)item.PLUCode;
                            successfulConnection = true;
                        }
                        else
                        {
                            successfulConnection = false;
                            exportError = string.Format(QuataVik.SME.Common.Resources.FieldIsEmpty, Trade.Common.Resources.PLUCodeInElScale);
                            plu = 0;
                        }
                    }
                    else if (row.AsCodeExport == ElScaleExportNextCodesSE.BarCode)
                    {
                        // Barcode mode needs a barcode for this exact unit, and its digits must
                        // fit an Int32. A 13-digit barcode exceeds 2,147,483,647 and fails here.
                        if (ret != null)
                        {
                            if (Int32.TryParse(ret.BarCode, out var y))
                            {
                                plu = y;
                                successfulConnection = true;
                            }
                            else
                            {
                                successfulConnection = false;
                                exportError = string.Format(Trade.Common.Resources.BarCodeCanNotBeConvertedToString, ret.BarCode);
                                plu = 0;
                            }
                        }
                        else
                        {
                            successfulConnection = false;
                            exportError = string.Format(Trade.Common.Resources.BarCodeWithUnitDoesNotExist, item.MTCode, item.Unit);
                            plu = 0;
                        }
                    }

                    // wii and pii supply the unit and barcode prefix that decide between weighed
                    // and piece handling.
                    var wii = WeightItemInfo.GetInstance();
                    var pii = PieceItemInfo.GetInstance();

                    // Only an exact match with the piece unit makes a piece item (groupType 2,
                    // piece label and barcode numbers); every other unit is treated as weighed
                    // (groupType 1).
                    if (item.Unit == pii.Unit)
                    {
                        groupType = 2;
                        prefix = Int32.Parse(pii.Prefix);
                        labelN = row.PieceLabelN;
                        barCodeN = row.PieceBarCodeN;
                    }
                    else
                    {
                        groupType = 1;
                        prefix = Int32.Parse(wii.Prefix);
                        labelN = row.WeightLabelN;
                        barCodeN = row.WeightBarCodeN;
                    }

                    // A missing price fails the item and replaces any earlier error text, so the
                    // price message wins over a code error.
                    if (!priceList.Any())
                    {
                        successfulConnection = false;
                        exportError = string.Format(Trade.Common.Resources.PriceNotFound, item.MTCode, expDate.ToDateOnly(), row.PriceList, item.Unit);
                    }
                    else
                    {
                        // Takes the last matching price row and truncates it to minor units:
                        // 12.345 becomes 1234.5 and then 1234.
                        unitPrice = (int)(priceList.LastOrDefault().Price * 100);
                    }

                    // Runs only if every earlier check passed, so an earlier error message is
                    // kept; the barcode is parsed again here, as unsigned, to give barCodeNumber.
                    if (ret != null && successfulConnection)
                    {
                        if (UInt32.TryParse(ret.BarCode, out var z))
                        {
                            barCodeNumber = (int)z;
                            successfulConnection = true;
                        }
                        else
                        {
                            successfulConnection = false;
                            exportError = string.Format(Trade.Common.Resources.BarCodeCanNotBeConvertedToString, ret.BarCode);
                            barCodeNumber = 0;

                        }
                    }
                    else
                    {
                        // Reached when ret is null or an earlier check failed; the missing-barcode
                        // error is recorded only if nothing else failed first.
                        if (successfulConnection)
                        {
                            successfulConnection = false;
                            exportError = string.Format(Trade.Common.Resources.BarCodeWithUnitDoesNotExist, item.MTCode, item.Unit);
                            barCodeNumber = 0;
                        }
                    }
                    try
                    {
                        // Any exception from the PLU text check fails the item, and its message
                        // becomes the error, replacing earlier ones.
                        ValidationService.ValidateString("PLU", Trade.Common.Resources.PLUCodeInElScale, plu.ToString(), 6, true);
                        if (successfulConnection)
                        {
                            // A PLU of 0 is refused even when all other checks passed; for
                            // example, MTCode "0" in code mode "1" gives PLU 0 and ends here.
                            if (plu == 0)
                            {
                                successfulConnection = false;
                                exportError = Trade.Common.Resources.PLUCanNotBeZeroForCasCLScales;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        successfulConnection = false;
                        exportError = ex.Message;
                    }
                    if (successfulConnection)
                    {
                        // The result row takes its code, PLU, ingredients, group, label, barcode,
                        // status and error from the object Upload returns, not from the local
                        // values.
                        var casItem = cas.Upload(new Cas.CasItem(plu, barCodeNumber, name1, name2, name3, directMessage, unitPrice, groupType, numMessage, prefix, labelN, barCodeN));
                        ResultRows.Add(new ElScaleGoodsExportDataProvider.DataRow
                        {
                            CodeInScale = casItem.ItemCode.ToString(),
                            CodeInTrade = item.MTCode,
                            Name = name1,
                            PLU = (int)casItem.PLU,
                            Price = (unitPrice / 100.0m).RoundAs(2),
                            IsWeight = (groupType == 1),
                            Ingredients = casItem.DirectMessage,
                            Exported = casItem.Exported,
                            BarCodePrefix = (int)casItem.Group,
                            LabelN = casItem.Label,
                            BarCodeN = casItem.Barcode,
                            ErrorComment = casItem.ErrorComment
                        });
                        // Set after any Upload call, whatever the returned Exported flag says.
                        warningPricesDisplayed = true;
                    }
                    else
                    {
                        // Failed items are not sent; their row shows the locally computed price
                        // and label settings, PLU null, Exported false and the last recorded
                        // error.
                        ResultRows.Add(new ElScaleGoodsExportDataProvider.DataRow
                        {
                            CodeInTrade = item.MTCode,
                            Name = name1,
                            PLU=null,
                            Price = (unitPrice / 100.0m).RoundAs(2),
                            IsWeight = (groupType == 1),
                            Ingredients = item.Description,
                            BarCodePrefix = prefix,
                            LabelN = labelN,
                            BarCodeN = barCodeN,
                            Exported = false,
                            ErrorComment = exportError
                        });
                    }

                    // Row counts processed items, uploaded or failed, so progress reaches
                    // goods.Count on the last item.
                    expPhase.Row = i + 1;
                    _progress.ProcessPhase(expPhase);
                }
                expPhase.EndDate = DateTime.Now;
                _progress.ProcessPhase(expPhase);
                if (warningPricesDisplayed)
                {
                    // Reloads the scale's directory entry by its code and stores it with the
                    // current time as ExportDate.
                    var scale = (ElScaleOrTerminal)DirectoryService.Load(DirectoryTypeSE.ElScaleOrTerminal.Value, row.Code);
                    scale.ExportDate = DateTime.Now;
                    DirectoryService.Store(scale, new DirStoreRequest());
                }

            }
        }
    }
}
