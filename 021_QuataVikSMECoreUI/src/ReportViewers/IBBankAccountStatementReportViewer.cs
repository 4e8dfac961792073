/*
 * Builds a bank statement for one settlement account from internet-bank transactions. ShowDialog
 * collects the period, the account and two flags into the base class's parameter store, and the
 * validation handler checks the period and requires a login to the account's bank. ExecuteDPR then
 * loads the account currency and the period's transactions into fields. BeforeShowReport lays out
 * the table from those fields: header lines, an optional opening-balance row, then one row per
 * transaction in date order. When daily remains are on, it also adds turnover and closing-balance
 * rows at each date change and at the end.
 */
using QuataVik.Cloud.Client.PRIVIDEX;
using QuataVik.Cloud.Client;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.HelpClasses;
using QuataVik.SME.Core.UI.InternetBank;
using QuataVik.SME.Core.UI.Report;
using QuataVik.SME.Core.UI.Services;
using Microsoft.Extensions.DependencyInjection;
using DevExpress.Xpf.LayoutControl;
using Settings = QuataVik.SME.Core.UI.Settings;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System;
using QuataVik.SME.Common.Extensions;

namespace QuataVik.SME.Core.UI.ReportViewers
{
    public class IBBankAccountStatementReportViewer : AsReport
    {
        /// <summary>
        /// Column definitions, rebuilt on every BeforeShowReport call because the column set
        /// depends on ShowInNCC.
        /// </summary>
        List<AsRepColumn> _listOfRepRepColumns;
        /// <summary>
        /// Filled by ExecuteDPR and read by BeforeShowReport; null or empty produces a single "no
        /// information" line instead of a table.
        /// </summary>
        List<InternetBankTransaction> _transactions;
        private readonly string _reportTableName = "StatementTable";
        /// <summary>
        /// Table width used by the span rows: label (5) + debit (1) + credit (1) + filler
        /// (_colCount - 7). With 8 columns the filler spans 1; with the two NCC columns added (10)
        /// it spans 3.
        /// </summary>
        int _colCount;
        /// <summary>
        /// Account currency shown in the header; empty when no account details are returned.
        /// </summary>
        string _accountCur;
        /// <summary>
        /// Dialog controls are kept as fields so that ParametersDialogValidation can read their
        /// current values while the dialog is open.
        /// </summary>
        private DateEditControl _startDate;
        private DateEditControl _endDate;
        private DropDownControl _account;
        private CheckEditExt _showInNCC;
        private CheckEditExt _showDailyRems;
        /// <summary>
        /// Registers the five parameters that the properties below read and write by key. The
        /// getters cast the stored values, so each default must already have the type its property
        /// casts to.
        /// </summary>
        public IBBankAccountStatementReportViewer()
        {
            DialogSupported = true;
            HelpId = "Bank_OnlineQueries_AccountStatement";
            AddParameter("StartDate", Resources.DatePeriodBegin, Settings.HostingEnvironment.DateBegin);
            AddParameter("EndDate", Resources.DatePeriodEnd, Settings.HostingEnvironment.DateEnd);
            AddParameter("Account", Resources.SettlementAccount, "");
            AddParameter("ShowInNCC", string.Format(Resources.ShowInNCC, "AMD"), false);
            AddParameter("ShowDailyRemains", Resources.ShowDailyRemTurn,false);
        }

        /// <summary>
        /// Typed views over the _parameters entries; no state is held outside the parameter store.
        /// </summary>
        public DateOnly StartDate { get => (DateOnly)_parameters["StartDate"].Value;
            set => _parameters["StartDate"].Value = value; }
        public DateOnly EndDate
        {
            get => (DateOnly)_parameters["EndDate"].Value;
            set => _parameters["EndDate"].Value = value;
        }
        public string Account
        {
            get => (string)_parameters["Account"].Value;
            set => _parameters["Account"].Value = value;
        }
        public bool ShowDailyRemains
        {
            get => (bool)_parameters["ShowDailyRemains"].Value;
            set => _parameters["ShowDailyRemains"].Value = value;
        }
        public bool ShowInNCC
        {
            get => (bool)_parameters["ShowInNCC"].Value;
            set => _parameters["ShowInNCC"].Value = value;
        }


