/*
 * Drives editing of the specification grid in the return-from-customer document window: modal
 * pickers for grid cells, recalculation of dependent row fields after a cell edit, editor gating,
 * document totals and currency changes. A cell edit goes through
 * MTRetFromCustTableView_CellValueChanged, which updates the row, refreshes the grid and calls
 * CalcSummAndSummVAT; that method sums the rows in _mtRetFromCustList and then calls
 * CalculatePartSumma. Item-type edits and row focus changes rebuild the item-code and unit
 * drop-downs through ChangeItemCodeColumnAdditonalView. A currency change asks whether to reprice,
 * then CurrCodeChanged refreshes the exchange rate via ChangedCurrCodeOrDate and records the new
 * currency and rate in the _oldDoc* fields. All of these share window fields such as _vatType,
 * _currCode, _date, _priceListType, _tradeConstVAT and the _paramCurrExChng* rate pair.
 */
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using System;
using System.Windows;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Common.Extensions;
using System.Runtime.InteropServices;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Core;
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Xpf.Editors;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Common.Models.SmartEnums;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.Common;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using DocumentStateSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentStateSE;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents
{
    public partial class MTReturnFromCustomerWindow : TradeDocumentWindow<MTReturnFromCustomer>
    {
        /// <summary>
        /// Opens a modal picker that matches the clicked column and writes the choice back through
        /// e.NewValue, or straight into the row for deal type and properties. Cancelling the picker
        /// leaves the cell as it was, and any exception goes to the shared error handler instead of
        /// reaching the grid.
        /// </summary>
        private void MTRetFromCustGrid_ClickDropDown(object sender, DocumentGridClickDropDownEventArgs e)
        {
            try
            {

                // The row is read first because each branch decides by the row's item type, VAT
                // flag or item code.
                MTRetFromCustSpecificationRow row = (MTRetFromCustSpecificationRow)_mtRetFromCustGrid.Grid.GetRow(e.RowHandle);
                if (e.Column == _itemCodeCol)
                {
                    // Service rows pass filter type "2" and every other row passes "1", so the
                    // goods list matches the row's item type.
                    IDropDownView dropDownView = new GoodsFilter(true, row.ItemType == ItemTypesSE.Services.Value ? "2" : "1", "", true, "", true, "");
                    ModalBrowser ser = new ModalBrowser(dropDownView) { LookUpValue = e.Value, Owner = e.Owner, Left = e.Left, Top = e.Top };
                    if (ser.Show())
                    {
                        e.NewValue = dropDownView.ValueMember(ser.SelectedRowIndex);
                    }
                }
                else if (e.Column == _storageCol)
                {
                    // Storages apply only to goods rows. For any other row the click does nothing,
                    // and the early return also skips the RefreshData at the end.
                    if (row.ItemType != _goodsTypes_Goods)
                        return;
                    bool? def = null;
                    IDropDownView dropDownView2 = new Storages(def, def);
                    ModalBrowser ser = new ModalBrowser(dropDownView2) { LookUpValue = e.Value, Owner = e.Owner, Left = e.Left, Top = e.Top };
                    if (ser.Show())
                    {
                        e.NewValue = dropDownView2.ValueMember(ser.SelectedRowIndex);
                    }
                }
                else if (e.Column == _dealTypeCol)
                {
                    // A deal type may be picked only when the VAT type code is "3" or "4", or the
                    // row carries no VAT. In every other case no picker is shown.
                    if (row == null || (_vatType.Code != "3" && _vatType.Code != "4" && (bool)row.VAT))
                        return;
                    IDropDownView dropDownView;
                    // VAT type codes "1", "2" and "5" take deal types from InvoiceDealTypesSE and
                    // all other codes take them from AccDealTypesSE. The same code set selects the
                    // VAT-splitting branch in CalcSummAndSummVAT.
                    if (_vatType.Code.InList("1", "2", "5"))
                    {
                        dropDownView = new SmartEnum(typeof(InvoiceDealTypesSE), null, false, '0', false, ValueMember.Code, CaptionMember.Caption, null, null, true);
                    }
                    else
                    {
                        dropDownView = new SmartEnum(typeof(AccDealTypesSE), null, false, '0', false, ValueMember.Code, CaptionMember.Caption, null, null, true);
                    }
                    ModalBrowser ser = new ModalBrowser(dropDownView) { LookUpValue = e.Value, Owner = e.Owner, Left = e.Left, Top = e.Top };
                    if (ser.Show())
                    {
                        // The deal type is written to the row from the key member, not through
                        // e.NewValue, so RefreshData below is what makes it visible.
                        row.DealType = (string)(dropDownView as DropDownView<SmartEnumDataProvider.DataRow, SmartEnumDataProvider.Param>).KeyMember(ser.SelectedRowIndex);
                    }
                }
                else if (e.Column == _property1Col || e.Column == _property2Col)
                {
                    if (row == null)
                        return;

                    // Property lists are defined per material. If the item code has no cached
                    // material, or that material has an empty definition for the clicked property,
                    // no picker opens.
                    MaterialCacheRow materialRow = TradeSettings.TradeCacheService.Material.GetItem(row.ItemCode);
                    if (materialRow != null)
                    {
                        if ((string.IsNullOrWhiteSpace(materialRow.Property1) && e.Column == _property1Col)
                            || (string.IsNullOrWhiteSpace(materialRow.Property2) && e.Column == _property2Col)) return;

                        IDropDownView dropDownView = new PropertyList(e.Column == _property1Col ? materialRow.Property1 : materialRow.Property2, false);
                        ModalBrowser ser = new ModalBrowser(dropDownView) { LookUpValue = e.Value, Owner = e.Owner, Left = e.Left, Top = e.Top };
                        if (ser.Show())
                        {
                            // The cell receives the comment text of the chosen entry, while the
                            // row stores that entry's value member in Property1 or Property2. The
                            // displayed text and the stored value therefore differ.
                            e.NewValue = (dropDownView as PropertyList).CommentMember(ser.SelectedRowIndex);

                            if (e.Column == _property1Col)
                            {
                                row.Property1 = (dropDownView as PropertyList).ValueMember(ser.SelectedRowIndex);
                            }
                            else
                            {
                                row.Property2 = (dropDownView as PropertyList).ValueMember(ser.SelectedRowIndex);
                            }
                        }
                    }
                    else
                        return;
                }
                // Reached only by branches that did not return early. It re-reads the rows so that
                // changes written straight into a row appear in the grid.
                _mtRetFromCustGrid.Grid.RefreshData();
            }
            catch (Exception ex)
            {
                QuataVik.SME.Core.UI.Settings.ErrorHandler(ex, true);
            }
        }
        /// <summary>
        /// Updates the fields of the edited row that depend on the changed column, then refreshes
        /// the grid and recomputes the document totals. Old and new cell values are compared as
        /// strings, and a null value becomes an empty string.
        /// </summary>
        private void MTRetFromCustTableView_CellValueChanged(object sender, DevExpress.Xpf.Grid.CellValueChangedEventArgs e)
        {
            MTRetFromCustSpecificationRow row = (MTRetFromCustSpecificationRow)_mtRetFromCustGrid.Grid.GetRow(e.RowHandle);
            if (row == null)
            {
                return;
            }
            string oldValue = string.Empty;
            string newValue = string.Empty;
            if (e.OldValue != null)
            {
                oldValue = e.OldValue.ToString();
            }
            if (e.Value != null)
            {
                newValue = e.Value.ToString();
            }
            if (e.Column == _itemTypeCol)
            {
                // Changing the item type clears every item-specific field, because a code, unit or
                // price chosen for one type does not carry over to another.
                if (oldValue != newValue)
                {
                    row.Storage = "";
                    row.ItemCode = "";
                    row.ItemID = -1;
                    row.ItemName = "";
                    row.Quantity = 0;
                    row.BeginPrice = 0;
                    row.Discount = 0;
                    row.Price = 0;
                    row.UnitBrief = "";
                    row.CostPrice = 0;
                    row.Summa = 0;
                    row.VAT = false;
                    row.BeginSumma = 0;
                    // A value other than goods or services puts the old type back, but the fields
                    // cleared above stay cleared.
                    if (newValue != ItemTypesSE.Goods.Value && newValue != ItemTypesSE.Services.Value)
                    {
                        row.ItemType = oldValue;
                    }
                    // Storage was emptied a few lines earlier, so every goods row receives the
                    // window's default storage _storage.Code at this point.
                    if ((row.ItemType == ItemTypesSE.Goods.Value) && (string.IsNullOrWhiteSpace(row.Storage)))
                        row.Storage = _storage.Code;

                    // Both pickers are rebuilt from newValue with an empty item code, so the unit
                    // list is no longer tied to an item.
                    ChangeItemCodeColumnAdditonalView(newValue, "");
                }
            }
            else if (e.Column == _itemCodeCol)
            {
                try
                {
                    // Clearing the code empties the identity and unit fields but keeps the
                    // quantity, price and sums.
                    if (e.Value == null)
                    {
                        row.ItemID = -1;
                        row.ItemName = "";
                        row.UnitCode = "";
                        row.UnitBrief = "";
                    }
                    else
                    {
                        string itemCode = e.Value.ToString();
                        if (!string.IsNullOrWhiteSpace(itemCode))
                        {
                            MaterialCacheRow mrow = null;
                            // mrow is used without a null check. A lookup that returns null or
                            // throws therefore ends in the catch block below, which resets the
                            // row.
                            mrow = TradeSettings.TradeCacheService.Material.GetItem(itemCode, true);

                            // The item type is taken from the material and overrides the type the
                            // user had picked.
                            row.ItemType = mrow.Type;
                            row.ItemID = mrow.Id;
                            row.ItemName = mrow.Caption;
                            row.UnitCode = mrow.Unit;
                            row.UnitBrief = mrow.UnitRow.Brief;
                            // Narrows the unit picker to the units of this material's MTCode.
                            _unitCodeCol.DataView = new DropDown.MTQntUnits(mrow.MTCode, false, false, "", "0");
                            row.VAT = mrow.VAT;
                            row.Country = mrow.Country;
                            row.Producer = mrow.Producer;
                            // The server returns the price for the window's price list, VAT type,
                            // the row's unit, the document date and the currency. Summa uses the
                            // current quantity, so a new row with quantity 0 gets a sum of 0 until
                            // a quantity is entered.
                            row.Price = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(_priceListType.Code, _vatType.Code, row.ItemID, row.UnitCode, _date.EditValue.Value, _currCode.Code);
                            row.Summa = PriceHelper.CalculateSum(row.Price, row.Quantity);
                            row.UsedBonus = 0;
                            row.AccumulatedBonus = 0;
                            // The window's default deal type is applied only when one is set, and
                            // only under the rule the deal-type picker uses: VAT type "3" or "4",
                            // or a material without VAT.
                            if (!string.IsNullOrWhiteSpace(_dealTypeKey))
                            {
                                if (_vatType.Code == "3" || _vatType.Code == "4" || !mrow.VAT)
                                {
                                    row.DealType = _dealTypeKey;
                                }
                                else
                                {
                                    row.DealType = string.Empty;
                                }
                            }
                        }
                        else
                        {
                            // An empty code is sent into the catch block so that it gets the same
                            // full reset as a failed lookup.
                            throw new Exception();
                        }
                    }
                }
                catch (Exception ex)
                {
                    row.ItemName = "";
                    row.ItemID = -1;
                    row.UnitCode = "";
                    row.UnitBrief = "";
                    row.Quantity = 0;
                    row.Summa = 0;
                    row.Price = 0;
                    row.CostPrice = 0;
                    row.CostPriceVAT = 0;
                    row.CurrCostPrice = 0;
                    row.VAT = false;
                    row.Country = "";
                    row.Producer = "";
                    row.Property1 = "";
                    row.Property2 = "";
                    row.UsedBonus = 0;
                    row.AccumulatedBonus = 0;
                    // Clearing the cell to blank resets the row silently. An error is shown only
                    // when a non-empty code fails.
                    if (!string.IsNullOrWhiteSpace(newValue))
                    {
                        QuataVik.SME.Core.UI.Settings.ErrorHandler(ex, true);
                    }
                }
            }
            else if (e.Column == _storageCol)
            {
                // Storage edits on rows that are not goods are ignored, and the return also skips
                // the grid refresh and total recalculation.
                if (row.ItemType != ItemTypesSE.Goods.Value)
                    return;
                if (e.Value != null && !string.IsNullOrWhiteSpace(e.Value.ToString()))
                {
                    // Availability is checked only for storages found in the cache, so an unknown
                    // code stays as typed. If the current user may not use the storage, a warning
                    // names the user and the storage and the previous value is restored.
                    if (TradeSettings.TradeCacheService.Storage.GetItem(e.Value.ToString()) != null)
                    {
                        if (!TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(e.Value.ToString(), -1))
                        {
                            MessageBox.Show(string.Format(TradeResources.StorageNotAvailForUser, Settings.LoginService.UserName,
                                Convert.ToString(e.Value)), TradeResources.ProgramName, MessageBoxButton.OK,
                                MessageBoxImage.Warning);
                            row.Storage = oldValue;
                        }
                    }
                }
            }
            else if (e.Column == _unitCodeCol)
            {
                try
                {
                    // Repricing needs both a unit and an item code. With no price list, the old
                    // price is converted from the old unit to the new one. With a price list, the
                    // server price for the new unit is used, and a result of 0 means no entry and
                    // falls back to converting the old price.
                    if (e.Value != null && !string.IsNullOrWhiteSpace(e.Value.ToString())
                        && !string.IsNullOrWhiteSpace(row.ItemCode))
                    {
                        QntUnitCacheRow qrow = TradeSettings.TradeCacheService.QntUnit.GetItem(e.Value.ToString(), true);
                        row.UnitBrief = qrow == null ? "" : qrow.Brief;
                        if (string.IsNullOrWhiteSpace(_priceListType.Code))
                        {
                            row.Price = PriceHelper.GetPriceForUnit(oldValue, e.Value.ToString(), row.Price, row.ItemCode);
                        }
                        else
                        {
                            decimal priceOfUnit = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(_priceListType.Code, _vatType.Code, row.ItemID, e.Value.ToString(), _date.EditValue.Value, _currCode.Code);
                            if (priceOfUnit != 0)
                            {
                                row.Price = priceOfUnit;
                            }
                            else
                            {
                                row.Price = PriceHelper.GetPriceForUnit(oldValue, e.Value.ToString(), row.Price, row.ItemCode);
                            }
                        }

                        row.Summa = PriceHelper.CalculateSum(row.Price, row.Quantity);
                    }
                    // Cost price is converted to the new unit only when it is non-zero.
                    // CostPriceVAT then adds _tradeConstVAT percent when the row has VAT: at 20, a
                    // cost of 100 gives 120.00. The currency cost is then derived from
                    // CostPriceVAT.
                    if (row.CostPrice != 0 && !string.IsNullOrWhiteSpace(e.Value.ToString()))
                    {
                        row.CostPrice = PriceHelper.GetPriceForUnit(oldValue, e.Value.ToString(), row.CostPrice, row.ItemCode);

                        if (row.VAT.Value)
                        {
                            row.CostPriceVAT = (row.CostPrice * (100 + _tradeConstVAT) / 100).RoundAs(2);
                        }
                        else
                        {
                            row.CostPriceVAT = row.CostPrice;
                        }

                        ExchangeRate exchangeRate = new ExchangeRate();
                        exchangeRate.Rate = _paramCurrExChngRate;
                        exchangeRate.Base = _paramCurrExChngBase;
                        row.CurrCostPrice = QuataVik.SME.Trade.Common.Helpers.PriceHelper.GetSumCurr(row.CostPriceVAT, exchangeRate);
                    }
                }
                catch (Exception ex)
                {
                    Settings.ErrorHandler(ex, true);
                }
            }
            else if (e.Column == _quantityCol)
            {
                // Summa is recalculated from the stored price and the new quantity.
                row.Summa = PriceHelper.CalculateSum(row.Price, Convert.ToDecimal(e.Value));
                if (row.ItemType == ItemTypesSE.Goods.Value)
                {
                    // Bonuses of goods rows scale with the quantity. For example, old quantity 4,
                    // new quantity 2 and a UsedBonus of 10 give 2 × 10 / 4 = 5.00. If either
                    // quantity is zero no scaling happens, which avoids dividing by zero and keeps
                    // the bonus when the quantity is cleared.
                    if ((Convert.ToDecimal(e.OldValue) != 0) && (Convert.ToDecimal(e.Value) != 0))
                    {
                        row.UsedBonus = (Convert.ToDecimal(e.Value) * row.UsedBonus / Convert.ToDecimal(e.OldValue)).RoundAs(2);
                        row.AccumulatedBonus = (Convert.ToDecimal(e.Value) * row.AccumulatedBonus / Convert.ToDecimal(e.OldValue)).RoundAs(2);
                    }
                }
            }
            else if (e.Column == _priceCol)
            {
                // The edited value is used directly in place of row.Price when computing the new
                // sum.
                row.Summa = PriceHelper.CalculateSum(Convert.ToDecimal(e.Value), row.Quantity);
            }
            else if (e.Column == _summaCol)
            {
                // Editing the sum back-computes the unit price: 100 over quantity 3 gives 33.33.
                // The typed sum is kept, so price times quantity can differ from it by rounding.
                // With zero quantity the price is left unchanged.
                if (row.Quantity != 0) row.Price = (Convert.ToDecimal(e.Value) / row.Quantity).RoundAs(2);
            }
            else if (e.Column == _costPriceCol)
            {
                // The cost with VAT is derived first, then converted to currency inline by
                // multiplying by the base and dividing by the rate. For example, 120 with base 1
                // and rate 400 gives 0.30.
                row.CostPrice = Convert.ToDecimal(e.Value);

                if (row.VAT.Value)
                {
                    row.CostPriceVAT = (row.CostPrice * (100 + _tradeConstVAT) / 100).RoundAs(2);
                }
                else
                {
                    row.CostPriceVAT = row.CostPrice;
                }

                row.CurrCostPrice = (row.CostPriceVAT * _paramCurrExChngBase / _paramCurrExChngRate).RoundAs(2);
            }
            else if (e.Column == _costPriceVATCol)
            {

                row.CostPriceVAT = Convert.ToDecimal(e.Value);
                // Works the VAT-inclusive cost back to net. At _tradeConstVAT 20, an entry of 120
                // gives 120 × 100 / 120 = 100.00. Unlike the other cost branches, the VAT percent
                // is removed here whatever the row's VAT flag.
                row.CostPrice = (row.CostPriceVAT * 100 / (100 + _tradeConstVAT)).RoundAs(2);
                ExchangeRate exchangeRate = new ExchangeRate();
                exchangeRate.Rate = _paramCurrExChngRate;
                exchangeRate.Base = _paramCurrExChngBase;
                row.CurrCostPrice = QuataVik.SME.Trade.Common.Helpers.PriceHelper.GetSumCurr(row.CostPriceVAT, exchangeRate);
            }
            else if (e.Column == _vatCol)
            {
                // Toggling VAT recomputes the cost with VAT and the currency cost. Turning VAT on
                // also clears the deal type.
                row.VAT = Convert.ToBoolean(e.Value);
                if (row.VAT.Value)
                {
                    row.CostPriceVAT = (row.CostPrice * (100 + _tradeConstVAT) / 100).RoundAs(2);
                }
                else
                {
                    row.CostPriceVAT = row.CostPrice;
                }

                ExchangeRate exchangeRate = new ExchangeRate();
                exchangeRate.Rate = _paramCurrExChngRate;
                exchangeRate.Base = _paramCurrExChngBase;
                row.CurrCostPrice = QuataVik.SME.Trade.Common.Helpers.PriceHelper.GetSumCurr(row.CostPriceVAT, exchangeRate);

                if ((bool)e.Value)
                {
                    row.DealType = string.Empty;
                }
            }
            // Every edit that did not return early ends here, so the document totals always follow
            // the last row change.
            _mtRetFromCustGrid.Grid.RefreshData();
            CalcSummAndSummVAT();
        }
        /// <summary>
        /// When focus moves, both pickers are rebuilt for the focused row's type and item code, so
        /// the unit list matches that row's item.
        /// </summary>
        private void MTRetFromCustTableView_FocusedRowHandleChangedEventArgs(object sender, FocusedRowHandleChangedEventArgs e)
        {
            int dataRowHandle;
             dataRowHandle = _mtRetFromCustTableView.FocusedRowHandle;

            MTReturnFromCustomerWindow.MTRetFromCustSpecificationRow dataRow = (MTReturnFromCustomerWindow.MTRetFromCustSpecificationRow)_mtRetFromCustGrid.Grid.GetRow(dataRowHandle);
            if (dataRow != null)
            {
                ChangeItemCodeColumnAdditonalView(dataRow.ItemType, dataRow.ItemCode);
            }
        }
        /// <summary>
        /// Maps a type value to ItemTypesSE, where any value other than goods or services gives All
        /// and leaves the goods filter unrestricted. Goods are matched against _goodsTypes_Goods
        /// and services against ItemTypesSE.Services.Value.
        /// </summary>
        private void ChangeItemCodeColumnAdditonalView(string typeValue, string itemCode)
        {
            ItemTypesSE type = ItemTypesSE.All;
            if (typeValue == _goodsTypes_Goods)
            {
                type = ItemTypesSE.Goods;
            }
            else if (typeValue == ItemTypesSE.Services.Value)
            {
                type = ItemTypesSE.Services;
            }
            _itemCodeCol.DataView = new GoodsFilter(true, type.Value, "", true, "", true, "");
            _unitCodeCol.DataView = new MTQntUnits(itemCode, false, false, "", type.Value);
        }
        /// <summary>
        /// Cancels a property editor when the row's material is not cached or has no definition for
        /// that property, and only when that property column is visible.
        /// </summary>
        private void MTRetFromCustTableView_ShowingEditor(object sender, ShowingEditorEventArgs e)
        {
            if (_property1Col.Visible && e.Column == _property1Col || _property2Col.Visible && e.Column == _property2Col)
            {
                if (e.Row != null)
                {
                    MTReturnFromCustomerWindow.MTRetFromCustSpecificationRow row = (MTReturnFromCustomerWindow.MTRetFromCustSpecificationRow)e.Row;
                    MaterialCacheRow materialRow = TradeSettings.TradeCacheService.Material.GetItem(row.ItemCode);
                    if (materialRow != null)
                    {
                        if ((string.IsNullOrWhiteSpace(materialRow.Property1) && e.Column == _property1Col)
                            || (string.IsNullOrWhiteSpace(materialRow.Property2) && e.Column == _property2Col)
                            || (e.Column == _storageCol && row.ItemType == ItemTypesSE.Services.Value)
                            )
                        {
                            e.Cancel = true;
                        }
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
            }
            // Item code and unit are locked whenever _baseISN is not Guid.Empty.
            if (e.Column == _itemCodeCol || e.Column == _unitCodeCol)
            {
                if ((_baseISN != Guid.Empty))
                    e.Cancel = true;
            }
        }
        /// <summary>
        /// Note that summ accumulates the VAT amount and summVAT the gross sum. For VAT type codes
        /// "1", "2" and "5", each row's VAT comes from CalcVATAmountByType and _sumFromRound is
        /// added to the total. Code "1" also adds the VAT on top: rows of 100 and 50 with VAT 20
        /// and 0 give 170 under "1" and 150 under "2". Other codes show VAT 0 and a plain sum
        /// without _sumFromRound.
        /// </summary>
        private void CalcSummAndSummVAT()
        {
            decimal summ = 0;
            decimal summVAT = 0;

            if (_vatType.Code.Trim().InList("1", "2", "5"))
            {
                foreach (var row in _mtRetFromCustList)
                {
                    summ += PriceHelper.CalcVATAmountByType(row.Summa, _vatType.Code, (bool)row.VAT);
                    summVAT += row.Summa;
                }
                summVAT += _sumFromRound;
                _vatSumma.EditValue = summ;
                _totalSumma.EditValue = summVAT;
                if (_vatType.Code.Trim() == "1")
                {
                    _totalSumma.EditValue = Convert.ToDecimal(_totalSumma.EditValue) + Convert.ToDecimal(_vatSumma.EditValue);
                }
            }
            else
            {
                foreach (var row in _mtRetFromCustList)
                {
                    summVAT += row.Summa;
                }
                _vatSumma.EditValue = 0;
                _totalSumma.EditValue = summVAT;
            }

            CalculatePartSumma();
        }

        /// <summary>
        /// Sums UsedBonus over all rows and returns 0 for an empty list.
        /// </summary>
        private decimal CalcUsedBonusSumm()
        {
            decimal summ = 0;
            foreach (var row in _mtRetFromCustList)
            {
                summ += row.UsedBonus;
            }
            return summ;
        }

        /// <summary>
        /// Asks about repricing only when a total already exists and the new currency code
        /// validates, with No as the default. CurrCodeChanged runs whatever the answer.
        /// </summary>
        private void CurrCode_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            bool isConfirmedPriceChange = false;
            if ((_totalSumma.Value != 0) && !string.IsNullOrWhiteSpace(_currCode.Code) && _currCode.DoValidate())
            {
                if (MessageBox.Show(TradeResources.ValidateChangePrices, TradeResources.ProgramName, MessageBoxButton.YesNo,
                              MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
                    isConfirmedPriceChange = true;
            }
            CurrCodeChanged(isConfirmedPriceChange);
        }

        /// <summary>
        /// The rate is refreshed for the new currency first. UpdatePricesForCurr then runs while
        /// the _oldDoc* fields still hold the previous currency and rate. An empty or invalid
        /// currency leaves those fields unchanged.
        /// </summary>
        private void CurrCodeChanged(bool isConfirmedSummChange = false)
        {
            ChangedCurrCodeOrDate();

            if (isConfirmedSummChange)
                UpdatePricesForCurr();

            if (!string.IsNullOrWhiteSpace(_currCode.Code) && _currCode.DoValidate())
            {
                _oldDocCurrCode = _currCode.Code;
                _oldDocCurrExChngRate = _currExChngRate.Rate;
                _oldDocCurrExChngBase = _currExChngRate.Base;
            }
        }
        private void ChangedCurrCodeOrDate()
        {
            // An empty code, AMD or a code that fails validation uses local-currency headers and a
            // fixed rate of 1/1 that cannot be edited.
            if (string.IsNullOrWhiteSpace(_currCode.Code) || (_currCode.Code == "AMD" || !_currCode.DoValidate()))
            {
                _currExChngRate.IsReadOnly = true;
                _priceCol.Header = QuataVik.SME.Common.Resources.Price;
                _summaCol.Header = QuataVik.SME.Common.Resources.Summa;
                _currExChngRate.Rate = 1;
                _currExChngRate.Base = 1;
            }
            else
            {
                // Otherwise the rate can be edited unless the document is stored and is in a state
                // other than Draft or Deleted.
                _currExChngRate.IsReadOnly = PO.StoredInDb 
                    && PO.State != DocumentStateSE.Draft.Value
                    && PO.State != DocumentStateSE.Deleted.Value;
                _priceCol.Header = QuataVik.SME.Common.Resources.FCPrice;
                _summaCol.Header = QuataVik.SME.Common.Resources.FCSumma;

                try
                {
                    // The rate is fetched for the currency on the document date. If the date is
                    // missing, an ASException is raised and reported, and the rate keeps its
                    // previous values.
                    if (_date.DoValidate())
                    {
                        ExchangeRate exchRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code, _date.EditValue.Value);
                        _currExChngRate.Rate = exchRate.Rate;
                        _currExChngRate.Base = exchRate.Base;
                    }
                    else
                    {
                        throw new ASException(QuataVik.SME.Common.Resources.ValidateEmptyDate);
                    }
                }
                catch (Exception ex)
                {
                    QuataVik.SME.Core.UI.Settings.ErrorHandler(ex, true);
                }
            }
            // Runs on both branches so the rate control shows its validation state after every
            // currency or date change.
            _currExChngRate.DoValidate();
        }
    }
}
