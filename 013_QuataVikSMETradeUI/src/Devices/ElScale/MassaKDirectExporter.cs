/*
 * Sends a list of goods to a MassaK scale in a background job, while a multiline progress window
 * shows each phase. The constructor builds the phase list, hooks the worker and opens the dialog.
 * The worker connects through the driver and can erase the scale first. It then turns each cache
 * row into the driver's goods buffer with a code, type, prefix and price, writes the buffer
 * whenever Add returns -10, and writes the rest at the end. Each item that is processed, exported
 * or not, becomes a row in ResultRows, and the scale's export date is saved only when at least one
 * item was added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static QuataVik.ElScaleConnector.MassaK;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Models.Directories;
using QuataVik.SME.Common.Models.Job;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.ExceptionDispatch;
using QuataVik.SME.Core.UI.Progress;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Client.DataProviders.Directories;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.DataViewDataProvider;
using QuataVik.SME.Trade.UI.Devices.ElScale;
using QuataVik.SME.Trade.UI.Helpers;
using Ardalis.SmartEnum;

namespace QuataVik.SME.Trade.UI.Devices.ElScale
{
	public class MassaKDirectExporterProgress
	{
		private readonly MultilineProgressWindow _progress;
		private readonly DateTime _expDate;
		private readonly IReadOnlyList<MaterialCacheRow> _goods;
		private readonly ElScalesAndTerminalsDataProvider.DataRow _row;

		/// <summary>
		/// Phase names in the order the window shows them; the erase phase is present only when the
		/// row asks to delete all items first, so the list has three or four entries.
		/// </summary>
		private readonly List<string> _phases = [];
		/// <summary>
		/// Replaced at the end of a finished export; if the user cancels during the item loop it
		/// stays the empty list it starts with.
		/// </summary>
		public List<ElScaleGoodsExportDataProvider.DataRow> ResultRows = [];

		public MassaKDirectExporterProgress(DateTime expDate, IReadOnlyList<MaterialCacheRow> goods, ElScalesAndTerminalsDataProvider.DataRow row)
		{
			_expDate = expDate;
			_goods = goods;
			_row = row;

			_progress = new MultilineProgressWindow
			{
				Title = Common.Resources.SendingItemsToElScale
			};

			_phases.Add(QuataVik.SME.Common.Resources.Connecting);
			if (row.DeleteAllItemsBeforeExporting)
			{
				_phases.Add(Common.Resources.ErasingItemsFromScale);
			}
			_phases.Add(QuataVik.SME.Common.Resources.RowsProcessed);
			_phases.Add(QuataVik.SME.Common.Resources.Sending);

			_progress.PreparePrimaryPhases(_phases);
			_progress.BackgroundWorkerDoWork += BackgroundWorkerDoWorkEventHandler;
			// Called last, after the phases and the worker handler are in place, so the window
			// starts with everything the worker needs.
			_progress.ShowDialogWithExceptionHandling();
		}

		private void BackgroundWorkerDoWorkEventHandler(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			// Runs on the BackgroundWorker thread with the values the constructor stored.
			ExportGoodsForMassak(_expDate, _goods, _row);
		}

		public void ExportGoodsForMassak(DateTime expDate, IReadOnlyList<MaterialCacheRow> goods, ElScalesAndTerminalsDataProvider.DataRow row)
		{
			var connectingPhase = new ScalePhase
			{
				Name = QuataVik.SME.Common.Resources.Connecting,
				DisableCancel = true
			};
			_progress.ProcessPhase(connectingPhase);

			MassaKDriverDevices drv;
			MassaKDriverGoods drvGoods;

			// Any failure while creating the driver objects is reported as missing device
			// settings, whatever the real cause.
			try
			{
				drv = new MassaKDriverDevices();
				drvGoods = new MassaKDriverGoods();
			}
			catch
			{
				throw new ASException(Common.Resources.MassakDeviceSettingsAreMissing);
			}

			// GetDevice returns 0 on success; any other value is an error code that
			// DecodeMassakErrorCode turns into the exception message.
			int l = drv.GetDevice(row.ExportFile, row.Name);

			if (l != 0)
			{
				throw new ASException(ElScaleAndTerminalHelper.DecodeMassakErrorCode(l));
			}
			connectingPhase.EndDate = DateTime.Now;
			_progress.ProcessPhase(connectingPhase);


			// Always true here, since a nonzero code has already thrown above.
			if (l == 0)
			{
				if (row.DeleteAllItemsBeforeExporting)
				{
					var phase = new ScalePhase
					{
						Name = Common.Resources.ErasingItemsFromScale,
						DisableCancel = true
					};
					// The phase is processed before and after DeleteGoods, and it cannot be
					// cancelled.
					_progress.ProcessPhase(phase);
					drv.DeleteGoods();
					_progress.ProcessPhase(phase);
				}

				drv.WriteType = 1;
				// Prices are fetched once for the whole list, up to the export date and for the
				// row's price list, and are filtered per item inside the loop.
				var prices = new PricesDataProvider(TradeSettings.CreateTradeClient()).GetRows(new PricesDataProvider.Param
				{
					EndDate = expDate.ToDateOnly(),
					PriceType = row.PriceList,
				}, true);
				var результат = new List<ElScaleGoodsExportDataProvider.DataRow>();
				// lExp becomes true once any item is added, and it decides whether the export date
				// is saved at the end.
				bool lExp = false;
				int writeResult = 0;
				var goodsPhase = new ScalePhase
				{
					Name = QuataVik.SME.Common.Resources.RowsProcessed,
					DisableCancel = false,
					Row = 0,
					Total = goods.Count
				};
				_progress.ProcessPhase(goodsPhase);

				// The same drvGoods object is reused for every item, so each field set below
				// overwrites the value left by the previous item.
				drvGoods.Clear();

                for (int i = 0; i < goods.Count; i++)
				{
					// Cancelling returns at once: there is no final WriteGoods, no export date is
					// saved and ResultRows is not replaced.
					if (_progress.Canceled)
					{
						return;
					}

                    var item = goods[i];
                    if (row.AsNameChoose == NameInterpretationsSE.InterpretationName)
                        drvGoods.Name = item.Caption;
                    else if (row.AsNameChoose == NameInterpretationsSE.FullName)
                        drvGoods.Name = item.FullCaption;
                    else if (row.AsNameChoose == NameInterpretationsSE.Specification)
                        drvGoods.Name = item.Description;

                    drvGoods.Ingredients = item.Description;
					drvGoods.ID = item.Id;

					bool lCodeExist = false;
					string error = "";

					MaterialCacheRow.BarCodeRow barCode = TradeSettings.TradeCacheService.Material.GetBarCode(item.Id, item.Unit, false);

                    // Picks the PLU source: "1" parses the trade code, "2" takes the item's PLU
                    // code and the bar code option parses the unit's bar code. Any other setting
                    // leaves lCodeExist false with an empty error. For example, MTCode "00123"
                    // gives PLU 123, while "A12" fails to parse and PLU becomes 0.
                    if (row.AsCodeExport == "1")
					{
						if (int.TryParse(item.MTCode, out int mtCode))
						{
							drvGoods.PLU = mtCode;
							lCodeExist = true;
						}
						else
						{
							lCodeExist = false;
							error = string.Format(Common.Resources.CodeCanNotBeConvertedToString, item.MTCode);
							drvGoods.PLU = 0;
						}
					}
					else if (row.AsCodeExport == "2")
					{
						int? pluCode = item.PLUCode;
						if (pluCode != null)
						{
							drvGoods.PLU = pluCode.Value;
							lCodeExist = true;
						}
						else
						{
							lCodeExist = false;
							error = string.Format(QuataVik.SME.Common.Resources.FieldIsEmpty, Common.Resources.PLUCodeInElScale);
							drvGoods.PLU = 0;
						}
					}
                    else if (row.AsCodeExport == ElScaleExportNextCodesSE.BarCode)
                    {
                        if (barCode != null)
                        {
                            if (int.TryParse(barCode.BarCode, out int barCodeValue))
                            {
                                drvGoods.PLU = barCodeValue;
                                lCodeExist = true;
                            }
                            else
                            {
                                lCodeExist = false;
                                error = string.Format(Common.Resources.BarCodeCanNotBeConvertedToString, barCode.BarCode);
                                drvGoods.PLU = 0;
                            }
                        }
                        else
                        {
                            lCodeExist = false;
                            error = string.Format(Common.Resources.BarCodeWithUnitDoesNotExist, item.MTCode, item.Unit);
                            drvGoods.PLU = 0;
                        }
                    }

                    // Items in the piece unit become type 1 with the piece prefix and unit; every
                    // other unit is treated as weighed, type 0, with the weight prefix and unit.
                    // int.Parse throws if a prefix is not numeric.
                    var weiEl = WeightItemInfo.GetInstance();
					var pieceEl = PieceItemInfo.GetInstance();
					//штучный
					if (item.Unit == pieceEl.Unit)
					{
						drvGoods.GoodsTypeID = 1;
						drvGoods.BarcodePrefix = int.Parse(pieceEl.Prefix);
						drvGoods.BasicUnit = pieceEl.Unit;
					}
					//весовой
					else
					{
						drvGoods.GoodsTypeID = 0;
						drvGoods.BarcodePrefix = int.Parse(weiEl.Prefix);
						drvGoods.BasicUnit = weiEl.Unit;
					}

					// When several prices match the code and unit, the last one is used. The price
					// is sent in hundredths and truncated, so 12.345 becomes 1234.
					var query = prices
						.Where(x => x.MTCode == item.MTCode && x.QntUnit == item.Unit);

					if (query.Any())
					{
						drvGoods.Price = (int)(query.LastOrDefault().Price * 100);
					}
					else
					{
						lCodeExist = false;
						error = string.Format(Common.Resources.PriceNotFound, item.MTCode, expDate.ToDateOnly(), row.PriceList, item.Unit);
					}

					// The bar code is checked only when the earlier steps succeeded; a missing bar
					// code then fails the item even if its PLU came from another source.
					if (barCode != null && lCodeExist)
					{
						drvGoods.Code = barCode.BarCode;
						lCodeExist = true;
					}
					else if (lCodeExist)
					{
						lCodeExist = false;
						error = string.Format(Common.Resources.BarCodeWithUnitDoesNotExist, item.MTCode, item.Unit);
						drvGoods.Code = "0";
					}

					try
					{
						// Runs the PLU text through ValidateString with a limit of 8; any
						// exception it throws marks the item as failed, and its message replaces
						// the earlier error.
						ValidationService.ValidateString("PLU", Common.Resources.PLUCodeInElScale, drvGoods.PLU.ToString(), 8, true);
					}
					catch (Exception ex)
					{
						lCodeExist = false;
						error = ex.Message;
					}

					// -1 stands for "not added" when the item failed the checks above, so only Add
					// can produce 0 or a driver code.
					int ret = -1;

					if (lCodeExist)
					{
						ret = drvGoods.Add();
					}

					if (ret == 0)
					{
						lExp = true;
					}

					// When Add returns -10, the loop writes what has been collected so far, clears
					// the buffer and steps i back so the same item is tried again; no result row
					// is made for that attempt.
					if (ret == -10)
					{
						writeResult = drv.WriteGoods();
						if (writeResult != 0)
						{
							throw new ASException(ElScaleAndTerminalHelper.DecodeMassakErrorCode(writeResult));
						}

						drvGoods.Clear();
						i--;
					}
					else
					{
						// PLU and CodeInScale are filled only for added items. ErrorComment holds
						// the driver's decoded code when the item passed the checks but Add
						// failed, and otherwise the check's message. Price goes back to currency
						// units, so 1234 gives 12.34.
						результат.Add(new ElScaleGoodsExportDataProvider.DataRow
						{
							ID = drvGoods.ID,
							CodeInScale = ret == 0 ? drvGoods.Code : "",
							CodeInTrade = item.MTCode,
							Name = drvGoods.Name,
							Ingredients = drvGoods.Ingredients,
							PLU = ret == 0 ? drvGoods.PLU : null,
							IsWeight = drvGoods.GoodsTypeID == 0,
							BarCodePrefix = drvGoods.BarcodePrefix,
							BasicUnit = drvGoods.BasicUnit,
							Price = (drvGoods.Price / 100m).RoundAs(2),
							Exported = ret == 0,
							ErrorComment = lCodeExist ? (ret == 0 ? "" : ElScaleAndTerminalHelper.DecodeMassakErrorCode(ret)) : error
						});

						// Progress counts items handled, not items added.
						goodsPhase.Row = i + 1;
						_progress.ProcessPhase(goodsPhase);
					}
				}
				goodsPhase.EndDate = DateTime.Now;
				_progress.ProcessPhase(goodsPhase);

				var sendingPhase = new ScalePhase
				{
					Name = QuataVik.SME.Common.Resources.Sending,
					DisableCancel = true
				};
				_progress.ProcessPhase(sendingPhase);
				// Final write of the items still collected after the loop; it runs even when no
				// item was added.
				writeResult = drv.WriteGoods();
				if (writeResult != 0)
				{
					throw new ASException(ElScaleAndTerminalHelper.DecodeMassakErrorCode(writeResult));
				}
				sendingPhase.EndDate = DateTime.Now;
				_progress.ProcessPhase(sendingPhase);

				// запись даты выгрузки
				if (lExp)
				{
					// Reloads the scale's directory entry by its code and stores the current time
					// as its export date.
					var el = (ElScaleOrTerminal)Settings.DirectoryService.Load(DirectoryTypeSE.ElScaleOrTerminal.Value, row.Code, false)!;
					el.ExportDate = DateTime.Now;
					Settings.DirectoryService.Store(el, new DirStoreRequest(), false);
				}

				ResultRows = результат;
			}
		}
	}

	public class ScalePhase : ProgressPhaseBase
	{
		/// <summary>
		/// Copies each listed property into a new ScalePhase.
		/// </summary>
		public override ProgressPhaseBase ToModel()
		{
			return new ScalePhase
			{
				DisableCancel = this.DisableCancel,
				EndDate = this.EndDate,
				Name = this.Name,
				Overwritable = this.Overwritable,
				Row = this.Row,
				StartDate = this.StartDate,
				Total = this.Total,
				Id = this.Id
			};
		}
	}
}
