/*
 * Provides a modal dialog for adding, editing or viewing one specification row of a goods income
 * document owned by an MTIncomeBaseWindow. Invoke builds the editors from the owner's "MTList"
 * grid column definitions and from settings, then shows the window. WindowActivated fills the
 * editors from a source row or from defaults. Change handlers keep quantity, price, discount, sum
 * and, for retail income, sale price and extra percent consistent with each other.
 * WindowValidation checks the values and writes them into a new or existing row of the owner's
 * list and grid. Every recalculating handler clears the shared _editableMode flag before it sets
 * other editors and restores it afterwards, so the change events those assignments raise do not
 * recalculate again.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.DropDownDataProvider;
using QuataVik.SME.Trade.UI.Documents;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using System;
using System.Windows;
using static DevExpress.Xpf.Grid.DataViewBase;
using QuataVik.SME.Trade.Client;
namespace QuataVik.SME.Trade.UI.OtherWindows
{
    /// <summary>
    /// Tied to an MTIncomeBaseWindow&lt;T&gt; of the same T: it reads that window's fields
    /// (currency, VAT type, price list type, date, discount, row counter) and writes into its
    /// _mtIncomeList and _mtIncomeGrid.
    /// </summary>
    public class MTIncomeBaseRowAddEditDialog<T> : DialogWindow where T:MTIncomeBase, new()
    {
        /// <summary>
        /// Counts rows appended in NewMode during this dialog's lifetime. It goes up on each
        /// successful validation, including rows saved after pressing Next.
        /// </summary>
        public int AddedRows { get; set; }
        /// <summary>
        /// VAT percent read once when the dialog is created. CalcSalePrice and CalcExtraPercent use
        /// it only when the VAT checkbox exists and is checked.
        /// </summary>
        private readonly decimal _tradeConstVAT = Settings.ParametersService.VAT();
        /// <summary>
        /// Editors are created in Invoke, so they are null until Invoke runs. Several stay null for
        /// the whole dialog depending on document type and settings.
        /// </summary>
        private DropDownControl _mtGroup;
        private DropDownControl _mtCode;
        private DropDownControl _qntUnit;
        private PopupCalcEditExt _quantity;
        private PopupCalcEditExt _price;
        /// <summary>
        /// _discountPercent and _discountPrice exist only when _existDiscountControls is true.
        /// Every use of them is guarded by that flag.
        /// </summary>
        private PopupCalcEditExt _discountPercent;
        private PopupCalcEditExt _discountPrice;
        private PopupCalcEditExt _summa;
        private PopupCalcEditExt _extraPercent;
        /// <summary>
        /// _extraPercent, _salePrice and _saleSumma exist only for retail income documents. Every
        /// use is guarded by the POType check.
        /// </summary>
        private PopupCalcEditExt _salePrice;
        private PopupCalcEditExt _saleSumma;
        private CheckEditExt _vat;
        /// <summary>
        /// The remaining optional editors are created only when their ShowParty* setting is on, so
        /// their uses are guarded by null checks.
        /// </summary>
        private DateEditControl _useLife;
        private DropDownControl _country;
        private DropDownControl _producer;
        private TextEditExt _description;
        private DropDownControl _property1;
        private DropDownControl _property2;
        
        /// <summary>
        /// Row id that a new row receives on save. It is taken from the owner's _maxRowId on
        /// activation and again after Next.
        /// </summary>
        private int _rowID;
        /// <summary>
        /// Row being edited or viewed. In NewMode a non-null source row only serves as a template:
        /// its values are copied in, but saving creates a new row.
        /// </summary>
        private readonly MTIncomeBaseWindow<T>.MTIncomeSpecificationRow _sourceRow;
        /// <summary>
        /// Suppresses recalculation in the change handlers while code, rather than the user, is
        /// setting editor values.
        /// </summary>
        private bool _editableMode;
        /// <summary>
        /// Computed once in the constructor. When it is false and a source row is given, all
        /// controls are made read-only on activation.
        /// </summary>
        private readonly bool _allowAddRowAndNotViewMode;
        /// <summary>
        /// Decides whether the price area shows discount percent and discounted price, and whether
        /// sums are based on the discounted price or the plain price.
        /// </summary>
        private readonly bool _existDiscountControls;
        /// <summary>
        /// True when the owner's VAT type code is "1" or "2". Only then is the VAT checkbox created
        /// and read.
        /// </summary>
        private bool _vatTypeExist;
        private readonly MTIncomeBaseWindow<T> _incomeWindow;
        /// <summary>
        /// Only stores the mode, owner and source row and computes the flags. Controls are built
        /// later, in Invoke. The base window gets no owner, and Owner is set to the income window
        /// afterwards.
        /// </summary>
        public MTIncomeBaseRowAddEditDialog(DialogWindowMode mode, MTIncomeBaseWindow<T> incomeBaseWindow, MTIncomeBaseWindow<T>.MTIncomeSpecificationRow sourceRow=null) : base((Window)null)
        {
            Mode = mode;
            _incomeWindow = incomeBaseWindow;
            // Editing is allowed only when the owner grid allows adding rows and the dialog is not
            // in view mode.
            _allowAddRowAndNotViewMode = _incomeWindow._mtIncomeGrid.AllowAdd && mode != DialogWindowMode.ViewMode;
            _existDiscountControls = _incomeWindow._allowDiscountInPurchase || _incomeWindow.UseDiscount!=0;
            AddedRows = 0;

            Owner = incomeBaseWindow;
            // Without a source row, _sourceRow stays null, which selects the default-filling
            // branch in WindowActivated.
            if (sourceRow is not null)
                _sourceRow = sourceRow;
            // The same caption is used in every mode.
            Caption = QuataVik.SME.Trade.Common.Resources.NewMaterialInMtIncome;
        }

        /// <summary>
        /// Builds the editors in display order, wires their handlers and shows the dialog modally,
        /// returning ShowDialog's result. It must be called before any handler can run, since the
        /// handlers dereference the editor fields.
        /// </summary>
        public bool? Invoke()
        {
            // The group editor acts as a filter: the material browser, the unit list (when no
            // material is chosen) and a clean-up in MTGroup_EditValueChanged all depend on it.
            _mtGroup = AddDropDownControl("MTGroup", QuataVik.SME.Common.Resources.Group, new GoodsGroups(), false, false, false, true);
            _mtGroup.EditValueChanged += MTGroup_EditValueChanged;
            // When the owner has a price list type and wants prices shown, the material list
            // includes prices as of the document date. Otherwise a plain goods filter is used.
            if (!string.IsNullOrWhiteSpace(_incomeWindow._priceListType.Code) && _incomeWindow.ShowGoodsListWithPrices)
            {
                _mtCode = AddDropDownControl(_incomeWindow.Definition.Grids["MTList"].Columns["MTCode"], new GoodsWithPrices(_incomeWindow._date.EditValue.Value, _incomeWindow._priceListType.Code, Name,"", ItemTypesSE.Goods.Value));
            }
            else
            {
                _mtCode = AddDropDownControl(_incomeWindow.Definition.Grids["MTList"].Columns["MTCode"], new GoodsFilter(true, ItemTypesSE.Goods.Value));
            }
            // MTCode_ClickDropDown replaces the built-in dropdown with its own modal browser and
            // cancels the default one.
            _mtCode.ClickDropDown += MTCode_ClickDropDown;
            _mtCode.EditValueChanged += MTCode_EditValueChanged;
            _mtCode.EditAdditionalValueChanged+= MTCode_EditAdditionalValueChanged;
            _qntUnit = AddDropDownControl(_incomeWindow.Definition.Grids["MTList"].Columns["UnitCode"], new QntUnits(), false);
            _qntUnit.ClickDropDown += QntUnit_ClickDropDown;
            _qntUnit.EditValueChanged += QntUnit_EditValueChanged;
            _quantity = AddNumericControl(_incomeWindow.Definition.Grids["MTList"].Columns["Quantity"]);
            _quantity.EditValueChanged += Quantity_EditValueChanged;

            // With discount controls, price, discount percent, discounted price and sum each get
            // their own layout item. Without them, price and sum share one horizontal group.
            if (_existDiscountControls)
            {
                (_price = AddNumericControl(_incomeWindow.Definition.Grids["MTList"].Columns["Price"])).IsRequired = true;
                _discountPercent = AddNumericControl(_incomeWindow.Definition.Grids["MTList"].Columns["Discount"]);
                _discountPercent.EditValueChanged += DiscountPercent_EditValueChanged;
                (_discountPrice = AddNumericControl(_incomeWindow.Definition.Grids["MTList"].Columns["DiscountPrice"])).IsRequired = true;
                _discountPrice.EditValueChanged += DiscountPrice_EditValueChanged;
                _summa = AddNumericControl(_incomeWindow.Definition.Grids["MTList"].Columns["Summa"]);
            }
            else
            {
                LayoutGroupExt priceAndSuumaLayout = base.AddHorizontalLayoutGroup();
                (_price = AddNumericControl(priceAndSuumaLayout, _incomeWindow.Definition.Grids["MTList"].Columns["Price"])).IsRequired = true;
                _summa = AddNumericControl(priceAndSuumaLayout, _incomeWindow.Definition.Grids["MTList"].Columns["Summa"]);

            }
            // The sum is optional only when settings allow purchases with a zero price or a 100
            // percent discount.
            _summa.IsRequired = !Settings.ParametersService.AllowPurchaseWith0PriceOr100Percent();
            ((LayoutItemWithRequired)_price.Parent).Label = _incomeWindow._currCode.Code == "AMD" ? QuataVik.SME.Common.Resources.Price : QuataVik.SME.Common.Resources.FCPrice;
            ((LayoutItemWithRequired)_summa.Parent).Label = _incomeWindow._currCode.Code == "AMD" ? QuataVik.SME.Common.Resources.Summa : QuataVik.SME.Common.Resources.FCSumma;
            _price.EditValueChanged += Price_EditValueChanged;
            _summa.EditValueChanged += Summa_EditValueChanged;

            // Retail income adds an extra percent and a sale price with a read-only sale sum
            // beside it, all required.
            if (_incomeWindow.PO.POType == DocumentTypeSE.MTIncomeRetail.Value)
            {
                _extraPercent = AddNumericControl("ExtraPercent", QuataVik.SME.Trade.Common.Resources.Extra, 6, 2, isRequired: true);
                _extraPercent.EditValueChanged += ExtraPercent_EditValueChanged;
                LayoutGroupExt saleSumAndExtraLayout = base.AddHorizontalLayoutGroup();
                _salePrice = AddNumericControl(saleSumAndExtraLayout, "SalePrice", QuataVik.SME.Common.Resources.MTTAccSalePrice, 16, 2, isRequired: true);
                _salePrice.EditValueChanged += SalePrice_EditValueChanged;
                _saleSumma = AddNumericControl(saleSumAndExtraLayout, "SaleSumma","", 16, 2, isRequired: true);
                // The sale sum is only computed (by UpdateSalePriceAndSaleSumma or
                // SalePrice_EditValueChanged), so it is locked and skipped by Tab.
                _saleSumma.IsReadOnly = true;
                ((System.Windows.Controls.Control)_saleSumma).IsTabStop = false;
            }
            _description = AddStringControl(_incomeWindow.Definition.Grids["MTList"].Columns["RowDescription"]);
            // Both VAT type codes create the checkbox, but only code "1" adds VAT into the sale
            // price calculations.
            _vatTypeExist = _incomeWindow._vatType.Code.InList("1","2");
            if (_vatTypeExist)
            {
                _vat = AddBooleanControl(_incomeWindow.Definition.Grids["MTList"].Columns["VAT"]);
                _vat.EditValueChanged += VAT_EditValueChanged;
            }
            // Optional party fields follow, each created only when its setting is on.
            if (Settings.ParametersService.ShowPartyUSEABLEDATE())
            {
                _useLife = AddDateControl(_incomeWindow.Definition.Grids["MTList"].Columns["UseLife"]);
            }

            if (Settings.ParametersService.ShowPartyCountry())
            {
                _country = AddDropDownControl(_incomeWindow.Definition.Grids["MTList"].Columns["Country"], new Countries(),false);
            }

            if (Settings.ParametersService.ShowPartyProducer())
            {
                _producer = AddDropDownControl(_incomeWindow.Definition.Grids["MTList"].Columns["Producer"], new Producer(), false);
            }
            if (Settings.ParametersService.ShowPartyProperty1())
            {
                // Property editors start read-only with an empty PropertyList.
                // SetReadOnlyProperties unlocks them and binds the right list once a material with
                // that property is chosen.
                _property1 = AddDropDownControl(_incomeWindow.Definition.Grids["MTList"].Columns["Property1"], new PropertyList("",false),false);
                _property1.IsReadOnly = true;
                _property1.EditValueChanged += Property1_EditValueChanged;
                // Before the list's add or edit action runs, the editor is validated and its
                // current code is handed to the data view as DestCode.
                _property1.ClickAddDropDown += (s, e) => { _property1.DoValidate(); ((PropertyList)_property1.DataView).DestCode = _property1.Code; };
                _property1.ClickEditDropDown += (s, e) => { _property1.DoValidate(); ((PropertyList)_property1.DataView).DestCode = _property1.Code; };
            }
            if (Settings.ParametersService.ShowPartyProperty2())
            {
                _property2 = AddDropDownControl(_incomeWindow.Definition.Grids["MTList"].Columns["Property2"], new PropertyList("",false),false);
                _property2.IsReadOnly = true;
                _property2.EditValueChanged += Property2_EditValueChanged;
                _property2.ClickAddDropDown += (s, e) => { _property2.DoValidate(); ((PropertyList)_property2.DataView).DestCode = _property2.Code; };
                _property2.ClickEditDropDown += (s, e) => { _property2.DoValidate(); ((PropertyList)_property2.DataView).DestCode = _property2.Code; };
            }

            // Handlers are attached just before ShowDialog. WindowActivated then loads the initial
            // values.
            WindowActivated += IncomeRow_WindowActivated;
            WindowValidation += IncomeRow_WindowValidation;
            NextPressed += IncomeRow_NextPressed;
            return ShowDialog();
        }

        /// <summary>
        /// Fills the editors when the window is activated. _editableMode is off during filling,
        /// because otherwise setting the material code would run UpdateMaterialData and overwrite
        /// the copied values with material defaults.
        /// </summary>
        private void IncomeRow_WindowActivated(DialogWindow window)
        {
            _editableMode = false;
            if (_sourceRow is not null)
            {
                // A source row in NewMode is a template, so the new row's id comes from the
                // owner's counter instead of the template.
                if (Mode == DialogWindowMode.NewMode)
                {
                    _rowID = this._incomeWindow._maxRowId;
                }
                else
                {
                    _rowID = _sourceRow.RowID;
                }
                _mtCode.Code = _sourceRow.MTCode;
                _qntUnit.Code = _sourceRow.UnitCode;
                _quantity.Value = _sourceRow.Quantity;
                _price.Value = _sourceRow.Price;
                if (_existDiscountControls)
                {
                    _discountPercent.Value = _sourceRow.Discount;
                    _discountPrice.Value = _sourceRow.DiscountPrice;
                }

                _summa.Value = _sourceRow.Summa;
                if (_vatTypeExist)
                    _vat.IsChecked = _sourceRow.VAT;
                _description.EditValue = _sourceRow.RowDescription;

                if (_incomeWindow.PO.POType == DocumentTypeSE.MTIncomeRetail.Value)
                {
                    _extraPercent.Value = _sourceRow.ExtraPercent;
                    _salePrice.Value = _sourceRow.SalePrice;
                    _saleSumma.Value = _sourceRow.SaleSumma;
                }

                if (_useLife is not null)
                    _useLife.EditValue = _sourceRow.UseLife;
                if (_country is not null)
                    _country.Code = _sourceRow.Country;
                if (_producer is not null)
                    _producer.Code = _sourceRow.Producer;
                if (_property1 is not null)
                    _property1.Code = _sourceRow.Property1;
                if (_property2 is not null)
                    _property2.Code = _sourceRow.Property2;
                // In edit or new mode, the unit list is narrowed to the chosen material's units
                // and the property editors are unlocked per the material's property definitions.
                // Because this runs after the property codes were copied, a material without a
                // property definition clears that copied code.
                if (!string.IsNullOrWhiteSpace(_mtCode.Code) && Mode != DialogWindowMode.ViewMode)
                {
                    MaterialCacheRow materialCacheRow = TradeSettings.TradeCacheService.Material.GetItem(_mtCode.Code);
                    if (materialCacheRow is not null)
                    {
                        _qntUnit.DataView = new MTQntUnits(_mtCode.Code, false, false, "", "0", true);
                        _qntUnit.DoValidate();
                        SetReadOnlyProperties(materialCacheRow.Property1, materialCacheRow.Property2);
                    }
                }
                // View mode, or an owner grid that disallows adding, leaves the filled values
                // visible but locked.
                if (!_allowAddRowAndNotViewMode)
                    SetControlsReadonly(true);
            }
            else if (Mode == DialogWindowMode.NewMode)
            {
                // A fresh row gets the next id and, with discount controls, starts from the owner
                // document's discount percent.
                _rowID = _incomeWindow._maxRowId;
                if (_existDiscountControls)
                {
                    _discountPercent.Value = _incomeWindow._discountPercent.Value;
                }
                    

            }
            // Focus goes to the material code, and only then are the change handlers allowed to
            // recalculate.
            _mtCode.SetFocus();
            _editableMode = true;

        }

        /// <summary>
        /// Unlike MTCode_EditValueChanged, this reloads the material data without checking
        /// _editableMode.
        /// </summary>
        private void MTCode_EditAdditionalValueChanged(object sender, EventArgs e)
        {
            UpdateMaterialData();
        }

        /// <summary>
        /// When the group and code are valid and the material is in the cache, the unit list is
        /// rebuilt for that material. When a group is set and the current code no longer validates,
        /// every field is cleared.
        /// </summary>
        private void MTGroup_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (_mtGroup.DoValidate() && !string.IsNullOrWhiteSpace(_mtCode.Code) && _mtCode.DoValidate() && TradeSettings.TradeCacheService.Material.GetItem(_mtCode.Code) is not null)
            {
                _qntUnit.DataView = new MTQntUnits(_mtCode.Code, false, false, "", "0", true);
            }
            if (!string.IsNullOrWhiteSpace(_mtGroup.Code) && !string.IsNullOrWhiteSpace(_mtCode.Code) && !_mtCode.DoValidate())
                CleanAllField();
        }
        /// <summary>
        /// For a valid, non-blank code, the code returned by the data view's Validate is written
        /// back, so the editor holds the form the list returns.
        /// </summary>
        private void Property1_EditValueChanged(object sender, EditValueChangedEventArgs args)
        {
            if (_property1.DoValidate() && !string.IsNullOrWhiteSpace(_property1.Code))
            {
                string caption = string.Empty;
                string code = string.Empty;
                _property1.DataView.Validate(_property1.Code, ref caption, ref code);
                _property1.Code = code;
            }
        }

        /// <summary>
        /// Same normalisation as Property1_EditValueChanged, for the second property.
        /// </summary>
        private void Property2_EditValueChanged(object sender, EditValueChangedEventArgs args)
        {
            if (_property2.DoValidate() && !string.IsNullOrWhiteSpace(_property2.Code))
            {
                string caption = string.Empty;
                string code = string.Empty;
                _property2.DataView.Validate(_property2.Code, ref caption, ref code);
                _property2.Code = code;
            }
        }
        /// <summary>
        /// A valid material code reloads the row's defaults, but only during user editing. A blank
        /// or invalid code switches the unit list back to the group-based list and clears the unit.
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
                // This group-based unit list is also what QntUnit_ClickDropDown browses when no
                // valid material is chosen.
                _qntUnit.DataView = new MTQntUnits(_mtGroup.Code, false, false, "", ItemTypesSE.Goods.Value, true);
                _qntUnit.Code = "";
            }
        }

        /// <summary>
        /// Opens a modal browser positioned where the dropdown would appear. Unlike the view
        /// created in Invoke, the plain goods filter here is restricted to the selected group.
        /// Choosing a row sets the code, which raises MTCode_EditValueChanged. e.Cancel always
        /// suppresses the default dropdown.
        /// </summary>
        private void MTCode_ClickDropDown(object sender, QuataVik.SME.Core.UI.Controls.DropDownControlEventArgs e)
        {
            IDropDownView mtCodeDataView;
            if (!string.IsNullOrWhiteSpace(_incomeWindow._priceListType.Code) && _incomeWindow.ShowGoodsListWithPrices)
            {
                mtCodeDataView = new GoodsWithPrices(_incomeWindow._date.EditValue.Value, _incomeWindow._priceListType.Code, Name,"", ItemTypesSE.Goods.Value);
            }
            else
            {
                mtCodeDataView = new GoodsFilter(true, ItemTypesSE.Goods.Value, _mtGroup.Code, true);
            }
            ModalBrowser modalBrowser = new ModalBrowser(mtCodeDataView, false, true)
            {
                LookUpValue = _mtCode.Code,
                Owner = e.Owner,
                Left = e.Left,
                Top = e.Top
            };
            if (modalBrowser.Show(false))
            {
                _mtCode.Code = mtCodeDataView.ValueMember(modalBrowser.SelectedRowIndex);
            }
            e.Cancel = true;
        }
        /// <summary>
        /// With a valid material code, it returns without cancelling, so the default dropdown shows
        /// that material's units. Otherwise it browses units across the group's materials. The
        /// selected row's key identifies the material, which is set first (this reloads its
        /// defaults, including its default unit). The chosen unit is assigned afterwards so it
        /// replaces that default.
        /// </summary>
        private void QntUnit_ClickDropDown(object sender, QuataVik.SME.Core.UI.Controls.DropDownControlEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(_mtCode.Code) && _mtCode.DoValidate())
                return;

            IDropDownView qntUnitDataView = new MTQntUnits(_mtGroup.Code, false, false, "", ItemTypesSE.Goods.Value, true);
            ModalBrowser modalBrowser = new ModalBrowser(qntUnitDataView, false, true)
            {
                Owner = e.Owner,
                Left = e.Left,
                Top = e.Top
            };
            if (modalBrowser.Show(false))
            {
                MTQntUnitDataProvider.DataRow.Key key = (MTQntUnitDataProvider.DataRow.Key)qntUnitDataView.KeyMember(modalBrowser.SelectedRowIndex);
                if (key != null)
                {
                    MaterialCacheRow materialCacheRow = TradeSettings.TradeCacheService.Material.GetItemById(key.MTID);
                    if (materialCacheRow is not null)
                    {
                        _mtCode.Code = materialCacheRow.MTCode;
                        _mtCode.DoValidate();
                    }
                }
                _qntUnit.Code = qntUnitDataView.ValueMember(modalBrowser.SelectedRowIndex);
            }
            e.Cancel = true;
        }

        /// <summary>
        /// Re-prices when the unit changes during user editing. Without a price list, PriceHelper
        /// converts the current price from the old unit to the new one. With a price list, the
        /// server price for the material, unit, date and currency is used, falling back to the same
        /// conversion when that price is zero.
        /// </summary>
        private void QntUnit_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(_qntUnit.Code) && _qntUnit.DoValidate()
                && !string.IsNullOrWhiteSpace(_mtCode.Code) && _mtCode.DoValidate() && _editableMode)
            {
                // The material is looked up again because pricing needs its Id. A missing material
                // raises an ASException from this handler.
                MaterialCacheRow material = TradeSettings.TradeCacheService.Material.GetItem(_mtCode.Code);
                if (material is null)
                    throw new ASException(string.Format(QuataVik.SME.Trade.Common.Resources.MaterialNotExist, _mtCode.Code));

                if (string.IsNullOrWhiteSpace(_incomeWindow._priceListType.Code))
                {
                    _price.EditValue = PriceHelper.GetPriceForUnit(e.OldValue.ToString(), _qntUnit.Code, _price.Value, _mtCode.Code);
                }
                else
                {
                    TradeClient client = TradeSettings.CreateTradeClient();
                    var price = client.CommonServices.GetPrice(_incomeWindow._priceListType.Code,material.Id, _qntUnit.Code, _incomeWindow._date.EditValue.Value, _incomeWindow._currCode.Code);
                    if (price.Price != 0)
                    {
                        _price.EditValue = price.Price;
                    }
                    else
                    {
                        _price.EditValue = PriceHelper.GetPriceForUnit(e.OldValue.ToString().ToString(), _qntUnit.Code, _price.Value, _mtCode.Code);
                    }
                }
            }
        }

        /// <summary>
        /// Resets the row to the newly chosen material's defaults: unit list and default unit, zero
        /// quantity and sum, server price for the owner's price list and VAT type, VAT flag,
        /// country, producer, cleared party dates, properties and description. Any error goes to
        /// Settings.ErrorHandler instead of propagating.
        /// </summary>
        private void UpdateMaterialData()
        {
            try
            {
                MaterialCacheRow material = TradeSettings.TradeCacheService.Material.GetItem(_mtCode.Code);
                if (material is null)
                    throw new ASException(string.Format(QuataVik.SME.Trade.Common.Resources.MaterialNotExist, _mtCode.Code));

                _qntUnit.DataView = new MTQntUnits(_mtCode.Code, false, false, "", "0", true);
                // Recalculation is switched off only around the unit assignment, so
                // QntUnit_EditValueChanged does not convert the price for the default unit.
                _editableMode = false;
                _qntUnit.Code = material.Unit;
                _editableMode = true;
                // Quantity is zeroed before the price is fetched. Both assignments run with
                // recalculation on, so their handlers recompute the sum from the new values.
                _quantity.EditValue = 0;
                _price.EditValue = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(_incomeWindow._priceListType.Code, _incomeWindow._vatType.Code, material.Id, material.Unit, _incomeWindow._date.EditValue.Value,_incomeWindow._currCode.Code);
                _summa.EditValue = 0;
                if (_incomeWindow.PO.POType == DocumentTypeSE.MTIncomeRetail.Value)
                {
                    // The sale fields are zeroed first and the extra percent is set last, so the
                    // material's extra is not lost. A zero material extra falls back to the
                    // default from settings.
                    _extraPercent.EditValue = 0;
                    _salePrice.EditValue = 0;
                    _saleSumma.EditValue = 0;
                    _extraPercent.Value = material.Extra == 0 ? Settings.ParametersService.Extra() : material.Extra;
                }
                if (_vatTypeExist)
                    _vat.IsChecked = material.VAT;
                if (_useLife is not null)
                    _useLife.EditValue = null;
                if (_country is not null)
                    _country.Code = material.Country;
                if (_producer is not null)
                    _producer.Code = material.Producer;
                if (_property1 is not null)
                    _property1.Code = "";
                if (_property2 is not null)
                    _property2.Code = "";
                if (_description is not null)
                    _description.Text = "";
                // Unlocks or locks the property editors according to this material's property
                // definitions.
                SetReadOnlyProperties(material.Property1, material.Property2);
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }
        /// <summary>
        /// For each property editor that exists: a blank definition clears and locks it, and a
        /// non-blank one unlocks it and binds a PropertyList for that definition. The editor is
        /// then revalidated against its current list.
        /// </summary>
        private void SetReadOnlyProperties(string property1, string property2)
        {
            if (_property1 is not null)
            {
                if (String.IsNullOrWhiteSpace(property1))
                {
                    _property1.Code = "";
                    _property1.IsReadOnly = true; ;
                }
                else
                {
                    _property1.IsReadOnly = false;
                    _property1.DataView = new PropertyList(property1,false);
                }
                _property1.DoValidate();
            }
            if (_property2 is not null)
            {
                if (String.IsNullOrWhiteSpace(property2))
                {
                    _property2.Code = "";
                    _property2.IsReadOnly = true; ;
                }
                else
                {
                    _property2.IsReadOnly = false;
                    _property2.DataView = new PropertyList(property2, false);
                }
                _property2.DoValidate();
            }
        }
        /// <summary>
        /// Recomputes the sum from quantity and the discounted price (or the plain price without
        /// discount controls) via PriceHelper.CalculateSum. For retail it then updates the sale
        /// price and sale sum. A null new value, as while an editor is being cleared, is ignored.
        /// </summary>
        private void Quantity_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (e.NewValue is not null && _editableMode)
            {
                _editableMode = false;
                if (_existDiscountControls)
                {
                    _summa.EditValue = PriceHelper.CalculateSum(_discountPrice.Value, _quantity.Value);
                }
                else
                {
                    _summa.EditValue = PriceHelper.CalculateSum(_price.Value, _quantity.Value);
                }
                _summa.DoValidate();
                if (_incomeWindow.PO.POType == DocumentTypeSE.MTIncomeRetail.Value)
                {
                    UpdateSalePriceAndSaleSumma();
                }
                _editableMode = true;
            }
        }

        /// <summary>
        /// With discount controls, the discounted price is derived from the new price and the owner
        /// document's discount percent, not from this dialog's discount percent editor. The sum
        /// then follows from the discounted price.
        /// </summary>
        private void Price_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (e.NewValue is not null && _editableMode)
            {
                _editableMode = false;
                if (_existDiscountControls)
                {
                    _discountPrice.EditValue = PriceHelper.CalculateDiscountPrice(_price.Value, _incomeWindow._discountPercent.Value);
                    _discountPrice.DoValidate();
                    _summa.EditValue = PriceHelper.CalculateSum(_discountPrice.Value, _quantity.Value);
                }
                else
                {
                    _summa.EditValue = PriceHelper.CalculateSum(_price.Value, _quantity.Value);
                }
                _summa.DoValidate();
                if (_incomeWindow.PO.POType == DocumentTypeSE.MTIncomeRetail.Value)
                {
                    UpdateSalePriceAndSaleSumma();
                }
                _editableMode = true;
            }
        }

        /// <summary>
        /// The discounted price is derived from the price and this percent, then the sum from the
        /// discounted price and quantity.
        /// </summary>
        private void DiscountPercent_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (e.NewValue is not null && _editableMode)
            {
                _editableMode = false;
                _discountPrice.EditValue = PriceHelper.CalculateDiscountPrice(_price.Value, _discountPercent.Value);
                _discountPrice.DoValidate();
                _summa.EditValue = PriceHelper.CalculateSum(_discountPrice.Value, _quantity.Value);
                _summa.DoValidate();
                if (_incomeWindow.PO.POType == DocumentTypeSE.MTIncomeRetail.Value)
                {
                    UpdateSalePriceAndSaleSumma();
                }
                _editableMode = true;
            }
        }

        /// <summary>
        /// The sum follows the new discounted price, and the percent is back-computed as (price -
        /// discounted) * 100 / price, rounded to 2. For example, price 200 and discounted 150 give
        /// 25.00. With price 0 the percent is left unchanged, avoiding a division by zero.
        /// </summary>
        private void DiscountPrice_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (e.NewValue is not null && _editableMode)
            {
                _editableMode = false;
                _summa.EditValue = PriceHelper.CalculateSum(_discountPrice.Value, _quantity.Value);
                _summa.DoValidate();
                if (_price.Value != 0)
                {
                    _discountPercent.EditValue = (((_price.Value - _discountPrice.Value) * 100) / _price.Value).RoundAs(2);
                    _discountPercent.DoValidate();
                }
                if (_incomeWindow.PO.POType == DocumentTypeSE.MTIncomeRetail.Value)
                {
                    UpdateSalePriceAndSaleSumma();
                }
                _editableMode = true;
            }
        }

        /// <summary>
        /// Works backwards from an entered sum. It runs only for a positive quantity, because the
        /// unit price is sum / quantity rounded to 2; sum 1000 and quantity 3 give 333.33. With
        /// discount controls, that value becomes the discounted price and the percent is
        /// re-derived. For example, price 400, sum 900 and quantity 3 give 300 and 25.00.
        /// </summary>
        private void Summa_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (e.NewValue is not null && _editableMode && _quantity.Value>0)
            {
                _editableMode = false;
                if (_existDiscountControls)
                {
                    _discountPrice.EditValue = (_summa.Value / _quantity.Value).RoundAs(2);
                    _discountPercent.DoValidate();
                }
                else
                {
                    _price.EditValue = (_summa.Value / _quantity.Value).RoundAs(2);
                    _price.DoValidate();
                }
               
                if (_existDiscountControls)
                {
                    if (_price.Value != 0)
                    {
                        _discountPercent.EditValue =  ((100 * (_price.Value-_discountPrice.Value))/_price.Value).RoundAs(2);
                        _discountPercent.DoValidate();
                    }
                    else
                    {
                        _price.EditValue = _discountPrice.Value;
                        _price.DoValidate();
                    }
 
                }               
                if (_incomeWindow.PO.POType == DocumentTypeSE.MTIncomeRetail.Value)
                {
                    UpdateSalePriceAndSaleSumma();
                }
                _editableMode = true;
            }
        }
        /// <summary>
        /// A changed extra percent re-derives the sale price and sale sum.
        /// </summary>
        private void ExtraPercent_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (e.NewValue is not null && _editableMode)
            {
                _editableMode = false;
                UpdateSalePriceAndSaleSumma();
                _editableMode = true;
            }
        }

        /// <summary>
        /// An entered sale price updates the sale sum and back-computes the extra percent from the
        /// discounted price (or the plain price). It is the inverse path of
        /// UpdateSalePriceAndSaleSumma.
        /// </summary>
        private void SalePrice_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (e.NewValue is not null && _editableMode)
            {
                _editableMode = false;
                _saleSumma.EditValue = PriceHelper.CalculateSum(_salePrice.Value, _quantity.Value);
                if (_existDiscountControls)
                {
                    _extraPercent.EditValue = CalcExtraPercent(_discountPrice.Value, _salePrice.Value);
                }
                else
                {
                    _extraPercent.EditValue = CalcExtraPercent(_price.Value, _salePrice.Value);
                }
                _editableMode = true;

            }

        }

        /// <summary>
        /// VAT only affects the retail sale price, so other document types do nothing here.
        /// </summary>
        private void VAT_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (_editableMode && _incomeWindow.PO.POType == DocumentTypeSE.MTIncomeRetail.Value)
            {
                _editableMode = false;
                UpdateSalePriceAndSaleSumma();
                _editableMode = true;
            }
        }
        /// <summary>
        /// Derives the sale price from the discounted price (or plain price) and the extra percent,
        /// then the sale sum from the sale price and quantity. Both are then validated.
        /// </summary>
        private void UpdateSalePriceAndSaleSumma()
        {
            if (_existDiscountControls)
            {
                _salePrice.EditValue = CalcSalePrice(_discountPrice.Value, _extraPercent.Value);
            }
            else
            {
                _salePrice.EditValue = CalcSalePrice(_price.Value, _extraPercent.Value);
            }
            _saleSumma.EditValue = PriceHelper.CalculateSum(_salePrice.Value, _quantity.Value);
            _salePrice.DoValidate();
            _saleSumma.DoValidate();
        }

        /// <summary>
        /// For a currency other than "AMD" with a non-zero exchange base, the price is converted as
        /// price * Rate / Base. VAT is added only for VAT type "1" with the checkbox checked, then
        /// the extra is applied and the result rounded to 2. For example, with no conversion, a VAT
        /// rate of 20, price 100 and extra 10: 100 + 20 = 120, then 120 + 12 = 132.00.
        /// </summary>
        private decimal CalcSalePrice(decimal price, decimal extraPercent)
        {
            decimal vat = _vatTypeExist && (_vat.IsChecked ?? false) ? _tradeConstVAT : 0;
            if (_incomeWindow._currCode.Code != "AMD" && _incomeWindow._currExChngRate.Base != 0)
                price = (price * _incomeWindow._currExChngRate.Rate / _incomeWindow._currExChngRate.Base).RoundAs();
            if (_incomeWindow._vatType.Code == "1")
                price += (price * vat / 100).RoundAs(2);
            return (price + (price * extraPercent / 100)).RoundAs(2);
        }

        /// <summary>
        /// Inverse of CalcSalePrice: it applies the same conversion and VAT to the purchase price,
        /// then computes (salePrice - price) * 100 / price rounded to 2. For example, an adjusted
        /// price of 120 and a sale price of 150 give 25.00. A zero input price, or a result above
        /// 999.99, yields 999.99. No lower bound is applied here.
        /// </summary>
        private decimal CalcExtraPercent(decimal price, decimal salePrice)
        {
            decimal vat = _vatTypeExist && (_vat.IsChecked ?? false) ? _tradeConstVAT : 0;
            if (price == 0)
                return 999.99M;
            if (_incomeWindow._currCode.Code != "AMD" && _incomeWindow._currExChngRate.Base != 0)
                price = (price * _incomeWindow._currExChngRate.Rate / _incomeWindow._currExChngRate.Base).RoundAs();
            if (_incomeWindow._vatType.Code == "1")
                price += (price * vat / 100).RoundAs(2);
            decimal result = 0;
            // The conversion rounding can bring a non-zero price down to zero, so division is
            // guarded again.
            if (price != 0)
            {
                result = (((salePrice - price) * 100) / price).RoundAs(2);
            }
            if (result > 999.99M)
                result = 999.99M;
            return result;
        }

        /// <summary>
        /// Runs when the dialog is saved. It checks values, then writes every editor into the row.
        /// Any exception is reported through Settings.ErrorHandler and marks the save invalid, with
        /// focus sent to the material code in NewMode.
        /// </summary>
        private void IncomeRow_WindowValidation(object sender, DialogWindowValidationArgs args)
        {
            try
            {
                if (_price.Value < 0)
                {
                    _price.SetFocus();
                    throw new ASException(string.Format(QuataVik.SME.Trade.Common.Resources.ErrFieldCantBeNegative, QuataVik.SME.Common.Resources.Price));
                }
                if (_existDiscountControls&&_discountPrice.Value < 0)
                {
                    _discountPrice.SetFocus();
                    throw new ASException(string.Format(QuataVik.SME.Trade.Common.Resources.ErrFieldCantBeNegative, QuataVik.SME.Common.Resources.DiscountedPrice));
                }

                if (_incomeWindow.PO.POType == DocumentTypeSE.MTIncomeRetail.Value)
                {
                    // The accepted range -99.99 to 999.99 matches the cap CalcExtraPercent
                    // applies.
                    if (_extraPercent.Value < -99.99M || _extraPercent.Value > 999.99M)
                    {
                        _extraPercent.SetFocus();
                        throw new ASException(QuataVik.SME.Trade.Common.Resources.ValidExtraValue);
                    }
                    if (_salePrice.Value <= 0)
                    {
                        _salePrice.SetFocus();
                        throw new ASException(string.Format(QuataVik.SME.Trade.Common.Resources.ErrFieldIsGtZero, QuataVik.SME.Common.Resources.MTTAccSalePrice));
                    }
                }


                MTIncomeBaseWindow<T>.MTIncomeSpecificationRow row;
                // A new row is appended to the owner's list before it is filled. In other modes
                // the source row is updated in place.
                if (Mode == DialogWindowMode.NewMode)
                {
                    row = new MTIncomeBaseWindow<T>.MTIncomeSpecificationRow();
                    _incomeWindow._mtIncomeList.Add(row);
                }
                else
                {
                    row = _sourceRow;
                }

                DocumentGridAddingRowEventArgs gridArgs = new DocumentGridAddingRowEventArgs(_incomeWindow._mtIncomeGrid);

                // Material id, code and name are taken from the cache entry, not from the editor
                // text.
                MaterialCacheRow material = TradeSettings.TradeCacheService.Material.GetItem(_mtCode.Code);
                if (material is null)
                    throw new ASException(string.Format(QuataVik.SME.Trade.Common.Resources.MaterialNotExist, _mtCode.Code));

                row.MTID = material.Id;
                row.MTCode = material.MTCode;
                row.MTName = material.Caption;
                row.UnitCode = _qntUnit.Code;
                // The unit's short name comes from the cache and is left empty when the unit is
                // not found.
                QntUnitCacheRow qut = TradeSettings.TradeCacheService.QntUnit.GetItem(row.UnitCode);
                if (qut is not null)
                {
                    row.UnitBrief = qut.Brief;
                }
                else
                {
                    row.UnitBrief = "";
                }

                row.Quantity = _quantity.Value;
                row.Price = _price.Value;
                if (_existDiscountControls)
                {
                    row.Discount = _discountPercent.Value;
                    row.DiscountPrice = _discountPrice.Value;
                }
                else
                {
                    row.Discount = 0;
                    row.DiscountPrice = row.Price;
                }
                row.Summa = _summa.Value;
                row.RowDescription = _description.Text;
                if (_incomeWindow.PO.POType == DocumentTypeSE.MTIncomeRetail.Value)
                {
                    row.ExtraPercent = _extraPercent.Value;
                    row.SalePrice = _salePrice.Value;
                    row.SaleSumma = _saleSumma.Value;
                }
                if (_vatTypeExist)
                    row.VAT = Convert.ToBoolean(_vat.IsChecked);
                // The use-life date is written only when one is entered, so clearing it does not
                // overwrite a value already in the row.
                if (_useLife is not null && _useLife.EditValue != null)
                        row.UseLife = _useLife.EditValue;
                if (_country is not null)
                    row.Country = _country.Code;
                if (_producer is not null)
                    row.Producer = _producer.Code;
                if (_property1 is not null)
                {
                    row.Property1 = _property1.Code;
                    row.Property1Caption = _property1.Comment;
                }
                if (_property2 is not null)
                {
                    row.Property2 = _property2.Code;
                    row.Property2Caption = _property2.Comment;
                }

                // For a new row: assign the id, advance the owner's counter so the next row gets a
                // fresh id, count it, and tell the grid it sits at the last list index.
                if (Mode == DialogWindowMode.NewMode)
                {
                    row.RowID = _rowID;
                    _incomeWindow._maxRowId++;
                    AddedRows++;
                    gridArgs.RowNumber = _incomeWindow._mtIncomeList.Count - 1;
                    _incomeWindow._mtIncomeGrid.InnerAddRow(gridArgs);
                }
                // Totals are refreshed and grid editing committed in both new and edit modes.
                _incomeWindow._mtIncomeGrid.Grid.UpdateTotalSummary();
                _incomeWindow._mtIncomeGrid.View.CommitEditing();
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
                args.isValid = false;
                if (Mode == DialogWindowMode.NewMode)
                {
                    args.SetFocusWhenInvalidSave = _mtCode;
                }
            }
        }
        /// <summary>
        /// Prepares for the next row after a save. It keeps the material, unit and prices and
        /// clears the quantity-dependent fields. The id is reloaded from the owner's counter, which
        /// saving has just advanced.
        /// </summary>
        private void IncomeRow_NextPressed(object sender, EventArgs e)
        {
            _editableMode = false;
            CleanAllField(false);
            _rowID = _incomeWindow._maxRowId;
            _mtCode.SetFocus();
            _editableMode = true;
        }
        /// <summary>
        /// With the default true, it clears the material, unit, prices, VAT and party fields as
        /// well. With false, only quantity, sum, extra percent, sale sum and description are
        /// cleared. The discount percent is not cleared in either case.
        /// </summary>
        private void CleanAllField(bool isCleanItemCodeField = true)
        {
            if (isCleanItemCodeField)
            {
                _mtCode.Code = "";
                _qntUnit.Code = "";
                _price.EditValue = 0;
                if (_existDiscountControls)
                {
                    _discountPrice.EditValue = 0;
                }
            }
            _quantity.EditValue = 0;
            _summa.EditValue = 0;
            // The sale price is kept when the material is kept, since it stays valid for the same
            // goods.
            if (_incomeWindow.PO.POType == DocumentTypeSE.MTIncomeRetail.Value)
            {
                _extraPercent.EditValue = 0;
                if (isCleanItemCodeField)
                {
                    _salePrice.EditValue = 0;
                }
                _saleSumma.EditValue = 0;
            }
            _description.EditValue = "";
            if (isCleanItemCodeField)
            {
                if (_vatTypeExist)
                    _vat.IsChecked = false;
                if (_useLife is not null)
                    _useLife.EditValue = null;
                if (_country is not null)
                    _country.Code = "";
                if (_producer is not null)
                    _producer.Code = "";
                if (_property1 is not null)
                    _property1.Code = "";
                if (_property2 is not null)
                    _property2.Code = "";
            }
        }

    }



}
