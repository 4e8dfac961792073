/*
 * Handles the selection of party rows for one item row in a goods document dialog, and the Next/OK
 * validation that comes before saving. Party_Changed switches between manual selection, where the
 * user types expense quantities into the parties grid, and automatic selection. Automatic
 * selection clears the grid, reloads party rows from the trade client through FillPartiesGrid and
 * spreads the entered quantity over them with CanDivideByParties. DistributeQtyByExpiredDate is a
 * second way to spread the quantity, earliest useable date first. All of these share
 * _mtCodeSelectedPartiesList and tag rows with _rowId. InnerValidate checks controls in a fixed
 * order, then checks for duplicate items, and finally checks that some quantity was assigned to
 * parties.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using static QuataVik.SME.Trade.Client.Routes.GoodsEngineServicesRoutes;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Documents;
using QuataVik.SME.Trade.UI.Documents.Goods;
using static QuataVik.SME.Trade.UI.Documents.MTComplectationWindow;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.OtherWindows
{
    public partial class GoodsSelectPartyWindow
    {
        #region Methods

        #region Party

        /// <summary>
        /// Does anything only when the party column is shown, and applies party handling only to
        /// goods. The item type defaults to goods, is taken from the item type control for
        /// invoices, and comes from the cached item for document types with discounts. Any other
        /// type just clears the label.
        /// </summary>
        private void Party_Changed()
        {
            if (_showPartyColInBill)
            {
                var itemTypeForSelect = ItemTypesSE.Goods.Value;

                if (_docType == DocumentTypeSE.MTInvoice.Value)
                    itemTypeForSelect = _itemType.Code;
                else if (_docTypeHasDiscount)
                {
                    var item = TradeSettings.TradeCacheService.Material.GetItem(_itemCode.Code, false);
                    if (item != null)
                        itemTypeForSelect = item.Type;
                }

                if (itemTypeForSelect == ItemTypesSE.Goods.Value)
                {
                    // An indeterminate (null) checkbox is handled like an unchecked one: automatic
                    // selection.
                    if (_party.IsChecked.HasValue)
                    {
                        if (_party.IsChecked.Value)
                        {
                            // Manual selection: the expense quantity column is editable only when
                            // rows may be added and the window is not in view mode. When editing
                            // is allowed, the grid's editor opens on that column.
                            _expQuantityCol.AllowEditing = !_allowAddRowAndNotViewMode ? DevExpress.Utils.DefaultBoolean.False : DevExpress.Utils.DefaultBoolean.Default;
                            _liParty.Label = CommonResources.PartySelected;
                            // NextButton_Click sets _editableMode to false while it clears the
                            // fields, so the grid work here is skipped during that reset.
                            if (_editableMode)
                            {
                                _partiesTableView.Grid.CurrentColumn = _expQuantityCol;
                                _partiesTableView.ShowEditor();
                            } 
                        }
                        else
                        {
                            _liParty.Label = CommonResources.AutoSelection;
                            _expQuantityCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                            if (_editableMode)
                            {
                                // Automatic selection rebuilds the grid from the server for the
                                // current item and storage, then spreads the current quantity. If
                                // the available stock can't cover it, the quantity is reset to
                                // zero.
                                CleanParties();
                                _mtCodeSelectedPartiesList = FillPartiesGrid();
                                var b = CanDivideByParties(_quantity.Value);
                                if (!b)
                                    SetQuantityToZero();
                            }
                        }
                    }
                    else
                    {
                        _liParty.Label = CommonResources.AutoSelection;
                        _expQuantityCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                        if (_editableMode)
                        {
                            CleanParties();
                            _mtCodeSelectedPartiesList = FillPartiesGrid();
                            var b = CanDivideByParties(_quantity.Value);
                            if (!b)
                                SetQuantityToZero();
                        }
                    }
                }
                else
                    _liParty.Label = "";

                // Keeps the layout item's read-only state in step with the party checkbox on every
                // call, whatever the item type.
                _liParty.IsReadOnly = _party.IsReadOnly;
            }
        }

        /// <summary>
        /// Sets an empty list rather than null, so the grid still has a source. Does nothing when
        /// the party column is hidden.
        /// </summary>
        private void CleanParties()
        {
            if (_showPartyColInBill)
                _partiesGrid.ItemsSource = new List<PartyRow>();
        }

        /// <summary>
        /// Loads party rows for the current item and returns them; the same list is also put into
        /// the grid. Returns an empty list, never null, including when the party column is hidden
        /// or the call fails.
        /// </summary>
        private List<PartyRow> FillPartiesGrid()
        {
            // partyRows may stay null when no server call is made, hence the ?? fallbacks below.
            var result = new PartyRowAndExpMethod();
            if (_showPartyColInBill)
                try
                {
                    // Uses the document storage by default. The row's own storage control is used
                    // instead for complectation of goods, invoices, bills showing a storage
                    // column, and returns to supplier.
                    var showPartiesForDocStorage = _docStorage;
                    if (_docType == DocumentTypeSE.MTComplectation.Value && _iItemTypeCode == ItemTypesSE.Goods.Value)
                        showPartiesForDocStorage = _storage.Code;
                    else if (_docType == DocumentTypeSE.MTInvoice.Value || (_docType == DocumentTypeSE.MTBill.Value && _showStorageColInBill))
                        showPartiesForDocStorage = _storage.Code;
                    else if (_docType == DocumentTypeSE.MTReturnToSupplier.Value)
                        showPartiesForDocStorage = _storage.Code;

                    // The server is asked only when a storage and an item code are both set and
                    // the code passes validation. Otherwise the grid is given an empty list.
                    if (!string.IsNullOrWhiteSpace(showPartiesForDocStorage) &&
                        !string.IsNullOrWhiteSpace(_itemCode.Code) &&
                        _itemCode.DoValidate())
                    {
                        result = TradeSettings.CreateTradeClient()
                            .GoodsEngineServices.GetParties(showPartiesForDocStorage, _itemCode.Code, _docDate);
                        foreach (var partyRow in result.partyRows)
                        {
                            // Each row is tagged with the current grid row id, the same tag that
                            // FindGridRowInList matches.
                            partyRow.GridRow = _rowId;
                            if (!_isBaseUnit)
                            {
                                // When the selected unit is not the base unit, server quantities
                                // are converted by dividing by the unit coefficient and rounding
                                // to 3 decimals. Example: 12 base units with coefficient 5 give
                                // 2.4. If no unit row is found, the quantity stays unchanged.
                                var qntUnitRow = TradeSettings.TradeCacheService.Material.GetQntUnit(partyRow.GoodID, _unit.Code, false);
                                if (qntUnitRow != null)
                                    partyRow.Qty = (partyRow.Qty / qntUnitRow.Coef).RoundAs(3);
                            }
                        }
                    }

                    _partiesGrid.ItemsSource = result.partyRows ?? new List<PartyRow>();
                }
                catch (Exception ex)
                {
                    // Errors are reported here and not rethrown. The method then returns whatever
                    // result holds, which is an empty list if the server call failed.
                    Settings.ErrorHandler(ex);
                }

            return result.partyRows ?? new List<PartyRow>();
        }

        /// <summary>
        /// Fills ExpQty on each row greedily, in list order. Returns false when there is no list,
        /// true when the storage allows negative expense, and otherwise whether the grid's
        /// available-quantity total covers the requested quantity.
        /// </summary>
        private bool CanDivideByParties(decimal quantity)
        {
            var quantityForDistribution = quantity;

            if (_mtCodeSelectedPartiesList == null)
                return false;

            foreach (var row in _mtCodeSelectedPartiesList)
            {
                if (_storageAllowNegExp)
                {
                    // With negative expense allowed, the final row takes all that is left, even
                    // beyond its stock. Example: rows with Qty 5 and 3 and a quantity of 10 give
                    // ExpQty 5, then 5 on the last row.
                    var isLast = row == _mtCodeSelectedPartiesList[^1];
                    if (quantityForDistribution >= row.Qty)
                    {
                        row.ExpQty = isLast ? quantityForDistribution : row.Qty;
                        quantityForDistribution -= row.Qty;
                    }
                    else
                    {
                        row.ExpQty = quantityForDistribution;
                        quantityForDistribution = 0;
                    }
                }
                else //NOT storageAllowNegExp
                {
                    // Without negative expense, rows with no positive stock are skipped. Once the
                    // quantity is used up, later positive rows get ExpQty 0 through the else
                    // branch.
                    if (row.Qty <= 0)
                        continue;
                    if (quantityForDistribution >= row.Qty)
                    {
                        row.ExpQty = row.Qty;
                        quantityForDistribution -= row.Qty;
                    }
                    else
                    {
                        row.ExpQty = quantityForDistribution;
                        quantityForDistribution = 0;
                    }
                }
            }
            if (_showPartyColInBill)
            {
                // The grid is rebound and refreshed before its summary is read below, so the total
                // reflects this list.
                _partiesGrid.ItemsSource = _mtCodeSelectedPartiesList;
                _partiesGrid.Grid.RefreshData();
            }

            if (_storageAllowNegExp)
                return true;

            // Example: an available total of 8 against a quantity of 10 returns false, and
            // Party_Changed then zeroes the quantity.
            if (Convert.ToDecimal(_availableQuantityCol.TotalSummaries[0].Value) < quantity)
                return false;

            return true;
        }

        /// <summary>
        /// Spreads the quantity over party rows, rows with a useable date first, then rows without
        /// one. Every ExpQty is reset to 0 first, and each row is tagged with _rowId.
        /// </summary>
        private void DistributeQtyByExpiredDate(decimal quantity)
        {
            var quantityForDistribution = quantity;
            var listWithDate = new List<PartyRow>();
            var listWithNullDate = new List<PartyRow>();
            var listWithExpirationDateControl = new List<PartyRow>();

            // Negative expense permission is asked of the server for the document storage, before
            // the null-list check below.
            var negativeExpenseAllowed = TradeSettings.CreateTradeClient().CommonServices.IsNegativExpAllow(_docStorage);
            var sortWithNullFirst = "";
            if (_mtCodeSelectedPartiesList == null) return;

            var isBaseUnit = TradeSettings.TradeCacheService.Material.GetItem(_itemCode.Code, false).Unit == _unit.Code;

            foreach (var row in _mtCodeSelectedPartiesList)
            {
                row.ExpQty = 0M;
                row.GridRow = _rowId;
                if (row.UseableDate == null)
                    listWithNullDate.Add(row);
                else
                    listWithExpirationDateControl.Add(row);
            }

            // Dated rows are ordered by useable date, then income date, order number and row, so
            // the earliest-expiring parties are used first.
            listWithDate.AddRange(listWithExpirationDateControl.OrderBy(ListRow => ListRow.UseableDate).ThenBy(ListRow => ListRow.IncomeDate).ThenBy(ListRow => ListRow.OrderNum).ThenBy(ListRow => ListRow.Row));
            if (listWithDate != null)
            {
                foreach (var row in listWithDate)
                {
                    // Both branches skip rows with no positive stock and fill the others up to
                    // their Qty until the quantity runs out.
                    if (!negativeExpenseAllowed)
                    {
                        if (row.Qty <= 0)
                            continue;
                        if (quantityForDistribution >= row.Qty)
                        {
                            row.ExpQty = row.Qty;
                            quantityForDistribution -= row.Qty;
                        }
                        else
                        {
                            row.ExpQty = quantityForDistribution;
                            quantityForDistribution = 0;
                        }
                    }
                    else
                    {
                        if (row.Qty <= 0)
                            continue;
                        if (quantityForDistribution >= row.Qty)
                        {
                            row.ExpQty = row.Qty;
                            quantityForDistribution -= row.Qty;
                        }
                        else
                        {
                            row.ExpQty = quantityForDistribution;
                            quantityForDistribution = 0;
                        }
                    }
                }
                // With negative expense allowed, any rest is added to the last element of the list
                // as it stood on entry, which may be a dated or an undated row.
                if ((quantityForDistribution > 0) && negativeExpenseAllowed)
                {
                    _mtCodeSelectedPartiesList[^1].ExpQty += quantityForDistribution;
                }
            }
            // Rows without a useable date are filled only when something remains after the dated
            // rows.
            if (((quantityForDistribution > 0) && listWithNullDate != null))
            {
                foreach (var row in listWithNullDate)
                {
                    if (!negativeExpenseAllowed)
                    {
                        if (row.Qty <= 0)
                            continue;
                        if (quantityForDistribution >= row.Qty)
                        {
                            row.ExpQty = row.Qty;
                            quantityForDistribution -= row.Qty;
                        }
                        else
                        {
                            row.ExpQty = quantityForDistribution;
                            quantityForDistribution = 0;
                        }
                    }
                    else
                    {
                        if (row.Qty <= 0)
                            continue;
                        if (quantityForDistribution >= row.Qty)
                        {
                            row.ExpQty = row.Qty;
                            quantityForDistribution -= row.Qty;
                        }
                        else
                        {
                            row.ExpQty = quantityForDistribution;
                            quantityForDistribution = 0;
                        }
                    }
                }
            }
            List<PartyRow> list = null; ;
            // The shared list is replaced by dated rows followed by undated rows. The grid gets a
            // separate copy sorted by income date, order number and row: ascending, or descending
            // income date when sortWithNullFirst is "2".
            _mtCodeSelectedPartiesList = [.. listWithDate, .. listWithNullDate];
            if (_mtCodeSelectedPartiesList.Count > 1)
            {
                if (sortWithNullFirst == "2")
                {

                    list = _mtCodeSelectedPartiesList.OrderByDescending(ListRow => ListRow.IncomeDate).ThenBy(ListRow => ListRow.OrderNum).ThenBy(ListRow => ListRow.Row).ToList();
                }
                else
                {
                    list = _mtCodeSelectedPartiesList.OrderBy(ListRow => ListRow.IncomeDate).ThenBy(ListRow => ListRow.OrderNum).ThenBy(ListRow => ListRow.Row).ToList();
                }

            }
            else
            {
                list = _mtCodeSelectedPartiesList;
            }

            if (_showPartyColInBill)
            {
                _partiesGrid.ItemsSource = list;
                _partiesGrid.Grid.RefreshData();
            }
        }

        /// <summary>
        /// Predicate that matches party rows tagged with the current grid row id.
        /// </summary>
        private bool FindGridRowInList(PartyRow row) { return row.GridRow == _rowId; }

        /// <summary>
        /// Predicate that matches a party row by both its base and its row id, against _partyBase
        /// and _partyRowId.
        /// </summary>
        private bool FindRowInList(PartyRow row) { return (row.Base == _partyBase) && (row.Row == _partyRowId); }
        #endregion

        #region OkButton, CancelButton, Validate

        /// <summary>
        /// Saves the row and keeps the dialog open for the next one. _rowId moves to _maxRowId
        /// before the fields are cleared, and every field except storage is reset. _editableMode is
        /// false during the reset, so the party handling above does not run, and focus returns to
        /// the item code.
        /// </summary>
        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            if (Validate())
            {
                Save();
                _editableMode = false;
                _rowId = _maxRowId;
                CleanAllFieldExceptStorage();
                _itemCode.InnerCodeEdit.Focus();
                _editableMode = true;
            }
        }

        /// <summary>
        /// Saves only after validation passes; setting DialogResult to true reports success to
        /// whoever opened the dialog.
        /// </summary>
        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            if (Validate())
            {
                Save();
                DialogResult = true;
                Close();
            }
        }

        /// <summary>
        /// Any exception from InnerValidate, including the ASException for a zero party quantity,
        /// is reported through Settings.ErrorHandler and counts as failure. The Next and OK
        /// handlers then skip Save.
        /// </summary>
        private bool Validate()
        {
            try
            {
                if (!InnerValidate())
                    return false;
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks controls in a fixed order and focuses the first one that fails. For invoices,
        /// item type comes first, then storage for goods only. Next come code, name, unit,
        /// quantity, then the price, discount, sum and environmental-fee controls when they exist.
        /// </summary>
        private bool InnerValidate()
        {
            if (_docType == DocumentTypeSE.MTInvoice.Value)
            {
                if (!_itemType.DoValidate())
                {
                    _itemType.InnerCodeEdit.Focus();
                    return false;
                }

                if ((_itemType.Code == ItemTypesSE.Goods.Value) &&
                    (!_storage.DoValidate()))
                {
                    _storage.InnerCodeEdit.Focus();
                    return false;
                }
            }
            if (!_itemCode.DoValidate())
            {
                _itemCode.InnerCodeEdit.Focus();
                return false;
            }

            if (!_itemName.DoValidate())
            {
                _itemName.Focus();
                return false;
            }

            if (!_unit.DoValidate())
            {
                _unit.InnerCodeEdit.Focus();
                return false;
            }

            if (!_quantity.DoValidate())
            {
                _quantity.Focus();
                return false;
            }

            if (_existPriceSummControls)
            {
                if (!_initPrice.DoValidate())
                {
                    _initPrice.Focus();
                    return false;
                }
                if (_existDiscountPriceControl)
                {
                    if (!_discountPrice.DoValidate())
                    {
                        _discountPrice.Focus();
                        return false;
                    }
                }
                if (!_summa.DoValidate())
                {
                    _summa.Focus();
                    return false;
                }

                if (_useEnvFees)
                {
                    if (!_envFeePercent.DoValidate())
                    {
                        _envFeePercent.Focus();
                        return false;
                    }

                    if (!_envFeeSumma.DoValidate())
                    {
                        _envFeeSumma.Focus();
                        return false;
                    }
                }

                // VAT and, further down, the party control are validated, but their results do not
                // stop the save.
                if (_vatEnabled)
                    _vat.DoValidate();

                // Pending grid edits are committed so typed expense quantities reach the rows
                // before the expense total is read at the end of this method.
                if (_docType == DocumentTypeSE.MTInvoice.Value && _itemType.Code == ItemTypesSE.Goods.Value)
                {
                    _partiesTableView.CommitEditing();
                }
                else if (_docTypeHasDiscount && _showPartyColInBill)
                {
                    var item = TradeSettings.TradeCacheService.Material.GetItem(_itemCode.Code, false);
                    if (item != null && item.Type == ItemTypesSE.Goods.Value)
                    {
                        _partiesTableView.CommitEditing();
                    }
                }
            }
            else
            {
                _partiesTableView.CommitEditing();
            }

            if (_showPartyColInBill)
                _party.DoValidate();

            // A repeated item code counts in new mode, or in edit mode when it is found on another
            // row and the code has changed. Invoice, retail, bill and expense lists ask Yes/No:
            // any answer but No allows the duplicate and stops the scan. Complectation never
            // allows a duplicate.
            switch (_docType)
            {
                case var docType when docType == DocumentTypeSE.MTInvoice.Value:
                    if (!InnerCheckRepeatedInListInvoice())
                        return false;
                    break;
                case var docType when docType == DocumentTypeSE.MTSaleRetail.Value:
                    if (!InnerCheckRepeatedInListInvoiceRetail())
                        return false;
                    break;
                case var docType when docType == DocumentTypeSE.MTBill.Value:
                    if (!InnerCheckRepeatedInListBill())
                        return false;
                    break;
                case var docType when docType == DocumentTypeSE.MTExpense.Value:
                    foreach (Documents.MTExpenseWindow.MTExpenseSpecificationRow row in _mtExpenseList)
                    {
                        if (_itemCode.Code == row.MTCode)
                        {
                            if (((row.RowID != _rowId) &&
                                 (_mode == DialogWindowMode.EditMode) &&
                                 (_itemCode.Code != _oldItemCode)) ||
                                (_mode == DialogWindowMode.NewMode))
                            {
                                // This break leaves only the foreach; the break after the loop
                                // then leaves the switch.
                                if (MessageBox.Show(string.Format(Common.Resources.MTExistInMTList, _itemCode.Code), Common.Resources.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) !=
                                    MessageBoxResult.No)
                                    break;
                                _itemCode.InnerCodeEdit.Focus();
                                return false;
                            }
                        }
                    }
                    break;
                case var docType when docType == DocumentTypeSE.MTMove.Value:
                    if (!InnerCheckRepeatedInMTMoveList())
                        return false;
                    break;
                case var docType when docType == DocumentTypeSE.MTMoveWithConfirmation.Value:
                    if (!InnerCheckRepeatedInMTMoveWithConfirmationList())
                        return false;
                    break;
                case var docType when docType == DocumentTypeSE.MTComplectation.Value:
                    foreach (MTComplectationSpecificationRow row in _mtComplectationList)
                    {
                        if (_itemCode.Code == row.ItemCode)
                        {
                            if (((row.RowID != _rowId) &&
                                 (_mode == DialogWindowMode.EditMode) &&
                                 (_itemCode.Code != _oldItemCode)) ||
                                (_mode == DialogWindowMode.NewMode))
                            {
                                MessageBox.Show(string.Format(Common.Resources.WrongComplectPart, _itemCode.Code, _complectCode),
                                    Common.Resources.ProgramName, button: MessageBoxButton.OK, icon: MessageBoxImage.Warning);
                                _itemCode.InnerCodeEdit.Focus();
                                return false;
                            }
                        }
                    }
                    break;
            }

            // Works out the item type for the final check. Complectation uses the item type
            // control. Document types without discount, and invoices of goods, count as goods.
            // Otherwise the cached item's type is used, and it stays empty when the item is not
            // found, so that check is skipped.
            var itemTypeForEditStorage = "";

            if (_docType == DocumentTypeSE.MTComplectation.Value)
                itemTypeForEditStorage = _itemType.Code;
            else if (!_docTypeHasDiscount ||
                    (_docType == DocumentTypeSE.MTInvoice.Value && _itemType.Code == ItemTypesSE.Goods.Value))
                itemTypeForEditStorage = ItemTypesSE.Goods.Value;
            else
            {
                var item = TradeSettings.TradeCacheService.Material.GetItem(_itemCode.Code, false);
                if (item != null)
                    itemTypeForEditStorage = item.Type;
            }

            if (itemTypeForEditStorage == ItemTypesSE.Goods.Value)
            {
                // For goods shown with a party column on a storage without negative expense, an
                // expense total of zero is an error. It is thrown rather than returned, and
                // Validate catches and reports it.
                if (_showPartyColInBill &&
                    !_storageAllowNegExp &&
                    Convert.ToDecimal(_expQuantityCol.TotalSummaries[0].Value) == 0)
                    throw new ASException(string.Format(CommonResources.FieldValueGraterZero, CommonResources.Quantity));
            }
            else
            {
                return true;
            }

            return true;
        }

        /// <summary>
        /// Scans the invoice specification rows for the current item code using the shared
        /// duplicate rule. Example: in new mode, a code already in the list raises the question,
        /// and answering No refocuses the code and returns false.
        /// </summary>
        private bool InnerCheckRepeatedInListInvoice()
        {
            foreach (Documents.Goods.MTInvoiceWindow.MTInvoiceSpecificationRow row in _mtInvoicesList)
            {
                if (_itemCode.Code == row.ItemCode)
                {
                    if (((row.RowID != _rowId) &&
                         (_mode == DialogWindowMode.EditMode) &&
                         (_itemCode.Code != _oldItemCode)) ||
                        (_mode == DialogWindowMode.NewMode))
                    {
                        if (MessageBox.Show(string.Format(Common.Resources.MTExistInMTList, _itemCode.Code), Common.Resources.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) !=
                            MessageBoxResult.No)
                            break;
                        _itemCode.InnerCodeEdit.Focus();
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Same duplicate check as for invoices, run over the retail invoice specification rows.
        /// </summary>
        private bool InnerCheckRepeatedInListInvoiceRetail()
        {
            foreach (Documents.Goods.MTInvoiceRetailWindow.MTInvoiceRetailSpecificationRow row in _mtInvoiceRetailList)
            {
                if (_itemCode.Code == row.ItemCode)
                {
                    if (((row.RowID != _rowId) &&
                         (_mode == DialogWindowMode.EditMode) &&
                         (_itemCode.Code != _oldItemCode)) ||
                        (_mode == DialogWindowMode.NewMode))
                    {
                        if (MessageBox.Show(string.Format(Common.Resources.MTExistInMTList, _itemCode.Code), Common.Resources.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) !=
                            MessageBoxResult.No)
                            break;
                        _itemCode.InnerCodeEdit.Focus();
                        return false;
                    }
                }
            }

            return true;
        }
        #endregion

        #endregion
    }
}
