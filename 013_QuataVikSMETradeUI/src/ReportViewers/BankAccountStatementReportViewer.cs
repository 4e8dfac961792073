/*
 * Builds and shows the parameter dialog for a bank account statement report. Controls are filled
 * from the report's stored parameters or, otherwise, from the hosting environment's default
 * period, a blank account and unchecked boxes. ShowDialog creates the controls, wires the
 * account-change handler and validation, and copies control values back into the report properties
 * only on confirmation. Account_EditValueChanged enables or locks each checkbox by the selected
 * account's currency.
 */
using System;
using QuataVik.SME.Common;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.ReportViewers;
using QuataVik.SME.Trade.UI;
using QuataVik.SME.Trade.UI.DropDown;
using DevExpress.Xpf.Editors;

namespace QuataVik.SME.Trade.UI.ReportViewers
{
    public class BankAccountStatementReportViewer : IBBankAccountStatementReportViewer
    {
        /// <summary>
        /// Kept as fields because the validation and account-change handlers read these controls
        /// after ShowDialog creates them; they are null before it runs.
        /// </summary>
        private DateEditControl _startDate;
        private DateEditControl _endDate;
        private DropDownControl _account;
        private CheckEditExt _showInNCC;
        private CheckEditExt _showDailyRems;
        public override bool ShowDialog(bool useParamValues, bool isRefreshMode)
        {
            DialogWindow dialog = new DialogWindow() { Caption = Caption(), Name = Name, HelpId = HelpId };
            var group1 = dialog.AddHorizontalLayoutGroup();
            _startDate = dialog.AddDateControl(group1, "StartDate", Resources.DatePeriod, false, true, true, Resources.DatePeriodBegin);
            _startDate.EditValue = useParamValues ? StartDate : Settings.HostingEnvironment.DateBegin;
            _endDate = dialog.AddDateControl(group1, "EndDate", "", false, true, true, Resources.DatePeriodEnd);
            _endDate.EditValue = useParamValues ? EndDate : Settings.HostingEnvironment.DateEnd;
            dialog.AddSpecialDateButton(group1, _startDate, _endDate);

            // The account list is built for the InternetBank banking mode value.
            _account = dialog.AddDropDownControl("Account", Resources.Account, new AccountInBanks(true, BankingModesSE.InternetBank.Value), true);
            _account.Code = useParamValues ? Account : "";
            _account.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(Account_EditValueChanged).Handler;

            _showInNCC = dialog.AddBooleanControl("ShowInNCC", string.Format(Resources.ShowInNCC, "AMD"), true);
            _showDailyRems = dialog.AddBooleanControl("ShowDailyRems", Resources.ShowDailyRemTurn, true);
            // Both boxes start unchecked unless the stored parameters are used.
            _showInNCC.IsChecked = useParamValues ? ShowInNCC : false;
            _showDailyRems.IsChecked = useParamValues ? ShowDailyRemains : false;
            // Refresh mode skips the store-values button and runs the currency check at once, so
            // the read-only states match the account preset above before the dialog opens.
            if (!isRefreshMode)
            {
                dialog.AddStoreValuesButton(group1);
            }
            else
            {
                Account_EditValueChanged();
            }
            dialog.WindowValidation += ParametersDialogValidation;

            // Report properties change only when the dialog is confirmed; on cancel the earlier
            // parameters stay as they were.
            if (dialog.ShowDialog().Value)
            {
                StartDate = _startDate.EditValue.Value;
                EndDate = _endDate.EditValue.Value;
                Account = _account.Code;
                ShowInNCC = _showInNCC.IsChecked.Value;
                ShowDailyRemains = _showDailyRems.IsChecked.Value;
                return true;
            }
            return false;
        }
        private void ParametersDialogValidation(DialogWindow dialog, DialogWindowValidationArgs args)
        {
            ValidationService.ValidateWrongPeriod(_startDate.EditValue, _endDate.EditValue, true);
            // A null or whitespace result from the internet bank login for the chosen account
            // marks the dialog invalid.
            if (String.IsNullOrWhiteSpace(Settings.InternetBankService.EnsureLoggedIn(_account.Code)))
            {
                args.isValid = false;
            }
        }
        private void Account_EditValueChanged(object sender, EditValueChangedEventArgs e) => Account_EditValueChanged();
        private void Account_EditValueChanged()
        {
            // An empty or invalid code, or an account with no cache entry, leaves both checkboxes
            // as they were.
            if (!string.IsNullOrWhiteSpace(_account.Code) && _account.DoValidate())
            {
                var accountInBank = TradeSettings.TradeCacheService.AccountInBank.GetAccountInBankBySettlementAccount(_account.Code);
                if (accountInBank != null)
                {
                    // A USD account makes ShowInNCC editable, and daily remainders are unchecked
                    // and locked. An AMD account unchecks and locks ShowInNCC and unlocks daily
                    // remainders.
                    if (accountInBank.Curr != "AMD")
                    {
                        _showInNCC.IsReadOnly = false;
                        _showDailyRems.IsChecked = false;
                        _showDailyRems.IsReadOnly = true;
                    }
                    else
                    {
                        _showInNCC.IsChecked = false;
                        _showInNCC.IsReadOnly = true;
                        _showDailyRems.IsReadOnly = false;
                    }
                }
            }
        }
    }
}
