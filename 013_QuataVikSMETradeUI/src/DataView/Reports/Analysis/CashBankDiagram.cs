/*
 * Builds a cash and bank balance report that shows the same per-period figures both as a table and
 * as a chart. Report settings live in the base report's _parameters collection under fixed string
 * keys, and the typed properties read and write them there. ShowDialog lets the user edit those
 * settings and writes them back only when the dialog is confirmed. BeforeShowReport then clears
 * the panel, lays out a three-column table named "Table" and calls GetChartRows. GetChartRows
 * fetches rows from CashBankDataProvider and, in one pass, appends a table row and two chart
 * points for each period.
 */
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Report;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Xpf.Charts;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;
using Resources = QuataVik.SME.Common.Resources;
using System.Windows;

namespace QuataVik.SME.Trade.UI.DataView.Reports.Analysis
{
  public class CashBankDiagram : AsReport
  {
    /// <summary>
    /// The parameter holds the ChartType value itself and the getter casts it back, so whatever is
    /// stored under "ChartKind" has to stay a ChartType.
    /// </summary>
    public ChartType ChartKind
    {
      get { return (ChartType)_parameters["ChartKind"].Value; }
      set { _parameters["ChartKind"].Value = value; }
    }
    /// <summary>
    /// The parameter stores the period's numeric Value, not the smart enum object. The getter
    /// converts it to Int16 and looks the instance up with FromValue, so only values FromValue
    /// recognises may be stored.
    /// </summary>
    public DatePeriodTypeSE CalcPeriod
    {
      get { return DatePeriodTypeSE.FromValue(Convert.ToInt16(_parameters["CalcPeriod"].Value)); }
      set { _parameters["CalcPeriod"].Value = value.Value; }
    }

    /// <summary>
    /// These fields are replaced on every dialog or report build. cmb2 is also read after the
    /// dialog closes to get the chosen period.
    /// </summary>
    AsChart ch = null;
    bool _bringDialog;
    ComboBoxExt cmb;
    ComboBoxExt cmb2;

    /// <summary>
    /// With showDialogOnNew false, the first ShowDialog call returns without showing anything, so
    /// the report runs on the defaults set here. The parameter keys registered here are the same
    /// strings used by the properties and the dialog control names, so renaming one means renaming
    /// all of them.
    /// </summary>
    public CashBankDiagram(bool showDialogOnNew = true)
    {
      DialogSupported = true;
      ReportPanel.IsSpreadSheetMode = false;
      _bringDialog = showDialogOnNew;
      HelpId = "Trade_Reports_Analysis_CashBankRem";
      AddParameter("DateBegin", Resources.DatePeriodBegin, Settings.HostingEnvironment.DateBegin, "dd/MM/yy");
      AddParameter("DateEnd", Resources.DatePeriodEnd, Settings.HostingEnvironment.DateEnd, "dd/MM/yy");
      AddParameter("ChartKind", Resources.DiagramKind, ChartType.Lines);
      AddParameter("CalcPeriod", Resources.ChartsBy, DatePeriodTypeSE.Month.Value);
    }

    public override string Caption() => Resources.CashBankReport + " AMD";

    public override string Name => "AnalysisCashBank";

    public override string ReportTitle()
    {
      return DiagramAnalysisHelper.GetReportTitle(base.CaptionToolTip(), _parameters);
    }

    public DateOnly StartDate { get => (DateOnly)_parameters["DateBegin"].Value; set => _parameters["DateBegin"].Value = value; }
    public DateOnly EndDate { get => (DateOnly)_parameters["DateEnd"].Value; set => _parameters["DateEnd"].Value = value; }
    /// <summary>
    /// Returns true to go on building the report and false when the user cancels. If the dialog is
    /// suppressed and this is not a refresh, it returns true at once and leaves the parameters
    /// unchanged.
    /// </summary>
    public override bool ShowDialog(bool useParamValues, bool isRefreshMode)
    {
      if (!_bringDialog && !isRefreshMode)
        return true;

      var dialog = new DialogWindow(null);
      dialog.Caption = Resources.CashBankReport;
      dialog.Name = this.Name;
      dialog.HelpId = HelpId;

      var grDates = dialog.AddHorizontalLayoutGroup(null, header: "");
      // The store-values button is offered only on the first open, not when refreshing.
      if (!isRefreshMode)
        dialog.AddStoreValuesButton(grDates);
      var dtStart = dialog.AddDateControl(grDates, "DateBegin", Resources.DatePeriod, false, true, true, Resources.DatePeriodBegin);
      var dtEnd = dialog.AddDateControl(grDates, "DateEnd", "", false, true, true, Resources.DatePeriodEnd);

      // useParamValues chooses between the report's current parameters and the hosting
      // environment's default period.
      dtStart.EditValue = useParamValues ? StartDate : Settings.HostingEnvironment.DateBegin;
      dtEnd.EditValue = useParamValues ? EndDate : Settings.HostingEnvironment.DateEnd;
      dialog.AddSpecialDateButton(grDates, dtStart, dtEnd);

      dialog.AddLine();

      cmb = dialog.AddDiagramKind(null, "cmbDiagramKind");
      // The combo index comes straight from the enum's integer value, and the value read back
      // below is cast the same way, so the combo items must be in ChartType member order.
      cmb.SelectedIndex = (int)ChartKind;

      cmb2 = new ComboBoxExt();
      cmb2.ItemsSource = FiltersHelper.PeriodList();
      dialog.AddControl("PeriodType", Resources.ChartsBy, cmb2);
      cmb2.IsEnabled = true;
      // Index and period Value are treated as the same number here and on read-back. For example,
      // a Value of 2 selects the third item, and picking the third item stores Value 2, so
      // PeriodList must list periods in DatePeriodTypeSE value order.
      cmb2.SelectedIndex = (int)CalcPeriod.Value;

      dialog.WindowValidation += DiagramAnalysisHelper.DialogValidation;
      // The parameters are assigned only inside this branch, so a cancelled dialog keeps the
      // earlier settings.
      if (dialog.ShowDialog().Value)
      {
        StartDate = (DateOnly)dialog["DateBegin"];
        EndDate = (DateOnly)dialog["DateEnd"];
        ChartKind = (ChartType)Convert.ToInt16(dialog["cmbDiagramKind"]);
        CalcPeriod = DatePeriodTypeSE.FromValue(Convert.ToInt16(cmb2.SelectedIndex));
        return true;
      }
      return false;
    }

