/*
 * Sends a price list of goods to a Mertech electronic scale and records the outcome of each item.
 * The constructor builds the list of progress phases, hooks ExportGoodsForMertech to the progress
 * window's background worker and shows the window modally, so it returns only after the export has
 * finished or failed. The export connects to the scale and can erase its items. It then turns each
 * cache row into a scale product, using prices looked up for the export date, and uploads them all
 * in one file. ResultRows collects one row per processed item, exported or not, for the caller to
 * read after construction.
 */
using System.ComponentModel;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Directories;
using QuataVik.SME.Common.Models.Job;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.ExceptionDispatch;
using QuataVik.SME.Core.UI.Progress;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Client.DataProviders.Directories;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.DataViewDataProvider;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.ElScaleConnector;
using ASResources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;
using Category = QuataVik.ElScaleConnector.Mertech.Category;
using LabelTemplate = QuataVik.ElScaleConnector.Mertech.LabelTemplate;
using Product = QuataVik.ElScaleConnector.Mertech.Product;
using Message = QuataVik.ElScaleConnector.Mertech.Message;
using MertechProductClass = QuataVik.ElScaleConnector.Mertech.ProductFileClass;
using MertechProductRate = QuataVik.ElScaleConnector.Mertech.ProductRate;

namespace QuataVik.SME.Trade.UI.Devices.ElScale;

public class MertechDirectExporterProgress
{
    /// <summary>
    /// Modal progress window; its background worker runs the export, and each phase update is
    /// reported through it.
    /// </summary>
    private readonly MultilineProgressWindow _progress;

    private readonly DateTime _expDate;
    private readonly IReadOnlyList<MaterialCacheRow> _goods;
    private readonly ElScalesAndTerminalsDataProvider.DataRow _row;
    /// <summary>
    /// Phase captions in the order they run; the erase caption is included only when the scale row
    /// asks for erasing, so this list matches the phases the export reports.
    /// </summary>
    private readonly List<string> _phases = [];
    /// <summary>
    /// Filled during the export with one entry per processed item; it is complete only if the loop
    /// was not cancelled.
    /// </summary>
    public List<ElScaleGoodsExportDataProvider.DataRow> ResultRows = [];

    public MertechDirectExporterProgress(DateTime expDate, IReadOnlyList<MaterialCacheRow> goods,
        ElScalesAndTerminalsDataProvider.DataRow row)
    {
        _expDate = expDate;

        _goods = goods;
        _row = row;
        _progress = new MultilineProgressWindow
        {
            Title = TradeResources.SendingItemsToElScale
        };
        _phases.Add(ASResources.Connecting);
        if (row.DeleteAllItemsBeforeExporting)
        {
            _phases.Add(TradeResources.ErasingItemsFromScale);
        }

        _phases.Add(ASResources.RowsProcessed);
        _phases.Add(ASResources.Sending);

        // The phases must be registered before the window is shown, because the worker reports
        // against them by name.
        _progress.PreparePrimaryPhases(_phases);

        _progress.BackgroundWorkerDoWork += BackgroundWorkerDoWorkEventHandler;
        // Blocks until the background work ends; exceptions thrown by the export are handled by
        // this call.
        _progress.ShowDialogWithExceptionHandling();
    }

    private void BackgroundWorkerDoWorkEventHandler(object sender, DoWorkEventArgs e)
    {
        ExportGoodsForMertech(_expDate, _goods, _row);
    }

