/*
 * Handles the moving window's reactions to changes of the expense and income storages, adds
 * materials to the movement list from scanned or typed barcodes, and fills each row's unit,
 * quantity, price and sum. A scan comes in through OnScanner or Enter in the barcode box and goes
 * to ScannerAdd, then AddMTToList. That method either appends a row or merges into an existing
 * one, depending on the scanner-mode parameter, and both paths end in FillMTInvGridRow and
 * GetRowPrice. The storage handlers keep the two retail flags current, and GetRowPrice and the
 * column settings read them. Rows share _mtMoveList, _maxRowID and the selected-parties list.
 */
using System;
using System.Collections.Concurrent;
using System.Windows;
using System.Windows.Input;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Client.Data.DropDowns;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;

namespace QuataVik.SME.Trade.UI.Documents
{
    public partial class MTMoveWindow : TradeDocumentWindow<MTMove>
    {
        #region Формирование вида грида

        /// <summary>
        /// Runs in two stages. If the editor is editable, it first rejects a cached storage that
        /// the server reports as unavailable and restores the previous code. Then, if the code
        /// really changed, it re-prices or re-distributes the rows for the new storage.
        /// </summary>
        private void StorageExpense_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (!_storageExpense.IsReadOnly)
            {
                if (!string.IsNullOrWhiteSpace(Convert.ToString(e.NewValue.ToString())))
                {
                    // Only codes found in the storage cache go to the server availability check;
                    // an unknown code skips it and is left to DoValidate below.
                    if (TradeSettings.TradeCacheService.Storage.GetItem(Convert.ToString(e.NewValue.ToString()), false) != null)
                    {
                        if (!TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(Convert.ToString(e.NewValue.ToString()), -1, false))
                        {
                            // Restoring the old code and returning keeps the rest of the handler
                            // from acting on a storage the user may not use.
                            e.Handled = true;
                            _storageExpense.Code = Convert.ToString(e.OldValue);
                            MessageBox.Show(string.Format(Common.Resources.StorageNotAvailForUser, Settings.LoginService.UserName, Convert.ToString(e.NewValue)), Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
                            return;
                        }
                    }
                }
            }
            // Trailing spaces are trimmed before comparing, so a change from "01 " to "01" counts
            // as no change and does nothing.
            if (Convert.ToString(e.NewValue).TrimEnd() != Convert.ToString(e.OldValue).TrimEnd())
            {
                if (_storageExpense.DoValidate())
                {
                    // Moving from a storage to itself is refused: the expense code is cleared and
                    // the rest of the handler is skipped.
                    if (_storageExpense.Code == _storageIncome.Code.TrimEnd())
                    {
                        MessageBox.Show(Common.Resources.MTMoveErrSameStorages, Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
                        _storageExpense.Code = "";
                        return;
                    }
                    // A storage missing from the cache counts as non-retail. GetRowPrice and the
                    // column editability depend on this flag.
                    _storageExpenseIsRetail = TradeSettings.TradeCacheService.Storage.GetItem(_storageExpense.Code, false)?.Retail ?? false;
                    if (_mtMoveList.Count > 0)
                    {
                        // In manual mode the user is told once if any row had parties chosen,
                        // because the loop below discards those choices. The break stops the
                        // message from repeating.
                        if (!_distributeByFEFO)
                        {
                            foreach (var row in _mtMoveList)
                            {
                                if (row.IsPartySelected)
                                {
                                    MessageBox.Show(string.Format(Common.Resources.PartiesValuesChanged, QuataVik.SME.Common.Resources.Storage), Caption, MessageBoxButton.OK, MessageBoxImage.Information);
                                    break;
                                }
                            }
                        }
                        // In distribute mode the whole party list is rebuilt against the new
                        // storage. DistributeQtyByExpiredDate returns each row's sum through ref
                        // Summa, and Summa is reset per row so sums never carry over between rows.
                        if (_distributeByFEFO)
                        {
                            PO.MTExpDocSelectedPartiesList.Clear();
                            decimal Summa = 0;
                            for (int i = 0; i <= _mtMoveList.Count - 1; i++)
                            {
                                Summa = 0;
                                DistributeQtyByExpiredDate(_mtMoveList[i].RowID, _storageExpense.Code, _mtMoveList[i].MTCode, _mtMoveList[i].UnitCode, _mtMoveList[i].Quantity, ref Summa);
                                _mtMoveList[i].Summa = Summa;
                                _mtMoveList[i].IsPartySelected = true;
                            }
                        }
                        else
                        {
                            // Outside distribute mode every row loses its party selection and sum,
                            // and the party list is emptied, so nothing tied to the old storage
                            // remains.
                            for (int i = 0; i <= _mtMoveList.Count - 1; i++)
                            {
                                _mtMoveList[i].IsPartySelected = false;
                                _mtMoveList[i].Summa = 0;
                            }
                            PO.MTExpDocSelectedPartiesList.Clear();
                        }
                        // The price type is cleared for a retail expense storage only when rows
                        // exist; the read-only lock below applies either way.
                        if (_storageExpenseIsRetail)
                        {
                            _pricesTypes.Code = "";
                        }
                    }
                    // The price type can be edited only for a non-retail expense storage. The
                    // price and sum columns are then set again for the new flags.
                    _pricesTypes.IsReadOnly = _storageExpenseIsRetail;
                    SetPriceSumColumnsReadOnlyProperty();
                }
                // This block sits outside the DoValidate check and uses the current retail flag;
                // with a retail expense storage every row's price and sum become zero.
                if (_storageExpenseIsRetail && _mtMoveList.Count != 0)
                {
                    foreach (var row in _mtMoveList)
                    {
                        row.Price = 0;
                        row.Summa = 0;
                    }
                }
                // Passes the grid's focused item to subscribers; with an empty grid that item is
                // null.
                RowInfoChange?.Invoke((MTMoveSpecificationRow)_mtMoveTableView.Grid.CurrentItem);
            }
        }

        /// <summary>
        /// Mirrors the expense handler with the same trimmed-change test and same-storage refusal,
        /// but it only refreshes the income retail flag and column editability and leaves the rows
        /// as they are.
        /// </summary>
        private void StorageIncome_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (Convert.ToString(e.NewValue).TrimEnd() != Convert.ToString(e.OldValue).TrimEnd())
            {
                if (_storageIncome.DoValidate())
                {
                    if (_storageIncome.Code == _storageExpense.Code.TrimEnd())
                    {
                        MessageBox.Show(Common.Resources.MTMoveErrSameStorages, Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
                        _storageIncome.Code = "";
                        return;
                    }
                    // GetRowPrice uses this flag to decide whether a non-retail to retail move
                    // takes its price from the price list.
                    _storageIncomeIsRetail = TradeSettings.TradeCacheService.Storage.GetItem(_storageIncome.Code, false)?.Retail ?? false;
                    SetPriceSumColumnsReadOnlyProperty();
                }
            }
        }

        /// <summary>
        /// The scanned text is written into the barcode editor so ScannerAdd reads it exactly as if
        /// it had been typed; a read-only editor ignores the scan.
        /// </summary>
        public override void OnScanner(string ScannerData)
        {
            if (!_barCode.IsReadOnly)
            {
                _barCode.Text = ScannerData;
                ScannerAdd();
            }
        }
        protected override void OnF2()
        {
            if (!_barCode.IsReadOnly)
            {
                ControlsHelper.SetFocus(_barCode, true);
            }
        }
        /// <summary>
        /// Only a plain Enter with non-blank text adds a material; any exception goes to the shared
        /// error handler instead of escaping the key event.
        /// </summary>
        private void BarCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Return && Keyboard.Modifiers == ModifierKeys.None)
                {
                    if (!_barCode.IsReadOnly && !string.IsNullOrWhiteSpace(_barCode.Text))
                    {
                        ScannerAdd();
                    }
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }
        /// <summary>
        /// Needs a valid expense storage before anything is added, because distribution and retail
        /// pricing read it. Each failure moves focus to the field at fault and throws ASException,
        /// which the catch at the end reports.
        /// </summary>
        private void ScannerAdd()
        {
            _barCode.DoValidate();
            try
            {
                if (string.IsNullOrWhiteSpace(_storageExpense.Code))
                {
                    ControlsHelper.SetFocus(_storageExpense, true);
                    throw new ASException(string.Format(QuataVik.SME.Common.Resources.FieldIsEmpty, QuataVik.SME.Common.Resources.Storage));
                }
                if (!_storageExpense.DoValidate())
                {
                    ControlsHelper.SetFocus(_storageExpense, true);
                    throw new ASException(string.Format(Common.Resources.StorageNotExist, _storageExpense.Code));
                }
                string unitCode = "";
                string unitBrief = "";
                string barCode = _barCode.Text.Trim();
                // The lookup may rewrite barCode through ref and also returns the quantity and
                // unit found for the code; a null result means no material matches.
                var items = DocumentHelpers.TryGetItemByBarCode(ref barCode, out decimal quantity, out unitCode, out unitBrief);
                if (items == null)
                {
                    ControlsHelper.SetFocus(_barCode, true);
                    throw new ASException(string.Format(QuataVik.SME.Common.Resources.ErrBarCodeNotExist, _barCode.Text.Trim()));
                }
                // Starts as null; in merge-with-current-row mode it is replaced by the focused
                // grid row.
                MTMoveSpecificationRow mtMoveGridRow = null;
                AddMTToList(items, ref mtMoveGridRow, unitCode, unitBrief, quantity);
                _barCode.Text = "";
                // The last item of the list is reported as the current row info.
                RowInfoChange?.Invoke(_mtMoveList[_mtMoveList.Count - 1]);
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// Добавление видов материалов в список перемещения в соответствии с режимом работы со сканированными видами материалов.
        /// </summary>
        /// <param name="goodsRow">Строка со свойствами вида материала.</param>
        private void AddMTToList(MaterialCacheRow goodsRow, ref MTMoveSpecificationRow gridRow, string unitCode = "", string unitBrief = "", decimal quantity = 1)
        {
            // AddNewRow mode always appends. Any other mode goes through the merge path, which is
            // restricted to the focused row only in MergeWithCurrentRow mode. An empty unit code
            // or brief falls back to the material's own unit from the cache.
            if (ParametersExtensions.ScannerMode(Settings.ParametersService) == (string)ScanerModesSE.AddNewRow)
            {
                AddMTToListNewRow(goodsRow, gridRow, string.IsNullOrWhiteSpace(unitCode) ? goodsRow.Unit : unitCode, string.IsNullOrWhiteSpace(unitBrief) ? goodsRow.UnitRow.Brief : unitBrief, quantity);
            }
            else
            {
                AddNewRowOrMergeInner(goodsRow, ref gridRow, ParametersExtensions.ScannerMode(Settings.ParametersService) == (string)ScanerModesSE.MergeWithCurrentRow, string.IsNullOrWhiteSpace(unitCode) ? goodsRow.Unit : unitCode,
                    string.IsNullOrWhiteSpace(unitBrief) ? goodsRow.UnitRow.Brief : unitBrief, quantity);
            }
        }

        /// <summary>
        /// Добавление вида материала в табличную часть нового перемещения или изменение его количества в существующем документе
        /// </summary>
        /// <param name="goodRow">Cтрока со свойствами вида материала.</param>
        /// <param name="row">Строка с записью по материальному перемещению в таблице MTMovesList</param>
        /// <param name="forFocusedRow">Признак того, что вид материала нужно добавить в сфокусированную строку</param>
        private void AddNewRowOrMergeInner(MaterialCacheRow goodRow, ref MTMoveSpecificationRow row, bool forFocusedRow, string unitCode, string unitBrief, decimal quantity = 1)
        {
            // In focused-row mode with a non-empty list, only the focused row may take the merge;
            // if nothing is focused, the scan adds nothing. With an empty list the loop is skipped
            // and a new row is appended.
            if (forFocusedRow && _mtMoveList.Count != 0)
            {
                row = (MTMoveSpecificationRow)_mtMoveTableView.Grid.CurrentItem;
                if (row == null)
                {
                    return;
                }
            }
            for (int i = 0; i <= _mtMoveList.Count - 1; i++)
            {
                // Without the focus restriction every row is a candidate; with it, only the row
                // whose RowID equals the focused row's.
                if (!forFocusedRow || row.RowID == _mtMoveList[i].RowID)
                {
                    // A merge needs the same material id, the same unit, and no chosen parties.
                    // For example, scanning a code twice against a row with Quantity 1 raises it
                    // to 2 through FillMTInvGridRow.
                    if (goodRow.Id == _mtMoveList[i].MTID && unitCode == _mtMoveList[i].UnitCode && !_mtMoveList[i].IsPartySelected)
                    {
                        row = _mtMoveList[i];
                        FillMTInvGridRow(row, goodRow, unitCode, unitBrief, quantity);
                        // The list index is converted to a grid row handle before the Quantity
                        // cell is selected, because the grid's row order can differ from the list
                        // order.
                        int RowHandle = _mtMoveGrid.Grid.GetRowHandleByListIndex(i);
                        SelectCellInGrid(_mtMoveTableView, _mtMoveGrid, RowHandle, "Quantity");
                        return;
                    }
                }
            }
            AddMTToListNewRow(goodRow, row, unitCode, unitBrief, quantity);
            RowInfoChange?.Invoke(row);
        }

        /// <summary>
        /// Добавление вида материала в список перемещения отдельной строкой.
        /// </summary>
        /// <param name="goodRow">Cтрока со свойствами вида материала.</param>
        /// <param name="row">Строка с записью по материальному перемещению в таблице MTMovesList</param>
        private void AddMTToListNewRow(MaterialCacheRow goodRow, MTMoveSpecificationRow row, string unitCode, string unitBrief, decimal quantity = 1)
        {
            // Each call builds a new row object, so the quantity added by FillMTInvGridRow starts
            // from the new row's initial value.
            row = new MTMoveSpecificationRow();
            FillMTInvGridRow(row, goodRow, unitCode, unitBrief, quantity);
            // RowID comes from _maxRowID, which is then incremented. Entries in the party list
            // refer to rows by this ID through GridRow.
            row.RowID = _maxRowID;
            _mtMoveList.Add(row);
            _maxRowID++;
            int RowHandle = _mtMoveGrid.Grid.GetRowHandleByListIndex(_mtMoveList.Count - 1);
            // In distribute mode any party entries for this RowID are dropped and the quantity is
            // spread over the expense storage's parties. The row's sum becomes the distributed
            // total instead of price times quantity.
            if (row != null && _distributeByFEFO)
            {
                PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == row.RowID);
                decimal Summa = 0;
                DistributeQtyByExpiredDate(row.RowID, _storageExpense.Code, goodRow.MTCode, row.UnitCode, row.Quantity, ref Summa, goodRow.Unit);
                row.Summa = Summa;
                row.IsPartySelected = true;
            }
            SelectCellInGrid(_mtMoveTableView, _mtMoveGrid, RowHandle, "Quantity");
            _mtMoveGrid.ConfigureButtons();
            RowInfoChange?.Invoke(row);
        }

        /// <summary>
        /// Заполнение свойств записи по материальному перемещению
        /// </summary>
        /// <param name="mtMoveGridRow">Строка таблицы документа</param>
        /// <param name="goodsRow">Строчка вида материала</param>
        private void FillMTInvGridRow(MTMoveSpecificationRow mtMoveGridRow, MaterialCacheRow goodsRow, string unitCode, string unitBrief, decimal quantity = 1)
        {
            // A null material leaves the row untouched.
            if (goodsRow != null)
            {
                mtMoveGridRow.MTID = goodsRow.Id;
                mtMoveGridRow.MTCode = goodsRow.MTCode;
                mtMoveGridRow.MTName = goodsRow.Caption;
                mtMoveGridRow.UnitCode = unitCode;
                mtMoveGridRow.UnitBrief = unitBrief;
                // Quantity is added rather than assigned, which is what lets a merge accumulate
                // repeated scans.
                mtMoveGridRow.Quantity += quantity;
                // A non-zero price already on the row is kept; only a zero price is looked up.
                if (mtMoveGridRow.Price == 0)
                {
                    mtMoveGridRow.Price = GetRowPrice(mtMoveGridRow);
                }
                // The sum is price times quantity, rounded to two decimals.
                mtMoveGridRow.Summa = DecimalExtension.RoundAs((mtMoveGridRow.Price * mtMoveGridRow.Quantity), 2);
                // Clearing the flag makes the row eligible for later merges again.
                mtMoveGridRow.IsPartySelected = false;
            }
        }

        /// <summary>
        /// There are three cases. For a non-retail to retail move, the price-list price is used if
        /// it is non-zero; otherwise, only when fromMoveOrder is set, the retail price at the
        /// income storage is used. For a retail expense storage, the retail price at the expense
        /// storage is used. In all other cases, including a missing unit row or an empty result,
        /// the price is 0.
        /// </summary>
        private decimal GetRowPrice(MTMoveSpecificationRow row, bool fromMoveOrder = false)
        {
            if (!_storageExpenseIsRetail)
            {
                if (_storageIncomeIsRetail)
                {
                    // The lookup uses the selected price type, the document date and the currency
                    // code AMD; a zero result means no price was found.
                    decimal tmpPrice = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(_pricesTypes.Code, "2", row.MTID, row.UnitCode, _date.EditValue.Value, "AMD");
                    if (tmpPrice != 0)
                    {
                        return tmpPrice;
                    }
                    if (fromMoveOrder)
                    {
                        // The row unit's conversion entry supplies the Coef passed to the retail
                        // price provider; without it no retail price is looked up.
                        var QntUnitRow = TradeSettings.TradeCacheService.Material.GetQntUnit(row.MTID, row.UnitCode, false);
                        if (QntUnitRow != null)
                        {
                            if (QntUnitRow != null)
                            {
                                var param = new MTRetailQtyAndPriceDataProvider.Param { MTCode = row.MTCode, Storage = _storageIncome.Code, Date = _date.EditValue, UnitCoef = QntUnitRow.Coef };
                                var TableEx = new MTRetailQtyAndPriceDataProvider(TradeSettings.CreateTradeClient()).GetRows(param);
                                if (TableEx.Count > 0)
                                {
                                    // Only the first row returned by the provider is used.
                                    return TableEx[0].Price;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                var QntUnitRow = TradeSettings.TradeCacheService.Material.GetQntUnit(row.MTID, row.UnitCode, false);
                if (QntUnitRow != null)
                {
                    if (QntUnitRow != null)
                    {
                        var param = new MTRetailQtyAndPriceDataProvider.Param { MTCode = row.MTCode, Storage = _storageExpense.Code, Date = _date.EditValue, UnitCoef = QntUnitRow.Coef };
                        var TableEx = new MTRetailQtyAndPriceDataProvider(TradeSettings.CreateTradeClient()).GetRows(param);
                        if (TableEx.Count > 0)
                        {
                            return TableEx[0].Price;
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Printing is allowed for saved documents and, through AllowPrintOnNew, for new ones too.
        /// </summary>
        protected override bool AllowPrint()
        {
            return true;
        }

        protected override bool AllowPrintOnNew()
        {
            return true;
        }

        /// <summary>
        /// The base items come first. The extra buttons and submenus then follow in the order they
        /// are added here.
        /// </summary>
        protected override void AddToolbarItems()
        {
            base.AddToolbarItems();
            Ribbon.ToolbarItemLinks.Add(_barButtonJumpTo.ConvertForToolbar("t_doc_JumpTo_16.svg"));
            Ribbon.ToolbarItemLinks.Add(_barSubItemActions.ConvertForToolbar("t_action_16.svg"));
            Ribbon.ToolbarItemLinks.Add(_barButtonImportFromFile.ConvertForToolbar("t_import_16.svg"));
            Ribbon.ToolbarItemLinks.Add(_barSubItemJournals.ConvertForToolbar("t_report_16.svg"));
            Ribbon.ToolbarItemLinks.Add(_barButtonDocumentSettings.ConvertForToolbar("t_page_white_gear_16.svg"));
        }
        #endregion
    }
}
