/*
 * Drives the goods-row dialog's editors as the user picks an item type, group, item code and unit,
 * keeping storage, party, price, discount and fee editors consistent with the chosen item. Item
 * codes come from filtered drop-downs and are resolved through the trade material cache, which
 * supplies the type, discount, base unit and unit coefficients used here. A new item code clears
 * the selected party list, while a unit change rescales the quantities of the parties already
 * selected and recomputes the price for the new unit. Most handlers check the document type and
 * several feature flags before touching any control, and they send exceptions to
 * Settings.ErrorHandler instead of letting them escape.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Client.Data;
using QuataVik.SME.Trade.Client.Data.Directories;
using static QuataVik.SME.Trade.Client.Data.Directories.MTQntUnitsDataProvider.DataRow;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using System;
using System.Windows;
using System.Windows.Controls;

namespace QuataVik.SME.Trade.UI.OtherWindows
{
    /// <summary>
    /// Логика взаимодействия для GoodsSelectPartyWindow.xaml
    /// </summary>
    public partial class GoodsSelectPartyWindow
    {
        /// <summary>
        /// Every change is gated on isChangedTypeItem; with the default false the method returns
        /// without touching any control. For invoices and complectations the type comes from the
        /// item-type editor, for other documents it is always goods.
        /// </summary>
        private void ChangeItemCodeColumnAdditonalView(bool isChangedTypeItem = false)
        {
            string itemType = ItemTypesSE.Goods.Value;
            if (_docType == DocumentTypeSE.MTInvoice.Value || _docType == DocumentTypeSE.MTComplectation.Value) { itemType = _itemType.Code; }

            if (isChangedTypeItem)
            {
                // Goods take their name from the catalogue, so the name editor is locked; other
                // row types keep a free-text name.
                if (_docTypeHasDiscount || _docType == DocumentTypeSE.MTComplectation.Value)
                {
                    if (itemType == ItemTypesSE.Goods.Value)
                    {
                        _itemName.IsReadOnly = true;
                        _itemName.IsEnabled = _mode == DialogWindowMode.ViewMode;
                    }
                    else
                    {
                        _itemName.IsReadOnly = false;
                        _itemName.IsEnabled = true;
                    }
                }
                // Services carry no environmental fee, so both fee fields are zeroed and locked;
                // any other type unlocks them.
                if (_docTypeHasDiscount && _useEnvFees)
                {
                    if (itemType == InvoiceRowTypeSE.Services.Value)
                    {
                        _envFeePercent.EditValue = 0m;
                        _envFeeSumma.EditValue = 0m;
                        _envFeePercent.IsReadOnly = true;
                        _envFeeSumma.IsReadOnly = true;
                        _envFeePercent.IsEnabled = _mode == DialogWindowMode.ViewMode;
                        _envFeeSumma.IsEnabled = _mode == DialogWindowMode.ViewMode;
                    }
                    else
                    {
                        _envFeePercent.IsReadOnly = false;
                        _envFeeSumma.IsReadOnly = false;
                        _envFeePercent.IsEnabled = true;
                        _envFeeSumma.IsEnabled = true;
                    }
                }
                // In a complectation the sum is required and shown only for services, and the
                // surrounding layout item is hidden with it so no empty slot remains.
                if (_docType == DocumentTypeSE.MTComplectation.Value)
                {
                    _summa.IsRequired = itemType == ItemTypesSE.Services.Value;
                    var parent = (LayoutItemWithRequired)_summa.Parent;
                    if (_summa.IsRequired)
                    {
                        _summa.Visibility = Visibility.Visible;
                        parent.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        _summa.Visibility = Visibility.Collapsed;
                        parent.Visibility = Visibility.Collapsed;
                    }
                }
                // Goods need a storage: an empty storage code is filled from the document's
                // storage, and parties become editable.
                if (itemType == ItemTypesSE.Goods.Value)
                {
                    _storage.IsRequired = true;
                    _storage.IsReadOnly = false;
                    _storage.IsEnabled = true;
                    if (string.IsNullOrWhiteSpace(_storage.Code)) { _storage.Code = _docStorage; }

                    if (_showPartyColInBill)
                    {
                        _party.IsReadOnly = false;
                        _party.IsEnabled = true;
                    }

                    _partiesGrid.IsReadOnly = false;
                }
                else
                {
                    // Non-goods rows have no storage or parties, so the storage is cleared and
                    // locked and the party list is emptied. The grid is made read-only while the
                    // available-quantity column keeps its visibility.
                    _storage.Code = "";
                    _storage.IsReadOnly = true;
                    _storage.IsEnabled = false;
                    _storage.IsRequired = false;

                    if (_showPartyColInBill)
                    {
                        _party.IsReadOnly = true;
                        _party.IsEnabled = false;

                        SetPartiesGridReadOnly(false);
                    }

                    CleanParties();
                }

                // Revalidates after the required flag and code changed, so the storage editor's
                // error state matches the new rules.
                _storage.DoValidate();

                // The party checkbox is reset after each type change, and Party_Changed is run to
                // apply that state.
                if (_showPartyColInBill)
                {
                    _party.IsChecked = false;
                    Party_Changed();
                }
            }
        }

        /// <summary>
        /// Locks the parties grid and, unless told otherwise, also hides the available-quantity
        /// column.
        /// </summary>
        private void SetPartiesGridReadOnly(bool isChangeAvailableQuantityColVisibilty = true)
        {
            _partiesGrid.IsReadOnly = true;
            if (isChangeAvailableQuantityColVisibilty) { _availableQuantityCol.Visible = false; }
        }

        private void Group_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (_group.DoValidate()) { if (_allowAddRowAndNotViewMode) { ChangeItemCodeColumnAdditonalView(); } }
            // A valid item code can become invalid under a new group; in that case the code is
            // cleared and revalidated so the editor shows the empty state.
            if (!string.IsNullOrWhiteSpace(_group.Code) && !string.IsNullOrWhiteSpace(_itemCode.Code) && !_itemCode.DoValidate()) { _itemCode.Code = ""; _itemCode.DoValidate(); }
        }

        /// <summary>
        /// Opens a modal browser whose list depends on the row type and writes the chosen code back
        /// to the item-code editor.
        /// </summary>
        private void ItemCode_ClickDropDown(object sender, DropDownControlEventArgs e)
        {
            string itemType = ItemTypesSE.Goods.Value;
            if (_docType == DocumentTypeSE.MTInvoice.Value || _docType == DocumentTypeSE.MTComplectation.Value) { itemType = _itemType.Code; }

            IDropDownView dropDownView = null;
            if (itemType == ItemTypesSE.Goods.Value)
            {
                // Goods are listed with availability for the document date, storage and group. The
                // fourth argument is true only for discounted documents that are not invoices.
                dropDownView = new GoodsAvailabilityFilter(_docDate, _storage.Code, _storageRetail, _docTypeHasDiscount && _docType != DocumentTypeSE.MTInvoice.Value, _storageAllowNegExp, _group.Code);
            }
            else if (itemType == ItemTypesSE.Services.Value) { dropDownView = new GoodsFilter(true, ItemTypesSE.Services, _group.Code, _showInPriceList); }
            else { dropDownView = new GoodsFilter(true, "0", _group.Code, _showInPriceList); }
            if (dropDownView != null)
            {
                ModalBrowser dropDown = new(dropDownView)
                {
                    LookUpValue = _itemCode.Code,
                    Owner = e.Owner,
                    Left = e.Left,
                    Top = e.Top
                };
                // The code changes only when the browser is confirmed; e.Cancel is set in every
                // case so the editor does not open its own drop-down.
                if (dropDown.Show()) { _itemCode.Code = dropDownView.ValueMember(dropDown.SelectedRowIndex); }
            }
            e.Cancel = true;
        }

        /// <summary>
        /// A filled, valid code loads the cached material row and refreshes the row from it; an
        /// empty or invalid code clears name, unit and description, and zeroes the quantity.
        /// </summary>
        private void ItemCode_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(_itemCode.Code) && _itemCode.DoValidate())
            {
                if (_editableMode)
                {
                    try
                    {
                        int mtId = -1;
                        // If the cache has no row, reading gRow.Type below throws, and the catch
                        // hands the exception to Settings.ErrorHandler.
                        MaterialCacheRow gRow = TradeSettings.TradeCacheService.Material.GetItem(_itemCode.Code, false);
                        if (gRow is not null)
                        {
                            mtId = gRow.Id;
                            _ = gRow.Unit;
                        }

                        _iItemTypeCode = gRow.Type;

                        // The document discount is the default and the item discount replaces it
                        // whenever nonzero. Example: document 5 and item 0 gives 5, document 5 and
                        // item 10 gives 10.
                        if (_docTypeHasDiscount && _existDiscountPercentControl)
                        {
                            _discountPercent.Value = _docDiscountPercent;
                            if (_discountPercent.Value == 0)
                            {
                                _discountPercent.Value = gRow.Discount;
                            }
                            else
                            {
                                if (gRow.Discount != 0) { _discountPercent.Value = gRow.Discount; }
                            }
                        }

                        if (gRow.Type == ItemTypesSE.Goods.Value)
                        {
                            UpdateMaterialData(gRow);
                        }
                        else { UpdateServiceData(gRow); }

                        // The invoice sum is recalculated only when a cache row was found.
                        if (_docTypeHasDiscount && mtId != -1) { UpdateInvoiceSumm(); }

                        // In a bill with a storage column, only goods require a storage; for other
                        // types the storage is cleared and locked.
                        if (_docType == DocumentTypeSE.MTBill.Value && _showStorageColInBill)
                        {
                            if (gRow.Type == ItemTypesSE.Goods.Value)
                            {
                                _storage.IsRequired = true;
                                _storage.IsReadOnly = false;
                            }
                            else
                            {
                                _storage.IsRequired = false;
                                _storage.IsReadOnly = true;
                                _storage.Code = "";
                            }
                        }
                        if (_docType == DocumentTypeSE.MTInvoice.Value || _docType == DocumentTypeSE.MTSaleRetail.Value || _docType == DocumentTypeSE.MTMove.Value || _docType == DocumentTypeSE.MTMoveWithConfirmation.Value)
                        {
                            _rowDesc.Text = "";
                        }
                    }
                    catch (Exception ex) { Settings.ErrorHandler(ex); }
                }
            }
            else
            {
                _itemName.Text = "";
                _unit.Code = "";
                if (_docType == DocumentTypeSE.MTInvoice.Value || _docType == DocumentTypeSE.MTSaleRetail.Value || _docType == DocumentTypeSE.MTMove.Value || _docType == DocumentTypeSE.MTMoveWithConfirmation.Value)
                {
                    _rowDesc.Text = "";
                }
                // Without an item, the unit list is rebuilt for the group, covering all item types
                // in discounted documents and goods otherwise.
                if (_allowAddRowAndNotViewMode) { _unit.DataView = new MTQntUnits("", false, false, _group.Code, _docTypeHasDiscount ? ItemTypesSE.All.Value : ItemTypesSE.Goods.Value, true); }
                SetQuantityToZero();
            }
            // Runs on both branches, so every item-code change drops the previously selected
            // parties.
            CleanSelectedPartiesList();
        }

        /// <summary>
        /// Repeats the cache lookup and data refresh of ItemCode_EditValueChanged, passing false to
        /// UpdateMaterialData. It runs without the editable-mode check and leaves discount, storage
        /// and description alone.
        /// </summary>
        private void ItemCode_EditAdditionalValueChanged(object sender, EventArgs e)
        {
            try
            {
                int mtId = -1;
                MaterialCacheRow gRow = TradeSettings.TradeCacheService.Material.GetItem(_itemCode.Code, false);
                if (gRow is not null)
                {
                    mtId = gRow.Id;
                    _ = gRow.Unit;
                }

                if (gRow.Type == ItemTypesSE.Goods.Value)
                {
                    UpdateMaterialData(gRow, false);
                }
                else { UpdateServiceData(gRow); }

                if (_docTypeHasDiscount && mtId != -1) { UpdateInvoiceSumm(); }
            }
            catch (Exception ex) { Settings.ErrorHandler(ex); }
        }

        private void Unit_ClickDropDown(object sender, DropDownControlEventArgs e)
        {
            // Once a valid item is chosen the unit drop-down does not open; the list is offered
            // only while no item is set.
            if (!string.IsNullOrWhiteSpace(_itemCode.Code) && _itemCode.DoValidate()) { return; }

            MTQntUnits dropDownView = new("", false, false, _group.Code, _docTypeHasDiscount ? ItemTypesSE.All.Value : ItemTypesSE.Goods.Value, true);
            ModalBrowser dropDown = new(dropDownView)
            {
                Owner = e.Owner,
                Left = e.Left,
                Top = e.Top
            };

            if (dropDown.Show())
            {
                // The selected unit row's key carries a material id, so picking a unit also fills
                // in the item code for that material before the unit code is set.
                MTQntUnitsRowKey keyRow = (MTQntUnitsRowKey)dropDownView.KeyMember(dropDown.SelectedRowIndex);
                if (keyRow is not null)
                {
                    MaterialCacheRow matrow = TradeSettings.TradeCacheService.Material.GetItemById(keyRow.MTID, false);
                    if (matrow is not null)
                    {
                        _itemCode.Code = matrow.MTCode;
                        _itemCode.DoValidate();
                    }
                }

                _unit.Code = dropDownView.ValueMember(dropDown.SelectedRowIndex);
            }
            e.Cancel = true;
        }

        /// <summary>
        /// Rescales the selected parties and the price when the unit changes. It uses the first
        /// selected party's material to find the base unit, so nothing happens while the party list
        /// is empty.
        /// </summary>
        private void Unit_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (_mtCodeSelectedPartiesList != null && _mtCodeSelectedPartiesList.Count > 0 && !string.IsNullOrWhiteSpace(_unit.Code) && _unit.DoValidate())
            {
                int mtId = _mtCodeSelectedPartiesList[0].GoodID;
                MaterialCacheRow gRow = TradeSettings.TradeCacheService.Material.GetItemById(mtId, false);
                if (gRow is not null)
                {
                    _isBaseUnit = gRow.Unit == _unit.Code;

                    string oldValue = e.OldValue.ToString();
                    // An empty previous unit means there is nothing to convert from, so quantities
                    // and prices stay as they are.
                    if (!string.IsNullOrWhiteSpace(oldValue))
                    {
                        try
                        {
                            bool isOldValueBaseUnit = gRow.Unit == oldValue;
                            decimal oldCoef;
                            decimal newCoef = 0;
                            decimal coef;

                            // Coef gives base units per unit. Base to other divides: 25 kg with a
                            // box coef of 10 gives 2.5. Other to base multiplies: 3 boxes gives
                            // 30. Other to other divides by the new coef and multiplies by the old
                            // one: 4 boxes (10) to packs (2) gives 20. Results are rounded to
                            // three places.
                            foreach (PartyRow row in _mtCodeSelectedPartiesList)
                            {
                                if (isOldValueBaseUnit)
                                {
                                    coef = TradeSettings.TradeCacheService.Material.GetQntUnit(row.GoodID, _unit.Code).Coef;
                                    row.Qty = (row.Qty / coef).RoundAs(3);
                                }
                                else
                                {
                                    if (_isBaseUnit)
                                    {
                                        coef = TradeSettings.TradeCacheService.Material.GetQntUnit(row.GoodID, oldValue).Coef;
                                        row.Qty = (row.Qty * coef).RoundAs(3);
                                    }
                                    else
                                    {
                                        oldCoef = TradeSettings.TradeCacheService.Material.GetQntUnit(row.GoodID, oldValue).Coef;
                                        newCoef = TradeSettings.TradeCacheService.Material.GetQntUnit(row.GoodID, _unit.Code).Coef;
                                        // A zero new coefficient leaves that party's quantity
                                        // unchanged.
                                        if (newCoef != 0) { row.Qty = (row.Qty / newCoef * oldCoef).RoundAs(3); }
                                    }
                                }
                            }

                            // With _distrByFEFO set, the party checkbox is ticked and the row
                            // quantity is redistributed by expiry date over the converted parties.
                            if (_distrByFEFO)
                            {
                                _party.IsChecked = true;
                                DistributeQtyByExpiredDate(_quantity.Value);
                            }

                            if (_showPartyColInBill) { _partiesGrid.Grid.RefreshData(); }

                            if (_existPriceSummControls)
                            {
                                if (!_storageRetail)
                                {
                                    // With a price list, the price for the new unit is read from
                                    // it; a zero result falls back to converting the current price
                                    // from the old unit. Either way the price-list rounding degree
                                    // is applied.
                                    if (!string.IsNullOrWhiteSpace(_priceListType))
                                    {
                                        decimal newPrice = PriceHelper.GetPriceForGivenPriceListAndVATType(_priceListType, _vatType, mtId, _unit.Code, _docDate, _currCode);
                                        if (newPrice == 0) { newPrice = PriceHelper.GetPriceForUnit(oldValue, _unit.Code, _initPrice.Value, gRow.MTCode); }
                                        _initPrice.Value = Methods.RoundPrice(newPrice, _priceListTypeRoundDgr, true);
                                    }
                                    else
                                    {
                                        // Without a price list, the current price is divided by
                                        // the old unit's coefficient and multiplied by newCoef as
                                        // left by the loop above. Example: 50 per box (coef 10)
                                        // with newCoef 2 gives 10, rounded to two places and then
                                        // by the price-list rule.
                                        MaterialCacheRow.QntUnitRow qntunrow = TradeSettings.TradeCacheService.Material.GetQntUnit(mtId, e.OldValue.ToString(), false);
                                        if (qntunrow is not null)
                                        {
                                            _initPrice.Value = (_initPrice.Value / qntunrow.Coef * newCoef).RoundAs(2);
                                            _initPrice.Value = Methods.RoundPrice(_initPrice.Value, _priceListTypeRoundDgr, true);
                                        }
                                    }
                                }
                                else
                                {
                                    // Retail storages convert the current price to the new unit
                                    // and then, with a price list and discounts on, reread the
                                    // discounted price from the list.
                                    _initPrice.Value = PriceHelper.GetPriceForUnit(oldValue, _unit.Code, _initPrice.Value, gRow.MTCode);

                                    if (!string.IsNullOrWhiteSpace(_priceListType) && _useDiscount)
                                    {
                                        if (_existDiscountPriceControl)
                                        {
                                            _discountPrice.Value = PriceHelper.GetPriceForGivenPriceListAndVATType(_priceListType, _vatType, mtId, _unit.Code, _docDate, _currCode);
                                            _discountPrice.Value = Methods.RoundPrice(_discountPrice.Value, _priceListTypeRoundDgr, true);
                                        }

                                        if (_existDiscountPercentControl)
                                        {
                                            // With no initial price it is derived from the
                                            // discounted price: 90 at 10 percent gives 90 * 100 /
                                            // 90 = 100. Otherwise the percent is derived from both
                                            // prices: 100 and 80 give 20. Before deriving the
                                            // price, the item's nonzero discount replaces the
                                            // current percent.
                                            if (_initPrice.Value == 0)
                                            {
                                                if (_discountPercent.Value == 0) { _discountPercent.Value = gRow.Discount; }
                                                else
                                                {
                                                    if (gRow.Discount != 0) { _discountPercent.Value = gRow.Discount; }
                                                }

                                                if (_discountPercent.Value != 0) { _initPrice.Value = (_discountPrice.Value * 100 / (100 - _discountPercent.Value)).RoundAs(2); }
                                                else { _initPrice.Value = _discountPrice.Value; }
                                            }
                                            else { _discountPercent.Value = (100 * (_initPrice.Value - _discountPrice.Value) / _initPrice.Value).RoundAs(2); }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex) { Settings.ErrorHandler(ex); }
                    }
                }
            }
        }
    }
}
