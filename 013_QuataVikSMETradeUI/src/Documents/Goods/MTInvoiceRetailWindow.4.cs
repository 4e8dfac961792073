/*
 * Keeps each row of the retail invoice specification grid consistent after a single cell edit, and
 * then keeps the document totals and scale discount in step with it. Picking an item code fills in
 * the item's name, unit, VAT flag, price, discount and fee fields. Editing the unit, quantity,
 * price, discount, discounted price or sum re-derives the other amounts, and the fee columns
 * derive the fee amount or percent from each other. After almost every edit the grid is refreshed
 * and CalcSummAndSummVAT recomputes totals before CalcDiscountByScale runs, because the scale
 * discount is looked up from the freshly computed _totalSumma. Party selections in the document's
 * MTExpDocSelectedPartiesList are keyed by the grid row's RowID and are removed when the item or a
 * nonzero quantity changes.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Client.Data;
using QuataVik.SME.Trade.Client.Data.DropDowns;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Helpers;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Data.Filtering;
using DevExpress.Mvvm.UI;
using System;
using System.Data;
using System.Linq;
using System.Windows;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.NavBar;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using Settings = QuataVik.SME.Core.UI.Settings;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    public partial class MTInvoiceRetailWindow : MTInvoiceBaseWindow<MTInvoiceRetail>
    {
        #region EventHandlers

        /// <summary>
        /// Only the branch for the edited column runs. Except for the duplicate-item early return,
        /// control falls through to the shared refresh and recalculation at the end.
        /// </summary>
        private void MTInvoiceRetailTableView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            MTInvoiceRetailSpecificationRow mtInvRGridRow =
                (MTInvoiceRetailSpecificationRow)_invoiceRetailGrid.Grid.GetRow(e.RowHandle);
            // If the handle resolves to no row, nothing is recalculated, including totals.
            if (mtInvRGridRow == null)
                return;

            // Used only by the unit branch, which converts the price from the previous unit to the
            // new one. It stays empty when the cell had no previous value.
            var oldValue = string.Empty;
            if (e.OldValue != null)
            {
                oldValue = e.OldValue.ToString();
            }
            //Նյութի կոդ
            if (e.Column == _itemCodeCol)
            {
                try
                {
                    // Clearing the code resets the row to an empty item but keeps Quantity. The
                    // duplicate and error paths below also zero Quantity.
                    if (e.Value == null)
                    {
                        ((MTInvoiceBase)PO).MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == mtInvRGridRow.RowID);
                        
                        mtInvRGridRow.ItemType = "";
                        mtInvRGridRow.ItemID = -1;
                        mtInvRGridRow.ItemCode = "";
                        mtInvRGridRow.ItemName = "";
                        mtInvRGridRow.UnitBrief = "";
                        mtInvRGridRow.UnitCode = "";
                        mtInvRGridRow.Price = 0;
                        mtInvRGridRow.Discount = 0;
                        mtInvRGridRow.DiscountPrice = 0;
                        mtInvRGridRow.Summa = 0;
                        if (_useEnvFees)
                        {
                            mtInvRGridRow.EnvFeePercent = 0;
                            mtInvRGridRow.EnvFeeSumma = 0;
                        }
                        mtInvRGridRow.IsPartySelected = false;
                        mtInvRGridRow.RowDescription = "";
                    }
                    else
                    {
                        // Runs only when an existing code is replaced by a different one. ItemType
                        // is set from the new item early so that IsPartySelected becomes false for
                        // goods and null for any other type.
                        if (e.OldValue != null && e.OldValue.ToString() != e.Value.ToString())
                        {
                            ((MTInvoiceBase)PO).MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == mtInvRGridRow.RowID);
                            
                            mtInvRGridRow.ItemType = TradeSettings.TradeCacheService.Material.GetItem(e.Value.ToString(), false).Type;
                            mtInvRGridRow.IsPartySelected = mtInvRGridRow.ItemType == GoodsTypesSE.Good.Value ? false : null;
                        }
                        string enteredItemCode = e.Value.ToString();
                        // Trimmed codes are compared against every other row, and ReferenceEquals
                        // keeps the edited row from matching itself. Any answer other than No
                        // keeps the duplicate and continues. No clears the row and returns early,
                        // which skips the totals recalculation at the end of the handler.
                        foreach (MTInvoiceRetailSpecificationRow mtInvREx in _invoicesRetailList)
                        {
                            if (!ReferenceEquals(mtInvRGridRow, mtInvREx) && enteredItemCode.TrimEnd() == mtInvREx.ItemCode.TrimEnd())
                            {
                                if (MessageBox.Show(string.Format(TradeResources.MTExistInMTList, enteredItemCode), TradeResources.ProgramName,
                                        MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) != MessageBoxResult.No)
                                    break;
                                mtInvRGridRow.ItemType = "";
                                mtInvRGridRow.ItemName = "";
                                mtInvRGridRow.ItemID = -1;
                                mtInvRGridRow.ItemCode = "";
                                mtInvRGridRow.Quantity = 0;
                                mtInvRGridRow.Summa = 0;
                                mtInvRGridRow.Discount = 0;
                                mtInvRGridRow.DiscountPrice = 0;
                                mtInvRGridRow.Price = 0;
                                if (_useEnvFees)
                                {
                                    mtInvRGridRow.EnvFeePercent = 0;
                                    mtInvRGridRow.EnvFeeSumma = 0;
                                }
                                mtInvRGridRow.UnitCode = "";
                                mtInvRGridRow.UnitBrief = "";
                                mtInvRGridRow.IsPartySelected = false;
                                mtInvRGridRow.RowDescription = "";
                                _invoiceRetailGrid.Grid.RefreshData();
                                return;
                            }
                        }

                        // A failed lookup or any later failure in this branch lands in the catch
                        // below, which blanks the row.
                        MaterialCacheRow mtRow = TradeSettings.TradeCacheService.Material.GetItem(enteredItemCode);

                        mtInvRGridRow.ItemName = mtRow.Caption;
                        mtInvRGridRow.ItemCode = enteredItemCode;
                        mtInvRGridRow.ItemID = mtRow.Id;
                        mtInvRGridRow.ItemType = mtRow.Type;
                        mtInvRGridRow.UnitBrief = mtRow.UnitRow.Brief;
                        mtInvRGridRow.UnitCode = mtRow.Unit;
                        // This replaces the unit drop-down source for the whole column, so it
                        // offers the units of the item chosen most recently.
                        _unitCodeCol.DataView = new MTQntUnits(mtRow.MTCode);
                        mtInvRGridRow.VAT = mtRow.VAT;

                        // Goods are priced from the retail quantity and price provider for the
                        // selected storage and date, scaled by the unit's coefficient. If the unit
                        // is unknown or the provider returns no rows, Price keeps its previous
                        // value.
                        if (mtInvRGridRow.ItemType == ItemTypesSE.Goods.Value)
                        {
                            mtInvRGridRow.IsPartySelected = false;

                            var quantityUnitRow = TradeSettings.TradeCacheService.Material.GetQntUnit(mtInvRGridRow.ItemID, mtInvRGridRow.UnitCode, false);
                            if (quantityUnitRow != null)
                            {
                                var invoiceBaseRetailQuantityAndPrice = new QuataVik.SME.Trade.Client.Data.DropDowns.MTRetailQtyAndPriceDataProvider.Param
                                {
                                    MTCode = mtInvRGridRow.ItemCode,
                                    UnitCoef = quantityUnitRow.Coef,
                                    Storage = _storage.Code,
                                    Date = _date.EditValue,
                                };
                                var result = new QuataVik.SME.Trade.Client.Data.DropDowns.MTRetailQtyAndPriceDataProvider(TradeSettings.CreateTradeClient()).GetRows(invoiceBaseRetailQuantityAndPrice);
                                if (result.Count > 0)
                                    mtInvRGridRow.Price = result[0].Price;
                            }
                        }
                        else
                        {
                            // Other item types take their price from the document's price list for
                            // the current VAT type, unit, date and currency. A null date throws
                            // here and is handled by the catch.
                            mtInvRGridRow.Price = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(_priceListType, _vatType.Code,
                                mtInvRGridRow.ItemID, mtInvRGridRow.UnitCode, _date.EditValue.Value, _currCode.Code);
                        }
                        // The document discount is the default, and the item's own discount
                        // replaces it when the item has one. The item's discount also applies when
                        // the document discount is zero. Examples: document 5 and item 0 gives 5;
                        // document 5 and item 10 gives 10; document 0 and item 0 gives 0.
                        if (_useDiscount)
                        {
                            mtInvRGridRow.Discount = _discountPercent.Value;
                            if (mtInvRGridRow.Discount == 0 || mtRow.Discount != 0)
                            {
                                mtInvRGridRow.Discount = mtRow.Discount;
                            }
                        }

                        // Worked example: Price 250 with Discount 10 gives DiscountPrice 225.00.
                        // With Quantity 3, Summa is 675.00. Both values are rounded to two places.
                        mtInvRGridRow.DiscountPrice = (Convert.ToDecimal(mtInvRGridRow.Price) - Convert.ToDecimal(mtInvRGridRow.Price) * Convert.ToDecimal(mtInvRGridRow.Discount) / 100).RoundAs(2);
                        mtInvRGridRow.Summa = (Convert.ToDecimal(mtInvRGridRow.DiscountPrice) * Convert.ToDecimal(mtInvRGridRow.Quantity)).RoundAs(2);

                        // The fee percent is copied from the material's EcoFeeRate, and the fee
                        // amount is derived from the new Summa and the row's VAT flag.
                        if (_useEnvFees && mtInvRGridRow.ItemType == ItemTypesSE.Goods.Value)
                        {
                            mtInvRGridRow.EnvFeePercent = mtRow.EcoFeeRate;
                            mtInvRGridRow.EnvFeeSumma = QuataVik.SME.Trade.Common.Helpers.PriceHelper.GetEnvironmentalFeeAmount(mtInvRGridRow.Summa, mtInvRGridRow.EnvFeePercent, mtInvRGridRow.VAT.Value, _vatType.Code, Settings.ParametersService.VAT(), Settings.ParametersService.VATIncluded());
                        }

                        // When no deal type key is set, DealType on the row is left as it was.
                        if (!string.IsNullOrWhiteSpace(_dealTypeKey))
                        {
                            //Գործառնության տեսակը: Կարող է լրացվել միայն մատակարարման դեպքում, երբ ԱԱՀ-ի տեսակը սահմանվում է «Առանց ԱԱՀ» կամ ԱԱՀ /տարբերագումար/ ։
                            if (_vatType.Code == "3" ||
                                _vatType.Code == "4" ||
                                !mtRow.VAT)
                            {
                                mtInvRGridRow.DealType = _dealTypeKey;
                            }
                            else
                            {
                                mtInvRGridRow.DealType = string.Empty;
                            }
                        }
                    }

                }
                catch
                {
                    // Any exception in the item-code branch is swallowed. The row is blanked,
                    // Quantity included, but its party selections are not removed here.
                    mtInvRGridRow.ItemType = "";
                    mtInvRGridRow.ItemName = "";
                    mtInvRGridRow.ItemID = -1;
                    mtInvRGridRow.UnitBrief = "";
                    mtInvRGridRow.UnitCode = "";
                    mtInvRGridRow.Quantity = 0;
                    mtInvRGridRow.Price = 0;
                    mtInvRGridRow.Discount = 0;
                    mtInvRGridRow.DiscountPrice = 0;
                    mtInvRGridRow.Summa = 0;
                    if (_useEnvFees)
                    {
                        mtInvRGridRow.EnvFeePercent = 0;
                        mtInvRGridRow.EnvFeeSumma = 0;
                    }
                    mtInvRGridRow.IsPartySelected = false;
                    mtInvRGridRow.RowDescription = "";
                }
            }
            else if (e.Column == _unitCodeCol)
            {
                try
                {
                    // A null or blank unit leaves the row untouched. Exceptions here are reported
                    // through Settings.ErrorHandler instead of blanking the row.
                    if (e.Value != null && !string.IsNullOrWhiteSpace(e.Value.ToString()))
                    {
                        var qntUnitRow = TradeSettings.TradeCacheService.QntUnit.GetItem(e.Value.ToString());
                        mtInvRGridRow.UnitBrief = qntUnitRow == null ? "" : qntUnitRow.Brief;
                        // GetPriceForUnit converts the current price from the old unit code to the
                        // new one. DiscountPrice and Summa are then re-derived from it with the
                        // row's existing Discount.
                        mtInvRGridRow.Price = Helpers.PriceHelper.GetPriceForUnit(oldValue, Convert.ToString(e.Value), mtInvRGridRow.Price, mtInvRGridRow.ItemCode);
                        mtInvRGridRow.DiscountPrice = (Convert.ToDecimal(mtInvRGridRow.Price) - Convert.ToDecimal(mtInvRGridRow.Price) * Convert.ToDecimal(mtInvRGridRow.Discount) / 100).RoundAs(2);
                        mtInvRGridRow.Summa = (Convert.ToDecimal(mtInvRGridRow.DiscountPrice) * Convert.ToDecimal(mtInvRGridRow.Quantity)).RoundAs(2);

                        if (_useEnvFees && mtInvRGridRow.ItemType == InvoiceRowTypeSE.Goods.Value)
                        {
                            mtInvRGridRow.EnvFeeSumma = QuataVik.SME.Trade.Common.Helpers.PriceHelper.GetEnvironmentalFeeAmount(mtInvRGridRow.Summa, mtInvRGridRow.EnvFeePercent, mtInvRGridRow.VAT.Value, _vatType.Code, Settings.ParametersService.VAT(), Settings.ParametersService.VATIncluded());
                        }
                    }
                }
                catch (Exception ex)
                {
                    Settings.ErrorHandler(ex, true);
                }

            }

            else if (e.Column == _quantityCol)
            {
                // Selections are kept when a quantity is first entered (old value 0). Any later
                // change removes them, and the user is told only if parties had actually been
                // selected.
                if (Convert.ToDecimal(e.OldValue) != Convert.ToDecimal(e.Value) && Convert.ToDecimal(e.OldValue) != 0)
                {
                    if (mtInvRGridRow.IsPartySelected == true)
                    {
                        MessageBox.Show(TradeResources.ForRowSelectedParties, TradeResources.ProgramName, MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    ((MTInvoiceBase)PO).MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == mtInvRGridRow.RowID);
                    mtInvRGridRow.IsPartySelected = false;
                }
                // The new quantity is read from e.Value and multiplied by the existing
                // DiscountPrice.
                mtInvRGridRow.Summa = (Convert.ToDecimal(e.Value) * Convert.ToDecimal(mtInvRGridRow.DiscountPrice)).RoundAs(2);
                if (_useEnvFees && mtInvRGridRow.ItemType == InvoiceRowTypeSE.Goods.Value)
                {
                    mtInvRGridRow.EnvFeeSumma = QuataVik.SME.Trade.Common.Helpers.PriceHelper.GetEnvironmentalFeeAmount(mtInvRGridRow.Summa, mtInvRGridRow.EnvFeePercent, mtInvRGridRow.VAT.Value, _vatType.Code, Settings.ParametersService.VAT(), Settings.ParametersService.VATIncluded());
                }
            }

            else if (e.Column == _priceCol)
            {
                // The new price is taken from e.Value. The row's current Discount is then
                // reapplied, so the discount percent is kept and the discounted price moves with
                // the price.
                mtInvRGridRow.Price = Convert.ToDecimal(e.Value);
                mtInvRGridRow.DiscountPrice = (Convert.ToDecimal(mtInvRGridRow.Price) - Convert.ToDecimal(mtInvRGridRow.Price) * Convert.ToDecimal(mtInvRGridRow.Discount) / 100).RoundAs(2);
                mtInvRGridRow.Summa = (Convert.ToDecimal(mtInvRGridRow.DiscountPrice) * Convert.ToDecimal(mtInvRGridRow.Quantity)).RoundAs(2);

                if (_useEnvFees && mtInvRGridRow.ItemType == InvoiceRowTypeSE.Goods.Value)
                {
                    mtInvRGridRow.EnvFeeSumma = QuataVik.SME.Trade.Common.Helpers.PriceHelper.GetEnvironmentalFeeAmount(mtInvRGridRow.Summa, mtInvRGridRow.EnvFeePercent, mtInvRGridRow.VAT.Value, _vatType.Code, Settings.ParametersService.VAT(), Settings.ParametersService.VATIncluded());
                }
            }
            else if (e.Column == _discountCol)
            {
                // The discount is read from the row, which the grid has already updated with the
                // new value, and then applied to the unchanged Price.
                mtInvRGridRow.DiscountPrice = (Convert.ToDecimal(mtInvRGridRow.Price) - Convert.ToDecimal(mtInvRGridRow.Price) * Convert.ToDecimal(mtInvRGridRow.Discount) / 100).RoundAs(2);
                mtInvRGridRow.Summa = (Convert.ToDecimal(mtInvRGridRow.DiscountPrice) * Convert.ToDecimal(mtInvRGridRow.Quantity)).RoundAs(2);
                if (_useEnvFees && mtInvRGridRow.ItemType == InvoiceRowTypeSE.Goods.Value)
                {
                    mtInvRGridRow.EnvFeeSumma = QuataVik.SME.Trade.Common.Helpers.PriceHelper.GetEnvironmentalFeeAmount(mtInvRGridRow.Summa, mtInvRGridRow.EnvFeePercent, mtInvRGridRow.VAT.Value, _vatType.Code, Settings.ParametersService.VAT(), Settings.ParametersService.VATIncluded());
                }
            }
            else if (e.Column == _discountPriceCol)
            {
                // The discount percent is back-computed from the typed discounted price. Example:
                // Price 200 and DiscountPrice 150 give Discount 25.00. When Price is 0, Discount
                // is left as it was.
                mtInvRGridRow.DiscountPrice = Convert.ToDecimal(e.Value);
                mtInvRGridRow.Summa = (Convert.ToDecimal(mtInvRGridRow.DiscountPrice) * Convert.ToDecimal(mtInvRGridRow.Quantity)).RoundAs(2);
                if (mtInvRGridRow.Price != 0)
                {
                    mtInvRGridRow.Discount = ((100 * (Convert.ToDecimal(mtInvRGridRow.Price) - Convert.ToDecimal(mtInvRGridRow.DiscountPrice))) / Convert.ToDecimal(mtInvRGridRow.Price)).RoundAs(2);
                    // A percent of 1000 or more in either direction resets the row to no discount.
                    // Example: Price 1 and DiscountPrice 20 give -1900, so DiscountPrice returns
                    // to 1 and Summa becomes Price × Quantity without rounding.
                    if (Convert.ToDecimal(mtInvRGridRow.Discount) / 1000 >= 1 || Convert.ToDecimal(mtInvRGridRow.Discount) / 1000 <= -1)
                    {
                        mtInvRGridRow.Discount = 0;
                        mtInvRGridRow.DiscountPrice = mtInvRGridRow.Price;
                        mtInvRGridRow.DiscountSumma = 0;
                        mtInvRGridRow.Summa = mtInvRGridRow.Price * mtInvRGridRow.Quantity;
                    }
                }
                if (_useEnvFees && mtInvRGridRow.ItemType == InvoiceRowTypeSE.Goods.Value)
                {
                    mtInvRGridRow.EnvFeeSumma = QuataVik.SME.Trade.Common.Helpers.PriceHelper.GetEnvironmentalFeeAmount(mtInvRGridRow.Summa, mtInvRGridRow.EnvFeePercent, mtInvRGridRow.VAT.Value, _vatType.Code, Settings.ParametersService.VAT(), Settings.ParametersService.VATIncluded());
                }
            }
            else if (e.Column == _summaCol)
            {
                // The typed sum drives both other amounts. Example: Summa 450 and Quantity 3 give
                // DiscountPrice 150.00, and with Price 200 the Discount becomes 25.00. When
                // Quantity is 0 or less, DiscountPrice is kept, but Discount is still recomputed
                // from it.
                mtInvRGridRow.Summa = Convert.ToDecimal(e.Value);
                if (mtInvRGridRow.Quantity > 0)
                {
                    mtInvRGridRow.DiscountPrice = (Convert.ToDecimal(mtInvRGridRow.Summa) / Convert.ToDecimal(mtInvRGridRow.Quantity)).RoundAs(2);
                }
                //հաշվարկելով Գումար սյունակից ստանում ենք Զեղչը սյունակի արժեքը
                if (mtInvRGridRow.Price != 0)
                {
                    mtInvRGridRow.Discount = ((100 * (Convert.ToDecimal(mtInvRGridRow.Price) - Convert.ToDecimal(mtInvRGridRow.DiscountPrice))) / Convert.ToDecimal(mtInvRGridRow.Price)).RoundAs(2);
                }
                if (_useEnvFees && mtInvRGridRow.ItemType == InvoiceRowTypeSE.Goods.Value)
                {
                    mtInvRGridRow.EnvFeeSumma = QuataVik.SME.Trade.Common.Helpers.PriceHelper.GetEnvironmentalFeeAmount(mtInvRGridRow.Summa, mtInvRGridRow.EnvFeePercent, mtInvRGridRow.VAT.Value, _vatType.Code, Settings.ParametersService.VAT(), Settings.ParametersService.VATIncluded());
                }
            }

            else if (e.Column == _envFeePercentCol)
            {
                // The new percent comes from e.Value and is applied to the current Summa and VAT
                // flag.
                mtInvRGridRow.EnvFeeSumma = QuataVik.SME.Trade.Common.Helpers.PriceHelper.GetEnvironmentalFeeAmount(mtInvRGridRow.Summa, Convert.ToDecimal(e.Value), mtInvRGridRow.VAT.Value, _vatType.Code, Settings.ParametersService.VAT(), Settings.ParametersService.VATIncluded());
            }

            else if (e.Column == _envFeeSummaCol)
            {
                // A zero sum or zero fee sets the percent to 0 and avoids a division.
                if (mtInvRGridRow.Summa == 0 || Convert.ToDecimal(e.Value) == 0)
                {
                    mtInvRGridRow.EnvFeePercent = 0;
                }
                else
                {
                    // The fee's base is Summa minus its VAT portion, which is subtracted only for
                    // VAT type "2" on VAT-liable rows, and minus the fee itself. Example: Summa
                    // 110, no VAT and a fee of 10 give a base of 100 and EnvFeePercent 10.00.
                    decimal summaBeforeVAT = mtInvRGridRow.Summa;
                    if (_vatType.Code.Trim() == "2" && mtInvRGridRow.VAT.Value)
                    {
                        summaBeforeVAT -= Helpers.PriceHelper.CalcVATAmountByType(mtInvRGridRow.Summa, _vatType.Code.Trim(), true);
                    }

                    summaBeforeVAT -= Convert.ToDecimal(e.Value);

                    // A zero base would make the division fail, so the percent is set to 0
                    // instead.
                    if (summaBeforeVAT == 0)
                    {
                        mtInvRGridRow.EnvFeePercent = 0;
                    }
                    else
                    {
                        mtInvRGridRow.EnvFeePercent = (Convert.ToDecimal(e.Value) * 100 / summaBeforeVAT).RoundAs(2);
                    }
                }

            }
            else if (e.Column == _vatCol)
            {
                // The fee is recomputed with the new VAT flag from e.Value, because the row's VAT
                // value is not read here.
                if (_useEnvFees && mtInvRGridRow.ItemType == InvoiceRowTypeSE.Goods.Value)
                {
                    mtInvRGridRow.EnvFeeSumma = 
                        QuataVik.SME.Trade.Common.Helpers.PriceHelper.GetEnvironmentalFeeAmount(
                            mtInvRGridRow.Summa, 
                            mtInvRGridRow.EnvFeePercent, 
                            Convert.ToBoolean(e.Value), 
                            _vatType.Code, 
                            Settings.ParametersService.VAT(), 
                            Settings.ParametersService.VATIncluded());
                }

                // Turning VAT on clears the deal type whatever the VAT type is. Turning it off
                // leaves DealType unchanged.
                if ((bool)e.Value)
                {
                    mtInvRGridRow.DealType = string.Empty;
                }
            }
            // The order matters: totals must be recomputed before the scale discount, which is
            // looked up from _totalSumma.
            _invoiceRetailGrid.Grid.RefreshData();
            CalcSummAndSummVAT();
            CalcDiscountByScale();
        }

        #endregion //EventHandlers


        /// <summary>
        /// Runs only when discounts are enabled and set to calculate automatically. A result of -1
        /// means no scale discount applies and nothing changes. Otherwise the document percent is
        /// updated and totals and fees are recalculated, because every row's amounts have just
        /// changed.
        /// </summary>
        private void CalcDiscountByScale()
        {
            if (_useDiscount && _calcDiscountAuto)
            {
                decimal discountPercent = CalculateDiscountByScale();
                if (discountPercent != -1)
                {
                    _discountPercent.Value = discountPercent;
                    CalcSummAndSummVAT();
                    if (_useEnvFees)
                    {
                        CalculateEnvironmentalFees();
                    }
                    _invoiceRetailGrid.Grid.RefreshData();
                }
            }
        }

        /// <summary>
        /// The discount is looked up from the total as it stood before this discount was applied.
        /// When one applies, it overwrites the discount of every non-deleted row, manual per-row
        /// discounts included.
        /// </summary>
        private decimal CalculateDiscountByScale()
        {
            decimal discountPercent = TradeSettings.CreateTradeClient().CommonServices.CalculateDiscountByScale(_totalSumma.Value, "001");
            if (discountPercent != -1)
            {
                //Նվազեցման տոկոսաչափ
                string roundDegree = TradeSettings.CreateTradeClient().CommonServices.GetPriceTypeRoungDgr(_priceListType);
                foreach (MTInvoiceRetailSpecificationRow row in _invoicesRetailList.Where(row => !row.IsDeleted))
                {
                    row.Discount = discountPercent;
                    // The discounted price is rounded to two places and then by the price list's
                    // rounding degree. Example: Price 100 with 5% gives 95.00, and with Quantity
                    // 2, Summa is 190.00 and DiscountSumma is 10.00.
                    row.DiscountPrice = (row.Price * (1 - discountPercent / 100)).RoundAs(2).RoundPrice(roundDegree);
                    row.Summa = (row.Quantity * row.DiscountPrice).RoundAs(2);
                    row.DiscountSumma = (row.Quantity * row.Price - row.Summa).RoundAs(2);
                }
            }
            // The -1 result is passed through to the caller, which uses it to skip the update.
            return discountPercent;
        }
    }
}
