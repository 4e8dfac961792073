/*
 * Handles the return document's specification grid: one handler sets the enabled state of the
 * discount, increase, decrease and favorites controls, a second opens a modal browser for the
 * drop-down column that was clicked and writes the chosen value back, and a third recomputes the
 * row fields that depend on the edited cell. Both row handlers first require a valid document date
 * in _date, because prices and availability are looked up for that date. When they do not return
 * early, they recalculate document totals and raise _rowInfoChange with the affected row. They
 * share window state such as _retail, _useDiscount, _priceListType, _vatType, _currCode and
 * _priceListTypeRoundDgr, which decide where a price comes from and how it is rounded.
 */
#region Using directives

using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Client.Data.DropDowns;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.DropDownDataProvider;
using DevExpress.Data;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Printing;
using System;
using System.Windows;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using GoodsAvailabilityFilter = QuataVik.SME.Trade.UI.DropDown.GoodsAvailabilityFilter;

#endregion

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    /// <summary>
    /// MTBillReturn document window.
    /// </summary>
    public partial class MTBillReturnWindow : TradeDocumentWindow<MTBillReturn>
    {
        #region private handlers

        /// <summary>
        /// Acts only while the document can be edited: not offline, not in view mode and not in
        /// simple mode. In any other state the controls are left as they are.
        /// </summary>
        private void MTBillReturnGrid_RefreshButtons(object? sender, EventArgs e)
        {
            if (!IsOfflineDoc && _viewMode != WindowViewMode.View && !_mtBillSimpleMode)
            {
                // The controls are touched only when the document became read-only after check
                // printing or when discounts are not calculated automatically. Example: with
                // _readOnlyAfterCheckPrint true every control handled here is disabled; with it
                // false and manual discounts they are all enabled.
                if (_readOnlyAfterCheckPrint || !_isCalcDiscountAuto)
                {
                    // The discount control is only managed when discounts are in use for this
                    // document.
                    if (_useDiscount)
                    {
                        _discount.IsEnabled = !_readOnlyAfterCheckPrint;
                    }

                    _increase.IsEnabled = !_readOnlyAfterCheckPrint;
                    _decrease.IsEnabled = !_readOnlyAfterCheckPrint;

                    // The favorites control may not exist, so it is only toggled when present.
                    if (_mtFavorites != null)
                    {
                        _mtFavorites.IsEnabled = !_readOnlyAfterCheckPrint;
                    }
                }
            }
        }

        private void MTBillReturnGrid_ClickDropDown(object? sender, DocumentGridClickDropDownEventArgs e)
        {
            // The row under the clicked cell is fetched by handle; the barcode, price and marking
            // branches return early when it is null.
            MTRetFromCustSpecificationRow? mtRetFromCustSpecificationRow = (MTRetFromCustSpecificationRow?)_mtBillReturnGrid.Grid.GetRow(e.RowHandle);

            // Check document Header
            if (!_date.DoValidate() || _date.EditValue == null)
            {
                // A missing or invalid date moves focus to the date editor and throws, so no
                // browser opens and no price lookup runs without a date.
                ControlsHelper.SetFocus(_date);
                throw new ASException(QuataVik.SME.Common.Resources.ValidateEmptyDate);
            }

            if (e.Column == _itemCodeCol)
            {
                // Open MT browser to select new ItemCode value
                string filterStorage = "";

                // The availability filter uses the row's own storage and falls back to the header
                // storage when the row has none. Example: row storage empty and header storage
                // "S1" gives the filter "S1".
                if (string.IsNullOrWhiteSpace(mtRetFromCustSpecificationRow.Storage))
                {
                    filterStorage = _storage.Code;
                }
                else
                {
                    filterStorage = mtRetFromCustSpecificationRow.Storage;
                }

                // The goods browser is filtered by document date and storage; _retail is passed
                // both as is and negated.
                GoodsAvailabilityFilter goodsFilter = new(_date.EditValue.Value, filterStorage, _retail, !_retail);

                ModalBrowser b = new(goodsFilter)
                {
                    LookUpValue = e.Value,
                    Owner = e.Owner,
                    Left = e.Left,
                    Top = e.Top
                };

                // Show returns true only when a row was selected, and only then is e.NewValue set
                // to that row's value member.
                if (b.Show())
                {
                    e.NewValue = goodsFilter.ValueMember(b.SelectedRowIndex);
                }
            }
            else if (e.Column == _storageCol)
            {
                // Open Storage browser to select new Storage value
                if (mtRetFromCustSpecificationRow.ItemType != GoodsTypesSE.Good.Value)
                {
                    return;
                }

                Storages storages = new(false);
                ModalBrowser b = new(storages)
                {
                    LookUpValue = e.Value,
                    Owner = e.Owner,
                    Left = e.Left,
                    Top = e.Top
                };

                if (b.Show())
                {
                    e.NewValue = storages.ValueMember(b.SelectedRowIndex);
                }
            }
            else if (e.Column == _barCodeCol)
            {
                if (mtRetFromCustSpecificationRow == null)
                {
                    return;
                }

                // Open MTBarCode browser to select new BarCode value
                bool showInPrList = Settings.ParametersService.ShowMTInclInPrList();

                MTBarCodes mtBarCodesDI = new(false, true, showInPrList, true);
                ModalBrowser b = new(mtBarCodesDI)
                {
                    LookUpValue = e.Value,
                    Owner = e.Owner,
                    Left = e.Left,
                    Top = e.Top
                };

                if (b.Show())
                {
                    e.NewValue = mtBarCodesDI.ValueMember(b.SelectedRowIndex);
                    // The selected row's comment member holds the item code, which is then used to
                    // read type, name, id and VAT from the material cache.
                    mtRetFromCustSpecificationRow.ItemCode = mtBarCodesDI.CommentMember(b.SelectedRowIndex);
                    MaterialCacheRow materialCacheRow = TradeSettings.TradeCacheService.Material.GetItem(mtRetFromCustSpecificationRow.ItemCode, true);

                    mtRetFromCustSpecificationRow.ItemType = materialCacheRow.Type;
                    mtRetFromCustSpecificationRow.ItemName = materialCacheRow.Caption;
                    mtRetFromCustSpecificationRow.ItemID = materialCacheRow.Id;
                    string unitCode = "";

                    MTBarCodeDataProvider.DataRow row = mtBarCodesDI.Data[b.SelectedRowIndex];
                    mtRetFromCustSpecificationRow.BarCode = row.BarCode;
                    // Unit choice: a row without a barcode takes the unit from the browser's data
                    // row; with a barcode the unit comes from the cache lookup by barcode, and
                    // falls back to the material's base unit when that lookup gives none.
                    if (string.IsNullOrWhiteSpace(mtRetFromCustSpecificationRow.BarCode))
                    {
                        unitCode = row.QntUnit;
                    }
                    else
                    {
                        TradeSettings.TradeCacheService.Material.GetItemByBarCode(mtRetFromCustSpecificationRow.BarCode, out unitCode, true);

                        if (unitCode == null)
                        {
                            unitCode = materialCacheRow.Unit;
                        }
                    }

                    mtRetFromCustSpecificationRow.UnitCode = unitCode;
                    // The unit column's data view is rebuilt for the chosen item so its drop-down
                    // lists only that item's units.
                    _unitCodeCol.DataView = new MTQntUnits(materialCacheRow.MTCode, false, false, "", "0", true);
                    mtRetFromCustSpecificationRow.VAT = materialCacheRow.VAT;

                    // Any previous discount is cleared before the new price is set.
                    mtRetFromCustSpecificationRow.Discount = decimal.Zero;
                    // Outside retail mode, and for services in any mode, the price comes from the
                    // price list for the VAT type, unit, date and currency, is rounded to
                    // _priceListTypeRoundDgr, and then the row sums are recalculated.
                    if (!_retail || mtRetFromCustSpecificationRow.ItemType == ItemTypesSE.Services.Value)
                    {
                        mtRetFromCustSpecificationRow.Price = TradeSettings
                            .CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(
                            _priceListType,
                            _vatType,
                            mtRetFromCustSpecificationRow.ItemID,
                            mtRetFromCustSpecificationRow.UnitCode,
                            _date.EditValue.Value,
                            _currCode.Code);
                        mtRetFromCustSpecificationRow.Price = Methods.RoundPrice(mtRetFromCustSpecificationRow.Price, _priceListTypeRoundDgr);

                        CalculateGridRowSummaAndDiscountSumma(mtRetFromCustSpecificationRow);
                    }
                    else
                    {
                        // Retail goods are priced from retail quantity-and-price data for the
                        // item, storage, date and unit coefficient, taking the first returned row.
                        // When the unit is unknown or nothing is returned, the price keeps its
                        // previous value.
                        MaterialCacheRow.QntUnitRow? qntUnitRow = TradeSettings.TradeCacheService.Material.GetQntUnit(mtRetFromCustSpecificationRow.ItemID, mtRetFromCustSpecificationRow.UnitCode);

                        if (qntUnitRow != null)
                        {
                            // Get quantity and price
                            MTRetailQtyAndPriceDataProvider.Param param1 = new()
                            {
                                MTCode = mtRetFromCustSpecificationRow.ItemCode,
                                Storage = mtRetFromCustSpecificationRow.Storage,
                                Date = _date.EditValue,
                                UnitCoef = qntUnitRow.Coef
                            };

                            var rows = new MTRetailQtyAndPriceDataProvider(TradeSettings.CreateTradeClient()).GetRows(param1);
                            if (rows.Count > 0)
                            {
                                mtRetFromCustSpecificationRow.Price = Methods.RoundPrice(rows[0].Price, _priceListTypeRoundDgr);
                            }
                        }
                        // With a price list and discounts in use, the price-list price replaces
                        // the retail price. Otherwise only the row sums are recalculated with the
                        // price already set.
                        if (!string.IsNullOrWhiteSpace(_priceListType))
                        {
                            if (_useDiscount)
                            {
                                var itemPrice = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(
                                    _priceListType, _vatType,
                                    mtRetFromCustSpecificationRow.ItemID,
                                    mtRetFromCustSpecificationRow.UnitCode,
                                    _date.EditValue.Value,
                                    _currCode.Code);

                                mtRetFromCustSpecificationRow.Price = Methods.RoundPrice(itemPrice, _priceListTypeRoundDgr);
                                if (itemPrice == 0)
                                {
                                    mtRetFromCustSpecificationRow.Price = itemPrice;
                                }
                            }
                            else
                            {
                                CalculateGridRowSummaAndDiscountSumma(mtRetFromCustSpecificationRow);
                            }
                        }
                        else
                        {
                            CalculateGridRowSummaAndDiscountSumma(mtRetFromCustSpecificationRow);
                        }
                    }


                    // The unit brief shown in the grid comes from the unit cache and is empty when
                    // the unit code is unknown.
                    QntUnitCacheRow? qntUnitCacheRow = TradeSettings.TradeCacheService.QntUnit.GetItem(mtRetFromCustSpecificationRow.UnitCode);
                    mtRetFromCustSpecificationRow.UnitBrief = qntUnitCacheRow != null ? qntUnitCacheRow.Brief : "";
                }
            }
            else if (e.Column == _priceCol)
            {
                // The price browser is offered only in retail mode; in other modes a price click
                // goes straight to the total recalculation.
                if (_retail)
                {
                    if (mtRetFromCustSpecificationRow == null)
                    {
                        return;
                    }
                    // ItemID -1 marks a row with no item, which is how CellValueChanged clears a
                    // row.
                    if (mtRetFromCustSpecificationRow.ItemID != -1)
                    {
                        if (TradeSettings.TradeCacheService.Material.GetItem(mtRetFromCustSpecificationRow.ItemCode).Type == GoodsTypesSE.Good.Value)
                        {
                            MaterialCacheRow.QntUnitRow? qntUnitRow = TradeSettings.TradeCacheService.Material.GetQntUnit(mtRetFromCustSpecificationRow.ItemID, mtRetFromCustSpecificationRow.UnitCode);

                            if (qntUnitRow != null)
                            {
                                // The browser lists retail quantities and prices for this item,
                                // unit coefficient, storage and date, and opens positioned on the
                                // row's unit code.
                                MTRetailQtyAndPrice mtRetailQtyAndPrice = new(mtRetFromCustSpecificationRow.ItemCode, qntUnitRow.Coef, mtRetFromCustSpecificationRow.Storage, _date.EditValue);
                                // Open QtyPrice browser to select new RetPrice value
                                ModalBrowser b = new(mtRetailQtyAndPrice)
                                {
                                    LookUpValue = mtRetFromCustSpecificationRow.UnitCode,
                                    Owner = e.Owner,
                                    Left = e.Left,
                                    Top = e.Top
                                };

                                if (b.Show())
                                {
                                    // The chosen price is read from the selected row's comment
                                    // member with decimal.Parse, which uses the current culture,
                                    // and is rounded before the sums are recalculated. The second
                                    // argument tells the calculation whether the price is zero.
                                    mtRetFromCustSpecificationRow.Price = Methods.RoundPrice(decimal.Parse(mtRetailQtyAndPrice.CommentMember(b.SelectedRowIndex)), _priceListTypeRoundDgr);
                                    CalculateGridRowSummaAndDiscountSumma(mtRetFromCustSpecificationRow, mtRetFromCustSpecificationRow.Price == decimal.Zero);
                                }
                            }
                        }
                    }
                }
            }
            else if (e.Column == _rowMarkingListCol)
            {
                // Marking codes apply only to goods rows; empty rows and other item types are
                // ignored.
                if (mtRetFromCustSpecificationRow == null || mtRetFromCustSpecificationRow.ItemType != GoodsTypesSE.Good.Value)
                {
                    return;
                }

                OpenMarkingSelectWindow(mtRetFromCustSpecificationRow);
            }

            // Every branch that does not return reaches this point, so document sum and VAT, the
            // change-or-pay amount and the row listener are refreshed after each click.
            CalcSummAndSummVAT();
            UpdateChangeOrPaySum();
            _rowInfoChange?.Invoke(mtRetFromCustSpecificationRow);
        }


        /// <summary>
        /// Fires after grid MTBillReturn value changed. 
        /// </summary>
        private void MTBillReturnTableView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // A cell change on a handle without a row object is ignored.
            MTRetFromCustSpecificationRow? row = (MTRetFromCustSpecificationRow?)_mtBillReturnGrid.Grid.GetRow(e.RowHandle);
            if (row == null)
            {
                return;
            }

            // The previous value is kept as text so the storage branch can restore it and the unit
            // branch can pass it to UnitChanged; a null old value becomes an empty string.
            string oldValue = "";
            if (e.OldValue != null)
            {
                oldValue = e.OldValue.ToString();
            }

            // Check document Header
            if (!_date.DoValidate() || _date.EditValue == null)
            {
                // Unlike the drop-down handler, a missing date here only warns and returns. The
                // edited cell keeps its new value, but no dependent field is recalculated.
                ControlsHelper.SetFocus(_date);
                MessageBox.Show(QuataVik.SME.Common.Resources.ValidateEmptyDate, Settings.ProgramName,
                    MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            if (e.Column == _itemCodeCol)
            {
                // Change ItemCode and other values related to this value.
                try
                {
                    // Clearing the item code resets every item-related field, sets ItemID to -1
                    // and empties the marking list, leaving an empty row.
                    if (e.Value == null)
                    {
                        row.Storage = "";
                        row.BarCode = "";
                        row.ItemID = -1;
                        row.ItemCode = "";
                        row.ItemName = "";
                        row.UnitBrief = "";
                        row.UnitCode = "";
                        row.Quantity = decimal.Zero;
                        row.Price = decimal.Zero;
                        row.Summa = decimal.Zero;
                        row.Discount = decimal.Zero;
                        row.DiscountPrice = decimal.Zero;
                        row.DiscountSumma = decimal.Zero;
                        row.MarkingList.Clear();
                        row.MarkingStatus = "";
                    }
                    else
                    {
                        ChangeItemCodeValue(e.Value.ToString(), row);
                    }
                }
                catch (Exception)
                {
                    // Any exception while applying a new item code resets the row in the same way,
                    // so it is never left partly filled.
                    row.Storage = "";
                    row.BarCode = "";
                    row.ItemID = -1;
                    row.ItemCode = "";
                    row.ItemName = "";
                    row.UnitBrief = "";
                    row.UnitCode = "";
                    row.Quantity = decimal.Zero;
                    row.Price = decimal.Zero;
                    row.Summa = decimal.Zero;
                    row.Discount = decimal.Zero;
                    row.DiscountPrice = decimal.Zero;
                    row.DiscountSumma = decimal.Zero;
                    row.MarkingList.Clear();
                    row.MarkingStatus = "";
                }
            }
            else if (e.Column == _storageCol)
            {
                // Change StoragCode and other values related to this value.
                // Check and change first column
                if (e.Value != null && !string.IsNullOrEmpty(e.Value.ToString()) && TradeSettings.TradeCacheService.Storage.GetItem(e.Value.ToString()) != null)
                {
                    // Only storages found in the cache are checked. A retail storage cannot be set
                    // on a row, so the row storage is cleared. A storage that is not available to
                    // the current user triggers a warning and the old value is put back. Unknown
                    // or empty codes are left as typed.
                    if (TradeSettings.TradeCacheService.Storage.GetItem(e.Value.ToString(), false)?.Retail == true)
                    {
                        row.Storage = "";
                    }
                    else if (!TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(e.Value.ToString(), -1))
                    {
                        MessageBox.Show(string.Format(QuataVik.SME.Trade.Common.Resources.StorageNotAvailForUser,
                            Settings.LoginService.UserName, e.Value.ToString()), Settings.ProgramName,
                            MessageBoxButton.OK, MessageBoxImage.Warning);

                        row.Storage = oldValue;
                    }
                }
            }
            else if (e.Column == _barCodeCol)
            {
                if (e.Value != null)
                {
                    string? unitCode;
                    // The barcode lookup also returns the unit bound to that barcode through the
                    // out parameter; an unknown barcode leaves the row unchanged.
                    MaterialCacheRow? materialCacheRow = TradeSettings.TradeCacheService.Material.GetItemByBarCode(e.Value.ToString(), out unitCode);
                    // Change BarCode and other values related to this value.
                    if (materialCacheRow != null)
                    {
                        row.BarCode = materialCacheRow.BarCode;
                        row.ItemType = materialCacheRow.Type;
                        row.ItemName = materialCacheRow.Caption;
                        row.ItemID = materialCacheRow.Id;
                        row.ItemCode = materialCacheRow.MTCode;
                        row.UnitCode = unitCode;
                        // As in the drop-down handler, the unit column is rebound to the units of
                        // the item found by barcode.
                        _unitCodeCol.DataView = new MTQntUnits(materialCacheRow.MTCode, false, false, "", "0", true);
                        row.VAT = materialCacheRow.VAT;
                        // Goods with no storage take the header storage, and services are marked
                        // as not needing one.
                        if (string.IsNullOrWhiteSpace(row.Storage) && materialCacheRow.Type == GoodsTypesSE.Good.Value)
                        {
                            row.Storage = _storage.Code;
                        }
                        else if (materialCacheRow.Type == GoodsTypesSE.Service.Value)
                        {
                            row.IsStorageRequired = false;
                        }
                        // Pricing follows the same rules as the drop-down handler: the price list
                        // is used outside retail mode and for services, and the result is rounded
                        // to the document's price precision.
                        if (!_retail || row.ItemType == GoodsTypesSE.Service.Value)
                        {
                            row.Price = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(_priceListType,
                                _vatType, row.ItemID, row.UnitCode, _date.EditValue.Value, _currCode.Code);

                            row.Price = Methods.RoundPrice(row.Price, _priceListTypeRoundDgr);
                        }
                        else if (!string.IsNullOrWhiteSpace(_priceListType))
                        {
                            // In retail mode with discounts, the price-list price is read and
                            // rounded before the row sums are recalculated.
                            if (_useDiscount)
                            {
                                row.Price = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(_priceListType,
                                    _vatType, row.ItemID, row.UnitCode, _date.EditValue.Value, _currCode.Code);

                                row.Price = Methods.RoundPrice(row.Price, _priceListTypeRoundDgr);

                                if (row.Price == decimal.Zero)
                                {
                                    if (row.Discount != decimal.Zero)
                                    {
                                        row.Price = ((row.Price * 100) / (100 - row.Discount)).RoundAs(2);
                                    }
                                }
                                else
                                {
                                    row.Discount = (100 * (row.Price - row.Price) / row.Price).RoundAs(2);
                                }

                                CalculateGridRowSummaAndDiscountSumma(row);
                            }
                        }
                        else
                        {
                            // Without a price list the existing price is kept, and the sums are
                            // recalculated with a flag telling whether that price is zero.
                            CalculateGridRowSummaAndDiscountSumma(row, row.Price == decimal.Zero);
                        }

                        QntUnitCacheRow? qntUnitCacheRow = TradeSettings.TradeCacheService.QntUnit.GetItem(row.UnitCode);
                        row.UnitBrief = qntUnitCacheRow != null ? qntUnitCacheRow.Brief : "";

                        // Only goods keep a storage, so any other item type has its storage
                        // cleared after pricing.
                        if (row.ItemType != GoodsTypesSE.Good.Value)
                        {
                            row.Storage = "";
                        }
                    }
                }
            }
            else if (e.Column == _unitCodeCol)
            {
                // Change UnitCode and other values related to this value.
                if (e.Value != null && !string.IsNullOrWhiteSpace(e.Value.ToString()))
                {
                    // Only a non-blank unit code is applied; UnitChanged receives both the new and
                    // the old unit code.
                    UnitChanged(e.Value.ToString(), oldValue, row);
                }
            }
            else if (e.Column == _quantityCol)
            {
                // Bonus, price and marking updates run only when the quantity really changed and
                // the old quantity was non-zero. The row summa below is recomputed in every case.
                if ((decimal)e.OldValue != (decimal)e.Value && (decimal)e.OldValue != decimal.Zero)
                {
                    row.Quantity = (decimal)e.Value;
                    if (row.ItemType == GoodsTypesSE.Good.Value)
                    {
                        if ((decimal)e.OldValue != decimal.Zero && (decimal)e.Value != decimal.Zero)
                        {
                            // Used and accumulated bonuses are scaled by the quantity ratio.
                            // Example: quantity 2 changed to 3 with used bonus 4.00 gives 3 × 4 /
                            // 2 = 6.00.
                            row.UsedBonus = (((decimal)e.Value * row.UsedBonus) / (decimal)e.OldValue).RoundAs(2);
                            row.AccumulatedBonus = (((decimal)e.Value * row.AccumulatedBonus) / (decimal)e.OldValue).RoundAs(2);
                            _usedBonus = _usedBonus - (decimal)e.OldValue + row.UsedBonus;
                        }
                    }
                    if (!_retail || row.ItemType == GoodsTypesSE.Service.Value)
                    {
                        // A zero price is filled from the price list when a price list is set,
                        // outside retail mode or for services.
                        if (row.Price == decimal.Zero && _priceListType != "")
                        {
                            row.Price = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(_priceListType,
                                _vatType, row.ItemID, row.UnitCode, _date.EditValue.Value, _currCode.Code);

                            row.Price = Methods.RoundPrice(row.Price, _priceListTypeRoundDgr);
                        }
                    }

                    // The marking status is refreshed because the needed number of marking codes
                    // follows the quantity.
                    ChangeMarkingStatus(row);
                }

                // Example: quantity 3 at price 10.50 gives summa 31.50, before the discount
                // calculation adjusts it.
                row.Summa = ((decimal)e.Value * row.Price).RoundAs(2);
                CalculateGridRowSummaAndDiscountSumma(row);
            }
            else if (e.Column == _priceCol)
            {
                // A manual price also becomes the begin price and the discount price, so discounts
                // are measured from the new price; true is passed to the sum calculation.
                if ((decimal)e.OldValue != (decimal)e.Value)
                {
                    row.Price = Methods.RoundPrice((decimal)e.Value, _priceListTypeRoundDgr);
                    row.BeginPrice = row.Price;
                    row.DiscountPrice = row.Price;
                    CalculateGridRowSummaAndDiscountSumma(row, true);
                }
            }
            else if (e.Column == _discountCol)
            {
                // Editing the discount only triggers recalculation, with true as the second
                // argument as for a manual price.
                CalculateGridRowSummaAndDiscountSumma(row, true);
            }
            else if (e.Column == _discountPriceCol)
            {
                // The typed discount price is rounded to the price precision, and the discount
                // percent is derived from the begin price. Example: begin price 200 and discount
                // price 150 give (200 − 150) / 200 × 100 = 25.00. A zero begin price skips this
                // step to avoid division by zero.
                row.DiscountPrice = Methods.RoundPrice((decimal)e.Value, _priceListTypeRoundDgr);
                if (row.BeginPrice != decimal.Zero)
                {
                    row.Discount = (100 * (row.BeginPrice - row.DiscountPrice) / row.BeginPrice).RoundAs(2);
                    CalculateGridRowSummaAndDiscountSumma(row);
                    // A discount of 1000 percent or more in either direction undoes the edit:
                    // discount and discount sum return to zero, and the summa to begin price ×
                    // quantity. Example: begin price 1 and discount price 20 give −1900, so the
                    // row is reset.
                    if (row.Discount / 1000 >= 1 || row.Discount / 1000 <= -1)
                    {
                        row.Discount = 0;
                        row.DiscountPrice = row.BeginPrice;
                        row.DiscountSumma = 0;
                        row.Summa = row.BeginPrice * row.Quantity;
                    }
                }
            }
            else if (e.Column == _summaCol)
            {
                // A typed summa sets the discount price to summa ÷ quantity, rounded to 2 places
                // and then to the price precision. Example: summa 90 and quantity 4 give 22.50.
                // Without discounts the price follows it. A zero quantity skips this step.
                if (row.Quantity != decimal.Zero)
                {
                    row.DiscountPrice = Methods.RoundPrice((row.Summa / row.Quantity).RoundAs(2), _priceListTypeRoundDgr);
                    if (!_useDiscount)
                    {
                        row.Price = row.DiscountPrice;
                    }
                }
                // With discounts in use and a non-zero price, the percent and the discount sum are
                // derived. Example: price 25, discount price 22.50, quantity 4 and summa 90 give
                // discount 10.00 and discount sum 10.00.
                if (row.Price != decimal.Zero && _useDiscount)
                {
                    row.Discount = (100 * (row.Price - row.DiscountPrice) / row.Price).RoundAs(2);
                    row.DiscountSumma = (row.Quantity * row.Price - row.Summa).RoundAs(2);
                }
            }
            else if (e.Column == _discountSummCol)
            {
                row.Summa = (row.Quantity * row.Price - row.Summa).RoundAs(16);
                row.Price = Methods.RoundPrice((row.Summa / row.Quantity).RoundAs(2), _priceListTypeRoundDgr);
                // The discount percent is only recomputed for a non-zero price, since it divides
                // by the price.
                if (row.Price != decimal.Zero)
                {
                    row.Discount = (100 * (row.Price - row.DiscountPrice) / row.Price).RoundAs(2);
                }
            }

            // Every branch that does not return ends by recalculating the document totals and
            // notifying the row listener with the edited row.
            CalculateDocumentSumma();
            _rowInfoChange?.Invoke(row);
        }
        #endregion
    }
}
