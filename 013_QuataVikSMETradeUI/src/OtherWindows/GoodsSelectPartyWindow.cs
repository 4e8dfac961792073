/*
 * Part of a WPF window that edits one goods or service row of a trade document, including choosing
 * which parties the quantity is taken from. Picking a material or service fills the row's name,
 * unit, VAT flag, deal type, storage and starting price, each chosen by document type and by
 * whether the storage is retail. Storage and quantity edits recheck the parties grid, clear
 * quantities that cannot be split across parties, and recompute sums. The fields _editableMode,
 * _storageRetail, _expMethod and _mtCodeSelectedPartiesList are shared by these handlers. The unit
 * must be resolved before any price lookup, because every lookup is keyed by _unit.Code.
 */
using QuataVik.ECRConnector;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Trade.Client.Data.DropDowns;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Helpers;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DropDown;
using DevExpress.Data;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media.Effects;
using GoodsAvailabilityFilter = QuataVik.SME.Trade.UI.DropDown.GoodsAvailabilityFilter;
using TradeResources = QuataVik.SME.Trade.Common.Resources;
using IParameters = QuataVik.SME.Common.Parameters.IParametersService;

namespace QuataVik.SME.Trade.UI.OtherWindows;

public partial class GoodsSelectPartyWindow : ThemedWindow, IComponentConnector
{
	/// <summary>
	/// Fills the row from a material cache row. With isSetQuantityToZero true (the default), the
	/// selected parties, quantity and parties grid are reset for the new item. With false, the
	/// quantity is kept, but a change of expense method unchecks and unlocks the party flag when
	/// the party column is shown.
	/// </summary>
	private void UpdateMaterialData(MaterialCacheRow good, bool isSetQuantityToZero = true)
	{
		if (_docTypeHasDiscount)
		{
			// Document types with a discount fall back to FullCaption when Caption is blank or
			// whitespace.
			_itemName.Text = (string.IsNullOrWhiteSpace(good.Caption) ? good.FullCaption : good.Caption);
			if (_useEnvFees)
			{
				((BaseEdit)(object)_envFeePercent).EditValue = good.EcoFeeRate;
			}
		}
		else
		{
			_itemName.Text = good.Caption;
		}
		if (_docType == DocumentTypeSE.MTBill.Value && !_storageRetail)
		{
			// For a bill on non-retail storage, the unit comes from a server lookup by item id,
			// price list type and document date; an empty answer falls back to the item's own
			// cached unit.
			_unit.Code = TradeSettings.CreateTradeClient().CommonServices.GetMTQntUnitByMTIDPriceTypeAndDocDate(((CacheRowBaseWithIdName<string>)good).Id, _priceListType, _docDate);
			if (string.IsNullOrWhiteSpace(_unit.Code))
			{
				_unit.Code = good.Unit;
			}
		}
		else
		{
			_unit.Code = good.Unit;
		}
		if (_vatEnabled)
		{
			_vat.IsChecked = good.VAT;
			// An invoice or retail sale whose item carries no VAT resets the deal type to the
			// document's deal type.
			if ((_docType == DocumentTypeSE.MTInvoice.Value || _docType == DocumentTypeSE.MTSaleRetail.Value) && !((BaseEdit)(object)_vat).IsChecked.Value)
			{
				_dealType.Code = _docDealType;
			}
		}
		else if (_docType == DocumentTypeSE.MTInvoice.Value || _docType == DocumentTypeSE.MTSaleRetail.Value)
		{
			_dealType.Code = _docDealType;
		}
		// True only when the resolved unit equals the item's own unit. For example, if the bill
		// lookup returns a different unit, this is false.
		_isBaseUnit = good.Unit == _unit.Code;
		if (_allowAddRowAndNotViewMode)
		{
			// The unit list is rebuilt for the current item code and then revalidated, so a unit
			// missing from the new list is flagged at once.
			_unit.DataView = new MTQntUnits(_itemCode.Code, false, false, "", "0", true);
			((BaseEdit)(object)_unit).DoValidate();
		}
		// Compares against the previous _expMethod, so it must run before the field is overwritten
		// below.
		if (_expMethod != good.ExpenseMethod && !isSetQuantityToZero && _showPartyColInBill)
		{
			_party.IsChecked = false;
			((BaseEdit)(object)_party).IsReadOnly = false;
			_liParty.IsReadOnly = false;
		}
		_expMethod = good.ExpenseMethod;
		ChangeExpMethod();
		if (isSetQuantityToZero)
		{
			// Parties are unchecked before the grid is refilled for the new item; the returned
			// list is used later to check whether a quantity can be divided.
			CleanSelectedPartiesList();
			((BaseEdit)(object)_quantity).EditValue = decimal.Zero;
			if (_docType == DocumentTypeSE.MTReturnToSupplier.Value)
			{
				((BaseEdit)(object)_salePrice).EditValue = decimal.Zero;
				((BaseEdit)(object)_saleSumma).EditValue = decimal.Zero;
			}
			_mtCodeSelectedPartiesList = FillPartiesGrid();
		}
		if (_storageEditable)
		{
			if (string.IsNullOrWhiteSpace(_storage.Code))
			{
				// An empty storage defaults to the document's storage, while an existing choice is
				// kept.
				_storage.Code = _docStorage;
			}
			_storage.IsReadOnly = false;
			((UIElement)(object)_storage).IsEnabled = true;
			_storage.IsRequired = true;
		}
		// Everything after this point only sets prices, so windows without price controls stop
		// here.
		if (!_existPriceSummControls)
		{
			return;
		}
		if (_docType == DocumentTypeSE.MTReturnToSupplier.Value)
		{
			// For a return to supplier, only retail storage gets a sale price; the initial price
			// is left as it is.
			if (_storageRetail)
			{
				((BaseEdit)(object)_salePrice).EditValue = GetPriceForExpenseMove(((CacheRowBaseWithIdName<string>)good).Id, _unit.Code);
			}
		}
		else if (_docType == DocumentTypeSE.MTInvoice.Value || (_docType == DocumentTypeSE.MTBill.Value && !_storageRetail))
		{
			((BaseEdit)(object)_initPrice).EditValue = GetPriceForGivenPriceList(((CacheRowBaseWithIdName<string>)good).Id, _unit.Code);
			// The looked-up price is rounded with the rounding setting of the price list type.
			if (_docType == DocumentTypeSE.MTInvoice.Value || (_docType == DocumentTypeSE.MTBill.Value && !_storageRetail))
			{
				((BaseEdit)(object)_initPrice).EditValue = Methods.RoundPrice(Convert.ToDecimal(((BaseEdit)(object)_initPrice).EditValue), _priceListTypeRoundDgr);
			}
		}
		else
		{
			((BaseEdit)(object)_initPrice).EditValue = GetPriceForExpenseMove(((CacheRowBaseWithIdName<string>)good).Id, _unit.Code);
		}
	}