    public void ExportGoodsForMertech(DateTime expDate, IReadOnlyList<MaterialCacheRow> goods,
        ElScalesAndTerminalsDataProvider.DataRow row)
    {
        #region Send GoodsFilters to el.Scale

        //----------------Подключение-----------------------//
        ScalePhase phase = new() {Name = ASResources.Connecting, DisableCancel = true};
        _progress.ProcessPhase(phase);
        // The third argument passes the erase choice to the connector as well as deciding the
        // erase phase below.
        Mertech mertech =
            new(row.ExportFile, row.Password, row.DeleteAllItemsBeforeExporting);

        var connected = mertech.CheckConnection();
        if (!connected)
        {
            // A failed connection aborts the whole export before anything is erased or built.
            throw new ASException(TradeResources.ConnectingToElScaleError);
        }

        phase.EndDate = DateTime.Now;
        _progress.ProcessPhase(phase);

        if (!connected) return;
        //--------------------------------------------------//

        if (row.DeleteAllItemsBeforeExporting) //Стирание данных
        {
            ScalePhase delPhase = new() {Name = TradeResources.ErasingItemsFromScale, DisableCancel = true};
            _progress.ProcessPhase(delPhase);

            mertech.EraseData();

            _progress.ProcessPhase(delPhase);
        }

        //Формирование товаров
        ScalePhase goodPhase = new() {Name = ASResources.RowsProcessed, DisableCancel = false, Row = 0, Total = goods.Count};

        _progress.ProcessPhase(goodPhase);
        // Prices are fetched once for the chosen price type, valid as of the export date, and then
        // filtered per item by code and unit.
        List<PricesDataProvider.DataRow> prices =
            new PricesDataProvider(TradeSettings.CreateTradeClient()).GetRows(new PricesDataProvider.Param
            {
                EndDate = expDate.ToDateOnly(),
                PriceType = row.PriceList
            });

        bool any = false;

        var itemConfig = WeightItemInfo.GetInstance();
        var serviceItemConfig = PieceItemInfo.GetInstance();

        MertechProductClass pf = new();
        pf.Categories = [];
        pf.LabelTemplates = [];
        pf.Messages = [];
        pf.ProductRates = [];
        pf.Products = [];

        //Добавление категорий
        pf.Categories.Add(new Category
        {
            IdCategory = int.Parse(itemConfig.Prefix),
            Name = itemConfig.Prefix
        });
        pf.Categories.Add(new Category
        {
            IdCategory = int.Parse(serviceItemConfig.Prefix),
            Name = serviceItemConfig.Prefix
        });

        for (var i = 0; i < goods.Count; i++)
        {
            // Cancelling leaves the loop without uploading anything, so ResultRows keeps only the
            // items handled so far.
            if (_progress.Canceled) return;
            MaterialCacheRow g = goods[i];
            var prdCode = 0;
            var prdBarCode = -1;
            var prdName = "";
            var prdIngredients = "";
            string prefCode;
            int productType;
            int code_length;

            var price = 0.0;

            // The query is deferred and is only evaluated by the Any and LastOrDefault calls
            // below.
            var inter_priceRows = prices.Where(x => x.MTCode == g.MTCode && x.QntUnit == g.Unit);
            // If the scale row names none of these three interpretations, the name stays empty.
            if (row.AsNameChoose == NameInterpretationsSE.InterpretationName)
            {
                prdName = g.Caption;
            }
            else if (row.AsNameChoose == NameInterpretationsSE.FullName)
            {
                prdName = g.FullCaption;
            }
            else if (row.AsNameChoose == NameInterpretationsSE.Specification)
            {
                prdName = g.Description;
            }

            prdIngredients = g.Description;

            bool codeConverted = false;
            var convertingCodeError = "";

            var inter_clsBarCodesStructure = TradeSettings.TradeCacheService.Material.GetBarCode(g.Id, g.Unit);


            // The PLU number comes from the trade code when the mode is "1" and from the item's
            // PLU code when it is "2". It comes from the barcode for the BarCode mode. With any
            // other mode codeConverted stays false, so the item is reported as not exported.
            if (row.AsCodeExport == "1")
            {
                if (uint.TryParse(g.MTCode, out uint c))
                {
                    // The code is parsed as unsigned and then cast to int for the product's PLU
                    // field.
                    prdCode = (int) c;
                    codeConverted = true;
                }
                else
                {
                    codeConverted = false;
                    convertingCodeError =
                        string.Format(TradeResources.CodeCanNotBeConvertedToString, g.MTCode);
                    prdCode = 0;
                }
            }
            else if (row.AsCodeExport == "2")
            {
                if (g.PLUCode != null)
                {
                    prdCode = (int) g.PLUCode;
                    codeConverted = true;
                }
                else
                {
                    codeConverted = false;
                    convertingCodeError =
                        string.Format(ASResources.FieldIsEmpty,
                            TradeResources.PLUCodeInElScale);
                    prdCode = 0;
                }
            }
            else if (row.AsCodeExport == ElScaleExportNextCodesSE.BarCode)
            {
                if (inter_clsBarCodesStructure != null)
                {
                    if (int.TryParse(inter_clsBarCodesStructure.BarCode, out int codeGood))
                    {
                        prdCode = codeGood;
                        codeConverted = true;
                    }
                    else
                    {
                        codeConverted = false;
                        convertingCodeError =
                            string.Format(TradeResources.BarCodeCanNotBeConvertedToString,
                                inter_clsBarCodesStructure.BarCode);
                        prdCode = 0;
                    }
                }
                else
                {
                    codeConverted = false;
                    convertingCodeError =
                        string.Format(TradeResources.BarCodeWithUnitDoesNotExist, g.MTCode, g.Unit);
                    prdCode = 0;
                }
            }

            int weighLabelN;
            int weighBarCodeN;

            // Items whose unit equals the piece item unit become piece products (type 2); every
            // other unit is treated as weighed (type 1). The kind decides the prefix, code length
            // and label numbers used.
            if (g.Unit == serviceItemConfig.Unit)
            {
                productType = 2;
                prefCode = serviceItemConfig.Prefix;
                code_length = serviceItemConfig.CodeLength;
                weighLabelN = row.PieceLabelN;
                weighBarCodeN = row.PieceBarCodeN;
            }
            else
            {
                productType = 1;
                prefCode = itemConfig.Prefix;
                code_length = itemConfig.CodeLength;
                weighLabelN = row.WeightLabelN;
                weighBarCodeN = row.WeightBarCodeN;
            }

            // A missing price marks the item as not exported and replaces any earlier error
            // message with the price message.
            if (inter_priceRows.Any() == false)
            {
                codeConverted = false;
                var inter_priceErrorMessage = TradeResources.PriceNotFound;

                convertingCodeError = string.Format(inter_priceErrorMessage,
                    g.MTCode, expDate.ToDateOnly(), row.PriceList, g.Unit);
            }
            else
            {
                // When several price rows match, the last one in the returned order is used.
                price = (double) inter_priceRows.LastOrDefault()!.Price;
            }


            // The scale product code is read from the item's barcode only if the PLU code and
            // price succeeded; otherwise the earlier error is kept. An item without a barcode in
            // this unit fails here even when its PLU was found.
            if (inter_clsBarCodesStructure != null && codeConverted)
            {
                if (uint.TryParse(inter_clsBarCodesStructure.BarCode, out uint r))
                {
                    prdBarCode = (int) r;
                    codeConverted = true;
                }
                else
                {
                    codeConverted = false;
                    convertingCodeError =
                        string.Format(TradeResources.BarCodeCanNotBeConvertedToString,
                            inter_clsBarCodesStructure.BarCode);
                    prdBarCode = 0;
                }
            }
            else if (codeConverted)
            {
                codeConverted = false;
                convertingCodeError =
                    string.Format(TradeResources.BarCodeWithUnitDoesNotExist, g.MTCode, g.Unit);
                prdBarCode = 0;
            }

            try
            {
                // The barcode text is checked against the prefix's code length. Any validation
                // exception becomes the item's error rather than stopping the loop. When the
                // barcode step was skipped, the value checked is the initial -1.
                ValidationService.ValidateString("CODE",
                    ASResources.BarCode, prdBarCode.ToString(), code_length, true);
            }
            catch (Exception ex)
            {
                codeConverted = false;
                convertingCodeError =
                    ex.Message;
            }

            if (codeConverted)
            {
                // Only items that passed every step become products; the others are still listed
                // in ResultRows with their error.
                Product product = new()
                {
                    PluNumber = prdCode,
                    Code = prdBarCode,
                    Name = prdName,
                    Price = price,
                    ProductType = productType == 1
                        ? ScaleItemType.Weight.ToString().ToUpper()
                        : ScaleItemType.Piece.ToString().ToUpper(),
                    ShelfLifeType = "DAYS",
                    BarcodePrefixType = "GROUP_CODE",
                    BarcodeStructure = $"[{{\"number\":\"1\",\"structure\":\"@{{PREFIX:2}}@{{CODE:{code_length}}}@{{QUANTITY:{10 - code_length}}}@{{CHECKSUM:<EAN_13>}}\",\"type\":8}}]",
                    Category = int.Parse(prefCode)
                };


                if (!string.IsNullOrWhiteSpace(prdIngredients))
                {
                    // The description is sent as a separate message keyed by the item id, and the
                    // product refers to it by that id.
                    pf.Messages.Add(new Message
                    {
                        Id = g.Id,
                        Value = prdIngredients
                    });
                    product.Message = g.Id;
                }

                pf.Products.Add(product);

                ResultRows.Add(new ElScaleGoodsExportDataProvider.DataRow
                {
                    CodeInScale = product.Code.ToString(),
                    CodeInTrade = g.MTCode,
                    Name = prdName,
                    BarCodePrefix = int.Parse(prefCode),
                    PLU = product.PluNumber,
                    Price = (decimal) price,
                    IsWeight = productType == 1,
                    LabelN = weighLabelN,
                    Exported = true,
                    Ingredients = prdIngredients
                });

                // Set when at least one product was built, before the upload result is known; it
                // controls the export date update at the end.
                any = true;
            }
            else
            {
                ResultRows.Add(new ElScaleGoodsExportDataProvider.DataRow
                {
                    CodeInTrade = g.MTCode,
                    Name = prdName,
                    PLU = null,
                    Price = (decimal) price,
                    IsWeight = productType == 1,
                    Ingredients = g.Description,
                    LabelN = weighLabelN,
                    BarCodeN = weighBarCodeN,
                    Exported = false,
                    ErrorComment = convertingCodeError
                });
            }
            // Progress is reported after every item, including those that were not exported.
            goodPhase.Row = i + 1;
            _progress.ProcessPhase(goodPhase);
        }

        goodPhase.EndDate = DateTime.Now;
        _progress.ProcessPhase(goodPhase);
        
        
        ScalePhase sendPhase = new() {Name = ASResources.Sending, DisableCancel = true};
        _progress.ProcessPhase(sendPhase);
        //Отправка
        try
        {
            // All products go to the scale in one upload. A false result turns every row marked
            // exported into a failure, and rows that already failed keep their own error.
            if (mertech.Upload(pf) == false)
            {
                foreach (var row1 in ResultRows)
                {
                    if (row1.Exported == true)
                    {
                        row1.Exported = false;
                        row1.ErrorComment = "Internal Error";
                    }
                }
            }
        }
        catch
        {
            // Any exception from the upload is rethrown as an incorrect-password error, and the
            // original exception is not kept.
            throw new ASException(TradeResources.ElScalePasswordIsIncorrect);
        }
        


        sendPhase.EndDate = DateTime.Now;
        _progress.ProcessPhase(sendPhase);


        // The goods phase is reported finished again after sending.
        goodPhase.EndDate = DateTime.Now;
        _progress.ProcessPhase(goodPhase);
        #endregion
        if (any)
        {
            // The scale's directory record is reloaded by its code and stamped with the current
            // time as its last export date. This happens whenever a product was built, even if the
            // upload returned false.
            ElScaleOrTerminal dir = (ElScaleOrTerminal) DirectoryService.Load(
                DirectoryTypeSE.ElScaleOrTerminal.Value, row.Code, false);


            dir.ExportDate = DateTime.Now;
            DirectoryService.Store<ElScaleOrTerminal>(dir, new DirStoreRequest(),
                false);
        }
    }
}
