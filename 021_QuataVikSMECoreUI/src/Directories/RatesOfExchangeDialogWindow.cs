/*
 * Dialog for one exchange rate, with a date, a currency chosen from a drop-down, a rate and a
 * base. The DirectoryWindow attribute ties it to directory type 233. Date and currency form the
 * row key used to refresh the data view after saving, and both are locked in edit mode. New rates
 * default to the host's current date and a base of 1.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models.Directories;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Directories;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.PersistableObject;
using System.Windows;

namespace QuataVik.SME.Core.UI.Directories;

///=====================================================================================================================================
/// <summary>
/// Currencies Rates Dialog window
/// </summary>
///=====================================================================================================================================
[DirectoryWindow(233)]
public class RatesOfExchangeDialogWindow : DirectoryDialogWindow<RatesOfExchange>
{
    #region Private Controls
    DateEditControl _date;
    DropDownControl _curr;
    PopupCalcEditExt _rate;
    PopupCalcEditExt _exchangeBase;
    #endregion Private Controls

    #region Constructors

    public RatesOfExchangeDialogWindow(DialogWindowMode mode, Window owner = null) : base(mode, owner) { }
    public RatesOfExchangeDialogWindow(RatesOfExchange directory, DialogWindowMode mode = DialogWindowMode.NewMode, Window owner = null) : base(directory, mode, owner) { }

    #endregion Constructors

    #region Private Methods

    /// <summary>
    /// Столка конструирования пользовательского интерфейса
    /// </summary>
    protected override void ConstructUI()
    {
        _date   = AddDateControl     (Definition.Fields["Date"]    , false, false, "");
        // The currency list is filled from a Currency data source and bound to the definition
        // field "Code".
        _curr   = AddDropDownControl (Definition.Fields["Code"]    , new Currency(true, true), false, true, -1, false, "");
        _rate   = AddNumericControl  (Definition.Fields["Rate"]    , true , false, "");
        _exchangeBase = AddNumericControl(Definition.Fields["Base"], true , false, "");
        
        // Date and currency are locked when editing, so the rate gets the first focus.
        if (Mode == DialogWindowMode.EditMode)
            SetFocusOnActivation = _rate;
    }
    /// <summary>
    /// Метод по установке режима "Отображение" для элементов UI
    /// </summary>
    protected override void SetControlsReadOnlyInner()
    {
        base.SetControlsReadOnlyInner();
        // Date and currency identify the rate (the same pair forms the row key below), so they are
        // fixed in EditMode.
        _date.IsReadOnly = Mode == DialogWindowMode.EditMode;
        _curr.IsReadOnly = Mode == DialogWindowMode.EditMode;
    }

    /// <summary>
    /// Заполнение контролов данными курса валюты из добавляемоего/изменяемого представления
    /// </summary>
    protected override void LoadDataToControls()
    {
        base.LoadDataToControls();
        if (Mode == DialogWindowMode.NewMode)
        {
            // Runs after the base load, so these defaults replace loaded values only for new
            // entries.
            _date.EditValue         = Settings.HostingEnvironment.CurrentDate;
            _exchangeBase.EditValue = 1m;
        }
    }
    protected override void UpdateDataViewPanel(DataViewPanel dvp)
    {
        // Only the row keyed by this entry's currency code and date is updated, rather than the
        // whole panel.
        var dataRowKey = new RatesOfExchangeDataProvider.DataRow.RatesOfExchangeRowKey()
        {
            Currency = Directory.Code,
            Date     = Directory.Date
        };
        dvp.Update(dataRowKey);
    }
    #endregion Private Methods

}
