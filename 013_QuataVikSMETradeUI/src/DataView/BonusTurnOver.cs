/*
 * Builds a bonus turnover report view whose settings are kept as named entries in the Parameters
 * collection and read through typed properties. The constructor registers those entries and the
 * data provider. The nested dialog loads and edits them, and ApplyParams writes them back.
 * ApplyParametersToDataProvider then copies them to the provider, and BeforeLoadData adjusts the
 * grid's columns. A context function turns the selected rows into account rows and opens a
 * T-account viewer for the same period.
 */
using System;
using System.Collections.Generic;

using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Trade.Client;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.ReportViewers.Partner;
using QuataVik.SME.Trade.Data.Reports;
using CommonResources = QuataVik.SME.Common.Resources;


namespace QuataVik.SME.Trade.UI.DataView;

/// <summary>
/// The typed properties at the end of the class read the parameters registered below by the same
/// string keys.
/// </summary>
[DataView(10061)]
public class BonusTurnOver : TradeDataView<Trade.Client.Data.Reports.BonusTurnOverDataProvider.DataRow, Trade.Client.Data.Reports.BonusTurnOverDataProvider.Param>
{
    public BonusTurnOver()
    {
        // The provider gets its own trade client, and its row type supplies the columns filled in
        // at the end of the constructor.
        DataProvider = new Trade.Client.Data.Reports.BonusTurnOverDataProvider(TradeSettings.CreateTradeClient());
        // The StartDate property casts this entry to DateOnly, so the default taken from the
        // hosting environment must be stored with that type.
        AddParameter("StartDate", Resources.DatePeriodBegin, HostingEnvironment.DateBegin, "dd/MM/yy", true);
        AddParameter("EndDate", Resources.DatePeriodEnd, HostingEnvironment.DateEnd, "dd/MM/yy", true);
        AddParameter("PartnerGroup", Resources.Group, string.Empty, "", true);
        AddParameter("PartnerCode", Resources.Partner, string.Empty, "", true);
        AddParameter("Contract", Resources.Contract, string.Empty, "", true);
        // The default values fix the value types: the two flags are bool and the partner and
        // contract entries are empty strings.
        AddParameter("DetailsByContracts", Trade.Common.Resources.DetailByContrac, false, "", true);
        AddParameter("ShowLinks", QuataVik.SME.Trade.Common.Resources.ActivateLinksForCodeColumn, true, "", true);
        FillColumnsFromDataProvider();
    }

    public override string HelpId => "Purchases_Reports_BonusReports_TurnOver";

    public override bool DialogSupported => true;

    /// <summary>
    /// The view's caption includes the chosen period, so it follows every change to StartDate or
    /// EndDate.
    /// </summary>
    public override string Caption => $"{base.Caption} - {StartDate.FormatDDMMYY()} - {EndDate.FormatDDMMYY()}";

    /// <summary>
    /// This is the caption without the dates, used by the dialog title, with null replaced by an
    /// empty string.
    /// </summary>
    private string InnerCaption => base.Caption ?? "";

    public override LoadIndication LoadingIndication
    {
        get { return LoadIndication.None; }
    }

    /// <summary>
    /// This name must match the function registered in InitContextFunctions, which is only added
    /// when the user may view that provider type.
    /// </summary>
    public override string GetDefaultFunction()
    {
        return "OpenBonusCard";
    }

