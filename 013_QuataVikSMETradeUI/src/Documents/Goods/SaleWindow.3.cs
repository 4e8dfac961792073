/*
 * Handles the point-of-sale window's goods rows: it adds items picked from favourites, from a
 * product list or by scanned code, and it deletes rows, then recalculates discounts and totals.
 * Picker handlers resolve a material code through the material cache and pass it to AddItemToList.
 * AddItemToList chooses, by the scanner-mode parameter, between always appending a row and merging
 * into an existing one, then reprices and refreshes the grid and status bar. The add paths share
 * _qty_Weight, _maxRowID and _materialsRowsList, and they clear CodeTextEdit and _realText after
 * an add.
 */
using DevExpress.Xpf.Grid;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DataView;
using QuataVik.SME.Trade.UI.Documents.Base;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.DropDownDataProvider;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.SmartEnums;
using MTFavorites = QuataVik.SME.Trade.UI.DropDown.MTFavorites;
using CommonResources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;
using QuataVik.SME.Trade.Common.Parameters;
using System.Windows;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
namespace QuataVik.SME.Trade.UI.Documents.Goods;
public partial class SaleWindow : BasePOSSaleWindow, IScanable, IMagneticCardReadable
{
	private void DeleteRowAndRefreshDocumentFields(SaleRow saleRow)
	{
		// The row's used bonus is taken off the bonus-payment total before anything else, because
		// the non-full-delete branch zeroes UsedBonus and a later subtraction would remove
		// nothing.
		TotalInfo.TB_FromBonus.Text = (Convert.ToDecimal(TotalInfo.TB_FromBonus.Text) - saleRow.UsedBonus).CurrencyFormat();
		if (TradeSettings.ParametersService.AllowPOSFullDeleteRow())
		{
			_materialsRowsList.Remove(saleRow);
		}
		else
		{
			// IsDeleted is toggled, not set, so a second call restores a soft-deleted row. Its
			// bonuses and marking codes are not restored, because they are cleared here.
			saleRow.IsDeleted = !saleRow.IsDeleted;
			saleRow.AccumulatedBonus = 0;
			saleRow.UsedBonus = 0;
			saleRow.MarkingList.Clear();
		}
		// Document-wide discounts are recalculated only for sale documents while online; the
		// discount extension takes priority over automatic calculation.
		if (_docIsSale && TradeSettings.ParametersService.DiscountUse())
		{
			if (TradeSettings.ParametersService.DiscountExtensionUse() && !Settings.IsOffline)
			{
				CalculateDiscountUsingExtension();
			}
			else if (TradeSettings.ParametersService.AlwaysCalcDiscountAuto() && !Settings.IsOffline)
			{
				AutoCalculateDiscount();
			}
		}
		GridControl.RefreshData();
		UpdateChangeOrPaySum();
		// Once the list is empty, listeners get null so they can clear any per-row information
		// they show.
		if (_materialsRowsList.Count == 0)
		{
			RowInfoChangedEvent?.Invoke(null);
		}
		CalculateDocumentSumma();
		SetStatusBar_Quantity();
	}

	private void OnFavoriteMaterialsButtonClick()
	{
		// A return created from a base document may not gain new rows; a free return (empty base
		// ISN) may.
		if (!_docIsSale && _baseDocISN != Guid.Empty)
		{
			throw new ASException(TradeResources.NotAllowAddRowForReturn);
		}
		// Each pick from favourites adds one unit, whatever quantity was pending before.
		_qty_Weight = 1;
		// Offline mode checks the local favourites cache for entries; online mode asks the server
		// whether the user has any favourites. With none, an instruction message is shown instead
		// of the browser.
		if (Settings.IsOffline)
		{
			if (TradeSettings.TradeCacheService.MTFavorite.GetList().Count == 0)
			{
				MessageBox.Show(TradeResources.MTFavoriteInstruction, CommonResources.RibbonPageFavorites, MessageBoxButton.OK, MessageBoxImage.Information);
				return;
			}
			// The browser is given AddFromFavorites as its callback, so each item chosen there
			// goes through the same add path as other pickers. The date for prices comes from the
			// status bar clock text.
			new MTFavoritesBrowser(new CachedMTFavorites(Settings.LoginService.UserId, false, false, _priceListType, Convert.ToDateTime(StatusBar.TB_Time.Text).ToDateOnly(), _vatType, _currCode), AddFromFavorites, _priceListType, Convert.ToDateTime(StatusBar.TB_Time.Text).ToDateOnly(), false, true, TouchMode != POSScreenModesSE.Keyboard.Value, true)
			{
				Owner = this,
				WindowStartupLocation = WindowStartupLocation.CenterOwner
			}.Show(false);
		}
		else
		{
			if (!TradeSettings.CreateTradeClient().CommonServices.FavoriteMTsExists(Settings.LoginService.UserId))
			{
				MessageBox.Show(TradeResources.MTFavoriteInstruction, CommonResources.RibbonPageFavorites, MessageBoxButton.OK, MessageBoxImage.Information);
				return;
			}
			new MTFavoritesBrowser(new MTFavorites(Settings.LoginService.UserId, false, false, _priceListType, Convert.ToDateTime(StatusBar.TB_Time.Text).ToDateOnly(), _vatType, _currCode), AddFromFavorites, _priceListType, Convert.ToDateTime(StatusBar.TB_Time.Text).ToDateOnly(), false, true, TouchMode != POSScreenModesSE.Keyboard.Value, true)
			{
				Owner = this,
				WindowStartupLocation = WindowStartupLocation.CenterOwner
			}.Show(false);
		}
		RowChanged();
	}

