/*
 * Fills the goods-row dialog from an existing document row, builds its window caption and shows or
 * hides the party grid columns. Load is the entry point. It branches on the document type, copies
 * the matching source row's fields into the controls (invoices go through InnerLoadForInvoice),
 * then reconciles the row quantity with the item's parties. The party and quantity logic runs only
 * for goods rows when the party column is shown. Load clears _editableMode at its start and sets
 * it again at its end, so the whole fill happens with the flag off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using DocumentTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentTypeSE;

namespace QuataVik.SME.Trade.UI.OtherWindows
{
    /// <summary>
    /// GoodsSelectPartyWindow.xaml
    /// </summary>
    public partial class GoodsSelectPartyWindow
    {
        #region InnerLoad

        void ChangeExpMethod()
        {
            bool expMethodVisible = !String.IsNullOrWhiteSpace(_expMethod) && _expMethod != "3";

            _partiesGrid.Grid.Columns["PartnerCode"].Visible = expMethodVisible && _showPartySUPPLIER;
            _partiesGrid.Grid.Columns["Contract"].Visible = expMethodVisible && _showPartyCONTRACT;
            _partiesGrid.Grid.Columns["Comment"].Visible = expMethodVisible;
            // This column is matched by a name containing the text rather than by an exact key,
            // and is skipped when no column matches; the other columns are looked up by exact
            // name.
            var useableDateCol = _partiesGrid.Grid.Columns.FirstOrDefault(c => c.Name.Contains("UseableDate"));
            if (useableDateCol != null)
                useableDateCol.Visible = expMethodVisible && _showPartyUSEABLEDATE;
            _partiesGrid.Grid.Columns["Country"].Visible = expMethodVisible && _showPartyCountry;
            _partiesGrid.Grid.Columns["Producer"].Visible = expMethodVisible && _showPartyProducer;
            _partiesGrid.Grid.Columns["Property1"].Visible = expMethodVisible && _showPartyProperty1;
            _partiesGrid.Grid.Columns["Property2"].Visible = expMethodVisible && _showPartyProperty2;

            _partiesGrid.Grid.Columns["Cost"].Visible = expMethodVisible && _showCost;
        }

        /// <summary>
        /// Builds the caption as "&lt;type caption&gt; [date]&lt;mode caption&gt;", with the mode
        /// caption appended without a separator. If _docType is not a known DocumentTypeSE value,
        /// the caption begins with the space, e.g. " [date]" followed by the mode text.
        /// </summary>
        private string GetTitle()
        {
            string res = "";
            if (DocumentTypeSE.TryFromValue(_docType, out DocumentTypeSE docType))
            {
                res += docType.FullCaption;
            }

            res += " " + $"[{_docDate.FormatDDMMYY()}]";

            // Modes not listed here add no suffix.
            switch (_mode)
            {
                case DialogWindowMode.NewMode:
                case DialogWindowMode.CreateCopyMode:
                    res += SME.Common.Resources.CaptionNew;
                    break;
                case DialogWindowMode.EditMode:
                    // An edit-mode window that cannot add rows is titled as a view.
                    res += _allowAddRowAndNotViewMode ? SME.Common.Resources.CaptionEdit : SME.Common.Resources.CaptionView;
                    break;
                case DialogWindowMode.ViewMode:
                    res += SME.Common.Resources.CaptionView;
                    break;
                case DialogWindowMode.DeleteMode:
                    res += SME.Common.Resources.CaptionDelete;
                    break;
            }

            return res;
        }

        private void Load()
        {
            // Defaults the row to goods; the complectation and invoice branches overwrite this
            // from the source row, which decides whether the party block further down runs.
            _iItemTypeCode = ItemTypesSE.Goods.Value;
            _editableMode = false;

            // Editable windows start with an empty group code.
            if (_allowAddRowAndNotViewMode) _group.Code = "";
            // A source row means an existing row is being opened or copied; the else branch sets
            // up a blank new row.
            if (!_sourceRowIsNull)
            {
                string PartyMethodName = "";
                switch (_docType)
                {
                    // Case guards compare against SmartEnum .Value properties, which cannot be
                    // used as constant case labels.
                    case var _ when _docType == DocumentTypeSE.MTReturnToSupplier.Value:
                        // A copy gets a fresh row id and keeps _oldItemCode unset; other modes
                        // keep the source row id and remember its original item code.
                        if (_mode == DialogWindowMode.CreateCopyMode)
                            _rowId = _maxRowId;
                        else
                        {
                            _rowId = _mtReturnToSupplierSourceRow.RowID;
                            _oldItemCode = _mtReturnToSupplierSourceRow.MTCode;
                        }

                        _storage.Code = _mtReturnToSupplierSourceRow.Storage;
                        // Only a row stored in another storage than the document's re-reads the
                        // retail flag and the negative-expense permission; otherwise the values
                        // already held are kept. A storage missing from the cache counts as
                        // non-retail.
                        if (_storage.Code != _docStorage)
                        {
                            var storage = TradeSettings.TradeCacheService.Storage.GetItem(_storage.Code);
                            _storageRetail = storage?.Retail ?? false;
                            _storageAllowNegExp = TradeSettings.CreateTradeClient().CommonServices.IsNegativExpAllow(_storage.Code);
                        }

                        _itemCode.Code = _mtReturnToSupplierSourceRow.MTCode;
                        _itemName.Text = _mtReturnToSupplierSourceRow.MTName;
                        _unit.Code = _mtReturnToSupplierSourceRow.UnitCode;
                        _quantity.Value = _mtReturnToSupplierSourceRow.Quantity;

                        _initPrice.Value = _mtReturnToSupplierSourceRow.Price;

                        if (_existDiscountPercentControl)
                            _discountPercent.Value = _mtReturnToSupplierSourceRow.Discount;

                        if (_existDiscountPriceControl)
                            _discountPrice.Value = _mtReturnToSupplierSourceRow.DiscountPrice;

                        _summa.Value = _mtReturnToSupplierSourceRow.Summa;
                        _salePrice.Value = _mtReturnToSupplierSourceRow.SalePrice;
                        _saleSumma.Value = _mtReturnToSupplierSourceRow.SaleSumma;

                        if (_vatEnabled)
                            _vat.IsChecked = _mtReturnToSupplierSourceRow.VAT;

                        // PartyMethodName holds a resource caption, not a flag; it is compared
                        // with PartySelected after the switch to set the party checkbox.
                        PartyMethodName = _mtReturnToSupplierSourceRow.IsPartySelected
                                                     ? SME.Common.Resources.PartySelected
                                                     : SME.Common.Resources.AutoSelection;

                        // The material lookup runs only in editable windows. A code that is not in
                        // the cache throws ASException, while a blank code passes silently and
                        // leaves _expMethod and the unit list unchanged.
                        if (_allowAddRowAndNotViewMode)
                        {
                            var cacheRow = TradeSettings.TradeCacheService.Material.GetItem(_itemCode.Code);
                            if (cacheRow != null)
                            {
                                _expMethod = cacheRow.ExpenseMethod;
                                // _isBaseUnit is true when the row's unit equals the material's
                                // own unit.
                                _isBaseUnit = cacheRow.Unit == _unit.Code;
                                _unit.DataView = new MTQntUnits(_itemCode.Code, false, false, "", "0");
                            }
                            else if (!string.IsNullOrWhiteSpace(_itemCode.Code))
                                throw new ASException(string.Format(Trade.Common.Resources.MaterialNotExist, _itemCode.Code));
                        }

                        break;

                    case var _ when _docType == DocumentTypeSE.MTInvoice.Value:
                        InnerLoadForInvoice(out var PartySelectedForInvoice);
                        PartyMethodName = PartySelectedForInvoice ? SME.Common.Resources.PartySelected : SME.Common.Resources.AutoSelection;
                        break;

                    case var _ when _docType == DocumentTypeSE.MTSaleRetail.Value:
                        InnerLoadForInvoiceRetail(out var isPartySelected1);
                        PartyMethodName = isPartySelected1 ? SME.Common.Resources.PartySelected : SME.Common.Resources.AutoSelection;
                        break;

                    case var _ when _docType == DocumentTypeSE.MTBill.Value:
                        InnerLoadForBill(out var bool1);
                        PartyMethodName = bool1 ? SME.Common.Resources.PartySelected : SME.Common.Resources.AutoSelection;
                        break;

                    // Income rows are read from _mtExpenseSourceRow. A copy that had parties
                    // picked by hand falls back to auto selection.
                    case var _ when _docType == DocumentTypeSE.MTIncome.Value:

                        if (_mode == DialogWindowMode.CreateCopyMode)
                            _rowId = _maxRowId;
                        else
                        {
                            _rowId = _mtExpenseSourceRow.RowID;
                            _oldItemCode = _mtExpenseSourceRow.MTCode;
                        }

                        _itemCode.Code = _mtExpenseSourceRow.MTCode;
                        _itemName.Text = _mtExpenseSourceRow.MTName;
                        _unit.Code = _mtExpenseSourceRow.UnitCode;
                        _quantity.Value = _mtExpenseSourceRow.Quantity;
                        PartyMethodName = _mtExpenseSourceRow.PartyMethodName;
                        if (_mode == DialogWindowMode.CreateCopyMode && PartyMethodName == SME.Common.Resources.PartySelected)
                            PartyMethodName = SME.Common.Resources.AutoSelection;
                        if (_allowAddRowAndNotViewMode)
                        {
                            var cacheRow = TradeSettings.TradeCacheService.Material.GetItem(_itemCode.Code);
                            if (cacheRow != null)
                            {
                                _expMethod = cacheRow.ExpenseMethod;
                                _isBaseUnit = cacheRow.Unit == _unit.Code;
                                _unit.DataView = new MTQntUnits(_itemCode.Code, false, false, "", "0");
                            }
                            else if (!string.IsNullOrWhiteSpace(_itemCode.Code))
                                throw new ASException(string.Format(Trade.Common.Resources.MaterialNotExist, _itemCode.Code));
                        }

                        // Price and sum are copied only when those controls exist; the early break
                        // skips them. The price control takes the row's SalePrice.
                        if (!_existPriceSummControls) break;
                        _initPrice.Value = _mtExpenseSourceRow.SalePrice;
                        _summa.Value = _mtExpenseSourceRow.Summa;
                        break;

                    case var _ when _docType == DocumentTypeSE.MTMove.Value:
                        InnerLoadForMTMove(out var isPartySelected);
                        PartyMethodName = isPartySelected ? SME.Common.Resources.PartySelected : SME.Common.Resources.AutoSelection;
                        break;

                    case var _ when _docType == DocumentTypeSE.MTMoveWithConfirmation.Value:
                        InnerLoadForMTMoveWithConfirmation(out var isPartySelectedForMonthMove);
                        PartyMethodName = isPartySelectedForMonthMove ? SME.Common.Resources.PartySelected : SME.Common.Resources.AutoSelection;
                        break;

                    case var _ when _docType == DocumentTypeSE.MTComplectation.Value:

                        // The item type comes from the row, so a service row leaves _iItemTypeCode
                        // non-goods and skips the party block below.
                        _itemType.Code = _mtComplectationSourceRow.ItemType;
                        _iItemTypeCode = _mtComplectationSourceRow.ItemType;

                        if (_mode == DialogWindowMode.CreateCopyMode)
                            _rowId = _maxRowId;
                        else
                        {
                            _rowId = _mtComplectationSourceRow.RowID;
                            _oldItemCode = _mtComplectationSourceRow.ItemCode;
                        }

                        _itemCode.Code = _mtComplectationSourceRow.ItemCode;
                        _itemName.Text = _mtComplectationSourceRow.ItemName;
                        _unit.Code = _mtComplectationSourceRow.UnitCode;
                        _quantity.Value = _mtComplectationSourceRow.Quantity;
                        
                        // Only service rows carry a sum over from the source row.
                        if (_mtComplectationSourceRow.ItemType == ItemTypesSE.Services.Value)
                        {
                            _summa.Value = _mtComplectationSourceRow.Summa;
                        }

                        // A null IsPartySelected is treated as auto selection.
                        PartyMethodName = _mtComplectationSourceRow.IsPartySelected.HasValue && _mtComplectationSourceRow.IsPartySelected.Value
                                              ? SME.Common.Resources.PartySelected
                                              : SME.Common.Resources.AutoSelection;

                        if (_allowAddRowAndNotViewMode)
                        {
                            var cacheRow = TradeSettings.TradeCacheService.Material.GetItem(_itemCode.Code);
                            if (cacheRow != null)
                            {
                                _expMethod = cacheRow.ExpenseMethod;
                                _isBaseUnit = cacheRow.Unit == _unit.Code;
                                _unit.DataView = new MTQntUnits(_itemCode.Code, false, false, "", "0");
                            }
                            else if (!string.IsNullOrWhiteSpace(_itemCode.Code))
                                throw new ASException(string.Format(Trade.Common.Resources.MaterialNotExist, _itemCode.Code));
                        }

                        break;
                }

                // Party handling applies only to goods, and only while the party column is shown
                // in the bill.
                if (_iItemTypeCode == ItemTypesSE.Goods.Value && _showPartyColInBill)
                {
                    _party.IsChecked = PartyMethodName == SME.Common.Resources.PartySelected;

                    // Rows already saved and not drafts, and view-only rows with hand-picked
                    // parties, show the document's saved party list for this item as it is, with
                    // no quantity checks.
                    if ((_storedInDbAndAlsoNotIsDraft) || (_mode == DialogWindowMode.ViewMode && _party.IsChecked.Value))
                    {
                        _mtCodeSelectedPartiesList = _mtExpDocSelectedPartiesList
                            .FindAll(FindGridRowInList) ?? new List<PartyRow>();

                        _partiesGrid.ItemsSource = _mtCodeSelectedPartiesList;
                    }
                    else
                    {
                        // Otherwise the available parties are reloaded and the row quantity is
                        // checked against them.
                        _mtCodeSelectedPartiesList = FillPartiesGrid();
                        if (!_party.IsChecked.Value)
                        {
                            // With auto selection, a quantity the parties cannot cover is cut to
                            // the available total, except in view mode. Example: 8 available,
                            // quantity 10: the message gets 8 - 10 = -2, quantity becomes 8, and
                            // at price 3.50 the sum is 28.00.
                            if (!CanDivideByParties(_quantity.Value) && _mode != DialogWindowMode.ViewMode)
                            {
                                // The available total is read from the first total summary of the
                                // available-quantity column, so it reflects the grid as just
                                // filled.
                                decimal maxQty = Convert.ToDecimal(_availableQuantityCol.TotalSummaries[0].Value);
                                MessageBox.Show(DocumentHelpers.FormNegativeQuantityMessage(maxQty - _quantity.Value, _storage.Code, _itemCode.Code, _docDate, _docType == DocumentTypeSE.MTBill.Value, Settings.ParametersService.EnableSubstituteItems()),
                                    Trade.Common.Resources.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
                                _quantity.Value = maxQty;

                                if (_docTypeHasDiscount)
                                {
                                    // The discounted price is used when that control exists,
                                    // otherwise the initial price.
                                    decimal price = _existDiscountPriceControl ? _discountPrice.Value : _initPrice.Value;
                                    _summa.Value = (price * _quantity.Value).RoundAs(2);
                                }
                            }

                            _partiesGrid.ItemsSource = _mtCodeSelectedPartiesList;
                        }
                        else
                        {
                            // With manual selection, the expense quantities saved in the document
                            // are copied onto the matching rows of the freshly loaded party list.
                            List<PartyRow> mtExpDocSelectedPartiesList = _mtExpDocSelectedPartiesList
                                .FindAll(FindGridRowInList);
                            if (mtExpDocSelectedPartiesList.Count > 0)
                            {
                                foreach (PartyRow row in mtExpDocSelectedPartiesList)
                                {
                                    // The saved row's Base and Row are stored in fields just
                                    // before the Find that uses FindRowInList, so each lookup runs
                                    // with the current row's keys. Saved parties that no longer
                                    // appear are ignored.
                                    _partyBase = row.Base;
                                    _partyRowId = row.Row;
                                    PartyRow result = _mtCodeSelectedPartiesList.Find(FindRowInList);

                                    if (result != null)
                                    {
                                        // Without negative-expense permission, a saved quantity is
                                        // capped at what the party now holds: saved 5, held 3
                                        // gives 3. With permission, the saved value is kept as is.
                                        if (!_storageAllowNegExp)
                                        {
                                            result.ExpQty = (result.Qty >= row.ExpQty) ? row.ExpQty : result.Qty;
                                        }
                                        else
                                        {
                                            result.ExpQty = row.ExpQty;
                                        }
                                    }
                                }

                                // Refreshes the grid so its total summaries include the ExpQty
                                // values set above.
                                if (_showPartyColInBill)
                                    _partiesGrid.Grid.RefreshData();

                                // If the parties' total differs from the row quantity, the
                                // quantity is reset to that total after a warning with the
                                // difference. Example: total 4, quantity 6 gives -2 and quantity
                                // 4; the sum is then recomputed for discount document types.
                                decimal totalQty = Convert.ToDecimal(_expQuantityCol.TotalSummaries[0].Value);

                                if (_quantity.Value != totalQty)
                                {
                                    MessageBox.Show(DocumentHelpers.FormNegativeQuantityMessage(totalQty - _quantity.Value, _storage.Code, _itemCode.Code, _docDate, _docType == DocumentTypeSE.MTBill.Value, Settings.ParametersService.EnableSubstituteItems()), Trade.Common.Resources.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
                                    _quantity.Value = totalQty;

                                    if (_docTypeHasDiscount)
                                    {
                                        decimal price = _existDiscountPriceControl ? _discountPrice.Value : _initPrice.Value;
                                        _summa.Value = (price * _quantity.Value).RoundAs(2);
                                    }
                                }
                            }
                        }
                    }
                }

                // For document types without discounts, auto selection runs Party_Changed once the
                // fields are loaded.
                if (!_docTypeHasDiscount)
                {
                    if (!_party.IsChecked.Value) Party_Changed();
                }

                // Windows that cannot add rows are locked after loading.
                if (!_allowAddRowAndNotViewMode)
                    SetReadOnly();
            }
            else
            {
                // A new row takes the next row id. Invoice and complectation rows with no item
                // type default to goods, and discount types start from the document's discount
                // percent.
                _rowId = _maxRowId;
                if (_docTypeHasDiscount ||
                    _docType == DocumentTypeSE.MTComplectation.Value)
                {
                    if (_docType == DocumentTypeSE.MTInvoice.Value ||
                        _docType == DocumentTypeSE.MTComplectation.Value)
                    {
                        if (string.IsNullOrWhiteSpace(_itemType.Code))
                        {
                            _iItemTypeCode = ItemTypesSE.Goods.Value;
                            _itemType.Code = _iItemTypeCode;
                        }
                    }

                    if (_existDiscountPercentControl)
                        _discountPercent.EditValue = _docDiscountPercent;
                }
                else
                {
                    // Other document types with the party column start new rows on auto selection
                    // and apply it through Party_Changed.
                    if (_showPartyColInBill)
                    {
                        _party.IsChecked = false;
                        Party_Changed();
                    }
                }
            }

            // Set only after every control has been filled.
            _editableMode = true;
        }

        /// <summary>
        /// Copies an invoice source row into the controls and reports through isPartySelected
        /// whether its parties were picked by hand; a null IsPartySelected counts as false.
        /// </summary>
        private void InnerLoadForInvoice(out bool isPartySelected)
        {
            if (_mode == DialogWindowMode.CreateCopyMode)
                _rowId = _maxRowId;
            else
            {
                _rowId = _mtInvoiceSourceRow.RowID;
                _oldItemCode = _mtInvoiceSourceRow.ItemCode;
            }

            _storage.Code = _mtInvoiceSourceRow.Storage;
            _itemType.Code = _mtInvoiceSourceRow.ItemType;
            // As for returns, a row stored outside the document's storage re-reads the retail flag
            // and the negative-expense permission for its own storage.
            if (_storage.Code != _docStorage)
            {
                var storage = TradeSettings.TradeCacheService.Storage.GetItem(_storage.Code);
                _storageRetail = storage?.Retail ?? false;
                _storageAllowNegExp = TradeSettings.CreateTradeClient().CommonServices.IsNegativExpAllow(_storage.Code);
            }

            _itemCode.Code = _mtInvoiceSourceRow.ItemCode;
            _itemName.Text = _mtInvoiceSourceRow.ItemName;
            _unit.Code = _mtInvoiceSourceRow.UnitCode;
            _quantity.Value = _mtInvoiceSourceRow.Quantity;
            _initPrice.Value = _mtInvoiceSourceRow.Price;

            if (_existDiscountPercentControl)
                _discountPercent.Value = _mtInvoiceSourceRow.Discount;

            if (_existDiscountPriceControl)
                _discountPrice.Value = _mtInvoiceSourceRow.DiscountPrice;

            // Bonus and environmental-fee fields are copied only when their controls or settings
            // are enabled.
            if (_existBonusControl)
            {
                _usedBonus.Value = _mtInvoiceSourceRow.UsedBonus;
                _accumulatedBonus.Value = _mtInvoiceSourceRow.AccumulatedBonus;
            }

            _summa.Value = _mtInvoiceSourceRow.Summa;
            // _iItemTypeCode follows the row so that Load's goods check sees the invoice row's
            // real type.
            _iItemTypeCode = _mtInvoiceSourceRow.ItemType;
            isPartySelected = _mtInvoiceSourceRow.IsPartySelected.HasValue && _mtInvoiceSourceRow.IsPartySelected.Value;

            if (_vatEnabled)
                _vat.IsChecked = _mtInvoiceSourceRow.VAT;

            _rowDesc.Text = _mtInvoiceSourceRow.RowDescription;

            if (_useEnvFees)
            {
                _envFeePercent.Value = _mtInvoiceSourceRow.EnvFeePercent;
                _envFeeSumma.Value = _mtInvoiceSourceRow.EnvFeeSumma;
            }

            // A VAT-enabled row with VAT ticked has its deal type cleared and locked. In any other
            // case the stored DealType string is matched against each AccDealTypesSE Value as text
            // and its ValueUI is shown; when nothing matches, the code is empty.
            if (_vatEnabled)
            {
                if (_vat.IsChecked.Value)
                {
                    _dealType.Code = "";
                    _dealType.IsReadOnly = true;
                }
                else
                {
                    _dealType.IsReadOnly = false;
                    _dealType.Code = AccDealTypesSE.List.Where(item => item.Value.ToString() == _mtInvoiceSourceRow.DealType).Select(item => item.ValueUI).FirstOrDefault()?.ToString() ?? "";
                }
            }
            else
            {
                _dealType.IsReadOnly = false;
                _dealType.Code = AccDealTypesSE.List.Where(item => item.Value.ToString() == _mtInvoiceSourceRow.DealType).Select(item => item.ValueUI).FirstOrDefault()?.ToString() ?? "";
            }

            // Same material lookup as in Load: run only when editable, throws for an unknown
            // non-blank item code, and sets the expense method, the base-unit flag and the unit
            // list.
            if (_allowAddRowAndNotViewMode)
            {
                var cacheRow = TradeSettings.TradeCacheService.Material.GetItem(_itemCode.Code);
                if (cacheRow != null)
                {
                    _expMethod = cacheRow.ExpenseMethod;
                    _isBaseUnit = cacheRow.Unit == _unit.Code;
                    _unit.DataView = new MTQntUnits(_itemCode.Code, false, false, "", "0");
                }
                else if (!string.IsNullOrWhiteSpace(_itemCode.Code))
                    throw new ASException(string.Format(Trade.Common.Resources.MaterialNotExist, _itemCode.Code));
            }
        }
        #endregion
    }
}