    public override void InitContextFunctions()
    {
        base.InitContextFunctions();
        if (UserAccessService.GetProviderPermission((short)DataProviderTypeSE.PartRepCard).AllowView)
        {
            HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "OpenBonusCard", Trade.Common.Resources.BonusTAccount, OpenBonusCard);
        }
    }

    /// <summary>
    /// Each selected or focused row becomes one AccRestRow, with the row's contract code passed as
    /// the account code. The viewer receives the view's current period.
    /// </summary>
    private void OpenBonusCard()
    {
        List<AccRestRow> accountTrunOvers = new List<AccRestRow>();
        foreach (Trade.Client.Data.Reports.BonusTurnOverDataProvider.DataRow row in HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<Trade.Client.Data.Reports.BonusTurnOverDataProvider.DataRow>())
        {
            AccRestRow newAccountTurnOver = new AccRestRow
            {
                PartID = row.PartID,
                PartnerCode = row.PartCode,
                AccCode = row.ContractCode
            };
            accountTrunOvers.Add(newAccountTurnOver);
        }
        BonusTAccountReportViewer reportViewer = new BonusTAccountReportViewer(accountTrunOvers)
        {
            ShowFromTurns = true,
            DateBegin = StartDate,
            DateEnd = EndDate
        };
        reportViewer.Show(true, true);
    }

    public override DataViewParametersDialogWindow CreateDialog(bool useParamValues, bool isRefreshMode)
    {
        return new DataViewDialog(this, useParamValues, isRefreshMode);
    }

    /// <summary>
    /// Either shows the view's current parameter values or starts from the environment's default
    /// period, depending on useParamValues.
    /// </summary>
    private class DataViewDialog : TradeDataViewParametersDialogWindow
    {
        private readonly BonusTurnOver _dataView;
        private readonly DateEditControl _startDate;
        private readonly DateEditControl _endDate;
        private readonly PartnerContractGroupControls _partnerContractControl;
        private readonly CheckEditExt _detailByContracts;
        private readonly CheckEditExt _showLinks;

        public DataViewDialog(BonusTurnOver dataView, bool useParamValues, bool isRefreshMode) : base(dataView, null)
        {
            _dataView = dataView;

            Caption = dataView.InnerCaption;
            Name = dataView.Name;
            HelpId = dataView.HelpId;

            LayoutGroupExt horizontalLayoutGroup = AddHorizontalLayoutGroup();

            // The store-values button is left out when the dialog is opened to refresh an existing
            // view.
            if (!isRefreshMode)
            {
                AddStoreValuesButton(horizontalLayoutGroup);
            }

            _startDate = AddDateControl(horizontalLayoutGroup, "StartDate", CommonResources.DatePeriod, false, true, !useParamValues, captionForStoreValue: CommonResources.DatePeriodBegin);
            // With useParamValues false, the dates come from HostingEnvironment rather than from
            // the view.
            _startDate.EditValue = useParamValues 
                ? dataView.StartDate 
                : HostingEnvironment.DateBegin;
            _endDate = AddDateControl(horizontalLayoutGroup, "EndDate", "", false, true, !useParamValues, captionForStoreValue: CommonResources.DatePeriodEnd);
            _endDate.EditValue = useParamValues
                ? dataView.EndDate
                : HostingEnvironment.DateEnd;
            AddSpecialDateButton(horizontalLayoutGroup, _startDate, _endDate);

            LayoutGroupExt verticalLayoutGroup = AddVerticalLayoutGroup();

            _partnerContractControl = AddPartnerContractGroupControls();
            _partnerContractControl.ConstructDlgUI(verticalLayoutGroup, !useParamValues, "", false, false, false, false, "", "", true, false, false);
            // Otherwise, the partner group, partner and contract fields keep whatever
            // ConstructDlgUI put in them.
            if (useParamValues)
            {
                _partnerContractControl.PartnerGroup.Code = dataView.PartnerGroup;
                _partnerContractControl.PartnerCode.Code = dataView.PartnerCode;
                _partnerContractControl.Contract.Code = dataView.Contract;
            }

            AddLine();
            _detailByContracts = AddBooleanControl("_detailByContracts", Trade.Common.Resources.DetailByContrac, !useParamValues);

            AddLine();
            _showLinks = AddBooleanControl("ShowLinks", Trade.Common.Resources.ActivateLinksForCodeColumn, !useParamValues);
            // A fresh dialog starts with links unchecked, even though the parameter's registered
            // default is true.
            _showLinks.EditValue = useParamValues ? dataView.ShowLinks : false;
        }

        /// <summary>
        /// Any exception raised by these checks is reported through ErrorHandler and marks the
        /// dialog invalid instead of propagating.
        /// </summary>
        protected override void DialogValidation(DialogWindowValidationArgs args)
        {
            try
            {
                ValidationService.ValidateWrongPeriod(_startDate.EditValue, _endDate.EditValue, true);
                // Reading .Value on an empty end date throws InvalidOperationException, which the
                // catch below turns into a failed validation.
                args.isValid = CheckPeriodForActualness(_endDate.EditValue.Value);
                base.DialogValidation(args);
            }
            catch (Exception exc)
            {
                ErrorHandler(exc, true);
                args.isValid = false;
            }
        }

        /// <summary>
        /// Copies the controls back into the view's parameters. Because of the nullable .Value
        /// reads, it relies on both dates and both check boxes having values. The two arguments are
        /// not used.
        /// </summary>
        public override void ApplyParams(bool useParamValues, bool isRefreshMode)
        {
            _dataView.StartDate = _startDate.EditValue.Value;
            _dataView.EndDate = _endDate.EditValue.Value;
            _dataView.PartnerGroup = _partnerContractControl.PartnerGroup.Code;
            _dataView.PartnerCode = _partnerContractControl.PartnerCode.Code;
            _dataView.Contract = _partnerContractControl.Contract.Code;
            _dataView.DetailsByContracts = _detailByContracts.IsChecked.Value;
            _dataView.ShowLinks = _showLinks.IsChecked.Value;
        }
    }

    /// <summary>
    /// ShowLinks is not sent to the provider, because it only affects how the code column is shown
    /// in BeforeLoadData.
    /// </summary>
    protected override void ApplyParametersToDataProvider()
    {
        ParametersProvider.StartDate = StartDate;
        ParametersProvider.EndDate = EndDate;
        ParametersProvider.PartnerGroup = PartnerGroup;
        ParametersProvider.PartnerCode = PartnerCode;
        ParametersProvider.Contract = Contract;
        ParametersProvider.DetailsByContracts = DetailsByContracts;
    }

    public override void BeforeLoadData(DataViewPanel dvp)
    {
        base.BeforeLoadData(dvp);
        // The contract name and code columns are shown only when the report is detailed by
        // contract.
        dvp.Set_ColumnVisible("ContractName", DetailsByContracts);
        dvp.Set_ColumnVisible("ContractCode", DetailsByContracts);
        // Adds a partner directory link over the code and name columns, active only when ShowLinks
        // is set.
        Columns.AddDirectoryLinkColumn((short)DirectoryTypeSE.Partner, "PartCode", "PartName", "", "", ShowLinks);
    }

    /// <summary>
    /// Each property below reads and writes the matching Parameters entry, so the dialog, the
    /// caption and the provider all share one stored value.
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

    public string PartnerGroup
    {
        get => (string)Parameters["PartnerGroup"].Value;
        set => Parameters["PartnerGroup"].Value = value;
    }

    public string PartnerCode
    {
        get => (string)Parameters["PartnerCode"].Value;
        set => Parameters["PartnerCode"].Value = value;
    }

    public string Contract
    {
        get => (string)Parameters["Contract"].Value;
        set => Parameters["Contract"].Value = value;
    }

    public bool DetailsByContracts
    {
        get => (bool)Parameters["DetailsByContracts"].Value;
        set => Parameters["DetailsByContracts"].Value = value;
    }

    public bool ShowLinks
    {
        get => (bool)Parameters["ShowLinks"].Value;
        set => Parameters["ShowLinks"].Value = value;
    }
}
