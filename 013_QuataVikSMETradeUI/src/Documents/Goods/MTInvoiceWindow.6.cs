/*
 * Recalculates a grid row of the invoice specification whenever one of its cells is edited, so
 * that the row's price, discount, sum and fee fields stay consistent with each other. The handler
 * looks up the edited row and branches on the column that changed. Each branch resets or
 * recomputes the dependent fields and removes the row's entries from
 * PO.MTExpDocSelectedPartiesList, matched by RowID, when the row stops being goods or its storage,
 * item or quantity changes. Unless it returns early, it then reruns automatic discounts if
 * enabled, refreshes the grid, recalculates document totals and marking status, and invokes
 * _rowInfoChange.
 */
using System;
using System.Windows;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.UI.Helpers;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
	/// <summary>
	/// Interaction logic for MTInvoiceWindow.xaml
	/// </summary>
	public partial class MTInvoiceWindow : MTInvoiceBaseWindow<MTInvoice>
	{
		private void MTInvoiceTableView_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			// Edits on a handle with no row behind it are ignored.
			var mtInvGridRow = ((MTInvoiceSpecificationRow)_invoiceGrid.Grid.GetRow(e.RowHandle));
			if (mtInvGridRow == null)
			{
				return;
			}

			// oldType and type hold the cell's old and new values as strings ("" for null) for
			// every column, not only the type column, so below they may be item, storage or unit
			// codes.
			var itemCode = "";
			MaterialCacheRow itemType;
			var oldType = string.Empty;
			var type = string.Empty;
			
			if (e.OldValue != null)
			{
				oldType = e.OldValue.ToString();
			}
			if (e.Value != null)
			{
				type = e.Value.ToString();
			}

			// A real type change wipes the whole row back to empty values.
			if (e.Column == _itemTypeCol)
			{
				if (oldType != type)
				{
					mtInvGridRow.Storage = "";
					mtInvGridRow.ItemCode = "";
					mtInvGridRow.ItemID = -1;
					mtInvGridRow.ItemName = "";
					mtInvGridRow.Quantity = 0;
					mtInvGridRow.Summa = 0;
					mtInvGridRow.Price = 0;
					mtInvGridRow.DiscountPrice = 0;
					mtInvGridRow.Discount = 0;
					if (_useEnvFees)
					{
						mtInvGridRow.EnvFeePercent = 0;
						mtInvGridRow.EnvFeeSumma = 0;
					}
					mtInvGridRow.UnitCode = "";
					mtInvGridRow.UnitBrief = "";
					mtInvGridRow.IsPartySelected = false;
					mtInvGridRow.RowDescription = "";


					// Only goods rows carry selected parties, so leaving the goods type drops that
					// row's selections.
					if (oldType == _goodsTypes_Goods)
					{
						PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == mtInvGridRow.RowID);
					}

					// IsPartySelected is null where party selection does not apply, and false for
					// goods rows without a selection.
					if (type != _goodsTypes_Goods)
					{
						mtInvGridRow.IsPartySelected = null;
					}
					//не убирать условие на сервис!
					if (type != _goodsTypes_Goods && type != GoodsTypesSE.Service.Value)
					{
						// Only goods and service are accepted as new types; any other value
						// reverts ItemType to oldType, but the fields cleared above stay cleared.
						mtInvGridRow.ItemType = oldType;
					}
					

					// Storage was cleared above, so a row that ends up as goods always gets the
					// window's default storage.
					if (mtInvGridRow.ItemType == _goodsTypes_Goods && string.IsNullOrWhiteSpace(mtInvGridRow.Storage))
					{
						mtInvGridRow.Storage = _storage.Code;
					}
					ChangeItemCodeColumnAdditonalView(type, mtInvGridRow.ItemCode);
					_rowInfoChange?.Invoke(mtInvGridRow);
				}
			}
			else if (e.Column == _storageCol)
			{
				// Here type is the new storage code; a code found in the cache is checked on the
				// server for the current user, and an unavailable storage is reverted to the old
				// code after a warning.
				if (!String.IsNullOrWhiteSpace(type) && TradeSettings.TradeCacheService.Storage.GetItem(type, false) != null)
				{
					var storageIsAvailable = TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(type);
					if (!storageIsAvailable)
					{
						MessageBox.Show(string.Format(TradeResources.StorageNotAvailForUser, Settings.LoginService.UserName, type), TradeResources.ProgramName, MessageBoxButton.OK,
							MessageBoxImage.Warning);
						mtInvGridRow.Storage = oldType;
					}
					else
					{
						// A successful storage change drops the row's selected parties and marks
						// it unselected.
						if (mtInvGridRow.ItemType == _goodsTypes_Goods && mtInvGridRow.IsPartySelected == true)
						{
							PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == mtInvGridRow.RowID);
							mtInvGridRow.IsPartySelected = false;
						}
					}

				}

				if (_paramUseDiscount && _alwaysCalcDiscountAuto)
				{
					On_DiscountClick();
				}
				_rowInfoChange?.Invoke(mtInvGridRow);
			}
			else if (e.Column == _itemCodeCol)
			{
				try
				{
					// Clearing the item code empties the row, including its parties and marking
					// data, but keeps Quantity.
					if (e.Value == null || string.IsNullOrWhiteSpace(e.Value.ToString()))
					{
						PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == mtInvGridRow.RowID);
						mtInvGridRow.ItemID = -1;
						mtInvGridRow.ItemCode = "";
						mtInvGridRow.ItemName = "";
						mtInvGridRow.UnitCode = "";
						mtInvGridRow.UnitBrief = "";
						mtInvGridRow.Price = 0;
						mtInvGridRow.Discount = 0;
						mtInvGridRow.DiscountPrice = 0;
						mtInvGridRow.Summa = 0;
						if (_useEnvFees)
						{
							mtInvGridRow.EnvFeePercent = 0;
							mtInvGridRow.EnvFeeSumma = 0;
						}
						mtInvGridRow.IsPartySelected = false;
						mtInvGridRow.RowDescription = "";
						mtInvGridRow.MarkingList.Clear();
						mtInvGridRow.MarkingStatus = "";
					}
					else
					{
						// oldType and type are the old and new item codes; a changed code on a
						// goods row drops its parties.
						if (oldType != type)
						{
							if (mtInvGridRow.ItemType == _goodsTypes_Goods)
							{
								PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == mtInvGridRow.RowID);
								mtInvGridRow.IsPartySelected = false;
							}
						}

						itemCode = e.Value.ToString();
						// Other rows, matched by reference, are checked for the same code,
						// ignoring case; any answer except No keeps the duplicate.
						foreach (var invoice in _invoicesList)
						{
							if (!ReferenceEquals(mtInvGridRow, invoice) && string.Equals(itemCode, invoice.ItemCode, StringComparison.OrdinalIgnoreCase))
							{
								if (MessageBox.Show(string.Format(TradeResources.MTExistInMTList, itemCode), Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question,
									    MessageBoxResult.Yes) != MessageBoxResult.No)
								{
									break;
								}
								else
								{
									// Answering No clears the row and returns at once, skipping
									// the grid refresh and totals at the end.
									mtInvGridRow.ItemCode = "";
									mtInvGridRow.ItemID = -1;
									mtInvGridRow.ItemCode = "";
									mtInvGridRow.ItemName = "";
									mtInvGridRow.Quantity = 0;
									mtInvGridRow.Summa = 0;
									mtInvGridRow.Price = 0;
									mtInvGridRow.Discount = 0;
									mtInvGridRow.DiscountPrice = 0;
									if (_useEnvFees)
									{
										mtInvGridRow.EnvFeePercent = 0;
										mtInvGridRow.EnvFeeSumma = 0;
									}
									mtInvGridRow.UnitCode = "";
									mtInvGridRow.UnitBrief = "";
									mtInvGridRow.IsPartySelected = false;
									mtInvGridRow.RowDescription = "";
									return;
								}
							}
						}

						if (!String.IsNullOrWhiteSpace(itemCode))
						{
							// If the cache returns null, reading Caption throws and the catch
							// below clears the row.
							itemType = TradeSettings.TradeCacheService.Material.GetItem(itemCode);
							mtInvGridRow.ItemName = itemType.Caption;
							mtInvGridRow.ItemCode = itemCode;
							mtInvGridRow.ItemID = itemType.Id;
							mtInvGridRow.ItemType = itemType.Type;
							mtInvGridRow.UnitBrief = itemType.UnitRow.Brief;
							mtInvGridRow.UnitCode = itemType.Unit;

							// The unit column's dropdown is rebuilt for this material's units.
							_unitCodeCol.DataView = new DropDown.MTQntUnits(itemType.MTCode);

							
							mtInvGridRow.VAT = itemType.VAT;
							// цена за единицу в текущей валюте документа

							mtInvGridRow.Price = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(_priceListType.Code, _vatType.Code,
								mtInvGridRow.ItemID, mtInvGridRow.UnitCode, _date.EditValue.Value, _currCode.Code);
							mtInvGridRow.Price = Methods.RoundPrice(mtInvGridRow.Price, _priceListTypeRoundDgr);
							

							// Manual-discount mode: with no discount price list, the header
							// discount is the default, but the item's own discount wins when it is
							// nonzero or the header is zero. Header 5, item 0 gives 5; header 5,
							// item 10 gives 10.
							if (_paramUseDiscount && !_alwaysCalcDiscountAuto)
							{
								if (String.IsNullOrWhiteSpace(DiscountPriceListType))
								{
									// учитываем скидку в документе (выставленную в шапке) - скидка по умолчанию в документе
									mtInvGridRow.Discount = _discountPercent.Value;
									if (mtInvGridRow.Discount == 0 || itemType.Discount != 0)
									{
										mtInvGridRow.Discount = itemType.Discount;
									}
									mtInvGridRow.DiscountPrice = PriceHelper.CalculateDiscountPrice(mtInvGridRow.Price,
										mtInvGridRow.Discount);
								}
								else
								{
									//скидочная цена = цена - скидка - вычисляем по прайс - листу
									CalculateGridRowDiscountPrice(ref mtInvGridRow);
									//Со - вычисляем сумму по новой цене, скидочную цену - исключаем.
									CalculateGridRowSummaAndDiscountSumma(ref mtInvGridRow,mtInvGridRow.DiscountPrice==0);
								}
							}
							else
							{
								// With discounts off, or computed automatically at the end, the
								// discount price equals the price.
								mtInvGridRow.DiscountPrice = mtInvGridRow.Price;
							}

							// Quantity is kept from the row, so a changed item keeps the entered
							// quantity.
							mtInvGridRow.Summa = PriceHelper.CalculateSum(mtInvGridRow.DiscountPrice, mtInvGridRow.Quantity);
							// Services get no environmental fee.
							if (_useEnvFees && itemType.Type != GoodsTypesSE.Service.Value)
							{
								mtInvGridRow.EnvFeePercent = itemType.EcoFeeRate;
								mtInvGridRow.EnvFeeSumma = QuataVik.SME.Trade.Common.Helpers.PriceHelper.GetEnvironmentalFeeAmount(mtInvGridRow.Summa ,mtInvGridRow.EnvFeePercent, 
													mtInvGridRow.VAT.Value, _vatType.Code, Settings.ParametersService.VAT(), Settings.ParametersService.VATIncluded());
							}

							if (!String.IsNullOrWhiteSpace(_dealTypeKey))
							{
								// The deal type key is assigned for VAT type codes 3 and 4 or for
								// items without VAT; otherwise it is cleared.
								if (_vatType.Code == "3" || _vatType.Code == "4" || !itemType.VAT)
								{
									mtInvGridRow.DealType = _dealTypeKey;
								}
								else
								{
									mtInvGridRow.DealType = String.Empty;
								}
							}


							// Goods start with no party selection; other types get null.
							mtInvGridRow.IsPartySelected = mtInvGridRow.ItemType == _goodsTypes_Goods ? false : null;
						}
						else
						{
							throw new Exception();
						}
					}
				}
				catch
				{
					// Any failure while loading the item clears the row silently; ItemCode is not
					// cleared, so the entered code stays visible.
					mtInvGridRow.ItemName = "";
					mtInvGridRow.ItemID = -1;
					mtInvGridRow.UnitCode = "";
					mtInvGridRow.UnitBrief = "";
					mtInvGridRow.Quantity = 0;
					mtInvGridRow.Price = 0;
					mtInvGridRow.Discount = 0;
					mtInvGridRow.DiscountPrice = 0;
					mtInvGridRow.Summa = 0;
					mtInvGridRow.IsPartySelected = false;
					mtInvGridRow.RowDescription = "";
					mtInvGridRow.MarkingList.Clear();
					mtInvGridRow.MarkingStatus = "";
				}
				finally
				{
					// The row info callback runs even after a failure.
					_rowInfoChange?.Invoke(mtInvGridRow);
				}
			}
			else if (e.Column == _unitCodeCol)
			{
				try
				{
					// Here oldType is the previous unit code; nothing changes unless both the new
					// unit and the item code are set.
					if (e.Value != null && !string.IsNullOrWhiteSpace(e.Value.ToString()) && !string.IsNullOrWhiteSpace(mtInvGridRow.ItemCode))
					{
						var qntUnit = TradeSettings.TradeCacheService.QntUnit.GetItem(e.Value.ToString());
						mtInvGridRow.UnitBrief = qntUnit == null ? "" : qntUnit.Brief;
						//цена за единицу в текущей валюте документа
						if (String.IsNullOrWhiteSpace(_priceListType.Code))
						{
							// With no price list type, the current price is converted from the old
							// unit to the new one.
							mtInvGridRow.Price = PriceHelper.GetPriceForUnit(oldType, e.Value.ToString(), mtInvGridRow.Price, mtInvGridRow.ItemCode);
						}
						else
						{
							var newPrice = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(_priceListType.Code, _vatType.Code,
								 mtInvGridRow.ItemID, e.Value.ToString(), _date.EditValue.Value, _currCode.Code);
							// A server price of 0 is treated as missing and falls back to the unit
							// conversion.
							if (newPrice == 0)
							{
								mtInvGridRow.Price = PriceHelper.GetPriceForUnit(oldType, e.Value.ToString(), mtInvGridRow.Price, mtInvGridRow.ItemCode);
							}
							else
							{
								mtInvGridRow.Price = newPrice;
							}
						}

						mtInvGridRow.Price = Methods.RoundPrice(mtInvGridRow.Price, _priceListTypeRoundDgr);

						// The existing discount percent is reapplied to the new price before the
						// sum is rebuilt.
						mtInvGridRow.DiscountPrice =
							PriceHelper.CalculateDiscountPrice(mtInvGridRow.Price, mtInvGridRow.Discount);
						mtInvGridRow.Summa = PriceHelper.CalculateSum(mtInvGridRow.DiscountPrice, mtInvGridRow.Quantity);

						if (_useEnvFees && mtInvGridRow.ItemType == _goodsTypes_Goods)
						{
							mtInvGridRow.EnvFeeSumma = QuataVik.SME.Trade.Common.Helpers.PriceHelper.GetEnvironmentalFeeAmount(mtInvGridRow.Summa, mtInvGridRow.EnvFeePercent,
											mtInvGridRow.VAT.Value, _vatType.Code, Settings.ParametersService.VAT(), Settings.ParametersService.VATIncluded());
						}
					}
				}
				catch (Exception ex)
				{
					// Unlike the item-code branch, errors here are passed to the error handler.
					Settings.ErrorHandler(ex, true);
				}
				finally
				{
					_rowInfoChange?.Invoke(mtInvGridRow);
				}
			}
			else if (e.Column == _quantityCol)
			{
				// A quantity change on a goods row drops its parties only when the old quantity
				// was nonzero, so entering the first quantity keeps them; Convert.ToDecimal turns
				// null into 0.
				if (mtInvGridRow.ItemType == _goodsTypes_Goods && Convert.ToDecimal(e.OldValue) != Convert.ToDecimal(e.Value) && Convert.ToDecimal(e.OldValue) != 0)
				{
					if (mtInvGridRow.IsPartySelected == true)
					{
						MessageBox.Show(TradeResources.ForRowSelectedParties, Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Information);
					}
					PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == mtInvGridRow.RowID);
					mtInvGridRow.IsPartySelected = false;
				}
				// The sum uses the new cell value rather than the row's Quantity.
				mtInvGridRow.Summa =
					PriceHelper.CalculateSum(mtInvGridRow.DiscountPrice, Convert.ToDecimal(e.Value));

				if (_useEnvFees)
				{
					mtInvGridRow.EnvFeeSumma = QuataVik.SME.Trade.Common.Helpers.PriceHelper.GetEnvironmentalFeeAmount(mtInvGridRow.Summa, mtInvGridRow.EnvFeePercent, mtInvGridRow.VAT.Value, _vatType.Code, Settings.ParametersService.VAT(), Settings.ParametersService.VATIncluded());
				}
				_rowInfoChange?.Invoke(mtInvGridRow);
			}
			else if (e.Column == _priceCol)
			{
				mtInvGridRow.Price = Convert.ToDecimal(e.Value);
				mtInvGridRow.DiscountPrice = PriceHelper.CalculateDiscountPrice(mtInvGridRow.Price,
					mtInvGridRow.Discount);
				mtInvGridRow.Summa = PriceHelper.CalculateSum(mtInvGridRow.DiscountPrice, mtInvGridRow.Quantity);

				if (!string.IsNullOrWhiteSpace(DiscountPriceListType) && mtInvGridRow.Price != 0 && mtInvGridRow.DiscountPrice == 0)
				{
					// With a discount price list and a zero discount price, the discount becomes
					// 100: price 50 gives 100*(50-0)/50 = 100.
					mtInvGridRow.Discount = ((100 * (mtInvGridRow.Price - mtInvGridRow.DiscountPrice)) / mtInvGridRow.Price).RoundAs();
				}

				// The rounding degree is empty while the sum and discount sum are computed, then
				// reloaded from the server for the price list type.
				_priceListTypeRoundDgr = "";
				CalculateGridRowSummaAndDiscountSumma(ref mtInvGridRow, String.IsNullOrWhiteSpace(DiscountPriceListType)||(mtInvGridRow.DiscountPrice == 0));

				_priceListTypeRoundDgr = TradeSettings.CreateTradeClient().CommonServices.GetPriceTypeRoungDgr(_priceListType.Code);
				mtInvGridRow.Summa =
					PriceHelper.CalculateSum(mtInvGridRow.DiscountPrice, mtInvGridRow.Quantity);

				if (_useEnvFees && mtInvGridRow.ItemType == _goodsTypes_Goods)
				{
					mtInvGridRow.EnvFeeSumma = QuataVik.SME.Trade.Common.Helpers.PriceHelper.GetEnvironmentalFeeAmount(mtInvGridRow.Summa, mtInvGridRow.EnvFeePercent, mtInvGridRow.VAT.Value, _vatType.Code, Settings.ParametersService.VAT(), Settings.ParametersService.VATIncluded());
				}
				_rowInfoChange?.Invoke(mtInvGridRow);
			}
			else if (e.Column == _discountCol)
			{
				// The grid has already stored the new percent in Discount, so only the discount
				// price and sum are rebuilt.
				mtInvGridRow.DiscountPrice =
					PriceHelper.CalculateDiscountPrice(mtInvGridRow.Price, mtInvGridRow.Discount);
				mtInvGridRow.Summa =
					PriceHelper.CalculateSum(mtInvGridRow.DiscountPrice, mtInvGridRow.Quantity);

				if (_useEnvFees && mtInvGridRow.ItemType == _goodsTypes_Goods)
				{
					mtInvGridRow.EnvFeeSumma = QuataVik.SME.Trade.Common.Helpers.PriceHelper.GetEnvironmentalFeeAmount(mtInvGridRow.Summa, mtInvGridRow.EnvFeePercent, mtInvGridRow.VAT.Value, _vatType.Code, Settings.ParametersService.VAT(), Settings.ParametersService.VATIncluded());
				}
				_rowInfoChange?.Invoke(mtInvGridRow);
			}
			else if (e.Column == _discountPriceCol)
			{
				mtInvGridRow.DiscountPrice = Convert.ToDecimal(e.Value);
				mtInvGridRow.Summa =
					PriceHelper.CalculateSum(mtInvGridRow.DiscountPrice, mtInvGridRow.Quantity);
				if (mtInvGridRow.Price != 0)
				{
					// The percent is derived back from the entered discount price: price 200 and
					// discount price 150 give 100*50/200 = 25.
					mtInvGridRow.Discount =
					((100*(mtInvGridRow.Price - mtInvGridRow.DiscountPrice))/mtInvGridRow.Price).RoundAs();

					// A derived percent of 1000 or more in either direction, e.g. price 1 and
					// discount price 20 giving -1900, resets the row to no discount.
					if (mtInvGridRow.Discount/1000 >= 1 || mtInvGridRow.Discount / 1000 <= -1)
					{
						mtInvGridRow.Discount = 0;
						mtInvGridRow.DiscountPrice = mtInvGridRow.Price;
						mtInvGridRow.DiscountSumma = 0;
						mtInvGridRow.Summa = mtInvGridRow.Price * mtInvGridRow.Quantity;
					}
				}

				if (_useEnvFees && mtInvGridRow.ItemType == _goodsTypes_Goods)
				{
					mtInvGridRow.EnvFeeSumma = QuataVik.SME.Trade.Common.Helpers.PriceHelper.GetEnvironmentalFeeAmount(mtInvGridRow.Summa, mtInvGridRow.EnvFeePercent, mtInvGridRow.VAT.Value, _vatType.Code, Settings.ParametersService.VAT(), Settings.ParametersService.VATIncluded());
				}
				_rowInfoChange?.Invoke(mtInvGridRow);
			}
			else if (e.Column == _summaCol)
			{
				mtInvGridRow.Summa = Convert.ToDecimal(e.Value);

				// The discount price is derived from the sum: sum 100 over quantity 3 gives 33.33;
				// with a quantity of 0 or less, prices stay as they were.
				if (mtInvGridRow.Quantity > 0)
				{
					mtInvGridRow.DiscountPrice = (mtInvGridRow.Summa / mtInvGridRow.Quantity).RoundAs(2);
					if (!_paramUseDiscount)
					{
						// Without discounts the price follows as well, so the derived discount
						// below becomes 0.
						mtInvGridRow.Price = (mtInvGridRow.Summa / mtInvGridRow.Quantity).RoundAs(2);
					}
				}

				if (mtInvGridRow.Price != 0)
				{
					mtInvGridRow.Discount =
						((100 * (mtInvGridRow.Price - mtInvGridRow.DiscountPrice)) / mtInvGridRow.Price).RoundAs();
				}
				// The callback runs here before the fee is recomputed, and again at the end.
				_rowInfoChange?.Invoke(mtInvGridRow);
				if (_useEnvFees && mtInvGridRow.ItemType == _goodsTypes_Goods)
				{
					mtInvGridRow.EnvFeeSumma = QuataVik.SME.Trade.Common.Helpers.PriceHelper.GetEnvironmentalFeeAmount(mtInvGridRow.Summa, mtInvGridRow.EnvFeePercent, mtInvGridRow.VAT.Value, _vatType.Code, Settings.ParametersService.VAT(), Settings.ParametersService.VATIncluded());
				}
			}
			else if (e.Column == _envFeePercentCol)
			{
				mtInvGridRow.EnvFeeSumma = QuataVik.SME.Trade.Common.Helpers.PriceHelper.GetEnvironmentalFeeAmount(mtInvGridRow.Summa, Convert.ToDecimal(e.Value), mtInvGridRow.VAT.Value, _vatType.Code,Settings.ParametersService.VAT(), Settings.ParametersService.VATIncluded());
			}
			else if (e.Column == _envFeeSummaCol)
			{
				// The fee percent is derived backwards as fee*100/(base - fee); sum 110 with fee
				// 10 and no VAT deduction gives 10*100/100 = 10.
				if (mtInvGridRow.Summa == 0 || Convert.ToDecimal(e.Value) == 0)
				{
					mtInvGridRow.EnvFeePercent = 0;
				}
				else
				{
					decimal summa = mtInvGridRow.Summa;

					// For VAT type code "2" on a VAT row, the VAT part is taken out of the base
					// first.
					if (_vatType.Code.Trim() == "2" && mtInvGridRow.VAT.Value)
					{
						summa = summa - PriceHelper.CalcVATAmountByType(mtInvGridRow.Summa, _vatType.Code, mtInvGridRow.VAT.Value);
					}
					
					
					summa -= Convert.ToDecimal(e.Value);
					// A zero base would divide by zero, so the percent becomes 0.
					if (summa == 0)
					{
						mtInvGridRow.EnvFeePercent = 0;
					}
					else
					{
						mtInvGridRow.EnvFeePercent = (Convert.ToDecimal(e.Value)*100.0m/ summa).RoundAs();
					}
				}
			}
			else if (e.Column == _vatCol)
			{
				if (_useEnvFees && mtInvGridRow.ItemType == _goodsTypes_Goods)
				{
					// The new cell value is cast to bool, so the fee uses the flag just entered.
					mtInvGridRow.EnvFeeSumma = QuataVik.SME.Trade.Common.Helpers.PriceHelper.GetEnvironmentalFeeAmount(mtInvGridRow.Summa, mtInvGridRow.EnvFeePercent, (bool)e.Value, _vatType.Code, Settings.ParametersService.VAT(), Settings.ParametersService.VATIncluded());
				}
				// A row that now carries VAT loses its deal type.
				if ((bool)e.Value)
				{
					mtInvGridRow.DealType = String.Empty;
				}
			}

			// Tail shared by all branches: automatic discount, grid refresh, document totals,
			// marking status and the row callback.
			if (_paramUseDiscount && _alwaysCalcDiscountAuto)
			{
				On_DiscountClick();
			}

			_invoiceGrid.Grid.RefreshData();
			CalcSummAndSummVAT();
			ChangeMarkingStatus(mtInvGridRow);
			_rowInfoChange?.Invoke(mtInvGridRow);
		}
	}
}
