/*
 * Handles edits to the grid of goods returned to a supplier and to the document's header fields.
 * One cell-change handler branches on the edited column and recalculates the row's linked fields
 * (unit, price, discount price, sum, sale price and sale sum) from the trade caches and trade
 * client, then refreshes the grid and recomputes totals with CalcSummAndSummVAT. The row-move
 * handler reorders _mtRetToSupList directly, so it works only while grid rows and list items line
 * up. The currency, price list and VAT type handlers may ask the user before repricing all rows.
 * RowInfoChange is raised for the current row so listeners can show its details.
 */
using System.Printing;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Helpers;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Client.Data.DropDowns;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Data;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using QuataVik.SME.Core.UI.Controls;
using System.Windows;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    public partial class MTReturnToSupplierWindow : TradeDocumentWindow<MTReturnToSupplier>
    {
        #region ' Методы на запись '

        /// <summary>
        /// Moves the row down by removing it from _mtRetToSupList at e.RowHandle and inserting it
        /// at e.RowHandle + 1. For example, handle 2 is removed from index 2 and reinserted at
        /// index 3, so it swaps places with the row that was below it. This relies on the row
        /// handle being the same as the list index.
        /// </summary>
        private void MTRetToSupGrid_MovingRowDown(object sender, DocumentGridMovingRowUpOrDownEventArgs e)
        {
            // A row handle equals the list index only when no column is sorted and no row is
            // filtered out, meaning the visible row count equals the list count. Otherwise the
            // move is refused with an exception.
            if (_mtRetToSupGrid.Grid.SortInfo.Count > 0 || _mtRetToSupTableView.Grid.VisibleRowCount != _mtRetToSupList.Count)
            {
                throw new ASException(SME.Common.Resources.NotAllowRowMoveInSortedGrid);
            }

            MTRetToSupSpecificationRow mtRetToSupGridRow;

            mtRetToSupGridRow = (MTRetToSupSpecificationRow)_mtRetToSupGrid.Grid.GetRow(e.RowHandle);
            if (mtRetToSupGridRow is not null)
            {
                _mtRetToSupList.RemoveAt(e.RowHandle);
                _mtRetToSupList.Insert(e.RowHandle + 1, mtRetToSupGridRow);
            }
            // Makes the grid re-read the list so that it shows the new order.
            _mtRetToSupGrid.Grid.RefreshData();
        }

        /// <summary>
        /// Branches on e.Column, and each branch rewrites only the row fields that depend on the
        /// edited cell. Every branch falls through to the grid refresh and total recalculation at
        /// the end, even when it changed nothing. Only the storage, material and unit branches
        /// raise RowInfoChange.
        /// </summary>
        private void MTRetToSupTableView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            var mtRetToSupGridRow = (MTRetToSupSpecificationRow)_mtRetToSupGrid.Grid.GetRow(e.RowHandle);

            // Вдруг первое значение. 
            if (mtRetToSupGridRow is null)
            {
                return;
            }

            // The previous cell value as text, or empty when there was none. The storage branch
            // restores it on rejection, and the unit branch uses it as the source unit for price
            // conversion.
            string vOldValue = string.Empty;

            if (e.OldValue is not null) vOldValue = e.OldValue.ToString();

            // Выбирается склад
            if (e.Column == _storageCol)
            {
                // A null storage value leaves the row unchanged and raises no RowInfoChange.
                if (e.Value is not null)
                {
                    //при удалении со склада очистим цену реализации 
                    if (string.IsNullOrWhiteSpace(e.Value.ToString()))
                    {
                        mtRetToSupGridRow.SalePrice = decimal.Zero;
                        mtRetToSupGridRow.SaleSumma = decimal.Zero;
                    }
                    else if (!TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(e.Value.ToString()))
                    {
                        // The trade client checks storage access for the logged-in user. If access
                        // is denied, the row goes back to its previous storage and the later steps
                        // are skipped.
                        MessageBox.Show(string.Format(Common.Resources.StorageNotAvailForUser, LoginService.UserName, e.Value.ToString()), Settings.ProgramName, MessageBoxButton.OK, icon: MessageBoxImage.Warning);
                        mtRetToSupGridRow.Storage = vOldValue;
                    }
                    else
                    {

                        // Parties chosen for the row belong to the old storage. Their entries,
                        // keyed by the row's RowID, are removed from
                        // PO.MTExpDocSelectedPartiesList and the flag is cleared.
                        if (mtRetToSupGridRow.IsPartySelected)
                        {
                            PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == mtRetToSupGridRow.RowID);
                            mtRetToSupGridRow.IsPartySelected = false;
                        }

                        //если склад розничный, то установим цену реализации
                        if (TradeSettings.TradeCacheService.Storage.GetItem(e.Value.ToString())?.Retail ?? false)
                        {
                            // MTID -1 means no material is chosen, which is the value the material
                            // branch sets when it clears a row. For a retail storage, the unit is
                            // reset to the material's base unit and the unit dropdown is rebuilt.
                            // The sale price then comes from the first row that
                            // MTRetailQtyAndPriceDataProvider returns for that unit's coefficient
                            // and the document date.
                            if (mtRetToSupGridRow.MTID != -1)
                            {
                                MaterialCacheRow vMaterialRow = TradeSettings.TradeCacheService.Material.GetItem(mtRetToSupGridRow.MTCode);
                                mtRetToSupGridRow.UnitCode = vMaterialRow.Unit;
                                mtRetToSupGridRow.UnitBrief = vMaterialRow.UnitRow.Brief;

                                _unitCodeCol.DataView = new MTQntUnits(vMaterialRow.MTCode);
                                MaterialCacheRow.QntUnitRow? vQntUnit = TradeSettings.TradeCacheService.Material.GetQntUnit(mtRetToSupGridRow.MTID, mtRetToSupGridRow.UnitCode);
                                if(vQntUnit is not null)
                                {
                                    MTRetailQtyAndPriceDataProvider.Param vParam = new MTRetailQtyAndPriceDataProvider.Param();
                                    vParam.MTCode = mtRetToSupGridRow.MTCode;
                                    vParam.UnitCoef = vQntUnit.Coef;
                                    vParam.Storage = mtRetToSupGridRow.Storage;
                                    vParam.Date = _date.EditValue;
                                    var vList = new MTRetailQtyAndPriceDataProvider(TradeSettings.CreateTradeClient()).GetRows(vParam);
                                    if (vList.Count > 0)
                                    {
                                        mtRetToSupGridRow.SalePrice = vList[0].Price;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // For a storage that is not retail, or one missing from the cache, the
                            // sale price and sale sum are zeroed.
                            mtRetToSupGridRow.SalePrice = decimal.Zero;
                            mtRetToSupGridRow.SaleSumma = decimal.Zero;
                        }
                    }
                    RowInfoChange?.Invoke(mtRetToSupGridRow);
                }
            }

            // Выбирается материал
            else if (e.Column == _mtCodeCol)
            {
                // Any exception in this branch sends control to the catch, which resets every
                // material-related field. The finally block raises RowInfoChange whether the
                // branch succeeded or failed.
                try
                {

                    // A cleared material drops the row's chosen parties and resets the row's data
                    // to empty and zero values.
                    if (e.Value is null)
                    {
                        PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == mtRetToSupGridRow.RowID);
                        mtRetToSupGridRow.MTID = -1;
                        mtRetToSupGridRow.MTCode = "";
                        mtRetToSupGridRow.MTName = "";
                        mtRetToSupGridRow.UnitBrief = "";
                        mtRetToSupGridRow.UnitCode = "";
                        mtRetToSupGridRow.Quantity = decimal.Zero;
                        mtRetToSupGridRow.Discount = decimal.Zero;
                        mtRetToSupGridRow.DiscountPrice = decimal.Zero;
                        mtRetToSupGridRow.Price = decimal.Zero;
                        mtRetToSupGridRow.Summa = decimal.Zero;
                        mtRetToSupGridRow.SalePrice = decimal.Zero;
                        mtRetToSupGridRow.SaleSumma = decimal.Zero;
                        mtRetToSupGridRow.VAT = false;
                        mtRetToSupGridRow.IsPartySelected = false;
                    }
                    else if (!string.IsNullOrWhiteSpace(e.Value.ToString()))
                    {


                        // The lookup uses the row's MTCode, not e.Value. If the material cannot be
                        // found, any exception thrown on the way leads to the catch, which clears
                        // the row.
                        MaterialCacheRow vMaterial = TradeSettings.TradeCacheService.Material.GetItem(mtRetToSupGridRow.MTCode, true);
                        mtRetToSupGridRow.MTID = vMaterial.Id;
                        mtRetToSupGridRow.MTName = vMaterial.Caption;
                        // The trade client picks the unit from the material, the price list type
                        // and the document date. When it returns nothing, the material's base unit
                        // is used instead.
                        mtRetToSupGridRow.UnitCode = TradeSettings.CreateTradeClient().CommonServices.GetMTQntUnitByMTIDPriceTypeAndDocDate(mtRetToSupGridRow.MTID, _priceListType.Code, _date.EditValue.Value);

                        if (string.IsNullOrWhiteSpace(mtRetToSupGridRow.UnitCode))
                        {
                            mtRetToSupGridRow.UnitCode = vMaterial.Unit;
                            mtRetToSupGridRow.UnitBrief = vMaterial.UnitRow.Brief;
                        }
                        else
                        {
                            QntUnitCacheRow? vQntUnit = TradeSettings.TradeCacheService.QntUnit.GetItem(mtRetToSupGridRow.UnitCode);
                            // If the unit is not in the cache, the brief name is left empty and no
                            // exception is thrown.
                            mtRetToSupGridRow.UnitBrief = vQntUnit is not null ? vQntUnit.Brief : "";
                        }
                        _unitCodeCol.DataView = new MTQntUnits(mtRetToSupGridRow.MTCode);

                        // The price follows the header's price list, VAT type and currency, and is
                        // given for the chosen unit.
                        mtRetToSupGridRow.Price = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(_priceListType.Code, _vatType.Code, mtRetToSupGridRow.MTID, mtRetToSupGridRow.UnitCode, _date.EditValue.Value, _currCode.Code);

                        // The header discount applies only when the setting allows discounts in
                        // returns. Otherwise the row keeps the Discount it already had.
                        if (_isParamAllowDiscountInReturn)
                        {
                            mtRetToSupGridRow.Discount = _discountPercent.Value;
                        }
                        // For example, Price 150 with Discount 10 gives 150 - 15 = 135.00, and a
                        // Quantity of 4 then gives a Summa of 540.00.
                        mtRetToSupGridRow.DiscountPrice = (mtRetToSupGridRow.Price - mtRetToSupGridRow.Price * mtRetToSupGridRow.Discount / 100).RoundAs(2);
                        mtRetToSupGridRow.Summa = (mtRetToSupGridRow.Quantity * mtRetToSupGridRow.DiscountPrice).RoundAs(2);

                        // The material's VAT flag is copied only for VAT type codes "1" and "2".
                        // For any other code the row's flag is left as it is. The same two codes
                        // control whether the VAT column is shown.
                        if (_vatType.Code.Trim().InList("1", "2"))
                        {
                            mtRetToSupGridRow.VAT = vMaterial.VAT;
                        }
                        mtRetToSupGridRow.IsPartySelected = false;
                        // A sale price is looked up only when a storage is already set on the row
                        // and that storage is retail. The sale sum is then recomputed from the
                        // current quantity.
                        if (!string.IsNullOrWhiteSpace(mtRetToSupGridRow.Storage))
                        {
                            if (TradeSettings.TradeCacheService.Storage.GetItem(mtRetToSupGridRow.Storage)?.Retail ?? false)
                            {
                                MaterialCacheRow.QntUnitRow? vQntUnit = TradeSettings.TradeCacheService.Material.GetQntUnit(mtRetToSupGridRow.MTID, mtRetToSupGridRow.UnitCode);
                                if (vQntUnit is not null)
                                {
                                    MTRetailQtyAndPriceDataProvider.Param vParam = new MTRetailQtyAndPriceDataProvider.Param();
                                    vParam.MTCode = mtRetToSupGridRow.MTCode;
                                    vParam.UnitCoef = vQntUnit.Coef;
                                    vParam.Storage = mtRetToSupGridRow.Storage;
                                    vParam.Date = _date.EditValue;
                                    var vList = new MTRetailQtyAndPriceDataProvider(TradeSettings.CreateTradeClient()).GetRows(vParam);
                                    if (vList.Count > 0)
                                    {
                                        mtRetToSupGridRow.SalePrice = vList[0].Price;
                                        mtRetToSupGridRow.SaleSumma = (mtRetToSupGridRow.SalePrice * mtRetToSupGridRow.Quantity).RoundAs(2);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // A value made only of whitespace counts as a failure, so the catch clears
                        // the row.
                        throw new Exception();
                    }
                }
                catch (Exception ex)
                {
                    //при удалении по любой ошибке очищаем
                    mtRetToSupGridRow.MTID = -1;
                    mtRetToSupGridRow.MTCode = "";
                    mtRetToSupGridRow.MTName = "";
                    mtRetToSupGridRow.UnitBrief = "";
                    mtRetToSupGridRow.UnitCode = "";
                    mtRetToSupGridRow.Quantity = decimal.Zero;
                    mtRetToSupGridRow.Price = decimal.Zero;
                    mtRetToSupGridRow.Discount = decimal.Zero;
                    mtRetToSupGridRow.DiscountPrice = decimal.Zero;
                    mtRetToSupGridRow.Summa = decimal.Zero;
                    mtRetToSupGridRow.SalePrice = decimal.Zero;
                    mtRetToSupGridRow.SaleSumma = decimal.Zero;
                    mtRetToSupGridRow.VAT = false;
                    mtRetToSupGridRow.IsPartySelected = false;
                }
                finally
                {
                    // Runs on success, on null and on failure, so listeners always see the row's
                    // final state.
                    RowInfoChange?.Invoke(mtRetToSupGridRow);
                }
            }

            // Выбирается ед.изм.
            else if (e.Column == _unitCodeCol)
            {
                try
                {
                    // The unit branch acts only when the new unit is not empty, differs from the
                    // old one, and a material is set. Otherwise it just raises RowInfoChange.
                    if (e.Value is not null && !string.IsNullOrWhiteSpace(e.Value.ToString())
                        && vOldValue != e.Value.ToString() && !string.IsNullOrWhiteSpace(mtRetToSupGridRow.MTCode))
                    {
                        QntUnitCacheRow? vQntUnit = TradeSettings.TradeCacheService.QntUnit.GetItem(e.Value.ToString(), true);
                        if (vQntUnit is not null)
                        {
                            mtRetToSupGridRow.UnitBrief = vQntUnit.Brief;

                            // With a price list, the price list price for the new unit is used
                            // first. If that price is zero, the current price is converted from
                            // the old unit to the new one. A non-zero price from the
                            // VAT-type-aware lookup then overrides both.
                            if (!string.IsNullOrWhiteSpace(_priceListType.Code))
                            {
                                PricesDataProvider.DataRow vPrices = TradeSettings.CreateTradeClient().CommonServices.GetPrice(_priceListType.Code, mtRetToSupGridRow.MTID, vQntUnit.Code, _date.EditValue.Value, _currCode.Code);
                                if (vPrices.Price == 0)
                                {
                                    mtRetToSupGridRow.Price = PriceHelper.GetPriceForUnit(vOldValue, vQntUnit.Code, mtRetToSupGridRow.Price, mtRetToSupGridRow.MTCode);
                                }
                                else
                                {
                                    mtRetToSupGridRow.Price = vPrices.Price;
                                }
                                //Установили цену без учета стоимости(цена по прайсу)
                                decimal vPriceWithNAT = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(_priceListType.Code, _vatType.Code, mtRetToSupGridRow.MTID, vQntUnit.Code, _date.EditValue.Value, _currCode.Code);
                                if (vPriceWithNAT != decimal.Zero)
                                {
                                    mtRetToSupGridRow.Price = vPriceWithNAT;
                                }
                            }
                            else
                            {
                                // Without a price list, both the purchase price and the sale price
                                // are converted from the old unit to the new one. This happens
                                // only when the material has both units in the cache. The sale sum
                                // is recomputed in either case.
                                MaterialCacheRow.QntUnitRow? vQntUnitRecalc = TradeSettings.TradeCacheService.Material.GetQntUnit(mtRetToSupGridRow.MTID, vQntUnit.Code);
                                MaterialCacheRow.QntUnitRow? vOldQntUnit = TradeSettings.TradeCacheService.Material.GetQntUnit(mtRetToSupGridRow.MTID, vOldValue);
                                if (vQntUnitRecalc is not null && vOldQntUnit is not null)
                                {
                                    mtRetToSupGridRow.Price = PriceHelper.GetPriceForUnit(vOldValue, vQntUnit.Code, mtRetToSupGridRow.Price, mtRetToSupGridRow.MTCode);

                                    mtRetToSupGridRow.SalePrice = PriceHelper.GetPriceForUnit(vOldValue, vQntUnit.Code, mtRetToSupGridRow.SalePrice, mtRetToSupGridRow.MTCode);
                                }
                                mtRetToSupGridRow.SaleSumma = (mtRetToSupGridRow.SalePrice * mtRetToSupGridRow.Quantity).RoundAs(2);
                            }

                            // The discount price and sum are recomputed with the row's unchanged
                            // discount percent, using whichever price the steps above left.
                            mtRetToSupGridRow.DiscountPrice = (mtRetToSupGridRow.Price - mtRetToSupGridRow.Price * mtRetToSupGridRow.Discount / 100).RoundAs(2);
                            mtRetToSupGridRow.Summa = (mtRetToSupGridRow.Quantity * mtRetToSupGridRow.DiscountPrice).RoundAs(2);
                        }
                        else mtRetToSupGridRow.UnitBrief = "";
                    }
                    RowInfoChange?.Invoke(mtRetToSupGridRow);
                }
                catch (Exception ex)
                {
                    // Errors are passed to Settings.ErrorHandler. Fields already changed in this
                    // branch are not rolled back.
                    Settings.ErrorHandler(ex, true);
                }
            }

            // Изменилось значение в Кол-во
            else if (e.Column == _quantityCol)
            {
                // Changing a non-zero quantity on a row with chosen parties tells the user and
                // drops those parties. The first entry of a quantity, when the old value is zero
                // or null, keeps them, because Convert.ToDecimal turns null into 0.
                if (Convert.ToDecimal(e.OldValue) != Convert.ToDecimal(e.Value) && Convert.ToDecimal(e.OldValue) != decimal.Zero && mtRetToSupGridRow.IsPartySelected)
                {
                    MessageBox.Show(Common.Resources.ForRowSelectedParties, Settings.ProgramName, MessageBoxButton.OK, icon: MessageBoxImage.Information);
                    PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == mtRetToSupGridRow.RowID);
                    mtRetToSupGridRow.IsPartySelected = false;
                }
                // A zero price is looked up again only when a price list is set. The discount
                // price is then derived from it.
                if (mtRetToSupGridRow.Price == decimal.Zero && !string.IsNullOrWhiteSpace(_priceListType.Code))
                {
                    // Пересчитаем цену
                    mtRetToSupGridRow.Price = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(_priceListType.Code, _vatType.Code, mtRetToSupGridRow.MTID, mtRetToSupGridRow.UnitCode, _date.EditValue.Value, _currCode.Code);
                    mtRetToSupGridRow.DiscountPrice = (mtRetToSupGridRow.Price - mtRetToSupGridRow.Price * mtRetToSupGridRow.Discount / 100).RoundAs(2);
                }
                // The sums use e.Value rather than the row's Quantity. For example, a
                // DiscountPrice of 135 and a quantity of 4 give 540.00.
                mtRetToSupGridRow.Summa = (mtRetToSupGridRow.DiscountPrice * Convert.ToDecimal(e.Value)).RoundAs(2);
                mtRetToSupGridRow.SaleSumma = (mtRetToSupGridRow.SalePrice * Convert.ToDecimal(e.Value)).RoundAs(2);
            }

            // Изменилось значение в Цена
            else if (e.Column == _priceCol)
            {
                // Sets the price from the edited cell, then derives the discount price and sum
                // from it with the existing discount.
                mtRetToSupGridRow.Price = Convert.ToDecimal(e.Value);
                mtRetToSupGridRow.DiscountPrice = (mtRetToSupGridRow.Price - mtRetToSupGridRow.Price * mtRetToSupGridRow.Discount / 100).RoundAs(2);
                mtRetToSupGridRow.Summa = (mtRetToSupGridRow.DiscountPrice * mtRetToSupGridRow.Quantity).RoundAs(2);
            }

            // Изменилось значение в Сумма
            else if (e.Column == _summaCol && mtRetToSupGridRow.Quantity != decimal.Zero)
            {
                // The sum branch is skipped when the quantity is zero, which prevents a division
                // by zero. The price becomes sum / quantity rounded to 2 places, so 100 over 3
                // gives 33.33. Summa keeps the typed value, so it can differ from DiscountPrice ×
                // Quantity.
                mtRetToSupGridRow.Price = (Convert.ToDecimal(e.Value) / mtRetToSupGridRow.Quantity).RoundAs(2);
                mtRetToSupGridRow.DiscountPrice = (mtRetToSupGridRow.Price - mtRetToSupGridRow.Price * mtRetToSupGridRow.Discount / 100).RoundAs(2);
            }

            //Изменилось значение в Цена реализации
            else if (e.Column == _salePriceCol)
            {
                // Only the sale sum changes, computed from the typed sale price times the row's
                // quantity.
                mtRetToSupGridRow.SaleSumma = (Convert.ToDecimal(e.Value) * mtRetToSupGridRow.Quantity).RoundAs(2);
            }
            //Изменилось значение в Сумма реализации
            else if (e.Column == _saleSummaCol && mtRetToSupGridRow.Quantity != decimal.Zero)
            {
                // This is the reverse of the sale price branch, and it is skipped when the
                // quantity is zero. For example, 100 over 3 gives a sale price of 33.33.
                mtRetToSupGridRow.SalePrice = (Convert.ToDecimal(e.Value) / mtRetToSupGridRow.Quantity).RoundAs(2);
            }

            // Изменилось значение в Скидка
            else if (e.Column == _discountCol)
            {
                // Reads the discount from the row rather than from e.Value, then derives the
                // discount price and sum.
                mtRetToSupGridRow.DiscountPrice = (mtRetToSupGridRow.Price - mtRetToSupGridRow.Price * mtRetToSupGridRow.Discount / 100).RoundAs(2);
                mtRetToSupGridRow.Summa = (mtRetToSupGridRow.DiscountPrice * mtRetToSupGridRow.Quantity).RoundAs(2);
            }

            // Изменилось значение в Цена со скидкой
            else if (e.Column == _discountPriceCol)
            {
                // When a price is set, the discount percent is derived back from it. For example,
                // Price 200 and DiscountPrice 150 give 100 × 50 / 200 = 25.00.
                mtRetToSupGridRow.DiscountPrice = Convert.ToDecimal(e.Value);
                mtRetToSupGridRow.Summa = (mtRetToSupGridRow.DiscountPrice * mtRetToSupGridRow.Quantity).RoundAs(2);
                if (mtRetToSupGridRow.Price != decimal.Zero)
                {
                    mtRetToSupGridRow.Discount = (100 * (mtRetToSupGridRow.Price - mtRetToSupGridRow.DiscountPrice) / mtRetToSupGridRow.Price).RoundAs(2);
                    // A derived discount of 1000% or more in either direction is discarded. For
                    // example, Price 1 with DiscountPrice 20 gives -1900, which resets the row to
                    // no discount. In that case Summa is Price × Quantity without rounding.
                    if (mtRetToSupGridRow.Discount / 1000 >= 1 || mtRetToSupGridRow.Discount / 1000 <= -1)
                    {
                        mtRetToSupGridRow.Discount = decimal.Zero;
                        mtRetToSupGridRow.DiscountPrice = mtRetToSupGridRow.Price;
                        mtRetToSupGridRow.Summa = mtRetToSupGridRow.Price * mtRetToSupGridRow.Quantity;
                    }
                }
            }
            // Runs after every column branch so that the grid and the document totals match the
            // row.
            _mtRetToSupGrid.Grid.RefreshData();
            CalcSummAndSummVAT();

        }

        /// <summary>
        /// When the focus moves, the unit dropdown is limited to the focused row's material and
        /// listeners are told which row is now current.
        /// </summary>
        private void MTRetToSupTableView_FocusedRowHandleChanged(object sender, FocusedRowHandleChangedEventArgs e)
        {
            int currentRow = _mtRetToSupTableView.FocusedRowHandle;

            MTRetToSupSpecificationRow mtRetToSupGridRow = (MTRetToSupSpecificationRow)_mtRetToSupGrid.Grid.GetRow(currentRow);
            if (mtRetToSupGridRow is not null)
            {
                ChangeColumnAdditonalView(mtRetToSupGridRow.MTCode);
                RowInfoChange?.Invoke(mtRetToSupGridRow);
            }
        }

        private void ChangeColumnAdditonalView(string mtCode)
        {
            // A null or blank code is passed on as an empty string.
            _unitCodeCol.DataView = new MTQntUnits(!string.IsNullOrWhiteSpace(mtCode) ? mtCode : "");
        }

        /// <summary>
        /// An invalid or missing date moves the focus back to the date editor and warns the user.
        /// The value is not reverted and nothing is recalculated.
        /// </summary>
        private void Date_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (!_date.DoValidate() || !_date.EditValue.HasValue)
            {
                _date.SetFocus(true);
                MessageBox.Show(SME.Common.Resources.ValidateEmptyDate, Settings.ProgramName, MessageBoxButton.OK, icon: MessageBoxImage.Warning);
            }


        }

        /// <summary>
        /// The user is asked only when confirmation is enabled, the total is non-zero, and the new
        /// currency is valid. The default answer is No. ChangedCurrCodeOrDate always runs, and rows
        /// are repriced only after a Yes.
        /// </summary>
        private void CurrCode_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            bool valueOk = false;
            if (_isAskQuestionConfirmSummChange && !_totalSumma.Value.Equals(decimal.Zero) && !string.IsNullOrWhiteSpace(_currCode.Code) && _currCode.DoValidate())
            {
                if (MessageBox.Show(Common.Resources.ValidateChangePrices, Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
                {
                    valueOk = true;
                }
            }

            ChangedCurrCodeOrDate();
            if (valueOk)
            {
                // This runs before the _mOld fields are overwritten, so while it runs they still
                // hold the previous currency, rate and base.
                UpdatePricesForCurr();
            }
            // The currency, rate and base are stored only for a valid, non-empty code. An invalid
            // choice keeps the last good values.
            if (!string.IsNullOrWhiteSpace(_currCode.Code) && _currCode.DoValidate())
            {
                _mOldDocCurrCode = _currCode.Code;
                _mOldDocCurrExChngRate = _currExChngRate.Rate;
                _mOldDocCurrExChngBase = _currExChngRate.Base;
            }

        }

        /// <summary>
        /// Nothing happens unless confirmation is enabled and the new price list is valid. With a
        /// non-zero total the user must confirm. With a zero total the rows are repriced without
        /// asking, and the VAT type is first taken from the price list.
        /// </summary>
        private void PriceListType_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            var isChanged = false;

            if (_isAskQuestionConfirmSummChange && !string.IsNullOrWhiteSpace(_priceListType.Code) && _priceListType.DoValidate())
            {
                if (!_totalSumma.Value.Equals(decimal.Zero))
                {
                    if (MessageBox.Show(Common.Resources.ValidateChangePrices, Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
                    {
                        isChanged = true;
                    }
                }
                else
                {
                    isChanged = true;

                    if (PriceHelper.GetPriceListRowVATType(_priceListType.Code, out string priceListVatType, out string _))
                    {
                        _vatType.Code = priceListVatType;
                    }
                }
            }

            if (isChanged)
            {
                UpdateMTRetToSupPrices();
                // The return value is ignored, and the price list's VAT type from the out
                // parameter is compared with the current one. VATTypeValidate is called only when
                // the two differ. The grid and totals are then refreshed.
                _ = PriceHelper.GetPriceListRowVATType(_priceListType.Code, out string priceListVatType, out string _);
                if (priceListVatType != _vatType.Code)
                {
                    VATTypeValidate(priceListVatType, _vatType.Code);
                }

                _mtRetToSupGrid.Grid.RefreshData();
                CalcSummAndSummVAT();
            }

        }

        /// <summary>
        /// An empty new VAT type is ignored. Otherwise the VAT column is updated, then
        /// VATTypeValidate checks the old code against the new one.
        /// </summary>
        private void VATType_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(_vatType.Code))
            {
                VATType_EditValueChangedForLoad();
                VATTypeValidate(e.OldValue.ToString(), _vatType.Code);
                _mtRetToSupGrid.Grid.RefreshData();
            }
        }

        /// <summary>
        /// Shows the VAT column and offers it in the column chooser only for VAT type codes "1" and
        /// "2". Any other code hides it and sets the VAT total to zero.
        /// </summary>
        private void VATType_EditValueChangedForLoad()
        {
            bool isVATTypeMovingWithVAT = _vatType.Code.InList("1", "2");

            _mtRetToSupGrid.Grid.Columns["VAT"].Visible = isVATTypeMovingWithVAT;
            _mtRetToSupGrid.Grid.Columns["VAT"].ShowInColumnChooser = isVATTypeMovingWithVAT;

            if (!isVATTypeMovingWithVAT)
            {
                _vatSumma.EditValue = decimal.Zero;
            }
        }

        #endregion
    }
}