        public override string Name => "OnlineBankStatement";
        public override string Caption()
        {
            return Resources.BankStatement;
        }
        /// <summary>
        /// Controls start from stored parameters only when useParamValues is set; otherwise they
        /// start from the hosting period, a blank account and unchecked flags. Parameters are
        /// overwritten only when the dialog is confirmed, and the method then returns true.
        /// </summary>
        public override bool ShowDialog(bool useParamValues, bool isRefreshMode)
        {
            DialogWindow paraDialog = new DialogWindow(null)
            {
                Caption = this.Caption(),
                Name = this.Name,
                HelpId = this.HelpId
            };

            LayoutGroupExt mainLayGroup = paraDialog.AddHorizontalLayoutGroup(null, LayoutGroupView.Group, "");
            // The store-values button is offered only when the dialog is not opened for a refresh.
            if (!isRefreshMode)
            {
                paraDialog.AddStoreValuesButton(mainLayGroup);
            }
            _startDate = paraDialog.AddDateControl(mainLayGroup, "StartDate", Resources.DatePeriod, false, true, true, Resources.DatePeriodBegin, false);
            _startDate.EditValue = useParamValues ? StartDate : Settings.HostingEnvironment.DateBegin;

            _endDate = paraDialog.AddDateControl(mainLayGroup, "EndDate", "", false, true, true, Resources.DatePeriodEnd, false);
            _endDate.EditValue = useParamValues ? EndDate : Settings.HostingEnvironment.DateEnd;
            paraDialog.AddSpecialDateButton(mainLayGroup, _startDate, _endDate);

            IDropDownService dropDownService = Settings.ServiceProvider.GetRequiredService<IDropDownService>();
            _account = paraDialog.AddDropDownControl("Account", Resources.Account, dropDownService
                .CreateDropDown(QuataVik.SME.Common.SmartEnums.DropDownTypeSE.AccountInBanksConst), true, false, false, true, -1, false, "");
            _account.Code = useParamValues ? Account : "";

            _showInNCC = paraDialog.AddBooleanControl("ShowInNCC", string.Format(Resources.ShowInNCC, "AMD"), true);
            _showInNCC.IsChecked = useParamValues ? ShowInNCC : false;
            _showDailyRems = paraDialog.AddBooleanControl("ShowDailyRems", Resources.ShowDailyRemTurn, true);
            _showDailyRems.IsChecked = useParamValues ? ShowDailyRemains : false;

            // The handler is attached before the dialog is shown so that it can block confirmation
            // by clearing args.isValid.
            paraDialog.WindowValidation += ParametersDialogValidation;
            if (paraDialog.ShowDialog().Value)
            {
                // Copies control values back into the parameter store; on cancel the previous
                // parameters stay untouched.
                this.StartDate = _startDate.EditValue.Value;
                this.EndDate = _endDate.EditValue.Value;
                this.Account = _account.Code;
                this.ShowInNCC = _showInNCC.IsChecked.Value;
                this.ShowDailyRemains = _showDailyRems.IsChecked.Value;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Runs the period check, then requires an internet-bank session for the bank whose code is
        /// taken from the selected account code; without one the dialog stays open.
        /// </summary>
        private void ParametersDialogValidation(DialogWindow dialog, DialogWindowValidationArgs args)
        {
            ValidationService.ValidateWrongPeriod(_startDate.EditValue, _endDate.EditValue);
            if (!InternetBankHelper.EnsureLoggedIn(new HashSet<string> { SettlementAccountHelper.GetBankMainCode(_account.Code) }))
                args.isValid = false;
        }
        /// <summary>
        /// Loads the data before calling the base implementation, so the fields read later by
        /// BeforeShowReport are set by the time it runs. Passing null for the debit/credit argument
        /// applies no debit/credit choice in this call.
        /// </summary>
        public override void ExecuteDPR()
        {
            var accData = InternetBankHelper.GetAccountDetails(Account);
            _accountCur = accData != null ? accData.Currency : "";
            _transactions = InternetBankHelper.GetTransactions(StartDate, EndDate, new List<string> { Account },
                    (QuataVik.SME.Common.SmartEnums.DebitCreditSE)null,
                    IBOperation.IBDprBankStatement);
            base.ExecuteDPR();
        }
        /// <summary>
        /// Builds every report row. The order matters: columns and _colCount first, because the
        /// header and span rows use the width, then the header lines, the optional opening balance,
        /// the column captions and the transaction rows.
        /// </summary>
        public override bool BeforeShowReport()
        {
            ReportPanel.ClearAll();
            _listOfRepRepColumns = GetListOfRepColumns();
            _colCount = _listOfRepRepColumns.Count;
            List<AsRepRowCell> cells;
            ReportPanel.AddTableDefinition(_reportTableName, _listOfRepRepColumns);
            AddHeaderLines();
            AsRepRowCell cell = new AsRepRowCell();
            // Returns after the header but before the column captions, so an empty period shows
            // only the title block and a message.
            if (_transactions == null || _transactions.Count == 0)
            {


                ReportPanel.AddString(Resources.WgNoInform, AsRepRowStyle.StringRow);
                return true;
            }
            // Stays 0 when daily remains are off; it is then unused except as the starting value
            // of prevDay.
            decimal startRem = 0;
            if (ShowDailyRemains)
            {
                // Asks for balances from the day before StartDate through EndDate and takes the
                // opening balance; a null result counts as 0.
                startRem = InternetBankHelper.GetAccountBalances(Account, StartDate.ToDateTime().AddDays(-1), EndDate.ToDateTime())?.OpeningBalance ?? 0;

                cells = new List<AsRepRowCell>();
                cell = new() { ColumnSpan = 5, Value = string.Format(Resources.RemInStartDay, StartDate.FormatDDMMYY()), Alignment = TextAlignment.Right, FontWeight = FontWeights.Bold };
                cells.Add(cell);
                // Positive balances go in the debit column and negative ones, as absolute values,
                // in the credit column. For example, -150 shows as debit 0 and credit 150.
                cell = new() { ColumnSpan = 1, Value = startRem >= 0 ? startRem : 0, ValueStyle = AsRepColStyle.CurrencyStyle, Alignment = TextAlignment.Right, FontWeight = FontWeights.Bold };
                cells.Add(cell);
                cell = new() { ColumnSpan = 1, Value = startRem < 0 ? Math.Abs(startRem) : 0, ValueStyle = AsRepColStyle.CurrencyStyle, Alignment = TextAlignment.Right, FontWeight = FontWeights.Bold };
                cells.Add(cell);
                cell = new() { ColumnSpan = _colCount - 7, Value = "", Alignment = TextAlignment.Center, FontWeight = FontWeights.Bold };
                cells.Add(cell);
                ReportPanel.AddTableSpanRow(_reportTableName, cells, AsRepRowStyle.SubCaptionRow);
            }

            ReportPanel.AddTableColumnsHeader(_reportTableName);
            // The sort is stable, so same-date rows keep their fetched order. First() cannot fail
            // because the empty case returned earlier, and seeding curDate with it stops a
            // subtotal from appearing before the first row.
            var list = _transactions.OrderBy(p => p.OperationDate);
            DateTime curDate = list.First().OperationDate;
            decimal amountCurDeb = 0;
            decimal amountCurCred = 0;
            // Running balance carried from day to day, starting at the opening balance.
            decimal prevDay = startRem;
            foreach (var row in list.ToList())
            {
                // A new OperationDate closes the previous day by writing its turnover and
                // closing-balance rows. The accumulators are then reset before the current row is
                // counted.
                if (ShowDailyRemains && curDate != row.OperationDate)
                {
                    cells = new List<AsRepRowCell>();
                    cell = new() { ColumnSpan = 5, Value = Resources.TurnOver, Alignment = TextAlignment.Right, FontWeight = FontWeights.Bold };
                    cells.Add(cell);
                    cell = new SimpleCurrencyRepRowCell() { ColumnSpan = 1, Value = amountCurDeb };
                    cells.Add(cell);
                    cell = new SimpleCurrencyRepRowCell() { ColumnSpan = 1, Value = amountCurCred };
                    cells.Add(cell);
                    cell = new() { ColumnSpan = _colCount - 7, Value = "", Alignment = TextAlignment.Center, FontWeight = FontWeights.Bold };
                    cells.Add(cell);
                    ReportPanel.AddTableSpanRow(_reportTableName, cells, AsRepRowStyle.SubCaptionRow);

                    // Debits raise the balance and credits lower it. For example, 1000 + 200 - 50
                    // gives a closing balance of 1150, shown in the debit column.
                    prevDay = prevDay + amountCurDeb - amountCurCred;
                    cells = new List<AsRepRowCell>();
                    cell = new() { ColumnSpan = 5, Value = string.Format(Resources.RemInEndDay, curDate.FormatDDMMYY()), Alignment = TextAlignment.Right, FontWeight = FontWeights.Bold };
                    cells.Add(cell);
                    cell = new SimpleCurrencyRepRowCell() { ColumnSpan = 1, Value = prevDay >= 0 ? prevDay : 0 };
                    cells.Add(cell);
                    cell = new SimpleCurrencyRepRowCell() { ColumnSpan = 1, Value = prevDay >= 0 ? 0 : Math.Abs(prevDay) };
                    cells.Add(cell);
                    cell = new() { ColumnSpan = _colCount - 7, Value = "", Alignment = TextAlignment.Center, FontWeight = FontWeights.Bold };
                    cells.Add(cell);
                    ReportPanel.AddTableSpanRow(_reportTableName, cells, AsRepRowStyle.SubCaptionRow);
                    amountCurDeb = 0;
                    amountCurCred = 0;
                    curDate = row.OperationDate;
                }


                // Value order must match GetListOfRepColumns exactly; the NCC amounts are inserted
                // before the comment only when their columns exist.
                List<object> data = new()
                        {
                        row.OperationDate,
                        row.DocumentNumber,
                        row.OperationType,
                        row.CorrespondentAccount,
                        row.CorrespondentName,
                        row.DebitAmountCur,
                        row.CreditAmountCur,
                        };
                if (ShowInNCC)
                {
                    data.Add(row.DebitAmount);
                    data.Add(row.CreditAmount);
                }
                data.Add(row.Comment);
                ReportPanel.AddTableRow(_reportTableName, data, null);
                // Totals use the account-currency amounts, not the NCC ones.
                if (ShowDailyRemains)
                {
                    amountCurDeb += row.DebitAmountCur;
                    amountCurCred += row.CreditAmountCur;
                }
            }
            // The loop writes totals only on a date change, so the last day's totals are written
            // here. Its closing label uses EndDate rather than the last transaction date.
            if (ShowDailyRemains)
            {
                cells = new List<AsRepRowCell>();
                cell = new() { ColumnSpan = 5, Value = Resources.TurnOver, Alignment = TextAlignment.Right, FontWeight = FontWeights.Bold };
                cells.Add(cell);
                cell = new SimpleCurrencyRepRowCell() { ColumnSpan = 1, Value = amountCurDeb };
                cells.Add(cell);
                cell = new SimpleCurrencyRepRowCell() { ColumnSpan = 1, Value = Math.Abs(amountCurCred) };
                cells.Add(cell);
                cell = new() { ColumnSpan = _colCount - 7, Value = "", Alignment = TextAlignment.Center, FontWeight = FontWeights.Bold };
                cells.Add(cell);
                ReportPanel.AddTableSpanRow(_reportTableName, cells, AsRepRowStyle.SubCaptionRow);

                prevDay = prevDay + amountCurDeb - amountCurCred;
                cells = new List<AsRepRowCell>();
                cell = new() { ColumnSpan = 5, Value = string.Format(Resources.RemInEndDay, EndDate.FormatDDMMYY()), Alignment = TextAlignment.Right, FontWeight = FontWeights.Bold };
                cells.Add(cell);
                cell = new SimpleCurrencyRepRowCell() { ColumnSpan = 1, Value = prevDay >= 0 ? prevDay : 0 };
                cells.Add(cell);
                cell = new SimpleCurrencyRepRowCell() { ColumnSpan = 1, Value = prevDay >= 0 ? 0 : Math.Abs(prevDay) };
                cells.Add(cell);
                cell = new() { ColumnSpan = _colCount - 7, Value = "", Alignment = TextAlignment.Center, FontWeight = FontWeights.Bold };
                cells.Add(cell);
                ReportPanel.AddTableSpanRow(_reportTableName, cells, AsRepRowStyle.SubCaptionRow);
            }
            return true;
        }
        /// <summary>
        /// Adds five header lines: title, period, a blank line, account and currency. The frozen
        /// count is 6 with daily remains because the opening-balance row added right after the
        /// header is also kept fixed.
        /// </summary>
        private void AddHeaderLines()
        {
            ReportPanel.UnmovableHeaderLinesCount = ShowDailyRemains ? 6 : 5;
            // Title and period span the full width and use the configured font size plus 4.
            AsRepRowCell cell1 = new AsRepRowCell() { ColumnSpan = _colCount, Value = string.Format(Resources.BankStatement), Alignment = TextAlignment.Center, FontWeight = FontWeights.Bold, FontSize = (int)Settings.GetFontSize() + 4 };

            ReportPanel.AddTableSpanRow(_reportTableName, new() { cell1 }, AsRepRowStyle.SubCaptionRow);

            cell1 = new AsRepRowCell() { ColumnSpan = _colCount, Value = StartDate.FormatDDMMYYYY() + " - " + EndDate.FormatDDMMYYYY(), Alignment = TextAlignment.Center, FontWeight = FontWeights.Bold, FontSize = (int)Settings.GetFontSize() + 4 };
            ReportPanel.AddTableSpanRow(_reportTableName, new() { cell1 }, AsRepRowStyle.SubCaptionRow);

            ReportPanel.AddString("", AsRepRowStyle.StringRow);

            ReportPanel.AddString(Resources.SettlementAccount + "  -  " + Account, AsRepRowStyle.StringRow);
            ReportPanel.AddString(Resources.Currency + "  -  " + _accountCur, AsRepRowStyle.StringRow);
        }
        /// <summary>
        /// Seven fixed columns, then the two NCC amount columns when ShowInNCC is set, then the
        /// payment purpose column, giving 8 or 10 in total. Row data in BeforeShowReport must
        /// follow this order.
        /// </summary>
        private List<AsRepColumn> GetListOfRepColumns()
        {
            List<AsRepColumn> colList = new List<AsRepColumn>();
            AsRepColumn col = new AsRepColumn(Resources.DateWord, 80) { ValuesStyle = AsRepColStyle.DateStyle, CaptionAlignment = TextAlignment.Left, DataAlignment = TextAlignment.Left };
            colList.Add(col);
            col = new AsRepColumn(Resources.DocNumber, 120) { ValuesStyle = AsRepColStyle.TextStyle, CaptionAlignment = TextAlignment.Left, DataAlignment = TextAlignment.Left };
            colList.Add(col);
            col = new AsRepColumn(Resources.Operation, 150) { ValuesStyle = AsRepColStyle.TextStyle, CaptionAlignment = TextAlignment.Left, DataAlignment = TextAlignment.Left };
            colList.Add(col);
            col = new AsRepColumn(Resources.SettlementAccount, 154) { ValuesStyle = AsRepColStyle.TextStyle, CaptionAlignment = TextAlignment.Left, DataAlignment = TextAlignment.Left };
            colList.Add(col);
            col = new AsRepColumn(Resources.PayerName, 150) { ValuesStyle = AsRepColStyle.TextStyle, CaptionAlignment = TextAlignment.Left, DataAlignment = TextAlignment.Left };
            colList.Add(col);
            col = new AsRepColumn(Resources.Debit, 96) { ValuesStyle = AsRepColStyle.CurrencyStyle, CaptionAlignment = TextAlignment.Right, CurrencyPrecision = 2 };
            colList.Add(col);
            col = new AsRepColumn(Resources.Credit, 96) { ValuesStyle = AsRepColStyle.CurrencyStyle, CaptionAlignment = TextAlignment.Right, CurrencyPrecision = 2 };
            colList.Add(col);
            if (ShowInNCC)
            {
                col = new AsRepColumn(Resources.DebitNCC, 96) { ValuesStyle = AsRepColStyle.CurrencyStyle, CaptionAlignment = TextAlignment.Right, CurrencyPrecision = 2 };
                colList.Add(col);
                col = new AsRepColumn(Resources.CreditNCC, 96) { ValuesStyle = AsRepColStyle.CurrencyStyle, CaptionAlignment = TextAlignment.Right, CurrencyPrecision = 2 };
                colList.Add(col);
            }
            col = new AsRepColumn(Resources.PaymentAim, 150) { ValuesStyle = AsRepColStyle.TextStyle, CaptionAlignment = TextAlignment.Left, DataAlignment = TextAlignment.Left };
            colList.Add(col);
            return colList;
        }
        /// <summary>
        /// Cell preset with currency formatting in bold italic, so callers need not set those
        /// properties one by one.
        /// </summary>
        private class ShowDailyRemsCurrencyRepRowCell : AsRepRowCell
        {
            public ShowDailyRemsCurrencyRepRowCell()
            {
                ValueStyle = AsRepColStyle.CurrencyStyle;
                FontStyle = FontStyles.Italic;
                FontWeight = FontWeights.Bold;
            }
        }

        /// <summary>
        /// Right-aligned bold currency cell used for the turnover and balance amounts, so those
        /// rows need to set only ColumnSpan and Value.
        /// </summary>
        private class SimpleCurrencyRepRowCell : AsRepRowCell
        {
            public SimpleCurrencyRepRowCell()
            {
                Alignment = TextAlignment.Right;
                ValueStyle = AsRepColStyle.CurrencyStyle;
                FontWeight = FontWeights.Bold;
            }
        }
    }
}