	private void AddFromFavorites(string materialCode, string materialUnitCode)
	{
		// The code is looked up in the material cache in both modes; an item missing from the
		// cache raises an error after focus returns to the grid.
		MaterialCacheRow materialCacheRow = TradeSettings.TradeCacheService.Material.GetItem(materialCode, false);
		if (materialCacheRow == null)
		{
			GridControl.Focus();
			throw new ASException(string.Format(TradeResources.MaterialNotExist, materialCode));
		}
		_qty_Weight = 1;
		// barCode: false tells the add path that materialCode is an item code, and the unit chosen
		// in favourites is passed through as the quantity unit.
		SaleRow? saleRow = AddItemToList(materialCacheRow, materialCode, barCode: false, 0m, materialUnitCode);
		if (saleRow != null && _useMarking)
		{
			// IsGoodMarkable returns whether marking input should be asked for now, and sets
			// through its out value whether the row is markable at all. Only the first, together
			// with the window setting, opens the row editor on the quantity field.
			bool num = MarkingHelpers.IsGoodMarkable(saleRow.ItemCode, _useMarking, saleRow.MarkingList.Count != 0, Convert.ToDateTime(StatusBar.TB_Time.Text).ToDateOnly(), out var isRowMarkable);
			saleRow.IsRowMarkable = isRowMarkable;
			if (_immediatlyOpenMarkingWindow && num)
			{
				EditRow(saleRow, SaleWindowHelper.CurrentFocusedField.Quantity);
			}
		}
	}

