/*
 * Handles the events of the material invoice's specification grid. These cover adding, duplicating
 * and editing rows through a party-selection dialog, plain duplication, moving rows up or down,
 * deleting rows, per-column drop-down pickers and focus changes. The handlers share _invoicesList
 * (the grid's rows), _maxRowID (the next free row ID), the document's
 * PO.MTExpDocSelectedPartiesList and the _rowInfoChange callback. Most of them run the same
 * closing sequence after changing rows. It recalculates discounts when both _paramUseDiscount and
 * _alwaysCalcDiscountAuto are set, refreshes the grid, recomputes totals with CalcSummAndSummVAT
 * and reports the affected row through _rowInfoChange.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.SmartEnums;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Helpers;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Helpers;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Trade.UI.DropDown;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Grid;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Trade.UI.OtherWindows;
using DevExpress.Xpf.Editors;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Common.Services;
using DevExpress.Xpf.Layout.Core;
using SmartEnum = QuataVik.SME.Core.UI.DropDowns.SmartEnum;
using PriceHelper = QuataVik.SME.Trade.UI.Helpers.PriceHelper;
using CommonResources = QuataVik.SME.Common.Resources;
using QuataVik.SME.Core.UI.Helpers;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    public partial class MTInvoiceWindow : MTInvoiceBaseWindow<MTInvoice>
    {
        #region Инвойс

        #region События грида

        /// <summary>
        /// The document date must validate before the dialog opens, otherwise focus moves to the
        /// date field and an ASException is thrown. The dialog gets no template row. This handler
        /// does not add rows itself; it only reads back how many the dialog added.
        /// </summary>
        void MTInvoiceGrid_AddingRowWithDialog(object sender, DocumentGridAddingRowEventArgs e)
        {
            if (!_date.DoValidate())
            {
                _date.SetFocus(true);
                throw new ASException(CommonResources.ValidateEmptyDate);
            }

            GoodsSelectPartyWindow win = new GoodsSelectPartyWindow(DialogWindowMode.NewMode, this, null);
            win.ShowDialog();

            int added = win.AddedRows;
            if (added != 0)
            {
                // Advances the next free row ID past the rows the dialog created, e.g. _maxRowID 5
                // with 2 added rows becomes 7.
                _maxRowID += added;

                // Discounts are recalculated before the refresh and the totals so that both
                // reflect the new discounts.
                if (_paramUseDiscount && _alwaysCalcDiscountAuto) On_DiscountClick();

                _invoiceGrid.Grid.RefreshData();
                CalcSummAndSummVAT();

                // Reports the last element of _invoicesList, where the newly added rows end up.
                _rowInfoChange?.Invoke(_invoicesList[_invoicesList.Count - 1]);
            }
        }

        /// <summary>
        /// Works like adding, but the focused row is handed to the dialog as a template; if the
        /// handle maps to no row, nothing happens.
        /// </summary>
        void MTInvoiceGrid_DuplicatingRowWithDialog(object sender, DocumentGridDuplicatingRowEventArgs e)
        {
            var currentRow = (MTInvoiceSpecificationRow)_invoiceGrid.Grid.GetRow(e.RowHandle);
            if (currentRow != null)
            {
                if (!_date.DoValidate())
                {
                    _date.SetFocus(true);
                    throw new ASException(CommonResources.ValidateEmptyDate);
                }

                GoodsSelectPartyWindow win = new GoodsSelectPartyWindow(DialogWindowMode.NewMode, this, currentRow);
                win.ShowDialog();

                int added = win.AddedRows;
                if (added != 0)
                {
                    _maxRowID += added;

                    if (_paramUseDiscount && _alwaysCalcDiscountAuto) On_DiscountClick();

                    _invoiceGrid.Grid.RefreshData();
                    CalcSummAndSummVAT();

                    _rowInfoChange?.Invoke(_invoicesList[_invoicesList.Count - 1]);
                }
            }
        }

        void MTInvoiceGrid_EditingRowWithDialog(object sender, DocumentGridEditingRowEventArgs e)
        {
            var currentRow = (MTInvoiceSpecificationRow)_invoiceGrid.Grid.GetRow(e.RowHandle);
            if (currentRow != null)
            {
                if (!_date.DoValidate())
                {
                    _date.SetFocus(true);
                    throw new ASException(CommonResources.ValidateEmptyDate);
                }

                // The dialog opens in edit mode only when the grid allows editing, otherwise in
                // read-only view mode.
                GoodsSelectPartyWindow win = new GoodsSelectPartyWindow(e.AllowEdit ? DialogWindowMode.EditMode : DialogWindowMode.ViewMode, this, currentRow);
                // ShowDialog returns a nullable bool; Convert.ToBoolean turns a null result into
                // false, so a dialog closed without a result counts as not edited.
                e.RowEdited = Convert.ToBoolean(win.ShowDialog());

                // Recalculation runs only for an editable row whose dialog was confirmed, so
                // opening a row in view mode never changes totals.
                if (e.AllowEdit && e.RowEdited)
                {
                    if (_paramUseDiscount && _alwaysCalcDiscountAuto) On_DiscountClick();

                    _invoiceGrid.Grid.RefreshData();
                    CalcSummAndSummVAT();

                    _rowInfoChange?.Invoke(currentRow);
                }
            }
        }

        /// <summary>
        /// Duplicates the focused row in memory without any dialog.
        /// </summary>
        void MTInvoiceGrid_DuplicatingRow(object sender, DocumentGridDuplicatingRowEventArgs e)
        {
            var currentRow = (MTInvoiceSpecificationRow)_invoiceGrid.Grid.GetRow(e.RowHandle);
            if (currentRow != null)
            {
                var newItem = new MTInvoiceSpecificationRow(this);
                currentRow.Clone(newItem);
                // A cloned goods row must have its party chosen again, so it is marked false; rows
                // of other types get null.
                newItem.IsPartySelected = newItem.ItemType == _goodsTypes_Goods ? false : (bool?)null;
                // _maxRowID holds the next unused ID: it is assigned first and then incremented,
                // e.g. 7 becomes the row's ID and _maxRowID becomes 8.
                newItem.RowID = _maxRowID;
                _invoicesList.Add(newItem);
                _maxRowID++;

                if (_paramUseDiscount && _alwaysCalcDiscountAuto) On_DiscountClick();

                _invoiceGrid.Grid.RefreshData();
                CalcSummAndSummVAT();

                _rowInfoChange?.Invoke(_invoicesList[_invoicesList.Count - 1]);
            }
        }

        void MTInvoiceGrid_MovingRowUp(object sender, DocumentGridMovingRowUpOrDownEventArgs e)
        {
            // The row handle is used directly as an index into _invoicesList, which is only valid
            // when the grid is unsorted and shows every list row, so moving is refused otherwise.
            if (_invoiceGrid.Grid.SortInfo.Count > 0 || _invoiceTableView.Grid.VisibleRowCount != _invoicesList.Count)
                throw new ASException(CommonResources.NotAllowRowMoveInSortedGrid);

            var row2move = (MTInvoiceSpecificationRow)_invoiceGrid.Grid.GetRow(e.RowHandle);
            if (row2move != null)
            {
                // Removing and reinserting one position earlier swaps the row with its
                // predecessor, e.g. handle 3 goes to index 2.
                _invoicesList.RemoveAt(e.RowHandle);
                _invoicesList.Insert(e.RowHandle - 1, row2move);

                if (_paramUseDiscount && _alwaysCalcDiscountAuto) On_DiscountClick();

            }

            // The grid is refreshed even when no row was found at the handle.
            _invoiceGrid.Grid.RefreshData();
        }

        void MTInvoiceGrid_MovingRowDown(object sender, DocumentGridMovingRowUpOrDownEventArgs e)
        {
            if (_invoiceGrid.Grid.SortInfo.Count > 0 || _invoiceTableView.Grid.VisibleRowCount != _invoicesList.Count)
                throw new ASException(CommonResources.NotAllowRowMoveInSortedGrid);

            var row2move = (MTInvoiceSpecificationRow)_invoiceGrid.Grid.GetRow(e.RowHandle);
            if (row2move != null)
            {
                // After removal, inserting at handle + 1 places the row after its former
                // successor, e.g. handle 3 ends up at index 4.
                _invoicesList.RemoveAt(e.RowHandle);
                _invoicesList.Insert(e.RowHandle + 1, row2move);

                if (_paramUseDiscount && _alwaysCalcDiscountAuto) On_DiscountClick();
            }

            _invoiceGrid.Grid.RefreshData();
        }

        /// <summary>
        /// Opens a modal browser for the clicked column and writes the chosen key to e.NewValue, or
        /// sets the row directly for deal types. All exceptions, including the date and storage
        /// validation errors thrown below, are passed to Settings.ErrorHandler rather than escaping
        /// the handler.
        /// </summary>
        void MTInvoiceGrid_ClickDropDown(object sender, DocumentGridClickDropDownEventArgs e)
        {
            try
            {
                var currentRow = (MTInvoiceSpecificationRow)_invoiceGrid.Grid.GetRow(e.RowHandle);
                if (currentRow == null) return;
                
                if (e.Column == _itemCodeCol)
                {
                    // Service rows browse a service-only goods list and need no date or storage.
                    if (currentRow.ItemType == GoodsTypesSE.Service.Value)
                    {
                        GoodsFilter filter = new(true, GoodsTypesSE.Service.Value, string.Empty, true, string.Empty, true, "");
                        ModalBrowser br = new ModalBrowser(filter) { LookUpValue = e.Value, Owner = e.Owner, Left = e.Left, Top = e.Top };
                        if (br.Show())
                            e.NewValue = filter.ValueMember(br.SelectedRowIndex);
                    }
                    else
                    {
                        // Goods availability depends on the document date and the row's storage,
                        // so the date must both validate and have a value.
                        if (!_date.DoValidate() || !_date.EditValue.HasValue)
                        {
                            _date.SetFocus(true);
                            throw new ASException(CommonResources.ValidateEmptyDate);
                        }

                        // The result of IsNegativExpAllow for the row's storage is passed only to
                        // the filter without prices.
                        var isPosOnlyMode = TradeSettings.CreateTradeClient().CommonServices.IsNegativExpAllow(currentRow.Storage);

                        IDropDownView filter;
                        // The price-aware availability filter is used only when a price list type
                        // code is set and showing goods with prices is enabled.
                        if (!string.IsNullOrWhiteSpace(_priceListType.Code) && _showGoodsListWIthPrices)
                        {
                            filter = new GoodsAvailabilityFilterForInvoices(_date.EditValue.Value, currentRow.Storage, _priceListType.Code,
                                false, string.Empty, string.Empty, true, false, true, false);
                        }
                        else
                        {
                            filter = new GoodsAvailabilityFilter(_date.EditValue.Value, currentRow.Storage, false, false,
                                isPosOnlyMode, string.Empty, string.Empty, true, true, "");
                        }

                        var br = new ModalBrowser(filter) { LookUpValue = e.Value, Owner = e.Owner, Left = e.Left, Top = e.Top };
                        if (br.Show())
                            e.NewValue = filter.ValueMember(br.SelectedRowIndex);
                    }
                    
                    if (_paramUseDiscount && _alwaysCalcDiscountAuto) On_DiscountClick();
                    CalcSummAndSummVAT();
                }
                else if (e.Column == _storageCol)
                {
                    // Only goods rows have a storage to pick.
                    if (currentRow.ItemType != _goodsTypes_Goods) return;

                    Storages filter = new Storages(false, null);
                    ModalBrowser br = new ModalBrowser(filter) { LookUpValue = e.Value, Owner = e.Owner, Left = e.Left, Top = e.Top };
                    if (br.Show())
                        e.NewValue = filter.ValueMember(br.SelectedRowIndex);

                    if (_paramUseDiscount && _alwaysCalcDiscountAuto) On_DiscountClick();
                }
                else if (e.Column == _dealTypeCol)
                {
                    // Deal type is editable when the VAT type code is "3" or "4", or when the
                    // row's VAT flag is false.
                    if (currentRow == null ||
                        (_vatType.Code != "3" &&
                         _vatType.Code != "4" &&
                         (bool)currentRow.VAT))
                        return;
                    // VAT type codes "1" and "2" offer invoice deal types; every other code offers
                    // accounting deal types. The selected key is written to currentRow.DealType
                    // directly instead of e.NewValue.
                    SmartEnum dropDown = new(_vatType.Code.InList("1", "2") ? typeof(InvoiceDealTypesSE) : typeof(AccDealTypesSE), null, false, '0', false, ValueMember.ValueUI, CaptionMember.Caption, null, null);
                    var br = new ModalBrowser(dropDown) { LookUpValue = e.Value, Owner = e.Owner, Left = e.Left, Top = e.Top };
                    if (br.Show())
                        currentRow.DealType = (string)dropDown.KeyMember(br.SelectedRowIndex);
                }
                else if (e.Column == _partyCol)
                {
                    // Party selection needs a goods row, a dated document, a storage and an item
                    // code, checked in that order.
                    if (currentRow == null || currentRow.ItemType != _goodsTypes_Goods) return;
                    if (!_date.DoValidate() || !_date.EditValue.HasValue)
                    {
                        _date.SetFocus(true);
                        throw new ASException(CommonResources.ValidateEmptyDate);
                    }
                    if (string.IsNullOrWhiteSpace(currentRow.Storage))
                        throw new ASException(CommonResources.ValidateEmptyStorage);
                    if (string.IsNullOrWhiteSpace(currentRow.ItemCode))
                        throw new ASException(CommonResources.ValidateEmptyCode);

                    // Converts the row quantity with the coefficient for its unit and rounds to 3
                    // decimals, e.g. 2 with a coefficient of 12 gives 24.000.
                    var totalQty = (currentRow.Quantity * PriceHelper.GetMTQntUnitCoeff(currentRow.ItemCode, currentRow.UnitCode, true)).RoundAs(3);
                    MaterialCacheRow mtRow = TradeSettings.TradeCacheService.Material.GetItem(currentRow.ItemCode);
                    // Parties are locked only for a document already stored in the database that
                    // is neither a draft nor deleted.
                    var isLockAndParty = PO.StoredInDb && !IsDraftOrDeleted;
                    
                    // The window receives the document-wide list of selected parties, so
                    // selections for other rows remain visible to it.
                    MTSelectPartyWindow win = new MTSelectPartyWindow(currentRow.Storage, _date.EditValue.Value, currentRow.ItemCode,
                        mtRow.Unit, totalQty, currentRow.RowID, isLockAndParty) { MTExpDocSelectedPartiesList = PO.MTExpDocSelectedPartiesList };
                    win.Load();
                    win.Owner = this;

                    if ((bool)win.ShowDialog())
                    {
                        // On confirmation the document's party list is replaced with the window's
                        // list, even when the row itself is not updated below.
                        PO.MTExpDocSelectedPartiesList = win.MTExpDocSelectedPartiesList;

                        // A null IsPartySelected leaves the row unchanged.
                        if (win.IsPartySelected != null)
                        {
                            currentRow.ItemID = mtRow.Id;
                            currentRow.ItemName = mtRow.Caption;
                            // The code comes from the window's MTCode, while ID, name, unit and
                            // brief come from the cache row looked up by the previous code.
                            currentRow.ItemCode = win.MTCode;
                            currentRow.UnitCode = mtRow.Unit;
                            currentRow.UnitBrief = mtRow.UnitRow.Brief;
                            currentRow.Quantity = win.TotalExpQty;
                            // The sum is recomputed from the discounted price and the new
                            // quantity. The environmental fee is recomputed from that sum when
                            // fees are in use.
                            currentRow.Summa = PriceHelper.CalculateSum(currentRow.DiscountPrice, currentRow.Quantity);
                            if (_useEnvFees)
                                currentRow.EnvFeeSumma = QuataVik.SME.Trade.Common.Helpers.PriceHelper.GetEnvironmentalFeeAmount(currentRow.Summa, currentRow.EnvFeePercent, (bool)currentRow.VAT,
                                    (string)_vatType.Code, Settings.ParametersService.VAT(), Settings.ParametersService.VATIncluded());
                            currentRow.IsPartySelected = win.IsPartySelected.Value;
                            currentRow.ValidateWithoutResponse();
                        }
                    }
                }
                else if (e.Column == _rowMarkingListCol)
                {
                    // Marking selection is offered only for rows of the Good type.
                    if (currentRow == null ||
                        currentRow.ItemType != GoodsTypesSE.Good.Value) return;

                    OpenMarkingSelectWindow(currentRow);
                }

                // Common closing step for every branch that did not return early.
                if (_paramUseDiscount && _alwaysCalcDiscountAuto) On_DiscountClick();
                _invoiceGrid.Grid.RefreshData();
                CalcSummAndSummVAT();
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// Runs after a row is removed: totals are recomputed and the grid's current item, which
        /// may be null, is reported.
        /// </summary>
        void MTInvoiceGrid_DeletedRow(object sender, EventArgs e)
        {
            if (_paramUseDiscount && _alwaysCalcDiscountAuto) On_DiscountClick();
            CalcSummAndSummVAT();

            _invoiceGrid.Grid.RefreshData();

            _rowInfoChange?.Invoke((MTInvoiceSpecificationRow)_invoiceTableView.Grid.CurrentItem);
        }

        /// <summary>
        /// Runs before removal. It drops every party selection whose GridRow matches the row's
        /// RowID, so no selections remain for a row that no longer exists.
        /// </summary>
        void MTInvoiceGrid_DeletingRow(object sender, DocumentGridDeletingRowEventArgs e)
        {
            var mtInvGridRow = (MTInvoiceSpecificationRow)_invoiceGrid.Grid.GetRow(e.RowHandle);

            if (mtInvGridRow != null)
            {
                PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == mtInvGridRow.RowID);
            }

            _rowInfoChange?.Invoke((MTInvoiceSpecificationRow)_invoiceTableView.Grid.CurrentItem);
        }

        /// <summary>
        /// Keeps the item code and unit lookups in step with the newly focused row; _rowInfoChange
        /// is called even when the handle maps to no row.
        /// </summary>
        void MTInvoiceTableView_FocusedRowHandleChanged(object sender, FocusedRowHandleChangedEventArgs e)
        {
            int handle = _invoiceTableView.FocusedRowHandle;
            var currentRow = (MTInvoiceSpecificationRow)_invoiceGrid.Grid.GetRow(handle);
            if (currentRow != null)
            {
                ChangeItemCodeColumnAdditonalView(currentRow.ItemType, currentRow.ItemCode);
            }
            _rowInfoChange?.Invoke(currentRow);
        }

        /// <summary>
        /// Maps the row's type to ItemTypesSE: goods and services map to their own values, and any
        /// other type falls back to All.
        /// </summary>
        void ChangeItemCodeColumnAdditonalView(string typeValue, string itemCode)
        {
            ItemTypesSE typeEnum = ItemTypesSE.All;
            if (typeValue == _goodsTypes_Goods)
            {
                typeEnum = ItemTypesSE.Goods;
            }
            else if (typeValue == ItemTypesSE.Services.Value)
            {
                typeEnum = ItemTypesSE.Services;
            }
            _itemCodeCol.DataView = new GoodsFilter(true, typeEnum.Value, string.Empty, true, string.Empty, true, "");
            // The unit lookup is limited to the units of the given item code.
            _unitCodeCol.DataView = new MTQntUnits(itemCode, false, false, string.Empty, typeEnum.Value, true);
        }

        #endregion

        #endregion
    }
}
