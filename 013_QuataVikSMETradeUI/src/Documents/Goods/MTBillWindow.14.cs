/*
 * Keeps a sales bill's payment and discount figures consistent as grid rows, payment fields and
 * device input change. Editor change handlers recalculate the change or amount due and lock
 * auto-discount controls. Row helpers fill each row, derive its discount percent, discount price,
 * sum and discount sum from one another, and settle parties when a quantity changes.
 * CalcSummAndSummVAT totals the rows into the document sum and VAT. The national-currency sum is
 * then converted from that total. Scanner and card-reader overrides feed barcodes into the same
 * add-goods and buyer lookup paths.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO.Ports;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

using DevExpress.Utils;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Layout.Core;

using QuataVik.SME.Common;
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Constants;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Client.Data;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Client.Data.DropDowns;
using QuataVik.SME.Trade.Common;
using static QuataVik.SME.Trade.Common.CommonConst;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.EMarkReceiptClient.Models;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    public partial class MTBillWindow : MTInvoiceBaseWindow<MTBill>
    {
        private void SummaCash_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            // Reacts only when the amount really changed, so reassigning the same value does not
            // recalculate or lock the auto-discount controls.
            if ((decimal)e.NewValue != (decimal)e.OldValue)
            {
                // Paying more or less cash moves the balance between change and amount still due,
                // so this runs before the controls are adjusted.
                UpdateChangeOrPaySum();
                if (_anyAutoDiscountModeIsEnabled)
                {
                    AutoCalcDiscountAdjustControlsAccessibility(false);
                }
            }
        }

        private void OtherPaymentTypes_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            // Other payment types only affect the auto-discount controls here; the change or due
            // figure is not recalculated in this handler.
            if ((decimal)e.NewValue != (decimal)e.OldValue && _anyAutoDiscountModeIsEnabled)
            {
                AutoCalcDiscountAdjustControlsAccessibility(false);
            }
        }

        private void SummaPrePayment_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if ((decimal)e.NewValue != (decimal)e.OldValue && _anyAutoDiscountModeIsEnabled)
            {
                AutoCalcDiscountAdjustControlsAccessibility(false);
            }
        }

        private void SummaChange_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            // A negative value is drawn in red; otherwise the field borrows the cash field's
            // foreground, so both stay consistent with the current theme.
            if ((decimal)e.NewValue < 0m)
            {
                (_summaChange as Control).Foreground = Brushes.Red;
            }
            else
            {
                (_summaChange as Control).Foreground = (_summaCash as Control).Foreground;
            }
            if (_anyAutoDiscountModeIsEnabled)
            {
                AutoCalcDiscountAdjustControlsAccessibility(false);
            }
            if (_isShowPoleDisplay)
            {
                // Deleted rows are excluded from the count, so a bill holding only deleted rows is
                // treated as empty.
                int rowCount = CalcMTBillListRowCount(false);
                if (rowCount == 0)
                {
                    // With no live rows the pole display is cleared instead of showing a zero
                    // total; the flag passed says whether _partCode is blank.
                    ClearPoleDisplay(String.IsNullOrWhiteSpace(_partCode));
                    return;
                }
                // The total is sent first and the row count after it.
                SetTotalInfoToPoleDisplay();
                SetRowCountInfoToPoleDisplay(rowCount);
            }
        }

        private void AddedBonus_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            // The bonus item is shown only for a non-zero bonus; any zero value, including after a
            // reset, collapses its layout item.
            if ((decimal)e.NewValue != 0m)
            {
                (_addedBonus.Parent as QuataVik.SME.Core.UI.Controls.LayoutItemWithRequired).Visibility = Visibility.Visible;
            }
            else
            {
                (_addedBonus.Parent as QuataVik.SME.Core.UI.Controls.LayoutItemWithRequired).Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Recomputes every row from one of its discount fields, then refreshes the document
        /// totals. The default applies the common discount percent to all rows.
        /// </summary>
        private void CalculateDiscount(CommonConst.JSDiscType discountType = CommonConst.JSDiscType.JSDT_CO)
        {
            switch (discountType)
            {
                case CommonConst.JSDiscType.JSDT_IN://ըստ Տոկոս -> գին ու գումար

                    // Percent drives the rest. Example: Price 1000, Discount 10, Quantity 3 gives
                    // DiscountPrice 900 before price-list rounding, Summa 2700 and DiscountSumma
                    // 3000 - 2700 = 300.
                    foreach (MTBillSpecificationRow MTBillGridRow in _mtBillList)
                    {
                        MTBillGridRow.DiscountPrice = Methods.RoundPrice((MTBillGridRow.Price * (1m - MTBillGridRow.Discount / 100m)).RoundAs(2), _priceListTypeRoundDgr, true);
                        MTBillGridRow.Summa = (MTBillGridRow.Quantity * MTBillGridRow.DiscountPrice).RoundAs(2);
                        MTBillGridRow.DiscountSumma = (MTBillGridRow.Quantity * MTBillGridRow.Price).RoundAs(2) - MTBillGridRow.Summa;
                    }
                    break;
                case CommonConst.JSDiscType.JSDT_DP:// ըստ Գին -> տոկոս ու գումար

                    // Discount price drives the rest. Example: Price 1000, DiscountPrice 850,
                    // Quantity 2 gives Discount 15, Summa 1700 and DiscountSumma 300. A zero Price
                    // yields a 0 percent and avoids division by zero.
                    foreach (MTBillSpecificationRow MTBillGridRow in _mtBillList)
                    {
                        MTBillGridRow.Discount = (MTBillGridRow.Price == 0m) ? 0m : (100m * (MTBillGridRow.Price - MTBillGridRow.DiscountPrice) / MTBillGridRow.Price).RoundAs(2);
                        MTBillGridRow.Summa = (MTBillGridRow.Quantity * MTBillGridRow.DiscountPrice).RoundAs(2);
                        MTBillGridRow.DiscountSumma = (MTBillGridRow.Quantity * MTBillGridRow.Price).RoundAs(2) - MTBillGridRow.Summa;

                    }
                    break;
                case CommonConst.JSDiscType.JSDT_SM://Ըստ Գումար -> տոկոս ու գին

                    // Row sum drives the rest. Example: Summa 1800, Quantity 2, Price 1000 gives
                    // DiscountPrice 900, Discount 10 and DiscountSumma 200. Rows with zero
                    // quantity are left unchanged to avoid dividing by zero.
                    foreach (MTBillSpecificationRow MTBillGridRow in _mtBillList)
                    {
                        if (MTBillGridRow.Quantity != 0m)
                        {
                            MTBillGridRow.DiscountPrice = Methods.RoundPrice((MTBillGridRow.Summa / MTBillGridRow.Quantity).RoundAs(2), _priceListTypeRoundDgr, true);
                            MTBillGridRow.Discount = (MTBillGridRow.Price == 0m) ? 0m : (100m * (MTBillGridRow.Price - MTBillGridRow.DiscountPrice) / MTBillGridRow.Price).RoundAs(2);
                            MTBillGridRow.DiscountSumma = (MTBillGridRow.Quantity * MTBillGridRow.Price).RoundAs(2) - MTBillGridRow.Summa;
                        }
                    }
                    break;
                case CommonConst.JSDiscType.JSDT_CO:
                    foreach (MTBillSpecificationRow MTBillGridRow in _mtBillList)
                    {
                        // The common percent overwrites every row's own discount, including rows
                        // that had a different per-row discount.
                        MTBillGridRow.Discount = _discountPercent.Value;

                        MTBillGridRow.DiscountPrice = Methods.RoundPrice((MTBillGridRow.Price * (1m - _discountPercent.Value / 100m)).RoundAs(2), _priceListTypeRoundDgr, true);

                        MTBillGridRow.Summa = (MTBillGridRow.Quantity * MTBillGridRow.DiscountPrice).RoundAs(2);
                        MTBillGridRow.DiscountSumma = (MTBillGridRow.Quantity * MTBillGridRow.Price).RoundAs(2) - MTBillGridRow.Summa;
                    }
                    break;
            }
            // Totals must be recomputed from the new row sums before the change and the
            // national-currency sum are derived from them.
            CalcSummAndSummVAT();
            UpdateChangeOrPaySum();
            // An AMD document copies the sum unconverted. Any other currency fetches the rate for
            // the document date. Example: sum 1000, Rate 400, Base 1 gives SummNCC 400000.
            if (_currCode.Code == "AMD")
            {
                PO.SummNCC = _summa.Value;
            }
            else
            {
                var exchangeRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code, _date.EditValue.Value);
                PO.ExchangeRate.Rate = exchangeRate.Rate;
                PO.ExchangeRate.Base = exchangeRate.Base;
                PO.SummNCC = (_summa.Value * PO.ExchangeRate.Rate / PO.ExchangeRate.Base).RoundAs(2);
            }
        }

        /// <summary>
        /// Copies goods data into a grid row, then works out its discount by the form's settings.
        /// The quantity argument -1 means take the quantity from _mQty_Weight.
        /// </summary>
        private void FillMTBillGridRow(MTBillSpecificationRow gridRow, MaterialCacheRow goodsRow, string unitCode, decimal price, decimal quantity = -1m)
        {
            gridRow.ItemType = goodsRow.Type;
            // Only goods carry a storage and a party flag. Non-goods get an empty storage and a
            // null flag, which ChangeRowQty reads as "no party handling".
            if (goodsRow.Type == GoodsTypesSE.Good)
            {
                gridRow.Storage = _storage.Code;
                gridRow.IsPartySelected = false;
            }
            else
            {
                gridRow.Storage = "";
                gridRow.IsPartySelected = null;
            }
            gridRow.ItemID = goodsRow.Id;
            gridRow.ItemCode = goodsRow.MTCode;
            gridRow.ItemName = goodsRow.Caption;
            gridRow.BarCode = goodsRow.BarCode;
            
            // An unknown unit code still sets the row's code but leaves an empty brief.
            var unit = TradeSettings.TradeCacheService.QntUnit.GetItem(unitCode);
            gridRow.UnitCode = unitCode;
            gridRow.UnitBrief = unit == null ? "" : unit.Brief;
            
            gridRow.VAT = goodsRow.VAT;
            if (quantity == -1)
            {
                gridRow.Quantity = _mQty_Weight;
            }
            else
            {
                gridRow.Quantity = quantity;
            }
            gridRow.Price = price;
            //NOTE: Use common discount
            if (_paramUseDiscount && !_alwaysCalcDiscountAuto)
            {
                gridRow.Discount = _discountPercent.Value;
                if (string.IsNullOrWhiteSpace(DiscountPriceListType))//NOTE: Սեղադրիչի զեղչի գինացուցակը սահմանված չլինելու դեպքում ապրանքն ունենալուց հետո ապա, ձևի սեղադրիչային զեղչի տոկոսը սահմանված չի լինում, տոկոսը վերցվում է ապրանքի զեղչայնացումից
                {
                    if (gridRow.Discount == 0m || goodsRow.Discount != 0m)
                    {
                        gridRow.Discount = goodsRow.Discount;
                    }
                }
            }
            // Each of these returns leaves the discount price unset here: no price list, a
            // non-retail bill or a service row, or discounts switched off.
            if (string.IsNullOrWhiteSpace(_priceListType))
            {
                return;
            }
            else if (!_retail || gridRow.ItemType == GoodsTypesSE.Service)
            {
                return;
            }
            else if (!_mDiscountUse)
            {
                return;
            }
            else if (!string.IsNullOrWhiteSpace(DiscountPriceListType))
            {
                // With a discount price list, the discount price comes from that list rather than
                // from the row's percent.
                CalculateGridRowDiscountPrice(ref gridRow);
            }
            else
            {
                // Otherwise the price of the same list for the document VAT type, date and
                // currency becomes the discount price, and the percent is derived from it.
                gridRow.DiscountPrice = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(_priceListType, _vatType, gridRow.ItemID, gridRow.UnitCode, _date.EditValue.Value, _currCode.Code);
                gridRow.DiscountPrice = Methods.RoundPrice(gridRow.DiscountPrice, _priceListTypeRoundDgr, true);
                if (gridRow.Price != 0m)
                {
                    gridRow.Discount = (100m * (gridRow.Price - gridRow.DiscountPrice) / gridRow.Price).RoundAs(2);
                }
                else
                {
                    // With a zero Price the base price is rebuilt from the discount. Example:
                    // DiscountPrice 900 and Discount 10 give Price 1000; with no discount Price
                    // equals DiscountPrice.
                    gridRow.Price = gridRow.Discount != 0m ? (gridRow.DiscountPrice * 100m / (100m - gridRow.Discount)).RoundAs(2) : gridRow.DiscountPrice;
                }
            }
        }

      
        private void UpdateChangeOrPaySum()
        {
            // Positive means change is owed, zero or negative means money is still due. Example:
            // paid 5000 on 4200 shows 800 as change; paid 3000 shows 1200 as due. The field always
            // shows the absolute value, and the label tells which case applies.
            _changeOrPaySum = (PaidSum() - _summa.Value);
            _summaChange.EditValue = Math.Abs(_changeOrPaySum);
            if (_changeOrPaySum <= 0)
            {
                (_summaChange.Parent as LayoutItemWithRequired).Label = QuataVik.SME.Trade.Common.Resources.ForPay;
                (_summaChange.Parent as LayoutItemWithRequired).Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#dd0326");
                (_summaChange as Control).Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#dd0326");
            }
            else
            {
                (_summaChange.Parent as LayoutItemWithRequired).Label = QuataVik.SME.Trade.Common.Resources.SummaChange;
                (_summaChange.Parent as LayoutItemWithRequired).Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#A9A9A9");
                (_summaChange as Control).Foreground = (_summaCash as Control).Foreground;
            }
        }

        /// <summary>
        /// Steps the focused row's quantity by one in either direction and removes the row when the
        /// quantity reaches zero or below. Errors, including a denied edit, are passed to the
        /// global error handler.
        /// </summary>
        private void IncreaseDecreaseRowQty(bool increase = true)
        {
            MTBillSpecificationRow focusedRow = null;
            try
            {
                // Editing rights are checked before anything changes; a denial is thrown as an
                // exception and reported by the catch below.
                if (!_mtBillGrid.AllowEdit && !(!_isAllowChangeGoodRowInBill & increase))
                {
                    throw new QuataVik.SME.Core.UI.ASException(QuataVik.SME.Common.Resources.AccessDenied, 20008);
                }
                if (_mtBillTableView.Grid.CurrentItem != null)
                {
                    focusedRow = (MTBillSpecificationRow)_mtBillTableView.Grid.CurrentItem;
                    // Gift rows are never stepped.
                    if (focusedRow != null && !focusedRow.IsGift)
                    {
                        if (_mtBillTableView.IsEditing)
                        {
                            // A cell still being edited is committed first, so the step applies to
                            // the committed quantity and is not overwritten by the pending edit.
                            _mtBillTableView.CommitEditing();
                        }
                        // The change is queued on the dispatcher, so it runs after the commit has
                        // been processed.
                        this.Dispatcher.BeginInvoke((Action)delegate
                        {
                            focusedRow.Quantity += increase ? +1 : -1;
                            if (focusedRow.Quantity <= 0)
                            {
                                // Parties chosen for the row are dropped together with it, so no
                                // party selection points at a missing row.
                                PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == focusedRow.RowID);
                                _mtBillList.Remove(focusedRow);
                                focusedRow = null;
                            }
                            else
                            {
                                ChangeRowQty(focusedRow);
                            }
                            // After a removal focusedRow is null, so ChangeMarkingStatus and
                            // RowInfoChange receive null.
                            CalculateDocumentSumma();
                            ChangeMarkingStatus(focusedRow);
                            RowInfoChange?.Invoke(focusedRow);
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                QuataVik.SME.Core.UI.Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Re-settles parties after a quantity change and recomputes the row sums from its current
        /// discount price.
        /// </summary>
        private void ChangeRowQty(MTBillSpecificationRow focusedRow)
        {
            // With FEFO distribution, a goods row's parties are rebuilt from scratch for the new
            // quantity by expiry date, and the row is marked as having parties.
            if (_distributByFEFO)
            {
                if (focusedRow.ItemType == GoodsTypesSE.Good)
                {
                    PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == focusedRow.RowID);
                    DistributeQtyByExpiredDate(focusedRow.RowID, focusedRow.Storage, focusedRow.ItemCode, focusedRow.UnitCode, focusedRow.Quantity);
                    focusedRow.IsPartySelected = true;
                }
            }
            else if (focusedRow.IsPartySelected != null)
            {
                // Manually chosen parties no longer match the new quantity, so the user is told,
                // the choice is discarded and the row is marked as unselected. A null flag
                // (non-goods) skips this.
                if ((bool)focusedRow.IsPartySelected)
                {
                    QuataVik.SME.Core.UI.MessageBox.Show(QuataVik.SME.Trade.Common.Resources.ForRowSelectedParties, QuataVik.SME.Core.UI.Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Information);
                    PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == focusedRow.RowID);
                    focusedRow.IsPartySelected = false;
                }
            }
            // The sums use the existing DiscountPrice; the percent and discount price are not
            // recalculated here.
            focusedRow.Summa = (focusedRow.Quantity * focusedRow.DiscountPrice).RoundAs(2);
            focusedRow.DiscountSumma = ((focusedRow.Quantity * focusedRow.Price).RoundAs(2) - focusedRow.Summa).RoundAs(2);
            // With automatic discounting on, the whole discount calculation reruns after each
            // quantity change.
            if (_paramUseDiscount && _alwaysCalcDiscountAuto)
            {
                On_DiscountClick();
            }
        }

        private void CalculateGridRowDiscountPrice(ref MTBillSpecificationRow MTBillGridRow)
        {
            // Without a discount price list the discount price is zeroed, not copied from Price.
            if (string.IsNullOrWhiteSpace(DiscountPriceListType))
            {
                MTBillGridRow.DiscountPrice = 0;
                return;
            }
            CalculateGridRowDiscountPriceInner(ref MTBillGridRow);
        }

        private void CalculateGridRowDiscountPriceInner(ref MTBillSpecificationRow MTBillGridRow)
        {
            // Discounts switched off means no discount: the discount price equals the price and
            // the percent is 0.
            if (!_mDiscountUse)
            {
                MTBillGridRow.DiscountPrice = MTBillGridRow.Price;
                MTBillGridRow.Discount = 0;
                return;
            }
            PricesDataProvider.DataRow price = null;
            if (!string.IsNullOrWhiteSpace(DiscountPriceListType))
            {
                price = TradeSettings.CreateTradeClient().CommonServices.GetPrice(DiscountPriceListType, MTBillGridRow.ItemID, MTBillGridRow.UnitCode, _date.EditValue.Value);
            }
            // A missing or zero list price falls back to the common percent. Example: Price 1000
            // at 10 gives 900 after rounding; with no common percent the row gets no discount.
            if (price == null || price.Price == 0)
            {
                if (_discountPercent.Value != 0)
                {
                    MTBillGridRow.Discount = _discountPercent.Value;
                    MTBillGridRow.DiscountPrice = Methods.RoundPrice(MTBillGridRow.Price * (100m - MTBillGridRow.Discount) / 100m, _priceListTypeRoundDgr, true);
                }
                else
                {
                    MTBillGridRow.DiscountPrice = MTBillGridRow.Price;
                    MTBillGridRow.Discount = 0;
                }
                return;
            }
            // The list price is converted into the document currency. An AMD list is divided by
            // the document rate and multiplied by its base: 4000 / 400 * 1 = 10. Other currencies
            // go first into AMD with the list's own rate and base: 10 * 400 / 1 / 500 * 1 = 8.
            if (_discountPriceListCurr == _currCode.Code)
            {
                MTBillGridRow.DiscountPrice = price.Price;
            }
            else if (_discountPriceListCurr == "AMD")
            {
                MTBillGridRow.DiscountPrice = (price.Price / _docCurrRate * _docCurrBase).RoundAs(2);
            }
            else
            {
                MTBillGridRow.DiscountPrice = (price.Price * _discountPriceListCurrRate / _discountPriceListCurrBase / _docCurrRate * _docCurrBase).RoundAs(2);
            }
            // VAT is adjusted only when the list's mapped VAT type differs from the document's and
            // the row is subject to VAT. List type 1 adds VAT computed as type 1 for document
            // types 2 and 5. List types 2 and 5 remove VAT computed as type 5 for document types
            // 1, 3 and 4. Other combinations are left unchanged.
            if (Methods.VATAndRetailVATMapping(_discountPriceListVATType) != _vatType)
            {
                if (MTBillGridRow.VAT.Value)
                {
                    switch (_discountPriceListVATType)
                    {
                        case "1":
                            if (_vatType.InList("2", "5"))
                            {
                                MTBillGridRow.DiscountPrice += PriceHelper.CalcVATAmountByType(MTBillGridRow.DiscountPrice, "1", MTBillGridRow.VAT.Value);
                            }
                            break;
                        case "2":
                            if (_vatType.InList("1", "3", "4"))
                            {
                                MTBillGridRow.DiscountPrice -= PriceHelper.CalcVATAmountByType(MTBillGridRow.DiscountPrice, "5", MTBillGridRow.VAT.Value);
                            }
                            break;
                        case "5":
                            if (_vatType.InList("1", "3", "4"))
                            {
                                MTBillGridRow.DiscountPrice -= PriceHelper.CalcVATAmountByType(MTBillGridRow.DiscountPrice, "5", MTBillGridRow.VAT.Value);
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            // The discount price is rounded with the discount list's own degree, not the main
            // price list's.
            MTBillGridRow.DiscountPrice = Methods.RoundPrice(MTBillGridRow.DiscountPrice, _discountPriceTypeRoundDegree, true);
            // A zero Price takes the discount price and keeps the existing percent; otherwise the
            // percent is derived so that the percent and price agree.
            if (MTBillGridRow.Price == 0)
            {
                MTBillGridRow.Price = MTBillGridRow.DiscountPrice;
            }
            else
            {
                MTBillGridRow.Discount = (100m * (MTBillGridRow.Price - MTBillGridRow.DiscountPrice) / MTBillGridRow.Price).RoundAs(2);
            }
        }

        /// <summary>
        /// Rebuilds a row's sums. When calcDiscountPrice is false, the existing DiscountPrice is
        /// trusted and only the sums change.
        /// </summary>
        private void CalculateGridRowSummaAndDiscountSumma(ref MTBillSpecificationRow mtBillGridRow, bool calcDiscountPrice = true)
        {
            if (_mDiscountUse)
            {
                if (calcDiscountPrice)
                {
                    // Example: Price 1000 with Discount 12.5 gives 875. The price-list rounding
                    // degree applies when set, else plain two decimals.
                    if (!string.IsNullOrWhiteSpace(_priceListTypeRoundDgr))
                    {
                        mtBillGridRow.DiscountPrice = Methods.RoundPrice(mtBillGridRow.Price * (100m - mtBillGridRow.Discount) / 100m, _priceListTypeRoundDgr, true);
                    }
                    else
                    {
                        mtBillGridRow.DiscountPrice = (mtBillGridRow.Price * (100m - mtBillGridRow.Discount) / 100m).RoundAs(2);
                    }
                }
                mtBillGridRow.Summa = (mtBillGridRow.Quantity * mtBillGridRow.DiscountPrice).RoundAs(2);
                mtBillGridRow.DiscountSumma = ((mtBillGridRow.Quantity * mtBillGridRow.Price).RoundAs(2) - mtBillGridRow.Summa).RoundAs(2);
                return;
            }
            // With discounts off the row carries no discount at all, whatever percent it holds.
            mtBillGridRow.DiscountPrice = mtBillGridRow.Price;
            mtBillGridRow.Summa = (mtBillGridRow.Quantity * mtBillGridRow.Price).RoundAs(2);
            mtBillGridRow.DiscountSumma = 0;
        }

        /// <summary>
        /// Returns true as soon as any row's price equals Price exactly; an empty list gives false.
        /// The list is only read, never changed.
        /// </summary>
        private static bool IsPriceFromMTRetailQtyAndPrices(decimal Price, ref List<MTRetailQtyAndPriceDataProvider.DataRow> MTRetailQtyAndPrices)
        {
            bool res = false;
            foreach (var item in MTRetailQtyAndPrices)
            {
                if (item.Price == Price)
                {
                    res = true;
                    break;
                }
            }
            return res;
        }

        /// <summary>
        /// Same total-refresh sequence as the end of CalculateDiscount: row totals, then change or
        /// due, then the national-currency sum for the document date.
        /// </summary>
        private void CalculateDocumentSumma()
        {
            CalcSummAndSummVAT();
            UpdateChangeOrPaySum();
            if (_currCode.Code == "AMD")
            {
                PO.SummNCC = _summa.Value;
            }
            else
            {
                var exchangeRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code, _date.EditValue.Value);
                PO.ExchangeRate.Rate = exchangeRate.Rate;
                PO.ExchangeRate.Base = exchangeRate.Base;
                PO.SummNCC = (_summa.Value * PO.ExchangeRate.Rate / PO.ExchangeRate.Base).RoundAs(2);
            }
        }

        private void CalculateDiscountAuto()
        {
            // The notification is shown only after the discount has been applied, and is raised
            // under the "Discount" key.
            On_DiscountClick();
            TradeNotificationHelper.ShowTradeDefaultNotification(Caption, string.Format(QuataVik.SME.Common.Resources.DiscountCalculated), "Discount");
        }

        public override void OnScanner(string scannerData)
        {
            // Once the bill is read-only after its check is printed, scans are ignored.
            if (!_readOnlyAfterCheckPrint)
            {
                // The input box must hold the cleaned scan before the barcode Enter handler runs,
                // because that handler is triggered right after it.
                _inputValue.Text = MarkingHelper.CleanScannerSymbols(scannerData);
                On_BarCodeEnterClick();
            }
        }

        /// <summary>
        /// includeDeleted false counts only live rows; true counts every row, including those
        /// flagged deleted.
        /// </summary>
        private int CalcMTBillListRowCount(bool includeDeleted)
        {
            if (!includeDeleted)
            {
                return _mtBillList.Where(x => !x.IsDeleted).Count();
            }
            return _mtBillList.Count;
        }

        private void CalcSummAndSummVAT()
        {
            // _tmpDiscountSumm is reset first so repeated calls do not accumulate discounts from
            // earlier passes.
            decimal SummVat = 0;
            decimal Summa = 0;
            _tmpDiscountSumm = 0;
            
            foreach (MTBillSpecificationRow mTExpDocGridRow in _mtBillList)
            {
                if (!mTExpDocGridRow.IsDeleted)
                {
                    Summa += mTExpDocGridRow.Summa;
                    _tmpDiscountSumm += mTExpDocGridRow.DiscountSumma;
                    // VAT is taken per row from the unrounded row sums with the document VAT type,
                    // so later rounding of the total does not change it.
                    SummVat += PriceHelper.CalcVATAmountByType(mTExpDocGridRow.Summa, _vatType, mTExpDocGridRow.VAT.Value);
                }
            }
            decimal tmpSumm = Summa;
            // The document total is rounded only when a bill rounding degree is configured.
            // Example: 1234.56 rounded to 1235 leaves _sumFromRound 0.44, the amount added by
            // rounding.
            if (!String.IsNullOrWhiteSpace(QuataVik.SME.Core.UI.Settings.ParametersService.MTBillRoundDegree()))
            {
                tmpSumm = Methods.RoundPrice(Summa, QuataVik.SME.Core.UI.Settings.ParametersService.MTBillRoundDegree(), QuataVik.SME.Core.UI.Settings.ParametersService.MTBillSummRoundUp());
            }
            _sumFromRound = tmpSumm - Summa;
            _summa.EditValue = tmpSumm;
            _vATSumm = SummVat;
        }

        /// <summary>
        /// Returns the undiscounted total, Quantity times Price rounded per row, over live rows
        /// whose ItemID is not -1. Example: 3 x 1000 and 2 x 250 give 3500.
        /// </summary>
        private decimal CalcBeginSumm()
        {
            decimal Summa = 0;
            foreach (MTBillSpecificationRow mTExpDocGridRow in _mtBillList)
            {
                if (!mTExpDocGridRow.IsDeleted && mTExpDocGridRow.ItemID != -1)
                    Summa += (mTExpDocGridRow.Quantity * mTExpDocGridRow.Price).RoundAs(2);
            }
            return Summa;
        }

        public override void OnMagneticCardReader(string mcrData)
        {
            try
            {
                // Empty reads are ignored, and so are reads on a bill made read-only after its
                // check was printed.
                if (string.IsNullOrWhiteSpace(mcrData) || _readOnlyAfterCheckPrint)
                {
                    return;
                }
                if (MCRInfo.GetInstance().IsValidCard(mcrData))
                {
                    // The card number is used as a barcode to find a partner or employee in AMD.
                    // If none is found a new buyer is created for it; otherwise the found data is
                    // filled into the form.
                    var barcode = MCRInfo.GetInstance().GetCardNumber(mcrData);
                    if (!DocumentHelpers.GetPartnerEmployeeDataByBarCode(barcode, out PartnerCacheRow partner, out PartnerCacheRow.ContractRow partnerContract, out EmployeeCacheRow employee, "AMD", true))
                    {
                        AddNewBuyer(barcode);
                    }
                    else
                    {
                        FillPartnerEmployeeData(partner, partnerContract, employee);
                    }
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }
    }
}