	private void OnOpenProductsListButtonClick()
	{
		if (!_docIsSale && _baseDocISN != Guid.Empty)
		{
			throw new ASException(TradeResources.NotAllowAddRowForReturn);
		}
		_qty_Weight = 1;
		// The typed text becomes the list filter, and the input box is cleared before the dialog
		// opens so the text is not reused as a code afterwards.
		string filter = CodeTextEdit.Text.Trim();
		string value = "";
		CodeTextEdit.Text = "";
		_realText = "";
		// Offline mode browses cached goods; online mode uses a goods-availability filter for the
		// default storage, price list and retail flag. Each mode shows a touch grid or a keyboard
		// modal browser, depending on the screen mode.
		if (Settings.IsOffline)
		{
			OfflineGoodsFilter offlineGoodsFilter = new OfflineGoodsFilter(_priceListType, filter);
			if (TouchMode != POSScreenModesSE.Keyboard.Value)
			{
				TouchGridControlWithExtraButtons<OfflineGoodsFilterDataProvider.DataRow> touchGridControlWithExtraButtons = new TouchGridControlWithExtraButtons<OfflineGoodsFilterDataProvider.DataRow>(this, offlineGoodsFilter, "MaterialSelectTouchDialog")
				{
					AllowFindAndFilterByBarCode = true
				};
				// A cancelled touch dialog leaves value empty, so nothing is added below.
				if (touchGridControlWithExtraButtons.ShowDialog().Value && touchGridControlWithExtraButtons.SelectedRow != null)
				{
					value = touchGridControlWithExtraButtons.SelectedRow.MTCode;
					RowChanged();
				}
			}
			else
			{
				ModalBrowser modalBrowser = new ModalBrowser(offlineGoodsFilter)
				{
					Owner = base.Owner,
					WindowStartupLocation = WindowStartupLocation.CenterOwner
				};
				if (modalBrowser.Show(false))
				{
					value = offlineGoodsFilter.ValueMember(modalBrowser.SelectedRowIndex);
					RowChanged();
				}
				else
				{
					CodeTextEdit.Focus();
					RowChanged();
				}
			}
		}
		else
		{
			GoodsAvailabilityFilterForInvoices goodsAvailabilityFilterForInvoices = new GoodsAvailabilityFilterForInvoices(StatusBar.TB_Time.Text.ToDateOnly(), _defaultStorage, _priceListType, _isRetail, filter, "", true, false, TradeSettings.ParametersService.AllowPOSShowAvailability());
			if (TouchMode != POSScreenModesSE.Keyboard.Value)
			{
				TouchGridControlWithExtraButtons<QuataVik.SME.Trade.Client.Data.DropDowns.GoodsAvailabilityFilterForInvoices.DataRow> touchGridControlWithExtraButtons2 = new TouchGridControlWithExtraButtons<QuataVik.SME.Trade.Client.Data.DropDowns.GoodsAvailabilityFilterForInvoices.DataRow>(this, goodsAvailabilityFilterForInvoices, "MaterialSelectTouchDialog")
				{
					AllowFindAndFilterByBarCode = true
				};
				if (touchGridControlWithExtraButtons2.ShowDialog().Value && touchGridControlWithExtraButtons2.SelectedRow != null)
				{
					value = touchGridControlWithExtraButtons2.SelectedRow.MTCode;
					RowChanged();
				}
			}
			else
			{
				ModalBrowser modalBrowser2 = new ModalBrowser(goodsAvailabilityFilterForInvoices)
				{
					Owner = base.Owner,
					WindowStartupLocation = WindowStartupLocation.CenterOwner
				};
				if (modalBrowser2.Show(false))
				{
					value = goodsAvailabilityFilterForInvoices.ValueMember(modalBrowser2.SelectedRowIndex);
					RowChanged();
				}
				else
				{
					CodeTextEdit.Focus();
					RowChanged();
				}
			}
		}
		// value stays empty when no dialog produced a selection, and then no row is added.
		if (!string.IsNullOrWhiteSpace(value))
		{
			MaterialCacheRow materialCacheRow = TradeSettings.TradeCacheService.Material.GetItem(value, false);
			if (materialCacheRow == null)
			{
				CodeTextEdit.Focus();
				throw new ASException(string.Format(TradeResources.MaterialNotExist, value));
			}
			// Here no quantity unit is passed, so the add path falls back to the material's base
			// unit.
			SaleRow? saleRow = AddItemToList(materialCacheRow, value, barCode: false, 0m);
			if (saleRow != null && _useMarking)
			{
				bool num = MarkingHelpers.IsGoodMarkable(saleRow.ItemCode, _useMarking, saleRow.MarkingList.Count != 0, Convert.ToDateTime(StatusBar.TB_Time.Text).ToDateOnly(), out var isRowMarkable);
				saleRow.IsRowMarkable = isRowMarkable;
				if (_immediatlyOpenMarkingWindow && num)
				{
					EditRow(saleRow, SaleWindowHelper.CurrentFocusedField.Quantity);
				}
			}
		}
	}

