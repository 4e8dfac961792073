/*
 * Runs a modal dialog that adds, edits or shows one specification row of the import receipt window
 * passed in, and writes the result straight into that window's row list and grid. Invoke builds
 * the controls from the owner's MTList grid columns, subscribes handlers and shows the dialog. On
 * activation the controls are filled from the source row or left empty. Validation copies the
 * control values into a new or existing row, and Next clears the form for another new row. Editing
 * quantity, price or amount recomputes amount, customs amount, customs duty and VAT amount in a
 * chain, and the _editableMode flag stops the handlers fired by these programmatic updates from
 * recalculating again.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Client.Routes;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.DropDownDataProvider;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.LayoutControl;
using System;
using System.Windows;
using System.Windows.Controls;

namespace QuataVik.SME.Trade.UI.OtherWindows;

public class MTIncomeImportRowAddEditDialog : DialogWindow
{
    /// <summary>
    /// Group filter: its code narrows the goods browser and the material-unit lists used when no
    /// valid material is chosen.
    /// </summary>
    private DropDownControl _mtGroup;

    private DropDownControl _mtCode;

    private DropDownControl _qntUnit;

    private PopupCalcEditExt _quantity;

    private PopupCalcEditExt _price;

    private PopupCalcEditExt _summa;

    private PopupCalcEditExt _customSumma;

    private PopupCalcEditExt _customPercent;

    private PopupCalcEditExt _customDuty;

    private CheckEditExt _vat;

    private PopupCalcEditExt _vatSumma;

    /// <summary>
    /// This field and the country, producer and property dropdowns below stay null when their
    /// parameter hides them, so every use checks for null first.
    /// </summary>
    private DateEditControl _useLife;

    private DropDownControl _country;

    private DropDownControl _producer;

    private DropDownControl _property1;

    private DropDownControl _property2;

    /// <summary>
    /// Row ID given to a row saved in new mode; taken from the owner's _maxRowID, which is only
    /// advanced after a row is actually added.
    /// </summary>
    private int _rowID;

    /// <summary>
    /// In edit and view mode this row is updated on save; in new mode its values are only copied
    /// into the controls and a fresh row is created on save.
    /// </summary>
    private readonly Documents.MTIncomeImportWindow.MTIncomeImportSpecificationRow _sourceRow;

    /// <summary>
    /// False while code is setting control values, so change handlers skip their recalculation;
    /// every handler that clears it sets it back to true when done.
    /// </summary>
    private bool _editableMode;

    /// <summary>
    /// When false, the controls for a loaded source row are made read-only.
    /// </summary>
    private readonly bool _allowAddRowAndNotViewMode;

    private readonly Documents.MTIncomeImportWindow _incomeImport;

    /// <summary>
    /// Counts the rows appended in new mode, including each save followed by Next, so the caller
    /// can tell whether anything was added.
    /// </summary>
    public int AddedRows { get; set; }

    /// <summary>
    /// VAT percentage read once from the parameters service when the dialog is created; used by
    /// UpdateVATSumma.
    /// </summary>
    private readonly decimal _tradeConstVAT = ParametersExtensions.VAT(Settings.ParametersService);

    /// <summary>
    /// Builds no controls; Invoke must be called to create them and show the window. The caption is
    /// the new-material text in every mode.
    /// </summary>
    public MTIncomeImportRowAddEditDialog(DialogWindowMode mode, Documents.MTIncomeImportWindow incomeImportWindow, Documents.MTIncomeImportWindow.MTIncomeImportSpecificationRow sourceRow = null) : base((Window)null)
    {
        base.Mode = mode;
        _incomeImport = incomeImportWindow;
        _allowAddRowAndNotViewMode = _incomeImport._mtIncomeImportGrid.AllowAdd && mode != DialogWindowMode.ViewMode;
        AddedRows = 0;
        base.Owner = incomeImportWindow;
        if (sourceRow != null)
        {
            _sourceRow = sourceRow;
        }
        base.Caption = Common.Resources.NewMaterialInMtIncome;
    }

    /// <summary>
    /// Controls are added in layout order, and the optional date, country, producer and property
    /// controls only when their parameter is on; window handlers are attached last and the
    /// ShowDialog result is returned.
    /// </summary>
    public bool? Invoke()
    {
        _mtGroup = AddDropDownControl("MTGroup", QuataVik.SME.Common.Resources.Group, new GoodsGroups());
        _mtGroup.EditValueChanged += MTGroup_EditValueChanged;
        // Column definitions come from the owning window's MTList grid, so these fields follow
        // that grid's columns.
        _mtCode = AddDropDownControl(_incomeImport.Definition.Grids["MTList"].Columns["MTCode"], new GoodsFilter());
        _mtCode.ClickDropDown += MTCode_ClickDropDown;
        _mtCode.EditValueChanged += MTCode_EditValueChanged;
        _mtCode.EditAdditionalValueChanged += MTCode_EditAdditionalValueChanged;
        _qntUnit = AddDropDownControl(_incomeImport.Definition.Grids["MTList"].Columns["UnitCode"], new QntUnits());
        _qntUnit.ClickDropDown += QntUnit_ClickDropDown;
        _qntUnit.EditValueChanged += QntUnit_EditValueChanged;
        _quantity = AddNumericControl(_incomeImport.Definition.Grids["MTList"].Columns["Quantity"]);
        _quantity.EditValueChanged += Quantity_EditValueChanged;
        LayoutGroupExt layoutGroupExt = AddHorizontalLayoutGroup();
        _price = AddNumericControl(layoutGroupExt, _incomeImport.Definition.Grids["MTList"].Columns["Price"]);
        ((LayoutItemWithRequired)_price.Parent).Label = ((_incomeImport._currCode.Code == "AMD") ? Common.Resources.PriceSumma : Common.Resources.PriceSummaCurr);
        _price.EditValueChanged += Price_EditValueChanged;
        _summa = AddNumericControl(layoutGroupExt, _incomeImport.Definition.Grids["MTList"].Columns["Summa"]);
        _summa.EditValueChanged += Summa_EditValueChanged;
        _customSumma = AddNumericControl(_incomeImport.Definition.Grids["MTList"].Columns["CustomSumma"]);
        _customSumma.EditValueChanged += CustomSumma_EditValueChanged;
        LayoutGroupExt layoutGroupExt2 = AddHorizontalLayoutGroup();
        _customPercent = AddNumericControl(layoutGroupExt2, _incomeImport.Definition.Grids["MTList"].Columns["CustomPercent"]);
        _customPercent.EditValueChanged += CustomPercent_EditValueChanged;
        _customDuty = AddNumericControl(layoutGroupExt2, _incomeImport.Definition.Grids["MTList"].Columns["CustomDuty"]);
        _customDuty.EditValueChanged += CustomDuty_EditValueChanged;
        _vat = AddBooleanControl(_incomeImport.Definition.Grids["MTList"].Columns["VAT"]);
        _vat.EditValueChanged += VAT_EditValueChanged;
        // VAT amount has no change handler; it is only recomputed from customs amount, duty and
        // the VAT flag.
        _vatSumma = AddNumericControl(_incomeImport.Definition.Grids["MTList"].Columns["VATSumma"]);
        if (Trade.Common.Parameters.ParametersExtensions.ShowPartyUSEABLEDATE(Settings.ParametersService))
        {
            _useLife = AddDateControl(_incomeImport.Definition.Grids["MTList"].Columns["UseLife"]);
        }
        if (Trade.Common.Parameters.ParametersExtensions.ShowPartyCountry(Settings.ParametersService))
        {
            _country = AddDropDownControl(_incomeImport.Definition.Grids["MTList"].Columns["Country"], new Countries());
        }
        if (Trade.Common.Parameters.ParametersExtensions.ShowPartyProducer(Settings.ParametersService))
        {
            _producer = AddDropDownControl(_incomeImport.Definition.Grids["MTList"].Columns["Producer"], new Producer());
        }
        if (Trade.Common.Parameters.ParametersExtensions.ShowPartyProperty1(Settings.ParametersService))
        {
            _property1 = AddDropDownControl(_incomeImport.Definition.Grids["MTList"].Columns["Property1"], new PropertyList(""));
            // Property dropdowns start read-only; SetReadOnlyProperties unlocks one when the
            // chosen material defines a property list for it.
            _property1.IsReadOnly = true;
            _property1.EditValueChanged += Property1_EditValueChanged;
            // Before the add or edit browser opens, the current code is validated and copied into
            // the PropertyList's DestCode.
            _property1.ClickAddDropDown += delegate
            {
                _property1.DoValidate();
                ((PropertyList)_property1.DataView).DestCode = _property1.Code;
            };
            _property1.ClickEditDropDown += delegate
            {
                _property1.DoValidate();
                ((PropertyList)_property1.DataView).DestCode = _property1.Code;
            };
        }
        if (Trade.Common.Parameters.ParametersExtensions.ShowPartyProperty2(Settings.ParametersService))
        {
            _property2 = AddDropDownControl(_incomeImport.Definition.Grids["MTList"].Columns["Property2"], new PropertyList(""));
            _property2.IsReadOnly = true;
            _property2.EditValueChanged += Property2_EditValueChanged;
            _property2.ClickAddDropDown += delegate
            {
                _property2.DoValidate();
                ((PropertyList)_property2.DataView).DestCode = _property2.Code;
            };
            _property2.ClickEditDropDown += delegate
            {
                _property2.DoValidate();
                ((PropertyList)_property2.DataView).DestCode = _property2.Code;
            };
        }
        // Handlers are attached after all controls exist, because the activation handler fills
        // them.
        WindowActivated += IncomeImportRow_WindowActivated;
        WindowValidation += IncomeImportRow_WindowValidation;
        NextPressed += IncomeImportRow_NextPressed;
        return ShowDialog();
    }

    /// <summary>
    /// _editableMode stays false while the source row is loaded, so setting quantity, price or
    /// material does not recompute amounts or reset the loaded values. In new mode with a source
    /// row the copy gets the next free row ID instead of the source's. The group field is not
    /// restored.
    /// </summary>
    private void IncomeImportRow_WindowActivated(DialogWindow window)
    {
        _editableMode = false;
        if (_sourceRow != null)
        {
            if (base.Mode == DialogWindowMode.NewMode)
            {
                _rowID = _incomeImport._maxRowID;
            }
            else
            {
                _rowID = _sourceRow.RowID;
            }
            _mtCode.Code = _sourceRow.MTCode;
            _qntUnit.Code = _sourceRow.UnitCode;
            _quantity.Value = _sourceRow.Quantity;
            _price.Value = _sourceRow.Price;
            _summa.Value = _sourceRow.Summa;
            _customSumma.Value = _sourceRow.CustomSumma;
            _customPercent.Value = _sourceRow.CustomPercent;
            _customDuty.Value = _sourceRow.CustomDuty;
            _vat.IsChecked = _sourceRow.VAT;
            _vatSumma.Value = _sourceRow.VATSumma;
            if (_useLife != null)
            {
                _useLife.EditValue = _sourceRow.UseLife;
            }
            if (_country != null)
            {
                _country.Code = _sourceRow.Country;
            }
            if (_producer != null)
            {
                _producer.Code = _sourceRow.Producer;
            }
            if (_property1 != null)
            {
                _property1.Code = _sourceRow.Property1;
            }
            if (_property2 != null)
            {
                _property2.Code = _sourceRow.Property2;
            }
            // Outside view mode, the unit list is limited to the material's units and the property
            // dropdowns are set up from the material's property definitions; this is skipped when
            // the material is not in the cache.
            if (!string.IsNullOrWhiteSpace(_mtCode.Code) && base.Mode != DialogWindowMode.ViewMode)
            {
                MaterialCacheRow item = TradeSettings.TradeCacheService.Material.GetItem(_mtCode.Code);
                if (item != null)
                {
                    _qntUnit.DataView = new MTQntUnits(_mtCode.Code);
                    _qntUnit.DoValidate();
                    SetReadOnlyProperties(item.Property1, item.Property2);
                }
            }
            if (!_allowAddRowAndNotViewMode)
            {
                SetControlsReadonly(value: true);
            }
        }
        else if (base.Mode == DialogWindowMode.NewMode)
        {
            _rowID = _incomeImport._maxRowID;
        }
        // Recalculation is turned back on only after all loading is finished.
        ControlsHelper.SetFocus(_mtCode);
        _editableMode = true;
    }

    private void MTCode_EditAdditionalValueChanged(object sender, EventArgs e)
    {
        UpdateMaterialData();
    }

    /// <summary>
    /// When the group and the material both validate and the material is cached, the unit list is
    /// rebuilt for that material. If a material code no longer validates under the new group, all
    /// fields are cleared.
    /// </summary>
    private void MTGroup_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        if (_mtGroup.DoValidate() && !string.IsNullOrWhiteSpace(_mtCode.Code) && _mtCode.DoValidate() && TradeSettings.TradeCacheService.Material.GetItem(_mtCode.Code) != null)
        {
            _qntUnit.DataView = new MTQntUnits(_mtCode.Code);
        }
        if (!string.IsNullOrWhiteSpace(_mtGroup.Code) && !string.IsNullOrWhiteSpace(_mtCode.Code) && !_mtCode.DoValidate())
        {
            CleanAllField(isCleanItemCodeField: true);
        }
    }

    /// <summary>
    /// A valid material reloads its defaults through UpdateMaterialData, but not while loading. An
    /// empty or invalid code switches the unit list back to the group-wide material-unit list and
    /// clears the unit.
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
        }
    }

    /// <summary>
    /// When a valid material is chosen this returns without cancelling, so the default dropdown
    /// shows that material's units. Otherwise a browser over the group's material-unit pairs opens,
    /// and a pick sets both material and unit. Setting e.Cancel stops the default dropdown in that
    /// case.
    /// </summary>
    private void QntUnit_ClickDropDown(object sender, DropDownControlEventArgs e)
    {
        if (!string.IsNullOrWhiteSpace(_mtCode.Code) && _mtCode.DoValidate())
        {
            return;
        }
        MTQntUnits mTQntUnits = new MTQntUnits(_mtGroup.Code, false, false, "", ItemTypesSE.Goods.Value, true);
        ModalBrowser modalBrowser = new ModalBrowser(mTQntUnits)
        {
            Owner = e.Owner,
            Left = e.Left,
            Top = e.Top
        };
        if (modalBrowser.Show())
        {
            if (mTQntUnits.KeyMember(modalBrowser.SelectedRowIndex) is MTQntUnitDataProvider.DataRow.Key key)
            {
                MaterialCacheRow itemById = TradeSettings.TradeCacheService.Material.GetItemById(key.MTID);
                if (itemById != null)
                {
                    // Setting the material fires MTCode_EditValueChanged, which runs
                    // UpdateMaterialData when editing is on; the unit assigned below then replaces
                    // the unit chosen there.
                    _mtCode.Code = itemById.MTCode;
                    _mtCode.DoValidate();
                }
            }
            _qntUnit.Code = mTQntUnits.ValueMember(modalBrowser.SelectedRowIndex);
        }
        e.Cancel = true;
    }

    /// <summary>
    /// Runs only for a valid unit and a valid material outside loading. The price is taken in this
    /// order: with no price list type, the current price is converted from the old unit by
    /// PriceHelper. Otherwise a nonzero price-list price is used. Failing that, the converted price
    /// is set, and then replaced by the price for the given price list and VAT type if that is
    /// nonzero.
    /// </summary>
    private void QntUnit_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        if (!string.IsNullOrWhiteSpace(_qntUnit.Code) && _qntUnit.DoValidate() && !string.IsNullOrWhiteSpace(_mtCode.Code) && _mtCode.DoValidate() && _editableMode)
        {
            MaterialCacheRow item = TradeSettings.TradeCacheService.Material.GetItem(_mtCode.Code);
            if (item == null)
            {
                // Thrown from an event handler and not caught here.
                throw new ASException(string.Format(Common.Resources.MaterialNotExist, _mtCode.Code));
            }
            if (string.IsNullOrWhiteSpace(_incomeImport._priceListType.Code))
            {
                _price.EditValue = PriceHelper.GetPriceForUnit(e.OldValue.ToString(), _qntUnit.Code, _price.Value, _mtCode.Code);
                return;
            }
            QuataVik.SME.Trade.Client.Data.Directories.PricesDataProvider.DataRow price = TradeSettings.CreateTradeClient().CommonServices.GetPrice(_incomeImport._priceListType.Code, item.Id, _qntUnit.Code, _incomeImport._date.EditValue.Value, _incomeImport._currCode.Code);
            if (price.Price != 0m)
            {
                _price.EditValue = price.Price;
                return;
            }
            _price.EditValue = PriceHelper.GetPriceForUnit(e.OldValue.ToString(), _qntUnit.Code, _price.Value, _mtCode.Code);
            decimal priceForGivenPriceListAndVATType = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(_incomeImport._priceListType.Code, "1", item.Id, _qntUnit.Code, _incomeImport._date.EditValue.Value, _incomeImport._currCode.Code);
            if (priceForGivenPriceListAndVATType != 0m)
            {
                _price.EditValue = priceForGivenPriceListAndVATType;
            }
        }
    }

    /// <summary>
    /// Resets the form to the chosen material's defaults: units, price, VAT flag, country and
    /// producer. Amounts are zeroed, and properties are cleared and set up again. Any failure,
    /// including an unknown material, goes to Settings.ErrorHandler instead of propagating.
    /// </summary>
    private void UpdateMaterialData()
    {
        try
        {
            MaterialCacheRow item = TradeSettings.TradeCacheService.Material.GetItem(_mtCode.Code);
            if (item == null)
            {
                throw new ASException(string.Format(Common.Resources.MaterialNotExist, _mtCode.Code));
            }
            _qntUnit.DataView = new MTQntUnits(_mtCode.Code);
            // The flag is off while the unit is set, so QntUnit_EditValueChanged does not rewrite
            // the price. If the service returns an empty unit for the material, price type and
            // date, the material's base unit is used.
            _editableMode = false;
            _qntUnit.Code = item.Unit;
            _qntUnit.Code = TradeSettings.CreateTradeClient().CommonServices.GetMTQntUnitByMTIDPriceTypeAndDocDate(item.Id, _incomeImport._priceListType.Code, _incomeImport._date.EditValue.Value);
            if (string.IsNullOrWhiteSpace(_qntUnit.Code))
            {
                _qntUnit.Code = item.Unit;
            }
            _editableMode = true;
            // Editing is on again here, so setting the price fires the amount chain; the amount
            // fields set after it are then zeroed explicitly. The customs percent is kept.
            _quantity.EditValue = 0m;
            // This price is looked up for the material's base unit.
            _price.EditValue = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(_incomeImport._priceListType.Code, "1", item.Id, item.Unit, _incomeImport._date.EditValue.Value, _incomeImport._currCode.Code);
            _summa.EditValue = 0m;
            _customSumma.EditValue = 0m;
            _customDuty.EditValue = 0m;
            _vat.IsChecked = item.VAT;
            _vatSumma.EditValue = 0m;
            if (_useLife != null)
            {
                _useLife.EditValue = null;
            }
            if (_country != null)
            {
                _country.Code = item.Country;
            }
            if (_producer != null)
            {
                _producer.Code = item.Producer;
            }
            if (_property1 != null)
            {
                _property1.Code = "";
            }
            if (_property2 != null)
            {
                _property2.Code = "";
            }
            SetReadOnlyProperties(item.Property1, item.Property2);
        }
        catch (Exception e)
        {
            Settings.ErrorHandler(e);
        }
    }

    /// <summary>
    /// An empty property code clears and locks the dropdown. Otherwise the dropdown is unlocked and
    /// its list is rebuilt for that code. Each shown dropdown is then validated.
    /// </summary>
    private void SetReadOnlyProperties(string property1, string property2)
    {
        if (_property1 != null)
        {
            if (string.IsNullOrWhiteSpace(property1))
            {
                _property1.Code = "";
                _property1.IsReadOnly = true;
            }
            else
            {
                _property1.IsReadOnly = false;
                _property1.DataView = new PropertyList(property1);
            }
            _property1.DoValidate();
        }
        if (_property2 != null)
        {
            if (string.IsNullOrWhiteSpace(property2))
            {
                _property2.Code = "";
                _property2.IsReadOnly = true;
            }
            else
            {
                _property2.IsReadOnly = false;
                _property2.DataView = new PropertyList(property2);
            }
            _property2.DoValidate();
        }
    }

    /// <summary>
    /// Recomputes the amount with PriceHelper.CalculateSum from price and quantity, then the
    /// customs chain. Clearing the flag first keeps Summa_EditValueChanged from computing the price
    /// back from the new amount.
    /// </summary>
    private void Quantity_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        if (e.NewValue != null && _editableMode)
        {
            _editableMode = false;
            _summa.EditValue = PriceHelper.CalculateSum(_price.Value, _quantity.Value);
            _summa.DoValidate();
            UpdateCustomSummaAndDuty();
            _editableMode = true;
        }
    }

    /// <summary>
    /// Same recalculation as for a quantity change.
    /// </summary>
    private void Price_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        if (e.NewValue != null && _editableMode)
        {
            _editableMode = false;
            _summa.EditValue = PriceHelper.CalculateSum(_price.Value, _quantity.Value);
            _summa.DoValidate();
            UpdateCustomSummaAndDuty();
            _editableMode = true;
        }
    }

    /// <summary>
    /// Computes the unit price back from the amount, only when quantity is above zero, which avoids
    /// dividing by zero. For example, amount 100 and quantity 3 give 33.333… before RoundAs(2) is
    /// applied. The customs chain then follows.
    /// </summary>
    private void Summa_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        if (e.NewValue != null && _editableMode && _quantity.Value > 0m)
        {
            _editableMode = false;
            _price.EditValue = (_summa.Value / _quantity.Value).RoundAs(2);
            _price.DoValidate();
            UpdateCustomSummaAndDuty();
            _editableMode = true;
        }
    }

    /// <summary>
    /// A manual customs amount recomputes only the duty and the VAT amount.
    /// </summary>
    private void CustomSumma_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        if (e.NewValue != null && _editableMode)
        {
            _editableMode = false;
            UpdateCustomDuty();
            _editableMode = true;
        }
    }

    /// <summary>
    /// A changed percent recomputes the duty and the VAT amount from the current customs amount.
    /// </summary>
    private void CustomPercent_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        if (e.NewValue != null && _editableMode)
        {
            _editableMode = false;
            UpdateCustomDuty();
            _editableMode = true;
        }
    }

    /// <summary>
    /// A manually entered duty only updates the VAT amount.
    /// </summary>
    private void CustomDuty_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        if (e.NewValue != null && _editableMode)
        {
            _editableMode = false;
            UpdateVATSumma();
            _editableMode = true;
        }
    }

    /// <summary>
    /// The checkbox value is not null-checked; any change while editing recomputes the VAT amount.
    /// </summary>
    private void VAT_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        if (_editableMode)
        {
            _editableMode = false;
            UpdateVATSumma();
            _editableMode = true;
        }
    }

    /// <summary>
    /// Converts the amount to the customs amount. For a currency other than AMD with a nonzero rate
    /// base, it is multiplied by Rate/Base: amount 1000 at rate 480 per base 1 gives 480000. A zero
    /// base skips the conversion and keeps the amount as is.
    /// </summary>
    private void UpdateCustomSummaAndDuty()
    {
        decimal value = _summa.Value;
        if (_incomeImport._currCode.Code != "AMD" && _incomeImport._currExChngRate.Base != 0m)
        {
            value = (value * _incomeImport._currExChngRate.Rate / _incomeImport._currExChngRate.Base).RoundAs(2);
        }
        _customSumma.EditValue = value;
        _customSumma.DoValidate();
        UpdateCustomDuty();
    }

    /// <summary>
    /// Duty is customs amount × percent / 100, e.g. 480000 at 10 gives 48000; if the customs amount
    /// fails validation the duty is 0. The VAT amount is always recomputed afterwards.
    /// </summary>
    private void UpdateCustomDuty()
    {
        if (_customSumma.DoValidate())
        {
            _customDuty.EditValue = (_customSumma.Value * _customPercent.Value / 100m).RoundAs(2);
        }
        else
        {
            _customDuty.EditValue = 0m;
        }
        _customDuty.DoValidate();
        UpdateVATSumma();
    }

    /// <summary>
    /// VAT amount is (customs amount + duty) × VAT percent / 100 when the box is checked, otherwise
    /// 0. For example, (480000 + 48000) at 20 gives 105600.
    /// </summary>
    private void UpdateVATSumma()
    {
        decimal num = ((_vat.IsChecked == true) ? _tradeConstVAT : 0m);
        _vatSumma.EditValue = ((_customSumma.Value + _customDuty.Value) * num / 100m).RoundAs(2);
        _vatSumma.DoValidate();
    }

    /// <summary>
    /// Once a non-empty code validates, it is replaced by the selectValue returned from the data
    /// view's Validate; the message is not used.
    /// </summary>
    private void Property1_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        if (_property1.DoValidate() && !string.IsNullOrWhiteSpace(_property1.Code))
        {
            string message = string.Empty;
            string selectValue = string.Empty;
            _property1.DataView.Validate(_property1.Code, ref message, ref selectValue);
            _property1.Code = selectValue;
        }
    }

    private void Property2_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        if (_property2.DoValidate() && !string.IsNullOrWhiteSpace(_property2.Code))
        {
            string message = string.Empty;
            string selectValue = string.Empty;
            _property2.DataView.Validate(_property2.Code, ref message, ref selectValue);
            _property2.Code = selectValue;
        }
    }

    /// <summary>
    /// Opens a goods browser filtered by the current group and positioned on the current code. A
    /// selection sets the code, which fires MTCode_EditValueChanged; e.Cancel stops the default
    /// dropdown.
    /// </summary>
    private void MTCode_ClickDropDown(object sender, DropDownControlEventArgs e)
    {
        GoodsFilter goodsFilter = new GoodsFilter(itemType: ItemTypesSE.Goods.Value, group: _mtGroup.Code, likeName: "");
        ModalBrowser modalBrowser = new ModalBrowser(goodsFilter)
        {
            LookUpValue = _mtCode.Code,
            Owner = e.Owner,
            Left = e.Left,
            Top = e.Top
        };
        if (modalBrowser.Show())
        {
            _mtCode.Code = goodsFilter.ValueMember(modalBrowser.SelectedRowIndex);
        }
        e.Cancel = true;
    }

    /// <summary>
    /// Runs when the dialog is saved. Any exception is shown through Settings.ErrorHandler and
    /// marks the save invalid, and in new mode focus returns to the material field.
    /// </summary>
    private void IncomeImportRow_WindowValidation(object sender, DialogWindowValidationArgs args)
    {
        try
        {
            if (_price.Value < 0m)
            {
                ControlsHelper.SetFocus(_price);
                throw new ASException(Common.Resources.ValidatePriceIsPositive);
            }
            Documents.MTIncomeImportWindow.MTIncomeImportSpecificationRow mTIncomeImportSpecificationRow;
            // In new mode the row is appended to the owner's list before any field is filled; in
            // other modes the source row is edited in place.
            if (base.Mode == DialogWindowMode.NewMode)
            {
                mTIncomeImportSpecificationRow = new Documents.MTIncomeImportWindow.MTIncomeImportSpecificationRow();
                _incomeImport._mtIncomeImportList.Add(mTIncomeImportSpecificationRow);
            }
            else
            {
                mTIncomeImportSpecificationRow = _sourceRow;
            }
            DocumentGridAddingRowEventArgs documentGridAddingRowEventArgs = new DocumentGridAddingRowEventArgs(_incomeImport._mtIncomeImportGrid);
            MaterialCacheRow item = TradeSettings.TradeCacheService.Material.GetItem(_mtCode.Code);
            if (item == null)
            {
                throw new ASException(string.Format(Common.Resources.MaterialNotExist, _mtCode.Code));
            }
            mTIncomeImportSpecificationRow.MTID = item.Id;
            mTIncomeImportSpecificationRow.MTCode = item.MTCode;
            mTIncomeImportSpecificationRow.MTName = item.Caption;
            mTIncomeImportSpecificationRow.UnitCode = _qntUnit.Code;
            // The unit short name comes from the cache and is empty when the unit is unknown.
            QntUnitCacheRow item2 = TradeSettings.TradeCacheService.QntUnit.GetItem(mTIncomeImportSpecificationRow.UnitCode);
            if (item2 != null)
            {
                mTIncomeImportSpecificationRow.UnitBrief = item2.Brief;
            }
            else
            {
                mTIncomeImportSpecificationRow.UnitBrief = "";
            }
            mTIncomeImportSpecificationRow.Quantity = _quantity.Value;
            mTIncomeImportSpecificationRow.Price = _price.Value;
            mTIncomeImportSpecificationRow.Summa = _summa.Value;
            mTIncomeImportSpecificationRow.CustomSumma = _customSumma.Value;
            mTIncomeImportSpecificationRow.CustomPercent = _customPercent.Value;
            mTIncomeImportSpecificationRow.CustomDuty = _customDuty.Value;
            mTIncomeImportSpecificationRow.VAT = Convert.ToBoolean(_vat.IsChecked);
            mTIncomeImportSpecificationRow.VATSumma = _vatSumma.Value;
            // The use-life date is written only when one is set, so an empty control leaves the
            // row's existing value unchanged.
            if (_useLife != null && _useLife.EditValue.HasValue)
            {
                mTIncomeImportSpecificationRow.UseLife = _useLife.EditValue;
            }
            if (_country != null)
            {
                mTIncomeImportSpecificationRow.Country = _country.Code;
            }
            if (_producer != null)
            {
                mTIncomeImportSpecificationRow.Producer = _producer.Code;
            }
            if (_property1 != null)
            {
                mTIncomeImportSpecificationRow.Property1 = _property1.Code;
                mTIncomeImportSpecificationRow.Property1Caption = _property1.Comment;
            }
            if (_property2 != null)
            {
                mTIncomeImportSpecificationRow.Property2 = _property2.Code;
                mTIncomeImportSpecificationRow.Property2Caption = _property2.Comment;
            }
            // A new row takes the reserved ID, advances the owner's counter and is inserted into
            // the grid at the last list index, which matches the row just appended.
            if (base.Mode == DialogWindowMode.NewMode)
            {
                mTIncomeImportSpecificationRow.RowID = _rowID;
                _incomeImport._maxRowID++;
                AddedRows++;
                documentGridAddingRowEventArgs.RowNumber = _incomeImport._mtIncomeImportList.Count - 1;
                _incomeImport._mtIncomeImportGrid.InnerAddRow(documentGridAddingRowEventArgs);
            }
            // Totals are refreshed and editing is committed in every mode so the grid shows the
            // changes.
            _incomeImport._mtIncomeImportGrid.Grid.UpdateTotalSummary();
            _incomeImport._mtIncomeImportGrid.View.CommitEditing();
        }
        catch (Exception e)
        {
            Settings.ErrorHandler(e);
            args.isValid = false;
            if (base.Mode == DialogWindowMode.NewMode)
            {
                args.SetFocusWhenInvalidSave = _mtCode;
            }
        }
    }

    /// <summary>
    /// Prepares the form for another row: material, unit, price, VAT flag and the optional fields
    /// are kept, amounts are cleared, and a fresh row ID is taken from the owner's counter, which
    /// has already been advanced by the save.
    /// </summary>
    private void IncomeImportRow_NextPressed(object sender, EventArgs e)
    {
        _editableMode = false;
        CleanAllField(isCleanItemCodeField: false);
        _rowID = _incomeImport._maxRowID;
        ControlsHelper.SetFocus(_mtCode);
        _editableMode = true;
    }

    /// <summary>
    /// With true, everything except the group and the customs percent is cleared. With false, only
    /// quantity, amount, customs amount and duty are zeroed, so the material and its related fields
    /// are kept.
    /// </summary>
    private void CleanAllField(bool isCleanItemCodeField = true)
    {
        if (isCleanItemCodeField)
        {
            _mtCode.Code = "";
            _qntUnit.Code = "";
            _price.EditValue = 0m;
        }
        _quantity.EditValue = 0m;
        _summa.EditValue = 0m;
        _customSumma.EditValue = 0m;
        _customDuty.EditValue = 0m;
        if (isCleanItemCodeField)
        {
            _vat.IsChecked = false;
            _vatSumma.EditValue = 0m;
            if (_useLife != null)
            {
                _useLife.EditValue = null;
            }
            if (_country != null)
            {
                _country.Code = "";
            }
            if (_producer != null)
            {
                _producer.Code = "";
            }
            if (_property1 != null)
            {
                _property1.Code = "";
            }
            if (_property2 != null)
            {
                _property2.Code = "";
            }
        }
    }
}
