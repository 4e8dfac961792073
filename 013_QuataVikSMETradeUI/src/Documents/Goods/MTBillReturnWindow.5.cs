/*
 * Controls which parts of a goods-return bill window can be edited, and handles the window's
 * partner, cash desk, amount and grid events. SetOnlineModeDocReadOnlyControls computes
 * _readOnlyAfterCheckPrint, and most other handlers read it to decide whether they may change
 * contract, bonus or price state. Picking a partner from the drop-down sets _contract and
 * _bPartClickDropDown before assigning _partner.Code, so the edit-value handler that follows keeps
 * that contract instead of taking the default one. A cash desk change refreshes POS terminal data,
 * the open cashier shift and the next document number, in that order. Grid handlers add,
 * duplicate, move and delete rows directly in _mtBillReturnList, keep _maxRowID growing, and
 * recalculate totals.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.IO.Ports;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using QuataVik.ECRConnector;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.Helpers;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Helpers;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.DropDownDataProvider;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.Models;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Layout.Core;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    public partial class MTBillReturnWindow : TradeDocumentWindow<MTBillReturn>
    {
        #region SetOnlineModeDocReadOnlyControls
        /// <summary>
        /// Applies editability in two stages. The first stage either hands control locking to
        /// AutoCalcDiscountAdjustControlsAccessibility(false), when automatic discount is on and
        /// the document is editable, or sets each control and grid action itself. The second stage
        /// runs in both cases and handles the base-document column locks, the print and erase
        /// buttons, the document number and the marking column.
        /// </summary>
        private void SetOnlineModeDocReadOnlyControls()
        {
            // Draft and Deleted documents still count as changeable, so only a window in View mode
            // showing a document in any other state is treated as view-only.
            bool docCanChange = State == DocumentStateSE.Draft.Value || State == DocumentStateSE.Deleted.Value;
            var onlyView = _viewMode == WindowViewMode.View && !docCanChange;

            // The document becomes read-only either when the window is view-only or when a check
            // number is filled in. Example: Edit mode on a draft with a value in _ecrCheckNum
            // gives true; View mode on a posted document gives true even with no check number.
            _readOnlyAfterCheckPrint = onlyView ||
                                       !string.IsNullOrWhiteSpace(_ecrCheckNum.Text);

            _baseDocument.IsReadOnly = _readOnlyAfterCheckPrint;
            if (_isCalcDiscountAuto && !_readOnlyAfterCheckPrint)
            {
                AutoCalcDiscountAdjustControlsAccessibility(false);
            }
            else
            {
                // When date changes are not allowed, the date stays read-only whatever the check
                // state is.
                if (!_allowChangeDate)
                    _date.IsReadOnly = true;
                else
                    _date.IsReadOnly = _readOnlyAfterCheckPrint;
                if (_isAllowChangeStorageInBill)
                    _storage.IsReadOnly = _readOnlyAfterCheckPrint;
                if (_isAllowChangeCashInBill)
                    _cashDesk.IsReadOnly = _readOnlyAfterCheckPrint;
                // Partner and sales consultant use onlyView instead of _readOnlyAfterCheckPrint,
                // so they stay editable after a check is printed unless the window is view-only.
                if (_isAllowChangeBuyerInBill)
                    _partner.IsReadOnly = onlyView;
                _summaCash.IsReadOnly = _readOnlyAfterCheckPrint;
                if (_isAllowChangeSaleConsultantInBill)
                    _salesConsultant.IsReadOnly = onlyView;
                // Adding and duplicating rows also require that no base document is set. Editing
                // needs only the row-change permission, and delete and move depend only on the
                // check state.
                _mtBillReturnGrid.AllowAdd = !_readOnlyAfterCheckPrint && _isAllowChangeGoodRowInBill && string.IsNullOrWhiteSpace(_baseDocument.Text);
                _mtBillReturnGrid.AllowEdit = !_readOnlyAfterCheckPrint && _isAllowChangeGoodRowInBill;
                _mtBillReturnGrid.AllowDuplicate = !_readOnlyAfterCheckPrint && _isAllowChangeGoodRowInBill && string.IsNullOrWhiteSpace(_baseDocument.Text);
                _mtBillReturnGrid.AllowDelete = !_readOnlyAfterCheckPrint;
                _mtBillReturnGrid.AllowMoveUp = !_readOnlyAfterCheckPrint;
                _mtBillReturnGrid.AllowMoveDown = !_readOnlyAfterCheckPrint;
                // Locks or unlocks every column at once. The marking column is set again at the
                // end of the method, so it ends up unlocked whatever happens here.
                foreach (GridColumn column in _mtBillReturnGrid.Grid.Columns)
                {
                    column.ReadOnly = _readOnlyAfterCheckPrint || !_isAllowChangeGoodRowInBill;
                }
                // Barcode, code, name-search and quantity entry depend only on whether a base
                // document is set, not on whether a check has been printed.
                _barCodeEnter.IsEnabled = string.IsNullOrWhiteSpace(_baseDocument.Text);
                _codeEnter.IsEnabled = string.IsNullOrWhiteSpace(_baseDocument.Text);
                _mtListLikeName.IsEnabled = string.IsNullOrWhiteSpace(_baseDocument.Text);
                _qtyEnter.IsEnabled = string.IsNullOrWhiteSpace(_baseDocument.Text);
                _increase.IsEnabled = !_readOnlyAfterCheckPrint;
                if (_allowChangeSalePrices)
                    _salePrice.IsEnabled = !_readOnlyAfterCheckPrint;
            }
            // Each column is OR-ed with its current value, so an earlier lock is kept and a linked
            // base document adds one. These lines never unlock a column, which also holds in the
            // automatic-discount branch.
            _itemCodeCol.ReadOnly = _itemCodeCol.ReadOnly || !string.IsNullOrWhiteSpace(_baseDocument.Text);
            _itemNameCol.ReadOnly = _itemNameCol.ReadOnly || !string.IsNullOrWhiteSpace(_baseDocument.Text);
            _unitCodeCol.ReadOnly = _unitCodeCol.ReadOnly || !string.IsNullOrWhiteSpace(_baseDocument.Text);
            _barCodeCol.ReadOnly = _barCodeCol.ReadOnly || !string.IsNullOrWhiteSpace(_baseDocument.Text);
            if (_printECRCheck != null)
            {
                // The print button is enabled in three cases. First, the main check number is
                // empty or equals XXXXXXXX and a base document is set. Second, the prepayment
                // check number is empty, the print bonus type is DiscountAndPrePayment and the
                // bonus from rows is above zero. Third, the prepayment check number equals
                // XXXXXXXX. Because && binds tighter than ||, these are three separate
                // alternatives.
                _printECRCheck.IsEnabled =
                    (string.IsNullOrWhiteSpace(_ecrCheckNum.Text) || _ecrCheckNum.Text == "XXXXXXXX") && !string.IsNullOrWhiteSpace(_baseDocument.Text) ||
                    string.IsNullOrWhiteSpace(_prePaymentECRCheckNum.Text) &&
                    ParametersService.ECRCheckPrintBonusType() == PrintBonusTypesSE.DiscountAndPrePayment.Value &&
                    CalcBonusFromRows() > 0M ||
                    _prePaymentECRCheckNum.Text == "XXXXXXXX";
            }
            // Payments can be erased only while the document is not read-only.
            if (_erasePayments != null)
            {
                _erasePayments.IsEnabled = !_readOnlyAfterCheckPrint;
            }
            if (_isAllowChangeDocNumberInBill)
                _docNum.IsReadOnly = _readOnlyAfterCheckPrint;
            _inputValue.IsReadOnly = _readOnlyAfterCheckPrint;
            // The marking column stays clickable even on a read-only document, so the marking
            // dialog can still be opened; typing into it is turned off. The cast requires the
            // column's EditSettings to be ButtonEditSettings.
            _rowMarkingListCol.ReadOnly = false;
            ((ButtonEditSettings)_rowMarkingListCol.EditSettings).IsTextEditable = false;
        }
        #endregion

        #region SetCashierShiftNumber
        /// <summary>
        /// Asks the trade service for the open shift number of the selected cash desk. An empty
        /// desk code clears the field without calling the server.
        /// </summary>
        private void SetCashierShiftNumber()
        {
            if (!string.IsNullOrWhiteSpace(_cashDesk.Code))
                _cashierShift.Text = TradeSettings.CreateTradeClient().CommonServices.GetOpenCashierShiftNumberByCashDesk(_cashDesk.Code);
            else
                _cashierShift.Text = "";
        }
        #endregion

        #region Partner_ClickDropDown
        /// <summary>
        /// Shows the partner list in a modal browser placed where the drop-down would open. If the
        /// user confirms, the handler takes the partner and contract from the chosen row's key.
        /// Setting e.Cancel stops the standard drop-down from opening as well.
        /// </summary>
        private void Partner_ClickDropDown(object sender, DropDownControlEventArgs e)
        {
            IDropDownView dropDownView = _partner.DataView;
            ModalBrowser m = new ModalBrowser(dropDownView);
            m.Owner = e.Owner;
            m.Left = e.Left;
            m.Top = e.Top;
            if (m.Show())
            {
                // The key holds both the partner code and the contract code, so choosing a row
                // picks a specific contract and not just a partner.
                ContractDataProvider.DataRow.Key key = (ContractDataProvider.DataRow.Key)dropDownView.KeyMember(m.SelectedRowIndex);
                if (key != null)
                {
                    _contract = key.Contract;
                    PO.PartnerContractGroup.ContractCode = _contract;
                    _partCode = key.PartCode;
                    // Contract details, prices and bonus resets are applied only while the
                    // document is editable. The contract code itself is stored in every case.
                    if (!_readOnlyAfterCheckPrint)
                    {
                        var contract = TradeSettings.TradeCacheService.Partner.GetContract(key.PartCode, key.Contract);
                        if (contract != null)
                        {
                            _isPartContractWithBonus = contract.IsBonusCard;
                            _contractCurrency = contract.CurrCode;
                            // The price list changes only when the contract names one that differs
                            // from the current one, and PriceListTypeEditValueChanged then applies
                            // the new price type.
                            if (!string.IsNullOrWhiteSpace(contract.PriceType) && _priceListType != contract.PriceType)
                            {
                                _priceListType = contract.PriceType;
                                PriceListTypeEditValueChanged(_priceListType);
                            }
                        }
                        // If the contract was not found in the cache, _isPartContractWithBonus
                        // keeps the value it had for the previous partner.
                        if (!_isPartContractWithBonus)
                        {
                            foreach (var item in _mtBillReturnList)
                            {
                                item.AccumulatedBonus = 0M;
                                item.UsedBonus = 0M;
                            }
                            _summaPayByBonus.EditValue = 0M;
                            ((LayoutItemWithRequired)_summaPayByBonus.Parent).Visibility = Visibility.Collapsed;
                            UpdateChangeOrPaySum();
                        }
                        // Stored prepayment codes are cleared when the chosen partner and contract
                        // match them.
                        if (!string.IsNullOrWhiteSpace(_prepaymentPartnerCode))
                        {
                            if (_prepaymentPartnerCode == _partCode &&
                                _prepaymentContractCode == PO.PartnerContractGroup.ContractCode)
                            {
                                _prepaymentPartnerCode = "";
                                _prepaymentContractCode = "";
                            }
                        }
                    }
                }
                // This flag makes Partner_EditValueChanged, which runs because of the next
                // assignment, keep _contract rather than load the default contract.
                _bPartClickDropDown = true;
                _partner.Code = dropDownView.ValueMember(m.SelectedRowIndex);
            }
            e.Cancel = true;
        }
        #endregion

        #region Partner_EditValueChanged
        private void Partner_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs edit)
        {
            Partner_EditValueChanged(false);
        }

        /// <summary>
        /// When called while loading, the handler reads the contract saved on the document. When
        /// called after a user change, it takes the partner's default contract in AMD. Both
        /// branches end by updating the change or pay sum and the pole display.
        /// </summary>
        private void Partner_EditValueChanged(bool isFromLoadData = false)
        {
            var partnerCachedItem = TradeSettings.TradeCacheService.Partner.GetItem(_partner.Code);
            PartnerCacheRow.ContractRow contract;
            if (partnerCachedItem != null)
            {
                if (isFromLoadData)
                {
                    contract = TradeSettings.TradeCacheService.Partner.GetContract(partnerCachedItem, PO.PartnerContractGroup.ContractCode);
                }
                else
                {
                    contract = TradeSettings.TradeCacheService.Partner.GetDefaultContract(partnerCachedItem, "AMD");
                }
                if (!_readOnlyAfterCheckPrint)
                {
                    if (contract != null)
                    {
                        // Neither flag is set, so the partner was typed or changed directly and
                        // the default or loaded contract becomes the current one.
                        if (!_bPartClickDropDown && !_bPartReadMagneticCard)
                        {
                            _isPartContractWithBonus = contract.IsBonusCard;
                            // The check on isFromLoadData means that loading a saved document does
                            // not reprice its rows.
                            if (!string.IsNullOrWhiteSpace(contract.PriceType) && _priceListType != contract.PriceType && !isFromLoadData)
                            {
                                _priceListType = contract.PriceType;
                                PriceListTypeEditValueChanged(_priceListType);
                            }
                            PO.PartnerContractGroup.ContractCode = contract.Contract;
                            _contract = PO.PartnerContractGroup.ContractCode;
                            _contractCurrency = contract.CurrCode;
                            _partCode = partnerCachedItem.PartCode;
                            if (!_isPartContractWithBonus)
                            {
                                foreach (var item in _mtBillReturnList)
                                {
                                    item.AccumulatedBonus = 0M;
                                    item.UsedBonus = 0M;
                                }
                                _summaPayByBonus.EditValue = 0M;
                                ((LayoutItemWithRequired)_summaPayByBonus.Parent).Visibility = Visibility.Collapsed;
                            }
                        }
                        else
                        // При работе с магнитной карточкой вызывается метод Partner_EditValueChanged.
                        // Это было сделано специально, чтобы иметь возможность проводить другие расчёты
                        // в случае выбора другого контракта оператором вместо того, который задан в магнитной карточке.
                        {
                            // This path is taken when the drop-down or the magnetic-card flag is
                            // set. It keeps the _contract already chosen and reads it again from
                            // the cache. The flags are reset at the end, so only the change that
                            // follows setting a flag uses this path.
                            PO.PartnerContractGroup.ContractCode = _contract;
                            contract = TradeSettings.TradeCacheService.Partner.GetContract(partnerCachedItem, _contract);
                            if (contract != null)
                            {
                                _isPartContractWithBonus = contract.IsBonusCard;
                                _contractCurrency = contract.CurrCode;
                                if (!string.IsNullOrWhiteSpace(contract.PriceType) && _priceListType != contract.PriceType)
                                {
                                    _priceListType = contract.PriceType;
                                    PriceListTypeEditValueChanged(_priceListType);
                                }
                                _partCode = partnerCachedItem.PartCode;
                                if (!_isPartContractWithBonus)
                                {
                                    foreach (var item in _mtBillReturnList)
                                    {
                                        item.AccumulatedBonus = 0M;
                                        item.UsedBonus = 0M;
                                    }
                                    _summaPayByBonus.EditValue = 0M;
                                    ((LayoutItemWithRequired)_summaPayByBonus.Parent).Visibility = Visibility.Collapsed;
                                }
                            }
                            _bPartClickDropDown = false;
                            _bPartReadMagneticCard = false;
                        }
                        if (!string.IsNullOrWhiteSpace(_prepaymentPartnerCode))
                        {
                            // The stored prepayment contract code is trimmed before it is
                            // compared. The partner is compared by _partner.Code here, while the
                            // drop-down handler compares by _partCode.
                            if (_prepaymentPartnerCode == _partner.Code &&
                                _prepaymentContractCode.Trim() == PO.PartnerContractGroup.ContractCode)
                            {
                                _prepaymentPartnerCode = "";
                                _prepaymentContractCode = "";
                            }
                        }
                    }
                    else
                    {
                        // The partner has no matching contract, so the contract code is cleared
                        // and the currency falls back to AMD. _contract and _partCode are left
                        // unchanged.
                        PO.PartnerContractGroup.ContractCode = "";
                        _contractCurrency = "AMD";
                    }
                }
                else
                {
                    // When the document is read-only, only the contract and partner identifiers
                    // are loaded; bonus state and prices are not touched.
                    if (contract != null)
                    {
                        PO.PartnerContractGroup.ContractCode = contract.Contract;
                        _contract = PO.PartnerContractGroup.ContractCode;
                        _contractCurrency = contract.CurrCode;
                        _partCode = partnerCachedItem.PartCode;
                    }
                }
            }
            else
            {
                // An unknown or empty partner always clears the contract code. Bonus amounts and
                // the other partner state are reset only while the document is editable.
                PO.PartnerContractGroup.ContractCode = "";
                if (!_readOnlyAfterCheckPrint)
                {
                    _isPartContractWithBonus = false;
                    _contract = PO.PartnerContractGroup.ContractCode;
                    _partCode = "";
                    _contractCurrency = "AMD";
                    foreach (var item in _mtBillReturnList)
                    {
                        item.AccumulatedBonus = 0M;
                        item.UsedBonus = 0M;
                    }
                    _summaPayByBonus.EditValue = 0M;
                    ((LayoutItemWithRequired)_summaPayByBonus.Parent).Visibility = Visibility.Collapsed;
                }
            }
            UpdateChangeOrPaySum();
            SetBuyerInfoToPoleDisplay();
        }
        #endregion

        #region CashDesk_EditValueChanged
        /// <summary>
        /// The user's access is checked only for a desk code found in the cache. If the user may
        /// not use the desk, the handler restores the old code, marks the event handled, shows a
        /// message and returns before the terminal, shift and number updates.
        /// </summary>
        private void CashDesk_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(_cashDesk.Code))
            {
                if (TradeSettings.TradeCacheService.Cash.GetItem(_cashDesk.Code) != null)
                {
                    if (!TradeSettings.CreateTradeClient().CommonServices.IsCashDeskAvailable((string)e.NewValue))
                    {
                        e.Handled = true;
                        _cashDesk.Code = (string)e.OldValue;
                        MessageBox.Show(String.Format(QuataVik.SME.Trade.Common.Resources.CashDeskNotAvailForUser, QuataVik.SME.Core.UI.Settings.LoginService.UserName, (string)e.NewValue), ProgramName, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        return;
                    }
                }
            }
            // POS terminal data is reloaded only when the value really changed. The shift and the
            // next document number are refreshed on every call that gets this far.
            if ((string)e.NewValue != (string)e.OldValue)
            {
                SetPOSTerminalInfo();
            }
            SetCashierShiftNumber();
            SetNextDocumentNumber();
        }
        #endregion

        #region SetPOSTerminalInfo
        /// <summary>
        /// Loads POS terminal settings from the first non-cash entry of Type 5 for the selected
        /// desk. An unknown desk resets the POS fields. A known desk with no such entry leaves the
        /// PO fields as they were.
        /// </summary>
        private void SetPOSTerminalInfo()
        {
            var cash = TradeSettings.TradeCacheService.Cash.GetItem(_cashDesk.Code);
            CashCacheRow.NonCashInfo nonCash = null;
            if (cash != null)
            {
                nonCash = TradeSettings.TradeCacheService.Cash.GetNonCashInfoListByCashCode(_cashDesk.Code).FirstOrDefault(x => x.Type == 5);
            }
            else
            {
                PO.POSTerminalType = "0";
                PO.BankAcquiring.PartnerCode = "";
                PO.BankAcquiring.ContractCode = "";
                PO.POSTerminalAddress = "";
                _nonCashPaymentMethod = 0;
            }
            if (nonCash != null)
            {
                PO.POSTerminalType = nonCash.Device;
                PO.BankAcquiring.PartnerCode = nonCash.Partner;
                PO.BankAcquiring.ContractCode = nonCash.Contract;
                PO.POSTerminalAddress = nonCash.POSTerminalAddress;
                _nonCashPaymentMethod = 0;
            }
        }
        #endregion

        #region InputValue_KeyDown
        /// <summary>
        /// Enter with no modifier keys sends the typed value to barcode entry. Input that is empty
        /// or read-only is ignored and the key is not marked handled.
        /// </summary>
        private void InputValue_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter && Keyboard.Modifiers == ModifierKeys.None)
            {
                if (_inputValue.IsReadOnly || string.IsNullOrWhiteSpace(_inputValue.Text))
                    return;
                e.Handled = true;
                On_BarCodeEnterClick();
            }
        }
        #endregion

        #region Summa_EditValueChanged
        /// <summary>
        /// Refreshes the pole display only when it is turned on. With no counted rows, the display
        /// is cleared, passing whether no partner is selected. Otherwise it shows the total and
        /// then the row count.
        /// </summary>
        private void Summa_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (_isShowPoleDisplay)
            {
                int iRowCount = CalcMTBillReturnListRowCount(false);
                if (iRowCount == 0)
                {
                    ClearPoleDisplay(string.IsNullOrWhiteSpace(_partCode));
                    return;
                }
                SetTotalInfoToPoleDisplay();
                SetRowCountInfoToPoleDisplay(iRowCount);
            }
        }
        #endregion

        #region OnClosed
        /// <summary>
        /// Clears the pole display fully before the base close logic runs, but only if the display
        /// is turned on and a display object exists.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            if (_isShowPoleDisplay)
            {
                if (TradeSettings.PoleDisplay != null)
                    ClearPoleDisplay(true);
            }
            base.OnClosed(e);
        }
        #endregion

        #region OnClosing
        /// <summary>
        /// Closing is allowed in three cases. Rows may be changed; or the document is not a draft
        /// and either has no rows or is already stored; or nothing has changed. Example: a changed
        /// draft with rows and no row-change permission cannot close, and no message is shown.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (_isAllowChangeGoodRowInBill || (PO.State != DocumentStateSE.Draft.Value &&
                   (_mtBillReturnList.Count == 0 || PO.StoredInDb) || !IsChanged))
            {
                base.OnClosing(e);
            }
            else
                e.Cancel = true;
        }
        #endregion

        #region SelectMarking_Click
        /// <summary>
        /// Works on the grid's current row only. Whether the row is markable is worked out from its
        /// item code, the marking setting, whether it already has markings and the document date.
        /// </summary>
        private void SelectMarking_Click(object sender, RoutedEventArgs e)
        {
            if (_mtBillReturnTableView.Grid.CurrentItem == null)
                return;
            var row = (MTRetFromCustSpecificationRow)_mtBillReturnTableView.Grid.CurrentItem;
            if (row != null)
            {
                if (!MarkingHelpers.IsGoodMarkable(row.ItemCode, _useMarking
                    , row.MarkingList.Count != 0, _date.EditValue.Value, out bool isMarkable))
                {
                    // An empty item code raises an exception instead of showing the "not markable"
                    // message.
                    if (string.IsNullOrWhiteSpace(row.ItemCode))
                        throw new ASException(QuataVik.SME.Common.Resources.ValidateEmptyCode);
                    MessageBox.Show(QuataVik.SME.Common.Resources.NotMarkable, ProgramName, MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }

                row.IsRowMarkable = isMarkable;

                // Markings from all rows are passed to the dialog together with this row's
                // markings and quantity, so the dialog can see codes already used on other rows.
                var tableParts = _mtBillReturnList.SelectMany(row => row.MarkingList).ToList();
                var markingSelectWindow = new MarkingSelectWindow(this , _readOnlyAfterCheckPrint, row.IsRowMarkable, row.ItemCode, row.ItemName, row.MarkingList, tableParts, row.Quantity);
                // The row's markings are replaced only when the dialog is confirmed and was not
                // opened view-only. Totals, marking status and row info are refreshed in either
                // case.
                if ((bool)markingSelectWindow.ShowDialog() && !markingSelectWindow.IsViewOnlyMode)
                {
                    row.MarkingList.Clear();
                    foreach (var markingRow in markingSelectWindow.MarkingList)
                    {
                        row.MarkingList.Add(markingRow.Marking);
                    }
                }

                CalcSummAndSummVAT();
                UpdateChangeOrPaySum();

                ChangeMarkingStatus(row);
                _rowInfoChange?.Invoke(row);
            }
        }
        #endregion

        #region MTBillReturnGrid_AddingRow
        /// <summary>
        /// Validates the date first, so an invalid or missing date moves the focus and stops the
        /// add. The new goods row takes the header storage and the next RowID. Example: with 3 rows
        /// and _maxRowID 7, the new row gets RowID 7, _maxRowID becomes 8 and RowNumber becomes 3.
        /// </summary>
        private void MTBillReturnGrid_AddingRow(object sender, DocumentGridAddingRowEventArgs e)
        {
            if (!_date.DoValidate() || _date.EditValue == null)
            {
                ControlsHelper.SetFocus(_date, true);
                throw new ASException(QuataVik.SME.Common.Resources.ValidateEmptyDate);
            }
            _mtBillReturnList.Add(new MTRetFromCustSpecificationRow(this) { ItemType = ItemTypesSE.Goods.Value
                 , Storage = _storage.Code, RowID = _maxRowID });
            _maxRowID++;
            e.RowNumber = _mtBillReturnList.Count - 1;
        }
        #endregion

        /// <summary>
        /// Copies the source row into a new row, then zeroes its bonus amounts, turns off remains
        /// updates on the info panel and gives it a fresh RowID before appending it to the end of
        /// the list.
        /// </summary>
        void MTBillReturnGrid_DuplicatingRow(object sender, DocumentGridDuplicatingRowEventArgs e)
        {
            var copingRow = (MTRetFromCustSpecificationRow)_mtBillReturnGrid.Grid.GetRow(e.RowHandle);
            if (copingRow == null)
                return;

            MTRetFromCustSpecificationRow duplicatingRow = new MTRetFromCustSpecificationRow(this);
            copingRow.Clone(duplicatingRow);
            duplicatingRow.UpdateRemainsOnInfoPanel = false;
            duplicatingRow.AccumulatedBonus = 0M;
            duplicatingRow.UsedBonus = 0M;
            duplicatingRow.RowID = _maxRowID;
            _mtBillReturnList.Add(duplicatingRow);
            _maxRowID++;
            e.NewRowNumber = _mtBillReturnList.Count - 1;
            CalculateDocumentSumma();
            ChangeRowInfo(duplicatingRow);
        }

        #region DocumentGridControl_MovingRowUp
        /// <summary>
        /// The row handle is used directly as a list index, so moving is refused when the grid is
        /// sorted or shows a different number of rows than the list holds.
        /// </summary>
        private void MTBillReturnGrid_MovingRowUp(object sender, DocumentGridMovingRowUpOrDownEventArgs e)
        {
            if (_mtBillReturnGrid.Grid.SortInfo.Count > 0 || _mtBillReturnTableView.Grid.VisibleRowCount != _mtBillReturnList.Count)
                throw new ASException(QuataVik.SME.Common.Resources.NotAllowRowMoveInSortedGrid);
            var oldRow = (MTRetFromCustSpecificationRow)_mtBillReturnGrid.Grid.GetRow(e.RowHandle);
            if (oldRow != null)
            {
                _mtBillReturnList.RemoveAt(e.RowHandle);
                _mtBillReturnList.Insert(e.RowHandle - 1, oldRow);
            }
        }
        #endregion

        #region DocumentGridControl_MovingRowDown
        /// <summary>
        /// Same as moving up, but the row is reinserted one position lower.
        /// </summary>
        private void MTBillReturnGrid_MovingRowDown(object sender, DocumentGridMovingRowUpOrDownEventArgs e)
        {
            if (_mtBillReturnGrid.Grid.SortInfo.Count > 0 || _mtBillReturnTableView.Grid.VisibleRowCount != _mtBillReturnList.Count)
                throw new ASException(QuataVik.SME.Common.Resources.NotAllowRowMoveInSortedGrid);
            var oldRow = (MTRetFromCustSpecificationRow)_mtBillReturnGrid.Grid.GetRow(e.RowHandle);
            if (oldRow != null)
            {
                _mtBillReturnList.RemoveAt(e.RowHandle);
                _mtBillReturnList.Insert(e.RowHandle + 1, oldRow);
            }
        }
        #endregion

        #region DeleteRowCommandExecute
        /// <summary>
        /// With row-change permission, the grid's own delete goes ahead and
        /// MTBillReturnGrid_DeletedRow recalculates totals. Without it, the delete is cancelled and
        /// the row's IsDeleted flag is toggled instead, so deleting again restores the row; its
        /// bonus amounts are zeroed and totals are recalculated at once.
        /// </summary>
        private void MTBillReturnGrid_DeletingRow(object sender, DocumentGridDeletingRowEventArgs e)
        {
            var row = (MTRetFromCustSpecificationRow)_mtBillReturnGrid.Grid.GetRow(e.RowHandle);
            if (_isAllowChangeGoodRowInBill)
            {
                if (row != null)
                {
                    _rowInfoChange?.Invoke(null);
                }
            }
            else
            {
                e.Cancel = true;
                if (row != null)
                {
                    row.IsDeleted = !row.IsDeleted;
                    row.AccumulatedBonus = 0M;
                    row.UsedBonus = 0M;
                    _rowInfoChange?.Invoke(null);
                }
                CalculateDocumentSumma();
            }
        }
        #endregion

        /// <summary>
        /// Recalculates totals after the grid has actually removed a row.
        /// </summary>
        private void MTBillReturnGrid_DeletedRow(object sender, EventArgs e)
        {
            CalculateDocumentSumma();
        }

        #region MTBillReturnGrid_AddingRowWithDialog
        /// <summary>
        /// Only validates the header fields. An exception from ValidateDocFields stops the
        /// dialog-based add.
        /// </summary>
        private void MTBillReturnGrid_AddingRowWithDialog(object sender, DocumentGridAddingRowEventArgs e)
        {
            ValidateDocFields();
        }
        #endregion

        #region ValidateDocFields
        /// <summary>
        /// Checks the date, then that a storage is filled in (not needed when storage is shown as a
        /// row column), then that the storage exists. Each failure moves the focus to the field
        /// that failed before throwing.
        /// </summary>
        private void ValidateDocFields()
        {
            if (!_date.DoValidate() || _date.EditValue == null)
            {
                ControlsHelper.SetFocus(_date, true);
                throw new ASException(QuataVik.SME.Common.Resources.ValidateEmptyDate);
            }
            if (string.IsNullOrWhiteSpace(_storage.Code) && !_isShowStorageColInMTBill)
            {
                ControlsHelper.SetFocus(_storage, true);
                throw new ASException(QuataVik.SME.Common.Resources.ValidateEmptyStorage);
            }
            if (!_storage.DoValidate())
            {
                ControlsHelper.SetFocus(_storage, true);
                throw new ASException(String.Format(QuataVik.SME.Trade.Common.Resources.StorageNotExist, _storage.Code));
            }
        }
        #endregion
    }
}
