/*
 * Fills and maintains the rows of a retail goods invoice's specification grid. One routine fills a
 * row from a cached item, setting price, discount, environmental fee and deal type. Grid handlers
 * react to moving, deleting, duplicating and editing rows. Dropdown clicks open modal browsers for
 * item, price, deal type and party choice. Party choices live in PO.MTExpDocSelectedPartiesList,
 * keyed by each row's RowID, so the delete and duplicate handlers keep that list in step with the
 * rows. Several handlers end by calling CalcSummAndSummVAT, and a typed total is accepted only
 * within 100 of the computed sum, with the difference moved into the VAT sum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Helpers;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Client.Data.DropDowns;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Helpers;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using Microsoft.Extensions.DependencyInjection;
using DataProviderTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DataProviderTypeSE;
using GoodsAvailabilityFilter = QuataVik.SME.Trade.UI.DropDown.GoodsAvailabilityFilter;


namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    using Common = QuataVik.SME.Common;
    using TradeCommon = QuataVik.SME.Trade.Common;

    public partial class MTInvoiceRetailWindow : MTInvoiceBaseWindow<MTInvoiceRetail>
    {
        /// <summary>
        /// Copies item data into the row, finds a price only when the row has none, then derives
        /// the discount price, line sum, environmental fee and deal type. Nothing happens when
        /// goodsRow is null. The document storage becomes the row's storage, so _storage should be
        /// chosen before rows are filled.
        /// </summary>
        void FillMTInvRGridRow(MTInvoiceRetailSpecificationRow mtInvRGridRow, MaterialCacheRow goodsRow, string unitCode, string unitBrief, decimal quantity = 1)
        {
            if (goodsRow != null)
            {
                mtInvRGridRow.ItemType = goodsRow.Type;
                mtInvRGridRow.Storage = _storage.Code;
                mtInvRGridRow.ItemCode = goodsRow.MTCode;
                mtInvRGridRow.ItemID = goodsRow.Id;
                mtInvRGridRow.ItemName = goodsRow.Caption;
                mtInvRGridRow.UnitCode = unitCode;
                mtInvRGridRow.UnitBrief = unitBrief;
                mtInvRGridRow.VAT = goodsRow.VAT;
                // Adds to the existing quantity rather than replacing it, so a second call for the
                // same row raises it by another unit (the default is 1).
                mtInvRGridRow.Quantity += quantity;
                // A price already on the row is kept, so only new or zero-priced rows query the
                // server.
                if (mtInvRGridRow.Price == 0) // Цену находим
                {
                    if (mtInvRGridRow.ItemType == ItemTypesSE.Goods.Value) // Если строка товар то цена розничная
                    {
                        mtInvRGridRow.IsPartySelected = false;
                        // The coefficient of the chosen unit goes to the retail price provider, so
                        // the price it returns is for that unit. Without a unit record the price
                        // stays 0.
                        MaterialCacheRow.QntUnitRow qntRow = TradeSettings.TradeCacheService.Material.GetQntUnit(mtInvRGridRow.ItemID, mtInvRGridRow.UnitCode, false);
                        if (qntRow != null)
                        {
                            MTRetailQtyAndPriceDataProvider.Param param = new MTRetailQtyAndPriceDataProvider.Param { MTCode = mtInvRGridRow.ItemCode, UnitCoef = qntRow.Coef, Storage = _storage.Code, Date = _date.EditValue };
                            // Only the first returned row is used. An empty result leaves the
                            // price at 0.
                            List<MTRetailQtyAndPriceDataProvider.DataRow> items = new MTRetailQtyAndPriceDataProvider(TradeSettings.CreateTradeClient()).GetRows(param);
                            if (items.Count > 0)
                            {
                                mtInvRGridRow.Price = items[0].Price;
                            }
                        }
                    }
                    else // Если строка услуга
                        if (TradeSettings.TradeCacheService.Material.GetQntUnit(mtInvRGridRow.ItemID, mtInvRGridRow.UnitCode, false) != null)
                            mtInvRGridRow.Price = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(_priceListType, _vatType.Code, mtInvRGridRow.ItemID, mtInvRGridRow.UnitCode, _date.EditValue.Value, _currCode.Code);
                }
                // After this block the item's own discount wins whenever it is nonzero, and the
                // document percent applies otherwise. For example, document 5 and item 0 gives 5,
                // document 5 and item 3 gives 3, and document 0 and item 3 gives 3.
                if (_useDiscount)
                {
                    mtInvRGridRow.Discount = _discountPercent.Value;
                    if (mtInvRGridRow.Discount == 0)
                    {
                        mtInvRGridRow.Discount = goodsRow.Discount;
                    }
                    else if (goodsRow.Discount != 0)
                    {
                        mtInvRGridRow.Discount = goodsRow.Discount;
                    }
                }
                // Applies the percent discount to the price. For example, price 200 with discount
                // 5 gives 200 - 200 * 5 / 100 = 190.
                mtInvRGridRow.DiscountPrice = Convert.ToDecimal(mtInvRGridRow.Price) - Convert.ToDecimal(mtInvRGridRow.Price) * Convert.ToDecimal(mtInvRGridRow.Discount) / 100;
                mtInvRGridRow.DiscountPrice = mtInvRGridRow.DiscountPrice.RoundAs(2);

                // The sum uses the already rounded discount price. For example, quantity 3 at 190
                // gives 570.00.
                mtInvRGridRow.Summa = (Convert.ToDecimal(mtInvRGridRow.Quantity) * Convert.ToDecimal(mtInvRGridRow.DiscountPrice)).RoundAs(2);
                // The fee is set only for goods rows. Service rows keep whatever fee values they
                // already had.
                if (_useEnvFees)
                {
                    if (mtInvRGridRow.ItemType == ItemTypesSE.Goods.Value)
                    {
                        mtInvRGridRow.EnvFeePercent = goodsRow.EcoFeeRate;
                        mtInvRGridRow.EnvFeeSumma = TradeCommon.Helpers.PriceHelper.GetEnvironmentalFeeAmount(mtInvRGridRow.Summa, mtInvRGridRow.EnvFeePercent, mtInvRGridRow.VAT.Value, _vatType.Code, TradeSettings.ParametersService.VAT(), TradeSettings.ParametersService.VATIncluded());
                    }
                }
                // A document deal type is copied only for VAT type codes 3 or 4, or for items
                // without VAT. In every other case it is cleared. The deal type dropdown below
                // follows the same rule.
                if (!string.IsNullOrWhiteSpace(_dealTypeKey))
                {
                    if (_vatType.Code == "3" || _vatType.Code == "4" || !goodsRow.VAT)
                    {
                        mtInvRGridRow.DealType = _dealTypeKey;
                    }
                    else
                        mtInvRGridRow.DealType = string.Empty;
                }
            }
        }
        /// <summary>
        /// Lets the user overwrite the computed total. The change is checked against the total
        /// recomputed from the rows.
        /// </summary>
        void TotalSumma_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            decimal summa = default, vatSumma = default;
            if (_validateTotalSumm)
            {
                try
                {
                    CalcInvoiceTotalAndVATSumm(ref summa, ref vatSumma);
                    // A change of more than 100 is rejected. The old value is put back before the
                    // throw, and the catch below reports the error.
                    if (Math.Abs(Convert.ToDecimal(e.NewValue) - summa) > 100)
                    {
                        e.Handled = true;
                        _totalSumma.Value = Convert.ToDecimal(e.OldValue);
                        throw new ASException(string.Format(QuataVik.SME.Trade.Common.Resources.BigDifference, 100m));
                    }
                    // The whole difference is moved into the VAT sum. For example, a computed
                    // total of 1000 with VAT 200, typed as 1030, gives VAT 230.
                    _vatSumma.Value = vatSumma + Convert.ToDecimal(e.NewValue) - summa;
                }
                catch (Exception ex)
                {
                    Settings.ErrorHandler(ex);
                }
            }
        }
        /// <summary>
        /// Moves a row up by swapping its position in the backing list.
        /// </summary>
        void MTinvoiceRetailGrid_MovingRowUp(object sender, DocumentGridMovingRowUpOrDownEventArgs e)
        {
            // Row handles serve as list indexes, which holds only when the grid is unsorted and
            // shows every list row. Other cases are refused.
            if (_invoiceRetailGrid.Grid.SortInfo.Count > 0 || _invoiceRetailTableView.Grid.VisibleRowCount != _invoicesRetailList.Count)
            {
                throw new ASException(Common.Resources.NotAllowRowMoveInSortedGrid);
            }
            MTInvoiceRetailSpecificationRow movedRow = (MTInvoiceRetailSpecificationRow)_invoiceRetailGrid.Grid.GetRow(e.RowHandle);
            if (movedRow != null)
            {
                _invoicesRetailList.RemoveAt(e.RowHandle);
                // Removing the row first shifts later items, so reinserting at handle - 1 puts it
                // one place higher.
                _invoicesRetailList.Insert(e.RowHandle - 1, movedRow);
            }
            // The grid is refreshed so it shows the new list order.
            _invoiceRetailGrid.Grid.RefreshData();
        }
        /// <summary>
        /// Mirrors the move-up handler, but reinserts the row one place lower.
        /// </summary>
        void MTinvoiceRetailGrid_MovingRowDown(object sender, DocumentGridMovingRowUpOrDownEventArgs e)
        {

            if (_invoiceRetailGrid.Grid.SortInfo.Count > 0 || _invoiceRetailTableView.Grid.VisibleRowCount != _invoicesRetailList.Count)
            {
                throw new ASException(Common.Resources.NotAllowRowMoveInSortedGrid);
            }
            MTInvoiceRetailSpecificationRow movedRow = (MTInvoiceRetailSpecificationRow)_invoiceRetailGrid.Grid.GetRow(e.RowHandle);
            if (movedRow != null)
            {
                _invoicesRetailList.RemoveAt(e.RowHandle);
                _invoicesRetailList.Insert(e.RowHandle + 1, movedRow);
            }
            _invoiceRetailGrid.Grid.RefreshData();
        }
        /// <summary>
        /// Enables the availability and turnover button when the user may view any one of four
        /// report providers.
        /// </summary>
        void MTInvoiceRetailGrid_RefreshButtons(object sender, EventArgs e)
        {
            if (_viewAvailAndTurn != null)
            {
                _viewAvailAndTurn.IsEnabled = Settings.UserAccessService.GetProviderPermission((short)DataProviderTypeSE.MatRepAvailability).AllowView ||
                    Settings.UserAccessService.GetProviderPermission((short)DataProviderTypeSE.MatRepAvailabilityTreeView).AllowView ||
                    Settings.UserAccessService.GetProviderPermission((short)DataProviderTypeSE.GoodsRepOperations).AllowView ||
                    Settings.UserAccessService.GetProviderPermission((short)DataProviderTypeSE.MatRepSalesAnalysis).AllowView;
            }
        }
        /// <summary>
        /// Checks the date before the storage. The first failing editor gets focus before the error
        /// is thrown.
        /// </summary>
        void ValidateEmptyDateAndStorage()
        {
            if (!_date.DoValidate())
            {
                _date.SetFocus();
                throw new ASException(Common.Resources.ValidateEmptyDate);
            }
            if (string.IsNullOrWhiteSpace(_storage.Code))
            {
                _storage.SetFocus();
                throw new ASException(Common.Resources.ValidateEmptyStorage);
            }
        }
        /// <summary>
        /// Chooses a dropdown per clicked column. Any error is reported through
        /// Settings.ErrorHandler.
        /// </summary>
        void MTInvoiceRetailGrid_ClickDropDown(object sender, DocumentGridClickDropDownEventArgs e)
        {
            try
            {
                MTInvoiceRetailSpecificationRow mtInvRow = (MTInvoiceRetailSpecificationRow)_invoiceRetailGrid.Grid.GetRow(e.RowHandle);
                if (mtInvRow == null)
                {
                    // The early returns here and in the deal type and party branches skip the
                    // refresh and total recalculation at the end.
                    return;
                }
                if (e.Column == _itemCodeCol)
                {
                    // A date is required because the availability filter is built for that date.
                    if (!_date.DoValidate() || _date.EditValue == null)
                    {
                        _date.SetFocus();
                        throw new ASException(Common.Resources.ValidateEmptyDate);
                    }
                    // Asks the server whether the storage allows negative expense, and passes the
                    // answer to the availability filter.
                    bool allowNegativeExp = TradeSettings.CreateTradeClient().CommonServices.IsNegativExpAllow(_storage.Code);
                    GoodsAvailabilityFilter goodsFilter = new GoodsAvailabilityFilter(_date.EditValue.Value, _storage.Code, true, true, allowNegativeExp);
                    ModalBrowser goodsBrowser = new ModalBrowser(goodsFilter, false, true) { LookUpValue = e.Value, Owner = e.Owner, Left = e.Left, Top = e.Top };
                    if (goodsBrowser.Show(false))
                    {
                        // The value member of the chosen browser row becomes the new cell value.
                        // Cancelling the browser leaves the cell unchanged.
                        e.NewValue = goodsFilter.ValueMember((int)goodsBrowser.SelectedRowIndex);
                    }
                }
                else if (e.Column == _priceCol)
                {
                    MaterialCacheRow mtRow = TradeSettings.TradeCacheService.Material.GetItem(mtInvRow.ItemCode, false);
                    // Only goods open the retail price browser. Services keep the price from the
                    // price list.
                    if (mtRow != null && mtRow.Type == GoodsTypesSE.Good.Value)
                    {
                        MaterialCacheRow mtCache = TradeSettings.TradeCacheService.Material.GetItem(mtInvRow.ItemCode, false);
                        if (mtCache != null)
                        {
                            MTRetailQtyAndPrice retPrice = new MTRetailQtyAndPrice(mtInvRow.ItemCode, mtCache.Coeff, _storage.Code, _date.EditValue.Value);
                            ModalBrowser modalBrowser = new ModalBrowser(retPrice, false, true) { LookUpValue = mtInvRow.UnitCode, Owner = e.Owner, Left = e.Left, Top = e.Top };
                            if (modalBrowser.Show(false))
                            {
                                // The cell gets the comment member of the chosen row, converted to
                                // a string.
                                e.NewValue = Convert.ToString(retPrice.CommentMember((int)modalBrowser.SelectedRowIndex));
                            }
                        }
                    }
                }
                else if (e.Column == _dealTypeCol)
                {
                    // Returns unless the VAT type code is 3 or 4 or the row has no VAT, the same
                    // rule used when filling a row.
                    if (mtInvRow == null || _vatType.Code != "3" && _vatType.Code != "4" && mtInvRow.VAT.Value)
                        return;
                    // VAT type codes 1 and 2 list invoice deal types. Any other code lists
                    // accounting deal types.
                    SmartEnum dealTypeSmartEnum = new SmartEnum(_vatType.Code.InList("1", "2") ? typeof(InvoiceDealTypesSE) : typeof(AccDealTypesSE));
                    ModalBrowser modalBrowser = new ModalBrowser(dealTypeSmartEnum, false, true) { LookUpValue = e.Value, Owner = e.Owner, Left = e.Left, Top = e.Top };
                    if (modalBrowser.Show(false))
                    {
                        // Writes the choice straight to the row instead of to e.NewValue.
                        mtInvRow.DealType = (string)dealTypeSmartEnum.KeyMember((int)modalBrowser.SelectedRowIndex);
                    }
                }
                else if (e.Column == _partyCol)
                {
                    // Parties apply only to goods rows.
                    if (mtInvRow.ItemType != ItemTypesSE.Goods.Value)
                        return;
                    ValidateDocFields();
                    if (string.IsNullOrWhiteSpace(mtInvRow.ItemCode))
                    {
                        throw new ASException(Common.Resources.ValidateEmptyCode);
                    }
                    // Converts the row quantity into the item's base unit and rounds it to 3
                    // decimals. For example, 2 units with a coefficient of 12 gives 24.
                    decimal quantity = (mtInvRow.Quantity * QuataVik.SME.Trade.UI.Helpers.PriceHelper.GetMTQntUnitCoeff(mtInvRow.ItemCode, mtInvRow.UnitCode)).RoundAs(3);
                    MaterialCacheRow mtRow = TradeSettings.TradeCacheService.Material.GetItem(mtInvRow.ItemCode, false);
                    // The window gets the document's shared party list and the row's RowID, so it
                    // can show and edit this row's selections. The last argument is true only for
                    // a stored document that is neither draft nor deleted.
                    MTSelectPartyWindow window = new MTSelectPartyWindow(_storage.Code, _date.EditValue.Value, mtInvRow.ItemCode, mtRow.Unit, quantity, mtInvRow.RowID, (StoredInDb && !IsDraftOrDeleted)) { MTExpDocSelectedPartiesList = PO.MTExpDocSelectedPartiesList };
                    window.Load();
                    window.Owner = this;
                    if ((bool)window.ShowDialog())
                    {
                        // The document list is replaced with the window's list whenever the dialog
                        // is confirmed.
                        PO.MTExpDocSelectedPartiesList = window.MTExpDocSelectedPartiesList;
                        if (window.IsPartySelected != null)
                        {
                            // The row switches to the item's base unit, because the party total
                            // quantity is in that unit.
                            mtInvRow.ItemID = mtRow.Id;
                            mtInvRow.ItemName = mtRow.Caption;
                            mtInvRow.ItemCode = window.MTCode;
                            mtInvRow.UnitCode = mtRow.Unit;
                            mtInvRow.UnitBrief = mtRow.UnitRow.Brief;
                            mtInvRow.Quantity = window.TotalExpQty;
                            // The sum is recomputed from the existing discount price. The price
                            // itself is not fetched again.
                            mtInvRow.Summa = (mtInvRow.Quantity * mtInvRow.DiscountPrice).RoundAs(2);
                            if (_useEnvFees)
                            {
                                mtInvRow.EnvFeeSumma = TradeCommon.Helpers.PriceHelper.GetEnvironmentalFeeAmount(mtInvRow.Summa, mtInvRow.EnvFeePercent, mtInvRow.VAT.Value, _vatType.Code, TradeSettings.ParametersService.VAT(), TradeSettings.ParametersService.VATIncluded());
                            }
                            mtInvRow.IsPartySelected = window.IsPartySelected;
                            mtInvRow.ValidateWithoutResponse();
                            _invoiceRetailGrid.Grid.RefreshRow(e.RowHandle);
                        }
                    }

                }

                // Refreshes the grid and recomputes document totals after any branch that did not
                // return early.
                _invoiceRetailGrid.Grid.RefreshData();
                CalcSummAndSummVAT();
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }
        /// <summary>
        /// Like ValidateEmptyDateAndStorage, but also rejects a null date and a storage code that
        /// fails its editor's validation. The checks run in this order, and the first failure
        /// focuses its editor.
        /// </summary>
        void ValidateDocFields()
        {
            if (!_date.DoValidate() || _date.EditValue == null)
            {
                _date.SetFocus();
                throw new ASException(Common.Resources.ValidateEmptyDate);
            }
            if (string.IsNullOrWhiteSpace(_storage.Code))
            {
                _storage.SetFocus();
                throw new ASException(Common.Resources.ValidateEmptyStorage);
            }
            if (!_storage.DoValidate())
            {
                _storage.SetFocus();
                throw new ASException(string.Format(QuataVik.SME.Trade.Common.Resources.StorageNotExist, _storage.Code));
            }
        }
        /// <summary>
        /// Recomputes totals once the row is gone.
        /// </summary>
        void MTinvoiceRetailGrid_DeletedRow(object sender, EventArgs e)
        {
            CalcSummAndSummVAT();
            _invoiceRetailGrid.Grid.RefreshData();
        }
        void MTinvoiceRetailGrid_DeletingRow(object sender, DocumentGridDeletingRowEventArgs e)
        {
            // The row is read by handle while it is still in the grid, so its RowID can be used.
            MTInvoiceRetailSpecificationRow mtInvGridRow = (MTInvoiceRetailSpecificationRow)_invoiceRetailGrid.Grid.GetRow(e.RowHandle);
            if (mtInvGridRow != null)
            {
                // Drops every party selection tied to this row, so none remain for a deleted row.
                PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == mtInvGridRow.RowID);
            }
        }
        /// <summary>
        /// Points the unit column's dropdown at the focused row's item, so only that item's units
        /// are offered.
        /// </summary>
        void MTinvoiceRetailTableView_FocusedRowHandleChangedEventArgs(object sender, FocusedRowHandleChangedEventArgs e)
        {
            int rowIndex = _invoiceRetailTableView.FocusedRowHandle;
            MTInvoiceRetailSpecificationRow focusedRow = (MTInvoiceRetailSpecificationRow)_invoiceRetailGrid.Grid.GetRow(rowIndex);
            if (focusedRow != null)
            {
                ChangeItemCodeColumnAdditonalView(focusedRow.ItemCode);
            }
        }
        void ChangeItemCodeColumnAdditonalView(string ItemCode)
        {
            // A blank item code is passed as an empty string.
            _unitCodeCol.DataView = new MTQntUnits(!string.IsNullOrWhiteSpace(ItemCode) ? ItemCode : string.Empty);
        }
        /// <summary>
        /// Blocks editing the price of service items, whose price comes from the price list.
        /// </summary>
        void MTInvoiceRetailTableView_ShowingEditor(object sender, ShowingEditorEventArgs e)
        {
            MTInvoiceRetailSpecificationRow focusedRow = (MTInvoiceRetailSpecificationRow)_invoiceRetailGrid.Grid.GetRow(e.RowHandle);
            if (focusedRow != null && !string.IsNullOrWhiteSpace(focusedRow.ItemCode))
            {
                MaterialCacheRow mtRow = TradeSettings.TradeCacheService.Material.GetItem(focusedRow.ItemCode, false);
                if (mtRow != null && e.Column == _priceCol && mtRow.Type == ItemTypesSE.Services.Value)
                {
                    e.Cancel = true;
                }
            }
        }
        /// <summary>
        /// Duplicates a row at the end of the list.
        /// </summary>
        void MTinvoiceRetailGrid_DuplicatingRow(object sender, DocumentGridDuplicatingRowEventArgs e)
        {
            MTInvoiceRetailSpecificationRow mtInvGridRow = (MTInvoiceRetailSpecificationRow)_invoiceRetailGrid.Grid.GetRow(e.RowHandle);
            if (mtInvGridRow != null)
            {
                MTInvoiceRetailSpecificationRow newRow = new MTInvoiceRetailSpecificationRow(this);
                mtInvGridRow.Clone(newRow);
                // The copy gets a fresh RowID and _maxRowID is then advanced, so party selections
                // keyed by the original RowID are not shared.
                newRow.RowID = _maxRowID;
                // A goods copy starts with no party selected. A non-goods copy gets null, because
                // parties do not apply to it.
                newRow.IsPartySelected = newRow.ItemType == ItemTypesSE.Goods.Value ? (bool?)false : null;
                _invoicesRetailList.Add(newRow);
                ++_maxRowID;
                // Reports the new row's index, which is the last position in the list.
                e.NewRowNumber = _invoicesRetailList.Count - 1;
                CalcSummAndSummVAT();
                // The scale discount is recalculated because the added row changes the totals it
                // depends on.
                CalcDiscountByScale();
            }
        }
        /// <summary>
        /// Returns true when the environmental fee sums of all rows add up to a nonzero value.
        /// </summary>
        bool GetEnvFeeUse()
        {
            decimal EnvFeeSumm = 0;
            foreach (MTInvoiceRetailSpecificationRow row in _invoicesRetailList)
            {
                EnvFeeSumm += row.EnvFeeSumma;
            }
            return !System.Convert.ToBoolean(EnvFeeSumm == 0);
        }
        /// <summary>
        /// F2 moves focus to the barcode editor unless it is read-only.
        /// </summary>
        protected override void OnF2()
        {
            if (!_barCode.IsReadOnly)
            {
                _barCode.SetFocus();
            }
        }
    }
}
