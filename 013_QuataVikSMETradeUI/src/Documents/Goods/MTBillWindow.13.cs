/*
 * Handles the bill window's toolbar and editing actions. These cover adding goods through a
 * filtered search or the favourites browser, substituting an item, cycling a row's unit, reading a
 * weight from the scale, typing a sale price, printing, and reacting to a changed document
 * discount percent. The actions change rows of _mtBillList or the focused grid row, then recompute
 * prices and sums through shared helpers such as CalculateGridRowDiscountPrice and
 * CalculateGridRowSummaAndDiscountSumma. When discounts are in use and _alwaysCalcDiscountAuto is
 * set, the per-row discount step is skipped and On_DiscountClick runs after the change. For goods
 * with _distributByFEFO on, the quantity is spread over expiry-date parties and the row is marked
 * IsPartySelected.
 */
namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    using QuataVik.SME.Common.Enums;
    using QuataVik.SME.Common.Extensions;
    using QuataVik.SME.Core.UI;
    using QuataVik.SME.Core.UI.Controls;
    using QuataVik.SME.Core.UI.DataViews;
    using QuataVik.SME.Core.UI.Enums;
    using QuataVik.SME.Core.UI.Helpers;
    using QuataVik.SME.Trade.Common;
    using QuataVik.SME.Trade.Common.Models.Caches;
    using QuataVik.SME.Trade.Common.Models.Documents;
    using QuataVik.SME.Trade.Common.Parameters;
    using QuataVik.SME.Trade.Common.SmartEnums;
    using QuataVik.SME.Trade.UI.CustomUIElements;
    using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
    using QuataVik.SME.Trade.UI.DataView;
    using QuataVik.SME.Trade.UI.DropDown;
    using DevExpress.Mvvm.Native;
    using DevExpress.Xpf.Editors;
    using Microsoft.Extensions.DependencyInjection;
    using System;
    using System.Linq;
    using System.Windows;
    using MTFavorites = QuataVik.SME.Trade.UI.DropDown.MTFavorites;
    using static QuataVik.SME.Core.UI.Settings;
    using MessageBox = QuataVik.SME.Core.UI.MessageBox;

    public partial class MTBillWindow : MTInvoiceBaseWindow<MTBill>
    {
        #region Functions

        #region Private

        /// <summary>
        /// Opens a filtered search over goods groups and availability for the document's date,
        /// storage and price list. Each row the user puts in the basket is appended to the bill
        /// with a fresh RowID and its prices filled in. Every On_ handler here first returns
        /// silently when its button is missing or disabled.
        /// </summary>
        private void On_FilteredSearchClick()
        {
            if (_filteredSearch == null || !_filteredSearch.IsEnabled)
            {
                return;
            }

            // A valid date is required up front because the availability list, the results list
            // and every later unit and price lookup read _date.EditValue.Value.
            if (!_date.DoValidate() || !_date.EditValue.HasValue)
            {
                ControlsHelper.SetFocus(_date, true);
                throw new ASException(QuataVik.SME.Common.Resources.ValidateEmptyDate);
            }

            // The last results-list argument makes the price editable in the search only when the
            // price column's AllowEditing is not explicitly False.
            var filter = new FilteredSearch
            {
                FilterDataView = new GoodsGroups(true, true),
                SearchDataView = new GoodsAvailabilityFilterForInvoices(_date.EditValue.Value, _storage.Code, _priceListType,
                    _retail, "", "", true, true),
                ResultsList = new MTInvoiceBaseFilteredSearchList<MTBillSpecificationRow>(_currCode.Code, _vatType,
                    _date.EditValue.Value, !_retail, _priceListType, _priceListTypeRoundDgr, _priceCol.AllowEditing != DevExpress.Utils.DefaultBoolean.False)
            };

            var searchDialog = new FilteredSearchWindow(filter, this, true);
            // Rows are added only when the dialog returns true; cancelling leaves the bill
            // unchanged.
            if (searchDialog.ShowDialog().Value)
            {
                foreach (DocumentGridRow basketRow in searchDialog.BasketResult)
                {
                    var row = (MTBillSpecificationRow)basketRow;
                    // Basket rows always enter the bill as ordinary, non-gift, non-deleted lines.
                    row.IsGift = false;
                    row.IsDeleted = false;
                    // Only goods take the header storage; services keep whatever storage the
                    // basket row carried.
                    if (row.ItemType == Common.SmartEnums.GoodsTypesSE.Good.Value)
                    {
                        row.Storage = _storage.Code;
                    }

                    // With discounts off, any discount is cleared. With discounts on, a row
                    // without its own discount inherits the document percent: a row at 0 under a
                    // header of 5 gets 5, while a row already at 3 keeps 3.
                    if (!_paramUseDiscount)
                    {
                        row.Discount = 0;
                    }
                    else if (row.Discount == 0 && _discountPercent.Value != 0)
                    {
                        row.Discount = _discountPercent.Value;
                    }

                    // Wholesale bills, and services on any bill, price from the price list. Retail
                    // goods go to the else branch and price from the retail quantity-and-price
                    // provider.
                    if (!_retail || row.ItemType == Common.SmartEnums.GoodsTypesSE.Service.Value)
                    {
                        string unitCode = TradeSettings.CreateTradeClient().CommonServices
                            .GetMTQntUnitByMTIDPriceTypeAndDocDate(row.ItemID, _priceListType, _date.EditValue.Value);
                        // The row's unit is replaced only when the service returns a unit for this
                        // item, price type and date. UnitBrief becomes blank if that unit is
                        // missing from the cache.
                        if (!string.IsNullOrWhiteSpace(unitCode))
                        {
                            row.UnitCode = unitCode;
                            QntUnitCacheRow qntUnit = TradeSettings.TradeCacheService.QntUnit
                                .GetItem(row.UnitCode, throwExceptionNotExits: false);
                            row.UnitBrief = qntUnit == null ? "" : qntUnit.Brief;
                        }

                        // The row-level discount price and sums are computed here only when the
                        // automatic discount pass at the end of the loop will not recompute them
                        // anyway.
                        if (!_paramUseDiscount || !_alwaysCalcDiscountAuto)
                        {
                            CalculateGridRowDiscountPrice(ref row);
                            CalculateGridRowSummaAndDiscountSumma(ref row, row.DiscountPrice == 0);
                        }
                    }
                    else
                    {
                        // For retail goods the price is the first row returned by the retail
                        // provider for this storage and date, scaled by the unit's coefficient and
                        // rounded to the price list's degree. If the unit is not cached or no rows
                        // come back, the row keeps its existing price.
                        MaterialCacheRow.QntUnitRow materialQntUnitRow = TradeSettings.TradeCacheService.Material.GetQntUnit(row.ItemID, row.UnitCode, throwExceptionNotExits: false);
                        if (materialQntUnitRow != null)
                        {
                            var param = new Trade.Client.Data.DropDowns.MTRetailQtyAndPriceDataProvider.Param
                            {
                                MTCode = row.ItemCode,
                                Storage = _storage.Code,
                                Date = _date.EditValue,
                                UnitCoef = materialQntUnitRow.Coef
                            };

                            var priceAndQuantity = new Trade.Client.Data.DropDowns.MTRetailQtyAndPriceDataProvider(
                                TradeSettings.CreateTradeClient()).GetRows(param);

                            if (priceAndQuantity.Count > 0)
                            {
                                row.Price = priceAndQuantity[0].Price.RoundPrice(_priceListTypeRoundDgr, true);
                            }
                        }

                        // Without a price list the code drops to the final branch, which uses the
                        // generic discount-price calculation.
                        if (!string.IsNullOrWhiteSpace(_priceListType))
                        {
                            if (_paramUseDiscount)
                            {
                                if (!_alwaysCalcDiscountAuto)
                                {

                                    // When no separate discount price list is set, the discounted
                                    // price is read from the document price list. The code then
                                    // derives either the list price or the discount percent from
                                    // it.
                                    if (string.IsNullOrWhiteSpace(DiscountPriceListType))
                                    {
                                        row.DiscountPrice = TradeSettings.CreateTradeClient().CommonServices
                                            .GetPriceForGivenPriceListAndVATType(_priceListType, _vatType,
                                                row.ItemID, row.UnitCode, _date.EditValue.Value, _currCode.Code);
                                        row.DiscountPrice = row.DiscountPrice.RoundPrice(_priceListTypeRoundDgr, true);
                                        // Example: DiscountPrice 90 with Discount 10 and no price
                                        // gives Price = 90 * 100 / 90 = 100; with Discount 0 the
                                        // price equals the discounted price.
                                        if (row.Price == 0)
                                        {
                                            row.Price = row.Discount != 0
                                                ? (row.DiscountPrice * 100 / (100 - row.Discount)).RoundAs(2)
                                                : row.DiscountPrice;
                                        }

                                        else
                                        {
                                            // Example: Price 100 and DiscountPrice 85 give
                                            // Discount = 100 * 15 / 100 = 15. Price is nonzero on
                                            // this path, so the division is defined.
                                            row.Discount = (100 * (row.Price - row.DiscountPrice) / row.Price).RoundAs(2);
                                        }

                                        CalculateGridRowSummaAndDiscountSumma(ref row, false);
                                    }
                                    else
                                    {
                                        CalculateGridRowDiscountPrice(ref row);
                                        CalculateGridRowSummaAndDiscountSumma(ref row, row.DiscountPrice == 0);
                                    }
                                }
                            }
                            else
                            {
                                CalculateGridRowSummaAndDiscountSumma(ref row, false);
                            }
                        }
                        else if (!_paramUseDiscount || !_alwaysCalcDiscountAuto)
                        {
                            CalculateGridRowDiscountPrice(ref row);
                            CalculateGridRowSummaAndDiscountSumma(ref row, row.DiscountPrice == 0);
                        }
                    }
                    // Rows get consecutive IDs from _maxRowID, which advances after each row. The
                    // ID must be set before FEFO distribution, because parties are keyed by it.
                    row.RowID = _maxRowID;
                    _mtBillList.Add(row);
                    // FEFO distribution applies only to goods; the row is flagged so its parties
                    // are treated as already chosen.
                    if (row.ItemType == GoodsTypesSE.Good.Value && _distributByFEFO)
                    {
                        DistributeQtyByExpiredDate(rowID: row.RowID,
                            storage: _storage.Code,
                            goodCode: row.ItemCode,
                            unitCode: row.UnitCode,
                            quantity: row.Quantity);

                        row.IsPartySelected = true;
                    }
                    _maxRowID++;
                }
                // Automatic discounting runs once for the whole batch, after all rows are in,
                // rather than once per row.
                if (_paramUseDiscount && _alwaysCalcDiscountAuto)
                {
                    On_DiscountClick();
                }
                // Document totals are recomputed before the change or pay amount, which depends on
                // them.
                CalcSummAndSummVAT();
                UpdateChangeOrPaySum();
            }
        }

        /// <summary>
        /// Opens the current user's favourites browser, priced by the document's price list, date,
        /// VAT type and currency. AddFromFavorites is passed as the callback that receives an item
        /// code and unit code.
        /// </summary>
        private void On_MTFavoritesClick()
        {
            if (_mtFavorites == null || !_mtFavorites.IsEnabled)
            {
                return;
            }

            // Users without any favourites get an information message explaining how to set them
            // up, and no browser opens.
            if (!TradeSettings.CreateTradeClient().CommonServices.FavoriteMTsExists(LoginService.UserId))
            {
                MessageBox.Show(Trade.Common.Resources.MTFavoriteInstruction,
                    QuataVik.SME.Common.Resources.RibbonPageFavorites, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            _mQty_Weight = decimal.One;

            MTFavoritesBrowser browser = new MTFavoritesBrowser(
                new MTFavorites(LoginService.UserId, false, false, _priceListType, _date.EditValue.Value, _vatType, _currCode.Code
            ), AddFromFavorites, _priceListType, _date.EditValue.Value, false, true, false, true)
            {
                Owner = this,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };
            // The browser is owned by and centred on this window.
            browser.Show(false);
        }

        /// <summary>
        /// Adds one item chosen in the favourites browser to the bill. An item code missing from
        /// the material cache moves focus to the grid and raises an error naming the code.
        /// </summary>
        private void AddFromFavorites(string itemCode, string itemUnitCode)
        {
            var item = TradeSettings.TradeCacheService.Material.GetItem(itemCode, throwExceptionNotExits: false);
            if (item == null)
            {
                ControlsHelper.SetFocus(_mtBillGrid.Grid);
                throw new ASException(string.Format(Trade.Common.Resources.MaterialNotExist, itemCode));
            }

            var MTBillGridRow = AddItemToList(item, itemCode, false, 0, itemUnitCode);
            if (MTBillGridRow.ItemType == GoodsTypesSE.Good.Value && MTBillGridRow != null && _distributByFEFO)
            {
                // Parties already recorded for this grid row are removed before redistribution, so
                // the new split does not stack on stale selections.
                PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == MTBillGridRow.RowID);
                DistributeQtyByExpiredDate(rowID: MTBillGridRow.RowID,
                    storage: _storage.Code,
                    goodCode: item.MTCode,
                    unitCode: MTBillGridRow.UnitCode,
                    quantity: MTBillGridRow.Quantity,
                    baseUnit: item.Unit);
                MTBillGridRow.IsPartySelected = true;
            }
            // With automatic discounting, the whole document's discounts are recalculated after
            // the new row is added.
            if (_paramUseDiscount && _alwaysCalcDiscountAuto)
            {
                On_DiscountClick();
            }
        }

        /// <summary>
        /// Button entry point for printing the bill; the actual flow is in PrintMTBillClick so
        /// other actions can reuse it.
        /// </summary>
        private void On_PrintMTBillClick()
        {
            if (_printBill == null || !_printBill.IsEnabled)
            {
                return;
            }
            PrintMTBillClick();
        }

        /// <summary>
        /// Prints the bill, optionally saving it first and starting a new document afterwards. For
        /// a document not stored in the database, or one in Draft or Deleted state, PartnerID is
        /// set to -1 and the document is refilled before printing.
        /// </summary>
        private void PrintMTBillClick()
        {
            if (!PO.StoredInDb || PO.State == (byte)DocumentStateSE.Draft || PO.State == (byte)DocumentStateSE.Deleted)
            {
                PO.PartnerID = -1;
                FillDocument(new QuataVik.SME.Common.Models.Documents.StoreRequest());
            }
            // When the print-and-new parameter is on, a new or changed document must be saved
            // before printing; a failed save aborts the print.
            if (ParametersExtensions.PrintMTCheckAndNew(ParametersService))
            {
                if (!PO.StoredInDb || IsChanged)
                {
                    if (!base.SaveDocument(false))
                    {
                        return;
                    }
                }
            }
            PrintMTBill();
            // With the same parameter on, the window switches to NewAfterSave mode after printing
            // and the base class opens a fresh document.
            if (ParametersExtensions.PrintMTCheckAndNew(ParametersService))
            {
                _viewMode = WindowViewMode.NewAfterSave;
                base.OnNewAfterSaveUpper();
            }

        }

        /// <summary>
        /// Refills the document from the window and opens a print preview on the check printer. The
        /// template named by the parameters is used, or the default print template for the bill
        /// document type when that name is blank.
        /// </summary>
        private void PrintMTBill()
        {

            FillDocument(new QuataVik.SME.Common.Models.Documents.StoreRequest());
            string templateName = ParametersExtensions.MTCheckTemplate(ParametersService);
            if (string.IsNullOrWhiteSpace(templateName))
            {
                templateName = CoreCacheService.Template.GetDefaultPrintTemplate(
                    short.Parse(PrintTemplateDocumentTypeSE.MTBill.Value), true).Name;
            }
            Settings.ServiceProvider.GetRequiredService<QuataVik.SME.Core.UI.Services.ITemplateSubstitutionService>().
                PrintPreview(PO, PrintMode.PrintPreview, templateName, CheckPrinterInfo.GetInstance().CheckPrinterName, 1);
        }

        /// <summary>
        /// Replaces the focused row's item with one the user picks from that item's substitution
        /// group. The unit, quantity, parties, discounts and totals are then brought in line with
        /// the new item.
        /// </summary>
        private void On_SubstituteItemsClick()
        {
            if (_substituteItems == null || !_substituteItems.IsEnabled)
            {
                return;
            }
            var focusedRow = (MTBillSpecificationRow)_mtBillTableView.Grid.CurrentItem;
            if (focusedRow == null)
            {
                return;
            }
            // Items without substitutes produce an information message naming the item, and
            // nothing changes.
            if (!TradeSettings.TradeCacheService.Material.HasSubstitution(focusedRow.ItemCode))
            {
                MessageBox.Show(string.Format(Trade.Common.Resources.ThereIsNoSubstitution, focusedRow.ItemCode),
                    Trade.Common.Resources.SubstituteItems, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            // The focused item's substitution group is passed to the availability list together
            // with the date, storage and price list, to build the list shown in the browser.
            string substituteItemsGroup = TradeSettings.TradeCacheService.Material.GetItem(focusedRow.ItemCode, false)
                .SubstituteItemsGroup;
            if (!_date.DoValidate() || !_date.EditValue.HasValue)
                throw new ASException(QuataVik.SME.Common.Resources.ValidateEmptyDate);
            var materialDropDown = new GoodsAvailabilityFilterForInvoices(_date.EditValue.Value, _storage.Code, _priceListType,
                _retail, "", substituteItemsGroup, true, false);
            var browser = new ModalBrowser(materialDropDown, false, true)
            {
                Owner = this,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };
            if (browser.Show(false))
            {
                string MCode = materialDropDown.ValueMember(browser.SelectedRowIndex);
                var item = TradeSettings.TradeCacheService.Material.GetItem(MCode, false);
                if (item == null)
                {
                    throw new ASException(string.Format(Trade.Common.Resources.MaterialNotExist, MCode));
                }

                // This checks whether the chosen item has the row's current unit. If it does not,
                // the row's quantity is reset to 0 and its sums are recomputed after the code
                // change.
                bool newMaterialAllowedMultipleUnits = TradeSettings.TradeCacheService.Material
                    .GetQntUnit(item.Id, focusedRow.UnitCode, throwExceptionNotExits: false) != null;

                ChangeItemCodeValue(item.MTCode, focusedRow, newMaterialAllowedMultipleUnits);

                if (!newMaterialAllowedMultipleUnits)
                {
                    focusedRow.Quantity = 0;
                    CalculateGridRowSummaAndDiscountSumma(ref focusedRow, false);
                }

                // Parties are redistributed only for goods that still have a nonzero quantity,
                // after clearing the row's previous selections.
                if (_distributByFEFO && focusedRow.ItemType == GoodsTypesSE.Good.Value && focusedRow.Quantity != 0)
                {
                    PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == focusedRow.RowID);
                    DistributeQtyByExpiredDate(rowID: focusedRow.RowID,
                        storage: focusedRow.Storage,
                        goodCode: focusedRow.ItemCode,
                        unitCode: focusedRow.UnitCode,
                        quantity: focusedRow.Quantity,
                        baseUnit: item.Unit);
                    focusedRow.IsPartySelected = true;
                }
                if (_paramUseDiscount && _alwaysCalcDiscountAuto)
                {
                    On_DiscountClick();
                }

                // Totals, the marking status and any RowInfoChange listeners are updated last,
                // once the row is final.
                CalculateDocumentSumma();
                ChangeMarkingStatus(focusedRow);

                RowInfoChange?.Invoke(focusedRow);
            }
        }

        /// <summary>
        /// Cycles the selected row to the material's next unit and wraps back to the first after
        /// the last. Example: with units [pc, box, pallet] and the row on pallet, index 2 + 1
        /// equals the count 3, so the row becomes pc. A unit not found in the list gives index -1,
        /// and the next step picks index 0.
        /// </summary>
        private void OnSwitchUnit()
        {
            var selectedRow = (MTBillSpecificationRow)_mtBillGrid.Grid.SelectedItem;
            if (selectedRow != null)
            {
                var material = TradeSettings.TradeCacheService.Material.GetItem(selectedRow.ItemCode, throwExceptionNotExits: false);
                var qntUnits = material.QntUnits;
                if (qntUnits.Count > 1)
                {
                    int currentIndex = qntUnits.FindIndex(x => x.QntUnit == selectedRow.UnitCode);
                    // The previous unit is kept so UnitChanged receives both the new and the old
                    // unit for the row.
                    string oldUnitCode = selectedRow.UnitCode;
                    if (currentIndex + 1 == qntUnits.Count)
                    {
                        selectedRow.UnitCode = qntUnits[0].QntUnit;
                        UnitChanged(selectedRow.UnitCode, oldUnitCode, ref selectedRow);
                    }
                    else
                    {
                        selectedRow.UnitCode = qntUnits[currentIndex + 1].QntUnit;
                        UnitChanged(selectedRow.UnitCode, oldUnitCode, ref selectedRow);
                    }
                    // Focus returns to the grid, and the grid is refreshed after totals and row
                    // info so the new unit is displayed.
                    ControlsHelper.SetFocus(_mtBillTableView, true);
                    CalculateDocumentSumma();
                    ChangeRowInfo(selectedRow);
                    _mtBillGrid.Grid.RefreshData();
                }

            }
        }

        /// <summary>
        /// Reads a weight from the scale into the focused row's quantity. This happens only when
        /// the row is not a gift and its unit is the configured weight unit.
        /// </summary>
        private void On_WeightClick()
        {
            if (_weight == null || !_weight.IsEnabled)
            {
                return;
            }

            if (_mtBillTableView.Grid.CurrentItem == null)
            {
                return;
            }

            var focusedRow = (MTBillSpecificationRow)_mtBillTableView.Grid.CurrentItem;

            if (focusedRow == null || focusedRow.IsGift)
            {
                return;
            }

            if (focusedRow.UnitCode == WeightItemInfo.GetInstance().Unit)
            {
                decimal value = ScaleConnector.GetWeight(true);
                focusedRow.Quantity = value;
                // Example: quantity 2.5, price 40 and discount 10 give Summa = 2.5 * 40 * 90 / 100
                // = 90.00, and DiscountSumma = 100.00 - 90.00 = 10.00.
                focusedRow.Summa = (focusedRow.Quantity * focusedRow.Price * (100 - focusedRow.Discount) / 100).RoundAs(2);
                focusedRow.DiscountSumma = ((focusedRow.Quantity * focusedRow.Price).RoundAs(2) - focusedRow.Summa).RoundAs(2);

                if (_paramUseDiscount && _alwaysCalcDiscountAuto)
                {
                    On_DiscountClick();
                }

                CalculateDocumentSumma();
                ChangeMarkingStatus(focusedRow);

                RowInfoChange?.Invoke(focusedRow);

            }
        }

        /// <summary>
        /// Applies the number typed in the input box as the focused row's price. Retail goods must
        /// match a retail price or be chosen from a list of retail prices.
        /// </summary>
        private void On_SalePriceClick()
        {
            if (_salePrice == null || !_salePrice.IsEnabled)
            {
                return;
            }
            // Users without the right to change goods rows get an access-denied error carrying
            // code 20008.
            if (!_isAllowChangeGoodRowInBill)
            {
                throw new ASException(QuataVik.SME.Common.Resources.AccessDenied, 20008);
            }
            _inputValue.DoValidate();
            if (_mtBillTableView.Grid.CurrentItem == null)
            {
                return;
            }
            // An empty or non-numeric input raises an error. A value that is numeric but fails
            // decimal parsing just returns.
            if (string.IsNullOrWhiteSpace(_inputValue.Text))
            {
                throw new ASException(Trade.Common.Resources.InputBoxIsEmpty);
            }
            if (!_inputValue.Text.Trim().IsNumeric())
            {
                throw new ASException(Trade.Common.Resources.IsNotNumeric);
            }
            decimal price;
            if (!decimal.TryParse(_inputValue.Text.Trim(), out price))
            {
                return;
            }
            price = price.RoundAs(2);
            if (price < 0)
            {
                throw new ASException(Trade.Common.Resources.ValidatePriceIsPositive);
            }
            // The integer part may have at most 9 digits: 1234567890.25 formats with "#" as
            // "1234567890", which is 10 characters and is rejected. A price of 0 formats as an
            // empty string and passes.
            if (price.ToString("#").Length > 9)
            {
                throw new ASException(QuataVik.SME.Common.Resources.ErrNumberOfDigitsBeforeDecimalPart);
            }
            var focusedRow = (MTBillSpecificationRow)_mtBillTableView.Grid.CurrentItem;
            // Gift rows keep their price, but totals are still refreshed and the input box is
            // still cleared below.
            if (!focusedRow.IsGift)
            {
                // Wholesale rows and services take the typed price directly. The discount price
                // and sums are recomputed only for items found in the material cache, and only
                // when automatic discounting is off.
                if (!_retail || focusedRow.ItemType == GoodsTypesSE.Service.Value)
                {
                    focusedRow.Price = price;

                    if (TradeSettings.TradeCacheService.Material.GetItem(focusedRow.ItemCode,
                        throwExceptionNotExits: false) != null && (!_paramUseDiscount || !_alwaysCalcDiscountAuto))
                    {
                        CalculateGridRowDiscountPrice(ref focusedRow);
                        CalculateGridRowSummaAndDiscountSumma(ref focusedRow, focusedRow.DiscountPrice == 0);
                    }
                }
                else
                {
                    // If the row's unit is not in the material cache, the method returns and
                    // leaves the input box as typed.
                    var materialQntUnitRow = TradeSettings.TradeCacheService.Material.GetQntUnit(focusedRow.ItemID, focusedRow.UnitCode, throwExceptionNotExits: false);
                    if (materialQntUnitRow == null)
                    {
                        return;
                    }
                    var param = new Trade.Client.Data.DropDowns.MTRetailQtyAndPriceDataProvider.Param
                    {
                        MTCode = focusedRow.ItemCode,
                        Storage = _storage.Code,
                        Date = _date.EditValue,
                        UnitCoef = materialQntUnitRow.Coef
                    };
                    var priceAndQuantity = new Trade.Client.Data.DropDowns.MTRetailQtyAndPriceDataProvider(
                                TradeSettings.CreateTradeClient()).GetRows(param);
                    // A typed price that IsPriceFromMTRetailQtyAndPrices accepts against the
                    // provider rows is applied like a wholesale price.
                    if (IsPriceFromMTRetailQtyAndPrices(price, ref priceAndQuantity))
                    {
                        focusedRow.Price = price;
                        if (TradeSettings.TradeCacheService.Material.GetItem(focusedRow.ItemCode,
                            throwExceptionNotExits: false) != null && (!_paramUseDiscount || !_alwaysCalcDiscountAuto))
                        {
                            CalculateGridRowDiscountPrice(ref focusedRow);
                            CalculateGridRowSummaAndDiscountSumma(ref focusedRow, focusedRow.DiscountPrice == 0);
                        }
                    }
                    else
                    {
                        // Otherwise the user chooses from the retail price list for this item,
                        // storage, date and unit coefficient. The chosen row's comment member is
                        // parsed as the price.
                        var priceList = new MTRetailQtyAndPrice(focusedRow.ItemCode, materialQntUnitRow.Coef,
                            _storage.Code, _date.EditValue!.Value);
                        priceList.LoadData();
                        var browser = new ModalBrowser(priceList, false, true)
                        {
                            Owner = this,
                            WindowStartupLocation = WindowStartupLocation.CenterOwner
                        };
                        if (browser.Show(false))
                        {
                            price = decimal.Parse(priceList.CommentMember(browser.SelectedRowIndex));
                        }
                        else
                        {
                            // Cancelling the price list clears the input box and leaves the row's
                            // price unchanged.
                            _inputValue.Text = "";
                            _realText = "";
                            ControlsHelper.SetFocus(_inputValue, true);
                            return;
                        }
                        focusedRow.Price = price;
                    }
                }
            }

            // Automatic discounting, totals and row info are refreshed for every path that reaches
            // here, gift rows included.
            if (_paramUseDiscount && _alwaysCalcDiscountAuto)
            {
                On_DiscountClick();
            }

            CalculateDocumentSumma();
            RowInfoChange?.Invoke(focusedRow);
            // The input box is cleared and refocused so the next value can be typed right away.
            _inputValue.Text = "";
            _realText = "";
            ControlsHelper.SetFocus(_inputValue, true);
        }

        /// <summary>
        /// Prints the cash-register check. If the parameters ask for both checks and the register
        /// check does not go to the check printer, the bill is printed too through
        /// PrintMTBillClick, including its save and new-document steps.
        /// </summary>
        public void On_PrintECRCheckClick()
        {
            if (_printECRCheck == null || !_printECRCheck.IsEnabled)
            {
                return;
            }

            PrintCheck();
            if (ParametersExtensions.PrintECRAndProductCheck(ParametersService)
                && !ParametersExtensions.PrintECRCheckOnCheckPrinter(ParametersService))
            {
                PrintMTBillClick();
            }
        }
        /// <summary>
        /// Reacts to a new document discount percent. A change from a nonzero value on a bill with
        /// rows, when no automatic discount mode is on, asks for confirmation first. Every other
        /// non-null change recalculates directly.
        /// </summary>
        private void DiscountPercent_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (e.NewValue == null)
            {
                return;
            }
            if ((decimal)e.NewValue != (decimal)e.OldValue && CalcMTBillListRowCount(false) > 0 && !_anyAutoDiscountModeIsEnabled)
            {
                if ((decimal)e.OldValue != 0)
                {
                    // Confirmation defaults to No; answering Yes recalculates all row discounts
                    // with the new percent.
                    if (QuataVik.SME.Core.UI.MessageBox.Show(string.Format(QuataVik.SME.Common.Resources.ComfirmDiscountChange), Settings.ProgramName,
                         MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
                    {
                        CalculateDiscount();
                    }
                    else
                    {
                        // The handler is detached while the old value is put back, so restoring
                        // the value does not re-enter this method and ask again.
                        _discountPercent.EditValueChanged -= _discountPercent_EditValueChangedHandler.Handler;
                        _discountPercent.EditValue = (decimal)e.OldValue;
                        _discountPercent.DoValidate();
                        _discountPercent.EditValueChanged += _discountPercent_EditValueChangedHandler.Handler;
                    }
                }
                else
                {
                    CalculateDiscount();
                }
            }
            else
            {
                CalculateDiscount();
            }
        }
        #endregion Private

        #endregion Functions
    }
}