	/// <summary>
	/// Добавление элемента в спиок товаров документа (обработчик нажатия на кнопку сканера)
	/// </summary>
	/// <param name="identificValue"> Баркод или код товара</param>
	/// <param name="barCode"> Поступил баркод - true, если код товара - false</param>
	private SaleRow? AddItemToList(MaterialCacheRow materialCacheRow, string identificValue, bool barCode = true, decimal retailPrice = 0, string qntUnit = "", bool tryCallDiscountExtension = true)
	{
		SaleRow? saleRow = null;
		int num;
		var rowCount = _materialsRowsList.Count;
		// Scanner mode "3" always appends a new row. Any other mode merges into a matching row,
		// and mode "2" merges only into the focused row.
		if (TradeSettings.ParametersService.ScannerMode() == "3")
		{
			num = AddNewRowInner(materialCacheRow, identificValue, ref saleRow, barCode, retailPrice, qntUnit);
		}
		else
		{
			num = AddNewRowOrMergeInner(materialCacheRow, identificValue, ref saleRow, barCode, retailPrice, TradeSettings.ParametersService.ScannerMode() == "2", qntUnit);
		}
		// -1 means the user cancelled a price choice or no focused row was available; the input
		// and totals are left untouched.
		if (num == -1)
		{
			return null;
		}
		GridControl.CurrentItem = saleRow;
		if (TradeSettings.ParametersService.DiscountUse())
		{
			// For online sales, the extension can be skipped by the caller through
			// tryCallDiscountExtension, and then no discount step runs for this add.
			if (_docIsSale && TradeSettings.ParametersService.DiscountExtensionUse() && !Settings.IsOffline)
			{
				if (tryCallDiscountExtension)
				{
					CalculateDiscountUsingExtension();
				}
			}
			else if (_docIsSale && TradeSettings.ParametersService.AlwaysCalcDiscountAuto() && !Settings.IsOffline)
			{
				AutoCalculateDiscount();
			}
			else if (string.IsNullOrWhiteSpace(_priceListType) || (rowCount != _materialsRowsList.Count && (!_isRetail || saleRow.ItemType == GoodsTypesSE.Service.Value)))
			{
				CalculateSaleRowDiscountPrice(ref saleRow);
				// The second argument is true for non-sale documents and for rows whose discount
				// price is zero.
				CalculateSaleRowSummaAndDiscountSumma(saleRow, !_docIsSale || saleRow.DiscountPrice == 0m);
			}
			else
			{
				CalculateSaleRowSummaAndDiscountSumma(saleRow);
			}
		}
		else
		{
			CalculateSaleRowSumma(saleRow);
		}
		GridControl.RefreshData();
		// num is the grid row handle returned by the inner add methods, so only the affected row
		// is refreshed explicitly.
		GridControl.RefreshRow(num);
		CalculateDocumentSumma();
		SetStatusBar_Quantity();
		CodeTextEdit.Text = "";
		_realText = "";
		CodeTextEdit.Focus();
		RowInfoChangedEvent?.Invoke(saleRow);

		return saleRow;
	}

