/*
 * Produces a cash-register summary report for a date range and an optional cash desk. ShowDialog
 * collects StartDate, EndDate and Cash, which are stored in _parameters. ExecuteDPR sends them as
 * an ECRReportParam and keeps the ECRReportResult in _repResult. BeforeShowReport then clears the
 * panel and builds three tables in order: a header with company and cash-desk details, a
 * date-sorted body of sale and prepayment lines, and a footer of totals. The body pass accumulates
 * the running sums through ref parameters, and the footer reads them afterwards, so the footer
 * must be built after the body.
 */
using System.Windows;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DPR;
using QuataVik.SME.Core.UI.Report;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.ASReport;
using QuataVik.SME.Trade.UI.DataView;
using QuataVik.SME.Trade.UI.DropDown;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.LayoutControl;
using CommonResources = QuataVik.SME.Common.Resources;
using Resources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.ReportViewers.Cash_Bank
{
    public class ECRReportViewer : AsReport
    {
        private DropDownControl _cashes;
        public ECRReportViewer() : base()
        {
            DialogSupported = true;
            HelpId = "Z_report";
            // These keys ("StartDate", "DateEnd", "Cash") must match the strings used by the
            // properties below. EndDate, for example, is stored under "DateEnd".
            AddParameter("StartDate", Resources.DatePeriodBegin, HostingEnvironment.DateBegin, "dd/MM/yy", true);
            AddParameter("DateEnd", Resources.DatePeriodEnd, HostingEnvironment.DateEnd, "dd/MM/yy", true);
            AddParameter("Cash", Resources.Cash, "" , "", true);
        }

        public override string Caption()
        {
            return TradeResources.ECRCrnReport;
        }

        public override string Name
        {
            get { return "ECRReport"; }
        }

        public DateOnly StartDate
        {
            get { return ((DateOnly)_parameters["StartDate"].Value); }
            set { _parameters["StartDate"].Value = value; }
        }

        public DateOnly EndDate
        {
            get { return ((DateOnly)_parameters["DateEnd"].Value); }
            set { _parameters["DateEnd"].Value = value; }
        }

        public string Cash
        {
            get { return ((String)_parameters["Cash"].Value); }
            set { _parameters["Cash"].Value = value; }
        }

        /// <summary>
        /// If no cash desk is available, the method shows a warning naming the user and returns
        /// false without opening the dialog. Otherwise a cancelled dialog leaves the parameters
        /// unchanged and returns false.
        /// </summary>
        public override bool ShowDialog(bool UseParamValues, bool IsRefreshMode)
        {
            if (!TradeSettings.CreateTradeClient().CommonServices.ExistsAvailableCashDesk())
            {
                QuataVik.SME.Core.UI.MessageBox.Show(string.Format(Resources.AccessToStoragesDenied, LoginService.UserName), ProgramName,
                    System.Windows.MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return false;
            }

            DialogWindow dlgWindow = new DialogWindow();
            dlgWindow.Caption = TradeResources.ECRCrnReport;
            ((FrameworkElement)dlgWindow).Name = Name;
            dlgWindow.HelpId = HelpId;

            LayoutGroupExt groupHorisontal = dlgWindow.AddHorizontalLayoutGroup();

            if (!IsRefreshMode)
            {
                dlgWindow.AddStoreValuesButton(groupHorisontal);
            }

            DateEditControl fromDateEditControl = dlgWindow.AddDateControl(groupHorisontal, "StartDate",
                Resources.DatePeriod, false, true, true,
                Resources.DatePeriodBegin);
            // With useParamValues the controls show the stored parameters. Otherwise they fall
            // back to the environment's default period and an empty cash desk.
            fromDateEditControl.EditValue = UseParamValues ? StartDate : HostingEnvironment.DateBegin;

            DateEditControl toDateEditControl = dlgWindow.AddDateControl(groupHorisontal, "EndDate", "", false, true, true,
                Resources.DatePeriodEnd);

            toDateEditControl.EditValue = UseParamValues ? EndDate : HostingEnvironment.DateEnd;

            dlgWindow.AddSpecialDateButton(groupHorisontal,fromDateEditControl, toDateEditControl);

            _cashes = dlgWindow.AddDropDownControl("Cash", Resources.Cash,
                 new DropDown.Cashes(false), true, false, true, true);
            _cashes.Code = UseParamValues ? Cash : String.Empty;

            // Only on confirmation are the edited dates and cash-desk code written back into the
            // parameters.
            if ((bool)dlgWindow.ShowDialog())
            {
                StartDate = fromDateEditControl.EditValue.Value;
                EndDate = toDateEditControl.EditValue.Value;
                Cash = _cashes.Code;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Set by ExecuteDPR and read by AddBodyLines and AddFooterLines, so the report can only be
        /// built after ExecuteDPR has run.
        /// </summary>
        private ECRReportResult _repResult { get; set; }
        private ECRReportParam _reportParam { get; set; }
        
        public override void ExecuteDPR()
        {
            _reportParam = new ECRReportParam();                    
            _reportParam.StartDate = StartDate;
            _reportParam.EndDate = EndDate;
            _reportParam.CashDesk = Cash;
            _repResult = DataProcessingRequestHelper.Execute<ECRReportParam, ECRReportResult>(DPRType.Report, Name, _reportParam);
        }




        /// <summary>
        /// The six totals start at zero for each build. AddBodyLines fills them by ref, and
        /// AddFooterLines receives them by value.
        /// </summary>
        public override bool BeforeShowReport()
        {
            string TableName;
            List<AsRepColumn> Columns;

            decimal Summ = 0;
            decimal VatSumm = 0 ;
            decimal ReturnSumm = 0;
            decimal PrePaymentSumm = 0;
            decimal PrePaymentReturnSumm = 0;
            decimal ReturnVATSumm = 0;


            ReportPanel.ClearAll();


            //   Шапка
            TableName = "ECRReportHeader";
            Columns = GetListOfHeaderColumns();
            ReportPanel.AddTableDefinition(TableName, Columns);
            AddHeaderLines(TableName);

            // A one-cell row holding a single space, used as a blank spacer between tables.
            AddNewLine(TableName);

            //   Основной отчет
            TableName = "ECRReport";
            Columns = GetListOfRepColumns();
            ReportPanel.AddTableDefinition(TableName, Columns);
            // Only the body table gets a caption row. The header and footer tables get none.
            ReportPanel.AddTableColumnsHeader(TableName, null, null);
            AddBodyLines(TableName, ref Summ, ref VatSumm, ref ReturnSumm, ref PrePaymentSumm, ref PrePaymentReturnSumm, ref ReturnVATSumm);

            AddNewLine(TableName);


            //   Подвал отчета
            TableName = "ECRReportFooter";
            Columns = GetListOfRepFooterColumns();
            ReportPanel.AddTableDefinition(TableName, GetListOfRepFooterColumns());
            AddFooterLines(TableName, Summ, VatSumm, ReturnSumm, PrePaymentSumm, PrePaymentReturnSumm, ReturnVATSumm);




            return true;
        }

        /// <summary>
        /// The default " " produces an empty-looking spacer row. Passing text gives a single-cell
        /// line.
        /// </summary>
        private void AddNewLine(string TableName, string FieldName = " ")
        {
            List<object> Value = new();

            Value.Clear();
            Value.Add(FieldName);
            ReportPanel.AddTableRow( TableName, Value);
        }

        /// <summary>
        /// Writes a two-cell row, a label and a value, to match the two footer columns.
        /// </summary>
        private void AddNewLine(string TableName, string FieldName, object Value)
        {
            List <object> AddedValue = new();
            AddedValue.Clear();
            AddedValue.Add(FieldName);
            AddedValue.Add(Value);
            ReportPanel.AddTableRow(TableName, AddedValue);
        }

        /// <summary>
        /// The two register lines appear only when a cash-desk code is set and the cache returns a
        /// row for it. With an empty Cash, the header has company, address, tax code, cashier,
        /// operations and period lines only.
        /// </summary>
        private void AddHeaderLines(string TableName)
        {

            Common.Models.Caches.CashCacheRow CashDesk = null;
            if (!string.IsNullOrWhiteSpace(Cash))
            {
                CashDesk = TradeSettings.TradeCacheService.Cash.GetItem(Cash);
            }
            var FieldName = QuataVik.SME.Common.Parameters.ParametersExtensions.CompanyName(ParametersService);

            AddNewLine(TableName, FieldName);

            FieldName = QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.CompanyAddress(ParametersService);
            AddNewLine(TableName, FieldName);

            // PadLeft(5) on an empty string yields five spaces that separate the label from the
            // value.
            FieldName = Resources.OptionsTaxCode + ":" + "".PadLeft(5) + QuataVik.SME.Common.Parameters.ParametersExtensions.TaxCode(ParametersService);
            AddNewLine(TableName, FieldName);

            if (CashDesk is not null)
            {
                FieldName = TradeResources.ECRCrnShort + "".PadLeft(5) + CashDesk.ECRCrn;
                AddNewLine(TableName, FieldName);
                FieldName = TradeResources.ECRSNShort + "".PadLeft(5) + CashDesk.ECRSN;
                AddNewLine(TableName, FieldName);
            }

            AddNewLine(TableName);

            FieldName = TradeResources.ECRCashier;
            AddNewLine(TableName, FieldName);

            FieldName = TradeResources.ECROpeations + " - " + Resources.All;
            AddNewLine(TableName, FieldName);

            // The period prints as the default string forms of both DateOnly values joined by " -
            // ".
            FieldName = StartDate.ToString() + " - " + EndDate.ToString();
            AddNewLine(TableName, FieldName);
        }

        // Добаввляем в отчет строки групп
        private void AddNewLineGroup(string TableName, string GroupName)
        {
            var Columns = new List<AsRepRowCell>();
            var cell = new AsRepRowCell();
            cell.FontWeight = FontWeights.Bold;
            // Group titles are bold and two points larger than the application font size.
            cell.FontSize = Convert.ToInt32(Core.UI.Settings.GetFontSize()) + 2;
            cell.Value = GroupName;
            Columns.Add(cell);
            ReportPanel.AddTableSpanRow(TableName, Columns, AsRepRowStyle.TableRow);

        }

        // Добавляем в отчет общие строки
        private void AddBodyLines(string TableName, ref decimal Summ, ref decimal VatSumm, ref decimal ReturnSumm, ref decimal PrePaymentSumm, ref decimal PrePaymentReturnSumm, ref decimal ReturnVATSumm)
        {
            List<object> Value;
            List<ECRReportResult.ZreportBodyRow> Rows = new();

            // Each sale row is split by DbCr. For example, a true row with SaleSumm 100 and
            // VATSaleSumm 120 adds 100 to Summ and 20 to VatSumm. A false row with 50 and 60 adds
            // 60 to ReturnSumm and 10 to ReturnVATSumm.
            foreach (ECRReportResult.SalesRow row in _repResult.SaleList)
            {
                Value = new List<object>();
                var CurrentRow = new ECRReportResult.ZreportBodyRow();
                if (row.DbCr)
                {
                    Summ += row.SaleSumm;
                    VatSumm += row.VATSaleSumm - row.SaleSumm;
                }
                else
                {
                    ReturnSumm += row.VATSaleSumm;
                    ReturnVATSumm += row.VATSaleSumm - row.SaleSumm;
                }
                // The body line always shows the VAT-inclusive amount, formatted with a fixed
                // "0.00" pattern.
                CurrentRow.Summ = row.VATSaleSumm;
                CurrentRow.Date = row.Date;
                CurrentRow.Count = row.Count;
                CurrentRow.IsPrePayment = false;
                CurrentRow.SummDescription = CurrentRow.Summ.ToString("0.00");
                Rows.Add(CurrentRow);
            }


            // Prepayment totals are summed first and then their rows are appended as-is, keeping
            // the SummDescription that comes with the result.
            PrePaymentSumm = _repResult.ListOfTotalPrepaymentSumm.Sum(s => s.Summ);

            foreach (ECRReportResult.ZreportBodyRow row in _repResult.ListOfTotalPrepaymentSumm)
            {
                Rows.Add(row);
            }
            PrePaymentReturnSumm = _repResult.ListOfTotalReturnPrepaymentSumm.Sum(s => s.Summ);
            foreach (ECRReportResult.ZreportBodyRow row in _repResult.ListOfTotalReturnPrepaymentSumm)
            {
                Rows.Add(row);
            }

            // OrderBy is stable, so lines with equal dates stay in insertion order: sales first,
            // then prepayments, then prepayment returns.
            foreach (var row in Rows.OrderBy(d => d.Date))
            {
                Value = new List<object>();
                Value.Add(row.Date.FormatDDMMYY());
                Value.Add(row.Count);
                Value.Add(row.SummDescription);
                ReportPanel.AddTableRow(TableName, Value);
            }

        }

        // Подвал (электронный журнал)
        private void AddFooterLines(string TableName, decimal Summ, decimal VatSumm, decimal ReturnSumm, decimal PrePaymentSumm, decimal PrePaymentReturnSumm, decimal TotalReturnVAT)
        {
            string FieldName;
            object Value;

            FieldName = TradeResources.Whole;
            AddNewLineGroup(TableName, FieldName);

            FieldName = TradeResources.TotalSale;
            // The "N2" format adds group separators and two decimals in the current culture.
            // TotalSale is the net sum plus VAT; in the example above, 100 + 20 gives 120.00.
            Value = (Summ + VatSumm).ToString("N" + 2);
            AddNewLine(TableName, FieldName, Value);

            // The amount settled from earlier prepayments is shown on its own line and subtracted
            // in the fiscal income below.
            decimal s = _repResult.WithUsingPrePaymentSumm;

            FieldName = TradeResources.WithUsingPrePaymentSumm;
            Value = s.ToString("N" + 2);
            AddNewLine(TableName, FieldName, Value);

            FieldName = TradeResources.TotalSaleVAT;
            Value = VatSumm.ToString("N" + 2);
            AddNewLine(TableName, FieldName, Value);

            FieldName = TradeResources.TotalReturn;
            Value = ReturnSumm.ToString("N" + 2);
            AddNewLine(TableName, FieldName, Value);

            FieldName = TradeResources.TotalReturnVAT;
            Value = TotalReturnVAT.ToString("N" + 2);
            AddNewLine(TableName, FieldName, Value);

            FieldName = TradeResources.PrePayment;
            Value = PrePaymentSumm.ToString("N" + 2);
            AddNewLine(TableName, FieldName, Value);

            FieldName = TradeResources.PrePaymentReturnShort;
            Value = PrePaymentReturnSumm.ToString("N" + 2);
            AddNewLine(TableName, FieldName, Value);

            // For example, Summ 100, VatSumm 20, s 30, ReturnSumm 60 and both prepayment sums 0
            // give 100 + 20 − 30 + 60 + 0 + 0 = 150. The returns are added with whatever sign the
            // result carries.
            decimal DevIncome = Summ + VatSumm - s + ReturnSumm + PrePaymentSumm + PrePaymentReturnSumm;
            FieldName = TradeResources.FiscalIncome;
            Value = DevIncome.ToString("N" + 2);
            AddNewLine(TableName, FieldName, Value);

            // Fiscal VAT adds the sale VAT and the return VAT. With the example above, 20 + 10
            // gives 30.00.
            decimal DeveloperVatAmount = (VatSumm + TotalReturnVAT);
            FieldName = TradeResources.FiscalIncomeVAT;
            Value = DeveloperVatAmount.ToString("N" + 2);
            AddNewLine(TableName, FieldName, Value);
        }

        // Колонки для шапки
        private List<AsRepColumn> GetListOfHeaderColumns()
        {
            // One 230-wide column holds each header line. The body columns (70 + 55 + 105) and the
            // footer columns (143 + 87) also total 230, so the three tables are the same width.
            var Columns = new List<AsRepColumn>();


            // Реквизиты
            AsRepColumn Col = new AsRepColumn(230.0);
            Col.ValuesStyle = AsRepColStyle.TextStyle;
            Col.CaptionAlignment = TextAlignment.Left;
            Col.DataAlignment = TextAlignment.Left;
            Col.Caption = "1";
            Columns.Add(Col);


            return Columns;
        }

        // Колонки для отчета
        private List<AsRepColumn> GetListOfRepColumns()
        {
            var Columns = new List<AsRepColumn>();

            // Дата
            AsRepColumn Col = new AsRepColumn(70.0);
            Col.ValuesStyle = AsRepColStyle.TextStyle;
            Col.CaptionAlignment = TextAlignment.Left;
            Col.DataAlignment = TextAlignment.Left;
            Col.Caption = CommonResources.DateWord;
            Columns.Add(Col);

            // Количество
            Col = new AsRepColumn(55.0);
            Col.ValuesStyle = AsRepColStyle.NumericStyle;
            Col.CaptionAlignment = TextAlignment.Left;
            Col.DataAlignment = TextAlignment.Right;
            Col.Caption = CommonResources.Quantity;
            Columns.Add(Col);

            // Сумма
            Col = new AsRepColumn(105.0);
            Col.ValuesStyle = AsRepColStyle.TextStyle;
            Col.CaptionAlignment = TextAlignment.Right;
            Col.DataAlignment = TextAlignment.Right;
            Col.Caption =  CommonResources.Summa;
            Columns.Add(Col);

            return Columns;
        }

        

        // Колонки для подвала
        private List<AsRepColumn> GetListOfRepFooterColumns()
        {
            var Columns = new List<AsRepColumn>();

            // Наименование для подвала
            AsRepColumn Col = new AsRepColumn(143);
            Col.ValuesStyle = AsRepColStyle.TextStyle;
            Col.CaptionAlignment = TextAlignment.Left;
            Col.DataAlignment = TextAlignment.Left;
            Col.Caption = "1";
            Columns.Add(Col);


            // Значение для подвала
            Col = new AsRepColumn(87);
            Col.ValuesStyle = AsRepColStyle.TextStyle;
            Col.CaptionAlignment = TextAlignment.Left;
            Col.DataAlignment = TextAlignment.Left;
            Col.Caption = "2";
            Columns.Add(Col);

            return Columns;
        }
    }
}
