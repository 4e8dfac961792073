/*
 * Maintains the line items of a customer-return document: it adds rows from a filtered-search
 * dialog or from a scanned or typed barcode, reprices rows from a price list, fills cost prices
 * from the last purchase, and recalculates prices and totals when the VAT type changes. All of
 * this works on the shared list _mtRetFromCustList, shown in _mtRetFromCustGrid, together with
 * header fields such as _storage, _vatType, _priceListType, _currCode, _date and _dealTypeKey. New
 * rows take their RowID from _maxRowID, which is then incremented. After rows are added or
 * changed, the grid is refreshed and the totals are recomputed through CalcSummAndSummVAT. Card
 * codes from the scanner, the barcode box or the magnetic reader are routed to partner and
 * employee lookup instead of adding an item.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using System;
using System.Windows;
using System.Windows.Input;
using static QuataVik.SME.Trade.UI.Documents.MTReturnFromCustomerWindow;

namespace QuataVik.SME.Trade.UI.Documents;

/// <summary>
/// Հետ է վերադարձված առաջարկի փաստաթղթի պատուհան
/// </summary>
public partial class MTReturnFromCustomerWindow : TradeDocumentWindow<MTReturnFromCustomer>
{
	/// <summary>
	/// Moves every row from the old VAT type code to the new one by adding or removing VAT in
	/// Price, then recomputes Summa, and writes the accumulated VAT and total into _vatSumma and
	/// _totalSumma. Each row's VAT is read through .Value, so every row must carry a VAT value.
	/// When the list is empty, nothing is written and only CalculatePartSumma runs.
	/// </summary>
	private void VATTypeValidate(string vatTypeOldValue, string vatTypeNewValue)
	{
		decimal vatSumma = 0.0m;
		decimal totalSumma = 0.0m;
		if (_mtRetFromCustList.Count > 0)
		{
			switch (vatTypeNewValue)
			{
				// Under new code "1", total is Summa plus separate VAT. Coming from "3"/"4",
				// prices stay as they are and only the VAT is computed. From any other code, the
				// old-type VAT is first taken out of Price. For example, if the helper returns 20
				// on a price of 120, the price becomes 100.
				case "1":
					{
						if (vatTypeOldValue == "3" || vatTypeOldValue == "4")
						{
							foreach (MTRetFromCustSpecificationRow row in _mtRetFromCustList)
							{
								vatSumma += PriceHelper.CalcVATAmountByType(row.Summa, "1", row.VAT.Value);
								totalSumma += row.Summa;
							}
						}
						else
						{
							foreach (MTRetFromCustSpecificationRow row in _mtRetFromCustList)
							{
								row.Price -= PriceHelper.CalcVATAmountByType(row.Price, vatTypeOldValue, row.VAT.Value);
								row.Summa = PriceHelper.CalculateSum(row.Price, row.Quantity);
								vatSumma += PriceHelper.CalcVATAmountByType(row.Summa, "1", row.VAT.Value);
								totalSumma += row.Summa;
							}
						}
						_vatSumma.EditValue = vatSumma;
						_totalSumma.EditValue = totalSumma + vatSumma;
						break;
					}
				// Under new code "2", type-"1" VAT is added into Price. _totalSumma therefore gets
				// the summed Summa alone, with the VAT already inside it.
				case "2":
					{
						if (vatTypeOldValue == "3" || vatTypeOldValue == "4")
						{
							foreach (MTRetFromCustSpecificationRow row in _mtRetFromCustList)
							{
								vatSumma += PriceHelper.CalcVATAmountByType(row.Summa, "1", row.VAT.Value);
								row.Price += PriceHelper.CalcVATAmountByType(row.Price, "1", row.VAT.Value);
								row.Summa = PriceHelper.CalculateSum(row.Price, row.Quantity);
								totalSumma += row.Summa;
							}
						}
						else if (vatTypeOldValue == "1")
						{
							foreach (MTRetFromCustSpecificationRow row in _mtRetFromCustList)
							{
								vatSumma += PriceHelper.CalcVATAmountByType(row.Summa, "1", row.VAT.Value);
								row.Price += PriceHelper.CalcVATAmountByType(row.Price, "1", row.VAT.Value);
								row.Summa = PriceHelper.CalculateSum(row.Price, row.Quantity);
								totalSumma += row.Summa;
							}
						}
						else if (vatTypeOldValue == "5")
						{
							foreach (MTRetFromCustSpecificationRow row in _mtRetFromCustList)
							{
								vatSumma -= PriceHelper.CalcVATAmountByType(row.Summa, "5", row.VAT.Value);
								row.Price -= PriceHelper.CalcVATAmountByType(row.Price, "5", row.VAT.Value);
								row.Summa = PriceHelper.CalculateSum(row.Price, row.Quantity);
								vatSumma += PriceHelper.CalcVATAmountByType(row.Summa, "1", row.VAT.Value);
								row.Price += PriceHelper.CalcVATAmountByType(row.Price, "1", row.VAT.Value);
								row.Summa = PriceHelper.CalculateSum(row.Price, row.Quantity);
								totalSumma += row.Summa;
							}
						}
						_vatSumma.EditValue = vatSumma;
						_totalSumma.EditValue = totalSumma;
						break;
					}
				// Mirrors case "2", except that the old code that needs unwinding is "2" rather
				// than "5".
				case "5":
					{
						if (vatTypeOldValue == "3" || vatTypeOldValue == "4")
						{
							foreach (MTRetFromCustSpecificationRow row in _mtRetFromCustList)
							{
								vatSumma += PriceHelper.CalcVATAmountByType(row.Summa, "1", row.VAT.Value);
								row.Price += PriceHelper.CalcVATAmountByType(row.Price, "1", row.VAT.Value);
								row.Summa = PriceHelper.CalculateSum(row.Price, row.Quantity);
								totalSumma += row.Summa;
							}
						}
						else if (vatTypeOldValue == "1")
						{
							foreach (MTRetFromCustSpecificationRow row in _mtRetFromCustList)
							{
								vatSumma += PriceHelper.CalcVATAmountByType(row.Summa, "1", row.VAT.Value);
								row.Price += PriceHelper.CalcVATAmountByType(row.Price, "1", row.VAT.Value);
								row.Summa = PriceHelper.CalculateSum(row.Price, row.Quantity);
								totalSumma += row.Summa;
							}
						}
						else if (vatTypeOldValue == "2")
						{
							foreach (MTRetFromCustSpecificationRow row in _mtRetFromCustList)
							{
								vatSumma -= PriceHelper.CalcVATAmountByType(row.Summa, "2", row.VAT.Value);
								row.Price -= PriceHelper.CalcVATAmountByType(row.Price, "2", row.VAT.Value);
								row.Summa = PriceHelper.CalculateSum(row.Price, row.Quantity);
								vatSumma += PriceHelper.CalcVATAmountByType(row.Summa, "1", row.VAT.Value);
								row.Price += PriceHelper.CalcVATAmountByType(row.Price, "1", row.VAT.Value);
								row.Summa = PriceHelper.CalculateSum(row.Price, row.Quantity);
								totalSumma += row.Summa;
							}
						}
						_vatSumma.EditValue = vatSumma;
						_totalSumma.EditValue = totalSumma;
						break;
					}
				// Codes "3" and "4" carry no VAT amount, so _vatSumma becomes 0. Only the old
				// codes "1", "2" and "5" write anything here; "2" and "5" strip VAT from Price,
				// while "1" leaves prices unchanged.
				case "3":
				case "4":
					{
						if (vatTypeOldValue == "2" || vatTypeOldValue == "5")
						{
							foreach (MTRetFromCustSpecificationRow row in _mtRetFromCustList)
							{
								row.Price -= PriceHelper.CalcVATAmountByType(row.Price, vatTypeOldValue, row.VAT.Value);
								row.Summa = PriceHelper.CalculateSum(row.Price, row.Quantity);
								totalSumma += row.Summa;
							}
							_vatSumma.EditValue = 0m;
							_totalSumma.EditValue = totalSumma;
						}
						else if (vatTypeOldValue == "1")
						{
							foreach (MTRetFromCustSpecificationRow row in _mtRetFromCustList)
							{
								totalSumma += row.Summa;
							}
							_vatSumma.EditValue = 0m;
							_totalSumma.EditValue = totalSumma;
						}
						break;
					}
			}
		}

		CalculatePartSumma();
	}

	/// <summary>
	/// Reprices every row from the given price list for docDate into the document currency, whose
	/// rate and base are currRate and currBase. The price list's source currency comes from
	/// GetPriceListRowVATType. Its exchange rate is fetched only when that currency is not AMD.
	/// </summary>
	private void UpdateReturnFromCustPrices(DateOnly docDate, string priceListType, decimal currRate, decimal currBase)
	{
		decimal currRateFrom = 1m;
		decimal currBaseFrom = 1m;
		string dealType = "";
		string fromCurr = "";
		if (_mtRetFromCustList.Count != 0)
		{
			PriceHelper.GetPriceListRowVATType(priceListType, out dealType, out fromCurr);
			if (fromCurr != "AMD")
			{
				ExchangeRate rate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(fromCurr, docDate);
				currRateFrom = rate.Rate;
				currBaseFrom = rate.Base;
			}
			foreach (MTRetFromCustSpecificationRow row in _mtRetFromCustList)
			{
				QuataVik.SME.Trade.Client.Data.Directories.PricesDataProvider.DataRow priceDataRow = TradeSettings.CreateTradeClient().CommonServices.GetPrice(priceListType, row.ItemID, row.UnitCode, docDate);
				// There are three conversions. The same currency copies the price unchanged. An
				// AMD source goes through GetSumCurr with the document rate. Any other currency is
				// cross-converted through AMD, for example price 10, source rate 400 over base 1,
				// document rate 500 over base 1: 10*400/1/500*1 = 8.00.
				if (fromCurr == _currCode.Code)
				{
					//սկզբնաղբյուր արժույթը միևնույն է օրթացուցակի արժույթը տեղափոխելու արժույթին
					row.Price = priceDataRow.Price;
				}
				else if (fromCurr == "AMD")
				{
					//սկզբնաղբյուր արժույթը հայկական դրամն է, տեղափոխելուց հետո պահանջում ենք պահպանել նույն փաստաթղթի արժույթից տեղափոխելու ժամանակ
					//կլորացումը
					ExchangeRate sourceRate = new ExchangeRate
					{
						Rate = currRate,
						Base = currBase
					};
					row.Price = QuataVik.SME.Trade.Common.Helpers.PriceHelper.GetSumCurr(priceDataRow.Price, sourceRate);
				}
				else
				{
					row.Price = (priceDataRow.Price * currRateFrom / currBaseFrom / currRate * currBase).RoundAs(2);
				}

				row.Summa = PriceHelper.CalculateSum(row.Price, row.Quantity);
			}
		}
	}

	/// <summary>
	/// Keeps the filtered-search and last-purchase buttons in step with the grid. In offline
	/// documents or view mode the buttons are left untouched. _fillLatestPurchasePrices may be
	/// absent, hence the null check.
	/// </summary>
	private void MTRetFromCustGrid_RefreshButtons(object sender, EventArgs e)
	{
		if (!IsOfflineDoc && _viewMode != QuataVik.SME.Core.UI.Enums.WindowViewMode.View)
		{
			_filteredSearch.IsEnabled = _mtRetFromCustGrid.AllowAdd && !_mtRetFromCustGrid.IsReadOnly;
			if (_fillLatestPurchasePrices != null)
			{
				_fillLatestPurchasePrices.IsEnabled = !_mtRetFromCustGrid.IsReadOnly;
			}
		}
	}

	/// <summary>
	/// Opens the goods filtered-search dialog and, on OK, turns each basket entry into a new row of
	/// this window. Any exception goes to Settings.ErrorHandler.
	/// </summary>
	private void FilteredSearch_Click(object sender, RoutedEventArgs e)
	{
		try
		{
			CustomUIElements.FilteredSearch filteredSearch = new()
			{
				FilterDataView = new GoodsGroups(true, true),
				SearchDataView = new GoodsFilter(true, "0", "", true, "", true, ""),
				ResultsList = new MTReturnFromCustomerFilteredSearchList(this)
			};
			FilteredSearchWindow window = new(filteredSearch, this, true);

			if (window.ShowDialog() == true)
			{
				foreach (MTRetFromCustSpecificationRow filteredRow in window.BasketResult)
				{
					MTRetFromCustSpecificationRow row = new(this)
					{
						ItemType = filteredRow.ItemType,
						ItemID = filteredRow.ItemID,
						ItemCode = filteredRow.ItemCode,
						ItemName = filteredRow.ItemName,
						BarCode = filteredRow.BarCode,
						UnitCode = filteredRow.UnitCode,
						UnitBrief = filteredRow.UnitBrief,
						Discount = filteredRow.Discount,
						VAT = filteredRow.VAT,
						Quantity = filteredRow.Quantity
					};

					// Only goods get a storage; other item types keep it empty.
					if (row.ItemType == ItemTypesSE.Goods.Value)
					{
						row.Storage = _storage.Code;
					}

					// The window's deal type is applied only under VAT codes "3"/"4" or to items
					// without VAT. Otherwise it is cleared. When _dealTypeKey is blank, DealType
					// is left as is.
					if (!string.IsNullOrWhiteSpace(_dealTypeKey))
					{
						if (_vatType.Code == "3" || _vatType.Code == "4" || !Convert.ToBoolean(row.VAT))
						{
							row.DealType = _dealTypeKey;
						}
						else
						{
							row.DealType = string.Empty;
						}
					}
					// The price is looked up for the current price list, VAT type, unit, date and
					// currency, so _date must hold a value here.
					row.Price = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(_priceListType.Code, _vatType.Code, row.ItemID, row.UnitCode, _date.EditValue.Value, _currCode.Code);
					row.Summa = PriceHelper.CalculateSum(row.Price, row.Quantity);
					// RowID is taken before _maxRowID is incremented, so each added row gets a
					// distinct ID.
					row.RowID = _maxRowID;
					_mtRetFromCustList.Add(row);
					_maxRowID++;
				}
				_mtRetFromCustGrid.Grid.RefreshData();
				CalcSummAndSummVAT();
			}
		}
		catch (Exception ex)
		{
			Settings.ErrorHandler(ex);
		}
	}

	/// <summary>
	/// Fills each row's cost prices from the item's last purchase as of the document date. Without
	/// a date, it focuses the date field and warns instead. Rows whose ItemID is -1 are skipped.
	/// </summary>
	private void FillFromLastPurchase_Click(object sender, RoutedEventArgs e)
	{
		try
		{
			if (_date.EditValue != null)
			{
				if (_mtRetFromCustList.Count == 0)
				{
					return;
				}
				foreach (MTRetFromCustSpecificationRow row in _mtRetFromCustList)
				{
					if (row.ItemID != -1)
					{
						var costAmounts = TradeSettings.CreateTradeClient().CommonServices.GetCostAmountsFromLastPurchase(row.ItemID, _date.EditValue.Value);
						row.CostPrice = costAmounts.CostPrice;
						row.CostPriceVAT = costAmounts.CostPriceVAT;
						//վերջին ձեռքբերվածի գինը լոքալ արժույթով է պահպանվում, արժույթ ընտրելու դեպքում փոխարկվում է ուղարկելու արժույթի
						decimal unitCoeff = PriceHelper.GetMTQntUnitCoeff(row.ItemCode, row.UnitCode, true);
						row.UnitBrief = TradeSettings.TradeCacheService.QntUnit.GetItem(row.UnitCode).Brief;
						// The stored cost is per the unit reported by GetMTQntUnitCoeff and is
						// scaled to the row's unit, for example 150 with a coefficient of 12 gives
						// 1800.00.
						row.CostPrice = (row.CostPrice * unitCoeff).RoundAs(2);
						row.CostPriceVAT = (row.CostPriceVAT * unitCoeff).RoundAs(2);

						ExchangeRate exchangeRate = new()
						{
							Rate = _paramCurrExChngRate,
							Base = _paramCurrExChngBase
						};
						// The VAT-inclusive cost, not CostPrice, is converted using the rate and
						// base held in _paramCurrExChngRate and _paramCurrExChngBase.
						row.CurrCostPrice = QuataVik.SME.Trade.Common.Helpers.PriceHelper.GetSumCurr(row.CostPriceVAT, exchangeRate);
						row.ValidateWithoutResponse();
					}
				}
				_mtRetFromCustGrid.Grid.RefreshData();
				_mtRetFromCustGrid.ConfigureButtons();
			}
			else
			{
				ControlsHelper.SetFocus(_date);
				QuataVik.SME.Core.UI.MessageBox.Show(QuataVik.SME.Common.Resources.ValidateEmptyDate, QuataVik.SME.Trade.Common.Resources.ProgramName, MessageBoxButton.OK, MessageBoxImage.Exclamation);
			}
		}
		catch (Exception ex)
		{
			Settings.ErrorHandler(ex);
		}
	}

	/// <summary>
	/// Handles scanner input exactly like typing into the barcode box and pressing Enter, but only
	/// while that box is editable.
	/// </summary>
	public override void OnScanner(string scannerData)
	{
		if (!_barCode.IsReadOnly)
		{
			_barCode.Text = scannerData;
			ScannerAdd();
		}
	}

	/// <summary>
	/// Blank data is ignored. A valid card number selects the partner, contract and employee
	/// through FillPartnerEmployeeData, and nothing is added to the list.
	/// </summary>
	public override void OnMagneticCardReader(string mcrData)
	{
		try
		{
			if (string.IsNullOrWhiteSpace(mcrData))
			{
				return;
			}
			if (MCRInfo.GetInstance().IsValidCard(mcrData))
			{
				DocumentHelpers.GetPartnerEmployeeDataByBarCode(MCRInfo.GetInstance().GetCardNumber(mcrData), out PartnerCacheRow partnerRow, out var contractRow, out EmployeeCacheRow employeeRow);
				FillPartnerEmployeeData(partnerRow, contractRow, employeeRow);
			}
		}
		catch (Exception ex)
		{
			Settings.ErrorHandler(ex);
		}
	}

	protected override void OnF2()
	{
		if (!_barCode.IsReadOnly)
		{
			ControlsHelper.SetFocus(_barCode);
		}
	}

	/// <summary>
	/// Only a plain Enter with no modifiers, in an editable box holding text, triggers the add.
	/// </summary>
	private void BarCode_KeyDown(object sender, KeyEventArgs e)
	{
		try
		{
			if (e.Key == Key.Return && Keyboard.Modifiers == ModifierKeys.None && !_barCode.IsReadOnly && !string.IsNullOrWhiteSpace(_barCode.Text))
			{
				ScannerAdd();
			}
		}
		catch (Exception ex)
		{
			Settings.ErrorHandler(ex);
		}
	}

	private void CodeEnter_Click(object sender, RoutedEventArgs e)
	{
		On_CodeEnterClick();
	}

	/// <summary>
	/// Adds the item for the barcode in _barCode. It runs only when _baseISN is Guid.Empty, and
	/// otherwise does nothing. Validation failures are thrown as ASException and sent to
	/// Settings.ErrorHandler, which leaves the text in the box for correction.
	/// </summary>
	private void ScannerAdd()
	{
		if (_baseISN == Guid.Empty)
		{
			_barCode.DoValidate();

			try
			{
				string barCode = _barCode.Text.Trim();
				PartnerCacheRow partnerRow = null;
				EmployeeCacheRow employeeRow = null;
				// Card codes are checked first and consume the input. In the new mode, recognition
				// uses the configured prefixes and optional length. Otherwise the magnetic-card
				// format check is used.
				if (ParametersExtensions.UsePartnerEmployeeSearchNewMode(Settings.ParametersService))
				{
					if (DocumentHelpers.IsValidPartnerEmployeeCardCode(barCode, ParametersExtensions.PartnerEmployeeCardCodePrefixes(Settings.ParametersService), ParametersExtensions.UsePartnerCardLenght(Settings.ParametersService), ParametersExtensions.PartnerCardLenght(Settings.ParametersService)))
					{
						_barCode.Text = "";
						_ = _barCode.Focus();
						DocumentHelpers.GetPartnerEmployeeDataByBarCode(barCode, out partnerRow, out var contractRow, out employeeRow);
						FillPartnerEmployeeData(partnerRow, contractRow, employeeRow);
						return;
					}
				}
				else if (MCRInfo.GetInstance().IsValidCard(barCode))
				{
					_barCode.Text = "";
					_ = _barCode.Focus();
					DocumentHelpers.GetPartnerEmployeeDataByBarCode(MCRInfo.GetInstance().GetCardNumber(barCode), out partnerRow, out var contractRow, out employeeRow);
					FillPartnerEmployeeData(partnerRow, contractRow, employeeRow);
					return;
				}

				decimal quantity = 0m;
				string unitCode = string.Empty;
				string unitBrief = string.Empty;
				// barCode is passed by ref and may be rewritten. The lookup also supplies the
				// quantity and unit encoded in the barcode.
				var goodsRow = DocumentHelpers.TryGetItemByBarCode(ref barCode, out quantity, out unitCode, out unitBrief);
				if (goodsRow == null)
				{
					ControlsHelper.SetFocus(_barCode);
					throw new ASException(string.Format(QuataVik.SME.Common.Resources.ErrBarCodeNotExist, barCode));
				}

				if (string.IsNullOrWhiteSpace(_storage.Code))
				{
					ControlsHelper.SetFocus(_storage);
					throw new ASException(string.Format(QuataVik.SME.Common.Resources.FieldIsEmpty, QuataVik.SME.Common.Resources.Storage));
				}

				if (!_storage.DoValidate())
				{
					ControlsHelper.SetFocus(_storage);
					throw new ASException(string.Format(QuataVik.SME.Trade.Common.Resources.StorageNotExist, _storage.Code));
				}

				// Switches to the price-list tab before adding the row.
				if(_tabs.SelectedIndex != _priceListTabControlIndex)
					_tabs.SelectedContainer = (DXTabItem)_tabs.Items[_priceListTabControlIndex];
				AddMTToList(goodsRow, unitCode, unitBrief, quantity);

				_barCode.Text = "";
				CalcSummAndSummVAT();
				_vatSumma.DoValidate();
			}
			catch (Exception ex)
			{
				Settings.ErrorHandler(ex);
			}

		}
	}
	/// <summary>
	/// Chooses how a row is added. _rowAddMode "3" always appends a new row. "2" merges only into
	/// the focused row. Any other value merges into any matching row. A blank unit falls back to
	/// the item's default unit and its brief.
	/// </summary>
	private void AddMTToList(QuataVik.SME.Trade.Common.Models.Caches.MaterialCacheRow goodsRow, string unitCode = "", string unitBrief = "", decimal quantity = 1.0m)
	{
		if (_rowAddMode == "3")
		{
			AddNewRowInner(goodsRow, string.IsNullOrWhiteSpace(unitCode) ? goodsRow.Unit : unitCode, string.IsNullOrWhiteSpace(unitBrief) ? goodsRow.UnitRow.Brief : unitBrief, quantity);
			return;
		}
		AddNewRowOrmergeInner(goodsRow, _rowAddMode == "2", string.IsNullOrWhiteSpace(unitCode) ? goodsRow.Unit : unitCode, string.IsNullOrWhiteSpace(unitBrief) ? goodsRow.UnitRow.Brief : unitBrief, quantity);
	}
	/// <summary>
	/// A row matches when it has the same item, unit and storage. A match has its quantity
	/// increased and its Quantity cell selected; otherwise a new row is appended. In focused mode
	/// with a non-empty list and no current row, nothing is added at all.
	/// </summary>
	private void AddNewRowOrmergeInner(QuataVik.SME.Trade.Common.Models.Caches.MaterialCacheRow goodsRow, bool forFocusedRow, string unitCode, string unitBrief, decimal quantity = 1.0m)
	{
		MTRetFromCustSpecificationRow focusedRow = null;
		if (forFocusedRow && _mtRetFromCustList.Count != 0)
		{
			focusedRow = (MTRetFromCustSpecificationRow)_mtRetFromCustTableView.Grid.CurrentItem;
			if (focusedRow == null)
			{
				return;
			}
		}
		for (int i = 0; i <= _mtRetFromCustList.Count - 1; i++)
		{
			MTRetFromCustSpecificationRow row = _mtRetFromCustList[i];
			if (forFocusedRow && focusedRow.RowID != row.RowID)
			{
				continue;
			}
			if (goodsRow.Id == row.ItemID && unitCode == row.UnitCode && _storage.Code == row.Storage)
			{
				FillMTRetFromCustGridRow(_mtRetFromCustList[i], goodsRow, unitCode, unitBrief, quantity);
				int rowHandle = _mtRetFromCustGrid.Grid.GetRowHandleByListIndex(i);
				SelectCellInGrid(_mtRetFromCustTableView, _mtRetFromCustGrid, rowHandle, "Quantity");
				return;
			}
		}
		AddNewRowInner(goodsRow, unitCode, unitBrief, quantity);
	}

	/// <summary>
	/// Writes item data into a row and adds quantity to its existing Quantity.
	/// </summary>
	private void FillMTRetFromCustGridRow(MTRetFromCustSpecificationRow mtRetFromCustGridRow, QuataVik.SME.Trade.Common.Models.Caches.MaterialCacheRow goodsRow, string unitCode, string unitBrief, decimal quantity = 1.0m)
	{
		mtRetFromCustGridRow.ItemType = goodsRow.Type;
		mtRetFromCustGridRow.Storage = mtRetFromCustGridRow.ItemType == ItemTypesSE.Goods.Value ? _storage.Code : string.Empty;
		mtRetFromCustGridRow.UnitCode = unitCode;
		mtRetFromCustGridRow.UnitBrief = unitBrief;
		if (goodsRow != null)
		{
			mtRetFromCustGridRow.ItemCode = goodsRow.MTCode;
			mtRetFromCustGridRow.ItemID = goodsRow.Id;
			mtRetFromCustGridRow.ItemName = goodsRow.Caption;
			mtRetFromCustGridRow.VAT = goodsRow.VAT;
			mtRetFromCustGridRow.Country = goodsRow.Country;
			mtRetFromCustGridRow.Producer = goodsRow.Producer;
		}
		mtRetFromCustGridRow.Quantity += quantity;
		// The price is fetched only when the quantity is exactly 1 after the increment. A row
		// going from 2 to 3 keeps its current price, possibly one edited by the user.
		if (mtRetFromCustGridRow.Quantity == 1m)
		{
			//նոր փաստաթուղթ ստեղծելու դեպքում, կարգավորումներին համապատասխան գինը ստանալը
			mtRetFromCustGridRow.Price = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(_priceListType.Code, _vatType.Code, mtRetFromCustGridRow.ItemID, mtRetFromCustGridRow.UnitCode, _date.EditValue.Value, _currCode.Code);
		}
		mtRetFromCustGridRow.Summa = PriceHelper.CalculateSum(mtRetFromCustGridRow.Price, mtRetFromCustGridRow.Quantity);
		// This follows the same deal-type rule as the filtered search, but judged by the item's
		// own VAT flag.
		if (!string.IsNullOrWhiteSpace(_dealTypeKey))
		{
			if (_vatType.Code == "3" || _vatType.Code == "4" || !goodsRow.VAT)
			{
				mtRetFromCustGridRow.DealType = _dealTypeKey;
			}
			else
			{
				mtRetFromCustGridRow.DealType = string.Empty;
			}
		}
	}

	/// <summary>
	/// F8 starts the same code-entry action as the code-entry button.
	/// </summary>
	protected override void OnF8()
	{
		On_CodeEnterClick();
	}
}
