/*
 * Handles the goods rows of a bill window. It reprices rows when the price list or currency
 * changes, adjusts prices for the price list's VAT type, validates the header date and storage,
 * and handles grid events for adding, duplicating, moving, deleting and editing rows. Rows live in
 * _mtBillList. _maxRowID supplies each new RowID, and that ID keys the row's entries in the
 * document's MTExpDocSelectedPartiesList so parties can be cleared and redistributed by expiry
 * date. Retail rows keep the list price in Price and the charged price in DiscountPrice, while
 * non-retail rows use Price alone.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Helpers;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Client;
using static QuataVik.SME.Trade.Client.Data.Directories.PricesDataProvider;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.OtherWindows;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using System.Xml.Serialization;

namespace QuataVik.SME.Trade.UI.Documents.Goods;

public partial class MTBillWindow : MTInvoiceBaseWindow<MTBill>
{
	/// <summary>
	/// Reprices every row from _priceListType at docDate and converts the price into the document
	/// currency. A price already in the document currency is used as is. An AMD price is divided by
	/// currRate and multiplied by currBase. Any other currency is first multiplied by its own
	/// rate/rateBase, then converted the same way. Example: price 10, rate 400, rateBase 1,
	/// currRate 500, currBase 1 gives 10*400/1/500*1 = 8.
	/// </summary>
	private void UpdateMTInvoicePrices(DateOnly docDate, string priceTypeCurr, string priceTypeRoundDegree, decimal currRate, decimal currBase)
	{
		if (_mtBillList.Count == 0)
		{
			return;
		}
		// Neutral defaults, so the multiplication further down changes nothing when no
		// exchange-rate lookup is made.
		decimal rate = 1m;
		decimal rateBase = 1m;
		if (priceTypeCurr != _currCode.Code && priceTypeCurr != "AMD")
		{
			// Fetched once for the whole list, and only for the third currency case.
			ExchangeRate exchangeRates = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(priceTypeCurr, docDate);
			rate = exchangeRates.Rate;
			rateBase = exchangeRates.Base;
		}
		foreach (MTBillSpecificationRow mtBill in _mtBillList)
		{
			DataRow price = TradeSettings.CreateTradeClient().CommonServices.GetPrice(_priceListType, mtBill.ItemID, mtBill.UnitCode, docDate);
			if (priceTypeCurr == _currCode.Code)
			{
				// For retail rows with a discount price list set, DiscountPrice is left untouched,
				// so the price just read is not written in any currency branch.
				if (_retail)
				{
					if (string.IsNullOrWhiteSpace(DiscountPriceListType))
					{
						mtBill.DiscountPrice = price.Price;
					}
				}
				else
				{
					mtBill.Price = price.Price;
				}
			}
			else if (priceTypeCurr == "AMD")
			{
				if (_retail)
				{
					if (string.IsNullOrWhiteSpace(DiscountPriceListType))
					{
						mtBill.DiscountPrice = (price.Price / currRate * currBase).RoundAs();
					}
				}
				else
				{
					mtBill.Price = (price.Price / currRate * currBase).RoundAs();
				}
			}
			else if (_retail)
			{
				if (string.IsNullOrWhiteSpace(DiscountPriceListType))
				{
					mtBill.DiscountPrice = (price.Price * rate / rateBase / currRate * currBase).RoundAs();
				}
			}
			else
			{
				mtBill.Price = (price.Price * rate / rateBase / currRate * currBase).RoundAs();
			}
			// Retail rows derive Discount, Summa and DiscountSumma from Price and DiscountPrice;
			// non-retail rows only round Price and recompute Summa.
			if (_retail)
			{
				if (_paramUseDiscount)
				{
					mtBill.DiscountPrice = mtBill.DiscountPrice.RoundPrice(priceTypeRoundDegree);
					// With no list price and no discount price list, Price is rebuilt from
					// DiscountPrice and the discount percent. Otherwise the percent is derived
					// from the two prices, e.g. Price 100 and DiscountPrice 90 give 10.
					if (mtBill.Price == 0m && string.IsNullOrWhiteSpace(DiscountPriceListType))
					{
						MaterialCacheRow material = TradeSettings.TradeCacheService.Material.GetItem(mtBill.ItemCode);
						// The net effect is the material's discount when it is nonzero, otherwise
						// the document's discount percent.
						mtBill.Discount = _discountPercent.Value;
						if (mtBill.Discount == 0m)
						{
							mtBill.Discount = material.Discount;
						}
						else if (material.Discount != 0m)
						{
							mtBill.Discount = material.Discount;
						}
						if (mtBill.Discount != 0m)
						{
							// Example: DiscountPrice 90 at 10 percent gives Price 90*100/90 = 100.
							mtBill.Price = (mtBill.DiscountPrice * 100m / (100m - mtBill.Discount)).RoundAs();
						}
						else
						{
							mtBill.Price = mtBill.DiscountPrice;
						}
					}
					else
					{
						mtBill.Discount = ((100m * (mtBill.Price - mtBill.DiscountPrice)) / mtBill.Price).RoundAs();
					}
				}
				// Example: Quantity 3, Price 100, DiscountPrice 90 gives Summa 270 and
				// DiscountSumma 300 - 270 = 30.
				mtBill.Summa = (mtBill.Quantity * mtBill.DiscountPrice).RoundAs();
				mtBill.DiscountSumma = ((mtBill.Quantity * mtBill.Price).RoundAs() - mtBill.Summa).RoundAs();
			}
			else
			{
				mtBill.Price = mtBill.Price.RoundPrice(priceTypeRoundDegree);
				mtBill.Summa = (mtBill.Price * mtBill.Quantity).RoundAs();
			}
		}
	}

	/// <summary>
	/// Adjusts row prices and the document totals according to the price list's VAT type code. Only
	/// codes "1" and "2" change anything; any other code goes straight to the optional discount
	/// recalculation.
	/// </summary>
	private void VATTypeValidate(string priceListRowVATType)
	{
		decimal vatSumma = default(decimal);
		decimal totalSumma = default(decimal);
		if (_mtBillList.Count <= 0)
		{
			return;
		}
		switch (priceListRowVATType)
		{
		// Code "1" sums VAT over the row Summa values into _vATSumm. For non-retail bills whose
		// document VAT type is "2" or "5", it adds VAT to each Price, then rounds it to the price
		// list's degree.
		case "1":
			foreach (MTBillSpecificationRow mtBill in _mtBillList)
			{
				vatSumma += PriceHelper.CalcVATAmountByType(mtBill.Summa, "1", mtBill.VAT.Value);
				if (!_retail)
				{
					if (_vatType == "2" || _vatType == "5")
					{
						mtBill.Price += PriceHelper.CalcVATAmountByType(mtBill.Price, "1", mtBill.VAT.Value);
						mtBill.Price = mtBill.Price.RoundPrice(_priceListTypeRoundDgr);
					}
					mtBill.Summa = (mtBill.Quantity * mtBill.Price).RoundAs();
				}
				totalSumma += mtBill.Summa;
			}
			_vATSumm = vatSumma;
			_summa.EditValue = totalSumma;
			break;
		// Code "2" clears _vATSumm. For non-retail bills whose document VAT type is "1", "3" or
		// "4", it removes the VAT part from each Price before recomputing Summa.
		case "2":
			foreach (MTBillSpecificationRow mtBillRow in _mtBillList)
			{
				totalSumma += mtBillRow.Summa;
				if (!_retail)
				{
					if (_vatType.InList("1", "3", "4"))
					{
						mtBillRow.Price -= PriceHelper.CalcVATAmountByType(mtBillRow.Price, "5", mtBillRow.VAT.Value);
						mtBillRow.Price = mtBillRow.Price.RoundPrice(_priceListTypeRoundDgr);
					}
					mtBillRow.Summa = (mtBillRow.Quantity * mtBillRow.Price).RoundAs();
				}
			}
			_vATSumm = default(decimal);
			_summa.EditValue = totalSumma;
			break;
		}
		// When discounts are recalculated automatically, the new prices must flow into discount
		// amounts.
		if (_paramUseDiscount && _alwaysCalcDiscountAuto)
		{
			On_DiscountClick();
		}
	}

	/// <summary>
	/// Shows the open shift number of the selected cash desk, queried from the server, or blanks
	/// the field when no desk is chosen.
	/// </summary>
	private void SetCashierShiftNumber()
	{
		if (!string.IsNullOrWhiteSpace(_cashDesk.Code))
		{
			_cashierShift.Text = TradeSettings.CreateTradeClient().CommonServices.GetOpenCashierShiftNumberByCashDesk(_cashDesk.Code);
		}
		else
		{
			_cashierShift.Text = "";
		}
	}

	/// <summary>
	/// Throws on the first failing header field after moving focus to it, so the message and the
	/// caret point at the same control. Storage may be empty only when storage is shown per row in
	/// the grid.
	/// </summary>
	private void ValidateDocFields()
	{
		if (!_date.DoValidate() || !_date.EditValue.HasValue)
		{
			ControlsHelper.SetFocus(_date);
			throw new ASException(global::QuataVik.SME.Common.Resources.ValidateEmptyDate);
		}
		if (string.IsNullOrWhiteSpace(_storage.Code) && !_isShowStorageColInMTBill)
		{
			ControlsHelper.SetFocus(_storage);
			throw new ASException(global::QuataVik.SME.Common.Resources.ValidateEmptyStorage);
		}
		if (!_storage.DoValidate())
		{
			ControlsHelper.SetFocus(_storage);
			throw new ASException(string.Format(global::QuataVik.SME.Trade.Common.Resources.StorageNotExist, _storage.Code));
		}
	}

	/// <summary>
	/// Appends a blank good row that takes the header storage and the document discount.
	/// Incrementing _maxRowID right after keeps RowIDs unique, and RowNumber tells the grid the new
	/// row is the last index.
	/// </summary>
	private void MTBillGrid_AddingRow(object sender, DocumentGridAddingRowEventArgs e)
	{
		if (!_date.DoValidate() || _date == null)
		{
			ControlsHelper.SetFocus(_date);
			throw new ASException(global::QuataVik.SME.Common.Resources.ValidateEmptyDate);
		}
		_mtBillList.Add(new MTBillSpecificationRow
		{
			ItemType = GoodsTypesSE.Good.Value,
			Storage = _storage.Code,
			Discount = _discountPercent.Value,
			IsPartySelected = false,
			RowID = _maxRowID
		});
		_maxRowID++;
		e.RowNumber = _mtBillList.Count - 1;
	}

	/// <summary>
	/// Recomputes a row after its unit changes. If the new unit is not in the cache, only UnitBrief
	/// and BarCode are cleared, and Price stays as it was. The ref row is updated in place, and
	/// distributeparties lets a caller skip FEFO redistribution.
	/// </summary>
	private void UnitChanged(string unitCodeNew, string unitCodeOld, ref MTBillSpecificationRow mtBillGridRow, bool distributeparties = true)
	{
		QntUnitCacheRow unit = TradeSettings.TradeCacheService.QntUnit.GetItem(unitCodeNew);
		if (unit == null)
		{
			mtBillGridRow.UnitBrief = "";
			mtBillGridRow.BarCode = "";
			return;
		}
		mtBillGridRow.UnitBrief = unit.Brief;
		MaterialCacheRow material = TradeSettings.TradeCacheService.Material.GetItem(mtBillGridRow.ItemCode, true);
		MaterialCacheRow.QntUnitRow qntUnit = TradeSettings.TradeCacheService.Material.GetQntUnit(mtBillGridRow.ItemID, unit.Code);
		MaterialCacheRow.BarCodeRow barCode = TradeSettings.TradeCacheService.Material.GetBarCode(mtBillGridRow.ItemID, unit.Code);
		mtBillGridRow.BarCode = ((barCode != null) ? barCode.BarCode : "");
		// Non-retail rows and services take the price-list price for the new unit. When the list
		// returns 0, the old price is converted with PriceHelper.GetPriceForUnit. Without a price
		// list, the price is rescaled by unit coefficients: 12 at Coef 12 becomes 12/12*1 = 1 at
		// Coef 1.
		if (!_retail || material.Type == GoodsTypesSE.Service.Value)
		{
			if (!string.IsNullOrWhiteSpace(_priceListType))
			{
				decimal priceForGivenPriceListAndVATType = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(_priceListType, _vatType, mtBillGridRow.ItemID, unit.Code, _date.EditValue.Value, _currCode.Code);
				if (priceForGivenPriceListAndVATType == 0m)
				{
					priceForGivenPriceListAndVATType = PriceHelper.GetPriceForUnit(unitCodeOld, unitCodeNew, mtBillGridRow.Price, mtBillGridRow.ItemCode);
				}
				mtBillGridRow.Price = priceForGivenPriceListAndVATType.RoundPrice(_priceListTypeRoundDgr);
			}
			else
			{
				MaterialCacheRow.QntUnitRow oldQntUnit = TradeSettings.TradeCacheService.Material.GetQntUnit(mtBillGridRow.ItemID, unitCodeOld);
				if (barCode != null && oldQntUnit != null)
				{
					mtBillGridRow.Price = (mtBillGridRow.Price / oldQntUnit.Coef * qntUnit.Coef).RoundAs();
					mtBillGridRow.Price = mtBillGridRow.Price.RoundPrice(_priceListTypeRoundDgr);
				}
			}
			// When automatic discounts are on, discount price and sums are not computed here.
			if (!_paramUseDiscount || !_alwaysCalcDiscountAuto)
			{
				CalculateGridRowDiscountPrice(ref mtBillGridRow);
				CalculateGridRowSummaAndDiscountSumma(ref mtBillGridRow, mtBillGridRow.DiscountPrice == 0m);
			}
		}
		else
		{
			// Retail goods convert the existing Price to the new unit first. With a price list and
			// manual discounts, the retail DiscountPrice is read from the list and Discount or
			// Price is back-filled with the same rules that UpdateMTInvoicePrices uses.
			mtBillGridRow.Price = PriceHelper.GetPriceForUnit(unitCodeOld, unitCodeNew, mtBillGridRow.Price, mtBillGridRow.ItemCode);
			if (!string.IsNullOrWhiteSpace(_priceListType))
			{
				if (_paramUseDiscount)
				{
					if (!_alwaysCalcDiscountAuto)
					{
						if (string.IsNullOrWhiteSpace(DiscountPriceListType))
						{
							mtBillGridRow.DiscountPrice = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(_priceListType, _vatType, mtBillGridRow.ItemID, mtBillGridRow.UnitCode, _date.EditValue.Value, _currCode.Code);
							mtBillGridRow.DiscountPrice = mtBillGridRow.DiscountPrice.RoundPrice(_priceListTypeRoundDgr);
							if (mtBillGridRow.Price == 0m)
							{
								mtBillGridRow.Discount = _discountPercent.Value;
								if (mtBillGridRow.Discount == 0m)
								{
									mtBillGridRow.Discount = material.Discount;
								}
								else if (material.Discount != 0m)
								{
									mtBillGridRow.Discount = material.Discount;
								}
								if (mtBillGridRow.Discount != 0m)
								{
									mtBillGridRow.Price = (mtBillGridRow.DiscountPrice * 100m / (100m - mtBillGridRow.Discount)).RoundAs();
								}
								else
								{
									mtBillGridRow.Price = mtBillGridRow.DiscountPrice;
								}
							}
							else
							{
								mtBillGridRow.Discount = ((100m * (mtBillGridRow.Price - mtBillGridRow.DiscountPrice)) / mtBillGridRow.Price).RoundAs();
							}
							CalculateGridRowSummaAndDiscountSumma(ref mtBillGridRow);
						}
						else
						{
							CalculateGridRowDiscountPrice(ref mtBillGridRow);
							CalculateGridRowSummaAndDiscountSumma(ref mtBillGridRow, mtBillGridRow.DiscountPrice == 0m);
						}
					}
				}
				else
				{
					CalculateGridRowSummaAndDiscountSumma(ref mtBillGridRow);
				}
			}
			else if (!_paramUseDiscount || !_alwaysCalcDiscountAuto)
			{
				CalculateGridRowDiscountPrice(ref mtBillGridRow);
				CalculateGridRowSummaAndDiscountSumma(ref mtBillGridRow, mtBillGridRow.DiscountPrice == 0m);
			}
		}
		// The RowID is copied to a local because a lambda cannot capture a ref parameter. Old
		// parties for the row are dropped, then the quantity is redistributed by expiry date in
		// the new unit.
		if (_distributByFEFO && distributeparties && mtBillGridRow.ItemType == ItemTypesSE.Goods.Value)
		{
			int rowID = mtBillGridRow.RowID;
			((MTInvoiceBase)base.PO).MTExpDocSelectedPartiesList.RemoveAll((PartyRow x) => x.GridRow == rowID);
			DistributeQtyByExpiredDate(mtBillGridRow.RowID, mtBillGridRow.Storage, mtBillGridRow.ItemCode, mtBillGridRow.UnitCode, mtBillGridRow.Quantity, "");
			mtBillGridRow.IsPartySelected = true;
		}
	}

	/// <summary>
	/// Copies the source row into a new row with a fresh RowID. Bonus amounts are reset to zero.
	/// The party flag is false for goods and null for other item types. For FEFO goods, parties are
	/// distributed using the header storage, not the row's storage.
	/// </summary>
	private void MTBillGrid_DuplicatingRow(object sender, DocumentGridDuplicatingRowEventArgs e)
	{
		MTBillSpecificationRow sourceRow = (MTBillSpecificationRow)_mtBillGrid.Grid.GetRow(e.RowHandle);
		if (sourceRow != null)
		{
			MTBillSpecificationRow newRow = new MTBillSpecificationRow();
			sourceRow.Clone(newRow);
			newRow.UpdateRemainsOnInfoPanel = true;
			newRow.AccumulatedBonus = 0m;
			newRow.UsedBonus = 0m;
			newRow.IsPartySelected = (newRow.ItemType == GoodsTypesSE.Good.Value ? new bool?(false) : null);
			newRow.RowID = _maxRowID;
			_mtBillList.Add(newRow);
			if (_distributByFEFO && newRow.ItemType == ItemTypesSE.Goods.Value)
			{
				DistributeQtyByExpiredDate(newRow.RowID, _storage.Code, newRow.ItemCode, newRow.UnitCode, newRow.Quantity, "");
				newRow.IsPartySelected = true;
			}
			_maxRowID++;
			if (_paramUseDiscount && _alwaysCalcDiscountAuto)
			{
				On_DiscountClick();
			}
			e.NewRowNumber = _mtBillList.Count - 1;
			CalculateDocumentSumma();
			ChangeRowInfo(newRow);
		}
	}

	private void MTBillGrid_MovingRowUp(object sender, DocumentGridMovingRowUpOrDownEventArgs e)
	{
		// Moving is refused while the grid is sorted or filtered, because the row handle is then
		// not the row's index in _mtBillList. RemoveAt followed by Insert relies on that match.
		if (_mtBillGrid.Grid.SortInfo.Count > 0 || _mtBillTableView.Grid.VisibleRowCount != _mtBillList.Count)
		{
			throw new ASException(global::QuataVik.SME.Common.Resources.NotAllowRowMoveInSortedGrid);
		}
		MTBillSpecificationRow row = (MTBillSpecificationRow)_mtBillGrid.Grid.GetRow(e.RowHandle);
		if (row != null)
		{
			_mtBillList.RemoveAt(e.RowHandle);
			_mtBillList.Insert(e.RowHandle - 1, row);
			// Runs even when automatic discount calculation is off.
			On_DiscountClick();
		}
	}

	private void MTBillGrid_MovingRowDown(object sender, DocumentGridMovingRowUpOrDownEventArgs e)
	{
		if (_mtBillGrid.Grid.SortInfo.Count > 0 || _mtBillTableView.Grid.VisibleRowCount != _mtBillList.Count)
		{
			throw new ASException(global::QuataVik.SME.Common.Resources.NotAllowRowMoveInSortedGrid);
		}
		MTBillSpecificationRow row = (MTBillSpecificationRow)_mtBillGrid.Grid.GetRow(e.RowHandle);
		if (row != null)
		{
			_mtBillList.RemoveAt(e.RowHandle);
			_mtBillList.Insert(e.RowHandle + 1, row);
			On_DiscountClick();
		}
	}

	/// <summary>
	/// Has two modes. When good rows may be changed, the grid really deletes the row (gift rows are
	/// cancelled). Its parties are removed and used bonus is reset on every row, so payment by
	/// bonus must be entered again. Otherwise the deletion is cancelled and the row's IsDeleted
	/// flag toggles, so deleting a marked row restores it.
	/// </summary>
	private void MTBillGrid_DeletingRow(object sender, DocumentGridDeletingRowEventArgs e)
	{
		MTBillSpecificationRow MTBillGridRow = (MTBillSpecificationRow)_mtBillGrid.Grid.GetRow(e.RowHandle);
		if (MTBillGridRow.IsGift)
		{
			e.Cancel = true;
		}
		if (_isAllowChangeGoodRowInBill)
		{
			if (MTBillGridRow != null)
			{
				((MTInvoiceBase)base.PO).MTExpDocSelectedPartiesList.RemoveAll((PartyRow x) => x.GridRow == MTBillGridRow.RowID);
				this.RowInfoChange?.Invoke(null);
			}
			if (_allowUseBonus)
			{
				foreach (MTBillSpecificationRow mtBill in _mtBillList)
				{
					mtBill.UsedBonus = 0m;
				}
				_summaPayByBonus.EditValue = 0m;
				((LayoutItemWithRequired)_summaPayByBonus.Parent).Visibility = Visibility.Collapsed;
				UpdateChangeOrPaySum();
			}
			return;
		}
		e.Cancel = true;
		if (MTBillGridRow != null)
		{
			((MTInvoiceBase)base.PO).MTExpDocSelectedPartiesList.RemoveAll((PartyRow x) => x.GridRow == MTBillGridRow.RowID);
			MTBillGridRow.IsDeleted = !MTBillGridRow.IsDeleted;
			MTBillGridRow.AccumulatedBonus = 0m;
			MTBillGridRow.UsedBonus = 0m;
			this.RowInfoChange?.Invoke(null);
		}
		if (_allowUseBonus)
		{
			foreach (MTBillSpecificationRow mtBillRow in _mtBillList)
			{
				mtBillRow.UsedBonus = 0m;
			}
			_summaPayByBonus.EditValue = 0m;
			((LayoutItemWithRequired)_summaPayByBonus.Parent).Visibility = Visibility.Collapsed;
			UpdateChangeOrPaySum();
		}
		CalculateDocumentSumma();
	}

	/// <summary>
	/// Runs after a real removal, once the row is out of the list, so totals and automatic
	/// discounts reflect the remaining rows.
	/// </summary>
	private void MTBillGrid_DeletedRow(object sender, EventArgs e)
	{
		if (_paramUseDiscount && _alwaysCalcDiscountAuto)
		{
			On_DiscountClick();
		}
		CalculateDocumentSumma();
	}

	/// <summary>
	/// Checks the header first, then lets the party-selection dialog add rows itself. _maxRowID is
	/// advanced by the number of rows the dialog reports, and the info panel is pointed at the last
	/// row.
	/// </summary>
	private void MTBillGrid_AddingRowWithDialog(object sender, DocumentGridAddingRowEventArgs e)
	{
		ValidateDocFields();
		GoodsSelectPartyWindow goodsSelectPartyWindow = new GoodsSelectPartyWindow(DialogWindowMode.NewMode, this);
		goodsSelectPartyWindow.ShowDialog();
		int addedRows = goodsSelectPartyWindow.AddedRows;
		if (addedRows != 0)
		{
			_maxRowID += addedRows;
			if (_paramUseDiscount && _alwaysCalcDiscountAuto)
			{
				On_DiscountClick();
			}
			_mtBillGrid.Grid.RefreshData();
			CalculateDocumentSumma();
			this.RowInfoChange?.Invoke(_mtBillList[^1]);
		}
	}

	/// <summary>
	/// Same as adding with the dialog, except the dialog starts from the selected row's data.
	/// </summary>
	private void MTBillGrid_DuplicatingRowWithDialog(object sender, DocumentGridDuplicatingRowEventArgs e)
	{
		MTBillSpecificationRow sourceRow = (MTBillSpecificationRow)_mtBillGrid.Grid.GetRow(e.RowHandle);
		if (sourceRow != null)
		{
			ValidateDocFields();
			GoodsSelectPartyWindow goodsSelectPartyWindow = new GoodsSelectPartyWindow(DialogWindowMode.NewMode, this, sourceRow);
			goodsSelectPartyWindow.ShowDialog();
			int addedRows = goodsSelectPartyWindow.AddedRows;
			if (addedRows != 0)
			{
				_maxRowID += addedRows;
				if (_paramUseDiscount && _alwaysCalcDiscountAuto)
				{
					On_DiscountClick();
				}
				_mtBillGrid.Grid.RefreshData();
				CalculateDocumentSumma();
				this.RowInfoChange?.Invoke(_mtBillList[^1]);
			}
		}
	}

	private void MTBillGrid_EditingRowWithDialog(object sender, DocumentGridEditingRowEventArgs e)
	{
		MTBillSpecificationRow row = (MTBillSpecificationRow)_mtBillGrid.Grid.GetRow(e.RowHandle);
		if (row != null)
		{
			ValidateDocFields();
			// Deleted and gift rows open in view mode, while AllowEdit still decides whether a
			// confirmed dialog refreshes totals.
			e.RowEdited = EditRowWithDialog((!row.IsDeleted && !row.IsGift) ? e.AllowEdit : false, e.AllowEdit, row);
		}
	}

	/// <summary>
	/// ShowDialog returns a nullable bool, and Convert.ToBoolean turns null into false, so a dialog
	/// closed without a result counts as not edited. FEFO parties are redistributed whenever the
	/// row had parties selected, even if nothing was edited. Totals and the info panel are
	/// refreshed only for an allowed, confirmed edit.
	/// </summary>
	private bool EditRowWithDialog(bool editMode, bool allowEdit, MTBillSpecificationRow sourceRow)
	{
		GoodsSelectPartyWindow goodsSelectPartyWindow = new GoodsSelectPartyWindow(editMode ? DialogWindowMode.EditMode : DialogWindowMode.ViewMode, this, sourceRow);
		bool rowEdited = Convert.ToBoolean(goodsSelectPartyWindow.ShowDialog());
		if (_distributByFEFO && sourceRow.IsPartySelected.HasValue && sourceRow.IsPartySelected.Value && _distributByFEFO)
		{
			int rowID = sourceRow.RowID;
			((MTInvoiceBase)base.PO).MTExpDocSelectedPartiesList.RemoveAll((PartyRow x) => x.GridRow == rowID);
			DistributeQtyByExpiredDate(sourceRow.RowID, sourceRow.Storage, sourceRow.ItemCode, sourceRow.UnitCode, sourceRow.Quantity, "");
			sourceRow.IsPartySelected = true;
		}
		if (allowEdit && rowEdited)
		{
			if (_paramUseDiscount && _alwaysCalcDiscountAuto)
			{
				On_DiscountClick();
			}
			_mtBillGrid.Grid.RefreshData();
			CalculateDocumentSumma();
			this.RowInfoChange?.Invoke(sourceRow);
		}
		return rowEdited;
	}
}