	/// <summary>
	/// Same flow as UpdateMaterialData, but for a service: the bill unit lookup ignores retail
	/// storage, and the price always comes from the price list. Storage is cleared and locked, the
	/// expense method is emptied, and parties are not touched.
	/// </summary>
	private void UpdateServiceData(MaterialCacheRow service)
	{
		if (_docTypeHasDiscount)
		{
			_itemName.Text = (string.IsNullOrWhiteSpace(service.Caption) ? service.FullCaption : service.Caption);
		}
		else
		{
			_itemName.Text = service.Caption;
		}
		if (_docType == DocumentTypeSE.MTBill.Value)
		{
			_unit.Code = TradeSettings.CreateTradeClient().CommonServices.GetMTQntUnitByMTIDPriceTypeAndDocDate(((CacheRowBaseWithIdName<string>)service).Id, _priceListType, _docDate);
			if (string.IsNullOrWhiteSpace(_unit.Code))
			{
				_unit.Code = service.Unit;
			}
		}
		else
		{
			_unit.Code = service.Unit;
		}
		if (_vatEnabled)
		{
			_vat.IsChecked = service.VAT;
			if ((_docType == DocumentTypeSE.MTInvoice.Value || _docType == DocumentTypeSE.MTSaleRetail.Value) && !((BaseEdit)(object)_vat).IsChecked.Value)
			{
				_dealType.Code = _docDealType;
			}
		}
		_isBaseUnit = service.Unit == _unit.Code;
		if (_allowAddRowAndNotViewMode)
		{
			_unit.DataView = new MTQntUnits(_itemCode.Code, false, false, "", "0", true);
			((BaseEdit)(object)_unit).DoValidate();
		}
		if (_existPriceSummControls)
		{
			((BaseEdit)(object)_initPrice).EditValue = GetPriceForGivenPriceList(((CacheRowBaseWithIdName<string>)service).Id, _unit.Code);
			if (_docType == DocumentTypeSE.MTBill.Value && !_storageRetail)
			{
				((BaseEdit)(object)_initPrice).EditValue = Methods.RoundPrice(Convert.ToDecimal(((BaseEdit)(object)_initPrice).EditValue), _priceListTypeRoundDgr);
			}
		}
		if (_storageEditable)
		{
			// Clearing the storage and making it optional stops storage validation from blocking a
			// service row.
			_storage.Code = "";
			_storage.IsReadOnly = true;
			((UIElement)(object)_storage).IsEnabled = false;
			_storage.IsRequired = false;
		}
		_expMethod = "";
		ChangeExpMethod();
	}

