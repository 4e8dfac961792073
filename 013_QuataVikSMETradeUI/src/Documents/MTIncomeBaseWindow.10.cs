/*
 * Handles the grid events of an income document's specification table. It opens the row add/edit
 * dialog, picks the browser list behind the code, unit and property drop-downs, and recomputes a
 * row's dependent fields when one of its cells changes. Most of the work is in
 * MTIncomeTableView_CellValueChanged, which fills a row from the material, unit and storage caches
 * and from server price calls, then rounds the discount price and sum to two places. When
 * _isMTIncomeDoc is false it also updates sale-side values, choosing the retail or non-retail
 * routine from the document's storage. After most edits the grid is refreshed, CalcSummAndSummVAT
 * recomputes the totals, and RowInfoChangeHandler tells listeners which row is current.
 */
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.UI.OtherWindows;
using DevExpress.Xpf.Grid;
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Trade.UI.DropDown;
using System;
using System.Windows;

namespace QuataVik.SME.Trade.UI.Documents
{
    public partial class MTIncomeBaseWindow<T> : TradeDocumentWindow<T> where T : QuataVik.SME.Trade.Common.Models.Documents.MTIncomeBase, new()
    {
        /// <summary>
        /// Событие срабатывает по окончании редактирование строки в таблице через диалог, и если строка не была добавлена
        /// </summary>
        protected void MTIncomeGrid_EditingRowWithDialog(object sender, DocumentGridEditingRowEventArgs e)
        {
            // Any exception from the dialog or the recalculation goes to the shared error handler
            // instead of reaching the grid.
            try
            {
                // Rows can be opened only after the document date passes validation and holds a
                // value. Otherwise focus moves to the date field and a warning is shown.
                if (_date.DoValidate() && _date.EditValue != null)
                {
                    // GetRow returns the data object behind the grid handle. If the handle maps to
                    // no row, nothing happens.
                    MTIncomeSpecificationRow row = (MTIncomeSpecificationRow)_mtIncomeGrid.Grid.GetRow(e.RowHandle);

                    if (row != null)
                    {
                        DialogWindowMode windowMode;

                        // If the grid does not allow editing, the same dialog opens read-only.
                        windowMode = e.AllowEdit ? DialogWindowMode.EditMode : DialogWindowMode.ViewMode;

                        MTIncomeBaseRowAddEditDialog<T> incomeRowDialog = new MTIncomeBaseRowAddEditDialog<T>(windowMode, this, row);

                        // The dialog's result becomes RowEdited, which tells the grid whether the
                        // row was changed.
                        e.RowEdited = Convert.ToBoolean(incomeRowDialog.Invoke());

                        // The grid is refreshed and the totals recomputed only when editing was
                        // allowed and the dialog confirmed a change.
                        if (e.AllowEdit && e.RowEdited)
                        {
                            _mtIncomeGrid.Grid.RefreshData();
                            CalcSummAndSummVAT();

                            if (RowInfoChangeHandler != null)
                            {
                                // Listeners receive the last element of _mtIncomeList.
                                RowInfoChangeHandler(_mtIncomeList[_mtIncomeList.Count - 1]);
                            }
                        }
                    }
                }
                else
                {
                    // Focus goes to the date field before the warning, so the user lands on the
                    // field that needs a value.
                    ControlsHelper.SetFocus(_date, true);
                    QuataVik.SME.Core.UI.MessageBox.Show(QuataVik.SME.Common.Resources.ValidateEmptyDate, Common.Resources.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            catch (Exception exception)
            {
                // The true flag is passed through to the shared error handler unchanged.
                Settings.ErrorHandler(exception, true);
            }
        }

        /// <summary>
        /// Runs before a property drop-down opens. It points the property column's list at the
        /// property group of the row's material.
        /// </summary>
        protected void MTIncomeGrid_BeforeAddNewDropDown(object sender, DocumentGridClickDropDownEventArgs e)
        {
            try
            {
                MTIncomeSpecificationRow row = (MTIncomeSpecificationRow)_mtIncomeGrid.Grid.GetRow(e.RowHandle);
                // A row with a blank material code leaves the column's list as it was. Any
                // exception in this method is swallowed by the empty catch below.
                if (!string.IsNullOrWhiteSpace(row.MTCode))
                {
                    // If the code is not found in the material cache, the result is null and no
                    // list is changed.
                    MaterialCacheRow mtItem = TradeSettings.TradeCacheService.Material.GetItem(row.MTCode, false);
                    if (mtItem != null)
                    {
                        if (e.Column == _property1Col)
                        {
                            // The material's Property1 value names the property group whose
                            // entries PropertyList shows. Property2 works the same way for the
                            // second column.
                            _property1Col.DataView = new PropertyList(mtItem.Property1, false);
                        }
                        else if (e.Column == _property2Col)
                        {
                            _property2Col.DataView = new PropertyList(mtItem.Property2, false);
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Opens a modal browser for the clicked column and writes the chosen value into
        /// e.NewValue. The code and unit branches, and a successful property pick, end with a grid
        /// refresh.
        /// </summary>
        protected void MTIncomeGrid_ClickDropDown(object sender, DocumentGridClickDropDownEventArgs e)
        {
            try
            {
                // The row can be null. The code branch does not use it.
                MTIncomeSpecificationRow row = (MTIncomeSpecificationRow)_mtIncomeGrid.Grid.GetRow(e.RowHandle);

                // Code column: the list offered depends on the price list type and the
                // ShowGoodsListWithPrices setting.
                if (e.Column == _codeCol)
                {
                    IDropDownView view = null;

                    // When a price list type is set and prices are to be shown, goods are listed
                    // with prices for the document date and that price type. Otherwise a general
                    // goods filter is used.
                    if (!string.IsNullOrWhiteSpace(_priceListType.Code) && ShowGoodsListWithPrices)
                    {
                        view = new GoodsWithPrices(_date.EditValue.Value, _priceListType.Code, this.Name,
                                                   "", QuataVik.SME.Trade.Common.SmartEnums.ItemTypesSE.Goods.Value);
                    }
                    else
                    {
                        view = new GoodsFilter(true, "1", "", true, "", true, "");
                    }

                    // The browser opens at the drop-down's position, starting from the cell's
                    // current value. Show(false) returns true only when the user picks a row.
                    ModalBrowser browser = new ModalBrowser(view, false, true) { LookUpValue = e.Value, Owner = e.Owner, Left = e.Left, Top = e.Top };
                    if (browser.Show(false))
                    {
                        // ValueMember of the selected index is the code placed into the cell.
                        e.NewValue = view.ValueMember(browser.SelectedRowIndex);
                    }
                }
                else if (e.Column == _unitCodeCol)
                {
                    // A missing row or a blank material code becomes an empty string, so
                    // MTQntUnits never receives null.
                    string mtCode = !string.IsNullOrWhiteSpace(row?.MTCode) ? row?.MTCode : "";
                    MTQntUnits view = new MTQntUnits(mtCode, false, false, "", "0", true);

                    ModalBrowser browser = new ModalBrowser(view, false, true) { LookUpValue = e.Value, Owner = e.Owner, Left = e.Left, Top = e.Top };
                    if (browser.Show(false))
                    {
                        e.NewValue = view.ValueMember(browser.SelectedRowIndex);

                        // Material fields are filled from the id here only when the row has no
                        // material code yet and the unit cache holds row.UnitCode for row.MTID.
                        if (string.IsNullOrWhiteSpace(row.MTCode) == true && TradeSettings.TradeCacheService.Material.GetQntUnit(row.MTID, row.UnitCode, false) != null)
                        {
                            row.MTID = row.MTID;
                            // The material is looked up by id, because the row has no code to
                            // search by.
                            MaterialCacheRow mtItem = TradeSettings.TradeCacheService.Material.GetItemById(row.MTID, false);

                            if (mtItem != null)
                            {
                                row.MTID = mtItem.Id;
                                row.MTCode = mtItem.MTCode;
                                row.MTName = mtItem.Caption;
                                // The server supplies the unit for the material, price type and
                                // document date. A blank answer falls back to the material's
                                // default unit.
                                row.UnitCode = TradeSettings.CreateTradeClient().CommonServices.GetMTQntUnitByMTIDPriceTypeAndDocDate(row.MTID, _priceListType.Code, _date.EditValue.Value);
                                if (string.IsNullOrWhiteSpace(row.UnitCode))
                                {
                                    row.UnitCode = mtItem.Unit;
                                }
                                QntUnitCacheRow unitRec = TradeSettings.TradeCacheService.QntUnit.GetItem(row.UnitCode, false);
                                // An unknown unit leaves the brief empty instead of failing.
                                row.UnitBrief = unitRec == null ? "" : unitRec.Brief;
                                // The unit column's list is reset to the general unit list.
                                _unitCodeCol.DataView = new QntUnits();
                                row.VAT = mtItem.VAT;
                                row.Country = mtItem.Country;
                                row.Producer = mtItem.Producer;
                                // The price comes from the price list and VAT type for this
                                // material, unit, document date and currency.
                                row.Price = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(_priceListType.Code, 
                                    _vatType.Code, row.MTID, row.UnitCode, _date.EditValue.Value, _currCode.Code);
                                // Example: Price 200 with Discount 15 gives 200 − 30 = 170. With
                                // Quantity 3, Summa is 510.
                                row.DiscountPrice = (row.Price - row.Price * row.Discount / 100).RoundAs(2);
                                row.Summa = (row.Quantity * row.DiscountPrice).RoundAs(2);
                                // Property values belonged to the previous material, so they are
                                // cleared and the lists are rebuilt from the new material's
                                // groups.
                                row.Property1 = "";
                                row.Property2 = "";
                                row.Property1Caption = "";
                                row.Property2Caption = "";
                                _property1Col.DataView = new PropertyList(mtItem.Property1, false);
                                _property2Col.DataView = new PropertyList(mtItem.Property2, false);
                            }
                        }
                    }
                }
                else if (e.Column == _property1Col || e.Column == _property2Col)
                {
                    // Without a row there is nothing to pick, so the method returns before the
                    // grid refresh.
                    if (row == null) return;
                    MaterialCacheRow mtItem = TradeSettings.TradeCacheService.Material.GetItemById(row.MTID, false);
                    if (mtItem != null)
                    {
                        // If the material has no property group for the clicked column, no browser
                        // is opened.
                        if ((string.IsNullOrWhiteSpace(mtItem.Property1) && e.Column == _property1Col) || (string.IsNullOrWhiteSpace(mtItem.Property2) && e.Column == _property2Col))
                        {
                            return;    
                        }
                        // The clicked column decides whether the list comes from the first or the
                        // second property group.
                        PropertyList view = new PropertyList(e.Column == _property1Col ? mtItem.Property1 : mtItem.Property2, false);
                        ModalBrowser browser = new ModalBrowser(view, false, true) { LookUpValue = e.Value, Owner = e.Owner, Left = e.Left, Top = e.Top };
                        if (browser.Show(false))
                        {
                            // The cell shows the entry's comment member (its caption), while the
                            // row keeps the value member (its code) in Property1 or Property2.
                            e.NewValue = view.CommentMember(browser.SelectedRowIndex);
                            if (e.Column == _property1Col)
                            {
                                row.Property1 = view.ValueMember(browser.SelectedRowIndex);
                            }
                            else
                            {
                                row.Property2 = view.ValueMember(browser.SelectedRowIndex);
                            }
                        }
                    }
                    else
                    {
                        // An unknown material id ends the method without a refresh.
                        return;
                    }
                }
                // Redraws the grid so the values set above become visible.
                _mtIncomeGrid.Grid.RefreshData();
            }
            catch (Exception ex)
            {
                // Exceptions from the browsers or the server price calls are reported through the
                // shared error handler.
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// Recomputes the edited row's dependent fields according to the changed column. Except for
        /// the early return on a null row, every path ends with a grid refresh and a recalculation
        /// of totals.
        /// </summary>
        protected void MTIncomeTableView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Edits with no underlying row are ignored entirely.
            MTIncomeSpecificationRow row = (MTIncomeSpecificationRow)_mtIncomeGrid.Grid.GetRow(e.RowHandle);
            if (row == null) return;
            // Keeps the previous cell text. The unit branch uses it to convert the price from the
            // old unit to the new one.
            string oldValue = string.Empty;
            if (e.OldValue != null)
            {
                oldValue = e.OldValue.ToString();
            }

            // Material code changed: the row is refilled from the material, or cleared when the
            // code is empty or cannot be resolved.
            if (e.Column == _codeCol)
            {
                try
                {
                    // A cleared code sets MTID to -1 and empties the unit fields. Quantity and
                    // prices are left as they were.
                    if (e.Value == null)
                    {
                        row.MTID = -1;
                        row.MTName = "";
                        row.UnitCode = "";
                        row.UnitBrief = "";
                    }
                    else
                    {
                        // If the date fails validation or is null, nothing is filled, but the
                        // finally block still notifies listeners.
                        if (_date.DoValidate())
                        {
                            if (_date.EditValue != null)
                            {
                                string mtCode = e.Value.ToString();
                                if (!string.IsNullOrEmpty(mtCode))
                                {
                                    // If no material is returned here, the next line throws and
                                    // the catch below resets the row.
                                    MaterialCacheRow mtItem = TradeSettings.TradeCacheService.Material.GetItem(mtCode, true);
                                    row.MTID = mtItem.Id;
                                    row.MTName = mtItem.Caption;
                                    row.UnitCode = TradeSettings.CreateTradeClient().CommonServices.GetMTQntUnitByMTIDPriceTypeAndDocDate(row.MTID, _priceListType.Code, _date.EditValue.Value);
                                    if (string.IsNullOrWhiteSpace(row.UnitCode))
                                    {
                                        row.UnitCode = mtItem.Unit;
                                    }
                                    QntUnitCacheRow unitRec = TradeSettings.TradeCacheService.QntUnit.GetItem(row.UnitCode, true);
                                    row.UnitBrief = unitRec == null ? "" : unitRec.Brief;
                                    // The unit column now offers only the units of this material
                                    // code.
                                    _unitCodeCol.DataView = new MTQntUnits(mtCode, false, false, "", "0", true);
                                    row.VAT = mtItem.VAT;
                                    row.Country = mtItem.Country;
                                    row.Producer = mtItem.Producer;
                                    row.Price = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(_priceListType.Code, 
                                        _vatType.Code, row.MTID, row.UnitCode, _date.EditValue.Value, _currCode.Code);

                                    // The header discount percent is copied into the row only when
                                    // the parameters allow discounts in purchases. Otherwise the
                                    // row keeps its current Discount.
                                    if (Common.Parameters.ParametersExtensions.AllowDiscountInPurchase(Settings.ParametersService))
                                    {
                                        row.Discount = _discountPercent.Value;
                                    }

                                    // Example: Price 80 and Discount 10 give DiscountPrice 72.
                                    // With Quantity 5, Summa is 360.
                                    row.DiscountPrice = (row.Price - row.Price * row.Discount / 100).RoundAs(2);
                                    row.Summa = (row.Quantity * row.DiscountPrice).RoundAs(2);
                                    row.Property1 = "";
                                    row.Property2 = "";
                                    row.Property1Caption = "";
                                    row.Property2Caption = "";
                                    _property1Col.DataView = new PropertyList(mtItem.Property1, false);
                                    _property2Col.DataView = new PropertyList(mtItem.Property2, false);

                                    // Last purchase information is filled only when goods cost is
                                    // shown in documents and ShowLastPurchasePrices is on.
                                    if (Common.Parameters.ParametersExtensions.ShowGoodsCostInReportsAndDocs(Settings.ParametersService))
                                    {
                                        if (ShowLastPurchasePrices)
                                        {
                                            SetLastPurchaseInfoToColumn(row);
                                        }
                                    }

                                    // Markup and sale price are handled only when _isMTIncomeDoc
                                    // is false.
                                    if (!_isMTIncomeDoc)
                                    {
                                        // The material's own markup is used unless it is zero.
                                        // Example: Extra 0 with a global parameter of 25 gives
                                        // ExtraPercent 25, while Extra 30 gives 30.
                                        row.ExtraPercent = ((mtItem.Extra == 0) ? Common.Parameters.ParametersExtensions.Extra(Settings.ParametersService) : mtItem.Extra);

                                        if (!string.IsNullOrWhiteSpace(_storage.Code))
                                        {
                                            StoragesCacheRow storage = TradeSettings.TradeCacheService.Storage.GetItem(_storage.Code, false);
                                            // A null storage counts as non-retail. Retail storages
                                            // recompute sale values from the markup. Non-retail
                                            // ones first zero SalePrice and then fill the sale
                                            // values.
                                            if (storage?.Retail ?? false)
                                            {
                                                UpdateSalePriceAndSaleSumma(row);
                                            }
                                            else
                                            {
                                                row.SalePrice = 0;
                                                FillSalePriceAndSaleSumma(row);
                                            }
                                        }
                                        else
                                        {
                                            row.SalePrice = 0;
                                            FillSalePriceAndSaleSumma(row);
                                        }
                                    }
                                }
                                else
                                {
                                    // An empty code is raised as an exception so that the catch
                                    // below clears the row in one place.
                                    throw new Exception();
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Every field derived from the material is reset so that no values from the
                    // old material stay behind.
                    row.MTName = "";
                    row.MTID = -1;
                    row.UnitCode = "";
                    row.UnitBrief = "";
                    row.Quantity = 0;
                    row.Summa = 0;
                    row.Price = 0;
                    row.Discount = 0;
                    row.DiscountPrice = 0;
                    row.VAT = false;
                    row.Country = "";
                    row.Producer = "";
                    row.Property1 = "";
                    row.Property1Caption = "";
                    row.Property2Caption = "";
                    row.Property2 = "";
                    row.LastPurchasePrice = 0;
                    row.VariancePercent = 0;
                    // The error is reported only when the user typed a non-blank code. A blank
                    // entry resets the row silently.
                    if (e.Value != null && !string.IsNullOrWhiteSpace(e.Value.ToString()))
                    {
                        Settings.ErrorHandler(ex, true);
                    }
                }
                finally
                {
                    // Вызываем событие
                    RowInfoChangeHandler?.Invoke(row);
                }
            }
            else if (e.Column == _unitCodeCol)
            {
                // Unit changed: the unit brief and price are refreshed, and the sum is
                // recalculated for the new unit.
                try
                {
                    // A new price is looked up only when both the new unit and the material code
                    // are non-blank. Otherwise only the unit brief is cleared.
                    if (e.Value != null && !string.IsNullOrWhiteSpace(e.Value.ToString()) && !string.IsNullOrWhiteSpace(row.MTCode))
                    {
                        QntUnitCacheRow unitRec = TradeSettings.TradeCacheService.QntUnit.GetItem(e.Value.ToString(), true);
                        row.UnitBrief = unitRec == null ? "" : unitRec.Brief;
                        // Without a price list, PriceHelper converts the current price from the
                        // old unit to the new one. With a price list, the server price is used,
                        // and a zero result falls back to the same conversion.
                        if (string.IsNullOrWhiteSpace(_priceListType.Code))
                        {
                            row.Price = Helpers.PriceHelper.GetPriceForUnit(oldValue, e.Value.ToString(),
                                                                             row.Price, row.MTCode);
                        }
                        else
                        {
                            decimal price = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(_priceListType.Code, 
                                _vatType.Code, row.MTID, e.Value.ToString(), _date.EditValue.Value, _currCode.Code);
                            if (price != 0)
                            {
                                row.Price = price;
                            }
                            else
                            {
                                row.Price = Helpers.PriceHelper.GetPriceForUnit(oldValue, e.Value.ToString(),
                                                                            row.Price, row.MTCode);
                            }
                        }
                        // DiscountPrice and Summa follow the new price with the row's existing
                        // discount.
                        row.DiscountPrice = (row.Price - row.Price * row.Discount / 100).RoundAs(2);
                        row.Summa = (row.Quantity * row.DiscountPrice).RoundAs(2);

                        // Sale values follow the same retail or non-retail choice as above. Here
                        // SalePrice is not zeroed first.
                        if (!_isMTIncomeDoc)
                        {
                            if (!string.IsNullOrWhiteSpace(_storage.Code))
                            {
                                StoragesCacheRow storage = TradeSettings.TradeCacheService.Storage.GetItem(_storage.Code, false);
                                if (storage?.Retail ?? false)
                                {
                                    UpdateSalePriceAndSaleSumma(row);
                                }
                                else
                                {
                                    FillSalePriceAndSaleSumma(row);
                                }
                            }
                            else
                            {
                                FillSalePriceAndSaleSumma(row);
                            }
                        }
                    }
                    else
                    {
                        row.UnitBrief = "";
                    }

                    // Last purchase prices and the variance are recalculated even when the unit
                    // was cleared.
                    if (Common.Parameters.ParametersExtensions.ShowGoodsCostInReportsAndDocs(Settings.ParametersService))
                    {
                        if (ShowLastPurchasePrices)
                        {
                            CalcLastPurchasePricesAdnVariancePercent(row);
                        }
                    }

                    // Вызываем событие
                    RowInfoChangeHandler?.Invoke(row);
                }
                catch (Exception ex)
                {
                    Settings.ErrorHandler(ex, true);
                }
            }
            else if (e.Column == _quantityCol)
            {
                // The quantity comes from e.Value, and a null value converts to 0. Example: 4 ×
                // DiscountPrice 12.50 gives Summa 50.00.
                row.Summa = (Convert.ToDecimal(e.Value) * row.DiscountPrice).RoundAs(2);

                if (!_isMTIncomeDoc)
                {
                    if (!string.IsNullOrWhiteSpace(_storage.Code))
                    {
                        StoragesCacheRow storage = TradeSettings.TradeCacheService.Storage.GetItem(_storage.Code, false);
                        if (storage?.Retail ?? false)
                        {
                            UpdateSalePriceAndSaleSumma(row);
                        }
                        else
                        {
                            FillSalePriceAndSaleSumma(row);
                        }
                    }
                    else
                    {
                        FillSalePriceAndSaleSumma(row);
                    }
                }
            }
            else if (e.Column == _priceCol)
            {
                // The price comes from e.Value, and a null value converts to 0. The discount is
                // then applied, and the result is multiplied by the quantity.
                row.Price = Convert.ToDecimal(e.Value);
                row.DiscountPrice = (row.Price - row.Price * row.Discount / 100).RoundAs(2);
                row.Summa = (row.DiscountPrice * row.Quantity).RoundAs(2);

                // With ShowLastPurchasePrices on, only this row's variance is recalculated.
                // Otherwise the values are computed for the grid's current item and shown on the
                // panel.
                if (Common.Parameters.ParametersExtensions.ShowGoodsCostInReportsAndDocs(Settings.ParametersService))
                {
                    if (ShowLastPurchasePrices)
                    {
                        CalcVariancePercent(row);
                    }
                    else
                    {
                        CalcLastPurchasePricesAndVariancePercentAndSetToPanel((MTIncomeSpecificationRow)_mtIncomeGrid.Grid.CurrentItem);
                    }
                }

                // Sale values for non-income documents follow the same storage-based choice as in
                // the other branches.
                if (!_isMTIncomeDoc)
                {
                    if (!string.IsNullOrWhiteSpace(_storage.Code))
                    {
                        StoragesCacheRow storage = TradeSettings.TradeCacheService.Storage.GetItem(_storage.Code, false);
                        if (storage?.Retail ?? false)
                        {
                            UpdateSalePriceAndSaleSumma(row);
                        }
                        else
                        {
                            FillSalePriceAndSaleSumma(row);
                        }
                    }
                    else
                    {
                        FillSalePriceAndSaleSumma(row);
                    }
                }
            }
            else if (e.Column == _discountCol)
            {
                // This branch reads row.Discount rather than e.Value, so it relies on the row
                // already holding the edited percent.
                row.DiscountPrice = (row.Price - row.Price * row.Discount / 100).RoundAs(2);
                row.Summa = (row.DiscountPrice * row.Quantity).RoundAs(2);

                if (Common.Parameters.ParametersExtensions.ShowGoodsCostInReportsAndDocs(Settings.ParametersService))
                {
                    if (ShowLastPurchasePrices)
                    {
                        CalcVariancePercent(row);
                    }
                    else
                    {
                        CalcLastPurchasePricesAndVariancePercentAndSetToPanel((MTIncomeSpecificationRow)_mtIncomeGrid.Grid.CurrentItem);
                    }
                }

                if (!_isMTIncomeDoc)
                {
                    if (!string.IsNullOrWhiteSpace(_storage.Code))
                    {
                        StoragesCacheRow storage = TradeSettings.TradeCacheService.Storage.GetItem(_storage.Code, false);
                        if (storage?.Retail ?? false)
                        {
                            UpdateSalePriceAndSaleSumma(row);
                        }
                        else
                        {
                            FillSalePriceAndSaleSumma(row);
                        }
                    }
                    else
                    {
                        FillSalePriceAndSaleSumma(row);
                    }
                }
            }
            else if (e.Column == _discountPriceCol)
            {
                // The discount price typed by the user becomes the base for the sum and, below,
                // for the discount or price.
                row.DiscountPrice = Convert.ToDecimal(e.Value);
                row.Summa = (row.DiscountPrice * row.Quantity).RoundAs(2);

                if (Common.Parameters.ParametersExtensions.ShowGoodsCostInReportsAndDocs(Settings.ParametersService))
                {
                    if (ShowLastPurchasePrices)
                    {
                        CalcVariancePercent(row);
                    }
                    else
                    {
                        CalcLastPurchasePricesAndVariancePercentAndSetToPanel((MTIncomeSpecificationRow)_mtIncomeGrid.Grid.CurrentItem);
                    }
                }

                // The discount is derived back from the prices. Example: Price 200 and
                // DiscountPrice 150 give Discount 25.
                if (row.Price != 0)
                {
                    row.Discount = (100 * (row.Price - row.DiscountPrice) / row.Price).RoundAs(2);
                    // Any derived discount of 1000 or more in magnitude is discarded. Example:
                    // Price 0.01 and DiscountPrice 20 give -199900, so Discount becomes 0 and
                    // DiscountPrice becomes Price. In that case Summa is Price × Quantity without
                    // rounding.
                    if (row.Discount / 1000 >= 1 || row.Discount / 1000 <= -1)
                    {
                        row.Discount = 0;
                        row.DiscountPrice = row.Price;
                        row.Summa = row.Price * row.Quantity;
                    }
                }
                else if (row.Discount != 100)
                {
                    // With no price, the price is rebuilt from the discount. Example:
                    // DiscountPrice 90 and Discount 10 give Price 100. The check against 100
                    // avoids dividing by zero.
                    row.Price = (100 * row.DiscountPrice / (100 - row.Discount)).RoundAs(2);
                }

                if (!_isMTIncomeDoc)
                {
                    if (!string.IsNullOrWhiteSpace(_storage.Code))
                    {
                        StoragesCacheRow storage = TradeSettings.TradeCacheService.Storage.GetItem(_storage.Code, false);
                        if (storage?.Retail ?? false)
                        {
                            UpdateSalePriceAndSaleSumma(row);
                        }
                        else
                        {
                            FillSalePriceAndSaleSumma(row);
                        }
                    }
                    else
                    {
                        FillSalePriceAndSaleSumma(row);
                    }
                }
            }
            else if (e.Column == _summaCol)
            {
                // A new sum is taken only when the quantity is non-zero.
                if (row.Quantity != 0)
                {
                    row.Summa = Convert.ToDecimal(e.Value);

                    if (row.Quantity > 0)
                    {
                        // For a positive quantity the unit price is the sum divided by the
                        // quantity. Example: Summa 100 and Quantity 3 give DiscountPrice 33.33.
                        row.DiscountPrice = (row.Summa / row.Quantity).RoundAs(2);

                        // When purchase discounts are disabled, the list price is kept equal to
                        // the discount price.
                        if (!Common.Parameters.ParametersExtensions.AllowDiscountInPurchase(Settings.ParametersService))
                        {
                            row.Price = row.DiscountPrice;
                        }
                    }

                    // A zero price is rebuilt from the discount, as in the discount price branch.
                    // Otherwise the discount is recomputed from the price and the new discount
                    // price.
                    if (row.Price == 0)
                    {
                        if (row.Discount != 100)
                        {
                            row.Price = (100 * row.DiscountPrice / (100 - row.Discount)).RoundAs(2);
                        }
                    }
                    else
                    {
                        row.Discount = (100 * (row.Price - row.DiscountPrice) / row.Price).RoundAs(2);
                    }

                    if (!_isMTIncomeDoc)
                    {
                        if (!string.IsNullOrWhiteSpace(_storage.Code))
                        {
                            StoragesCacheRow storage = TradeSettings.TradeCacheService.Storage.GetItem(_storage.Code, false);
                            if (storage?.Retail ?? false)
                            {
                                UpdateSalePriceAndSaleSumma(row);
                            }
                            else
                            {
                                FillSalePriceAndSaleSumma(row);
                            }
                        }
                        else
                        {
                            FillSalePriceAndSaleSumma(row);
                        }
                    }
                }
            }
            else if (e.Column == _property1Col)
            {
                // The property list is rebuilt for the material's first property group. If there
                // is no material, the group is empty.
                MaterialCacheRow mtRec = TradeSettings.TradeCacheService.Material.GetItemById(row.MTID, false);
                string group = mtRec != null ? mtRec.Property1 : string.Empty;
                _property1Col.DataView = new PropertyList(group, false);
                // While a caption is present, the property is looked up by group and the current
                // code, and the code is kept only if an entry is found. A blank caption clears the
                // code.
                if (!string.IsNullOrWhiteSpace(row.Property1Caption))
                {
                    PropertyListCacheRow.RowKey key = new PropertyListCacheRow.RowKey() { DestCode = group, Code = row.Property1 };
                    PropertyListCacheRow prop = TradeSettings.TradeCacheService.PropertyList.GetItem(key, false);

                    if (prop != null)
                    {
                        row.Property1 = prop.Code;
                    }
                }
                else
                {
                    row.Property1 = string.Empty;
                }
            }
            else if (e.Column == _property2Col)
            {
                // Same handling as the first property column, but with the material's second
                // property group.
                MaterialCacheRow mtRec = TradeSettings.TradeCacheService.Material.GetItemById(row.MTID, false);
                string group = mtRec != null ? mtRec.Property2 : string.Empty;
                _property2Col.DataView = new PropertyList(group, false);
                if (!string.IsNullOrWhiteSpace(row.Property2Caption))
                {
                    PropertyListCacheRow.RowKey key = new PropertyListCacheRow.RowKey() { DestCode = group, Code = row.Property2 };
                    PropertyListCacheRow prop = TradeSettings.TradeCacheService.PropertyList.GetItem(key, false);

                    if (prop != null)
                    {
                        row.Property2 = prop.Code;
                    }
                }
                else
                {
                    row.Property2 = string.Empty;
                }
            }

            // Markup, sale price and VAT columns affect sale values only when _isMTIncomeDoc is
            // false.
            if (!_isMTIncomeDoc)
            {
                if (e.Column == _extraPercentCol)
                {
                    UpdateSalePriceAndSaleSumma(row);
                }
                else if (e.Column == _salePriceCol)
                {
                    // The sale sum is the typed sale price × quantity. The markup is derived back
                    // from the discount price, sale price, VAT flag, VAT type, currency and the
                    // header's exchange rate.
                    row.SaleSumma = ((decimal)e.Value * row.Quantity).RoundAs(2);
                    row.ExtraPercent = Helpers.PriceHelper.CalculateExtraPercent(row.DiscountPrice, (decimal)e.Value, row.VAT, _vatType.Code, _currCode.Code
                        , new ExchangeRate(_currExChngRate.Base, _currExChngRate.Rate));
                }
                else if (e.Column == _vatCol)
                {
                    // A VAT change recomputes the sale price and sum from the current markup.
                    UpdateSalePriceAndSaleSumma(row);
                }
            }

            // The grid is refreshed and the document totals recomputed after any handled or
            // unhandled column change.
            _mtIncomeGrid.Grid.RefreshData();
            CalcSummAndSummVAT();
        }

        /// <summary>
        /// When focus moves to another row, the column's additional view is switched to that row's
        /// material, and listeners are told about the row.
        /// </summary>
        protected void MTIncomeTableView_FocusedRowHandleChanged(object sender, FocusedRowHandleChangedEventArgs e)
        {
            int rowHandle = _mtIncomeTableView.FocusedRowHandle;
            MTIncomeSpecificationRow row = (MTIncomeSpecificationRow)_mtIncomeGrid.Grid.GetRow(rowHandle);
            if (row != null)
            {
                // ChangeColumnAdditonalView receives the focused row's material code, which may be
                // blank.
                ChangeColumnAdditonalView(row.MTCode);
            }
            // Вызываем событие
            RowInfoChangeHandler?.Invoke(row);
        }
    }
}
