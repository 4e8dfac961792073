/*
 * Event handlers for the specification grid of an income-import document window keep the row list
 * _mtIncomeImportList, the grid and the document totals in step. Cell edits recompute the values
 * that depend on them (item data, unit, price, sum, customs and VAT through UpdateCustomSumms,
 * UpdateCustomDuty and UpdateVATSumma), then the grid is refreshed and CalcSummAndSummVAT
 * recomputes the totals. Rows created directly, by duplication or through the add dialog take
 * their RowID from _maxRowID, which is advanced after each use. Most handlers end by raising
 * RowInfoChange with the affected or current row, and that row may be null. Storage and date
 * changes are validated first and can refresh the last-purchase information.
 */
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.OtherWindows;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents
{
    public partial class MTIncomeImportWindow : TradeDocumentWindow<MTIncomeImport>
    {

        /// <summary>
        /// Событие по изменению склада
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Storage_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // A read-only storage editor or a blank new value skips every check, but RowInfoChange
            // is still raised at the end.
            if (!_storage.IsReadOnly &&
                !string.IsNullOrWhiteSpace(Convert.ToString(e.NewValue)))
            {
                // An unknown storage code leaves both the storage and the response field
                // unchanged.
                StoragesCacheRow storagesRow = TradeSettings.TradeCacheService.Storage.GetItem(Convert.ToString(e.NewValue));
                if (storagesRow != null)
                {
                    // When the service refuses the storage, the event is marked handled and the
                    // previous code is put back before the warning appears, so the document keeps
                    // its earlier storage.
                    if (!TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(Convert.ToString(e.NewValue), -1))
                    {
                        e.Handled = true;
                        _storage.Code = Convert.ToString(e.OldValue);
                        MessageBox.Show(String.Format(TradeResources.StorageNotAvailForUser,
                            Settings.LoginService.UserName, Convert.ToString(e.NewValue)), Settings.ProgramName,
                            MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                    else
                    {
                        // An accepted storage copies its Response value into the _response text
                        // field.
                        _response.Text = storagesRow.Response;
                    }
                }
            }
            // The cast yields null when the grid has no current item, so listeners must accept a
            // null row.
            RowInfoChange?.Invoke((MTIncomeImportSpecificationRow) _mtIncomeImportTableView.Grid.CurrentItem);
        }

        /// <summary>
        /// Событие по удалению строки спецификации в гриде
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MTIncomeImportGrid_DeletedRow(object sender, DocumentGridDeletingRowEventArgs e)
        {
            // Totals are recomputed from the list after the row is gone, then the grid is redrawn.
            CalcSummAndSummVAT();
            _mtIncomeImportGrid.Grid.RefreshData();
            RowInfoChange?.Invoke((MTIncomeImportSpecificationRow) _mtIncomeImportTableView.Grid.CurrentItem);
        }

        /// <summary>
        /// Событие по добавлению строки в грид
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MTIncomeImportGrid_AddingRow(object sender, DocumentGridAddingRowEventArgs e)
        {
            // The new empty row takes the current _maxRowID, and the counter then moves on; for
            // example, with _maxRowID 5 the row gets ID 5 and the next row will get 6.
            _mtIncomeImportList.Add(new MTIncomeImportSpecificationRow {RowID = _maxRowID});
            _maxRowID++;
            // Add appends, so the new row's index is Count − 1; a list that held 3 rows gives
            // index 3.
            e.RowNumber = _mtIncomeImportList.Count - 1;
            RowInfoChange?.Invoke(_mtIncomeImportList[_mtIncomeImportList.Count - 1]);
        }

        /// <summary>
        /// Событие по открытию окна доступности и оборотов по товару
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ViewAvailAndTurn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The current row may be null, which selects the unfiltered branch below.
                MTIncomeImportSpecificationRow currentRow = (MTIncomeImportSpecificationRow)_mtIncomeImportTableView.Grid.CurrentItem;
                if (currentRow != null)
                {
                    // The window opens in view mode for the chosen storage and the supplier
                    // contract's partner, narrowed to the row's item ID, code and unit.
                    Goods.MTAvailAndTurnWindow window = new Goods.MTAvailAndTurnWindow(DialogWindowMode.ViewMode, this, _storage.Code,
                            _supplierContractContainer.PartnerCode.Code, currentRow.MTID, currentRow.MTCode,
                            currentRow.UnitCode);
                    window.Invoke();
                }
                else
                {
                    // With no current row, -1 and empty strings are passed in place of the item
                    // ID, code and unit.
                    Goods.MTAvailAndTurnWindow window = new Goods.MTAvailAndTurnWindow(DialogWindowMode.ViewMode, this, _storage.Code,
                        _supplierContractContainer.PartnerCode.Code, -1, "", "");
                    window.Invoke();

                }
            }
            catch (Exception ex)
            {
                // Any failure while building or showing the window goes to the common error
                // handler instead of escaping the click handler.
                Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Событие по дублированию строки в гриде
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MTIncomeImportGrid_DuplicatingRow(object sender, DocumentGridDuplicatingRowEventArgs e)
        {
            // A handle that does not resolve to a row makes the duplication a no-op.
            MTIncomeImportSpecificationRow selectedRow = (MTIncomeImportSpecificationRow)_mtIncomeImportGrid.Grid.GetRow(e.RowHandle);
            if (selectedRow != null)
            {
                MTIncomeImportSpecificationRow newRow = new MTIncomeImportSpecificationRow();
                // newRow is passed to the source row's Clone and then gets a fresh RowID, so the
                // duplicate does not keep the source's ID.
                selectedRow.Clone(newRow);
                newRow.RowID = _maxRowID;
                _mtIncomeImportList.Add(newRow);
                _maxRowID++;
                // The duplicate is appended, so its index is the last position in the list,
                // whatever position the source row had.
                e.NewRowNumber = _mtIncomeImportList.Count - 1;
                _mtIncomeImportGrid.Grid.RefreshData();
                CalcSummAndSummVAT();
                ChangeRowInfo(newRow);
                // Last-purchase data is written into the new row only when the cost parameter is
                // on and the grid is in column mode (_showLastPurchasePrices).
                if (Settings.ParametersService.ShowGoodsCostInReportsAndDocs() && _showLastPurchasePrices)
                {
                    SetLastPurchaseInfoToColumn(newRow);
                }
            }
        }

        private void MTIncomeImportGrid_AddingRowWithDialog(object sender, DocumentGridAddingRowEventArgs e)
        {
            // The dialog receives no source row and adds its rows itself; only the number of rows
            // it added is read back here.
            MTIncomeImportRowAddEditDialog dialog = new MTIncomeImportRowAddEditDialog(DialogWindowMode.NewMode, this, null);
            dialog.Invoke();
            int addedRows = dialog.AddedRows;
            if (addedRows != 0)
            {
                // The counter moves on by the number of rows added; for example, 10 with two rows
                // added gives 12.
                _maxRowID += addedRows;
                _mtIncomeImportGrid.Grid.RefreshData();
                CalcSummAndSummVAT();
                // The last entry in the list is reported as the current row.
                RowInfoChange?.Invoke(_mtIncomeImportList[_mtIncomeImportList.Count - 1]);
            }
        }

        private void MTIncomeImportGrid_DuplicatingRowWithDialog(object sender, DocumentGridDuplicatingRowEventArgs e)
        {
            MTIncomeImportSpecificationRow row = (MTIncomeImportSpecificationRow)_mtIncomeImportGrid.Grid.GetRow(e.RowHandle);
            if (row != null)
            {
                // The selected row is passed to the dialog in new mode as the template for the
                // rows it adds.
                MTIncomeImportRowAddEditDialog dialog = new MTIncomeImportRowAddEditDialog(DialogWindowMode.NewMode, this, row);
                dialog.Invoke();
                int addedRows = dialog.AddedRows;
                if (addedRows != 0)
                {
                    _maxRowID += addedRows;
                    _mtIncomeImportGrid.Grid.RefreshData();
                    CalcSummAndSummVAT();
                    RowInfoChange?.Invoke(_mtIncomeImportList[_mtIncomeImportList.Count - 1]);
                }
            }
        }

        private void MTIncomeImportGrid_EditingRowWithDialog(object sender, DocumentGridEditingRowEventArgs e)
        {
            MTIncomeImportSpecificationRow row = (MTIncomeImportSpecificationRow)_mtIncomeImportGrid.Grid.GetRow(e.RowHandle);
            if (row != null)
            {
                // The editing flag picks the mode: edit mode when the grid allows editing,
                // otherwise a view-only dialog.
                MTIncomeImportRowAddEditDialog dialog =
                    new MTIncomeImportRowAddEditDialog(e.AllowEdit ? DialogWindowMode.EditMode : DialogWindowMode.ViewMode, this, row);
                // The dialog's result, converted to bool, tells the grid whether the row changed.
                e.RowEdited = Convert.ToBoolean(dialog.Invoke());
                // Refreshing and recomputing happen only when editing was allowed and the dialog
                // reported a change.
                if (e.AllowEdit && e.RowEdited)
                {
                    _mtIncomeImportGrid.Grid.RefreshData();
                    CalcSummAndSummVAT();
                    RowInfoChange?.Invoke(_mtIncomeImportList[_mtIncomeImportList.Count - 1]);
                }
            }
        }

        private void MTIncomeImportGrid_ClickDropDown(object sender, DocumentGridClickDropDownEventArgs e)
        {
            try
            {
                MTIncomeImportSpecificationRow selectedRow =
                    (MTIncomeImportSpecificationRow)_mtIncomeImportGrid.Grid.GetRow(e.RowHandle);
                // The code column opens a goods browser at the drop-down's position, preset to the
                // cell's current value.
                if (e.Column == _codeCol)
                {
                    var view = new GoodsFilter(true, "1");
                    var popUp = new ModalBrowser(view, false, true)
                    {
                        LookUpValue = e.Value,
                        Owner = e.Owner, Left = e.Left, Top = e.Top
                    };
                    // Show returns true only when a row was chosen, and only then is the cell
                    // given the chosen value.
                    if (popUp.Show(false))
                    {
                        e.NewValue = view.ValueMember(popUp.SelectedRowIndex);
                    }
                }
                else
                    if ((e.Column == _property1Col) || (e.Column == _property2Col))
                    {
                        // The property columns need a row to know which item's properties to list.
                        if (selectedRow == null)
                        {
                            return;
                        }

                        MaterialCacheRow material =
                            TradeSettings.TradeCacheService.Material.GetItem(selectedRow.MTCode);
                        if (material != null)
                        {
                            // When the item defines no property for the clicked column, no list is
                            // shown.
                            if ((String.IsNullOrWhiteSpace(material.Property1) && (e.Column == _property1Col) ||
                                 String.IsNullOrWhiteSpace(material.Property2) && (e.Column == _property2Col)))
                            {
                                return;
                            }

                            // The list is built from whichever property the item defines for the
                            // clicked column.
                            var view = new PropertyList((e.Column == _property1Col) ? material.Property1 : material.Property2);
                            var popUp = new ModalBrowser(view, false, true)
                            {
                                Owner = e.Owner,
                                Left = e.Left,
                                Top = e.Top,
                            };
                            if (popUp.Show(false))
                            {
                                // The cell receives the comment member of the chosen entry while
                                // the row's Property1 or Property2 stores its value member, so the
                                // two hold different members of the same entry.
                                e.NewValue = view.CommentMember(popUp.SelectedRowIndex);
                                if (e.Column == _property1Col)
                                {
                                    selectedRow.Property1 = view.ValueMember(popUp.SelectedRowIndex);
                                }
                                else
                                {
                                    selectedRow.Property2 = view.ValueMember(popUp.SelectedRowIndex);
                                }
                            }
                        }
                        else
                        {
                            // An item missing from the cache ends the handler without a grid
                            // refresh, as do the early returns above.
                            return;
                        }
                    }

                // The refresh runs for every column, including ones this handler does not treat.
                _mtIncomeImportGrid.Grid.RefreshData();
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        private void MTIncomeImportGrid_MovingRowUp(object sender, DocumentGridMovingRowUpOrDownEventArgs e)
        {
            // Row handles are used below as list indexes, and that holds only when the grid is
            // unsorted and shows exactly as many rows as the list contains; otherwise the move is
            // refused with an exception.
            if ((_mtIncomeImportGrid.Grid.SortInfo.Count > 0) || (_mtIncomeImportTableView.Grid.VisibleRowCount != _mtIncomeImportList.Count))
            {
                throw new ASException(QuataVik.SME.Common.Resources.NotAllowRowMoveInSortedGrid);
            }

            MTIncomeImportSpecificationRow row =
                (MTIncomeImportSpecificationRow)_mtIncomeImportGrid.Grid.GetRow(e.RowHandle);
            if (row != null)
            {
                // The row is removed and reinserted one place earlier; at handle 3 it leaves index
                // 3 and goes back in at index 2, swapping places with the row above.
                _mtIncomeImportList.RemoveAt(e.RowHandle);
                _mtIncomeImportList.Insert(e.RowHandle - 1, row);
            }

            _mtIncomeImportGrid.Grid.RefreshData();
        }

        private void MTIncomeImportGrid_MovingRowDown(object sender, DocumentGridMovingRowUpOrDownEventArgs e)
        {
            if ((_mtIncomeImportGrid.Grid.SortInfo.Count > 0) || (_mtIncomeImportTableView.Grid.VisibleRowCount != _mtIncomeImportList.Count))
            {
                throw new ASException(QuataVik.SME.Common.Resources.NotAllowRowMoveInSortedGrid);
            }

            MTIncomeImportSpecificationRow row =
                (MTIncomeImportSpecificationRow)_mtIncomeImportGrid.Grid.GetRow(e.RowHandle);
            if (row != null)
            {
                // The row is removed and reinserted one place later; at handle 1 it leaves index 1
                // and goes back in at index 2, after the row that was below it.
                _mtIncomeImportList.RemoveAt(e.RowHandle);
                _mtIncomeImportList.Insert(e.RowHandle + 1, row);
            }

            _mtIncomeImportGrid.Grid.RefreshData();
        }

        private void MTIncomeImportGrid_RefreshButtons(object sender, EventArgs e)
        {
            // The availability-and-turnover button is enabled when the user may view at least one
            // of these four data providers.
            _viewAvailAndTurn.IsEnabled = Settings.UserAccessService
                                              .GetProviderPermission((short)DataProviderTypeSE.MatRepAvailability)
                                              .AllowView
                                          || Settings.UserAccessService.GetProviderPermission((short)DataProviderTypeSE
                                                    .MatRepAvailabilityTreeView)
                                                .AllowView
                                          || Settings.UserAccessService
                                              .GetProviderPermission((short)DataProviderTypeSE.GoodsRepOperations)
                                              .AllowView
                                          || Settings.UserAccessService
                                              .GetProviderPermission((short)DataProviderTypeSE.MatRepSalesAnalysis)
                                              .AllowView;
            // Filtered search and the actual-quantity check are offered only when rows may be
            // added and the grid is not read-only.
            _filteredSearch.IsEnabled = _mtIncomeImportGrid.AllowAdd && !_mtIncomeImportGrid.IsReadOnly;
            _actualQuantitiesCheck.IsEnabled = _mtIncomeImportGrid.AllowAdd && !_mtIncomeImportGrid.IsReadOnly;
        }

        private void MTIncomeImportTableView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            MTIncomeImportSpecificationRow row =
                (MTIncomeImportSpecificationRow)_mtIncomeImportGrid.Grid.GetRow(e.RowHandle);
            // Edits on a handle that does not resolve to a row, such as the new-item row, are
            // ignored, with no refresh or total recalculation.
            if (row == null)
            {
                return;
            }

            // The previous cell value is kept as text, with "" for null, because a unit change
            // converts the price from that old unit.
            string oldValue = "";
            if (e.OldValue != null)
            {
                oldValue = e.OldValue.ToString();
            }

            if (e.Column == _codeCol)
            {
                try
                {
                    // Clearing the code resets the item fields but keeps the quantity and price.
                    if (e.Value == null)
                    {
                        row.MTID = -1;
                        row.MTName = "";
                        row.UnitCode = "";
                        row.UnitBrief = "";
                    }
                    else
                    {
                        string code = e.Value.ToString();
                        if (!string.IsNullOrWhiteSpace(code))
                        {
                            // Any exception from this lookup or the service calls below is handled
                            // by the catch block, which resets the whole row.
                            MaterialCacheRow material = TradeSettings.TradeCacheService.Material.GetItem(code, true);
                            row.MTID = material.Id;
                            row.MTName = material.Caption;
                            // The unit comes from the service for the item, price-list type and
                            // document date; when it returns blank, the item's own unit is used
                            // instead.
                            row.UnitCode = TradeSettings.CreateTradeClient().CommonServices
                                .GetMTQntUnitByMTIDPriceTypeAndDocDate(row.MTID, _priceListType.Code, _date.EditValue.Value);
                            if (string.IsNullOrWhiteSpace(row.UnitCode))
                            {
                                row.UnitCode = material.Unit;
                            }
                            QntUnitCacheRow mtUnit = TradeSettings.TradeCacheService.QntUnit.GetItem(row.UnitCode);
                            row.UnitBrief = mtUnit == null ? "" : mtUnit.Brief;
                            // The unit column's drop-down is narrowed to the units of the new
                            // item.
                            _unitCodeCol.DataView = new MTQntUnits(material.MTCode);
                            // The price is taken from the chosen price list for this item, unit,
                            // document date and currency.
                            row.Price = TradeSettings.CreateTradeClient().CommonServices
                                .GetPriceForGivenPriceListAndVATType(_priceListType.Code, "1", row.MTID, row.UnitCode,
                                    _date.EditValue.Value, _currCode.Code);
                            // The sum is quantity times price rounded to 2 places; for example,
                            // 2.5 × 4.10 gives 10.25.
                            row.Summa = (row.Quantity * row.Price).RoundAs(2);
                            row.VAT = material.VAT;
                            UpdateCustomSumms(row);
                            row.Country = material.Country;
                            row.Producer = material.Producer;
                            // Property values from the previous item no longer apply, so they are
                            // cleared and the property drop-downs are rebuilt from the new item.
                            row.Property1 = "";
                            row.Property2 = "";
                            row.Property1Caption = "";
                            row.Property2Caption = "";
                            _property1Col.DataView = new PropertyList(material.Property1);
                            _property2Col.DataView = new PropertyList(material.Property2);
                        }
                        else
                        {
                            // A whitespace-only code is thrown on purpose so that the catch block
                            // resets the row.
                            throw new Exception();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Unlike the plain clearing branch, a failure also zeroes quantity, price and
                    // sum and clears VAT.
                    row.MTName = "";
                    row.MTID = -1;
                    row.UnitCode = "";
                    row.UnitBrief = "";
                    row.Quantity = 0;
                    row.Summa = 0;
                    row.Price = 0;
                    row.VAT = false;
                    row.Country = "";
                    row.Producer = "";
                    row.Property1 = "";
                    row.Property2 = "";
                    // The error is shown only for a non-blank code, so a whitespace code resets
                    // the row silently.
                    if ((e.Value != null) && (!string.IsNullOrWhiteSpace(e.Value.ToString())))
                    {
                        Settings.ErrorHandler(ex);
                    }
                }
                finally
                {
                    // RowInfoChange is raised whether or not the item was found.
                    RowInfoChange?.Invoke(row);
                }
            }
            else
                if (e.Column == _unitCodeCol)
                {
                    // A unit change is processed only when the row already has an item; otherwise
                    // only the unit's short name is cleared.
                    if (e.Value != null && !string.IsNullOrWhiteSpace(e.Value.ToString()) &&
                        !string.IsNullOrWhiteSpace(row.MTCode))
                    {
                        // When the unit is not found, only UnitBrief is cleared and the price and
                        // sum stay as they were.
                        QntUnitCacheRow mtUnit = TradeSettings.TradeCacheService.QntUnit.GetItem(e.Value.ToString(), true);
                        if (mtUnit != null)
                        {
                            row.UnitCode = mtUnit.Code;
                            row.UnitBrief = mtUnit.Brief;
                            if (!String.IsNullOrWhiteSpace(_priceListType.Code))
                            {
                                // With a price list set, a nonzero list price for the new unit is
                                // used; a zero price falls back to converting the existing price
                                // from the old unit.
                                PricesDataProvider.DataRow priceRow =
                                    TradeSettings.CreateTradeClient().CommonServices.GetPrice(_priceListType.Code,
                                        row.MTID, row.UnitCode, _date.EditValue.Value, _currCode.Code);
                                if (priceRow.Price != 0)
                                {
                                    row.Price = priceRow.Price;
                                }
                                else
                                {
                                    row.Price = PriceHelper.GetPriceForUnit(oldValue, row.UnitCode, row.Price,
                                        row.MTCode);
                                }

                                // A nonzero result from this second lookup overrides both earlier
                                // results, so it takes precedence whenever it has a price.
                                decimal unitPrice = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(_priceListType.Code, "1",
                                    row.MTID, row.UnitCode, _date.EditValue.Value, _currCode.Code);
                                if (unitPrice != 0)
                                {
                                    row.Price = unitPrice;
                                }
                            }
                            else
                            {
                                // Without a price list, the existing price is only converted from
                                // the old unit to the new one.
                                row.Price = PriceHelper.GetPriceForUnit(oldValue, row.UnitCode, row.Price, row.MTCode);
                            }

                            row.Summa = (row.Quantity * row.Price).RoundAs(2);
                            UpdateCustomSumms(row);
                        }
                        else
                        {
                            row.UnitBrief = "";
                        }
                    }
                    else
                    {
                        row.UnitBrief = "";
                    }
                }
                else
                    if (e.Column == _quantityCol)
                    {
                        // The new quantity is read from the event value; Convert.ToDecimal turns
                        // null into 0, which makes the sum 0.
                        row.Summa = (Convert.ToDecimal(e.Value) * row.Price).RoundAs(2);
                        UpdateCustomSumms(row);
                    }
                    else
                        if (e.Column == _priceCol)
                        {
                            // The sum uses the new price from the event value times the row's
                            // quantity.
                            row.Summa = (Convert.ToDecimal(e.Value) * row.Quantity).RoundAs(2);
                            // With the cost parameter on, column mode recomputes this row's
                            // variance, while panel mode refreshes the panel for the current grid
                            // item.
                            if (Settings.ParametersService.ShowGoodsCostInReportsAndDocs())
                            {
                                if (_showLastPurchasePrices)
                                {
                                    SetVariancePercent(row);
                                }
                                else
                                {
                                    SetLastPurchaseAndVarianceInfoPanel((MTIncomeImportSpecificationRow)_mtIncomeImportGrid.Grid.CurrentItem);
                                }
                            }
                            UpdateCustomSumms(row);
                        }
                        else
                            if (e.Column == _summaCol)
                            {
                                // The price is worked back from the sum only when the quantity is
                                // nonzero; for example, a sum of 100 over 3 gives a price of
                                // 33.33, and the sum stays 100 even though 3 × 33.33 is 99.99.
                                if (row.Quantity != 0)
                                {
                                    row.Price = (Convert.ToDecimal(e.Value) / row.Quantity).RoundAs(2);
                                    UpdateCustomSumms(row);
                                }
                            }
                            else
                                if (e.Column == _customSummaCol)
                                {
                                    // A change to the customs sum or the customs percent
                                    // recalculates the duty.
                                    UpdateCustomDuty(row);
                                }
                                else
                                    if (e.Column == _customPercentCol)
                                    {
                                        UpdateCustomDuty(row);
                                    }
                                    else
                                        if (e.Column == _customDutyCol)
                                        {
                                            // A change to the duty or the VAT column recalculates
                                            // the VAT sum.
                                            UpdateVATSumma(row);
                                        }
                                        else
                                            if (e.Column == _vatCol)
                                            {
                                                UpdateVATSumma(row);
                                            }

            // The grid is refreshed and the totals recomputed after every column change, handled
            // or not.
            _mtIncomeImportGrid.Grid.RefreshData();
            CalcSummAndSummVAT();
        }

        private void MTIncomeImportTableView_FocusedRowHandleChanged(object sender, FocusedRowHandleChangedEventArgs e)
        {
            // The row is read from the view's focused handle, not from the event arguments, and
            // may be null.
            int focusedRowHandle = _mtIncomeImportTableView.FocusedRowHandle;
            MTIncomeImportSpecificationRow row = (MTIncomeImportSpecificationRow)_mtIncomeImportGrid.Grid.GetRow(focusedRowHandle);
            if (row != null)
            {
                // The unit drop-down follows the focused row's item so its list matches that row.
                ChangeColumnAdditonalView(row.MTCode);
            }
            // Listeners are told about the newly focused row, which may be null.
            RowInfoChange?.Invoke(row);
        }

        private void ChangeColumnAdditonalView(string ItemCode)
        {
            // A blank code becomes "" before the unit list is built.
            _unitCodeCol.DataView = new MTQntUnits(string.IsNullOrWhiteSpace(ItemCode)? "": ItemCode);
        }
        
         private void MTIncomeImportTableView_ShowingEditor(object sender, ShowingEditorEventArgs e)
        {
            // The check applies only to a visible property column.
            if ((_property1Col.Visible && (e.Column == _property1Col)) || (_property2Col.Visible && (e.Column == _property2Col)))
            {
                if (e.Row != null)
                {                    
                    // A null row is left editable; only rows that exist are checked against the
                    // item cache.
                    MTIncomeImportSpecificationRow row = (MTIncomeImportSpecificationRow)e.Row;                   
                    MaterialCacheRow material = TradeSettings.TradeCacheService.Material.GetItem(row.MTCode);
                    if (material != null)
                    {
                        if ((String.IsNullOrWhiteSpace(material.Property1) && (e.Column == _property1Col) ||
                             String.IsNullOrWhiteSpace(material.Property2) && (e.Column == _property2Col)))
                        {
                            // Editing is cancelled when the item defines no property for this
                            // column.
                            e.Cancel = true;
                            return;
                        }

                    }
                    else
                    {
                        // A row whose item is not in the cache cannot edit either property column.
                        e.Cancel = true;
                    }
                }
            }
        }
        private void SetVariancePercent(MTIncomeImportSpecificationRow row = null)
        {
            // Without an argument, every row in the list is recalculated; with a row, only that
            // row is.
            if(row == null)
            {
                foreach (MTIncomeImportSpecificationRow rowItem in _mtIncomeImportList)
                {
                    if (rowItem.LastPurchasePrice != 0)
                    {
                        // Variance is the percent difference from the last purchase price, rounded
                        // to 2 places; for example, a price of 110 against a last price of 100
                        // gives 10.00.
                        rowItem.VariancePercent = ((rowItem.Price - rowItem.LastPurchasePrice) / rowItem.LastPurchasePrice * 100).RoundAs(2);
                        // Results of 1000 or more are capped at 999.99, so a price of 20 against a
                        // last price of 1 (1900%) shows 999.99; results of −1000 or less become
                        // −99.99.
                        if ((rowItem.VariancePercent / 1000) >= 1)
                        {
                            rowItem.VariancePercent = 999.99M;
                        }
                        else if ((rowItem.VariancePercent / 1000) <= -1)
                        {
                            rowItem.VariancePercent = -99.99M;
                        }
                    }
                    else
                    {
                        // Rows with no last purchase price get a variance of 0 rather than a
                        // division by zero.
                        rowItem.VariancePercent = 0;
                    }
                }
            }
            else
            {
                if (row.LastPurchasePrice != 0)
                {
                    row.VariancePercent =
                        ((row.Price - row.LastPurchasePrice) / row.LastPurchasePrice * 100).RoundAs(2);
                    if ((row.VariancePercent / 1000) >= 1)
                    {
                        row.VariancePercent = 999.99M;
                        return;
                    }
                    else if ((row.VariancePercent / 1000) <= -1)
                    {
                        row.VariancePercent = -99.99M;
                        return;
                    }
                }
                else
                {
                    row.VariancePercent = 0;
                }
            }
        }
        private void Date_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // The last-purchase data is refreshed only when the date passes validation and has a
            // value.
            if (_date.DoValidate() && _date.EditValue != null)
            {
                if (Settings.ParametersService.ShowGoodsCostInReportsAndDocs() && _showLastPurchasePrices)
                {
                    // In column mode with the cost parameter on, last-purchase data is refreshed
                    // for all rows, since it depends on the document date.
                    SetLastPurchaseInfoToColumn();                     
                }
                else
                {
                    // The panel is refreshed whenever panel mode is active and a row is current,
                    // even when the cost parameter is off.
                    if (!_showLastPurchasePrices && _mtIncomeImportGrid.Grid.CurrentItem != null)
                    {
                        SetLastPurchaseAndVarianceInfoPanel((MTIncomeImportSpecificationRow)_mtIncomeImportGrid.Grid.CurrentItem);
                    }
                }
            }
            else
            {
                // An invalid or empty date returns focus to the date editor and shows a warning;
                // the grid is refreshed in both cases.
                ControlsHelper.SetFocus(_date);
                MessageBox.Show(QuataVik.SME.Common.Resources.ValidateEmptyDate, Settings.ProgramName, MessageBoxButton.OK,
                    MessageBoxImage.Warning);
            }
            _mtIncomeImportGrid.Grid.RefreshData();
        }
    }
}