	/// <summary>
	/// Works out the effective unit price, passes it to UpdateSaleSumma, and then recomputes the
	/// environmental fee from _summa.
	/// </summary>
	private void UpdateInvoiceSumm()
	{
		decimal num;
		if (_existDiscountPriceControl)
		{
			// For bills and invoices that have a discount price list, that list takes precedence
			// over any percentage.
			if ((_docType == DocumentTypeSE.MTBill.Value || _docType == DocumentTypeSE.MTInvoice.Value) && !string.IsNullOrWhiteSpace(_discountPriceListType))
			{
				num = CalculateDiscountPrice();
			}
			else if (_existDiscountPercentControl)
			{
				// Uses the row's own discount percent. For example, an initial price of 200 with
				// 15 gives 200 − 30 = 170.00.
				num = (((PopupCalcEdit)(object)_initPrice).Value - ((PopupCalcEdit)(object)_initPrice).Value * ((PopupCalcEdit)(object)_discountPercent).Value / 100m).RoundAs(2);
			}
			else
			{
				// Without a row percent control, the document-level discount percent is applied
				// with the same formula.
				num = (((PopupCalcEdit)(object)_initPrice).Value - ((PopupCalcEdit)(object)_initPrice).Value * _docDiscountPercent / 100m).RoundAs(2);
			}
			((BaseEdit)(object)_discountPrice).EditValue = num;
		}
		else
		{
			num = ((PopupCalcEdit)(object)_initPrice).Value;
		}
		UpdateSaleSumma(num);
		if (_useEnvFees)
		{
			((BaseEdit)(object)_envFeeSumma).EditValue = PriceHelper.GetEnvironmentalFeeAmount(((PopupCalcEdit)(object)_summa).Value, ((PopupCalcEdit)(object)_envFeePercent).Value, _vatEnabled && ((BaseEdit)(object)_vat).IsChecked.Value, _vatType, ((IParameters)Core.UI.Settings.ParametersService).VAT(), ((IParameters)Core.UI.Settings.ParametersService).VATIncluded());
		}
	}

	/// <summary>
	/// Finds the current item type: goods by default, the type editor for invoices, or the cache
	/// for discount document types, where an uncached item stays goods. It unchecks the party flag
	/// for goods, or when the type has just changed away from goods while editable with parties
	/// checked.
	/// </summary>
	private void CleanSelectedPartiesList(string itemTypeOldValue = "")
	{
		string text = ItemTypesSE.Goods.Value;
		if (_docType == DocumentTypeSE.MTInvoice.Value)
		{
			text = _itemType.Code;
		}
		else if (_docTypeHasDiscount)
		{
			MaterialCacheRow item = TradeSettings.TradeCacheService.Material.GetItem(_itemCode.Code);
			if (item != null)
			{
				text = item.Type;
			}
		}
		if (_showPartyColInBill && (text == ItemTypesSE.Goods.Value || (itemTypeOldValue == ItemTypesSE.Goods.Value && _editableMode && ((BaseEdit)(object)_party).IsChecked.Value)))
		{
			_party.IsChecked = false;
		}
	}

