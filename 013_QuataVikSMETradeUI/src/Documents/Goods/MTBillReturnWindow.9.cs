/*
 * Routes configured function-key presses and adds goods rows to the return bill specification held
 * in _mtBillReturnList. Each key override passes its key name to HotKeyRedirector, which compares
 * it with the hotkeys read from ParametersService and then focuses a field or runs the matching
 * On_ action. Code entry in On_CodeEnterClick turns typed text, a row picked from a goods browser,
 * or a partner/employee card into an action, and for goods calls AddItemToList. AddItemToList uses
 * _rowAddMode to decide between always adding a row and merging into an existing one. Each new row
 * takes its RowID from _maxRowID, which is then incremented, and after insertion the row is
 * priced, refreshed in the grid and the document total is recalculated.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Common.Models;
using SharedResources = QuataVik.SME.Common.Resources;
using QuataVik.SME.Trade.Client.Data;
using QuataVik.SME.Trade.Client.Data.DropDowns;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.LayoutControl;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Ardalis.SmartEnum;
using static QuataVik.SME.Core.UI.Settings;
using GoodsAvailabilityFilterForInvoices = QuataVik.SME.Trade.UI.DropDown.GoodsAvailabilityFilterForInvoices;


namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    public partial class MTBillReturnWindow : TradeDocumentWindow<MTBillReturn>
    {
        /// <summary>
        /// Each override below only forwards its key name; which action runs is decided by the
        /// configured hotkey values in HotKeyRedirector, not by the key itself.
        /// </summary>
        protected override void OnF2()
        {
            HotKeyRedirector("F2");
        }

        protected override void OnF3()
        {
            HotKeyRedirector("F3");
        }

        protected override void OnF4()
        {
            HotKeyRedirector("F4");
        }

        protected override void OnF6()
        {
            HotKeyRedirector("F6");
        }

        protected override void OnF7()
        {
            HotKeyRedirector("F7");
        }

        protected override void OnF8()
        {
            HotKeyRedirector("F8");
        }

        protected override void OnF9()
        {
            HotKeyRedirector("F9");
        }

        protected override void OnF11()
        {
            HotKeyRedirector("F11");
        }

        /// <summary>
        /// Modifier combinations are passed as text such as "Shift+F8", so a configured hotkey
        /// value matches only if it uses exactly this spelling.
        /// </summary>
        protected override void OnShiftF8()
        {
            HotKeyRedirector("Shift+F8");
        }

        protected override void OnShiftF9()
        {
            HotKeyRedirector("Shift+F9");
        }

        protected override void OnCtrlF9()
        {
            HotKeyRedirector("Ctrl+F9");
        }

        protected override void OnCtrlF11()
        {
            HotKeyRedirector("Ctrl+F11");
        }

        protected override void OnCtrl1()
        {
            HotKeyRedirector("Ctrl+1");
        }
        /// <summary>
        /// Cases are tested top to bottom with string equality against the configured hotkeys, so
        /// if two parameters return the same key only the first case runs; a key that matches no
        /// parameter does nothing.
        /// </summary>
        private void HotKeyRedirector(string hotKey)
        {
            switch (hotKey)
            {
                case var t when t == ParametersService.MTBillInputValueHotKey():
                    // When the input box is read-only the case just breaks, so the key is consumed
                    // with no action rather than trying a later case.
                    if (_inputValue.IsReadOnly == false)
                    {
                        ControlsHelper.SetFocus(_inputValue);
                        return;
                    }
                    break;
                case var t when t == ParametersService.MTBillSummaCashHotKey():
                    // With automatic discount calculation the key runs On_SummaCashClick instead
                    // of moving into _summaCash; otherwise focus moves only if that box is
                    // editable.
                    if (_isCalcDiscountAuto)
                        On_SummaCashClick();
                    else if (_summaCash.IsReadOnly == false)
                    {
                        ControlsHelper.SetFocus(_summaCash);
                        return;
                    }
                    break;
                case var t when t == ParametersService.MTBillSetFocusOnGridHotKey():
                    ControlsHelper.SetFocus(_mtBillReturnGrid.Grid);
                    break;
                case var t when t == ParametersService.MTBillBarCodeEnterHotKey():
                    On_BarCodeEnterClick();
                    break;
                case var t when t == ParametersService.MTBillCodeEnterHotKey():
                    On_CodeEnterClick();
                    break;
                case var t when t == ParametersService.MTBillMTListLikeNameHotKey():
                    On_MTListLikeNameClick();
                    break;
                case var t when t == ParametersService.MTBillSalePriceHotKey():
                    On_SalePriceClick();
                    break;
                case var t when t == ParametersService.MTBillUsePrePaymentHotKey():
                    On_UsePrePaymentClick();
                    break;
                case var t when t == ParametersService.MTBillPlCardPaymentHotKey():
                    On_PlCardPaymentClick();
                    break;
                case var t when t == ParametersService.MTBillCreditHotKey():
                    On_CreditClick();
                    break;
                case var t when t == ParametersService.MTBillPrintECRCheckHotKey():
                    On_PrintECRCheckClick();
                    break;
                case var t when t == ParametersService.MTBillPrintBillHotKey():
                    On_PrintMTBillReturnClick();
                    break;
                case var t when t == ParametersService.MTBillWeightHotKey():
                    On_WeightClick();
                    break;
                case var t when t == ParametersService.MTBillPricesHotKey():
                    On_PricesClick();
                    break;
                case var t when t == ParametersService.MTBillQtyEnterHotKey():
                    On_QtyEnterClick();
                    break;
                case var t when t == ParametersService.MTBillFavoritesHotKey():
                    On_MTFavoritesClick();
                    break;
                case var t when t == ParametersService.MTBillErasePaymentsHotKey():
                    On_ErasePaymentsClick();
                    break;

                default: break;
            }
        }

        #region Methods

        #region AddItemToList

        /// <summary>
        /// Adds or merges one goods row for an already looked-up material and returns it, or null
        /// when the helper returns row handle -1. value is the barcode or the item code, depending
        /// on barCode; a non-zero retailPrice replaces the retail price lookup; qntUnit narrows the
        /// unit in code mode.
        /// </summary>
        private MTRetFromCustSpecificationRow AddItemToList(MaterialCacheRow materialCacheRow, string value, bool barCode = true, decimal retailPrice = 0, string qntUnit = "")
        {
            MTRetFromCustSpecificationRow mtReturnGridRow = null;
            // Row count before insertion, compared afterwards to tell a newly appended row from a
            // quantity increase on an existing one.
            var count = _mtBillReturnList.Count;

            int rh;
            // _rowAddMode "3" always appends a separate row; any other value merges into a
            // matching row, and "2" limits merging to the grid's focused row.
            if (_rowAddMode == "3")
            {
                rh = AddNewRowInner(materialCacheRow, value, ref mtReturnGridRow, barCode, retailPrice, qntUnit);
            }
            else
            {
                rh = AddNewRowOrMergeInner(materialCacheRow, value, ref mtReturnGridRow, barCode, retailPrice, _rowAddMode == "2", qntUnit);
            }

            if (rh == -1)
            {
                return null;
            }
            // Makes the added or merged row the grid's current item.
            _mtBillReturnTableView.Grid.CurrentItem = mtReturnGridRow;
            var isAddAction = !(count == _mtBillReturnList.Count);

            // The second argument is true only in the first branch and only when the row's price
            // is zero; that branch is taken with no price list type, or when a new non-retail or
            // service row was added. Merged rows and new retail goods rows always pass false.
            if (string.IsNullOrWhiteSpace(_priceListType) || (isAddAction && (!_retail || (mtReturnGridRow.ItemType == GoodsTypesSE.Service.Value))))
            {
                CalculateGridRowSummaAndDiscountSumma(mtReturnGridRow, mtReturnGridRow.Price == 0);
            }
            else
            {
                var priceIsZero = false;
                CalculateGridRowSummaAndDiscountSumma(mtReturnGridRow, priceIsZero);
            }

            // Only the affected row is refreshed; buttons and the document total are then updated,
            // and the input is cleared and refocused so the next entry starts empty.
            _mtBillReturnGrid.Grid.RefreshRow(rh);
            _mtBillReturnGrid.ConfigureButtons();
            CalculateDocumentSumma();
            _inputValue.Text = "";
            ControlsHelper.SetFocus(_inputValue);

            // _rowInfoChange, when subscribed, receives the affected row.
            _rowInfoChange?.Invoke(mtReturnGridRow);
            return mtReturnGridRow;
        }

        /// <summary>
        /// Looks up the material by id and always appends a new row in its default unit, never
        /// merging; an unknown id returns silently. The rest mirrors AddItemToList, but
        /// CalculateGridRowSummaAndDiscountSumma is called with its default second argument.
        /// </summary>
        private void AddItemToListByProperty1(int goodID)
        {
            MTRetFromCustSpecificationRow mtReturnGridRow = null;
            var materialCacheRow = TradeSettings.TradeCacheService.Material.GetItemById(goodID);
            if (materialCacheRow == null)
            {
                return;
            }

            // isBarCode false and an empty qntUnit make AddNewRowInner use the material's own Unit
            // and the cached barcode for it.
            var rh = AddNewRowInner(materialCacheRow, "", ref mtReturnGridRow, false);

            if (rh == -1)
            {
                return;
            }
            _mtBillReturnTableView.Grid.CurrentItem = mtReturnGridRow;

            CalculateGridRowSummaAndDiscountSumma(mtReturnGridRow);

            _mtBillReturnGrid.Grid.RefreshRow(rh);
            _mtBillReturnGrid.ConfigureButtons();
            CalculateDocumentSumma();
            _inputValue.Text = "";
            ControlsHelper.SetFocus(_inputValue);

            _rowInfoChange?.Invoke(mtReturnGridRow);
        }

        /// <summary>
        /// Builds and appends one new specification row and returns its grid row handle, or -1 when
        /// the material is null or the retail price choice is cancelled. The ref parameter receives
        /// the new row; on -1 it keeps the value it had.
        /// </summary>
        private int AddNewRowInner(MaterialCacheRow materialCacheRow, string value, ref MTRetFromCustSpecificationRow mtBillReturnGridRow, bool isBarCode = true, decimal retailPrice = 0, string qntUnit = "")
        {
            string unitCode = "";
            string barcode = null;
            if (materialCacheRow == null)
            {
                _inputValue.Text = "";
                ControlsHelper.SetFocus(_inputValue);
                return -1;
            }

            // In barcode mode the unit comes from the barcode's cache entry through the out
            // parameter, and the barcode is stored only when the cache recognises it.
            if (isBarCode)
            {
                if (TradeSettings.TradeCacheService.Material.GetItemByBarCode(value, out unitCode) != null)
                {
                    barcode = value;
                }
            }
            else
            {
                // In code mode the unit is qntUnit when given, else the material's default Unit,
                // and the barcode is whichever one the cache holds for that unit, or null.
                unitCode = string.IsNullOrWhiteSpace(qntUnit) ? materialCacheRow.Unit : qntUnit;
                barcode = TradeSettings.TradeCacheService.Material.GetBarCode(materialCacheRow.Id, unitCode)?.BarCode;
            }

            decimal salePrice = 0;
            // Non-retail documents and services are priced from _priceListType: _applyLastPrice
            // selects the unit-calculated price, otherwise the price for the price list and VAT
            // type is used. Both are rounded to _priceListTypeRoundDgr.
            if (!_retail || materialCacheRow.Type == GoodsTypesSE.Service.Value)
            {
                salePrice = _applyLastPrice
                    ? PriceHelper.GetPriceCalcForUnitByPriceList(_priceListType, _vatType, materialCacheRow.MTCode, unitCode, _date.EditValue.Value, _currCode.Code)
                    : PriceHelper.GetPriceForGivenPriceListAndVATType(_priceListType, _vatType,
                        materialCacheRow.Id, unitCode, _date.EditValue.Value, _currCode.Code);

                salePrice = Methods.RoundPrice(salePrice, _priceListTypeRoundDgr);
            }
            else
            {
                // Retail goods are priced from MTRetailQtyAndPrice using the unit's coefficient,
                // the storage and the date; if the unit has no quantity entry the price stays 0.
                var qnt = TradeSettings.TradeCacheService.Material.GetQntUnit(materialCacheRow.Id, unitCode);
                if (qnt != null)
                {
                    if (retailPrice == 0)
                    {
                        var mTRetailQtyAndPrice = new MTRetailQtyAndPrice(materialCacheRow.MTCode, qnt.Coef, _storage.Code, _date.EditValue.Value);
                        mTRetailQtyAndPrice.LoadData();
                        // One candidate price is taken directly, several open a browser to pick
                        // one, and none leaves the price at 0. The price text comes from the
                        // CommentMember column and goes through decimal.Parse.
                        if (mTRetailQtyAndPrice.Data.Count == 1)
                        {
                            salePrice = decimal.Parse(mTRetailQtyAndPrice.CommentMember(0));
                        }
                        else if (mTRetailQtyAndPrice.Data.Count > 1)
                        {
                            var modalBrowser = new ModalBrowser(mTRetailQtyAndPrice) { Owner = this, WindowStartupLocation = WindowStartupLocation.CenterOwner };
                            if (modalBrowser.Show())
                            {
                                salePrice = decimal.Parse(mTRetailQtyAndPrice.CommentMember(modalBrowser.SelectedRowIndex));
                            }
                            else
                            {
                                // Cancelling the choice clears the input and stops without adding
                                // a row.
                                _inputValue.Text = "";
                                ControlsHelper.SetFocus(_inputValue);
                                return -1;
                            }
                        }
                    }
                    else
                    {
                        // A caller-supplied non-zero retailPrice skips the lookup and is used
                        // without rounding.
                        salePrice = retailPrice;
                    }
                }
            }
            mtBillReturnGridRow = new MTRetFromCustSpecificationRow(this);
            // Only a barcode the cache knows is written; otherwise the row keeps whatever
            // FillMTBillReturnGridRow set.
            if (barcode != null)
                mtBillReturnGridRow.BarCode = barcode;
            FillMTBillReturnGridRow(mtBillReturnGridRow, materialCacheRow, unitCode, salePrice);
            // RowID is taken before the counter moves, e.g. with _maxRowID at 5 the row gets 5 and
            // _maxRowID becomes 6.
            mtBillReturnGridRow.RowID = _maxRowID;

            _mtBillReturnList.Add(mtBillReturnGridRow);
            _maxRowID++;

            // The new row is last in the list, so its handle is found by list index Count - 1.
            return _mtBillReturnGrid.Grid.GetRowHandleByListIndex(_mtBillReturnList.Count - 1);
        }

        /// <summary>
        /// Adds _mQty_Weight to the quantity of a matching existing row, or for retail goods at a
        /// different price adds a separate row; when nothing usable is matched it falls back to
        /// AddNewRowInner. Returns the affected row handle or -1.
        /// </summary>
        private int AddNewRowOrMergeInner(MaterialCacheRow materialCacheRow, string value, ref MTRetFromCustSpecificationRow mtBillReturnGridRow, bool barCode = true, decimal retailPrice = 0, bool forFocusedRow = false, string qntUnit = "")
        {
            decimal salePrice = 0;
            var rh = -1;
            MTRetFromCustSpecificationRow focusedRow = null;
            // With forFocusedRow only the grid's current row may receive the quantity; if rows
            // exist but none is current, -1 is returned with no change.
            if (forFocusedRow && CalcMTBillReturnListRowCount() != 0)
            {
                focusedRow = (MTRetFromCustSpecificationRow) _mtBillReturnTableView.Grid.CurrentItem;

                if (focusedRow == null)
                {
                    return rh;
                }
            }
            for (int i = 0; i < _mtBillReturnList.Count; i++)
            {
                if (!forFocusedRow || focusedRow.RowID == _mtBillReturnList[i].RowID)
                {
                    // Rows marked IsDeleted are skipped when matching.
                    if (!_mtBillReturnList[i].IsDeleted)
                    {
                        // Barcode mode matches on BarCode; code mode matches on ItemCode and, when
                        // qntUnit is given, on UnitCode as well. Only the first matching row is
                        // handled, since every path inside ends the loop.
                        if ((barCode && _mtBillReturnList[i].BarCode == value) || (barCode == false && _mtBillReturnList[i].ItemCode == value && (string.IsNullOrWhiteSpace(qntUnit) || _mtBillReturnList[i].UnitCode == qntUnit)))
                        {
                            // Non-retail and service rows merge unconditionally, e.g. with
                            // _mQty_Weight 1 a row holding quantity 2 becomes 3.
                            if (!_retail || materialCacheRow.Type == GoodsTypesSE.Service.Value)
                            {
                                _mtBillReturnList[i].Quantity += _mQty_Weight;
                                mtBillReturnGridRow = _mtBillReturnList[i];
                                rh = _mtBillReturnGrid.Grid.GetRowHandleByListIndex(i);
                                break;
                            }

                            // Retail goods need a price before merging, and it is looked up for
                            // the material's default Unit, not the matched row's unit. With no
                            // quantity entry the loop ends with no row, so AddNewRowInner adds
                            // one.
                            var qnt = TradeSettings.TradeCacheService.Material.GetQntUnit(materialCacheRow.Id, materialCacheRow.Unit);
                            if (qnt == null)
                            {
                                break;
                            }

                            if (retailPrice == 0)
                            {
                                var mTRetailQtyAndPrice = new MTRetailQtyAndPrice(materialCacheRow.MTCode, qnt.Coef, _storage.Code, _date.EditValue.Value);
                                mTRetailQtyAndPrice.LoadData();
                                if (mTRetailQtyAndPrice.Data.Count == 1)
                                {
                                    salePrice = decimal.Parse(mTRetailQtyAndPrice.CommentMember(0));
                                }
                                else if (mTRetailQtyAndPrice.Data.Count > 1)
                                {
                                    var modalBrowser = new ModalBrowser(mTRetailQtyAndPrice) { Owner = this, WindowStartupLocation = WindowStartupLocation.CenterOwner };
                                    if (modalBrowser.Show())
                                    {
                                        salePrice = decimal.Parse(mTRetailQtyAndPrice.CommentMember(modalBrowser.SelectedRowIndex));
                                    }
                                    else
                                    {
                                        _inputValue.Text = "";
                                        ControlsHelper.SetFocus(_inputValue);
                                        return -1;
                                    }
                                }
                            }
                            else
                            {
                                salePrice = retailPrice;
                            }

                            // The price equals the matched row's price, so the quantity goes onto
                            // that row.
                            if (salePrice == _mtBillReturnList[i].Price)
                            {
                                _mtBillReturnList[i].Quantity += _mQty_Weight;
                                mtBillReturnGridRow = _mtBillReturnList[i];
                                rh = _mtBillReturnGrid.Grid.GetRowHandleByListIndex(i);
                                break;
                            }

                            // Otherwise any row for the same item, default unit and this price
                            // receives the quantity, so each distinct price keeps its own row.
                            for (int j = 0; j < _mtBillReturnList.Count; j++)
                            {
                                if (_mtBillReturnList[j].ItemID == materialCacheRow.Id && _mtBillReturnList[j].UnitCode == materialCacheRow.Unit && _mtBillReturnList[j].Price == salePrice)
                                {
                                    _mtBillReturnList[j].Quantity += _mQty_Weight;
                                    mtBillReturnGridRow = _mtBillReturnList[j];
                                    rh = _mtBillReturnGrid.Grid.GetRowHandleByListIndex(j);
                                    break;
                                }
                            }

                            if (mtBillReturnGridRow != null)
                            {
                                break;
                            }

                            // No row exists at this price, so a new one is appended in the default
                            // unit with the chosen price and the unit's cached barcode.
                            mtBillReturnGridRow = new MTRetFromCustSpecificationRow(this);

                            FillMTBillReturnGridRow(mtBillReturnGridRow, materialCacheRow, materialCacheRow.Unit, salePrice);
                            var barCodeRow = TradeSettings.TradeCacheService.Material.GetBarCode(materialCacheRow.Id, materialCacheRow.Unit);
                            if (barCodeRow != null)
                            {
                                mtBillReturnGridRow.BarCode = barCodeRow.BarCode;
                            }
                            mtBillReturnGridRow.RowID = _maxRowID;

                            _mtBillReturnList.Add(mtBillReturnGridRow);
                            _maxRowID++;

                            rh = _mtBillReturnGrid.Grid.GetRowHandleByListIndex(_mtBillReturnList.Count - 1);
                            break;
                        }
                    }
                }
            }

            // Reached when nothing matched or the row found is marked deleted; AddNewRowInner then
            // appends a fresh row and runs its own price lookup.
            if (mtBillReturnGridRow == null || mtBillReturnGridRow.IsDeleted)
            {
                rh = AddNewRowInner(materialCacheRow, value, ref mtBillReturnGridRow, barCode, retailPrice, qntUnit);
            }
            return rh;
        }

        /// <summary>
        /// Appends a row for a material, unit and quantity taken from a file, without merging or
        /// prompting. Non-retail prices come from the price list and VAT type; retail prices take
        /// the first row returned by MTRetailQtyAndPriceDataProvider. Both are rounded to
        /// _priceListTypeRoundDgr, and no data leaves 0. Unlike AddNewRowInner, services in retail
        /// take the retail path and _applyLastPrice is not consulted.
        /// </summary>
        private void AddNewMTFromFile(MaterialCacheRow materialCacheRow, string unitCode, decimal quantity)
        {
            decimal salePrice = 0;
            if (!_retail)
            {
                salePrice = PriceHelper.GetPriceForGivenPriceListAndVATType(_priceListType, _vatType,
                    materialCacheRow.Id, unitCode, _date.EditValue.Value, _currCode.Code);
                salePrice = Methods.RoundPrice(salePrice, _priceListTypeRoundDgr);
            }
            else
            {
                var qnt = TradeSettings.TradeCacheService.Material.GetQntUnit(materialCacheRow.Id, unitCode);
                if (qnt != null)
                {
                    var priceReq = new MTRetailQtyAndPriceDataProvider.Param { MTCode = materialCacheRow.MTCode, UnitCoef = qnt.Coef, Storage = _storage.Code, Date = _date.EditValue };
                    var priceRow = new MTRetailQtyAndPriceDataProvider(TradeSettings.CreateTradeClient()).GetRows(priceReq);
                    if (priceRow.Count > 0)
                    {
                        salePrice = Methods.RoundPrice(priceRow[0].Price, _priceListTypeRoundDgr);
                    }
                }
            }
            var mtRow = AddMTToListNewRow(materialCacheRow, unitCode, quantity, salePrice);
            // The row was just appended, so its handle is at list index Count - 1.
            var rh = _mtBillReturnGrid.Grid.GetRowHandleByListIndex(_mtBillReturnList.Count - 1);
            CalculateGridRowSummaAndDiscountSumma(mtRow);
            _mtBillReturnGrid.Grid.RefreshRow(rh);
            // Moves the grid selection to the new row's Quantity cell.
            SelectCellInGrid(_mtBillReturnTableView, _mtBillReturnGrid, rh, "Quantity");
            _mtBillReturnGrid.ConfigureButtons();
        }

        /// <summary>
        /// Creates a row with the given quantity and price, adds the cached barcode for the unit
        /// when one exists, assigns the next RowID and appends it. Price recalculation and grid
        /// refresh are left to the caller.
        /// </summary>
        private MTRetFromCustSpecificationRow AddMTToListNewRow(MaterialCacheRow materialCacheRow, string unitCode, decimal quantity, decimal price)
        {
            var mtRow = new MTRetFromCustSpecificationRow(this);

            FillMTBillReturnGridRow(mtRow, materialCacheRow, unitCode, price, quantity);
            var barCode = TradeSettings.TradeCacheService.Material.GetBarCode(materialCacheRow.Id, unitCode);
            if (barCode != null)
            {
                mtRow.BarCode = barCode.BarCode;
            }
            mtRow.RowID = _maxRowID;

            _mtBillReturnList.Add(mtRow);
            _maxRowID++;
            return mtRow;
        }

        #endregion
        #region Validation

        /// <summary>
        /// Turns manual code entry into an action: the input text, a browser pick or a card read
        /// leads to partner data or to adding goods by item code rather than barcode. Does nothing
        /// when the code-enter control is absent or disabled.
        /// </summary>
        private void On_CodeEnterClick()
        {
            if (_codeEnter == null || !_codeEnter.IsEnabled)
                return;

            _inputValue.DoValidate();
            // Resets the merge increment to 1, so a code entry adds one unit whatever value an
            // earlier entry left in _mQty_Weight.
            _mQty_Weight = 1;
            var value = _inputValue.Text.Trim();
            MaterialCacheRow cacheRow;
            // Empty input opens a goods availability browser, which needs a valid date; without
            // one, focus goes to the date and an ASException is thrown.
            if (string.IsNullOrWhiteSpace(value))
            {
                if (!_date.DoValidate() || !_date.EditValue.HasValue)
                {
                    ControlsHelper.SetFocus(_date);
                    throw new ASException(SharedResources.ValidateEmptyDate);
                }

                var goodsAvailabilityFilter = new GoodsAvailabilityFilterForInvoices(_date.EditValue.Value,
                                    _storage.Code, _priceListType, _retail, "", "", true, false, true, true);

                var modalBrowser = new ModalBrowser(goodsAvailabilityFilter) { Owner = this, WindowStartupLocation = WindowStartupLocation.CenterOwner };
                if (modalBrowser.Show())
                {
                    // The picked row's value member becomes the code; cancelling the browser
                    // clears the input and stops.
                    value = goodsAvailabilityFilter.ValueMember(modalBrowser.SelectedRowIndex);
                }
                else
                {
                    _inputValue.Text = "";
                    ControlsHelper.SetFocus(_inputValue);

                    return;
                }

            }

            // The text is first checked as a partner/employee card: the new mode checks configured
            // prefixes and optional length, the other mode asks MCRInfo and extracts the card
            // number. A recognised card fills partner and employee data and adds no goods row.
            if(ParametersService.UsePartnerEmployeeSearchNewMode())
            {
                if (DocumentHelpers.IsValidPartnerEmployeeCardCode(value, ParametersService.PartnerEmployeeCardCodePrefixes(), ParametersService.UsePartnerCardLenght(), ParametersService.PartnerCardLenght()))
                {
                    _inputValue.Text = "";
                    _inputValue.Focus();
                    DocumentHelpers.GetPartnerEmployeeDataByBarCode(value, out var partnerRow, out var partnerContractRow, out var employeeRow);
                    FillPartnerEmployeeData(partnerRow, partnerContractRow, employeeRow);
                    return;
                }
            }
            else
            {

                if (CustomUIElements.UserControls.MCRInfo.GetInstance().IsValidCard(value))
                {
                    _inputValue.Text = "";
                    _inputValue.Focus();
                    DocumentHelpers.GetPartnerEmployeeDataByBarCode(CustomUIElements.UserControls.MCRInfo.GetInstance().GetCardNumber(value), out var partnerRow, out var partnerContractRow, out var employeeRow);
                    FillPartnerEmployeeData(partnerRow, partnerContractRow, employeeRow);
                    return;
                }

            }
            

            // Codes longer than 20 characters are rejected before lookup with an ASException
            // naming the limit and the value.
            if (value.Length > 20)
                throw new ASException(string.Format(Common.Resources.ErrMTCodeLen, 20, value));

            cacheRow = TradeSettings.TradeCacheService.Material.GetItem(value);

            // An unknown code refocuses the input and throws, leaving the typed text in place for
            // correction.
            if (cacheRow == null)
            {
                ControlsHelper.SetFocus(_inputValue);
                throw new ASException(string.Format(Common.Resources.MaterialNotExist, value));
            }
            // barCode false sends the code through the item-code path, so merging compares
            // ItemCode and the unit comes from the material.
            AddItemToList(cacheRow, value, false);
        }
        #endregion
        #endregion

    }
}
