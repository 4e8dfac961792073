/*
 * Builds a partner turnover report view over a period, with the view's parameters as the shared
 * state. The constructor registers named parameters with defaults, which the typed properties read
 * and write, and fills columns from the data provider. The nested dialog writes user choices back
 * into those properties. ApplyParametersToDataProvider copies them into the provider, and
 * BeforeLoadData picks column visibility and default sorting from the currency type and detail
 * flags. A context function opens a partner T-account report for the selected rows, using the same
 * period and currency type.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.DropDowns;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.Data.Reports;
using QuataVik.SME.Trade.UI.Cache;
using QuataVik.SME.Trade.UI.ReportViewers.Partner;
using DevExpress.Data;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.LayoutControl;
using System;
using System.Collections.Generic;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.DataView.Reports
{
    [DataView(DataProviderTypeSE.PartnersTurnOverConst)]
    public class PartnersTurnOver : TradeDataView<PartnersTurnOverDataProvider.DataRow, PartnersTurnOverDataProvider.Param>
    {
        /// <summary>
        /// Provider columns plus partner cache columns, offered as extra columns the user may add;
        /// returned through PotentiallyColumns.
        /// </summary>
        private readonly List<ViewColumn> potentiallyColumns;

        public PartnersTurnOver()
        {
            // The provider must be set before FillColumnsFromDataProvider below, which reads its
            // columns.
            DataProvider = new PartnersTurnOverDataProvider(TradeSettings.CreateTradeClient());

            // Every typed property below indexes Parameters by these exact names and unboxes the
            // value. A name mismatch, or a default of another type, breaks the matching getter.
            AddParameter("StartDate", Resources.DatePeriodBegin, HostingEnvironment.DateBegin, "dd/MM/yy", true);
            AddParameter("EndDate", Resources.DatePeriodEnd, HostingEnvironment.DateEnd, "dd/MM/yy", true);
            AddParameter("PartnerGroup", Resources.Group, "", "", true);
            AddParameter("PartnerCode", Resources.Partner, "", "", true);
            AddParameter("Contract", Resources.Contract, "", "", true);
            AddParameter("CurrCode", Resources.Curr, "", "", true);

            // Stored as a string code, not a number, because the ReportCurrTypes getter casts to
            // string. In BeforeLoadData, "1" shows only the NCC columns, "2" only the Curr
            // columns, and any other code both.
            AddParameter("ReportCurrTypes", Resources.ReportCurr, "1", "", true);
            AddParameter("DetailsByContracts", QuataVik.SME.Trade.Common.Resources.DetailByContrac, false, "", true);
            AddParameter("DetailsByOperations", QuataVik.SME.Trade.Common.Resources.OperationDetail, false, "", true);
            AddParameter("ShowAlsoZeroRows", QuataVik.SME.Trade.Common.Resources.ShowAlsoZeroRows, false, "", true);
            // ShowLinks is not sent to the provider; only BeforeLoadData reads it, for the partner
            // link column.
            AddParameter("ShowLinks", QuataVik.SME.Trade.Common.Resources.ActivateLinksForCodeColumn, true, "", true);

            FillColumnsFromDataProvider();

            // Built after FillColumnsFromDataProvider so Columns.ViewList already holds the
            // provider columns. AddRange copies the current entries, so later changes to
            // Columns.ViewList do not reach this list.
            potentiallyColumns = new List<ViewColumn>();
            potentiallyColumns.AddRange(Columns.ViewList);
            potentiallyColumns.AddRange(PartnerCache.GetDataViewColumns(Resources.Partner, "", ""));
        }

        /// <summary>
        /// Flags all twelve amount pairs, each in an NCC and a Curr form, as IsSystem.
        /// BeforeLoadData sets visibility for exactly these 24 columns. The names must match the
        /// provider's columns.
        /// </summary>
        protected override void SetColumnsProperties()
        {
            base.SetColumnsProperties();

            Columns["StartRemNCC"].IsSystem = true;
            Columns["StartRemCurr"].IsSystem = true;

            Columns["TurnOverInNCC"].IsSystem = true;
            Columns["TurnOverInCurr"].IsSystem = true;

            Columns["TurnOverOutNCC"].IsSystem = true;
            Columns["TurnOverOutCurr"].IsSystem = true;

            Columns["SupRetSumNCC"].IsSystem = true;
            Columns["SupRetSumCurr"].IsSystem = true;

            Columns["RealizSumNCC"].IsSystem = true;
            Columns["RealizSumCurr"].IsSystem = true;

            Columns["OtherSumInNCC"].IsSystem = true;
            Columns["OtherSumInCurr"].IsSystem = true;

            Columns["CustPaySumNCC"].IsSystem = true;
            Columns["CustPaySumCurr"].IsSystem = true;

            Columns["CustRetSumNCC"].IsSystem = true;
            Columns["CustRetSumCurr"].IsSystem = true;

            Columns["MtInSumNCC"].IsSystem = true;
            Columns["MtInSumCurr"].IsSystem = true;

            Columns["OverHeadExpSumOutNCC"].IsSystem = true;
            Columns["OverHeadExpSumOutCurr"].IsSystem = true;

            Columns["OtherSumOutNCC"].IsSystem = true;
            Columns["OtherSumOutCurr"].IsSystem = true;

            Columns["EndRemNCC"].IsSystem = true;
            Columns["EndRemCurr"].IsSystem = true;
        }

        public override string HelpId => "Purchases_Reports_PartnerReports_TurnOver";

        public override bool DialogSupported => true;

        /// <summary>
        /// Appends the period, formatted by FormatDDMMYY, to the base caption. The dialog uses
        /// InnerCaption instead, so its title has no dates.
        /// </summary>
        public override string Caption => $"{base.Caption} - {StartDate.FormatDDMMYY()} - {EndDate.FormatDDMMYY()}";

        private string InnerCaption => base.Caption ?? "";

        public override List<ViewColumn> PotentiallyColumns => potentiallyColumns;

        public override string GetDefaultFunction()
        {
            // Must match the name registered in InitContextFunctions. That function is only added
            // when the user may view the PartRepCard provider.
            return nameof(OpenPartnerCard);
        }

        public override void InitContextFunctions()
        {
            base.InitContextFunctions();

            if (UserAccessService.GetProviderPermission((short)DataProviderTypeSE.PartRepCard).AllowView)
            {
                HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", nameof(OpenPartnerCard), Trade.Common.Resources.PartnerCard, OpenPartnerCard);
            }
        }

        protected override void SetCacheRow(ExtendableRow row)
        {
            // Links each row to its partner cache entry by PartCode, so partner cache columns from
            // PotentiallyColumns have data.
            var r = row as PartnersTurnOverDataProvider.DataRow;
            r.PartnerCacheRow = TradeSettings.TradeCacheService.Partner.GetItem(r.PartCode);
        }

        private void OpenPartnerCard()
        {
            List<AccRestRow> reportRows = new List<AccRestRow>();
            AccRestRow reportRow;
            // One AccRestRow per selected row, or the focused row if none is selected.
            // ContractCode goes into AccCode, so without contract detail the value is whatever the
            // provider puts there.
            foreach (PartnersTurnOverDataProvider.DataRow row in HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<PartnersTurnOverDataProvider.DataRow>())
            {
                reportRow = new AccRestRow
                {
                    PartID = row.PartID,
                    PartnerCode = row.PartCode,
                    AccCode = row.ContractCode,
                };

                // Matches BeforeLoadData, where "1" hides the Curr columns. Only when Curr amounts
                // are in play is each row's currency passed on, so the card can filter by it.
                if (ReportCurrTypes != "1")
                {
                    reportRow.CurrCode = row.CurrCode;
                }

                reportRows.Add(reportRow);
            }

            // The card gets this view's currency type and period, so its totals cover the same
            // dates as the clicked row.
            new PartnerTAccountReportViewer(reportRows)
            {
                ReportCurrTypes = ReportCurrTypes,
                ShowFromTurns = true,
                DateBegin = StartDate,
                DateEnd = EndDate,
            }.Show(true, true);
        }

        public override LoadIndication LoadingIndication => LoadIndication.None;

        public override DataViewParametersDialogWindow CreateDialog(bool useParamValues, bool isRefreshMode)
        {
            return new DataViewDialog(this, useParamValues, isRefreshMode);
        }

        /// <summary>
        /// Copies each filter and flag the provider needs; ShowLinks is left out because it only
        /// affects the display.
        /// </summary>
        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider.StartDate = StartDate;
            ParametersProvider.EndDate = EndDate;
            ParametersProvider.PartnerGroup = PartnerGroup;
            ParametersProvider.PartnerCode = PartnerCode;
            ParametersProvider.Contract = Contract;
            ParametersProvider.CurrCode = CurrCode;
            ParametersProvider.ReportCurrTypes = ReportCurrTypes;
            ParametersProvider.DetailsByContracts = DetailsByContracts;
            ParametersProvider.DetailsByOperations = DetailsByOperations;
            ParametersProvider.ShowAlsoZeroRows = ShowAlsoZeroRows;
        }

        public override void BeforeLoadData(DataViewPanel dvp)
        {
            base.BeforeLoadData(dvp);

            // Example: with ReportCurrTypes "1" and DetailsByOperations true, showNcc is true and
            // showCurr false. StartRemNCC and EndRemNCC stay visible, TurnOverInNCC and
            // TurnOverOutNCC are hidden, and the eight NCC breakdown columns show. Every Curr
            // column is hidden.
            bool showNcc = ReportCurrTypes != "2";
            bool showCurr = ReportCurrTypes != "1";
            bool showNccDetails = showNcc && DetailsByOperations;
            bool showCurrDetails = showCurr && DetailsByOperations;

            dvp.Set_ColumnVisible("StartRemNCC", showNcc);
            // The in and out totals appear only without operation detail; with it, the breakdown
            // columns take their place.
            dvp.Set_ColumnVisible("TurnOverInNCC", showNcc && !DetailsByOperations);
            dvp.Set_ColumnVisible("TurnOverOutNCC", showNcc && !DetailsByOperations);
            dvp.Set_ColumnVisible("EndRemNCC", showNcc);

            dvp.Set_ColumnVisible("StartRemCurr", showCurr);
            dvp.Set_ColumnVisible("TurnOverInCurr", showCurr && !DetailsByOperations);
            dvp.Set_ColumnVisible("TurnOverOutCurr", showCurr && !DetailsByOperations);
            dvp.Set_ColumnVisible("EndRemCurr", showCurr);

            dvp.Set_ColumnVisible("SupRetSumNCC", showNccDetails);
            dvp.Set_ColumnVisible("SupRetSumCurr", showCurrDetails);
            dvp.Set_ColumnVisible("RealizSumNCC", showNccDetails);
            dvp.Set_ColumnVisible("RealizSumCurr", showCurrDetails);
            dvp.Set_ColumnVisible("OtherSumInNCC", showNccDetails);
            dvp.Set_ColumnVisible("OtherSumInCurr", showCurrDetails);
            dvp.Set_ColumnVisible("CustPaySumNCC", showNccDetails);
            dvp.Set_ColumnVisible("CustPaySumCurr", showCurrDetails);
            dvp.Set_ColumnVisible("CustRetSumNCC", showNccDetails);
            dvp.Set_ColumnVisible("CustRetSumCurr", showCurrDetails);
            dvp.Set_ColumnVisible("MtInSumNCC", showNccDetails);
            dvp.Set_ColumnVisible("MtInSumCurr", showCurrDetails);
            dvp.Set_ColumnVisible("OtherSumOutNCC", showNccDetails);
            dvp.Set_ColumnVisible("OtherSumOutCurr", showCurrDetails);
            dvp.Set_ColumnVisible("OverHeadExpSumOutNCC", showNccDetails);
            dvp.Set_ColumnVisible("OverHeadExpSumOutCurr", showCurrDetails);

            dvp.Set_ColumnVisible("ContractName", DetailsByContracts);
            dvp.Set_ColumnVisible("ContractCode", DetailsByContracts);
            dvp.Set_ColumnVisible("ContractName", DetailsByContracts);
            // The currency code shows whenever Curr amounts are shown or rows are split by
            // contract.
            dvp.Set_ColumnVisible("CurrCode", DetailsByContracts | showCurr);

            // Default sorting only applies when the panel has no sort yet, so a user's sort
            // survives reloads. ContractCode becomes a second sort key only when rows are split by
            // contract.
            if (!dvp.IsSorted)
            {
                dvp.Set_ColumnSortOrder("PartCode", ColumnSortOrder.Ascending);
                if (DetailsByContracts)
                {
                    dvp.Set_ColumnSortOrder("ContractCode", ColumnSortOrder.Ascending);
                }
            }

            // Adds the partner directory link on PartCode/PartName; whether links are active
            // follows ShowLinks.
            Columns.AddDirectoryLinkColumn((short)DirectoryTypeSE.Partner, "PartCode", "PartName", "", "", ShowLinks, true);
        }

        /// <summary>
        /// Each property below is a typed view of one Parameters entry. The getter's cast throws if
        /// the stored value is not exactly that type.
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

        public string CurrCode
        {
            get => (string)Parameters["CurrCode"].Value;
            set => Parameters["CurrCode"].Value = value;
        }

        public string Contract
        {
            get => (string)Parameters["Contract"].Value;
            set => Parameters["Contract"].Value = value;
        }

        public string ReportCurrTypes
        {
            get => (string)Parameters["ReportCurrTypes"].Value;
            set => Parameters["ReportCurrTypes"].Value = value;
        }

        public bool DetailsByContracts
        {
            get => (bool)Parameters["DetailsByContracts"].Value;
            set => Parameters["DetailsByContracts"].Value = value;
        }

        public bool DetailsByOperations
        {
            get => (bool)Parameters["DetailsByOperations"].Value;
            set => Parameters["DetailsByOperations"].Value = value;
        }

        public bool ShowAlsoZeroRows
        {
            get => (bool)Parameters["ShowAlsoZeroRows"].Value;
            set => Parameters["ShowAlsoZeroRows"].Value = value;
        }

        public bool ShowLinks
        {
            get => (bool)Parameters["ShowLinks"].Value;
            set => Parameters["ShowLinks"].Value = value;
        }

        /// <summary>
        /// Parameter dialog: its constructor loads the controls, DialogValidation checks them and
        /// ApplyParams writes them back into the view's properties.
        /// </summary>
        private class DataViewDialog : TradeDataViewParametersDialogWindow
        {
            private readonly PartnersTurnOver _dataView;

            private readonly DateEditControl _startDate;
            private readonly DateEditControl _endDate;
            private readonly PartnerContractGroupControls _partnerContractControl;
            private readonly DropDownControl _repCurrType;
            private readonly CheckEditExt _detailByContracts;
            private readonly CheckEditExt _detailsByOperations;
            private readonly CheckEditExt _showLinks;
            private readonly CheckEditExt _showAlsoZeroRows;

            /// <summary>
            /// With useParamValues, each control starts from the view's current value; otherwise it
            /// starts from fixed defaults: HostingEnvironment dates, currency type "1" and all
            /// check boxes cleared.
            /// </summary>
            public DataViewDialog(PartnersTurnOver dataView, bool useParamValues, bool isRefreshMode)
                : base(dataView, null)
            {
                _dataView = dataView;

                Caption = dataView.InnerCaption;
                Name = dataView.Name;
                HelpId = dataView.HelpId;

                #region Определение интерфейса

                LayoutGroupExt layoutGroupMain = AddHorizontalLayoutGroup(null, LayoutGroupView.Group, "", 4);

                // In refresh mode the store-values button and the column selection tab are left
                // out, so only the filter values can change.
                if (!isRefreshMode)
                {
                    AddStoreValuesButton(layoutGroupMain);
                }

                _startDate = AddDateControl(layoutGroupMain, "StartDate", CommonResources.DatePeriod, false, true, !useParamValues, CommonResources.DatePeriodBegin);
                _startDate.EditValue = useParamValues ? dataView.StartDate : HostingEnvironment.DateBegin;

                _endDate = AddDateControl(layoutGroupMain, "EndDate", "", false, true, !useParamValues, CommonResources.DatePeriodEnd);
                _endDate.EditValue = useParamValues ? dataView.EndDate : HostingEnvironment.DateEnd;

                AddSpecialDateButton(layoutGroupMain, _startDate, _endDate);

                var tabs = AddTabControl(null);

                var layoutGroupGen = AddTabedGroup(tabs, CommonResources.General);
                LayoutGroupExt layoutGroupGen1 = AddVerticalLayoutGroup(layoutGroupGen, LayoutGroupView.Group, "");

                _partnerContractControl = AddPartnerContractGroupControls();
                // Must run before the codes are set below, since it creates the controls inside
                // layoutGroupGen1.
                _partnerContractControl.ConstructDlgUI(layoutGroupGen1, !useParamValues);
                if (useParamValues)
                {
                    _partnerContractControl.PartnerGroup.Code = dataView.PartnerGroup;
                    _partnerContractControl.PartnerCode.Code = dataView.PartnerCode;
                    _partnerContractControl.Contract.Code = dataView.Contract;
                    _partnerContractControl.ContractCurrCode.Code = dataView.CurrCode;
                }

                AddLine(layoutGroupGen1);

                _repCurrType = AddDropDownControl(layoutGroupGen1, "ReportCurrTypes", CommonResources.ReportCurr, new SmartEnum(typeof(ReportCurrTypesSE)), true, false, !useParamValues);
                _repCurrType.Code = useParamValues ? dataView.ReportCurrTypes : "1";

                _detailByContracts = AddBooleanControl(layoutGroupGen1, "DetailsByContracts", Trade.Common.Resources.DetailByContrac, !useParamValues);
                _detailByContracts.EditValue = useParamValues ? dataView.DetailsByContracts : false;

                _detailsByOperations = AddBooleanControl(layoutGroupGen1, "DetailsByOperations", Trade.Common.Resources.OperationDetail, !useParamValues);
                _detailsByOperations.EditValue = useParamValues ? dataView.DetailsByOperations : false;

                AddLine(layoutGroupGen1);

                _showLinks = AddBooleanControl(layoutGroupGen1, "ShowLinks", Trade.Common.Resources.ActivateLinksForCodeColumn, !useParamValues);
                // Outside useParamValues this starts cleared, not from the true default given in
                // the view's constructor.
                _showLinks.EditValue = useParamValues ? dataView.ShowLinks : false;

                AddLine(layoutGroupGen1);

                _showAlsoZeroRows = AddBooleanControl(layoutGroupGen1, "ShowAlsoZeroRows", Trade.Common.Resources.ShowAlsoZeroRows, !useParamValues);
                _showAlsoZeroRows.EditValue = useParamValues ? dataView.ShowAlsoZeroRows : false;

                if (!isRefreshMode)
                {
                    AddColumnsSelectionTab(tabs, layoutGroupGen, null);
                }
                #endregion
            }

            protected override void DialogValidation(DialogWindowValidationArgs args)
            {
                // An exception from period validation, the actuality check or base validation goes
                // to ErrorHandler and marks the dialog invalid. Base validation is skipped once an
                // earlier step throws.
                try
                {
                    ValidationService.ValidateWrongPeriod(_startDate.EditValue, _endDate.EditValue, true);

                    // The actuality check looks only at the end date, and its result overrides
                    // isValid before base validation runs.
                    args.isValid = CheckPeriodForActualness(_endDate.EditValue.Value);

                    base.DialogValidation(args);
                }
                catch (Exception exception)
                {
                    Settings.ErrorHandler(exception, true);
                    args.isValid = false;
                }
            }

            public override void ApplyParams(bool useParamValues, bool isRefreshMode)
            {
                // The nullable EditValue and IsChecked values are unwrapped with .Value, which
                // throws InvalidOperationException when a control holds no value.
                _dataView.StartDate = _startDate.EditValue.Value;
                _dataView.EndDate = _endDate.EditValue.Value;

                _dataView.PartnerGroup = _partnerContractControl.PartnerGroup.Code;
                _dataView.PartnerCode = _partnerContractControl.PartnerCode.Code;
                _dataView.Contract = _partnerContractControl.Contract.Code;
                _dataView.CurrCode = _partnerContractControl.ContractCurrCode.Code;

                _dataView.ReportCurrTypes = _repCurrType.Code;

                _dataView.DetailsByContracts = _detailByContracts.IsChecked.Value;
                _dataView.DetailsByOperations = _detailsByOperations.IsChecked.Value;
                _dataView.ShowAlsoZeroRows = _showAlsoZeroRows.IsChecked.Value;
                _dataView.ShowLinks = _showLinks.IsChecked.Value;
            }
        }
    }
}
