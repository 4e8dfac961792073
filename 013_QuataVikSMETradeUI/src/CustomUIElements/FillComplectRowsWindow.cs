/*
 * Adds the parts of a chosen complect to a document's row collection and grid. The user picks a
 * goods group, a complect code, a unit, a quantity and, when shown, a discount percent. Each time
 * the dialog validates, FillComplectRows scales every part by the entered quantity, prices and
 * discounts it, and appends it to the shared list and grid. The inputs are then cleared so another
 * complect can be entered. AddedRows and _maxRowId carry over between entries, and the caller
 * reads AddedRows afterwards.
 */
using System;
using System.Windows;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using System.Collections.ObjectModel;
using QuataVik.SME.Trade.UI.DropDown;
using DevExpress.Xpf.Editors;
using static QuataVik.SME.Trade.UI.Documents.Goods.MTInvoiceWindow;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI.DataViews;
using static QuataVik.SME.Trade.UI.Documents.Goods.MTInvoiceRetailWindow;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Client.Data.DropDowns;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Trade.UI.Documents.Goods;

namespace QuataVik.SME.Trade.UI.CustomUIElements
{
    /// <summary>
    /// T is the caller's sale-row type; new() is used for every row type except the two
    /// specification rows handled in FillComplectRows.
    /// </summary>
    public class FillComplectRowsWindow<T> : DialogWindow where T : ISaleRow, new()
    {
        private readonly DocumentGridControl _grid;
        /// <summary>
        /// The caller's collection, appended to in place; grid row numbers are taken as Count - 1,
        /// so the list and the grid must stay in step.
        /// </summary>
        private readonly ObservableCollection<T> _mtMTInvoiceBaseList;

        /// <summary>
        /// Created only for MTInvoice documents and otherwise left null; other document types take
        /// their storage from _storageField.
        /// </summary>
        private DropDownControl _storage;
        private DropDownControl _goodGroup;
        private DropDownControl _goodCode;
        private DropDownControl _qntUnits;
        private PopupCalcEditExt _quantity;
        /// <summary>
        /// Null unless the discount condition in InnerInitialize holds; FillComplectRows reads it
        /// only under that same condition.
        /// </summary>
        private PopupCalcEditExt _discountPercent;
        /// <summary>
        /// Reset only in InnerInitialize, so it totals rows across every complect added while the
        /// dialog is open.
        /// </summary>
        public int AddedRows { get; set; }

        private readonly Document _doc;
        private readonly string _storageField;
        private readonly string _vatType;
        private readonly string _priceType;
        private readonly string _curCode;
        private readonly DateOnly _docDate;
        private readonly bool _isUseDiscount;
        private readonly bool _calcDiscountAuto;
        private readonly decimal _discPercent;
        private readonly decimal _useDiscount;
        /// <summary>
        /// The next RowID to hand out. Starting at 5, a complect with three parts gets 5, 6 and 7,
        /// and the next entry starts at 8.
        /// </summary>
        private int _maxRowId;
        
        private readonly IPOWindowInfo _window;
        
        public FillComplectRowsWindow(
            IPOWindow window,
            MTInvoiceBase doc, 
            DateOnly docDate,  
            string storage,
            bool isUseDiscount,
            bool isCalcDiscountAuto,
            decimal useDiscount,
            decimal discountPercent,
            int maxRowId, 
            ObservableCollection<T> mtBillList,
            DocumentGridControl mtInvoiceGrid,
            string priceType = "",
            string vatType = "",
            string curCode = "")
            : base((Window)window)
        {
            _doc = doc;
            _docDate = docDate;
            _storageField = storage;
            _priceType = priceType;
            _vatType = vatType;
            _curCode = curCode;
            _isUseDiscount = isUseDiscount;
            _calcDiscountAuto = isCalcDiscountAuto;
            _useDiscount = useDiscount;
            _maxRowId = maxRowId;
            _mtMTInvoiceBaseList = mtBillList;
            _grid = mtInvoiceGrid;
            _discPercent = discountPercent;

            // The window passed in must also be a Window (for the base call) and an IPOWindowInfo,
            // or these casts throw.
            _window = (IPOWindowInfo)window;
            InnerInitialize();
        }

