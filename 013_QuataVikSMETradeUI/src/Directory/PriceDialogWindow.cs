/*
 * Edits a price entry keyed by goods item, price type, quantity unit and date. Changing the goods,
 * price type or unit calls CalculatePrice. Once every key control holds a valid value,
 * CalculatePrice asks the trade client for the current price and fills the price box. The chosen
 * price type also sets the read-only currency and the rounding that is applied to each price edit.
 * Key values read at load time are kept as the old key. They are handed to the record on save and
 * used to update both the new and the old grid rows afterwards.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Exceptions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Directories;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Trade.Client;
using static QuataVik.SME.Trade.Client.Data.Directories.PricesDataProvider.DataRow;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DropDown;
using Ardalis.SmartEnum;
using DevExpress.Xpf.Editors;
using System;
using System.Windows;
using System.Windows.Controls;
using Currency = QuataVik.SME.Core.UI.DropDowns.Currency;

namespace QuataVik.SME.Trade.UI.Directory;


[DirectoryWindow(Trade.Common.SmartEnums.DirectoryTypeSE.PriceConst)]
public class PriceDialogWindow : DirectoryDialogWindow<Price>
{
    protected override bool SkipReadOnlyControlsValidation => false;

    protected override bool ViewModeIsWithNext => true;

    private DateEditControl _date = null;

    private DropDownControl _goodCode = null;

    private DropDownControl _priceType = null;

    private DropDownControl _qntUnit = null;

    private DropDownControl _curr = null;

    private PopupCalcEdit _price = null;

    private DropDownCommentControl _comment = null;

    /// <summary>
    /// These four fields hold the key as it was right after loading, before any edits. FillDocument
    /// and UpdateDataViewPanel treat them as the old key.
    /// </summary>
    private DateOnly _dateOld;

    private string _goodCodeOld = string.Empty;

    private string _priceTypeOld = string.Empty;

    private string _unitCodeOld = string.Empty;

    /// <summary>
    /// Row for the current price type, set in PriceType_EditValueChanged and cleared to null when
    /// the type is blank or invalid. Its CurrCode fills the currency and its Round drives price
    /// rounding.
    /// </summary>
    private PriceTypeCacheRow? _priceTypeCacheRow = null;

    public PriceDialogWindow(DialogWindowMode mode, Window owner = null) : base(mode, owner)
    {
    }

    public PriceDialogWindow(Price directory, DialogWindowMode mode = DialogWindowMode.NewMode, Window owner = null) : base(directory, mode, owner)
    {
    }

    protected override void ConstructUI()
    {
        _date = AddDateControl(Definition.Fields["PriceDate"]);
        _date.EditValue = Settings.HostingEnvironment.CurrentDate;
        _goodCode = AddDropDownControl(Definition.Fields["Code"], new GoodsFilter());
        _goodCode.EditValueChanged += new DropDownControl.EditValueChangedEventHandler(GoodCode_EditValueChanged);
        _priceType = AddDropDownControl(Definition.Fields["PriceType"], new PriceTypes());
        _priceType.EditValueChanged += new DropDownControl.EditValueChangedEventHandler(PriceType_EditValueChanged);
        // The unit list starts unscoped. GoodCode_EditValueChanged replaces it with one scoped to
        // the selected material's MTCode.
        _qntUnit = AddDropDownControl(Definition.Fields["QntUnit"], new MTQntUnits(""));
        _qntUnit.EditValueChanged += new DropDownControl.EditValueChangedEventHandler(QntUnit_EditValueChanged);
        _curr = AddDropDownControl(Definition.Fields["Curr"], new Currency());
        // The currency is display only; it is filled from the chosen price type's CurrCode.
        _curr.IsReadOnly = true;
        _curr.IsEnabled = false;
        _price = AddNumericControl(Definition.Fields["ItemPrice"], true);
        _price.EditValueChanged += new EditValueChangedEventHandler(Price_EditValueChanged);
        _comment = AddDropDownCommentControl(Definition.Fields["Comment"], new StandardComments());
        base.ConstructUI();
    }

    protected override void OnNewAfterSave()
    {
        base.OnNewAfterSave();
        // After a new entry is saved, the price is reset to zero.
        _price.Value = 0m;
    }

    private void PriceType_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        // A blank or invalid price type clears the cached row and the currency, and skips the
        // price lookup.
        if (string.IsNullOrWhiteSpace((string)e.NewValue) || !_priceType.DoValidate())
        {
            _priceTypeCacheRow = null;
            _curr.Code = string.Empty;
            return;
        }
        _priceTypeCacheRow = GetPriceTypeRow(_priceType.Code);
        _curr.Code = _priceTypeCacheRow.CurrCode;
        CalculatePrice();
    }

    private void QntUnit_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        if (!string.IsNullOrWhiteSpace((string)e.NewValue))
        {
            CalculatePrice();
        }
    }

    private void GoodCode_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        // A blank or invalid goods code clears the unit and resets the unit list to the unscoped
        // view.
        if (string.IsNullOrWhiteSpace((string)e.NewValue) || !_goodCode.DoValidate())
        {
            _qntUnit.Code = string.Empty;
            _qntUnit.DataView = new MTQntUnits("");
            return;
        }
        // When the material is in the cache, the unit defaults to its Unit and the list is scoped
        // to its MTCode before the price is recalculated. When it is missing, a RESTException
        // carrying the MaterialNotExist message is thrown.
        MaterialCacheRow? mt = TradeSettings.TradeCacheService.Material.GetItem(_goodCode.Code, false);
        if (mt != null)
        {
            _qntUnit.Code = mt.Unit;
            _qntUnit.DataView = new MTQntUnits(mt.MTCode);
            CalculatePrice();
            return;
        }
        throw new RESTException(string.Format(QuataVik.SME.Trade.Common.Resources.MaterialNotExist, _goodCode.Code));
    }

    private void Price_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        // Every price edit is rounded with the price type's Round setting, but only while a valid
        // price type is selected; otherwise the typed value stays unrounded.
        if (!string.IsNullOrWhiteSpace(_priceType.Code) && _priceType.DoValidate())
        {
            _price.EditValue = QuataVik.SME.Trade.Common.Methods.RoundPrice(_price.Value, _priceTypeCacheRow.Round);
        }
    }

    private PriceTypeCacheRow GetPriceTypeRow(string priceType)
    {
        return TradeSettings.TradeCacheService.PriceType.GetItem(priceType, false);
    }

    private void CalculatePrice()
    {
        // The unit, price type and goods code must all be non-blank and valid, and the date must
        // be valid; otherwise the price box keeps its value. GetPrice receives the type code, the
        // material Id, the unit, the date and the currency. A null result sets the box to null.
        if (!string.IsNullOrWhiteSpace(_qntUnit.Code) && _qntUnit.DoValidate() && !string.IsNullOrWhiteSpace(_priceType.Code) && _priceType.DoValidate() && !string.IsNullOrWhiteSpace(_goodCode.Code) && _goodCode.DoValidate() && _date.DoValidate())
        {
            int mtId = TradeSettings.TradeCacheService.Material.GetItem(_goodCode.Code, true).Id;
            _price.EditValue = TradeSettings.CreateTradeClient().CommonServices.GetPrice(_priceType.Code, mtId, _qntUnit.Code, _date.EditValue.Value, _curr.Code)?.Price;
        }
    }

    protected override void LoadDataToControls()
    {
        base.LoadDataToControls();
        // These values are captured after the base load, so they hold the stored key. _dateOld is
        // taken before new modes overwrite the date with the current date.
        _goodCodeOld = _goodCode.Code;
        _priceTypeOld = _priceType.Code;
        _unitCodeOld = _qntUnit.Code;
        _dateOld = _date.EditValue.Value;
        if (base.Mode == DialogWindowMode.NewMode || base.Mode == DialogWindowMode.NewModeWithNext)
        {
            _date.EditValue = Settings.HostingEnvironment.CurrentDate;
        }
    }

    protected override void FillDocument()
    {
        // The date is checked against the working period, under the field name "PriceDate", before
        // any old-key field is written.
        Settings.CommonCoreHelper.CheckWorkingPeriod(_date.EditValue.Value, "PriceDate");
        // Each old-key field falls back to the current control value when nothing was captured.
        // Example: a new entry that loaded with blank goods gets GoodCodeOld equal to the chosen
        // goods code.
        base.Directory.GoodCodeOld = string.IsNullOrWhiteSpace(_goodCodeOld) ? _goodCode.Code : _goodCodeOld;
        base.Directory.PriceTypeOld = (string.IsNullOrEmpty(_priceTypeOld) ? _priceType.Code : _priceTypeOld);
        base.Directory.UnitCodeOld = (string.IsNullOrWhiteSpace(_unitCodeOld) ? _qntUnit.Code : _unitCodeOld);
        base.Directory.PriceDateOld = _dateOld;
        base.FillDocument();
    }

    protected override void UpdateDataViewPanel(DataViewPanel dvp)
    {
        // The grid is touched only when the saved goods code is found in the material cache. The
        // new key is built from the record's fields. Example: an edit that moves the date from D1
        // to D2 updates the D2 row first, then the D1 row through the old key.
        MaterialCacheRow? materialRow = TradeSettings.TradeCacheService.Material.GetItem(base.Directory.Code, false);
        if (materialRow != null)
        {
            PricesRowKey newRowKey = new PricesRowKey
            {
                MTID = materialRow.Id,
                PriceType = base.Directory.PriceType,
                QntUnit = base.Directory.QntUnit,
                Date = base.Directory.PriceDate
            };
            dvp.Update(newRowKey);
            MaterialCacheRow? materialOldRow = TradeSettings.TradeCacheService.Material.GetItem(base.Directory.GoodCodeOld, false);
            if (materialOldRow != null)
            {
                // The old key mixes GoodCodeOld from the record with the type, unit and date
                // captured at load.
                PricesRowKey OLDRowKey = new PricesRowKey
                {
                    MTID = materialOldRow.Id,
                    PriceType = _priceTypeOld,
                    QntUnit = _unitCodeOld,
                    Date = _dateOld
                };
                dvp.Update(OLDRowKey);
            }
        }
    }
}
