/*
 * Fills and manages a DevExpress dialog that edits one goods row of a trade document and lets the
 * user pick parties for it. A separate load routine for each row source (retail invoice, bill,
 * move, move with confirmation) copies the stored row into the editors. It also resolves the
 * material from the trade cache so the unit list and expense method match the item. Later code
 * locks the editors, builds layout items, and keeps the parties grid and the quantity editor in
 * step. It also saves and restores the window size in the current user's registry and maps Ctrl
 * shortcuts and item-type changes onto the dialog's actions.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.LayoutControl;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Trade.Common.SmartEnums;
using DocumentTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentTypeSE;

namespace QuataVik.SME.Trade.UI.OtherWindows
{
	/// <summary>
	/// Interaction logic for GoodsSelectPartyWindow.xaml
	/// </summary>
	public partial class GoodsSelectPartyWindow : ThemedWindow
	{

        #region InnerLoad
        /// <summary>
        /// Copies a retail invoice row into the editors. In new mode the row takes _maxRowId.
        /// Otherwise it keeps the stored RowID and remembers the old item code so later code can
        /// tell whether the item was replaced. The out flag is true only when the row's nullable
        /// IsPartySelected is set and true.
        /// </summary>
        private void InnerLoadForInvoiceRetail(out bool isPartySelected)
        {
            if (_mode == DialogWindowMode.NewMode)
            {
                _rowId = _maxRowId;
            }
            else
            {
                _rowId = _mtInvoiceRetailSourceRow.RowID;
                _oldItemCode = _mtInvoiceRetailSourceRow.ItemCode;
            }

            _storage.Code = _mtInvoiceRetailSourceRow.Storage;
            _itemCode.Code = _mtInvoiceRetailSourceRow.ItemCode;
            _itemName.Text = _mtInvoiceRetailSourceRow.ItemName;
            _unit.Code = _mtInvoiceRetailSourceRow.UnitCode;
            _quantity.Value = _mtInvoiceRetailSourceRow.Quantity;
            _initPrice.Value = _mtInvoiceRetailSourceRow.Price;
            // The discount, bonus, VAT and environmental-fee editors are optional for this window,
            // so each is written only when its flag says the control exists.
            if (_existDiscountPercentControl) _discountPercent.Value = _mtInvoiceRetailSourceRow.Discount;
            if (_existDiscountPriceControl) _discountPrice.Value = _mtInvoiceRetailSourceRow.DiscountPrice;
            if (_existBonusControl)
            {
                _usedBonus.Value = _mtInvoiceRetailSourceRow.UsedBonus;
                _accumulatedBonus.Value = _mtInvoiceRetailSourceRow.AccumulatedBonus;
            }
            _summa.Value = _mtInvoiceRetailSourceRow.Summa;
            _iItemTypeCode = _mtInvoiceRetailSourceRow.ItemType;
            // A null IsPartySelected counts as not selected.
            isPartySelected = (_mtInvoiceRetailSourceRow.IsPartySelected.HasValue) && (_mtInvoiceRetailSourceRow.IsPartySelected.Value);
            if (_vatEnabled) _vat.IsChecked = _mtInvoiceRetailSourceRow.VAT;
            _rowDesc.Text = _mtInvoiceRetailSourceRow.RowDescription;
            if (_useEnvFees)
            {
                _envFeePercent.Value = _mtInvoiceRetailSourceRow.EnvFeePercent;
                _envFeeSumma.Value = _mtInvoiceRetailSourceRow.EnvFeeSumma;
            }
            // With VAT enabled and checked, the deal type is cleared and locked. In every other
            // case it stays editable and is looked up in AccDealTypesSE by comparing each entry's
            // Value, as text, with the stored DealType. The entry's ValueUI is shown, and an empty
            // string is used when nothing matches.
            if (_vatEnabled)
            {
                if (_vat.IsChecked.Value == true)
                {
                    _dealType.Code = "";
                    _dealType.IsReadOnly = true;
                }
                else
                {
                    _dealType.IsReadOnly = false;
                    _dealType.Code = AccDealTypesSE.List.Where(item => item.Value.ToString() == _mtInvoiceRetailSourceRow.DealType).Select(item => item.ValueUI).FirstOrDefault()?.ToString() ?? "";
                }
            }
            else
            {
                _dealType.IsReadOnly = false;
                _dealType.Code = AccDealTypesSE.List.Where(item => item.Value.ToString() == _mtInvoiceRetailSourceRow.DealType).Select(item => item.ValueUI).FirstOrDefault()?.ToString() ?? "";
            }

            // Only in editable modes is the material fetched from the cache. That sets the expense
            // method, whether the row's unit equals the material's own unit, and a unit dropdown
            // limited to this item. An unknown non-blank code raises ASException with the
            // MaterialNotExist text. A blank code is accepted, so a new empty row loads without
            // error.
            if (_allowAddRowAndNotViewMode)
            {
                var cachedMaterial = TradeSettings.TradeCacheService.Material.GetItem(_itemCode.Code, false);
                if (cachedMaterial != null)
                {
                    _expMethod = cachedMaterial.ExpenseMethod;
                    _isBaseUnit = cachedMaterial.Unit == _unit.Code;
                    _unit.DataView = new UI.DropDown.MTQntUnits(_itemCode.Code, false, false);
                }
                else
                {
                    if (!String.IsNullOrWhiteSpace(_itemCode.Code))
                        throw new ASException(String.Format(QuataVik.SME.Trade.Common.Resources.MaterialNotExist, _itemCode.Code));
                }
            }
        }

        /// <summary>
        /// Loads a bill row the same way as the retail invoice. It has no deal type, row
        /// description or environmental fees, but it does handle the storage column.
        /// </summary>
        private void InnerLoadForBill(out bool isPartySelected)
        {
            if (_mode == DialogWindowMode.NewMode)
            {
                _rowId = _maxRowId;
            }
            else
            {
                _rowId = _mtBillSourceRow.RowID;
                _oldItemCode = _mtBillSourceRow.ItemCode;
            }

            _storage.Code = _mtBillSourceRow.Storage;
            // When the storage column is shown, storage is required and editable only if the
            // cached material's type is Goods. For any other type it is read-only and optional,
            // and an uncached material leaves both flags as they were. The item dropdown is then
            // rebuilt with an availability filter for the document date and storage before the
            // item code is assigned.
            if (_showStorageColInBill)
            {
                var cachedMaterial = TradeSettings.TradeCacheService.Material.GetItem(_mtBillSourceRow.ItemCode, false);
                if (cachedMaterial != null)
                {
                    if (cachedMaterial.Type == ItemTypesSE.Goods.Value)
                    {
                        _storage.IsRequired = true;
                        _storage.IsReadOnly = false;
                    }
                    else
                    {
                        _storage.IsRequired = false;
                        _storage.IsReadOnly = true;
                    }
                }

                _itemCode.DataView = new UI.DropDown.GoodsAvailabilityFilter(_docDate, _storage.Code, _storageRetail, _docTypeHasDiscount, _storageAllowNegExp);
            }
            _itemCode.Code = _mtBillSourceRow.ItemCode;
            _itemName.Text = _mtBillSourceRow.ItemName;
            _unit.Code = _mtBillSourceRow.UnitCode;
            _quantity.Value = _mtBillSourceRow.Quantity;
            _initPrice.Value = _mtBillSourceRow.Price;
            if (_existDiscountPercentControl) _discountPercent.Value = _mtBillSourceRow.Discount;
            if (_existDiscountPriceControl) _discountPrice.Value = _mtBillSourceRow.DiscountPrice;
            if (_existBonusControl)
            {
                _usedBonus.Value = _mtBillSourceRow.UsedBonus;
                _accumulatedBonus.Value = _mtBillSourceRow.AccumulatedBonus;
            }
            _summa.Value = _mtBillSourceRow.Summa;
            _iItemTypeCode = _mtBillSourceRow.ItemType;
            // As with the retail invoice, a null IsPartySelected becomes false.
            isPartySelected = (_mtBillSourceRow.IsPartySelected.HasValue) && (_mtBillSourceRow.IsPartySelected.Value);
            if (_vatEnabled) _vat.IsChecked = _mtBillSourceRow.VAT;

            if (_allowAddRowAndNotViewMode)
            {
                var cachedMaterial = TradeSettings.TradeCacheService.Material.GetItem(_itemCode.Code, false);
                if (cachedMaterial != null)
                {
                    _expMethod = cachedMaterial.ExpenseMethod;
                    _isBaseUnit = cachedMaterial.Unit == _unit.Code;
                    _unit.DataView = new UI.DropDown.MTQntUnits(_itemCode.Code, false, false);
                }
                else
                {
                    if (!String.IsNullOrWhiteSpace(_itemCode.Code))
                        throw new ASException(String.Format(QuataVik.SME.Trade.Common.Resources.MaterialNotExist, _itemCode.Code));
                }
            }
        }

        /// <summary>
        /// Loads a move row, which keeps its item under MTCode and MTName and stores
        /// IsPartySelected as a plain bool. It carries no storage, discount or VAT fields. Price
        /// and sum are copied only when the price and sum editors exist.
        /// </summary>
        private void InnerLoadForMTMove(out bool isPartySelected)
        {
            if (_mode == DialogWindowMode.NewMode)
            {
                _rowId = _maxRowId;
            }
            else
            {
                _rowId = _mtMoveSourceRow.RowID;
                _oldItemCode = _mtMoveSourceRow.MTCode;
            }

            _itemCode.Code = _mtMoveSourceRow.MTCode;
            _itemName.Text = _mtMoveSourceRow.MTName;
            _unit.Code = _mtMoveSourceRow.UnitCode;
            _quantity.Value = _mtMoveSourceRow.Quantity;
            isPartySelected = _mtMoveSourceRow.IsPartySelected;

            if (_allowAddRowAndNotViewMode)
            {
                var cachedMaterial = TradeSettings.TradeCacheService.Material.GetItem(_itemCode.Code, false);
                if (cachedMaterial != null)
                {
                    _expMethod = cachedMaterial.ExpenseMethod;
                    _isBaseUnit = cachedMaterial.Unit == _unit.Code;
                    _unit.DataView = new UI.DropDown.MTQntUnits(_itemCode.Code, false, false);
                }
                else
                {
                    if (!String.IsNullOrWhiteSpace(_itemCode.Code))
                        throw new ASException(String.Format(QuataVik.SME.Trade.Common.Resources.MaterialNotExist, _itemCode.Code));
                }
            }

            _rowDesc.Text = _mtMoveSourceRow.RowDescription;

            if (_existPriceSummControls)
            {
                _initPrice.Value = _mtMoveSourceRow.Price;
                _summa.Value = _mtMoveSourceRow.Summa;
            }
        }
        /// <summary>
        /// Same steps as the move loader, reading from the move-with-confirmation row instead.
        /// </summary>
        private void InnerLoadForMTMoveWithConfirmation(out bool isPartySelected)
        {
            if (_mode == DialogWindowMode.NewMode)
            {
                _rowId = _maxRowId;
            }
            else
            {
                _rowId = _mtMoveWithConfirmationSourceRow.RowID;
                _oldItemCode = _mtMoveWithConfirmationSourceRow.MTCode;
            }

            _itemCode.Code = _mtMoveWithConfirmationSourceRow.MTCode;
            _itemName.Text = _mtMoveWithConfirmationSourceRow.MTName;
            _unit.Code = _mtMoveWithConfirmationSourceRow.UnitCode;
            _quantity.Value = _mtMoveWithConfirmationSourceRow.Quantity;
            isPartySelected = _mtMoveWithConfirmationSourceRow.IsPartySelected;

            if (_allowAddRowAndNotViewMode)
            {
                var cachedMaterial = TradeSettings.TradeCacheService.Material.GetItem(_itemCode.Code, false);
                if (cachedMaterial != null)
                {
                    _expMethod = cachedMaterial.ExpenseMethod;
                    _isBaseUnit = cachedMaterial.Unit == _unit.Code;
                    _unit.DataView = new UI.DropDown.MTQntUnits(_itemCode.Code, false, false);
                }
                else
                {
                    if (!String.IsNullOrWhiteSpace(_itemCode.Code))
                        throw new ASException(String.Format(QuataVik.SME.Trade.Common.Resources.MaterialNotExist, _itemCode.Code));
                }
            }

            _rowDesc.Text = _mtMoveWithConfirmationSourceRow.RowDescription;

            if (_existPriceSummControls)
            {
                _initPrice.Value = _mtMoveWithConfirmationSourceRow.Price;
                _summa.Value = _mtMoveWithConfirmationSourceRow.Summa;
            }
        }
        #endregion

        /// <summary>
        /// Puts the dialog into a locked state. Item code, name, unit and quantity are always
        /// locked. Storage is locked only for document types with discounts or for returns to
        /// supplier, and inside that branch the item type is also locked for MTInvoice. Without
        /// price controls, only complectation locks its item type and sum. Deal type, row
        /// description, fees, party controls and the FEFO switch each follow their own
        /// document-type or feature flags.
        /// </summary>
        private void SetReadOnly()
        {
            if (_docTypeHasDiscount || (_docType == DocumentTypeSE.MTReturnToSupplier.Value))
            {
                if (_docType == DocumentTypeSE.MTInvoice.Value)
                {
                    _itemType.IsReadOnly = true;
                }
                _storage.IsReadOnly = true;
            }
            _itemCode.IsReadOnly = true;
            _itemName.IsReadOnly = true;
            _unit.IsReadOnly = true;
            _quantity.IsReadOnly = true;
            if (_existPriceSummControls)
            {
                _initPrice.IsReadOnly = true;
                if (_existDiscountPercentControl) _discountPercent.IsReadOnly = true;
                if (_existDiscountPriceControl) _discountPrice.IsReadOnly = true;
                _summa.IsReadOnly = true;
                if (_vatEnabled) _vat.IsReadOnly = true;
            }
            else
            {
                if (_docType == DocumentTypeSE.MTComplectation.Value)
                {
                    _itemType.IsReadOnly = true;
                    _summa.IsReadOnly = true;
                }
            }
            if ((_docType == DocumentTypeSE.MTInvoice.Value) || (_docType == DocumentTypeSE.MTSaleRetail.Value)) _dealType.IsReadOnly = true;
            if ((_docType == DocumentTypeSE.MTInvoice.Value) || (_docType == DocumentTypeSE.MTSaleRetail.Value) || 
                (_docType == DocumentTypeSE.MTMove.Value) || (_docType == DocumentTypeSE.MTMoveWithConfirmation.Value)) _rowDesc.IsReadOnly = true;
            // Fee editors are locked only when the document type has discounts and fees are in
            // use.
            if(_docTypeHasDiscount && _useEnvFees)
            {
                _envFeePercent.IsReadOnly = true;
                _envFeeSumma.IsReadOnly = true;
            }
            if (_showPartyColInBill)
            {
                _party.IsReadOnly = true;
                _liParty.IsReadOnly = true;
                // Besides the party editors, the parties grid itself is made read-only so party
                // quantities cannot be edited either.
                SetPartiesGridReadOnly(true);
            }
            if(_showPartyUSEABLEDATE)
            {
                _fefo.IsEnabled = false;
            }
        }

        #region AddLayoutItem
        /// <summary>
        /// Creates a labeled, left-aligned layout item with no content and appends it to the given
        /// group. With no group it goes to the root LayoutControl. The caller places the editor
        /// inside the returned item.
        /// </summary>
        private LayoutItemWithRequired AddLayoutItem(string caption, LayoutGroup container = null)
        {
            var li = new LayoutItemWithRequired
            {
                Label = caption
            };

            if (container == null)
                LayoutControl.Children.Add(li);
            else
                container.Children.Add(li);

            li.HorizontalAlignment = HorizontalAlignment.Left;
            return li;
        }

        /// <summary>
        /// Creates a layout group and appends it the same way as AddLayoutItem. The header is set
        /// only for a non-blank text, so groups without one show no empty header.
        /// </summary>
        private LayoutGroup AddLayoutGroup(LayoutGroup container, LayoutGroupView view = LayoutGroupView.Group, Orientation orientation = Orientation.Horizontal, string header = "")
        {
            var lg = new LayoutGroup
            {
                View = view,
                Orientation = orientation
            };
            if (!string.IsNullOrWhiteSpace(header)) lg.Header = header;

            if (container == null)
                LayoutControl.Children.Add(lg);
            else
                container.Children.Add(lg);
            return lg;
        }
        #endregion


        #region PartiesGrid
        /// <summary>
        /// Handles edits in the quantity-to-expense column. The list index whose row handle matches
        /// the edited row is found by scanning from the end. When the storage forbids negative
        /// balances, a value above the party's Qty or below zero resets ExpQty to the full Qty. For
        /// example, Qty 5 and input 7 give ExpQty 5. When negative balances are allowed, only
        /// negative input is reset, so 7 is left alone. The row is refreshed to show any
        /// correction.
        /// </summary>
        private void PartiesTableView_CellValueChanged(object sender, DevExpress.Xpf.Grid.CellValueChangedEventArgs e)
        {
            if (e.Column == _expQuantityCol)
            {
                for (int idx = _mtCodeSelectedPartiesList.Count - 1; idx >= 0; idx--)
                {
                    var rowHandle = _partiesGrid.Grid.GetRowHandleByListIndex(idx);
                    if (rowHandle == e.RowHandle)
                    {
                        //если отриц.остатки недоступны
                        if (!_storageAllowNegExp)
                        {
                            if ((Convert.ToDecimal(e.Value) > _mtCodeSelectedPartiesList[idx].Qty) || (Convert.ToDecimal(e.Value) < 0))
                                _mtCodeSelectedPartiesList[idx].ExpQty = _mtCodeSelectedPartiesList[idx].Qty;
                        }
                        else
                            if (Convert.ToDecimal(e.Value) < 0)
                            _mtCodeSelectedPartiesList[idx].ExpQty = _mtCodeSelectedPartiesList[idx].Qty;

                        _partiesGrid.Grid.RefreshRow(rowHandle);
                        // Only one list entry can match the edited row, so the scan stops at the
                        // first hit.
                        return;
                    }
                }
            }
        }

        private void PartiesTableView_CellValueChanging(object sender, DevExpress.Xpf.Grid.CellValueChangedEventArgs e)
        {
            //Костыль из-за проблемы автоматического коммита редактирования
            //https://www.devexpress.com/Support/Center/Question/Details/T916104/autocommit-editing-through-keyboard
            _partiesTableView.CommitEditing();
        }

        /// <summary>
        /// After a party row is saved, the data is refreshed so the column total is recalculated.
        /// The first total summary of the quantity-to-expense column then becomes the row quantity.
        /// A null total converts to 0.
        /// </summary>
        private void PartiesTableView_RowUpdated(object sender, DevExpress.Xpf.Grid.RowEventArgs e)
        {
            _partiesGrid.Grid.RefreshData();
            // The flag is raised only while the quantity is assigned, so logic reacting to that
            // change can see it came from the grid and not from the user.
            _changedQuantityFromGrid = true;
            _quantity.EditValue = Convert.ToDecimal(_expQuantityCol.TotalSummaries[0].Value);
            _changedQuantityFromGrid = false;
        }

        /// <summary>
        /// Escape inside the parties grid cancels the whole dialog, as the Cancel button does.
        /// </summary>
        private void PartiesGrid_EscapePressed(object sender, EventArgs e)
        {
            DialogResult = false;
        }
        #endregion

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        /// <summary>
        /// Enter commits the cell being edited so the typed value reaches the party row.
        /// </summary>
        private void OnGridControlEnterPressed(object sender, EventArgs e)
        {
            _partiesTableView.CommitEditing();
        }

        /// <summary>
        /// Restores the window from the user's registry subkey. A missing subkey or any exception
        /// while reading falls back to the default size scaled by SizeCalculator. A stored State of
        /// "0" maximizes the window, and a missing State value counts as "1", meaning normal.
        /// </summary>
        private void RestoreSettings()
        {
            bool loadDefaultSettings = false;
            try
            {
                var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(Settings.RegistryKey + "\\GoodsSelectPartyWindow");
                if (key == null)
                {
                    loadDefaultSettings = true;
                }
                else
                {
                    Settings.RestoreWindowSize(this, key, _defaultWidth, _defaultHeight);
                    bool isFullScreen = key.GetValue("State", "1").ToString() == "0";
                    // Without the party column the stored height is replaced by a fixed scaled
                    // height of 260. This happens only on this path, not on the default-size path.
                    if (!_showPartyColInBill) Height = SizeCalculator.Height(260);
                    if (isFullScreen)
                        WindowState = WindowState.Maximized;
                    else
                        WindowState = WindowState.Normal;
                }
            }
            catch (Exception)
            {
                loadDefaultSettings = true;
            }

            if (loadDefaultSettings)
            {
                Width = SizeCalculator.Width(_defaultWidth);
                Height = SizeCalculator.Height(_defaultHeight);
            }
        }

        /// <summary>
        /// Saves the window state to the same subkey that RestoreSettings reads. Width and height
        /// are written only in the normal state, so closing while maximized keeps the last normal
        /// size and only records State "0". A minimized window writes nothing, and any registry
        /// error is ignored.
        /// </summary>
        private void StoreSettings()
        {
            try
            {
                var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Settings.RegistryKey + "\\GoodsSelectPartyWindow");
                if (key != null)
                {
                    if (WindowState == WindowState.Normal)
                    {
                        key.SetValue("Width", Width.ToString());
                        key.SetValue("Height", Height.ToString());
                        key.SetValue("State", "1");
                    }
                    else if (WindowState == WindowState.Maximized)
                    {
                        key.SetValue("State", "0");
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Settings are saved only when no other Closing handler has cancelled the close.
        /// </summary>
        private void GoodsSelectPartyWindow_Closing(object sender, CancelEventArgs e)
        {
            if (!e.Cancel)
            {
                StoreSettings();
            }
        }

        /// <summary>
        /// Focus starts on the item code. For returns to supplier, and for invoices whose item type
        /// is Goods, it moves to storage when storage is still blank, because that field is needed
        /// first.
        /// </summary>
        private void GoodsSelectPartyWindow_Loaded(object sender, RoutedEventArgs e)
        {
            _itemCode.InnerCodeEdit.Focus();
            if (_docType == DocumentTypeSE.MTReturnToSupplier.Value || (_docType == DocumentTypeSE.MTInvoice.Value && _itemType.Code == ItemTypesSE.Goods.Value))
                if (string.IsNullOrWhiteSpace(_storage.Code))
                    _storage.InnerCodeEdit.Focus();
        }

        /// <summary>
        /// Ctrl+F4 closes the window. Ctrl+Enter picks an action by mode: view mode just accepts
        /// the dialog, edit mode runs the OK handler, and new mode runs the Next handler. Both
        /// shortcuts are marked handled so the keys go no further, and any exception is passed to
        /// Settings.ErrorHandler rather than escaping the key handler.
        /// </summary>
        private void GoodsSelectPartyWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {                
                if ((e.Key == Key.F4) && (Keyboard.Modifiers == ModifierKeys.Control))
                {
                    e.Handled = true;
                    Close();
                }
                else if ((e.Key == Key.Enter) && (Keyboard.Modifiers == ModifierKeys.Control))
                {
                    e.Handled = true;
                    if (_mode == DialogWindowMode.ViewMode)
                    {
                        DialogResult = true;
                    }
                    else 
                    if (_mode== DialogWindowMode.EditMode)
                    {
                        OkButton_Click(sender, e);
                    }
                    else 
                    if (_mode == DialogWindowMode.NewMode)
                    {
                        NextButton_Click(sender, e);
                    }
                }
            }
            catch (Exception exc)
            {
                Settings.ErrorHandler(exc);
            }
        }

        /// <summary>
        /// Reacts to a new item type. Parties chosen for the previous type are dropped and every
        /// field except storage is cleared.
        /// </summary>
        private void ItemType_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            // Проверяем отсечение списка партий - если список партий небыл отсечен, то при переходе на другой вид
            // номенкл. у которой нет партий, партии из предыдущей строки будут подмешиваться к этой строке
            // (как сделано при проведении документов - отсекаем список происходящих списаний при переходе к другой строке документа)
            CleanSelectedPartiesList(e.OldValue?.ToString());
            CleanAllFieldExceptStorage();
            // In editable modes a non-blank item type that passes validation switches the item
            // code dropdown's additional view.
            if (_allowAddRowAndNotViewMode)
            {
                if (!string.IsNullOrWhiteSpace(_itemType.Code) && _itemType.DoValidate())
                {
                    ChangeItemCodeColumnAdditonalView(true);
                }
            }
            else
                if (_docType == DocumentTypeSE.MTComplectation.Value && _itemType.Code == ItemTypesSE.Services.Value)
            {
                var parent = (LayoutItemWithRequired)_summa.Parent;
                _summa.Visibility = Visibility.Visible;
                parent.Visibility = Visibility.Visible;
            }
            // Validation runs again on every change, including cleared or invalid types, so the
            // item type editor's required-field state is always refreshed.
            _itemType.DoValidate();
        }
    }
}
