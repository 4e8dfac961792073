/*
 * Handles the toolbar actions of a generic goods-income document window and fills the rows of its
 * specification grid. The settings dialog switches the last-purchase-price display on or off and
 * then refreshes the grid columns and info panel. The price-formation action converts each row's
 * prices to the material's main unit before opening the pricing window. The file import clears the
 * list and rebuilds it row by row through AddMTToListNewRow, and the XML export bundles this
 * document with the overhead-expense documents based on it. Last purchase prices come from the
 * trade service and fall back to a partner-independent query when the partner-specific price is
 * zero; variance percents are derived from them. The methods share _mtIncomeList, _maxRowId and
 * the ShowLastPurchasePrices flag.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Trade.Common;
using System.Windows;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.UI.OtherWindows;
using QuataVik.SME.Trade.Common.SmartEnums;
using System.Collections.ObjectModel;
using QuataVik.SME.Common;
using QuataVik.SME.Trade.UI.Helpers;
using static QuataVik.SME.Trade.UI.Helpers.TerminalHelper;
using System;
using DevExpress.Xpf.Grid;
using Ardalis.SmartEnum;
using QuataVik.SME.Trade;
using DevExpress.Xpf.Printing;
using DevExpress.XtraPrinting;
using System.Collections.Generic;
using System.Linq;
using QuataVik.SME.Common.Models.Exchange;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Common.CustomTypes;
using System.IO;
using System.Windows.Automation;
using System.Windows.Controls;
using DevExpress.Xpf.LayoutControl;
using QuataVik.SME.Trade.Common.Documents;
using DevExpress.Xpf.NavBar;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Editors.Validation.Native;
using DevExpress.Data.Filtering;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;

namespace QuataVik.SME.Trade.UI.Documents
{
	public partial class MTIncomeBaseWindow<T> : TradeDocumentWindow<T> where T : MTIncomeBase, new()
	{
		#region Methods

		/// <summary>
		/// The flag's value before the dialog is kept so that columns and panel are rebuilt only
		/// when the dialog actually changed ShowLastPurchasePrices.
		/// </summary>
		private void BarButtonDocumentSettings_ItemClick(object sender, ItemClickEventArgs e)
		{
			var win = new DialogWindow();
			bool isShowLastPurchasePricesBeforeSetValue = ShowLastPurchasePrices;
			win.Caption = SME.Common.Resources.Settings;
			win.Owner = this;

			var showGoodsListWIthPricesCheckEdit = (DevExpress.Xpf.Editors.CheckEdit)win.AddBooleanControl(null, "bShowGoodsListWIthPrices", QuataVik.SME.Trade.Common.Resources.ShowGoodsListWithPrices);

			showGoodsListWIthPricesCheckEdit.IsChecked = ShowGoodsListWithPrices;

			// The last-purchase checkbox exists only under this parameter, so reading
			// win["bShowLastPurchasePrices"] below is guarded by the same check.
			if (Settings.ParametersService.ShowGoodsCostInReportsAndDocs())
			{
				var showLastPurchasePricesCheckEdit = (DevExpress.Xpf.Editors.CheckEdit)win.AddBooleanControl(null, "bShowLastPurchasePrices", QuataVik.SME.Trade.Common.Resources.ShowLastPurchasePrices);
				showLastPurchasePricesCheckEdit.IsChecked = ShowLastPurchasePrices;
			}

			// ShowDialog returns a nullable bool; Convert.ToBoolean turns a null result into
			// false, so a closed or cancelled dialog changes neither setting.
			if (Convert.ToBoolean(win.ShowDialog()))
			{
				ShowGoodsListWithPrices = (bool)win["bShowGoodsListWIthPrices"];
				if (Settings.ParametersService.ShowGoodsCostInReportsAndDocs())
				{
					ShowLastPurchasePrices = (bool)win["bShowLastPurchasePrices"];
					// Unlike ShowGoodsListWithPrices, this choice is also stored per user through
					// the parameters service.
					Settings.ParametersService.ShowLastPurchasePrices_set(ShowLastPurchasePrices, Settings.LoginService.UserId);
				}
			}
			if (isShowLastPurchasePricesBeforeSetValue != ShowLastPurchasePrices)
			{
				SetLastPurchasePricesAndVariancePercentToColumns();

				// Price availability on the info panel is shown only while last purchase prices
				// are hidden, so the two displays take turns.
				_infoDisplayControls.isShowPriceAvailabilityOnInfoPanel = !ShowLastPurchasePrices;
				if (_mtIncomeList.Count != 0)
				{
					_infoDisplayControls.FillAllInfo(!ShowLastPurchasePrices);
					SetAvailabilityInfoToPanel((MTIncomeSpecificationRow)_mtIncomeGrid.Grid.CurrentItem);
				}
				if (!ShowLastPurchasePrices && _mtIncomeList.Count != 0)
				{
					CalcLastPurchasePricesAndVariancePercentAndSetToPanel((MTIncomeSpecificationRow)_mtIncomeGrid.Grid.CurrentItem);
				}
			}
			// The grid is refreshed whether or not the dialog was accepted.
			_mtIncomeGrid.Grid.RefreshData();
		}

		/// <summary>
		/// Does nothing on an empty list; otherwise it builds one goods row and one
		/// selected-material row per specification row and opens the price-formation window.
		/// </summary>
		private void BarButtonPriceFormation_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (_mtIncomeList.Count > 0)
			{
				List<PricesFormationWindow.GoodsRow> goodsList = new List<PricesFormationWindow.GoodsRow>();
				PricesFormationWindow.GoodsRow goodsRow;
				List<SelectedMaterialsRow> data = new List<SelectedMaterialsRow>();
				SelectedMaterialsRow selectedMaterialsRow;
				MaterialCacheRow.QntUnitRow selectedRowQntUnit;
				MaterialCacheRow.QntUnitRow newQntUnit;
				MaterialCacheRow materialCacheRow;

				foreach (MTIncomeSpecificationRow gridRow in _mtIncomeList)
				{
					materialCacheRow = TradeSettings.TradeCacheService.Material.GetItem(gridRow.MTCode);

					goodsList.Add(new PricesFormationWindow.GoodsRow(gridRow.MTID, gridRow.MTCode, gridRow.UnitCode, materialCacheRow.AltUnit, 0));
					selectedMaterialsRow = new SelectedMaterialsRow
					{
						RowNum = gridRow.RowNum,
						MTID = gridRow.MTID,
						MTCode = gridRow.MTCode,
						MTName = gridRow.MTName
					};

					// A row whose unit differs from the material's main unit has its prices
					// rescaled by the ratio of the two unit coefficients; for example, a price of
					// 24.00 for a unit with Coef 12 becomes 24 * 1 / 12 = 2.00 in a main unit with
					// Coef 1.
					if (gridRow.UnitCode != materialCacheRow.Unit)
					{
						selectedRowQntUnit = TradeSettings.TradeCacheService.Material.GetQntUnit(gridRow.MTID, gridRow.UnitCode);
						newQntUnit = TradeSettings.TradeCacheService.Material.GetQntUnit(gridRow.MTID, materialCacheRow.Unit);
						// If either unit is not found in the cache, the row keeps its default unit
						// and prices; if only the source coefficient is zero, the unit is set but
						// the prices stay at their defaults.
						if (selectedRowQntUnit is not null && newQntUnit is not null)
						{
							selectedMaterialsRow.QntUnit = newQntUnit.QntUnit;
							selectedMaterialsRow.QntUnitName = TradeSettings.TradeCacheService.QntUnit.GetItem(newQntUnit.QntUnit).Brief;
							if (selectedRowQntUnit.Coef != 0) // to prevent devide on zero
							{
								selectedMaterialsRow.PurchasePrice = (gridRow.Price * newQntUnit.Coef / selectedRowQntUnit.Coef).RoundAs(2);
								selectedMaterialsRow.SalePrice = (gridRow.SalePrice * newQntUnit.Coef / selectedRowQntUnit.Coef).RoundAs(2);
								selectedMaterialsRow.DiscountPrice = (gridRow.DiscountPrice * newQntUnit.Coef / selectedRowQntUnit.Coef).RoundAs(2);
							}
						}
					}
					else
					{
						selectedMaterialsRow.QntUnit = gridRow.UnitCode;
						selectedMaterialsRow.QntUnitName = gridRow.UnitBrief;
						selectedMaterialsRow.PurchasePrice = gridRow.Price;
						selectedMaterialsRow.SalePrice = gridRow.SalePrice;
						selectedMaterialsRow.DiscountPrice = gridRow.DiscountPrice;
					}
					data.Add(selectedMaterialsRow);
				}
				// The config name depends on the window Name and on _isMTIncomeDoc, so each kind
				// of document keeps its own saved settings.
				string configName = "PricesFormation" + Name + (_isMTIncomeDoc ? "" : "Retail");

				new PricesFormationWindow(goodsList, configName, true, !_isMTIncomeDoc, !_isMTIncomeDoc,
					_currCode.Code, data, this).Invoke();
			}
		}

		/// <summary>
		/// Import is refused while the date is read-only or invalid, because the rows it creates
		/// look up prices by that date.
		/// </summary>
		private void BarButtonImportFromFile_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (_date.IsReadOnly || !_date.DoValidate())
			{
				return;
			}

			// Existing rows are replaced only after the user confirms; answering No leaves the
			// list untouched.
			if (_mtIncomeList.Count > 0 && MessageBox.Show(QuataVik.SME.Trade.Common.Resources.LoadMaterialsList, QuataVik.SME.Trade.Common.Resources.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.No)
			{
				return;
			}

			_mtIncomeList.Clear();
			// Row IDs restart from zero because the list is now empty.
			_maxRowId = 0;

			var tin = new TerminalImporter(this);
			// Each imported line becomes a new row in the unit carried by its barcode; totals and
			// the import report follow only when ImportFromFile reports success.
			if (tin.ImportFromFile((quantity, product, barCode) => AddMTToListNewRow(product, quantity, barCode.QntUnit)))
			{
				CalcSummAndSummVAT();
				tin.ShowReport();
			}
		}

		protected override void BarButtonExportXML_ItemClick(object sender, ItemClickEventArgs e)
		{
			// The document is validated and filled for output before the export dialog opens.
			ValidateWithNoneAndAlsoFillDocumentForPrint(true);

			var filename = Settings.CommonCoreHelper.GetFileNameFromExportDialog(".xml", "XML Files (.xml)|*.xml", "Export_" + DateTime.Now.ToString("MMdd_HHmm"), true);
			// A blank file name, as when the dialog is cancelled, skips the export.
			if(!string.IsNullOrWhiteSpace(filename))
			{
				using var fileStream = new FileStream(filename, FileMode.Create);

				// The exported list starts with this document and then adds every overhead-expense
				// document based on it; the returned byte buffer is written whole, and the using
				// declaration closes the stream when the method ends.
				var poList = new List<DocumentExchangeRow>(1) { new() { DocType = PO.POType, ISN = PO.ISN } };
				foreach (var basedOnId in TradeSettings.CreateTradeClient().CommonServices.GetBasedOvExpenseISNList(PO.ISN))
				{
					poList.Add(new() { DocType = DocumentTypeSE.MTOverheadExp.Value, ISN = basedOnId });
				}

				var buffer = Settings.CreateApiClient().Exchange.ExportDocument(poList);

				fileStream.Write(buffer);
			}
		}

		/// <summary>
		/// Adds one row at the end of the list, gives it the current _maxRowId and then increments
		/// the counter, so IDs stay unique until the next reset. It then selects the new row's
		/// Quantity cell and notifies any RowInfoChangeHandler subscriber.
		/// </summary>
		private void AddMTToListNewRow(MaterialCacheRow sourceRow, decimal quantity, string unitCode)
		{
			MTIncomeSpecificationRow newRow = new MTIncomeSpecificationRow();
			FillMTIncGridRow(newRow, sourceRow, unitCode, quantity);
			newRow.RowID = _maxRowId;

			_mtIncomeList.Add(newRow);
			_maxRowId++;

			int rowHandler = _mtIncomeGrid.Grid.GetRowHandleByListIndex(_mtIncomeList.Count - 1);
			SelectCellInGrid(_mtIncomeTableView, _mtIncomeGrid, rowHandler, "Quantity");
			_mtIncomeGrid.ConfigureButtons();

			RowInfoChangeHandler?.Invoke(newRow);
		}

		/// <summary>
		/// Fills a row from a cached material; with a null material, only the unit, quantity and
		/// price fields are set.
		/// </summary>
		private void FillMTIncGridRow(MTIncomeSpecificationRow mtIncGridRow, MaterialCacheRow goodsRow, string unitCode, decimal quantity = 1.0M)
		{
			mtIncGridRow.UnitCode = unitCode;
			var unitRow = TradeSettings.TradeCacheService.QntUnit.GetItem(mtIncGridRow.UnitCode);
			mtIncGridRow.UnitBrief = unitRow is null ? "" : unitRow.Brief;

			if (goodsRow is not null)
			{
				if (!_isMTIncomeDoc)
				{
					// A material with an Extra of zero takes the global Extra parameter instead.
					mtIncGridRow.ExtraPercent = goodsRow.Extra == 0 ? Settings.ParametersService.Extra() : goodsRow.Extra;
				}
				mtIncGridRow.MTCode = goodsRow.MTCode;
				mtIncGridRow.MTID = goodsRow.Id;
				mtIncGridRow.MTName = goodsRow.Caption;
				mtIncGridRow.VAT = goodsRow.VAT;

				// Country and Producer are copied only when empty, so values already entered are
				// kept.
				if (string.IsNullOrEmpty(mtIncGridRow.Country))
				{
					mtIncGridRow.Country = goodsRow.Country;
				}
				if (string.IsNullOrEmpty(mtIncGridRow.Producer))
				{
					mtIncGridRow.Producer = goodsRow.Producer;
				}
			}
			// Quantity is added, not assigned, so calling this on an existing row increases its
			// quantity; the default adds 1.
			mtIncGridRow.Quantity += quantity;
			// A price is fetched from the price list only when the row has none and the date is
			// valid.
			if (mtIncGridRow.Price == 0 && _date.DoValidate())
			{
				mtIncGridRow.Price = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(_priceListType.Code, _vatType.Code, mtIncGridRow.MTID, mtIncGridRow.UnitCode, _date.EditValue!.Value, _currCode.Code);
			}
			if (Settings.ParametersService.AllowDiscountInPurchase())
			{
				mtIncGridRow.Discount = _discountPercent.Value;
			}
			// The discount price is rounded to 2 places and the sum is computed from it; for
			// example, price 50.00 with a 10 percent discount gives 45.00, and quantity 3 then
			// gives a sum of 135.00.
			mtIncGridRow.DiscountPrice = (mtIncGridRow.Price - mtIncGridRow.Price * mtIncGridRow.Discount / 100).RoundAs(2);
			mtIncGridRow.Summa = (mtIncGridRow.Quantity * mtIncGridRow.DiscountPrice).RoundAs(2);

			if (Settings.ParametersService.ShowGoodsCostInReportsAndDocs() && ShowLastPurchasePrices)
			{
				SetLastPurchaseInfoToColumn(mtIncGridRow); 
			}

			if (!_isMTIncomeDoc)
			{
				// Storages marked Retail update the sale price; an empty storage code or a missing
				// or non-retail storage fills it instead.
				if (!string.IsNullOrWhiteSpace(_storage.Code))
				{
					var storageRow = TradeSettings.TradeCacheService.Storage.GetItem(_storage.Code);
					if (storageRow?.Retail == true)
					{
						UpdateSalePriceAndSaleSumma(mtIncGridRow);
					}
					else
					{
						FillSalePriceAndSaleSumma(mtIncGridRow);
					}
				}
				else
				{
					FillSalePriceAndSaleSumma(mtIncGridRow);
				}
			}
		}

		/// <summary>
		/// Loads last purchase prices into the column, for every row when row is null or for just
		/// the given row. A partner id of -1 means no partner, used when the code is blank or the
		/// partner is not in the cache.
		/// </summary>
		private void SetLastPurchaseInfoToColumn(MTIncomeSpecificationRow? row = null)
		{
			var partnerId = -1;
			if (!string.IsNullOrWhiteSpace(_supplierContractContainer.PartnerCode.Code))
			{
				var partner = TradeSettings.TradeCacheService.Partner.GetItem(_supplierContractContainer.PartnerCode.Code);
				if (partner is not null)
				{
					partnerId = partner.Id;
				}
			}
			if (row is null)
			{
				MTIncomePriceAndDiscountPriceForListRequest request = new()
				{
					ISN = base.PO.ISN,
					PartId = partnerId,
					Date = _date.EditValue!.Value,
					CurrCode = _currCode.Code,
				};
				// Each material and unit pair is requested once; duplicates are skipped through
				// MTByQntUnit's equality.
				foreach (MTIncomeSpecificationRow gridRow in _mtIncomeList)
				{
                    var materialByQntUnit = new MTByQntUnit(gridRow.MTID, gridRow.UnitCode);
					if (!request.Materials.Contains(materialByQntUnit))
					{
                        request.Materials.Add(materialByQntUnit);
					}
				}

				var lastPriceList = TradeSettings.CreateTradeClient().CommonServices.GetMTIncomePriceAndDiscountPriceForList(request);
				// When a partner was given and the first returned item has a zero discount price,
				// the whole list is requested again without the partner; only that first item is
				// checked.
				if (lastPriceList.Count != 0 &&
					request.PartId != -1 &&
					lastPriceList.FirstOrDefault()!.DiscountPrice == 0)
				{
					request.PartId = -1;
					lastPriceList = TradeSettings.CreateTradeClient().CommonServices.GetMTIncomePriceAndDiscountPriceForList(request);
				}

				foreach (MTIncomeSpecificationRow item in _mtIncomeList)
				{
					// Rows with no matching result, an MTID of -1 or no date get a last price of
					// 0; this path does not check MaterialHasPrice.
					var lastPrice = lastPriceList.FirstOrDefault(x => x.MaterialID == item.MTID && x.UnitCode == item.UnitCode);
					if (lastPrice is not null &&
						item.MTID != -1 &&
						_date.EditValue is not null)
                    {
                        item.LastPurchasePrice = lastPrice.DiscountPrice;
                    }
                    else
                    {
						item.LastPurchasePrice = 0; 
					}
				}
				SetVariancePercent();
			}
            else
            {
				var lastPurchasePrice = TradeSettings.CreateTradeClient().CommonServices.GetMTIncomePriceAndDiscountPrice(row.MTID, row.UnitCode, PO.ISN, _currCode.Code, partnerId, _date.EditValue!.Value);
				// The single-row path uses the same fallback: a zero partner-specific price
				// triggers a query with partner -1.
				if (partnerId != -1 &&
					lastPurchasePrice.DiscountPrice == 0)
				{
					lastPurchasePrice = TradeSettings.CreateTradeClient().CommonServices.GetMTIncomePriceAndDiscountPrice(row.MTID, row.UnitCode, PO.ISN, _currCode.Code, -1, _date.EditValue!.Value);
				}

				if (row.MTID != -1 &&
					_date.EditValue is not null &&
					lastPurchasePrice is not null)
				{
					row.LastPurchasePrice = lastPurchasePrice.DiscountPrice;
				}
				else
				{
					row.LastPurchasePrice = 0;
				}
                SetVariancePercent(row);
            }
			_mtIncomeGrid.Grid.RefreshData();
		}

		/// <summary>
		/// Runs the base handling first, then creates a based-on document for the listed type codes
		/// using this document's ISN and DVPID; codes 6, 7 and any code outside 1 to 14 add nothing
		/// here.
		/// </summary>
		protected override void CreateChildDocument(short childDocType, T baseDoc)
		{
			base.CreateChildDocument(childDocType, baseDoc);

			switch (childDocType)
			{
				case 1:
				case 2:
				case 3:
				case 4:
				case 5:
				case 8:
				case 9:
				case 10:
				case 11:
				case 12:
				case 13:
				case 14:
					CreateBasedOnDocHelper.CreateDocument((DocumentTypeSE)childDocType, PO.ISN, DVPID);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Follows the same steps as SetLastPurchaseInfoToColumn, but a result counts only when
		/// MaterialHasPrice is true, and the variance is then computed by CalcVariancePercent.
		/// </summary>
		protected void CalcLastPurchasePricesAdnVariancePercent(MTIncomeSpecificationRow? row = null)
		{
			var partnerId = -1;
			if (!string.IsNullOrWhiteSpace(_supplierContractContainer.PartnerCode.Code))
			{
				var partner = TradeSettings.TradeCacheService.Partner.GetItem(_supplierContractContainer.PartnerCode.Code);
				if (partner is not null)
				{
					partnerId = partner.Id;
				}
			}
			if (row is null)
			{
				MTIncomePriceAndDiscountPriceForListRequest request = new()
				{
					ISN = base.PO.ISN,
					PartId = partnerId,
					Date = _date.EditValue!.Value,
					CurrCode = _currCode.Code
				};
				foreach (MTIncomeSpecificationRow gridRow in _mtIncomeList)
				{
					var materialByQntUnit = new MTByQntUnit(gridRow.MTID, gridRow.UnitCode);
					if (!request.Materials.Contains(materialByQntUnit))
					{
						request.Materials.Add(materialByQntUnit);
					}
				}


				var lastPriceList = TradeSettings.CreateTradeClient().CommonServices.GetMTIncomePriceAndDiscountPriceForList(request);
				if (lastPriceList.Count != 0 &&
					request.PartId != -1 &&
					lastPriceList.FirstOrDefault()!.DiscountPrice == 0)
				{
					request.PartId = -1;
					lastPriceList = TradeSettings.CreateTradeClient().CommonServices.GetMTIncomePriceAndDiscountPriceForList(request);
				}

				foreach (MTIncomeSpecificationRow item in _mtIncomeList)
				{
					var lastPrice = lastPriceList.FirstOrDefault(x => x.MaterialID == item.MTID && x.UnitCode == item.UnitCode);
					if (lastPrice is not null && 
						item.MTID != -1 &&
						_date.EditValue is not null &&
						lastPrice.MaterialHasPrice)
					{
						item.LastPurchasePrice = lastPrice.DiscountPrice;
					}
					else
					{
						item.LastPurchasePrice = 0;
					}
				}
				CalcVariancePercent();
			}
			else
			{
				var lastPurchasePrice = TradeSettings.CreateTradeClient().CommonServices.GetMTIncomePriceAndDiscountPrice(row.MTID, row.UnitCode, PO.ISN, _currCode.Code, partnerId, _date.EditValue!.Value);
				if (partnerId != -1 &&
					lastPurchasePrice.DiscountPrice == 0)
				{
					lastPurchasePrice = TradeSettings.CreateTradeClient().CommonServices.GetMTIncomePriceAndDiscountPrice(row.MTID, row.UnitCode, PO.ISN, _currCode.Code, -1, _date.EditValue!.Value);
				}

				if (lastPurchasePrice is not null &&
					row.MTID != -1 &&
					_date.EditValue is not null &&
					lastPurchasePrice.MaterialHasPrice)
				{
					row.LastPurchasePrice = lastPurchasePrice.DiscountPrice;
				}
				else
				{
					row.LastPurchasePrice = 0;
				}
				CalcVariancePercent(row);
			}
			_mtIncomeGrid.Grid.RefreshData();
		}

		/// <summary>
		/// Variance is (DiscountPrice - LastPurchasePrice) / LastPurchasePrice * 100, rounded to 2
		/// places; for example, last price 80 and discount price 100 give 25.00. A zero last price
		/// gives 0 instead of dividing.
		/// </summary>
		protected void CalcVariancePercent(MTIncomeSpecificationRow? row = null)
		{
			if (row is null)
			{
				foreach (MTIncomeSpecificationRow item in _mtIncomeList)
				{
					if (item.LastPurchasePrice != decimal.Zero)
					{
						item.VariancePercent = ((item.DiscountPrice - item.LastPurchasePrice) / item.LastPurchasePrice * 100).RoundAs(2);
						// Results of 1000 or more are capped at 999.99, and results of -1000 or
						// less are set to -99.99.
						if (item.VariancePercent / 1000 >= 1)
						{
							item.VariancePercent = 999.99M;
						}
						else if (item.VariancePercent / 1000 <= -1)
						{
							item.VariancePercent = -99.99M;
						}
					}
					else
					{
						item.VariancePercent = 0;
					}
				}
			}
			else
			{
				if (row.LastPurchasePrice != decimal.Zero)
				{
					row.VariancePercent = ((row.DiscountPrice - row.LastPurchasePrice) / row.LastPurchasePrice * 100).RoundAs(2);
					if (row.VariancePercent / 1000 >= 1)
					{
						row.VariancePercent = 999.99M;
						// The returns only end the method early; nothing follows the clamping for
						// a single row.
						return;
					}
					else if (row.VariancePercent / 1000 <= -1)
					{
						row.VariancePercent = -99.99M;
						return;
					}
				}
				else
				{
					row.VariancePercent = 0;
				}
			}
		}

		/// <summary>
		/// Both columns are visible, and listed in the column chooser, only when the global cost
		/// parameter and the user's flag are both on, so a hidden column cannot be turned back on
		/// by the user.
		/// </summary>
		public void SetLastPurchasePricesAndVariancePercentToColumns()
		{
			_lastPurchasePriceCol.Visible = Settings.ParametersService.ShowGoodsCostInReportsAndDocs() && ShowLastPurchasePrices;
			_variancePercentCol.Visible = Settings.ParametersService.ShowGoodsCostInReportsAndDocs() && ShowLastPurchasePrices;
			_lastPurchasePriceCol.ShowInColumnChooser = _lastPurchasePriceCol.Visible;
			_variancePercentCol.ShowInColumnChooser = _variancePercentCol.Visible;
			// Prices and variances are recomputed only for a non-null list while the columns are
			// shown.
			if (_mtIncomeList != null && Settings.ParametersService.ShowGoodsCostInReportsAndDocs() && ShowLastPurchasePrices)
			{
				CalcLastPurchasePricesAdnVariancePercent();
			}
		}
		#endregion
	}
}
