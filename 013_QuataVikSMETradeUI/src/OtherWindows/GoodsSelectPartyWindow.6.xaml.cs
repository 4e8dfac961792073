/*
 * Writes the item entered in this dialog back into the owning document, and checks whether that
 * item code is already in a bill or move list. Save branches on the document type. It either
 * appends a new specification row (NewMode) or updates the row being edited, and fills it from the
 * dialog's controls and the material and unit caches. For goods it also rebuilds the
 * selected-party list shared with the document's PO from _mtCodeSelectedPartiesList. In NewMode it
 * then adds the row to _mtDocGrid, and in every mode it refreshes the grid totals and commits the
 * edit. Each duplicate-check method returns false only when the user declines to keep a repeated
 * code.
 */
using System;
using System.Windows;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Documents;
using QuataVik.SME.Trade.UI.Documents.Goods;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Xpf.Core;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;

namespace QuataVik.SME.Trade.UI.OtherWindows
{
    /// <summary>
    /// Interaction logic for GoodsSelectPartyWindow.xaml
    /// </summary>
    public partial class GoodsSelectPartyWindow : ThemedWindow
    {
    
        /// <summary>
        /// Scans _mtBillList for another row with the code now in _itemCode and asks the user
        /// whether to keep the duplicate. Returns true when there is no duplicate or the user
        /// answers anything but No. Returns false, with focus back on the code editor, when the
        /// user answers No.
        /// </summary>
        private bool InnerCheckRepeatedInListBill()
        {   
            foreach (MTBillWindow.MTBillSpecificationRow mtBillSpecRow in _mtBillList)
            {
                // Rows with a different item code are never duplicates.
                if (_itemCode.Code != mtBillSpecRow.ItemCode) continue;
                
                // In NewMode this never skips, so any row with the same code counts as a
                // duplicate. In EditMode it skips the row being edited (same RowID) and also skips
                // every row when the code is unchanged from _oldItemCode. In any other mode every
                // row is skipped.
                if ((mtBillSpecRow.RowID == _rowId || _mode != DialogWindowMode.EditMode || _itemCode.Code == _oldItemCode) && _mode != DialogWindowMode.NewMode) continue;
                
                // Yes is the default button. Any answer other than No ends the scan and returns
                // true, so only the first duplicate found is ever asked about.
                if (MessageBox.Show(string.Format(
                        QuataVik.SME.Trade.Common.Resources.MTExistInMTList, 
                        _itemCode.Code), 
                        QuataVik.SME.Trade.Common.Resources.ProgramName, 
                        MessageBoxButton.YesNo, 
                        MessageBoxImage.Question, 
                        MessageBoxResult.Yes) != MessageBoxResult.No)
                    break;

                // Returning the user to the code field lets them change the repeated code before
                // saving again.
                _itemCode.InnerCodeEdit.Focus();
                return false;
            }
            return true;
        }
        /// <summary>
        /// Same rules as the bill check, applied to _mtMoveList and matched on MTCode instead of
        /// ItemCode.
        /// </summary>
        private bool InnerCheckRepeatedInMTMoveList()
        {
            foreach (MTMoveWindow.MTMoveSpecificationRow mtMoveSpecRow in _mtMoveList)
            {
                if (_itemCode.Code != mtMoveSpecRow.MTCode) continue;
                // Same mode rules: NewMode always treats a match as a duplicate, and EditMode
                // ignores the edited row and an unchanged code.
                if ((mtMoveSpecRow.RowID == _rowId || _mode != DialogWindowMode.EditMode || _itemCode.Code == _oldItemCode) && _mode != DialogWindowMode.NewMode) continue;
                if (MessageBox.Show(string.Format(
                        QuataVik.SME.Trade.Common.Resources.MTExistInMTList, 
                        _itemCode.Code), 
                        QuataVik.SME.Trade.Common.Resources.ProgramName, 
                        MessageBoxButton.YesNo, 
                        MessageBoxImage.Question, 
                        MessageBoxResult.Yes) != MessageBoxResult.No)
                    break;
                _itemCode.InnerCodeEdit.Focus();
                return false;
            }
            return true;
        }
        /// <summary>
        /// Same rules again, for the list of moves that need confirmation, matched on MTCode.
        /// </summary>
        private bool InnerCheckRepeatedInMTMoveWithConfirmationList()
        {
            foreach (MTMoveWithConfirmationWindow.MTMoveSpecificationRow mtMoveSpecRow in _mtMoveWithConfirmationList)
            {
                if (_itemCode.Code != mtMoveSpecRow.MTCode) continue;
                if ((mtMoveSpecRow.RowID == _rowId || _mode != DialogWindowMode.EditMode || _itemCode.Code == _oldItemCode) && _mode != DialogWindowMode.NewMode) continue;
                if (MessageBox.Show(string.Format(
                        QuataVik.SME.Trade.Common.Resources.MTExistInMTList, 
                        _itemCode.Code), 
                        QuataVik.SME.Trade.Common.Resources.ProgramName, 
                        MessageBoxButton.YesNo, 
                        MessageBoxImage.Question, 
                        MessageBoxResult.Yes) != MessageBoxResult.No)
                    break;
                _itemCode.InnerCodeEdit.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Copies the dialog's values into the specification row for the current document type and
        /// rebuilds that document's party list. In NewMode it also adds the row to the grid. The
        /// order matters: the row and party list are filled first, and the grid add and total
        /// refresh run last.
        /// </summary>
        private void Save()
        {
            PartyRow destPartyRow;
            // Stays 0 unless a branch sets it. In NewMode it becomes the index of the newly
            // appended row, which is then passed to the grid.
            int rowNumber = 0;
            switch (_docType)
            {
                case DocumentTypeSE.MTInvoiceConst:
                    MTInvoiceWindow.MTInvoiceSpecificationRow mtInvoiceSpecRow;
                    // The helper supplies the specification row through the out parameter and may
                    // set rowNumber through ref.
                    InnerSaveForInvoice(_mtInvoice, out mtInvoiceSpecRow, ref rowNumber);
                    // Party bookkeeping applies only to goods rows. For other item types the
                    // parties are dropped, and only in EditMode.
                    if (mtInvoiceSpecRow.ItemType == ItemTypesSE.Goods.Value)
                    {
                        // FindGridRowInList selects the entries belonging to the grid row being
                        // saved. Removing them first means re-saving the same row replaces its
                        // parties instead of adding duplicates.
                        _mtExpDocSelectedPartiesList.RemoveAll(FindGridRowInList);
                        // Parties are added only when the party column is shown and the checkbox
                        // is checked. IsChecked is nullable, and null counts as unchecked.
                        if (_showPartyColInBill && _party.IsChecked.HasValue && _party.IsChecked.Value)
                        {

                            foreach (PartyRow partyRow in _mtCodeSelectedPartiesList)
                            {
                                _mtExpDocSelectedPartiesList.Add(partyRow.Clone());
                            }
                        }
                        // The document's list is cleared and refilled with clones of every local
                        // entry. It therefore mirrors the parties of all grid rows, not only this
                        // one.
                        _mtInvoice.PO.MTExpDocSelectedPartiesList.Clear();
                        foreach (PartyRow srcPartyRow in _mtExpDocSelectedPartiesList)
                        {
                            _mtInvoice.PO.MTExpDocSelectedPartiesList.Add(srcPartyRow.Clone());
                        }
                    }
                    else if (_mode == DialogWindowMode.EditMode)
                    {
                        // For a non-goods row in EditMode, only the document's PO list loses this
                        // row's parties. The local list is left as it was.
                        _ = _mtInvoice.PO.MTExpDocSelectedPartiesList.RemoveAll(FindGridRowInList);
                    }
                    break;

                //-----------------------------------------------------------------------------------------------
                // MTInvoiceRetail
                //-----------------------------------------------------------------------------------------------
                case DocumentTypeSE.MTSaleRetailConst:
                    MTInvoiceRetailWindow.MTInvoiceRetailSpecificationRow mtInvoiceRetailSpecRow;
                    // The retail invoice follows the same steps as the invoice case above, using
                    // its own save helper and its own PO list.
                    InnerSaveForInvoiceRetail(_mtInvoiceRetail, out mtInvoiceRetailSpecRow, ref rowNumber);
                    if (mtInvoiceRetailSpecRow.ItemType == ItemTypesSE.Goods.Value)
                    {
                        _mtExpDocSelectedPartiesList.RemoveAll(FindGridRowInList);

                        if (_showPartyColInBill && _party.IsChecked.HasValue && _party.IsChecked.Value)
                        {

                            foreach (PartyRow partyRow in _mtCodeSelectedPartiesList)
                            {
                                _mtExpDocSelectedPartiesList.Add(partyRow.Clone());
                            }
                        }


                        _mtInvoiceRetail.PO.MTExpDocSelectedPartiesList.Clear();
                        foreach (PartyRow srcPartyRow in _mtExpDocSelectedPartiesList)
                        {
                            _mtInvoiceRetail.PO.MTExpDocSelectedPartiesList.Add(srcPartyRow.Clone());
                        }
                    }
                    else if (_mode == DialogWindowMode.EditMode)
                    {
                        _ = _mtInvoiceRetail.PO.MTExpDocSelectedPartiesList.RemoveAll(FindGridRowInList);
                    }
                    break;

                //-----------------------------------------------------------------------------------------------
                // MTBill
                //-----------------------------------------------------------------------------------------------
                case DocumentTypeSE.MTBillConst:
                    MTBillWindow.MTBillSpecificationRow mtBillSpecRow;
                    // The bill's save helper takes no document argument; otherwise the flow
                    // matches the invoice case.
                    InnerSaveForBill(out mtBillSpecRow, ref rowNumber);
                    if (mtBillSpecRow.ItemType == ItemTypesSE.Goods.Value)
                    {
                        _mtExpDocSelectedPartiesList.RemoveAll(FindGridRowInList);

                        if (_showPartyColInBill && _party.IsChecked.HasValue && _party.IsChecked.Value)
                        {

                            foreach (PartyRow partyRow in _mtCodeSelectedPartiesList)
                            {
                                _mtExpDocSelectedPartiesList.Add(partyRow.Clone());
                            }
                        }
                        _mtBill.PO.MTExpDocSelectedPartiesList.Clear();
                        foreach (PartyRow srcPartyRow in _mtExpDocSelectedPartiesList)
                        {
                            _mtBill.PO.MTExpDocSelectedPartiesList.Add(srcPartyRow.Clone());
                        }
                    }
                    else if (_mode == DialogWindowMode.EditMode)
                    {
                        _ = _mtBill.PO.MTExpDocSelectedPartiesList.RemoveAll(FindGridRowInList);
                    }
                    break;

                //-----------------------------------------------------------------------------------------------
                // MTExpense
                //-----------------------------------------------------------------------------------------------
                case DocumentTypeSE.MTExpenseConst:
                    MTExpenseWindow.MTExpenseSpecificationRow mtExpenseSpecRow;
                    // A new row is appended, and rowNumber becomes its index. For example, with 3
                    // rows already in the list, the new row lands at index 3.
                    if (_mode == DialogWindowMode.NewMode)
                    {
                        mtExpenseSpecRow = new MTExpenseWindow.MTExpenseSpecificationRow(_mtExpense);
                        _mtExpenseList.Add(mtExpenseSpecRow);
                        rowNumber = _mtExpenseList.Count - 1;
                    }
                    else
                    {
                        // In edit mode the original source row is changed in place, so the grid
                        // shows the new values without adding anything.
                        mtExpenseSpecRow = _mtExpenseSourceRow;
                    }
                    mtExpenseSpecRow.MTCode = _itemCode.Code;
                    var quantUnit = TradeSettings.TradeCacheService.QntUnit.GetItem(_unit.Code,false);
                    var tradeCacheRow = TradeSettings.TradeCacheService.Material.GetItem(_itemCode.Code,
                        false);
                    // When the material is found in the cache, its Id and its own MTCode replace
                    // the typed code. When it is not found, MTCode keeps the typed text and MTID
                    // keeps its previous value.
                    if (tradeCacheRow != null)
                    {
                        mtExpenseSpecRow.MTID = tradeCacheRow.Id;
                        mtExpenseSpecRow.MTCode = tradeCacheRow.MTCode;
                    }
                    mtExpenseSpecRow.MTName = _itemName.Text;
                    mtExpenseSpecRow.UnitCode = _unit.Code;
                    // UnitBrief becomes empty when the unit code is not in the cache.
                    mtExpenseSpecRow.UnitBrief = quantUnit?.Brief ?? "";
                    mtExpenseSpecRow.Quantity = _quantity.Value;
                    // IsPartySelected is true only when the checkbox is definitely checked;
                    // unchecked and null both give false.
                    mtExpenseSpecRow.IsPartySelected = _party.IsChecked.HasValue && _party.IsChecked.Value;
                    mtExpenseSpecRow.RowID = _rowId;

                    // This row's earlier parties are removed before the current selection is added
                    // again.
                    _mtExpDocSelectedPartiesList.RemoveAll(FindGridRowInList);
                    decimal sum = 0;
                    // Only the party checkbox is checked here. Unlike the invoice and bill cases,
                    // _showPartyColInBill is not consulted.
                    if (_party.IsChecked.HasValue && _party.IsChecked.Value)
                    {
                        foreach (PartyRow srcPartyRow in _mtCodeSelectedPartiesList)
                        {
                            destPartyRow = srcPartyRow.Clone();
                            // Only parties with a positive ExpQty get an ExpSumma and add to the
                            // total. The others are still added to the list as clones, without
                            // contributing to the sum.
                            if (srcPartyRow.ExpQty > 0)
                            {
                                // When the whole party is expensed (ExpQty equal to Qty), its
                                // stored Summa is reused. For example, with Qty 10 and Summa
                                // 125.37, ExpSumma is 125.37 exactly rather than a recomputed Cost
                                // times 10. When negative stock is not allowed, a partial quantity
                                // is priced with PriceHelper.CalculateSum(Cost, ExpQty).
                                destPartyRow.ExpSumma = srcPartyRow.ExpQty == srcPartyRow.Qty
                                    ? srcPartyRow.Summa
                                    : !_storageAllowNegExp
                                        ? PriceHelper.CalculateSum(srcPartyRow.Cost, srcPartyRow.ExpQty)
                                        : (srcPartyRow.Cost * srcPartyRow.ExpQty < srcPartyRow.Qty
                                            ? srcPartyRow.ExpQty
                                            : srcPartyRow.Qty).RoundAs(2);
                                // The row's Summa becomes the total of these party amounts.
                                sum += destPartyRow.ExpSumma;
                            }

                            _mtExpDocSelectedPartiesList.Add(destPartyRow);
                        }
                    }
                    // This total stands unless price and sum controls are present. In that case it
                    // is overwritten just below.
                    mtExpenseSpecRow.Summa = sum;
                    _mtExpense.PO.MTExpDocSelectedPartiesList.Clear();
                    foreach (PartyRow srcPartyRow in _mtExpDocSelectedPartiesList)
                    {
                        _mtExpense.PO.MTExpDocSelectedPartiesList.Add(srcPartyRow.Clone());
                    }

                    // With the price and sum controls present, the user-entered price and sum take
                    // precedence over the party total.
                    if (_existPriceSummControls)
                    {
                        mtExpenseSpecRow.SalePrice = _initPrice.Value;
                        mtExpenseSpecRow.Summa = _summa.Value;
                    }
                    break;

                //-----------------------------------------------------------------------------------------------
                // MTMove
                //-----------------------------------------------------------------------------------------------
                case DocumentTypeSE.MTMoveConst:
                    MTMoveWindow.MTMoveSpecificationRow mtMoveSpecRow = null;
                    // The row starts as null and is passed by ref. Its Summa is set below, so the
                    // helper has to assign it.
                    InnerSaveForMTMove(_mtMove, ref mtMoveSpecRow, ref rowNumber);
                    _mtExpDocSelectedPartiesList.RemoveAll(FindGridRowInList);
                    decimal mtMoveSum = 0;
                    if (_party.IsChecked.HasValue && _party.IsChecked.Value)
                    {
                        foreach (PartyRow srcPartyRow in _mtCodeSelectedPartiesList)
                        {
                            destPartyRow = srcPartyRow.Clone();
                            if (srcPartyRow.ExpQty > 0)
                            {
                                // Unlike the expense case, a partial quantity here is priced as
                                // Cost times ExpQty rounded with RoundAs(2). For example, Cost 2.5
                                // and ExpQty 4 give 10 before rounding.
                                destPartyRow.ExpSumma = srcPartyRow.ExpQty == srcPartyRow.Qty
                                    ? srcPartyRow.Summa
                                    : !_storageAllowNegExp
                                        ? (srcPartyRow.Cost * srcPartyRow.ExpQty).RoundAs(2)
                                        : (srcPartyRow.Cost * srcPartyRow.ExpQty < srcPartyRow.Qty
                                            ? srcPartyRow.ExpQty
                                            : srcPartyRow.Qty).RoundAs(2);
                                mtMoveSum += destPartyRow.ExpSumma;
                            }

                            _mtExpDocSelectedPartiesList.Add(destPartyRow);
                        }
                    }
                    // The party total becomes the row's Summa and is replaced by the control
                    // values when they exist.
                    mtMoveSpecRow.Summa = mtMoveSum;
                    _mtMove.PO.MTExpDocSelectedPartiesList.Clear();
                    foreach (PartyRow srcPartyRow in _mtExpDocSelectedPartiesList)
                    {
                        _mtMove.PO.MTExpDocSelectedPartiesList.Add(srcPartyRow.Clone());
                    }
                    // Set Price & Summa
                    if (_existPriceSummControls)
                    {
                        // Price and sum from the dialog override the party-based total.
                        mtMoveSpecRow.Price = _initPrice.Value;
                        mtMoveSpecRow.Summa = _summa.Value;
                    }
                    break;

                //-----------------------------------------------------------------------------------------------
                // MTMoveWithConfirmation
                //-----------------------------------------------------------------------------------------------
                case DocumentTypeSE.MTMoveWithConfirmationConst:
                    MTMoveWithConfirmationWindow.MTMoveSpecificationRow mtMoveWithConfirmationSpecRow = null;
                    // Same flow as the plain move, on the document that needs confirmation and its
                    // own row type.
                    InnerSaveForMTMoveWithConfirmation(_mtMoveWithConfirmation, ref mtMoveWithConfirmationSpecRow, ref rowNumber);

                    _mtExpDocSelectedPartiesList.RemoveAll(FindGridRowInList);
                    decimal mtMoveWithConfirmationSum = 0;
                    if (_party.IsChecked.HasValue && _party.IsChecked.Value)
                    {
                        foreach (PartyRow srcPartyRow in _mtCodeSelectedPartiesList)
                        {
                            destPartyRow = srcPartyRow.Clone();
                            if (srcPartyRow.ExpQty > 0)
                            {
                                // Same pricing as the plain move: full Summa when the whole party
                                // is taken, otherwise Cost times ExpQty rounded with RoundAs(2).
                                destPartyRow.ExpSumma = srcPartyRow.ExpQty == srcPartyRow.Qty
                                    ? srcPartyRow.Summa
                                    : !_storageAllowNegExp
                                        ? (srcPartyRow.Cost * srcPartyRow.ExpQty).RoundAs(2)
                                        : (srcPartyRow.Cost * srcPartyRow.ExpQty < srcPartyRow.Qty
                                            ? srcPartyRow.ExpQty
                                            : srcPartyRow.Qty).RoundAs(2);
                                mtMoveWithConfirmationSum += destPartyRow.ExpSumma;
                            }

                            _mtExpDocSelectedPartiesList.Add(destPartyRow);
                        }
                    }
                    // As for the plain move, the control values below replace this total when
                    // those controls exist.
                    mtMoveWithConfirmationSpecRow.Summa = mtMoveWithConfirmationSum;
                    _mtMoveWithConfirmation.PO.MTExpDocSelectedPartiesList.Clear();
                    foreach (PartyRow srcPartyRow in _mtExpDocSelectedPartiesList)
                    {
                        _mtMoveWithConfirmation.PO.MTExpDocSelectedPartiesList.Add(srcPartyRow.Clone());
                    }
                    // Set Price & Summa
                    if (_existPriceSummControls)
                    {
                        mtMoveWithConfirmationSpecRow.Price = _initPrice.Value;
                        mtMoveWithConfirmationSpecRow.Summa = _summa.Value;
                    }
                    break;

                //-----------------------------------------------------------------------------------------------
                // MTComplectation
                //-----------------------------------------------------------------------------------------------
                case DocumentTypeSE.MTComplectationConst:
                    MTComplectationWindow.MTComplectationSpecificationRow mtComplectationSpecRow;

                    // A new complectation row is built without a document argument, appended, and
                    // its index becomes rowNumber.
                    if (_mode == DialogWindowMode.NewMode)
                    {
                        mtComplectationSpecRow = new MTComplectationWindow.MTComplectationSpecificationRow();
                        _mtComplectationList.Add(mtComplectationSpecRow);
                        rowNumber = _mtComplectationList.Count - 1;
                    }
                    else
                    {
                        mtComplectationSpecRow = _mtComplectationSourceRow;
                    }

                    // Type, code and ID are set only when the material is in the cache. For an
                    // unknown code, ItemType keeps its earlier value, and that value decides the
                    // goods branch below.
                    var cacheRowBase = TradeSettings.TradeCacheService.Material.GetItem(_itemCode.Code, false);
                    if (cacheRowBase != null)
                    {
                        mtComplectationSpecRow.ItemType = cacheRowBase.Type;
                        mtComplectationSpecRow.ItemCode = _itemCode.Code;
                        mtComplectationSpecRow.ItemID = cacheRowBase.Id;
                    }

                    mtComplectationSpecRow.ItemName = _itemName.Text;
                    mtComplectationSpecRow.UnitCode = _unit.Code;
                    var complQuantUnit = TradeSettings.TradeCacheService.QntUnit.GetItem(_unit.Code, false);
                    mtComplectationSpecRow.UnitBrief = complQuantUnit?.Brief ?? "";
                    mtComplectationSpecRow.Quantity = _quantity.Value;
                    decimal mtComplectationSum;
                    // Goods rows take their Summa from the selected parties. Other item types take
                    // it straight from the sum control.
                    if (mtComplectationSpecRow.ItemType == ItemTypesSE.Goods.Value)
                    {
                        mtComplectationSpecRow.Summa = 0;
                        // The party flag follows the column setting. The party loop below checks
                        // only the checkbox, so parties can still be collected while the flag is
                        // false.
                        if (_showPartyColInBill)
                        {
                            mtComplectationSpecRow.IsPartySelected = _party.IsChecked.HasValue && _party.IsChecked.Value;
                        }
                        else
                        {
                            mtComplectationSpecRow.IsPartySelected = false;
                        }

                        _mtExpDocSelectedPartiesList.RemoveAll(FindGridRowInList);
                        // The total starts at zero and gains only the ExpSumma of parties with a
                        // positive ExpQty.
                        mtComplectationSum = 0;
                        if (_party.IsChecked.HasValue && _party.IsChecked.Value)
                        {
                            foreach (PartyRow srcPartyRow in _mtCodeSelectedPartiesList)
                            {
                                destPartyRow = srcPartyRow.Clone();
                                if (srcPartyRow.ExpQty > 0)
                                {
                                    // Same pricing as the expense case: stored Summa for a fully
                                    // taken party, otherwise PriceHelper.CalculateSum when
                                    // negative stock is not allowed.
                                    destPartyRow.ExpSumma = srcPartyRow.ExpQty == srcPartyRow.Qty
                                        ? srcPartyRow.Summa
                                        : !_storageAllowNegExp
                                            ? PriceHelper.CalculateSum(srcPartyRow.Cost, srcPartyRow.ExpQty)
                                            : (srcPartyRow.Cost * srcPartyRow.ExpQty < srcPartyRow.Qty
                                                ? srcPartyRow.ExpQty
                                                : srcPartyRow.Qty).RoundAs(2);
                                    mtComplectationSum += destPartyRow.ExpSumma;
                                }

                                _mtExpDocSelectedPartiesList.Add(destPartyRow);
                            }
                        }
                        mtComplectationSpecRow.Summa = mtComplectationSum;
                        _mtComplectation.PO.MTExpDocSelectedPartiesList.Clear();
                        foreach (PartyRow srcPartyRow in _mtExpDocSelectedPartiesList)
                        {
                            _mtComplectation.PO.MTExpDocSelectedPartiesList.Add(srcPartyRow.Clone());
                        }
                    }
                    else
                    {
                        // For non-goods rows the party flag is set to null rather than false, and
                        // no parties are rebuilt.
                        mtComplectationSpecRow.Summa = _summa.Value;
                        mtComplectationSpecRow.IsPartySelected = null;
                    }

                    // RowID is written last, after the ItemType-dependent fields, in both
                    // branches.
                    mtComplectationSpecRow.RowID = _rowId;
                    break;

                //-----------------------------------------------------------------------------------------------
                // MTReturnToSupplier
                //-----------------------------------------------------------------------------------------------
                case DocumentTypeSE.MTReturnToSupplierConst:
                    MTReturnToSupplierWindow.MTRetToSupSpecificationRow mtRetToSupSpecRow;

                    // A new return row is appended and rowNumber is set to its index; in edit mode
                    // the source row is updated in place.
                    if (_mode == DialogWindowMode.NewMode)
                    {
                        mtRetToSupSpecRow = new MTReturnToSupplierWindow.MTRetToSupSpecificationRow();
                        _mtReturnToSupplierList.Add(mtRetToSupSpecRow);
                        rowNumber = _mtReturnToSupplierList.Count - 1;
                    }
                    else
                    {
                        mtRetToSupSpecRow = _mtReturnToSupplierSourceRow;
                    }
                    mtRetToSupSpecRow.Storage = _storage.Code;
                    mtRetToSupSpecRow.MTCode = _itemCode.Code;
                    var retToSupCacheRow = TradeSettings.TradeCacheService.Material.GetItem(_itemCode.Code, false);
                    // MTID changes only when the material is found in the cache; MTCode always
                    // takes the typed code.
                    if (retToSupCacheRow != null)
                    {
                        mtRetToSupSpecRow.MTID = retToSupCacheRow.Id;
                    }

                    mtRetToSupSpecRow.MTName = _itemName.Text;
                    mtRetToSupSpecRow.UnitCode = _unit.Code;
                    var retToSupQuantUnit = TradeSettings.TradeCacheService.QntUnit.GetItem(_unit.Code, false);
                    mtRetToSupSpecRow.UnitBrief = retToSupQuantUnit?.Brief ?? "";
                    mtRetToSupSpecRow.Quantity = _quantity.Value;
                    mtRetToSupSpecRow.Price = _initPrice.Value;
                    // The discount comes from the percent control when it exists. Otherwise, when
                    // a discount-price control exists, it comes from the document-level percent.
                    // With neither control, Discount keeps its current value.
                    if (_existDiscountPercentControl)
                    {
                        mtRetToSupSpecRow.Discount = _discountPercent.Value;
                    }
                    else if (_existDiscountPriceControl)
                    {
                        mtRetToSupSpecRow.Discount = _docDiscountPercent;
                    }

                    // Without a discount-price control, DiscountPrice equals Price, meaning no
                    // discount on price.
                    if (_existDiscountPriceControl)
                    {
                        mtRetToSupSpecRow.DiscountPrice = _discountPrice.Value;
                    }
                    else
                    {
                        mtRetToSupSpecRow.DiscountPrice = mtRetToSupSpecRow.Price;
                    }

                    // Summa comes straight from the control, not from the party amounts computed
                    // below.
                    mtRetToSupSpecRow.Summa = _summa.Value;                    
                    mtRetToSupSpecRow.SalePrice = _salePrice.Value;
                    mtRetToSupSpecRow.SaleSumma = _saleSumma.Value;
                    // VAT is written only when VAT is enabled. Convert.ToBoolean turns a null
                    // IsChecked into false.
                    if (_vatEnabled)
                    {
                        mtRetToSupSpecRow.VAT = Convert.ToBoolean(_vat.IsChecked);
                    }
                    mtRetToSupSpecRow.IsPartySelected = _party.IsChecked.HasValue && _party.IsChecked.Value;
                    mtRetToSupSpecRow.RowID = _rowId;

                    // This row's parties are replaced with the current selection. ExpSumma is
                    // computed per party as in the expense case.
                    _mtExpDocSelectedPartiesList.RemoveAll(FindGridRowInList);
                    decimal mtRetToSupSum = 0;
                    if (_party.IsChecked.HasValue && _party.IsChecked.Value)
                    {
                        foreach (PartyRow srcPartyRow in _mtCodeSelectedPartiesList)
                        {
                            destPartyRow = srcPartyRow.Clone();
                            if (srcPartyRow.ExpQty > 0)
                            {
                                destPartyRow.ExpSumma = srcPartyRow.ExpQty == srcPartyRow.Qty
                                    ? srcPartyRow.Summa
                                    : !_storageAllowNegExp
                                        ? PriceHelper.CalculateSum(srcPartyRow.Cost, srcPartyRow.ExpQty)
                                        : (srcPartyRow.Cost * srcPartyRow.ExpQty < srcPartyRow.Qty
                                            ? srcPartyRow.ExpQty
                                            : srcPartyRow.Qty).RoundAs(2);
                                mtRetToSupSum += destPartyRow.ExpSumma;
                            }

                            _mtExpDocSelectedPartiesList.Add(destPartyRow);
                        }
                    }
                    // The return document's PO list is rebuilt from clones of the whole local
                    // list.
                    _mtReturnToSupplier.PO.MTExpDocSelectedPartiesList.Clear();
                    foreach (PartyRow srcPartyRow in _mtExpDocSelectedPartiesList)
                    {
                        _mtReturnToSupplier.PO.MTExpDocSelectedPartiesList.Add(srcPartyRow.Clone());
                    }
                    break;
            }

            // Only a new row is added to the grid. _maxRowId and AddedRows each go up by one per
            // added row, and the row's index is taken from rowNumber.
            if (_mode == DialogWindowMode.NewMode)
            {
                DocumentGridAddingRowEventArgs e = new DocumentGridAddingRowEventArgs(_mtDocGrid);
                ++_maxRowId;
                ++AddedRows;
                e.RowNumber = rowNumber;
                _mtDocGrid.InnerAddRow(e);
            }
            // Totals are refreshed and editing is committed in every mode, so changed quantities
            // and sums show in the grid footer.
            _mtDocGrid.Grid.UpdateTotalSummary();
            _mtDocGrid.View.CommitEditing();
        }
    }
}
