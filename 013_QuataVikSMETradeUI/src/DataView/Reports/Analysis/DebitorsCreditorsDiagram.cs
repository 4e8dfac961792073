/*
 * Produces a report of receivable and payable balances per period, shown both as a table and as a
 * chart. Dates, chart kind and period granularity are kept in the base report's _parameters under
 * string keys, and the typed properties wrap them. ShowDialog edits those values and commits them
 * only when the dialog is confirmed. BeforeShowReport clears the panel, defines the table and
 * chart, and feeds both through GetChartRows. GetChartRows reads DebitorsCreditorsDataProvider
 * rows once and turns each one into a table row plus one point each for the debtor and creditor
 * series.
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
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;
using Resources = QuataVik.SME.Common.Resources;
using System.Windows;

namespace QuataVik.SME.Trade.UI.DataView.Reports.Analysis
{
  public class DebitorsCreditorsDiagram : AsReport
  {
    /// <summary>
    /// Stored as the ChartType value and cast back on read, so the "ChartKind" entry must always
    /// hold that enum.
    /// </summary>
    public ChartType ChartKind
    {
      get { return (ChartType)_parameters["ChartKind"].Value; }
      set { _parameters["ChartKind"].Value = value; }
    }
    /// <summary>
    /// Only the period's numeric Value is kept in the parameter. The getter rebuilds the smart enum
    /// through FromValue after an Int16 conversion.
    /// </summary>
    public DatePeriodTypeSE CalcPeriod
    {
      get { return DatePeriodTypeSE.FromValue(Convert.ToInt16(_parameters["CalcPeriod"].Value)); }
      set { _parameters["CalcPeriod"].Value = value.Value; }
    }
    
    /// <summary>
    /// These fields are overwritten on every dialog or report build. cmb2's selection is read once
    /// the dialog is accepted.
    /// </summary>
    AsChart ch;
    bool _bringDialog;
    ComboBoxExt cmb;
    ComboBoxExt cmb2;

    /// <summary>
    /// Passing false lets the report open straight on these defaults, because ShowDialog then skips
    /// the window on the first run. The keys added here are reused by the properties and by the
    /// dialog controls "DateBegin" and "DateEnd".
    /// </summary>
    public DebitorsCreditorsDiagram(bool showDialogOnNew = true)
    {
      DialogSupported = true;
      ReportPanel.IsSpreadSheetMode = false;
      _bringDialog = showDialogOnNew;
      HelpId = "Trade_Reports_Analysis_ReceivableandPayableRem";
      AddParameter("DateBegin", Resources.DatePeriodBegin, Settings.HostingEnvironment.DateBegin, "dd/MM/yy");
      AddParameter("DateEnd", Resources.DatePeriodEnd, Settings.HostingEnvironment.DateEnd, "dd/MM/yy");
      AddParameter("ChartKind", Resources.DiagramKind, ChartType.Lines);
      AddParameter("CalcPeriod", Resources.ChartsBy, DatePeriodTypeSE.Month.Value);
    }

    public override string Caption() => Resources.DbCrRems + " AMD";

    public override string Name => "AnalysisDebitorsCreditors";

    public override string ReportTitle()
    {
      return DiagramAnalysisHelper.GetReportTitle(base.CaptionToolTip(), _parameters);
    }

    public DateOnly StartDate { get => (DateOnly)_parameters["DateBegin"].Value; set => _parameters["DateBegin"].Value = value; }
    public DateOnly EndDate { get => (DateOnly)_parameters["DateEnd"].Value; set => _parameters["DateEnd"].Value = value; }

    /// <summary>
    /// true means continue and build the report, and false means the user cancelled. When the
    /// dialog is disabled and this is not a refresh, it returns true without showing anything.
    /// </summary>
    public override bool ShowDialog(bool useParamValues, bool isRefreshMode)
    {
      if (!_bringDialog && !isRefreshMode)
        return true;

      var dialog = new DialogWindow(null);
      dialog.Caption = Resources.DbCrRems;
      dialog.Name = this.Name;
      dialog.HelpId = HelpId;

      var grDates = dialog.AddHorizontalLayoutGroup(null, header: "");
      // The store-values button appears only on the initial open.
      if (!isRefreshMode)
        dialog.AddStoreValuesButton(grDates);
      var dtStart = dialog.AddDateControl(grDates, "DateBegin", Resources.DatePeriod, false, true, true, Resources.DatePeriodBegin);
      // Each date control is filled right after it is created, from either the saved parameters or
      // the hosting environment defaults, depending on useParamValues.
      dtStart.EditValue = useParamValues ? StartDate : Settings.HostingEnvironment.DateBegin;
      var dtEnd = dialog.AddDateControl(grDates, "DateEnd", "", false, true, true, Resources.DatePeriodEnd);
      dtEnd.EditValue = useParamValues ? EndDate : Settings.HostingEnvironment.DateEnd;
      dialog.AddSpecialDateButton(grDates, dtStart, dtEnd);

      dialog.AddLine();

      cmb = dialog.AddDiagramKind(null, "cmbDiagramKind");
      // The enum's integer value doubles as the combo index, both here and when the choice is read
      // back, so the items must follow ChartType order.
      cmb.SelectedIndex = (int)ChartKind;

      cmb2 = new ComboBoxExt();
      cmb2.ItemsSource = FiltersHelper.PeriodList();
      dialog.AddControl("PeriodType", Resources.ChartsBy, cmb2);
      cmb2.IsEnabled = true;
      // SelectedIndex and the period Value are swapped freely. For example, Value 1 selects the
      // second item, and the second item is saved back as Value 1.
      cmb2.SelectedIndex = (int)CalcPeriod.Value;

      dialog.WindowValidation += DiagramAnalysisHelper.DialogValidation;
      // Parameters change only on confirmation, so cancelling keeps the previous run's settings.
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
    /// Clears and rebuilds the table header, caption and chart before filling them with fresh data.
    /// </summary>
    public override bool BeforeShowReport()
    {
      var columns = new List<AsRepColumn>();

      var width2 = 130;
      var width3 = 120;
      var width4 = 120;

      var col2 = new AsRepColumn(CalcPeriod.Caption, width2) { ValuesStyle = AsRepColStyle.TextStyle, CaptionAlignment = TextAlignment.Left };
      var col3 = new AsRepColumn(Resources.DebitorRems, width3) { ValuesStyle = AsRepColStyle.CurrencyStyle, CaptionAlignment = TextAlignment.Center };
      var col4 = new AsRepColumn(Resources.CreditorRems, width4) { ValuesStyle = AsRepColStyle.CurrencyStyle, CaptionAlignment = TextAlignment.Center };

      columns.Add(col2);
      columns.Add(col3);
      columns.Add(col4);

      ReportPanel.ClearAll();
      // The fixed header covers the caption line and the column header row added below.
      ReportPanel.UnmovableHeaderLinesCount = 2;

      ReportPanel.AddString($"{Caption()}  {StartDate.FormatDDMMYY()} - {EndDate.FormatDDMMYY()}", AsRepRowStyle.CaptionRow, null);
      // GetChartRows writes rows to the table named "Table", so this name must not change on its
      // own.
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
      // Fetching the data here also appends the table rows, because ReportPanel is passed in.
      ch.DataSource = GetChartRows(StartDate, EndDate, CalcPeriod, ReportPanel);
      // The chart reads ChartRow.ChartDate for the X axis and Sum for values, and groups the
      // points by Code into the debtor and creditor series.
      ch.SetSeriesInfo("ChartDate", "Sum", "Code");

      ReportPanel.Chart = ch;
      ch.UpdateLayout();

      Mouse.OverrideCursor = null;
      return true;
    }

    /// <summary>
    /// Static and usable without a report instance. A null reportPanel means only chart data is
    /// built. A new trade client is created on every call. With two periods, the result holds four
    /// points in the order debtor, creditor, debtor, creditor.
    /// </summary>
    public static BindingList<ChartRow> GetChartRows(DateOnly startDate, DateOnly endDate, DatePeriodTypeSE periodType, Core.UI.Report.AsReportViewer reportPanel = null)
    {
      var client = TradeSettings.CreateTradeClient();
      var rem = new DebitorsCreditorsDataProvider(client);
      var param = new DebitorsCreditorsDataProvider.Param
      {
        StartDate = startDate,
        EndDate = endDate,
        PeriodMode = periodType.Value,
      };
      var rows = rem.GetRows(param);
      List<object> vals;

      BindingList<ChartRow> res = new BindingList<ChartRow>();
      // Each provider row yields exactly one table row and two chart points, and both series use
      // the same PeriodCaption as their X label.
      foreach (DebitorsCreditorsDataProvider.DataRow row in rows)
      {
        if (reportPanel != null)
        {
          vals = new List<object>();
          vals.Add(row.PeriodCaption);
          vals.Add(row.DbRem);
          vals.Add(row.CrRem);
          reportPanel.AddTableRow("Table", vals, null);
        }


        // The series name is the same resource string used as the table column caption, so the
        // legend matches the column headers.
        res.Add(new ChartRow()
        {
          Code = Resources.DebitorRems,
          Sum = row.DbRem,
          ChartDate = row.PeriodCaption
        });

        res.Add(new ChartRow()
        {
          Code = Resources.CreditorRems,
          Sum = row.CrRem,
          ChartDate = row.PeriodCaption
        });
      }
      return res;
    }

    /// <summary>
    /// Pairs a period label with debtor and creditor balances, and its captions default to the
    /// matching resource strings.
    /// </summary>
    public class RemByDbCr
    {
      public string Date { get; set; }

      public decimal DbRem { get; set; }
      public string DbCaption { get; set; } = Resources.DebitorRems;
      public string CrCaption { get; set; } = Resources.CreditorRems;
      public decimal CrRem { get; set; }
    }
  }
}