	/// <summary>
	/// Ignored outside editable mode. After a valid storage change, the retail flag is read from
	/// the cache (an unknown storage counts as non-retail) and the negative-expense permission is
	/// read from the server.
	/// </summary>
	private void Storage_EditValueChanged(object sender, EditValueChangedEventArgs e)
	{
		if (!_editableMode)
		{
			return;
		}
		if (!string.IsNullOrWhiteSpace(_storage.Code) && ((BaseEdit)(object)_storage).DoValidate())
		{
			_storageRetail = TradeSettings.TradeCacheService.Storage.GetItem(_storage.Code)?.Retail ?? false;
			_storageAllowNegExp = TradeSettings.CreateTradeClient().CommonServices.IsNegativExpAllow(_storage.Code);
			if (_docType == DocumentTypeSE.MTReturnToSupplier.Value)
			{
				((BaseEdit)(object)_salePrice).EditValue = decimal.Zero;
				((BaseEdit)(object)_saleSumma).EditValue = decimal.Zero;
			}
		}
		// The parties are regridded even when the storage is empty or fails validation, so the
		// grid always reflects the current storage field.
		CleanSelectedPartiesList();
		_mtCodeSelectedPartiesList = FillPartiesGrid();
		// A positive quantity that the new parties cannot cover is zeroed, along with its prices.
		if (_mtCodeSelectedPartiesList.Count > 0 && ((PopupCalcEdit)(object)_quantity).Value > decimal.Zero && !CanDivideByParties(((PopupCalcEdit)(object)_quantity).Value))
		{
			SetQuantityToZero();
		}
		if (_docType == DocumentTypeSE.MTBill.Value && _showStorageColInBill)
		{
			// For bills showing a storage column, the item lookup is restricted to availability in
			// the new storage.
			_itemCode.DataView = new GoodsAvailabilityFilter(_docDate, _storage.Code, _storageRetail, _docTypeHasDiscount, _storageAllowNegExp);
		}
	}

	/// <summary>
	/// Resets quantity, prices, sums and every party's ExpQty to zero. A null parties list is
	/// skipped, and the grid is refreshed only when the party column is shown.
	/// </summary>
	private void SetQuantityToZero()
	{
		((BaseEdit)(object)_quantity).EditValue = decimal.Zero;
		((BaseEdit)(object)_quantity).DoValidate();
		if (_existPriceSummControls)
		{
			((BaseEdit)(object)_initPrice).EditValue = decimal.Zero;
			if (_existDiscountPriceControl)
			{
				((BaseEdit)(object)_discountPrice).EditValue = decimal.Zero;
			}
			((BaseEdit)(object)_summa).EditValue = decimal.Zero;
			if (_docType == DocumentTypeSE.MTReturnToSupplier.Value)
			{
				((BaseEdit)(object)_salePrice).EditValue = decimal.Zero;
				((BaseEdit)(object)_saleSumma).EditValue = decimal.Zero;
			}
		}
		if (_mtCodeSelectedPartiesList != null)
		{
			foreach (PartyRow mtCodeSelectedParties in _mtCodeSelectedPartiesList)
			{
				mtCodeSelectedParties.ExpQty = decimal.Zero;
			}
		}
		if (_showPartyColInBill)
		{
			((DataControlBase)(object)_partiesGrid.Grid).RefreshData();
		}
	}