    /// <summary>
    /// Rebuilds the whole panel on each run, so nothing from a previous run stays in the table or
    /// chart.
    /// </summary>
    public override bool BeforeShowReport()
    {
      var columns = new List<AsRepColumn>();
      var width2 = 130;
      var width3 = 120;
      var width4 = 120;

      var col2 = new AsRepColumn(CalcPeriod.Caption, width2) { ValuesStyle = AsRepColStyle.TextStyle, CaptionAlignment = TextAlignment.Left };
      var col3 = new AsRepColumn(Resources.Cash, width3) { ValuesStyle = AsRepColStyle.CurrencyStyle, CaptionAlignment = TextAlignment.Center };
      var col5 = new AsRepColumn(Resources.Bank, width4) { ValuesStyle = AsRepColStyle.CurrencyStyle, CaptionAlignment = TextAlignment.Center };

      columns.Add(col2);
      columns.Add(col3);
      columns.Add(col5);

      ReportPanel.ClearAll();
      // Two header lines stay fixed: the caption string and the column header row added just
      // below.
      ReportPanel.UnmovableHeaderLinesCount = 2;

      ReportPanel.AddString($"{Caption()}  {StartDate.FormatDDMMYY()} - {EndDate.FormatDDMMYY()}", AsRepRowStyle.CaptionRow, null);
      // GetChartRows adds its rows under this same table name, so the two names must match.
      ReportPanel.AddTableDefinition("Table", columns);
      ReportPanel.AddTableColumnsHeader("Table", null);

      Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
      ReportPanel.EvenOddStyle = true;

      ch = new AsChart();
      ch.ChartTitle = this.Caption();
      ch.ShowLegend = true;
      ch.Type = ChartKind;
      ch.ShowAxisXLabels = true;
      ch.AxisXTitle = CalcPeriod.Caption;
      ch.AxisYTitle = Resources.Summa;
      // Passing ReportPanel makes GetChartRows fill the table while it builds the chart data.
      // Those table rows land after the header lines added above.
      ch.DataSource = GetChartRows(StartDate, EndDate, CalcPeriod, ReportPanel);
      // These are ChartRow property names: ChartDate gives the X labels, Sum the values, and Code
      // splits the points into the cash and bank series.
      ch.SetSeriesInfo("ChartDate", "Sum", "Code");

      ReportPanel.Chart = ch;
      ch.UpdateLayout();

      Mouse.OverrideCursor = null;
      return true;
    }

    /// <summary>
    /// The method is static, so it can run without a report instance. When reportPanel is null it
    /// only builds chart data. Each call creates a new trade client. For example, three periods
    /// give three table rows and six chart rows, with cash before bank for each period.
    /// </summary>
    public static BindingList<ChartRow> GetChartRows(DateOnly startDate, DateOnly endDate, DatePeriodTypeSE periodType, Core.UI.Report.AsReportViewer reportPanel = null)
    {
      var res = new BindingList<ChartRow>();
      var client = TradeSettings.CreateTradeClient();
      var rem = new CashBankDataProvider(client);
      CashBankDataProvider.Param param = new CashBankDataProvider.Param
      {
        StartDate = startDate,
        EndDate = endDate,
        PeriodMode = periodType.Value,
      };

      foreach (CashBankDataProvider.DataRow row in rem.GetRows(param))
      {
        if (reportPanel != null)
        {
          var vals = new List<object>();
          vals.Add(row.PeriodCaption);
          vals.Add(row.CashRem);
          vals.Add(row.BankRem);
          reportPanel.AddTableRow("Table", vals, null);
        }

        res.Add(new ChartRow
        {
          ChartDate = row.PeriodCaption,
          Sum = row.CashRem,
          Code = Resources.Cash,
        });

        res.Add(new ChartRow
        {
          ChartDate = row.PeriodCaption,
          Sum = row.BankRem,
          Code = Resources.Bank
        });
      }
      return res;
    }

    /// <summary>
    /// Holds a period label with two balances, and their captions default to the Cash and Bank
    /// resource strings.
    /// </summary>
    public class RemByDbCr
    {
      public string Date { get; set; }
      public decimal DbRem { get; set; }
      public string DbCaption { get; set; } = Resources.Cash;
      public string CrCaption { get; set; } = Resources.Bank;
      public decimal CrRem { get; set; }
    }
  }
}