        private void InnerInitialize()
        {
            AddedRows = 0;
            Mode = DialogWindowMode.EditMode;
            Caption = SME.Common.Resources.Complect;
            Name = "Complect";
            HelpId = HelpId;

            WindowValidation += ComplectsDialog_WindowValidation;

            // Only MTInvoice documents offer a storage choice, prefilled with the storage passed
            // in.
            if (_doc.POType == DocumentTypeSE.MTInvoice.Value)
            {
                _storage = AddDropDownControl(
                    "_storage",
                    SME.Common.Resources.Storage,
                    new Storages(),
                    isRequired: true);
                _storage.Code = _storageField;
            }

            _goodGroup = AddDropDownControl(
                "_goodGroup",
                SME.Common.Resources.Group,
                new GoodsGroups());

            _goodCode = AddDropDownControl(
                "_goodCode",
                Trade.Common.Resources.MaterialValue,
                new Complects(),
                isRequired: true,
                codeLength: 8);
            _goodCode.ClickDropDown += new SafeEventHandler<DropDownControlEventArgs>(GoodCode_ClickDropDown).Handler;
            _goodCode.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(GoodCode_EditValueChanged).Handler;

            _qntUnits = AddDropDownControl(
                "_qntUnits",
                Trade.Common.Resources.QntUnit,
                new MTQntUnits(
                    "",
                    group: ""),
                isRequired: true);
            _qntUnits.ClickDropDown += new SafeEventHandler<DropDownControlEventArgs>(QntUnits_ClickDropDown).Handler;

            _quantity = AddNumericControl(
                "_quantity",
                SME.Common.Resources.Quantity,
                13,
                3,
                isRequired: true);

            // && binds tighter than ||, so the field appears when manual discount is on, or
            // whenever useDiscount is nonzero; for example isUseDiscount false with useDiscount 5
            // still shows it.
            if (_isUseDiscount && !_calcDiscountAuto || _useDiscount != 0)
            {
                _discountPercent = AddNumericControl(
                    "_discountPercent",
                    SME.Common.Resources.DiscountPercent,
                    6,
                    2,
                    false,
                    true);
                _discountPercent.Value = _discPercent;
            }

            SetFocusOnActivation = _goodGroup;
        }

        /// <summary>
        /// Opens a browser of complects, filtered by the group when it validates, and copies the
        /// picked code. Setting e.Cancel suppresses the standard drop-down.
        /// </summary>
        private void GoodCode_ClickDropDown(object sender, DropDownControlEventArgs e)
        {
            var complects = new Complects(_goodGroup.DoValidate() ? _goodGroup.Code : "");
            var modalBrowser = new ModalBrowser(complects)
            {
                LookUpValue = _goodCode.Code,
                Owner = e.Owner,
                Left = e.Left,
                Top = e.Top
            };

            if (modalBrowser.Show())
            {
                _goodCode.Code = complects.ValueMember(modalBrowser.SelectedRowIndex);
            }

            e.Cancel = true;
        }

        /// <summary>
        /// A valid code narrows the units to that material, defaults the unit and, if shown, the
        /// discount from the cache; otherwise the units are filtered by group only.
        /// </summary>
        private void GoodCode_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(_goodCode.Code) && _goodCode.DoValidate())
            {
                var row = TradeSettings.TradeCacheService.Material.GetItem(_goodCode.Code);
                if (row != null)
                {
                    _qntUnits.DataView = new MTQntUnits(row.MTCode);
                    _qntUnits.Code = row.Unit;
                    
                    if (this._discountPercent != null)
                    {
                        this._discountPercent.Value = row.Discount;
                    }
                }
            }
            else
            {
                this._qntUnits.DataView = new MTQntUnits(group: this._goodGroup.DoValidate() ? this._goodGroup.Code : "");
            }