	private void Quantity_EditValueChanged(object sender, EditValueChangedEventArgs e)
	{
		if (e.NewValue != null && _editableMode)
		{
			string text = ItemTypesSE.Goods.Value;
			// Invoices and complectations take the type from the type editor; discount document
			// types read it from the cache.
			if (_docType == DocumentTypeSE.MTInvoice.Value || _docType == DocumentTypeSE.MTComplectation.Value)
			{
				text = _itemType.Code;
			}
			else if (_docTypeHasDiscount)
			{
				MaterialCacheRow item = TradeSettings.TradeCacheService.Material.GetItem(_itemCode.Code);
				if (item != null)
				{
					text = item.Type;
				}
			}
			// Changes pushed from the parties grid skip the party checks, since the grid already
			// split the quantity.
			if (!_changedQuantityFromGrid)
			{
				if (text == ItemTypesSE.Goods.Value)
				{
					// With parties checked, changing a non-zero quantity or entering an invalid
					// one drops the party selection. For example, changing 5 to 3 shows the
					// message and unchecks the flag, while 0 to 3 does not.
					if (_showPartyColInBill && ((Convert.ToDecimal(e.OldValue) != Convert.ToDecimal(e.NewValue) && Convert.ToDecimal(e.OldValue) != decimal.Zero) || !((BaseEdit)(object)_quantity).DoValidate()) && ((BaseEdit)(object)_party).IsChecked.HasValue && ((BaseEdit)(object)_party).IsChecked.Value)
					{
						if (((BaseEdit)(object)_quantity).DoValidate())
						{
							Core.UI.MessageBox.Show(TradeResources.ForRowSelectedParties, TradeResources.ProgramName, MessageBoxButton.OK, MessageBoxImage.Asterisk);
						}
						_party.IsChecked = false;
					}
					// A goods quantity that is invalid or cannot be split across the listed
					// parties is forced back to zero.
					if (_showPartyColInBill && (!((BaseEdit)(object)_quantity).DoValidate() || !CanDivideByParties(((PopupCalcEdit)(object)_quantity).Value)))
					{
						((RoutedEventArgs)(object)e).Handled = true;
						((PopupCalcEdit)(object)_quantity).Value = decimal.Zero;
						SetQuantityToZero();
					}
				}
				else if (!((BaseEdit)(object)_quantity).DoValidate())
				{
					((RoutedEventArgs)(object)e).Handled = true;
					((PopupCalcEdit)(object)_quantity).Value = decimal.Zero;
					SetQuantityToZero();
				}
			}
			if (_existPriceSummControls)
			{
				// Clearing _editableMode while sums are written makes handlers in this window that
				// test it, including this one, do nothing during the update.
				_editableMode = false;
				decimal num = (_existDiscountPriceControl ? ((PopupCalcEdit)(object)_discountPrice).Value : ((PopupCalcEdit)(object)_initPrice).Value);
				UpdateSaleSumma(num);
				if (_docType == DocumentTypeSE.MTReturnToSupplier.Value)
				{
					UpdateRetSaleSumma(((PopupCalcEdit)(object)_salePrice).Value);
				}
				_editableMode = true;
			}
			// The environmental fee applies only to goods rows of discount document types, and is
			// based on the freshly updated _summa.
			if (_docTypeHasDiscount && _useEnvFees && _iItemTypeCode == InvoiceRowTypeSE.Goods.Value)
			{
				((BaseEdit)(object)_envFeeSumma).EditValue = PriceHelper.GetEnvironmentalFeeAmount(((PopupCalcEdit)(object)_summa).Value, ((PopupCalcEdit)(object)_envFeePercent).Value, _vatEnabled && ((BaseEdit)(object)_vat).IsChecked.Value, _vatType, ((IParameters)Core.UI.Settings.ParametersService).VAT(), ((IParameters)Core.UI.Settings.ParametersService).VATIncluded());
				((BaseEdit)(object)_envFeeSumma).DoValidate();
			}
		}
	}

	/// <summary>
	/// On retail storage, returns the price of the first row from the retail quantity-and-price
	/// provider, for the item code, unit coefficient, storage and date. A unit missing from the
	/// cache or an empty result gives zero. From other storage, only moves into retail storage use
	/// the price list; everything else gives zero.
	/// </summary>
	private decimal GetPriceForExpenseMove(int mtID, string unitCode)
	{
		decimal result = default(decimal);
		if (_storageRetail)
		{
			MaterialCacheRow.QntUnitRow qntUnit = TradeSettings.TradeCacheService.Material.GetQntUnit(mtID, unitCode);
			if (qntUnit != null)
			{
				MTRetailQtyAndPriceDataProvider.Param param = new MTRetailQtyAndPriceDataProvider.Param
				{
					MTCode = _itemCode.Code,
					UnitCoef = qntUnit.Coef,
					Storage = _storage.Code,
					Date = _docDate
				};
				List<MTRetailQtyAndPriceDataProvider.DataRow> rows = new MTRetailQtyAndPriceDataProvider(TradeSettings.CreateTradeClient()).GetRows(param);
				if (rows.Count != 0)
				{
					result = rows[0].Price;
				}
			}
		}
		else if ((_docType == DocumentTypeSE.MTMove.Value || _docType == DocumentTypeSE.MTMoveWithConfirmation.Value) && _storageIncomeRetail)
		{
			result = GetPriceForGivenPriceList(mtID, unitCode);
		}
		return result;
	}

