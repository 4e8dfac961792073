/*
 * Sends a list of goods straight to a Digi scale behind a multi-phase progress window and collects
 * one result row per good. The constructor builds the phase list, hooks
 * BackgroundWorkerDoWorkEventHandler and opens the window. The worker then runs
 * ExportGoodsForDigi, which checks the connection, optionally erases the scale and loads prices
 * once. For each good it works out the PLU, barcode, prefix, name and price, then either uploads
 * the good or records why it was skipped. ResultRows is the shared output, and the scale's
 * ExportDate is stamped only when at least one upload call was made.
 */
using QuataVik.ElScaleConnector;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Directories;
using QuataVik.SME.Common.Models.Job;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.ExceptionDispatch;
using QuataVik.SME.Core.UI.Progress;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Client.DataProviders.Directories;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.DataViewDataProvider;
using QuataVik.SME.Trade.UI.Devices.ElScale;
using static QuataVik.ElScaleConnector.Digi;
using static QuataVik.SME.Trade.Common.Resources;


namespace QuataVik.SME.Trade.UI.Devices.ElScale;

public class DigiDirectExporterProgress
{
    private readonly MultilineProgressWindow _progress;
    private readonly DateTime _expDate;
    private readonly IReadOnlyList<MaterialCacheRow> _goods;
    private readonly ElScalesAndTerminalsDataProvider.DataRow _row;
    /// <summary>
    /// Filled by ExportGoodsForDigi with one entry per processed good, exported or not; goods
    /// reached after a cancel get no row.
    /// </summary>
    public List<ElScaleGoodsExportDataProvider.DataRow> ResultRows = [];

    /// <summary>
    /// Phase names in display order; they must match the Name values of the ScalePhase objects
    /// later passed to ProcessPhase.
    /// </summary>
    private readonly List<string> _phases = [];

	public DigiDirectExporterProgress(DateTime expDate, IReadOnlyList<MaterialCacheRow> goods, ElScalesAndTerminalsDataProvider.DataRow row)
    {
        _expDate = expDate;
        _goods = goods;
        _row = row;
        _progress = new MultilineProgressWindow()
        {
            Title = SendingItemsToElScale
        };

        _phases.Add(SME.Common.Resources.Connecting);
		// The erase phase is listed only when the scale row asks for it, mirroring the same check
		// in ExportGoodsForDigi.
		if (row.DeleteAllItemsBeforeExporting)
			_phases.Add(ErasingItemsFromScale);
        _phases.Add(SME.Common.Resources.Sending);

		_progress.PreparePrimaryPhases(_phases);
        _progress.BackgroundWorkerDoWork += BackgroundWorkerDoWorkEventHandler;

		// Showing the window comes last because the phases and the DoWork handler must be in place
		// before the background work starts.
		ExceptionDispatchHelper.ShowDialogWithExceptionHandling(_progress);
    }

    /// <summary>
    /// Passes the values captured in the constructor; the event arguments are not used.
    /// </summary>
    void BackgroundWorkerDoWorkEventHandler(object? sender, System.ComponentModel.DoWorkEventArgs e)
    {
        ExportGoodsForDigi(_expDate, _goods, _row);
    }