            // Clears a unit left over from an earlier code when it no longer validates against the
            // new view or when no code is set.
            if (!_qntUnits.DoValidate() || string.IsNullOrWhiteSpace(_goodCode.Code))
                _qntUnits.Code = "";
        }

        /// <summary>
        /// With a valid code set, this returns without cancelling, so the ordinary drop-down uses
        /// the view set in GoodCode_EditValueChanged. Otherwise it browses units across the group
        /// and fills in the goods code from the picked unit row's material.
        /// </summary>
        private void QntUnits_ClickDropDown(object sender, DropDownControlEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(_goodCode.Code) && _goodCode.DoValidate())
            {
                return;
            }
            
            var mtQntUnits = new MTQntUnits("", group: this._goodGroup.DoValidate() ? this._goodGroup.Code : "");
            var modalBrowser = new ModalBrowser(mtQntUnits)
            {
                Owner = e.Owner,
                Left = e.Left,
                Top = e.Top
            };

            if (modalBrowser.Show())
            {
                if (mtQntUnits.KeyMember(modalBrowser.SelectedRowIndex) is MTQntUnitsDataProvider.DataRow.MTQntUnitsRowKey pk)
                {
                    // Takes the first cached material with that ID; if none match, the goods code
                    // is left as it was.
                    var materials = TradeSettings.TradeCacheService.Material.GetList(x => x.Id == pk.MTID);
                    if (materials.Count > 0)
                        _goodCode.Code = materials[0].MTCode;
                }
                _qntUnits.Code = mtQntUnits.ValueMember(modalBrowser.SelectedRowIndex);
            }

            e.Cancel = true;
        }

        /// <summary>
        /// On success the inputs are reset and focus returns to the code so the next complect can
        /// be entered. On an exception the error is reported, validation fails and the inputs keep
        /// their values.
        /// </summary>
        private void ComplectsDialog_WindowValidation(DialogWindow window, DialogWindowValidationArgs args)
        {
            try
            {
                FillComplectRows();

                _goodCode.Code = "";
                _qntUnits.Code = "";
                _quantity.EditValue = 0M;
                if (this._discountPercent != null)
                {
                    this._discountPercent.EditValue = 0M;
                }
                _goodCode.InnerCodeEdit.Focus();
            }
            catch (Exception exc)
            {
                Settings.ErrorHandler(exc, true);
                args.isValid = false;
                args.SetFocusWhenInvalidSave = _goodCode;
            }
        }

        private void FillComplectRows()
        {
            var addingRowArgs = new DocumentGridAddingRowEventArgs(_grid);

            
            var material = TradeSettings.TradeCacheService.Material.GetItem(_goodCode.Code);
            // The retail flag comes from the storage passed to the constructor, not the drop-down;
            // an unknown storage counts as non-retail.
            var isRetailStorage = TradeSettings.TradeCacheService.Storage.GetItem(_storageField)?.Retail ?? false;
            var quantity = _quantity.Value;

            if (material != null)
            {
                var qntUnitRow = TradeSettings.TradeCacheService.Material.GetQntUnit(material.MTCode, _qntUnits.Code);
                // Converts to base units: 2 in a unit with Coef 12 gives 24. With no unit row the
                // quantity is used as entered.
                if (qntUnitRow != null)
                    quantity *= qntUnitRow.Coef;
                
                var complects = new MTComplectsPartsDataProvider(TradeSettings.CreateTradeClient()).GetRows(new MTComplectsPartsDataProvider.Param
                {
                    ComplectCode = material.MTCode
                });

                // With no parts nothing is added and totals are not refreshed, yet the validation
                // handler still clears the inputs.
                if (complects != null && complects.Count > 0)
                {
                    foreach (var complect in complects)
                    {
                        T doc;
                        //для спецификации документа продажи параметр окна в конструкторе строки не принимается так как при конструировании строки происходит считывание параметров из
                        // окна, а этот класс является статическим и туда подается null для окна. поэтому для этого класса применка спец конструктор для них
                        if (typeof(T) == typeof(MTInvoiceWindow.MTInvoiceSpecificationRow) || typeof(T) == typeof(MTInvoiceRetailWindow.MTInvoiceRetailSpecificationRow))
                            doc = (T) Activator.CreateInstance(typeof(T), _window);
                        else
                            doc = new T();

                        doc.ItemType = complect.ItemType;
                        // Service items carry no storage.
                        if (doc.ItemType != ItemTypesSE.Services.Value)
                        {
                            if (_doc.POType == DocumentTypeSE.MTInvoice.Value)
                                doc.Storage = _storage.Code;
                            else
                                doc.Storage = _storageField;
                        }
                        
                        doc.ItemCode = complect.MTSourceCode;
                        doc.ItemID = complect.MTSourceID;
                        doc.ItemName = complect.MTSourceCaption;
                        // The part's unit must be in the cache, as Brief is read from the lookup
                        // result directly.
                        doc.UnitBrief = TradeSettings.TradeCacheService.QntUnit.GetItem(complect.QntUnit).Brief;
                        doc.UnitCode = complect.QntUnit;
                        // Part quantity per complect times the base-unit quantity, for example 3 ×
                        // 24 = 72.
                        doc.Quantity = complect.QTY * quantity;
                        

                        //спец операция со справочником Единиц измерения
                        qntUnitRow = TradeSettings.TradeCacheService.Material.GetQntUnit(doc.ItemCode, doc.UnitCode);
                        // qntUnitRow now refers to the part's own unit, not the complect's; the
                        // retail price branch relies on it.
                        var barCodeRow = TradeSettings.TradeCacheService.Material.GetBarCode(doc.ItemID, doc.UnitCode);

                        // Only MTBill rows carry a barcode, and it is empty when none is found for
                        // the part's unit.
                        if (_doc.POType == DocumentTypeSE.MTBill.Value)
                            doc.BarCode = barCodeRow == null ? "" : barCodeRow.BarCode;

                        // MTInvoice rows and non-retail MTBill rows use the price list. Retail
                        // MTBill and MTSaleRetail rows use retail prices, which need the part's
                        // unit coefficient. Any other type, or a missing coefficient or data row,
                        // leaves Price at the row's default.
                        if (_doc.POType == DocumentTypeSE.MTBill.Value && !isRetailStorage || _doc.POType == DocumentTypeSE.MTInvoice.Value)
                        {
                            doc.Price = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(_priceType, _vatType, doc.ItemID, doc.UnitCode, _docDate, _curCode);
                        }
                        else if (_doc.POType == DocumentTypeSE.MTBill.Value && isRetailStorage || _doc.POType == DocumentTypeSE.MTSaleRetail.Value)
                        {
                            if(qntUnitRow != null)
                            {
                                var param = new MTRetailQtyAndPriceDataProvider.Param()
                                {
                                    MTCode = doc.ItemCode,
                                    UnitCoef = qntUnitRow.Coef,
                                    Storage = _storageField,
                                    Date = _docDate
                                };
                                var dataRow = new MTRetailQtyAndPriceDataProvider(TradeSettings.CreateTradeClient()).GetRows(param);

                                if (dataRow.Count > 0)
                                {
                                    doc.Price = dataRow[0].Price;
                                }
                                
                            }
                        }
                        // Price 100 at 15% gives DiscountPrice 85.00. With quantity 72, Summa is
                        // 6120.00 and DiscountSumma is 7200.00 - 6120.00 = 1080.00.
                        if (this._isUseDiscount && !this._calcDiscountAuto || this._useDiscount != 0)
                        {
                            doc.Discount = this._discountPercent.Value;
                            doc.DiscountPrice = (doc.Price - doc.Price * doc.Discount / 100).RoundAs(2);
                            doc.Summa = (doc.DiscountPrice * doc.Quantity).RoundAs(2);
                            
                        }
                        //или калькуляция скидки Авто
                        else if (this._calcDiscountAuto)
                        {
                            // Automatic discount uses the percent passed to the constructor, not
                            // the field.
                            doc.Discount = this._discPercent;
                            doc.DiscountPrice = (doc.Price - doc.Price * doc.Discount / 100).RoundAs(2);
                            doc.Summa = (doc.DiscountPrice * doc.Quantity).RoundAs(2);
                        }
                        else
                        {
                            // Without a discount, DiscountSumma below comes out as zero.
                            doc.Summa = ((doc.Price * doc.Quantity).RoundAs(2));
                        }

                        doc.DiscountSumma = ((doc.Price * doc.Quantity).RoundAs(2) - doc.Summa);

                        
                        // VAT is read from the part's cached material.
                        doc.VAT = TradeSettings.TradeCacheService.Material.GetItem(doc.ItemCode).VAT;
                        doc.IsPartySelected = false;
                        doc.RowID = _maxRowId;
                        _mtMTInvoiceBaseList.Add(doc);
                        _maxRowId++;

                        AddedRows++;

                        // Points the grid at the row just appended.
                        addingRowArgs.RowNumber = _mtMTInvoiceBaseList.Count - 1;
                        _grid.InnerAddRow(addingRowArgs);
                    }

                    // Totals are refreshed once, after all parts are added.
                    _grid.Grid.UpdateTotalSummary();
                }
            }
        }
    }
}