	/// <summary>
	/// Добавление новой позиции в документ в конец списка
	/// </summary>
	private int AddNewRowInner(MaterialCacheRow materialCacheRow, string identificValue, ref SaleRow? saleRow, bool isBarCode = true, decimal retailPrice = 0, string qntUnit = "")
	{
		decimal price = 0;
		var unit = "";
		string? barCode = null;
		// For a barcode, the cache lookup supplies the unit through its out parameter, and the
		// barcode is kept on the row only when the cache knows it.
		if (isBarCode)
		{
			if (TradeSettings.TradeCacheService.Material.GetItemByBarCode(identificValue, out unit) != null)
			{
				barCode = identificValue;
			}
		}
		else
		{
			// For an item code, the given unit wins over the material's base unit, and the row's
			// barcode is whatever the cache holds for that item and unit.
			unit = string.IsNullOrWhiteSpace(qntUnit) ? materialCacheRow.Unit : qntUnit;
			barCode = TradeSettings.TradeCacheService.Material.GetBarCode(materialCacheRow.Id, unit)?.BarCode;
		}

		// Non-retail documents and services are priced from the price list and VAT type. When that
		// price is zero and the base and alternative units differ, a price recalculated for the
		// chosen unit is tried.
		if (!_isRetail || materialCacheRow.Type == GoodsTypesSE.Service.Value)
		{
			if (Settings.IsOffline)
			{
				price = PriceHelper.GetPriceForGivenPriceListAndVATTypeFromCache(_priceListType, _vatType,
					materialCacheRow.MTCode, unit);
				if (price == 0 && materialCacheRow.Unit != materialCacheRow.AltUnit)
				{
					price = PriceHelper.GetPriceCalcForUnitByPriceListFromCache(_priceListType,
						_vatType, materialCacheRow.MTCode, unit, StatusBar.TB_Time.Text.ToDateOnly(), _currCode);
				}
			}
			else
			{
				price = PriceHelper.GetPriceForGivenPriceListAndVATType(_priceListType, _vatType,
					materialCacheRow.Id, unit, StatusBar.TB_Time.Text.ToDateOnly(), _currCode);
				if (price == 0 && materialCacheRow.Unit != materialCacheRow.AltUnit)
				{
					price = PriceHelper.GetPriceCalcForUnitByPriceList(_priceListType, _vatType,
						materialCacheRow.MTCode, unit, StatusBar.TB_Time.Text.ToDateOnly(), _currCode);
				}
			}
			// The result is rounded to the price list type's rounding degree.
			price = Methods.RoundPrice(price, _priceListTypeRoundDgr, true);
		}
		else
		{
			// Retail goods need a quantity-unit record; without one the price stays 0.
			var qntUnit2 = TradeSettings.TradeCacheService.Material.GetQntUnit(materialCacheRow.Id, unit, false);
			if (qntUnit2 != null)
			{
				if (Settings.IsOffline)
				{
					// Продажа товара по цене, полученной с весов, нужно взять эту цену
					price = retailPrice;
				}
				else if (retailPrice == 0)
				{
					// Online with no price supplied, retail prices are read per storage and date
					// for the unit's coefficient. One result is used directly, several make the
					// user choose, and none leaves the price at 0.
					MTRetailQtyAndPrice paramDropDown = new(materialCacheRow.MTCode, qntUnit2.Coef, _defaultStorage, StatusBar.TB_Time.Text.ToDateOnly());
					paramDropDown.LoadData();
					if (paramDropDown.Data.Count == 1)
					{
						price = Convert.ToDecimal(paramDropDown.CommentMember(0));
					}
					else
					{
						if (paramDropDown.Data.Count > 1)
						{
							ModalBrowser modalBrowser = new(paramDropDown)
							{
								Owner = this,
								WindowStartupLocation = WindowStartupLocation.CenterOwner
							};
							if (modalBrowser.Show(false))
							{
								price = Convert.ToDecimal(paramDropDown.CommentMember(modalBrowser.SelectedRowIndex));
								RowChanged();
							}
							else
							{
								CodeTextEdit.Text = "";
								_realText = "";
								CodeTextEdit.Focus();
								RowChanged();
								// Cancelling the price choice abandons the add, and the caller
								// treats -1 as no row.
								return -1;
							}
						}
					}
				}
				else
				{
					// Продажа товара по цене, полученной с весов, нужно взять эту цену
					price = retailPrice;
				}
			}
		}

		saleRow = new SaleRow();
		// A zero pending quantity is treated as one unit.
		if (_qty_Weight == 0)
		{
			_qty_Weight = 1;
		}

		FillSaleWindowSaleRow(saleRow, materialCacheRow, unit, price, _qty_Weight);
		if (barCode != null)
		{
			saleRow.BarCode = barCode;
		}

		// RowID takes the running _maxRowID, which then advances, so each new row gets a RowID
		// unused by earlier rows. Focused-row merging matches rows by this value.
		saleRow.RowID = _maxRowID;
		_materialsRowsList.Add(saleRow);
		_maxRowID += 1;


		// The handle is taken for the last list index because the row was just appended.
		return GridControl.GetRowHandleByListIndex(_materialsRowsList.Count - 1);
	}