	/// <summary>
	/// Looks up the price on the server by price list type, VAT type, item, unit, document date and
	/// currency.
	/// </summary>
	private decimal GetPriceForGivenPriceList(int mtID, string unitCode)
	{
		return TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(_priceListType, _vatType, mtID, unitCode, _docDate, _currCode);
	}

	private void InitPrice_ColumnDropDownClick(object sender, RoutedEventArgs e)
	{
		InitPrice_ColumnDropDownClick();
	}

	private void SalePrice_ColumnDropDownClick(object sender, RoutedEventArgs e)
	{
		SalePrice_ColumnDropDownClick();
	}

	private void InitPrice_PreviewKeyDown(object sender, KeyEventArgs e)
	{
		// PageDown or F4 with no modifier, or Ctrl+Down, opens the same drop-down as the button,
		// but only when it is enabled and rows can be added.
		if (_existDropDownClickForPriceControl && _allowAddRowAndNotViewMode && (((e.Key == Key.PageDown || e.Key == Key.F4) && Keyboard.Modifiers == ModifierKeys.None) || (e.Key == Key.Down && Keyboard.Modifiers == ModifierKeys.Control)))
		{
			InitPrice_ColumnDropDownClick();
		}
	}

	private void SalePrice_PreviewKeyDown(object sender, KeyEventArgs e)
	{
		if (_existDropDownClickForSalePriceControl && _allowAddRowAndNotViewMode && (((e.Key == Key.PageDown || e.Key == Key.F4) && Keyboard.Modifiers == ModifierKeys.None) || (e.Key == Key.Down && Keyboard.Modifiers == ModifierKeys.Control)))
		{
			SalePrice_ColumnDropDownClick();
		}
	}

	/// <summary>
	/// Opens a modal list of retail quantities and prices for the item in the chosen unit and
	/// storage. It returns quietly when the item or unit is blank or invalid, or when the unit is
	/// not cached for the item.
	/// </summary>
	private void InitPrice_ColumnDropDownClick()
	{
		try
		{
			if (string.IsNullOrWhiteSpace(_itemCode.Code) || !((BaseEdit)(object)_itemCode).DoValidate() || string.IsNullOrWhiteSpace(_unit.Code) || !((BaseEdit)(object)_unit).DoValidate())
			{
				return;
			}
			MaterialCacheRow item = TradeSettings.TradeCacheService.Material.GetItem(_itemCode.Code);
			if (item != null)
			{
				MaterialCacheRow.QntUnitRow qntUnit = TradeSettings.TradeCacheService.Material.GetQntUnit(((CacheRowBaseWithIdName<string>)item).Id, _unit.Code);
				if (qntUnit == null)
				{
					return;
				}
				MTRetailQtyAndPrice mTRetailQtyAndPrice = new MTRetailQtyAndPrice(_itemCode.Code, qntUnit.Coef, _storage.Code, _docDate);
				ModalBrowser modalBrowser = new ModalBrowser(mTRetailQtyAndPrice)
				{
					LookUpValue = _itemCode.Code,
					Owner = this
				};
				double Y = 0.0;
				double X = 0.0;
				// The popup is placed at coordinates computed for the initial price editor before
				// it is shown.
				GetCoordinatesForPopup_InitPrice(ref Y, ref X);
				modalBrowser.Left = X;
				modalBrowser.Top = Y;
				// Only a confirmed selection writes that row's value into the initial price, which
				// is then revalidated.
				if (modalBrowser.Show())
				{
					((BaseEdit)(object)_initPrice).EditValue = Convert.ToDecimal(mTRetailQtyAndPrice.CommentMember(modalBrowser.SelectedRowIndex));
					((BaseEdit)(object)_initPrice).DoValidate();
				}
			}
		}
		catch (Exception exception)
		{
			// Any exception goes to the shared error handler instead of escaping the UI event.
			Core.UI.Settings.ErrorHandler(exception);
		}
	}
}
