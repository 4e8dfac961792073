/*
 * The dialog adds, edits or shows one part row in the parts list of an `MTDecomplectationWindow`.
 * `Invoke` creates the controls, wires their handlers and shows the dialog modally. On activation
 * the dialog copies values from a source row. While the user edits, the change handlers keep
 * quantity, price and sum consistent with each other. `_editableMode` stops one handler's
 * programmatic writes from setting off the others. On save, validation rejects duplicate part
 * codes, writes the values into the window's list and grid, and in new mode advances the window's
 * `_maxRowID`. The kit's list of parts is held in a static field and is used to prefill quantity
 * and price when a part material is chosen.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Documents;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.DropDownDataProvider;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;
using System.Windows;
using QuataVik.SME.Common.Extensions;

namespace QuataVik.SME.Trade.UI.OtherWindows
{
    public class MTDecomplectationRowAddEditDialog : DialogWindow
    {
        private DropDownControl _mtGroup;
        private DropDownControl _mtCode;
        private DropDownControl _qntUnit;
        private PopupCalcEditExt _quantity;
        private PopupCalcEditExt _pricePart;
        private PopupCalcEditExt _summaPart;
        private int _rowID;
        /// <summary>
        /// The kit part whose `ItemId` matches the chosen material, or null when none matches. It
        /// is set on activation and when the code changes, and cleared when the code becomes
        /// invalid.
        /// </summary>
        private MaterialCacheRow.ComplectPartRow _mtComplectsRow;
        /// <summary>
        /// Static, so it is shared by every instance. It is only reassigned in the constructor when
        /// adding is allowed and the kit material is found in the cache; otherwise it keeps the
        /// list an earlier dialog loaded.
        /// </summary>
        private static List<MaterialCacheRow.ComplectPartRow> _mtComplectPartsRows;
        private readonly MTDecomplectationWindow.MTDecomplectationSpecificationRow _sourceRow;
        /// <summary>
        /// False while code writes control values itself, so the `EditValueChanged` handlers skip
        /// their recalculation. It is true during normal user editing.
        /// </summary>
        private bool _editableMode;
        /// <summary>
        /// Computed once in the constructor. It decides whether the group selector exists and
        /// whether a loaded row is made read-only.
        /// </summary>
        private readonly bool _allowAddRowAndNotViewMode;

        private readonly MTDecomplectationWindow _mtDecomplectation;
        /// <summary>
        /// Counts the rows added by successful saves in new mode, including each row saved before
        /// Next is pressed.
        /// </summary>
        public int AddedRows { get; set; }

        public MTDecomplectationRowAddEditDialog(
            DialogWindowMode mode,
            MTDecomplectationWindow mtDecomplectation,
            MTDecomplectationWindow.MTDecomplectationSpecificationRow sourceRow = null)
            : base(null)
        {
            Mode = mode;
            _mtDecomplectation = mtDecomplectation;

            // Editing is allowed when the document is not yet stored in the database or is in the
            // Processed state, and the mode is not view. For example, a stored document in another
            // state opened in edit mode gives false.
            _allowAddRowAndNotViewMode = (!mtDecomplectation.PO.StoredInDb
                                          || mtDecomplectation.PO.State == DocumentStateSE.Processed.Value)
                                         && mode != DialogWindowMode.ViewMode;
            if (_allowAddRowAndNotViewMode)
            {
                // Loads the kit material by the window's complect code so that its part
                // definitions can later supply default quantity and price.
                var mt = TradeSettings.TradeCacheService.Material.GetItem(mtDecomplectation._complect.Code, false);
                if (mt != null)
                {
                    _mtComplectPartsRows = mt.ComplectParts;
                }
            }
            AddedRows = 0;
            Owner = mtDecomplectation;
            // In new mode a non-null source row acts as a template: its values are copied on
            // activation, but it gets a fresh row ID.
            if (sourceRow != null)
            {
                _sourceRow = sourceRow;
            }
            Caption = Trade.Common.Resources.MTComplectPart;
        }

        public bool? Invoke()
        {
            // The group selector is only created when editing is allowed.
            if (_allowAddRowAndNotViewMode)
            {
                _mtGroup = AddDropDownControl("MTGroup", QuataVik.SME.Common.Resources.Group, new GoodsGroups());
                _mtGroup.EditValueChanged += MTGroup_EditValueChanged;
            }
            // Each control is built from the matching column of the window's ComplectPartsList
            // grid definition.
            _mtCode = AddDropDownControl(_mtDecomplectation.Definition.Grids["ComplectPartsList"].Columns["ItemCode"], new GoodsFilter(false, ItemTypesSE.Goods.Value));
            _mtCode.ClickDropDown += MTCode_ClickDropDown;
            _mtCode.EditValueChanged += MTCode_EditValueChanged;
            _mtCode.EditAdditionalValueChanged += MTCode_EditAdditionalValueChanged;

            _qntUnit = AddDropDownControl(_mtDecomplectation.Definition.Grids["ComplectPartsList"].Columns["UnitCode"], new QntUnits());
            _qntUnit.ClickDropDown += QntUnit_ClickDropDown;
            _qntUnit.EditValueChanged += QntUnit_EditValueChanged;

            _quantity = AddNumericControl(_mtDecomplectation.Definition.Grids["ComplectPartsList"].Columns["Quantity"], true);
            _quantity.EditValueChanged += Quantity_EditValueChanged;
            _pricePart = AddNumericControl(_mtDecomplectation.Definition.Grids["ComplectPartsList"].Columns["PricePart"], true);
            _pricePart.EditValueChanged += PricePart_EditValueChanged;
            _summaPart = AddNumericControl(_mtDecomplectation.Definition.Grids["ComplectPartsList"].Columns["SummaPart"], true);
            _summaPart.EditValueChanged += SummaPart_EditValueChanged;

            // Handlers must be attached before `ShowDialog`, because the call blocks until the
            // dialog closes.
            WindowActivated += DecomplectationRow_WindowActivated;
            WindowValidation += DecomplectationRow_WindowValidation;

            NextPressed += DecomplectationRow_NextPressed;
            return ShowDialog();
        }

        private void DecomplectationRow_WindowActivated(DialogWindow window)
        {
            // Turned off so that filling the controls below does not trigger `UpdateMaterialData`
            // or the sum and price recalculation.
            _editableMode = false;
            if (_sourceRow != null)
            {
                if (Mode == DialogWindowMode.NewMode)
                {
                    // A template row in new mode takes the next ID from the window's counter. The
                    // counter only grows on a successful save, so a cancelled dialog uses no ID.
                    _rowID = _mtDecomplectation._maxRowID;
                }
                else
                {
                    _rowID = _sourceRow.RowID;
                }

                _mtCode.Code = _sourceRow.ItemCode;
                _qntUnit.Code = _sourceRow.UnitCode;
                _quantity.Value = _sourceRow.Quantity;
                _pricePart.Value = _sourceRow.PricePart;
                _summaPart.Value = _sourceRow.SummaPart;

                // In view mode the unit list is not narrowed and no kit part is looked up.
                if (!string.IsNullOrWhiteSpace(_mtCode.Code) && Mode != DialogWindowMode.ViewMode)
                {
                    var mt = TradeSettings.TradeCacheService.Material.GetItem(key: _mtCode.Code);
                    if (mt != null)
                    {
                        // Limits the unit choices to the units defined for this material, then
                        // revalidates the loaded unit against that list.
                        _qntUnit.DataView = new MTQntUnits(mt.MTCode, false, false, "", "0", true);
                        _qntUnit.DoValidate();
                    }
                    _mtComplectsRow = GetComplectPartsRowBySourceID(_sourceRow.ItemID);
                }

                if (!_allowAddRowAndNotViewMode)
                {
                    SetControlsReadonly(true);
                }
            }
            else if (Mode == DialogWindowMode.NewMode)
            {
                _rowID = _mtDecomplectation._maxRowID;
            }
            // Editing is turned back on only after all loaded values are in place.
            ControlsHelper.SetFocus(_mtCode, true);
            _editableMode = true;
        }

        private void MTCode_EditAdditionalValueChanged(object sender, EventArgs e)
        {
            UpdateMaterialData();
        }

        /// <summary>
        /// After a group change, rebuilds the unit list for the current material if the code is
        /// still valid. If a group is set and the code no longer validates, all fields are cleared.
        /// </summary>
        private void MTGroup_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (_mtGroup.DoValidate() && !string.IsNullOrWhiteSpace(_mtCode.Code) && _mtCode.DoValidate()
                && TradeSettings.TradeCacheService.Material.GetItem(key: _mtCode.Code) != null)
            {
                _qntUnit.DataView = new MTQntUnits(_mtCode.Code, false, false, "", "0", true);
            }

            if (!string.IsNullOrWhiteSpace(_mtGroup.Code) && !string.IsNullOrWhiteSpace(_mtCode.Code) && !_mtCode.DoValidate())
            {
                CleanAllField(true);
            }
        }

        /// <summary>
        /// A valid code triggers a reload of the material defaults only during user editing, so
        /// values loaded on activation are not overwritten. An empty or invalid code widens the
        /// unit list to the group's goods units and drops the unit and the matched part.
        /// </summary>
        private void MTCode_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(_mtCode.Code) && _mtCode.DoValidate())
            {
                if (_editableMode)
                {
                    UpdateMaterialData();
                }
            }
            else
            {
                _qntUnit.DataView = new MTQntUnits(_mtGroup.Code, false, false, "", ItemTypesSE.Goods.Value, true);
                _qntUnit.Code = "";
                _mtComplectsRow = null;
            }
        }

        private void MTCode_ClickDropDown(object sender, DropDownControlEventArgs e)
        {
            // Opens a browser of goods filtered by the selected group. Setting `e.Cancel`
            // suppresses the control's own drop-down.
            var mtBrowseView = new GoodsFilter(itemType: ItemTypesSE.Goods.Value, group: _mtGroup.Code, likeName: "", applyDefaultDataViewDefinition: true, partnerCode: "");
            var browser = new ModalBrowser(mtBrowseView, false, true) { LookUpValue = _mtCode.Code, Owner = e.Owner, Left = e.Left, Top = e.Top };
            if (browser.Show(false))
            {
                _mtCode.Code = (string)mtBrowseView.ValueMember(browser.SelectedRowIndex);
            }
            e.Cancel = true;
        }

        /// <summary>
        /// With a valid code, the method returns without cancelling, so the unit control's own list
        /// (already narrowed to that material) opens. Otherwise it browses units across the group's
        /// goods, and picking one also sets the material code from that row's key.
        /// </summary>
        private void QntUnit_ClickDropDown(object sender, DropDownControlEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(_mtCode.Code) && _mtCode.DoValidate())
            {
                return;
            }
            var mtBrowseView = new MTQntUnits(_mtGroup.Code, false, false, "", ItemTypesSE.Goods.Value, true);
            var browser = new ModalBrowser(mtBrowseView, false, true) { Owner = e.Owner, Left = e.Left, Top = e.Top };
            if (browser.Show(false))
            {
                // Null when the selected row's key is not a `MTQntUnitDataProvider` key; the code
                // then stays unchanged while the unit is still set.
                var material = mtBrowseView.KeyMember(browser.SelectedRowIndex) as MTQntUnitDataProvider.DataRow.Key;
                if (material != null)
                {
                    var item = TradeSettings.TradeCacheService.Material.GetItemById(material.MTID, false);
                    if (item != null)
                    {
                        _mtCode.Code = item.MTCode;
                        _mtCode.DoValidate();
                    }
                }
                _qntUnit.Code = (string)mtBrowseView.ValueMember(browser.SelectedRowIndex);
            }

            e.Cancel = true;
        }

        private void QntUnit_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(_qntUnit.Code) && _qntUnit.DoValidate()
                                                               && !string.IsNullOrWhiteSpace(_mtCode.Code) && _mtCode.DoValidate()
                                                               && _editableMode)
            {
                // Raises `ASException` when a valid code has no cache entry.
                if (TradeSettings.TradeCacheService.Material.GetItem(key: _mtCode.Code) == null)
                {
                    throw new ASException(string.Format(Trade.Common.Resources.MaterialNotExist, _mtCode.Code));
                }
            }
        }

        /// <summary>
        /// Fills unit, quantity, price and sum from the material and the kit definition. Quantity
        /// is the per-kit part quantity times the document's quantity, rounded to 3 places; for
        /// example 2.5 × 3 gives 7.5. A material that is not a kit part gets zero quantity and
        /// price.
        /// </summary>
        private void UpdateMaterialData()
        {
            try
            {
                var mt = TradeSettings.TradeCacheService.Material.GetItem(key: _mtCode.Code);
                if (mt == null)
                {
                    throw new ASException(string.Format(Trade.Common.Resources.MaterialNotExist, _mtCode.Code));
                }
                _qntUnit.DataView = new MTQntUnits(_mtCode.Code, false, false, "", "0", true);

                // Turned off so that setting quantity and price does not fire their recalculation;
                // the sum is then computed once explicitly below.
                _editableMode = false;
                _qntUnit.Code = mt.Unit;

                _mtComplectsRow = GetComplectPartsRowBySourceID(mt.Id);
                if (_mtComplectsRow != null)
                {
                    _quantity.EditValue = (_mtComplectsRow.Quantity * _mtDecomplectation._quantity.Value).RoundAs(3);
                    _pricePart.EditValue = _mtComplectsRow.PricePart;
                }
                else
                {
                    _quantity.EditValue = decimal.Zero;
                    _pricePart.EditValue = decimal.Zero;
                }
                _summaPart.EditValue = PriceHelper.CalculateSum(_pricePart.Value, _quantity.Value);
                _summaPart.DoValidate();

                _editableMode = true;
            }
            catch (Exception ex)
            {
                // Errors are reported through the shared handler and are not passed on to the
                // event source.
                Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Linear search of the shared kit part list that returns the first row with the given item
        /// ID. It returns null when the list was never loaded or nothing matches.
        /// </summary>
        private static MaterialCacheRow.ComplectPartRow GetComplectPartsRowBySourceID(int sourceId)
        {
            MaterialCacheRow.ComplectPartRow res = null;
            if (_mtComplectPartsRows != null)
            {
                foreach (MaterialCacheRow.ComplectPartRow row in _mtComplectPartsRows)
                {
                    if (row.ItemId == sourceId)
                    {
                        res = row;
                        break;
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// A non-null quantity change during user editing recomputes the sum from price and
        /// quantity. The guard stops the sum handler from recomputing the price in turn.
        /// </summary>
        private void Quantity_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (e.NewValue != null)
            {
                if (_editableMode)
                {
                    _editableMode = false;
                    _summaPart.EditValue = PriceHelper.CalculateSum(_pricePart.Value, _quantity.Value);
                    _summaPart.DoValidate();
                    _editableMode = true;
                }
            }
        }

        /// <summary>
        /// Same as the quantity handler: a price change recomputes the sum, with the guard
        /// preventing a loop back into the price.
        /// </summary>
        private void PricePart_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (e.NewValue != null)
            {
                if (_editableMode)
                {
                    _editableMode = false;
                    _summaPart.EditValue = PriceHelper.CalculateSum(_pricePart.Value, _quantity.Value);
                    _summaPart.DoValidate();
                    _editableMode = true;
                }
            }
        }

        /// <summary>
        /// A sum change works the price back as sum divided by quantity, rounded to 3 places; for
        /// example 100 / 3 gives 33.333. It is skipped when quantity is zero or negative, which
        /// avoids division by zero.
        /// </summary>
        private void SummaPart_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (e.NewValue != null)
            {
                if (_editableMode)
                {
                    if (_quantity.Value > decimal.Zero)
                    {
                        _editableMode = false;
                        _pricePart.EditValue = (_summaPart.Value / _quantity.Value).RoundAs(3);
                        _pricePart.DoValidate();
                        _editableMode = true;
                    }
                }
            }
        }

        /// <summary>
        /// Runs on save. Any exception marks the result invalid, so the dialog stays open.
        /// </summary>
        private void DecomplectationRow_WindowValidation(object sender, DialogWindowValidationArgs args)
        {
            try
            {
                foreach (var row in _mtDecomplectation._mtComplectPartsList)
                {
                    // In new mode any existing row with the same code is rejected. In edit mode a
                    // row is rejected only if another row has the code and the code differs from
                    // the edited row's original. View mode never matches.
                    if (_mtCode.Code == row.ItemCode
                        && (Mode == DialogWindowMode.NewMode
                            || (row.RowID != _rowID && Mode == DialogWindowMode.EditMode && _mtCode.Code != _sourceRow?.ItemCode)))
                    {
                        throw new ASException(string.Format(Trade.Common.Resources.WrongComplectPart, _mtCode.Code, _mtDecomplectation._complect.Code));
                    }
                }
                MTDecomplectationWindow.MTDecomplectationSpecificationRow item;
                if (Mode == DialogWindowMode.NewMode)
                {
                    item = new MTDecomplectationWindow.MTDecomplectationSpecificationRow();
                    // The new row is appended before its fields are set, so its index is `Count -
                    // 1` when it is added to the grid below.
                    _mtDecomplectation._mtComplectPartsList.Add(item);
                }
                else
                {
                    item = _sourceRow;
                }
                var addingRowEventArgs = new DocumentGridAddingRowEventArgs(_mtDecomplectation._mtComplectPartsGrid);

                var mt = TradeSettings.TradeCacheService.Material.GetItem(key: _mtCode.Code);
                if (mt == null)
                {
                    throw new ASException(string.Format(Trade.Common.Resources.MaterialNotExist, _mtCode.Code));
                }

                item.ItemID = mt.Id;
                item.ItemCode = mt.MTCode;
                item.ItemName = mt.Caption;
                item.UnitCode = _qntUnit.Code;
                // The unit's short name comes from the unit cache and is empty when the unit is
                // unknown.
                var unit = TradeSettings.TradeCacheService.QntUnit.GetItem(item.UnitCode, false);
                if (unit != null)
                {
                    item.UnitBrief = unit.Brief;
                }
                else
                {
                    item.UnitBrief = "";
                }
                item.Quantity = _quantity.Value;
                item.PricePart = _pricePart.Value;
                item.SummaPart = _summaPart.Value;

                // Only new rows take the reserved ID and advance the window's counter. Edited rows
                // are changed in place.
                if (Mode == DialogWindowMode.NewMode)
                {
                    item.RowID = _rowID;
                    _mtDecomplectation._maxRowID++;
                    AddedRows++;
                    addingRowEventArgs.RowNumber = _mtDecomplectation._mtComplectPartsList.Count - 1;
                    _mtDecomplectation._mtComplectPartsGrid.InnerAddRow(addingRowEventArgs);
                }

                // Totals are refreshed and grid editing is committed in both modes, so edits to
                // existing rows also show.
                _mtDecomplectation._mtComplectPartsGrid.Grid.UpdateTotalSummary();
                _mtDecomplectation._mtComplectPartsGrid.View.CommitEditing();
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
                args.isValid = false;
                // In new mode focus returns to the code control, where a duplicate or unknown
                // material is corrected.
                if (Mode == DialogWindowMode.NewMode)
                {
                    args.SetFocusWhenInvalidSave = _mtCode;
                }
            }
        }

        /// <summary>
        /// Prepares the next new row. Only quantity is cleared; code, unit, price and sum stay as
        /// they were. The row ID is reread from the counter the last save advanced.
        /// </summary>
        private void DecomplectationRow_NextPressed(object sender, EventArgs e)
        {
            _editableMode = false;
            CleanAllField(false);
            _rowID = _mtDecomplectation._maxRowID;
            ControlsHelper.SetFocus(_mtCode, true);
            _editableMode = true;
        }

        /// <summary>
        /// With true it clears code, unit, price, sum and quantity; with false only quantity. Each
        /// write raises that control's change handler, so clearing the code also resets the unit
        /// list.
        /// </summary>
        private void CleanAllField(bool isCleanItemCodeField = true)
        {
            if (isCleanItemCodeField)
            {
                _mtCode.Code = "";
                _qntUnit.Code = "";
                _pricePart.EditValue = decimal.Zero;
                _summaPart.EditValue = decimal.Zero;
            }
            _quantity.EditValue = decimal.Zero;
        }
    }
}