    public void ExportGoodsForDigi(DateTime expDate, IReadOnlyList<MaterialCacheRow> goods, ElScalesAndTerminalsDataProvider.DataRow row)
    {
        ScalePhase p1 = new()
        {
            Name = SME.Common.Resources.Connecting,
			DisableCancel = true
        };
        // Each phase is reported twice: once when it starts, and again after EndDate is set, which
        // marks it finished.
        _progress.ProcessPhase(p1);

        Digi digi = new(row.ExportFile);
        var result = digi.CheckConnection();
        // A failed connection throws, so no later phase starts and ResultRows stays empty.
        if (!result)
            throw new ASException(ConnectingToElScaleError);
        p1.EndDate = DateTime.Now;
        _progress.ProcessPhase(p1);

        if (result)
        {
            if (row.DeleteAllItemsBeforeExporting)
            {
                ScalePhase p2 = new()
                {
                    Name = ErasingItemsFromScale,
					DisableCancel = true
				};
                _progress.ProcessPhase(p2);

                digi.EraseData();

                _progress.ProcessPhase(p2);
			}

            ScalePhase p3 = new()
            {
				Name = SME.Common.Resources.Sending,
				DisableCancel = false,
                Row = 0,
                Total = goods.Count
            };
            _progress.ProcessPhase(p3);
			// Prices are loaded once for the whole run, limited to the scale's price list and to
			// the export date; each good then filters this set by trade code and unit.
			var pricesInfos = new PricesDataProvider(TradeSettings.CreateTradeClient())
                .GetRows(new PricesDataProvider.Param()
                {
                    EndDate = expDate.ToDateOnly(),
                    PriceType = row.PriceList
                });

            bool exportCompleted = false;
			for (int i = 0; i < goods.Count; i++)
            {
                // Cancelling returns at once, so the Sending phase is never closed and ExportDate
                // is not stored, even if earlier goods were uploaded.
                if (_progress.Canceled)
                    return;

				var it = goods[i];
                int plu = 0;
                int bcode = 0;
                // Default prefix; both unit branches below replace it from the piece or weight
                // settings.
                int prefix = 22;
                string name = "";
                string specification = "";
                int price = 0;
                int typehm = 0;

                if (row.AsNameChoose == NameInterpretationsSE.InterpretationName)
                    name = it.Caption;
                else if (row.AsNameChoose == NameInterpretationsSE.FullName)
                    name = it.FullCaption;
                else if (row.AsNameChoose == NameInterpretationsSE.Specification)
                    name = it.Description;
                _ = it.Description;

                bool canContinue = false;
                var unitPrices = pricesInfos.Where(x => x.MTCode == it.MTCode && x.QntUnit == it.Unit);

                string comment = "";

                var bcinfo = TradeSettings.TradeCacheService.Material
                    .GetBarCode(it.Id, it.Unit,
                    false);

                // The code mode decides where the PLU comes from: "1" parses the trade code, "2"
                // uses the stored PLU code, and BarCode parses the barcode. Any other mode leaves
                // plu at 0 and canContinue false, so the good is reported as not exported.
                if (row.AsCodeExport == "1")
                {
                    if (uint.TryParse(it.MTCode, out uint pluCode))
                    {
                        plu = (int)pluCode;
                        canContinue = true;
                    }
                    else
                    {
                        canContinue = false;
                        comment = string.Format(CodeCanNotBeConvertedToString, it.MTCode);
                        plu = 0;
                    }

                }
                else if (row.AsCodeExport == "2")
                {
                    if (it.PLUCode != null)
                    {
                        plu = (int)it.PLUCode;
                        canContinue = true;
                    }
                    else
                    {
                        canContinue = false;
                        comment = string.Format(SME.Common.Resources.FieldIsEmpty, PLUCodeInElScale);
                        plu = 0;
                    }
                }
                else if (row.AsCodeExport == ElScaleExportNextCodesSE.BarCode)
                {
                    if (bcinfo != null)
                    {
                        if (int.TryParse(bcinfo.BarCode, out int barcodeid))
                        {
                            plu = barcodeid;
                            canContinue = true;
                        }
                        else
                        {
                            canContinue = false;
                            comment = string.Format(BarCodeCanNotBeConvertedToString, bcinfo.BarCode);
                            plu = 0;
                        }
                    }
                    else
                    {
                        canContinue = false;
                        comment = string.Format(BarCodeWithUnitDoesNotExist, it.MTCode, it.Unit);
                        plu = 0;
                    }
                }

                WeightItemInfo weightItemInfo = WeightItemInfo.GetInstance();
                PieceItemInfo pieceItemInfo = PieceItemInfo.GetInstance();
                int LabelN, BarCodeN;
				// Goods in the piece unit get type 2 with the piece prefix and the scale's piece
				// label and barcode numbers; every other unit is treated as weighed, type 1.
				if (it.Unit == pieceItemInfo.Unit)
                {
                    typehm = 2;
                    prefix = int.Parse(pieceItemInfo.Prefix);
                    LabelN = row.PieceLabelN;
                    BarCodeN = row.PieceBarCodeN;
                }
                else
                {
                    typehm = 1;
                    prefix = int.Parse(weightItemInfo.Prefix);
					LabelN = row.WeightLabelN;
					BarCodeN = row.WeightBarCodeN;
				}
				
				// This check runs even when the code step already failed, so a missing price
				// message replaces any earlier comment. When several prices match, the last one is
				// used and the int cast drops its fraction, e.g. 129.75 becomes 129.
				if (!unitPrices.Any())
                {
					canContinue = false;
					comment = string.Format(PriceNotFound, it.MTCode, expDate.ToDateOnly(), row.PriceList, it.Unit);
                }
                else
					price = (int)unitPrices.LastOrDefault()!.Price; 



				// The barcode is checked only while the good is still exportable. It must parse,
				// and code / 100000 must be 0, which holds only below 100000 in size: 12345
				// passes, 123456 fails.
				if (bcinfo != null && canContinue)
                {
                    if (int.TryParse(bcinfo.BarCode, out int code) && code / 100000 == 0)
                    {
                        bcode = code;
                        canContinue = true;
                    }
                    else
                    {
                        canContinue = false;
                        comment = string.Format(BarCodeCanNotBeConvertedToString, bcinfo.BarCode);
                        bcode = 0;
                    }
                }
                else if (canContinue)
                {
                    canContinue = false;
                    comment = string.Format(BarCodeWithUnitDoesNotExist, it.MTCode, it.Unit );
                    bcode = 0;
                }



                // Any exception from the PLU validation marks the good as failed and uses the
                // exception message as its comment.
                try
                {
                    ValidationService.ValidateString("PLU", PLUCodeInElScale, plu.ToString(), 8, true);
                }
                catch (Exception ex)
                {
                    canContinue = false;
                    comment = ex.Message;
                }

                if (canContinue)
                {
					// The upload result supplies Exported, LabelN, BarCodeN and ErrorComment, so a
					// good can reach this branch and still be recorded as not exported.
					var res = digi.Upload(new ElScaleConnector.Digi.DigiItem(plu, bcode, prefix, name, specification, price, typehm, LabelN, BarCodeN));
					ResultRows.Add(new ElScaleGoodsExportDataProvider.DataRow()
                    {
                        CodeInScale = bcode.ToString(),
                        CodeInTrade = it.MTCode,
                        Name = name,
                        PLU = plu,
                        Price = price,
                        IsWeight = typehm == 1,
                        BarCodePrefix = prefix,
                        Exported = res.Exported,
                        LabelN = res.LabelN,
						BarCodeN = res.BarCodeN,
						ErrorComment = res.ErrorComment
                    });
                    // Set after any upload call, whatever res.Exported reports; it gates the
                    // ExportDate update below.
                    exportCompleted = true;
                }
                else
                {
                    // Skipped goods keep their name and price for the report but have no PLU, and
                    // take their label and barcode numbers from the scale settings.
                    ResultRows.Add(new ElScaleGoodsExportDataProvider.DataRow()
                    {
                        CodeInTrade = it.MTCode,
                        Name = name,
                        PLU = null,
                        Price = price,
                        IsWeight = typehm == 1,
                        Exported = false,
                        LabelN = LabelN,
                        BarCodeN = BarCodeN,
                        ErrorComment = comment
                    });
                }
                // Row counts processed goods from 1, so after the last good it equals Total.
                p3.Row = i + 1;
                _progress.ProcessPhase(p3);
            }
            p3.EndDate = DateTime.Now;
            _progress.ProcessPhase(p3);

            // Reloads the scale's directory entry by its code and stores the current time as its
            // ExportDate.
            if (exportCompleted)
            {
                ElScaleOrTerminal elScaleOrTerminal = (ElScaleOrTerminal)DirectoryService.Load(DirectoryTypeSE.ElScaleOrTerminal.Value,
                    row.Code);
                elScaleOrTerminal.ExportDate = DateTime.Now;
                DirectoryService.Store(elScaleOrTerminal, new DirStoreRequest());
            }
		}
    }
}