	/// <summary>
	/// Добавление новой позиции/соединение с уже имеющейся позицией (в зависимости от параметра SCANNER_MODE)
	/// </summary>
	/// <param name="forFocusedRow"> Соединить с текущей строкой? если нет, то ищем строку</param>
	private int AddNewRowOrMergeInner(MaterialCacheRow materialCacheRow, string identificValue, ref SaleRow? saleRow,
		bool barCode = true, decimal retailPrice = 0, bool forFocusedRow = false, string qntUnit = "")
	{
		decimal price = 0;
		MaterialCacheRow.BarCodeRow barCodeRow;
		int rowHandle = -1;

		SaleRow focusedRow = null;
		// With forFocusedRow and a non-zero row count, only the focused grid row is a merge
		// candidate; if none is focused, the add is abandoned.
		if (forFocusedRow && CalcMTBillListRowCount(true) != 0)
		{
			focusedRow = (SaleRow)GridControl.CurrentItem;
			if (focusedRow == null)
			{
				return -1;
			}
		}


		for (int i = 0; i <= _materialsRowsList.Count - 1; i++)
		{
			if (!forFocusedRow || focusedRow.RowID == _materialsRowsList[i].RowID)
			{
				// Deleted and gift rows are never merged into by this match.
				if (!(_materialsRowsList[i].IsDeleted || _materialsRowsList[i].IsGift))
				{
					// A barcode matches on the row's barcode. An item code matches on item code,
					// and also on unit when a unit was given; the given unit is trimmed before
					// comparison.
					if (barCode && _materialsRowsList[i].BarCode == identificValue ||
						!barCode && _materialsRowsList[i].ItemCode == identificValue && (string.IsNullOrWhiteSpace(qntUnit) || _materialsRowsList[i].UnitCode == qntUnit.Trim()))
					{
						// Non-retail items and services merge without a price check, by adding the
						// pending quantity.
						if (!_isRetail || materialCacheRow.Type == GoodsTypesSE.Service.Value)
						{
							_materialsRowsList[i].Quantity += _qty_Weight;
							saleRow = _materialsRowsList[i];
							rowHandle = GridControl.GetRowHandleByListIndex(i);
							break;
						}

						// Retail goods are checked in the material's base unit; without a
						// quantity-unit record the loop stops and a new row is appended below.
						var qntUnit2 = TradeSettings.TradeCacheService.Material.GetQntUnit(materialCacheRow.Id, materialCacheRow.Unit, false);
						if (qntUnit2 == null)
						{
							break;
						}
						if (retailPrice == 0)
						{
							MTRetailQtyAndPrice paramDropDown = new(materialCacheRow.MTCode, qntUnit2.Coef, _defaultStorage, StatusBar.TB_Time.Text.ToDateOnly());
							paramDropDown.LoadData();
							if (paramDropDown.Data.Count == 1)
							{
								price = Convert.ToDecimal(paramDropDown.CommentMember(0));
							}
							else
							{
								if (paramDropDown.Data.Count > 1)
								{
									ModalBrowser modalBrowser = new(paramDropDown)
									{
										Owner = this,
										WindowStartupLocation = WindowStartupLocation.CenterOwner
									};
									if (modalBrowser.Show(false))
									{
										price = Convert.ToDecimal(paramDropDown.CommentMember(modalBrowser.SelectedRowIndex));
										RowChanged();
									}
									else
									{
										CodeTextEdit.Text = "";
										_realText = "";
										CodeTextEdit.Focus();
										RowChanged();
										return -1;
									}
								}
							}
						}
						else
						{
							price = retailPrice;
						}
						// A retail item merges into the matched row only if the resolved price
						// equals that row's price.
						if (price == _materialsRowsList[i].Price)
						{
							// такой товар есть в списке -> увеличить его количество и выйти из цикла
							_materialsRowsList[i].Quantity += _qty_Weight;
							saleRow = _materialsRowsList[i];
							rowHandle = GridControl.GetRowHandleByListIndex(i);
							break;
						}
						// Otherwise, any row with the same item, base unit and price takes the
						// quantity. For example, a second scan at price 12.50 merges into an
						// existing 12.50 row even if the first match was at 10.00.
						for (int j = 0; j <= _materialsRowsList.Count - 1; j++)
						{
							if (_materialsRowsList[j].ItemID == materialCacheRow.Id &&
								_materialsRowsList[j].UnitCode == materialCacheRow.Unit && _materialsRowsList[j].Price == price)
							{
								// такой товар есть в списке -> увеличить его количество и выйти из цикла
								_materialsRowsList[j].Quantity += _qty_Weight;
								saleRow = _materialsRowsList[j];
								rowHandle = GridControl.GetRowHandleByListIndex(j);
								break;
							}
						}

						if (saleRow != null)
						{
							break;
						}

						// With no row at that price, a new base-unit row is appended with the same
						// RowID numbering as AddNewRowInner.
						saleRow = new SaleRow();
						FillSaleWindowSaleRow(saleRow, materialCacheRow, materialCacheRow.Unit, price, _qty_Weight);
						barCodeRow = TradeSettings.TradeCacheService.Material.GetBarCode(materialCacheRow.Id, materialCacheRow.Unit);
						if (barCodeRow != null)
						{
							saleRow.BarCode = barCodeRow.BarCode;
						}

						saleRow.RowID = _maxRowID;
						_materialsRowsList.Add(saleRow);
						_maxRowID += 1;


						rowHandle = GridControl.GetRowHandleByListIndex(_materialsRowsList.Count - 1);
						break;
					}
				}
			}
		}

		// No match, or a result that is deleted or a gift, falls back to appending a fresh row.
		if (saleRow == null || saleRow.IsDeleted || saleRow.IsGift)
		{
			rowHandle = AddNewRowInner(materialCacheRow, identificValue, ref saleRow, barCode, retailPrice, qntUnit);
		}

		return rowHandle;
	}
}
