/*
 * Handles grid events for the bill window: it enables or disables the spec toolbar buttons,
 * recalculates a specification row after one of its cells is edited, and blocks editors that do
 * not apply to a row. The cell-edit handler sorts edits by column. Item, barcode and storage edits
 * reload item data from the trade cache or the trade client. Price, discount and sum edits
 * recompute the row's other money fields from the edited one. After every edit it reruns auto
 * discount if enabled, recalculates document totals and marking status, and raises RowInfoChange.
 * Party allocations are kept in PO.MTExpDocSelectedPartiesList, matched to rows by GridRow equal
 * to RowID, and are removed whenever an edit invalidates them.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Trade.Client.Data.DropDowns;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DropDown;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Editors;
using System.Windows;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Helpers;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    public partial class MTBillWindow : MTInvoiceBaseWindow<MTBill>
    {
        /// <summary>
        /// Refreshes the toolbar buttons when the grid changes; nothing is touched for offline
        /// documents or in view mode.
        /// </summary>
        private void MTBillGrid_RefreshButtons(object sender, EventArgs e)
        {
            if (IsOfflineDoc || _viewMode == WindowViewMode.View)
                return;

            // Either the window is in full mode and is read-only after a check print, or no auto
            // discount mode is on; each optional button is null-checked because it may not exist
            // in this window.
            if (_mtBillSimpleMode == false && (_readOnlyAfterCheckPrint || !_anyAutoDiscountModeIsEnabled))
            {
                if (_complect != null)
                    _complect.IsEnabled = !_readOnlyAfterCheckPrint;
                if (_paramUseDiscount)
                    _discount.IsEnabled = !_readOnlyAfterCheckPrint;
                if (_weight != null)
                    _weight.IsEnabled = !_readOnlyAfterCheckPrint;
                if (_mtBillSimpleMode == false && _allowUseBonus)
                    _calcBonus.IsEnabled = !_readOnlyAfterCheckPrint;
                if (_filteredSearch != null)
                    _filteredSearch.IsEnabled = !_readOnlyAfterCheckPrint;
                _increase.IsEnabled = !_readOnlyAfterCheckPrint;
                _decrease.IsEnabled = !_readOnlyAfterCheckPrint;
                if (_mtFavorites != null)
                    _mtFavorites.IsEnabled = !_readOnlyAfterCheckPrint;
                if (_substituteItems != null)
                    _substituteItems.IsEnabled = !_readOnlyAfterCheckPrint;
                if (_eMarkReceipt != null)
                    _eMarkReceipt.IsEnabled = !_readOnlyAfterCheckPrint;
                // Every button in this branch follows the same rule: it is enabled only while the
                // document is not read-only after a check print.
                _actualQuantitiesCheck?.IsEnabled = !_readOnlyAfterCheckPrint;
            }
            else if (_anyAutoDiscountModeIsEnabled)
            {
                // With an auto discount mode on, button access is delegated to the shared auto
                // discount routine instead of being set here.
                AutoCalcDiscountAdjustControlsAccessibility(true);
            }
        }

        /// <summary>
        /// Recomputes the edited row's dependent fields for the column that changed, then refreshes
        /// document-level totals, marking status and listeners.
        /// </summary>
        private void MTBillTableView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Rows that cannot be resolved to a specification row are ignored.
            var r = (MTBillSpecificationRow)_mtBillGrid.Grid.GetRow(e.RowHandle);
            if (r == null)
                return;
            // The old value is kept as text so a rejected storage can be restored and UnitChanged
            // can compare units.
            string cellOldValue = "";
            if (e.OldValue != null)
                cellOldValue = e.OldValue.ToString();

            // Every row calculation needs the document date for price lookups, so the edit is
            // stopped and focus is moved to the date when it is invalid or empty.
            if (!_date.DoValidate() || _date.EditValue == null)
            {
                ControlsHelper.SetFocus(_date, true);
                QuataVik.SME.Core.UI.MessageBox.Show(QuataVik.SME.Common.Resources.ValidateEmptyDate, Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            if (e.Column == _itemCodeCol)
            {
                try
                {
                    if (e.Value == null)//удаляем позицию
                    {
                        // Clearing the item code drops the row's party allocations and resets
                        // every item, money and marking field to an empty state.
                        PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == r.RowID);
                        r.Storage = "";
                        r.BarCode = "";
                        r.ItemID = -1;
                        r.ItemCode = "";
                        r.ItemName = "";
                        r.UnitBrief = "";
                        r.UnitCode = "";
                        r.Quantity = 0;
                        r.Price = 0;
                        r.Summa = 0;
                        r.DiscountSumma = 0;
                        r.IsPartySelected = null;
                        r.MarkingList.Clear();
                        r.MarkingStatus = "";
                    }
                    else
                    {
                        // A new item invalidates any parties chosen for the previous one.
                        if (r.IsPartySelected == true)
                            PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == r.RowID);

                        ChangeItemCodeValue(e.Value.ToString(), r);

                        // In FEFO mode the quantity is spread over parties by expiry date right
                        // away, and the row is then flagged as having parties.
                        if (_distributByFEFO && r.ItemType == ItemTypesSE.Goods)
                        {
                            DistributeQtyByExpiredDate(r.RowID, r.Storage, r.ItemCode, r.UnitCode, r.Quantity);
                            r.IsPartySelected = true;
                        }
                    }
                }
                catch (Exception)
                {
                    // Any failure while loading the item leaves the row in the same empty state as
                    // clearing the code.
                    r.Storage = "";
                    r.BarCode = "";
                    r.ItemID = -1;
                    r.ItemCode = "";
                    r.ItemName = "";
                    r.UnitBrief = "";
                    r.UnitCode = "";
                    r.Quantity = 0;
                    r.Price = 0;
                    r.Summa = 0;
                    r.DiscountSumma = 0;
                    r.IsPartySelected = null;
                    r.MarkingList.Clear();
                    r.MarkingStatus = "";
                }
            }
            else if (e.Column == _storageCol)
            {
                // Blank storage values are ignored and keep the edited value.
                if (e.Value != null && !string.IsNullOrWhiteSpace(e.Value.ToString()))
                {
                    if (TradeSettings.TradeCacheService.Storage.GetItem(e.Value.ToString()) != null)
                    {
                        // A retail storage is not kept on the row; a storage the user may not use
                        // is rejected with a warning and rolled back to the old value.
                        if (TradeSettings.TradeCacheService.Storage.GetItem(e.Value.ToString())?.Retail == true)
                        {
                            r.Storage = "";
                        }
                        else if (!TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(e.Value.ToString()))
                        {
                            QuataVik.SME.Core.UI.MessageBox.Show(string.Format(TradeResources.StorageNotAvailForUser, Settings.LoginService.UserName, e.Value.ToString()),
                                            Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
                            r.Storage = cellOldValue;
                        }
                        else if (r.ItemType == GoodsTypesSE.Good && r.IsPartySelected == true)
                        {
                            // A valid new storage for a good invalidates its party allocations,
                            // which were chosen from the old storage.
                            PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == r.RowID);
                            r.IsPartySelected = false;
                        }
                    }
                }
            }
            else if (e.Column == _barCodeCol)
            {
                if (e.Value != null && !string.IsNullOrWhiteSpace(e.Value.ToString()))
                {
                    // The barcode lookup also returns the unit tied to that barcode, which becomes
                    // the row's unit.
                    MaterialCacheRow? mt = TradeSettings.TradeCacheService.Material.GetItemByBarCode(e.Value.ToString(), out var unitCode);
                    if (mt != null)
                    {
                        if (_paramUseDiscount && !_alwaysCalcDiscountAuto)
                        {
                            // With manual discounts, the row starts from the document discount
                            // percent. Without a discount price list the item's own discount
                            // replaces it when the row discount is zero or the item discount is
                            // non-zero.
                            r.Discount = _discountPercent.Value;
                            if (string.IsNullOrWhiteSpace(DiscountPriceListType))
                            {
                                if (r.Discount == 0 || mt.Discount != 0)
                                    r.Discount = mt.Discount;
                            }
                        }

                        // A barcode already on the row is kept; the item's barcode fills it only
                        // when it is empty.
                        r.BarCode = string.IsNullOrWhiteSpace(r.BarCode) ? mt.BarCode : r.BarCode;
                        r.ItemType = mt.Type;
                        r.ItemName = mt.Caption;
                        r.ItemID = mt.Id;
                        r.ItemCode = mt.MTCode;
                        r.UnitCode = unitCode!;
                        // The unit column's lookup list is rebuilt for the new item so only its
                        // units can be chosen.
                        _unitCodeCol.DataView = new MTQntUnits(mt.MTCode);
                        r.VAT = mt.VAT;
                        // Goods without a storage take the document storage, while services are
                        // marked as not needing one.
                        if (string.IsNullOrWhiteSpace(r.Storage) && mt.Type == GoodsTypesSE.Good)
                            r.Storage = _storage.Code;
                        else if (mt.Type == GoodsTypesSE.Service)
                            r.IsStorageRequired = false;

                        // Outside retail, and for services, the price comes from the document
                        // price list and VAT type at the document date and currency, rounded to
                        // the price list's precision.
                        if (!_retail || r.ItemType == GoodsTypesSE.Service)
                        {
                            r.Price = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(_priceListType, _vatType, r.ItemID, r.UnitCode, _date.EditValue.Value, _currCode.Code);
                            r.Price = Methods.RoundPrice(r.Price, _priceListTypeRoundDgr);
                            if (!_paramUseDiscount || !_alwaysCalcDiscountAuto)
                            {
                                // The discount price and sums are recalculated unless discounts
                                // are applied automatically; the flag passed is true when the
                                // discount price is zero.
                                CalculateGridRowDiscountPrice(ref r);
                                CalculateGridRowSummaAndDiscountSumma(ref r, r.DiscountPrice == 0);
                            }
                        }
                        else
                        {
                            // In retail, goods are priced from the storage's retail quantity and
                            // price rows for the unit's coefficient; the first row's price is used
                            // when any exist.
                            var qntUnit = TradeSettings.TradeCacheService.Material.GetQntUnit(r.ItemID, r.UnitCode);
                            if (qntUnit != null)
                            {
                                var param = new MTRetailQtyAndPriceDataProvider.Param
                                {
                                    MTCode = r.ItemCode,
                                    UnitCoef = qntUnit.Coef,
                                    Storage = r.Storage,
                                    Date = _date.EditValue.Value
                                };
                                var retail_details = new MTRetailQtyAndPriceDataProvider(TradeSettings.CreateTradeClient()).GetRows(param);
                                if (retail_details.Count > 0)
                                    r.Price = Methods.RoundPrice(retail_details[0].Price, _priceListTypeRoundDgr);

                                // The price column's lookup is switched to the retail price rows
                                // for the same item, unit coefficient, storage and date.
                                _priceCol.DataView = new MTRetailQtyAndPrice(r.ItemCode, qntUnit.Coef, r.Storage, _date.EditValue.Value);
                            }

                            if (!string.IsNullOrWhiteSpace(_priceListType))
                            {
                                if (_paramUseDiscount)
                                {
                                    if (!_alwaysCalcDiscountAuto)
                                    {
                                        if (string.IsNullOrWhiteSpace(DiscountPriceListType))
                                        {
                                            // Without a discount price list, the document price
                                            // list price is taken as the discount price, and the
                                            // price or discount is derived from it.
                                            r.DiscountPrice = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(_priceListType, _vatType, r.ItemID, r.UnitCode, _date.EditValue.Value, _currCode.Code);
                                            r.DiscountPrice = Methods.RoundPrice(r.DiscountPrice, _priceListTypeRoundDgr);

                                            if (r.Price == 0)
                                            {
                                                if (r.Discount != 0)
                                                    r.Price = (r.DiscountPrice * 100 / (100 - r.Discount)).RoundAs();
                                                else
                                                    r.Price = r.DiscountPrice;
                                            }
                                            else
                                                r.Discount = (100 * (r.Price - r.DiscountPrice) / r.Price).RoundAs();

                                            CalculateGridRowSummaAndDiscountSumma(ref r, false);
                                        }
                                        else
                                        {
                                            CalculateGridRowDiscountPrice(ref r);
                                            CalculateGridRowSummaAndDiscountSumma(ref r, r.DiscountPrice == 0);
                                        }
                                    }
                                }
                                else
                                    CalculateGridRowSummaAndDiscountSumma(ref r, false);
                            }
                            else
                            {
                                if (!_paramUseDiscount || !_alwaysCalcDiscountAuto)
                                {
                                    CalculateGridRowDiscountPrice(ref r);
                                    CalculateGridRowSummaAndDiscountSumma(ref r, r.DiscountPrice == 0);
                                }
                            }
                        }

                        // The unit's short name comes from the unit cache and is empty when the
                        // unit is unknown.
                        var unit_mt = TradeSettings.TradeCacheService.QntUnit.GetItem(r.UnitCode);
                        r.UnitBrief = unit_mt != null ? unit_mt.Brief : "";

                        // Goods start with no parties chosen, while services lose any storage and
                        // have no party state at all.
                        if (r.ItemType == GoodsTypesSE.Good)
                        {
                            r.IsPartySelected = false;
                        }
                        else
                        {
                            r.Storage = "";
                            r.IsPartySelected = null;
                        }

                        // A new item invalidates any markings scanned for the previous one.
                        r.MarkingList.Clear();
                        r.MarkingStatus = "";
                    }
                }
            }
            else if (e.Column == _unitCodeCol)
            {
                // A unit change is handled only when a unit is given and the row already has an
                // item.
                if (e.Value != null && !string.IsNullOrWhiteSpace(e.Value.ToString()) && !string.IsNullOrWhiteSpace(r.ItemCode))
                    UnitChanged(e.Value.ToString(), cellOldValue, ref r);
            }
            else if (e.Column == _quantityCol)
            {
                // A change from a non-zero quantity invalidates existing allocations. FEFO mode
                // redistributes the new quantity by expiry date; otherwise the user is told and
                // the chosen parties are dropped.
                if ((decimal)e.OldValue != (decimal)e.Value && (decimal)e.OldValue != 0)
                {
                    if (r.ItemType == GoodsTypesSE.Good)
                    {
                        if (_distributByFEFO)
                        {
                            PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == r.RowID);
                            DistributeQtyByExpiredDate(r.RowID, r.Storage, r.ItemCode, r.UnitCode, (decimal)e.Value);
                            r.IsPartySelected = true;
                        }
                        else
                        {
                            if (r.IsPartySelected == true)
                            {
                                QuataVik.SME.Core.UI.MessageBox.Show(TradeResources.ForRowSelectedParties,
                                                Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Information);
                                PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == r.RowID);
                                r.IsPartySelected = false;
                            }
                        }
                    }

                    // The new quantity is stored before pricing, and a row with no price is priced
                    // from the price list if one is set, outside retail or for services.
                    r.Quantity = (decimal)e.Value;
                    if ((!_retail || r.ItemType == GoodsTypesSE.Service) && r.Price == 0 && _priceListType != "")
                    {
                        r.Price = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(_priceListType, _vatType, r.ItemID, r.UnitCode, _date.EditValue.Value, _currCode.Code);
                        r.Price = Methods.RoundPrice(r.Price, _priceListTypeRoundDgr);
                    }
                }
                else if ((decimal)e.OldValue != (decimal)e.Value && (decimal)e.OldValue == 0)
                {
                    // A first quantity entered from zero only needs a FEFO distribution because
                    // there are no allocations to drop yet.
                    if (_distributByFEFO && r.ItemType == ItemTypesSE.Goods)
                    {
                        DistributeQtyByExpiredDate(r.RowID, r.Storage, r.ItemCode, r.UnitCode, (decimal)e.Value);
                        r.IsPartySelected = true;
                    }
                }

                // Example: quantity 3 at discount price 40 gives sum 120 before the full
                // recalculation.
                r.Summa = ((decimal)e.Value * r.DiscountPrice).RoundAs();
                CalculateGridRowSummaAndDiscountSumma(ref r, false);
            }
            else if (e.Column == _priceCol)
            {
                // A price edit that leaves the value unchanged triggers no recalculation.
                if ((decimal)e.OldValue != (decimal)e.Value)
                {
                    r.Price = Methods.RoundPrice((decimal)e.Value, _priceListTypeRoundDgr);
                    // With a discount price list, the discount follows from the fixed discount
                    // price, e.g. price 200 and discount price 150 give 25.
                    if (!string.IsNullOrWhiteSpace(DiscountPriceListType) && r.Price != 0 && r.DiscountPrice != 0)
                        r.Discount = (100 * (r.Price - r.DiscountPrice) / r.Price).RoundAs();
                    // The flag passed is true when no discount price list is set or the discount
                    // price is zero.
                    CalculateGridRowSummaAndDiscountSumma(ref r, string.IsNullOrWhiteSpace(DiscountPriceListType) || r.DiscountPrice == 0);
                }
            }
            else if (e.Column == _discountCol)
            {
                // A discount percent edit only needs the sums recomputed from it.
                CalculateGridRowSummaAndDiscountSumma(ref r, true);
            }
            else if (e.Column == _discountPriceCol)
            {
                // The typed discount price is rounded first, and the discount percent is derived
                // from it only when there is a price to compare with.
                r.DiscountPrice = Methods.RoundPrice((decimal)e.Value, _priceListTypeRoundDgr);
                if (r.Price != 0)
                {
                    r.Discount = (100 * (r.Price - r.DiscountPrice) / r.Price).RoundAs();
                    CalculateGridRowSummaAndDiscountSumma(ref r, false);
                    // A derived discount of 1000 or more in size is discarded, restoring an
                    // undiscounted row; e.g. price 1 and discount price -20 give discount 2100, so
                    // the row resets.
                    if (r.Discount / 1000 >= 1 || r.Discount / 1000 <= -1)
                    {
                        r.Discount = 0;
                        r.DiscountPrice = r.Price;
                        r.DiscountSumma = 0;
                        r.Summa = r.Price * r.Quantity;
                    }
                }
            }
            else if (e.Column == _summaCol)
            {
                // A typed sum is spread over the quantity, e.g. sum 250 for quantity 2 gives
                // discount price 125; a zero quantity leaves the unit prices untouched.
                if (r.Quantity != 0)
                {
                    r.DiscountPrice = Methods.RoundPrice((r.Summa / r.Quantity).RoundAs(), _priceListTypeRoundDgr);
                    if (!_paramUseDiscount)
                        r.Price = r.DiscountPrice;
                }
                // With price 150 and discount price 125 this gives discount about 16.67 before
                // RoundAs, and discount sum 300 - 250 = 50.
                if (r.Price != 0 && _paramUseDiscount)
                {
                    r.Discount = (100 * (r.Price - r.DiscountPrice) / r.Price).RoundAs();
                    r.DiscountSumma = ((r.Quantity * r.Price).RoundAs() - r.Summa).RoundAs();
                }

                // Without discounts the sum fully defines the price, so the price is recomputed
                // from sum over quantity.
                if (!_paramUseDiscount && r.Quantity != 0)
                {
                    r.Price = (r.Summa / r.Quantity).RoundAs();
                    r.Price = Methods.RoundPrice(r.Price, _priceListTypeRoundDgr);
                }

                // The discount sum is kept only while a discount exists and is zeroed otherwise.
                if (r.Discount != 0)
                {
                    r.DiscountSumma = ((r.Quantity * r.Price).RoundAs() - r.Summa).RoundAs();
                }
                else
                {
                    r.DiscountSumma = 0;
                }
            }
            else if (e.Column == _discountSummCol)
            {
                // Example: quantity 2, price 150 and discount sum 50 give sum 250, discount price
                // 125 and discount about 16.67 before RoundAs.
                r.Summa = (r.Quantity * r.Price - r.DiscountSumma).RoundAs();
                if (r.Quantity != 0)
                    r.DiscountPrice = Methods.RoundPrice((r.Summa / r.Quantity).RoundAs(), _priceListTypeRoundDgr);
                if (r.Price != 0)
                {
                    r.Discount = (100 * (r.Price - r.DiscountPrice) / r.Price).RoundAs();
                }
            }

            // Automatic discounts are recalculated after every edit so a manual change cannot
            // stand against them.
            if (_paramUseDiscount && _alwaysCalcDiscountAuto)
                On_DiscountClick();

            // Document totals and the row's marking status are refreshed for every column,
            // including edits that no branch above handled.
            CalculateDocumentSumma();
            ChangeMarkingStatus(r);

            // Listeners get the updated row last, after all its fields and the totals are set.
            RowInfoChange?.Invoke(r);
        }

        /// <summary>
        /// Cancels editor opening for cells that must not be edited by hand.
        /// </summary>
        private void MTBillTableView_ShowingEditor(object sender, ShowingEditorEventArgs e)
        {
            if (e.Row == null)
                return;

            var r = (MTBillSpecificationRow)e.Row;

            // Gift rows cannot be edited in any column.
            if (r.IsGift)
            {
                e.Cancel = true;
                return;
            }

            // Services have no storage, parties or markings, so those cells are locked for them.
            if (r.ItemType == GoodsTypesSE.Service)
            {
                if (e.Column == _storageCol || e.Column == _partyCol || e.Column == _rowMarkingListCol)
                {
                    e.Cancel = true;
                    return;
                }
            }
            else if (e.Column == _itemNameCol)
            {
                // A good's name comes from its item code, so the name cell is locked for goods
                // only.
                if (r.ItemType == GoodsTypesSE.Good)
                {
                    e.Cancel = true;
                }
            }
        }
    }
}
