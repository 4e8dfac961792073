/*
 * Turnover report over cash desks or bank accounts, with one class serving both through a flag
 * fixed at construction. The constructor registers five named parameters, and the nested dialog
 * fills them from its controls. ApplyParametersToDataProvider copies them onto the provider's
 * parameter object, and BeforeLoadData then sets up the grid columns from the currency mode and
 * currency filter. The typed properties read and write the same Parameters entries, so their keys
 * must match the names passed to AddParameter. The default grid action opens a T-account report
 * for the chosen rows, and the same flag picks the viewer type.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.DropDowns;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.Data.Reports;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.ReportViewers.Cash_Bank;
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;
using Resources = QuataVik.SME.Common.Resources;
using DataProviderTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DataProviderTypeSE;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.DataView
{
    /// <summary>
    /// Основа для отчетов - Оборотки по кассе и банку.
    /// </summary>
    public class CashBankTurnBase : TradeDataView<CashBankTurnOverDataProvider.DataRow, CashBankTurnOverDataProvider.Param>
    {
        /// <summary>
        /// Fixed per instance. It picks cash desk or bank for the Code caption, the context
        /// function and its permission check, the T-account viewer, the dialog caption and the Code
        /// drop-down list.
        /// </summary>
        private readonly bool _isCashDeskTurn;

        /// <summary>
        /// Derived views pass true for cash desks; the default false gives the bank variant.
        /// </summary>
        public CashBankTurnBase(bool isCashDeskTurn = false)
        {
            _isCashDeskTurn = isCashDeskTurn;
            // The period starts from the host environment's current period. These key strings are
            // the ones the typed properties below and the dialog controls use.
            AddParameter("StartDate", Resources.DatePeriodBegin, HostingEnvironment.DateBegin, "dd/MM/yy", true);
            AddParameter("EndDate", Resources.DatePeriodEnd, HostingEnvironment.DateEnd, "dd/MM/yy", true);
            // Code, currency and currency mode start as empty strings. The dialog later writes its
            // control values over them, and the currency mode defaults to code "1" when stored
            // values are not used.
            AddParameter("Code", isCashDeskTurn ? Resources.Cash : Resources.Account, string.Empty, string.Empty, true);
            AddParameter("CurrCode", Resources.Partner, string.Empty, string.Empty, true);
            AddParameter("ReportCurrTypes", Resources.ReportCurr, string.Empty, string.Empty, true);
        }

        public override bool DialogSupported
        {
            get { return true; }
        }
        public override string Caption
        {
            // Appends both period dates to the base caption, so the title follows any change to
            // StartDate or EndDate.
            get { return $"{base.Caption} - {StartDate.FormatDDMMYY()} - {EndDate.FormatDDMMYY()}"; }
        }

        public override string GetDefaultFunction()
        {
            // Returns the key under which OpenTAccount is registered in InitContextFunctions, so
            // this name and that registration must stay equal.
            return nameof(OpenTAccount);
        }

        public override void InitContextFunctions()
        {
            base.InitContextFunctions();

            // The context function is added only if the user may view the matching T-account
            // provider: the cash-desk one in cash mode, the bank one otherwise.
            if (_isCashDeskTurn)
            {
                if (UserAccessService.GetProviderPermission(DataProviderTypeSE.CashDeskTAccountConst).AllowView)
                {
                    HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions",
                        nameof(OpenTAccount), Trade.Common.Resources.CashDeskTAccount,
                        OpenTAccount);
                }
            }
            else
            {
                if (UserAccessService.GetProviderPermission(DataProviderTypeSE.BankTAccount).AllowView)
                {
                    HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions",
                    nameof(OpenTAccount), Trade.Common.Resources.BankTAccount,
                    OpenTAccount);
                }
            }
            
        }

        private void OpenTAccount()
        {
            // Builds one AccRestRow for each row returned by GetSelectedOrFocusedRows.
            List<AccRestRow> _accounts = new List<AccRestRow>();
            AccRestRow _accRest;
            foreach (CashBankTurnOverDataProvider.DataRow dr in HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<CashBankTurnOverDataProvider.DataRow>())
            {
                _accRest = new AccRestRow
                {
                    AccCode = dr.Code,
                };
                // Currency goes to the T-account report only when the mode is not code "1".
                // Example: with mode "1", a row with Code A and CurrCode C becomes AccCode A with
                // no CurrCode.
                if (ReportCurrTypes != "1")
                {
                    _accRest.CurrCode = dr.CurrCode;
                }
               
                _accounts.Add(_accRest);
            }
            // Both viewers get the host environment's period rather than this view's StartDate and
            // EndDate, plus the same currency mode.
            if (_isCashDeskTurn)
            {
                new CashTAccountReportViewer(_accounts)
                {
                    ReportCurrTypes = ReportCurrTypes,
                    DateBegin = HostingEnvironment.DateBegin,
                    DateEnd = HostingEnvironment.DateEnd
                }.Show(true, true);
            }
            else
            {
                new BankTAccountReportViewer(_accounts)
                {
                    ReportCurrTypes = ReportCurrTypes,
                    DateBegin = HostingEnvironment.DateBegin,
                    DateEnd = HostingEnvironment.DateEnd
                }.Show(true, true);
            }            
        }

        /// <summary>
        /// Диалог.
        /// </summary>
        private class DataViewDialog : TradeDataViewParametersDialogWindow
        {
            /// <summary>
            /// Target that ApplyParams writes the control values back into.
            /// </summary>
            private readonly CashBankTurnBase _dataView;

            private readonly DateEditControl _startDate;
            private readonly DateEditControl _endDate;
            private readonly DropDownControl _accCode;
            private readonly DropDownControl _curr;
            private readonly DropDownControl _reportCurrTypes;

            /// <summary>
            /// useParamValues picks the starting values. True takes the view's stored parameters;
            /// false takes the host period, empty codes and currency mode "1". isRefreshMode hides
            /// the store-values button.
            /// </summary>
            public DataViewDialog(CashBankTurnBase dataView, bool useParamValues, bool isRefreshMode)
                : base(dataView)
            {
                _dataView = dataView;

                Caption = dataView._isCashDeskTurn ? Trade.Common.Resources.KassaTurn : Trade.Common.Resources.BankTurn;
                var main = AddVerticalLayoutGroup();

                var per = AddHorizontalLayoutGroup(main);
                if (!isRefreshMode)
                {
                    AddStoreValuesButton(per);
                }

                _startDate = AddDateControl(per, "StartDate", CommonResources.DatePeriod, false, true, !useParamValues, CommonResources.DatePeriodBegin);
                _startDate.EditValue = useParamValues ? dataView.StartDate : (DateOnly?)HostingEnvironment.DateBegin;

                _endDate = AddDateControl(per, "EndDate", "", false, true, !useParamValues, CommonResources.DatePeriodEnd);
                _endDate.EditValue = useParamValues ? dataView.EndDate : (DateOnly?)HostingEnvironment.DateEnd;

                AddSpecialDateButton(per, _startDate, _endDate);

                if (dataView._isCashDeskTurn)
                {
                    _accCode = AddDropDownControl(main, "Code", CommonResources.Cash, new DropDown.Cashes(), false, false, !useParamValues);
                }
                else
                {
                    _accCode = AddDropDownControl(main, "Code", CommonResources.Account, new DropDown.AccountInBanks(), false, false, !useParamValues);
                    // Only the bank variant ties currency to the account; in cash mode nothing
                    // here locks the currency field.
                    _accCode.EditValueChanged += new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(AccountCode_EditValueChanged).Handler;
                }

                _curr = AddDropDownControl(main, "CurrCode", CommonResources.Curr, new Currency(), false, false, !useParamValues);

                _curr.Code = useParamValues ? dataView.CurrCode : string.Empty;
                _accCode.Code = useParamValues ? dataView.Code : string.Empty;
                AddLine(main);


                _reportCurrTypes = AddDropDownControl(main, "ReportCurrTypes", CommonResources.ReportCurr, new SmartEnum(typeof(ReportCurrTypesSE)), true, false, true);
                _reportCurrTypes.Code = useParamValues ? dataView.ReportCurrTypes : "1";
            }

            protected override void DialogValidation(DialogWindowValidationArgs args)
            {
                try
                {
                    // Any exception from these checks is passed to the error handler, and the
                    // catch marks the dialog invalid.
                    ValidationService.ValidateWrongPeriod(_startDate.EditValue, _endDate.EditValue, true);
                    // The result of CheckPeriodForActualness on the end date becomes the validity
                    // flag, and base validation then runs on the same args.
                    args.isValid = CheckPeriodForActualness((DateOnly)_endDate.EditValue.Value);
                    base.DialogValidation(args);
                }
                catch (Exception e)
                {
                    Settings.ErrorHandler(e);
                    args.isValid = false;
                }
            }

            /// <summary>
            /// A non-blank account found in the AccountInBank cache sets the currency to that
            /// account's currency and locks the field. Clearing the account unlocks the currency,
            /// and blanks it only if the previous account value was non-blank.
            /// </summary>
            private void AccountCode_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
            {
                if (!string.IsNullOrWhiteSpace(_accCode.Code))
                {
                    var accRow = TradeSettings.TradeCacheService.AccountInBank.GetItem(_accCode.Code, false);
                    if (accRow is not null)
                    {
                        _curr.Code = accRow.Curr;
                        _curr.IsReadOnly = true;
                    }
                    // Returns even when the account is not in the cache, so the currency value and
                    // lock left by an earlier account stay as they were.
                    return;
                }
                _curr.IsReadOnly = false;
                if (!string.IsNullOrWhiteSpace((e.OldValue).ToString()))
                {
                    _curr.Code = "";
                }
            }

            /// <summary>
            /// Both arguments are ignored; all five values are copied from the controls, and the
            /// date casts throw if a date control is empty.
            /// </summary>
            public override void ApplyParams(bool useParamValues, bool isRefreshMode)
            {
                _dataView.StartDate = (DateOnly)_startDate.EditValue!;
                _dataView.EndDate = (DateOnly)_endDate.EditValue!;
                _dataView.Code = _accCode.Code;
                _dataView.CurrCode = _curr.Code;
                _dataView.ReportCurrTypes = _reportCurrTypes.Code;
            }
        }

        #region Параметры
        
        /// <summary>
        /// Начало периода.
        /// </summary>
        public DateOnly StartDate
        {
            // Unboxes the stored value, so it throws if the entry holds anything other than a
            // DateOnly.
            get { return (DateOnly)Parameters["StartDate"].Value!; }
            set { Parameters["StartDate"].Value = value; }
        }
        /// <summary>
        /// Конец периода.
        /// </summary>
        public DateOnly EndDate
        {
            get { return (DateOnly)Parameters["EndDate"].Value!; }
            set { Parameters["EndDate"].Value = value; }
        }
        /// <summary>
        /// Счет.
        /// </summary>
        public string Code
        {
            // A plain cast: a null entry yields null despite the !, and a non-string value throws.
            get { return ((string)Parameters["Code"].Value!); }
            set { Parameters["Code"].Value = value; }
        }
        /// <summary>
        /// Валюта.
        /// </summary>
        public string CurrCode
        {
            get { return ((string)Parameters["CurrCode"].Value!); }
            set { Parameters["CurrCode"].Value = value; }
        }
        /// <summary>
        /// Учитываемые валюты(Национальная/Иностранная/Все)
        /// </summary>
        public string ReportCurrTypes
        {
            get { return ((string)Parameters["ReportCurrTypes"].Value!); }
            set { Parameters["ReportCurrTypes"].Value = value; }
        }

        #endregion

        /// <summary>
        /// Copies all five parameters onto the provider's parameter object, so dialog changes reach
        /// the provider at this step.
        /// </summary>
        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider.StartDate = StartDate;
            ParametersProvider.EndDate = EndDate;
            ParametersProvider.Code = Code;
            ParametersProvider.CurrCode = CurrCode;
            ParametersProvider.ReportCurrTypes = ReportCurrTypes;
        }
        public override void BeforeLoadData(DataViewPanel dvp)
        {
            base.BeforeLoadData(dvp);
            // The Code column is titled cash desk or account to match the mode.
            dvp.Set_ColumnCaption("Code", (_isCashDeskTurn ? Resources.Cash : Resources.Account));

            // NCC columns are hidden only when the mode equals FCOnly, and Curr columns only when
            // it equals NCOnly. Any other mode, including empty, shows both groups. Example:
            // FCOnly hides StartRemNCC through EndRemNCC and keeps the four Curr columns.
            dvp.Set_ColumnVisible("StartRemNCC", ReportCurrTypes != ReportCurrTypesSE.FCOnly.Value);
            dvp.Set_ColumnVisible("TurnOverInNCC", ReportCurrTypes != ReportCurrTypesSE.FCOnly.Value);
            dvp.Set_ColumnVisible("TurnOverOutNCC", ReportCurrTypes != ReportCurrTypesSE.FCOnly.Value);
            dvp.Set_ColumnVisible("EndRemNCC", ReportCurrTypes != ReportCurrTypesSE.FCOnly.Value);

            dvp.Set_ColumnVisible("StartRemCurr", ReportCurrTypes != ReportCurrTypesSE.NCOnly.Value);
            dvp.Set_ColumnVisible("TurnOverInCurr", ReportCurrTypes != ReportCurrTypesSE.NCOnly.Value);
            dvp.Set_ColumnVisible("TurnOverOutCurr", ReportCurrTypes != ReportCurrTypesSE.NCOnly.Value);
            dvp.Set_ColumnVisible("EndRemCurr", ReportCurrTypes != ReportCurrTypesSE.NCOnly.Value);

            // National-currency totals are always shown.
            dvp.Set_ColumnFooterSum("StartRemNCC", true);
            dvp.Set_ColumnFooterSum("TurnOverInNCC", true);
            dvp.Set_ColumnFooterSum("TurnOverOutNCC", true);
            dvp.Set_ColumnFooterSum("EndRemNCC", true);

            // Currency-column totals show only when a currency code is set. With none, rows can
            // carry different CurrCode values and one sum would mix them.
            dvp.Set_ColumnFooterSum("StartRemCurr", !string.IsNullOrWhiteSpace(CurrCode));
            dvp.Set_ColumnFooterSum("TurnOverInCurr", !string.IsNullOrWhiteSpace(CurrCode));
            dvp.Set_ColumnFooterSum("TurnOverOutCurr", !string.IsNullOrWhiteSpace(CurrCode));
            dvp.Set_ColumnFooterSum("EndRemCurr", !string.IsNullOrWhiteSpace(CurrCode));

            // A sort the user already set is kept; otherwise rows sort by Code ascending.
            if (!dvp.IsSorted)
            {
                dvp.Set_ColumnSortOrder("Code", DevExpress.Data.ColumnSortOrder.Ascending);
            }
        }
			
        /// <summary>
        /// Создает диалог ввода параметров
        /// </summary>
        /// <returns></returns>
        public override DataViewParametersDialogWindow CreateDialog(bool useParamValues, bool isRefreshMode)
        {
            // The dialog writes back into this instance through ApplyParams.
            return new DataViewDialog(this, useParamValues, isRefreshMode);
        }
    }
}
