/*
 * Shows a merchant statement report for a date period and one account, with a dialog to edit those
 * parameters. The constructor registers the StartDate, EndDate and Account parameters, and the
 * typed properties read and write them. The dialog shows their values and writes the edited values
 * back to those properties. Before a load, ApplyParametersToDataProvider copies the values into
 * ParametersProvider. When the focused row has a created document, a context function can open
 * that document.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DataViews.Reports;
using QuataVik.SME.Core.UI.DataViewsData.Reports;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Enums;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.UI.DropDown;
using DevExpress.Xpf.NavBar;
using System.Windows;
using DataProvider = QuataVik.SME.Core.UI.DataViewsData.Reports.IBMerchantStatementsDataProvider;
using ResX = QuataVik.SME.Common.Resources;
using ResXTrade = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Core.UI.DataViews.Reports;

[DataView(QuataVik.SME.Trade.Common.SmartEnums.DataProviderTypeSE.IBMerchantStatementsConst)]
public class IBMerchantStatements : DataView<DataProvider.DataRow, DataProvider.Param>
{
    public IBMerchantStatements() : base()
    {
        // The provider has to exist before FillColumnsFromDataProvider, because the columns are
        // built from it.
        DataProvider = new DataProvider();
        FillColumnsFromDataProvider();

        // These parameter keys must match the strings used by the StartDate, EndDate and Account
        // properties, or those property lookups fail.
        AddParameter("StartDate", ResX.DatePeriodBegin, HostingEnvironment.DateBegin, "dd/MM/yy");
        AddParameter("EndDate", ResX.DatePeriodEnd, HostingEnvironment.DateEnd, "dd/MM/yy");
        // An empty string is the starting account, so no account is chosen until the dialog sets
        // one.
        AddParameter("Account", ResX.Account, "");
    }

    /// <summary>
    /// The caption is rebuilt from the current parameters on each read, so it changes after the
    /// dialog applies new dates.
    /// </summary>
    public override string Caption => ResXTrade.MerchantStatements +
        $" - {StartDate.FormatDDMMYY()} - {EndDate.FormatDDMMYY()}";

    public override void BeforeLoadData(DataViewPanel dvp)
    {
        base.BeforeLoadData(dvp);
        // The default sort is applied only when the panel has no sort yet, so a sort the user
        // picked survives reloads.
        if (!dvp.IsSorted)
        {
            dvp.Set_ColumnSortOrder("TransactionDate", DevExpress.Data.ColumnSortOrder.Ascending);
        }
    }

    public override string HelpId => "MerchantStatement";

    public override string Name => nameof(QuataVik.SME.Trade.Common.SmartEnums.DataProviderTypeSE.IBMerchantStatements);

    public override bool DialogSupported => true;

    public override DataViewParametersDialogWindow CreateDialog(bool useParamValues, bool isRefreshMode)
        => new DataViewDialog(this, useParamValues, isRefreshMode);

    /// <summary>
    /// Applies parameters into DataProvider that not linked to parameters
    /// </summary>
    protected override void ApplyParametersToDataProvider()
    {
        // These are copied here rather than bound to the provider, so the provider only sees
        // parameter changes when this method runs.
        ParametersProvider.StartDate = StartDate;
        ParametersProvider.EndDate = EndDate;
        ParametersProvider.Account = Account;
    }

    public override void InitContextFunctions()
    {
        base.InitContextFunctions();
        // Context functions depend on the focused row; with no row or a row of another type, only
        // the base functions are added.
        var row = HostingEnvironment.CurrentViewPanel.FocusedRow() as DataProvider.DataRow;
        if (row is null)
        {
            return;
        }

        // Only rows that produced a document get the open action.
        if (row.CreatedDocISN.HasValue)
        {
            HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", nameof(OpenCorrespondentDoc),
                ResX.OpenCorrespondentDoc, OpenCorrespondentDoc);
        }
    }

    public override string GetDefaultFunction()
    {
        // The open action is named as the default even for rows where InitContextFunctions did not
        // add it.
        return nameof(OpenCorrespondentDoc);
    }

    private void OpenCorrespondentDoc()
    {
        var row = HostingEnvironment.CurrentViewPanel.FocusedRow() as DataProvider.DataRow;
        // The document opens in edit mode, and the current panel's id is passed along with it.
        DocumentService.ShowWindow(row.CreatedDocISN.Value, Enums.WindowViewMode.Edit, HostingEnvironment.CurrentViewPanel.Id);
    }

    /// <summary>
    /// These properties are a typed view over the Parameters entries, so each cast depends on the
    /// value type stored there.
    /// </summary>
    public DateOnly StartDate
    {
        get => (DateOnly)Parameters["StartDate"].Value;
        set => Parameters["StartDate"].Value = value;
    }
    public DateOnly EndDate
    {
        get => (DateOnly)Parameters["EndDate"].Value;
        set => Parameters["EndDate"].Value = value;
    }
    public string Account
    {
        get => (string)Parameters["Account"].Value;
        set => Parameters["Account"].Value = value;
    }

    private class DataViewDialog : DataViewParametersDialogWindow
    {
        /// <summary>
        /// Keeps the owning view so that ApplyParams can write the edited values back to it.
        /// </summary>
        private readonly IBMerchantStatements _dataView;
        private readonly DateEditControl _startDate;
        private readonly DateEditControl _endDate;
        private readonly DropDownControl _account;

        public DataViewDialog(IBMerchantStatements dataView, bool useParamValues, bool isRefreshMode) : base(dataView)
        {
            _dataView = dataView;
            Caption = ResXTrade.MerchantStatements;
            MinWidth = 600;

            var parametriesGroup = AddHorizontalLayoutGroup();
            // The store-values button is added only when the dialog is not in refresh mode.
            if (!isRefreshMode)
            {
                AddStoreValuesButton(parametriesGroup);
            }

            _startDate = AddDateControl(parametriesGroup, "StartDate", ResX.DatePeriod, false, true, !useParamValues, ResX.DatePeriodBegin, false);
            // When useParamValues is true, the controls start from the view's current values;
            // otherwise they start from the host period defaults, and the account is left blank.
            _startDate.EditValue = useParamValues ? dataView.StartDate : (DateOnly?)HostingEnvironment.DateBegin;

            _endDate = AddDateControl(parametriesGroup, "EndDate", "", false, true, !useParamValues, ResX.DatePeriodEnd, false);
            _endDate.EditValue = useParamValues ? dataView.EndDate : (DateOnly?)HostingEnvironment.DateEnd;

            AddSpecialDateButton(parametriesGroup, _startDate, _endDate);

            _account = AddDropDownControl("Account", ResX.Account, new AccountInBanks(true, BankingModesSE.InternetBank.Value),
                true, false, !useParamValues);
            _account.Code = useParamValues ? dataView.Account : "";
        }

        public override void ApplyParams(bool useParamValues, bool isRefreshMode)
        {
            // Writes the control values back to the view, which updates the Parameters entries and
            // so also the caption.
            _dataView.StartDate = _startDate.EditValue.Value;
            _dataView.EndDate = _endDate.EditValue.Value;
            _dataView.Account = _account.Code;
        }

        protected override void DialogValidation(DialogWindowValidationArgs args)
        {
            try
            {
                base.DialogValidation(args);
                // Checks run in order: the base checks, then the period, then the bank login. If
                // any of them throws, control goes to the catch, so the login is only tried after
                // the earlier checks pass.
                ValidationService.ValidateWrongPeriod(_startDate.EditValue, _endDate.EditValue);
                string internetBankSessionId = InternetBankService.EnsureLoggedIn(_account.Code);
                // An empty session id fails validation without an exception, so ErrorHandler is
                // not called for it.
                if (string.IsNullOrWhiteSpace(internetBankSessionId))
                {
                    args.isValid = false;
                }
            }
            catch (Exception exp)
            {
                ErrorHandler(exp);
                args.isValid = false;
            }
        }
    }
}
