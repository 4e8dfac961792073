/*
 * Defines the exchange-rates directory view. It registers start-date, end-date and currencies
 * parameters, builds columns from RatesOfExchangeDataProvider, and copies the parameter values
 * into the provider before loading. A nested dialog edits these values with two date controls and
 * a multi-select currency drop-down, checks the period, and writes the choices back in
 * ApplyParams. The typed StartDate, EndDate and Curr properties read and write the shared
 * Parameters collection by key. The keys used in AddParameter, the dialog controls and these
 * properties must therefore match.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Documents;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Data;

namespace QuataVik.SME.Core.UI.DataViews.Directories;

[DataView(3)]
public class RatesOfExchange : DirectoryDataView<RatesOfExchangeDataProvider.DataRow, RatesOfExchangeDataProvider.Param>
{
    public override short DirectoryType => DirectoryTypeSE.RatesOfExchange.Value;

    /// <summary>
    /// The help topic depends on whether the program runs as the purchases system.
    /// </summary>
    public override string HelpId => Settings.SystemType == SystemTypes.Purchases ? "Purchases_Lists_OtherLists_ExchangeRates" : "Accounting_Lists_ExchangeRates";

    public RatesOfExchange()
    {
        DataProvider = new RatesOfExchangeDataProvider(Settings.CreateApiClient());
        // Both dates default to the host's working period. The keys given here are the ones the
        // typed properties look up by string.
        AddParameter("StartDate", Resources.DatePeriodBegin, Settings.HostingEnvironment.DateBegin, "dd/MM/yy", true);
        AddParameter("EndDate", Resources.DatePeriodEnd, Settings.HostingEnvironment.DateEnd, "dd/MM/yy", true);
        AddParameter("Currencies", Resources.Currencies, true, "", true, null);
        FillColumnsFromDataProvider();
    }

    public override void BeforeLoadData(DataViewPanel dvp)
    {
        base.BeforeLoadData(dvp);
        // The date-then-currency sort applies only while the grid has no sort, so a sort the user
        // chose survives reloads.
        if (!dvp.IsSorted)
        {
            dvp.Set_ColumnSortOrder("Date", ColumnSortOrder.Ascending);
            dvp.Set_ColumnSortOrder("Curr", ColumnSortOrder.Ascending);
        }
    }

    #region Properties

    public override string Caption
    {
        get
        {
            // Appends the selected period, with each end formatted by FormatDDMMYY.
            return $"{base.Caption} - {StartDate.FormatDDMMYY()} - {EndDate.FormatDDMMYY()}";
        }
    }

    /// <summary>
    /// The dialog shows the base caption without the period, plus a trailing space.
    /// </summary>
    private string DialogCaption => base.Caption + " ";

    public override LoadIndication LoadingIndication => LoadIndication.AlwaysInside;

    #endregion

    #region Dialog

    public override bool DialogSupported => true;

    /// <summary>
    /// useParamValues decides whether the dialog starts from the view's current parameters or from
    /// the host's defaults.
    /// </summary>
    public override DataViewParametersDialogWindow CreateDialog(bool useParamValues, bool isRefreshMode)
    {
        return new DataViewDialog(this, useParamValues, isRefreshMode);
    }

    private class DataViewDialog : DataViewParametersDialogWindow
    {
        private readonly RatesOfExchange _dataView;
        private readonly DateEditControl _startDate;
        private readonly DateEditControl _endDate;
        private readonly MultiSelectDropDownControl _curr;

        public DataViewDialog(RatesOfExchange dataView, bool useParamValues, bool isRefreshMode) : base(dataView)
        {
            _dataView = dataView;
            Caption = dataView.DialogCaption;
            LayoutGroupExt layoutGroup = AddHorizontalLayoutGroup();
            // The store-values button is offered only when the dialog is not opened for a refresh.
            if (!isRefreshMode)
            {
                AddStoreValuesButton(layoutGroup);
            }
            _startDate = AddDateControl(layoutGroup, "StartDate", Common.Resources.DatePeriod, false, false, !useParamValues,
                Common.Resources.DatePeriodBegin);
            // Without useParamValues the dates start from the host period and the currency
            // selection starts empty.
            _startDate.EditValue = useParamValues ? dataView.StartDate : Settings.HostingEnvironment.DateBegin;
            _endDate = AddDateControl(layoutGroup, "EndDate", "", false, false, !useParamValues,
                Common.Resources.DatePeriodEnd);
            _endDate.EditValue = useParamValues ? dataView.EndDate : Settings.HostingEnvironment.DateEnd;
            AddSpecialDateButton(layoutGroup, _startDate, _endDate);

            layoutGroup = AddHorizontalLayoutGroup();

            _curr = AddMultiSelectDropDownControl(layoutGroup, "Currencies", Common.Resources.Currencies,
                new DropDowns.Currency(true, true, ""), false, !useParamValues);
            _curr.SelectedString = useParamValues ? dataView.Curr : string.Empty;
        }

        protected override void DialogValidation(DialogWindowValidationArgs args)
        {
            try
            {
                base.DialogValidation(args);
                // Any exception from base validation or the period check is reported and marks the
                // dialog invalid.
                ValidationService.ValidateWrongPeriod(_startDate.EditValue, _endDate.EditValue);
            }
            catch (Exception e)
            {
                Settings.ErrorHandler(e);
                args.isValid = false;
            }
        }

        /// <summary>
        /// Both flags are ignored; the control values are copied straight into the view's
        /// parameters.
        /// </summary>
        public override void ApplyParams(bool useParamValues, bool isRefreshMode)
        {
            _dataView.StartDate = _startDate.EditValue;
            _dataView.EndDate = _endDate.EditValue;
            _dataView.Curr = _curr.SelectedString;
        }
    }

    #endregion

    #region Parameters

    /// <summary>
    /// Runs before loading. The currency selection goes to the provider as one string.
    /// </summary>
    protected override void ApplyParametersToDataProvider()
    {
        ParametersProvider.StartDate = StartDate;
        ParametersProvider.EndDate = EndDate;
        ParametersProvider.Currencies = Curr;
    }

    #region Parameters Properties

    public DateOnly? StartDate
    {
        // The unboxing cast works only if the stored value is a DateOnly or null; any other type
        // makes the getter throw.
        get { return (DateOnly?)Parameters["StartDate"].Value; }
        set { Parameters["StartDate"].Value = value; }
    }

    public DateOnly? EndDate
    {
        get { return (DateOnly?)Parameters["EndDate"].Value; }
        set { Parameters["EndDate"].Value = value; }
    }

    public string Curr
    {
        // Holds the multi-select drop-down's selection as a single string.
        get { return (string)Parameters["Currencies"].Value; }
        set { Parameters["Currencies"].Value = value; }
    }

    #endregion

    #endregion
}
