/*
 * Builds a bestsellers report: a table of the top items and a chart, for a date range, an optional
 * goods group, a sum type, a compare mode and a top count. Every setting lives in the base class's
 * _parameters collection. The constructor registers these settings, and typed properties read and
 * write them, so the keys in both places must match. ShowDialog copies the parameters into dialog
 * controls and writes them back once the dialog is confirmed. BeforeShowReport then lays out the
 * header and calls GetChartRows, which fetches the rows, writes them into the report panel and
 * returns the chart's data source.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Report;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using Resources = QuataVik.SME.Common.Resources;
using TradeCommon = QuataVik.SME.Trade.Common;

namespace QuataVik.SME.Trade.UI.DataView.Reports.Analysis;

public class BestSellersDiagram : AsReport
{
    /// <summary>
    /// Created anew on every BeforeShowReport call and handed to ReportPanel as its chart.
    /// </summary>
    private AsChart ch;
    /// <summary>
    /// Diagram kind selector, kept as a field so its selection can be read after the dialog closes.
    /// </summary>
    private ComboBoxExt cmb;
    /// <summary>
    /// Sum type selector; its index maps to SalesSumType by hand, not by casting.
    /// </summary>
    private ComboBoxExt cmb2;
    /// <summary>
    /// Compare mode selector; its index is cast straight to and from BestSellersCompareMode.
    /// </summary>
    private ComboBoxExt cmb3;

    public ChartType ChartKind
    {
        get => (ChartType)_parameters["ChartKind"].Value;
        set => _parameters["ChartKind"].Value = value;
    }

    public CommonConst.SalesSumType SumType
    {
        get => (CommonConst.SalesSumType)_parameters["SumType"].Value;
        set => _parameters["SumType"].Value = value;
    }

    public CommonConst.BestSellersCompareMode CompareMode
    {
        get => (CommonConst.BestSellersCompareMode)_parameters["GoodsCompareMode"].Value;
        set => _parameters["GoodsCompareMode"].Value = value;
    }

    public string Group
    {
        get => (string)_parameters["GoodGroup"].Value;
        set => _parameters["GoodGroup"].Value = value;
    }

    public int TopCount
    {
        get => (int)_parameters["TopCount"].Value;
        set => _parameters["TopCount"].Value = value;
    }

    /// <summary>
    /// When false, ShowDialog skips the dialog for a new report but still shows it in refresh mode.
    /// </summary>
    private bool _bringDialog { get; set; }

    /// <summary>
    /// Registers every key the typed properties read, with defaults: host dates, an empty group
    /// (which adds nothing to the subtitle), Bars2d, NCC, Quantity and top 5.
    /// </summary>
    public BestSellersDiagram(bool showDialogOnNew = true)
    {
        DialogSupported = true;

        ReportPanel.IsSpreadSheetMode = false;

        _bringDialog = showDialogOnNew;

        HelpId = "Trade_Reports_Analysis_Bestsellers";

        AddParameter("DateBegin", Resources.DatePeriodBegin, HostingEnvironment.DateBegin, "dd/MM/yy");
        AddParameter("DateEnd", Resources.DatePeriodEnd, HostingEnvironment.DateEnd, "dd/MM/yy");

        AddParameter("GoodGroup", Resources.Group, "");

        AddParameter("ChartKind", Resources.DiagramKind, ChartType.Bars2d);
        AddParameter("SumType", Resources.TypeWord, CommonConst.SalesSumType.NCC);

        AddParameter("GoodsCompareMode", Resources.CompareFeature, CommonConst.BestSellersCompareMode.Quantity);
        AddParameter("TopCount", Resources.Top, 5);
    }

    public override string Caption()
    {
        return Resources.BestSellers;
    }

    public override string Name
    {
        get { return "BestSellersReport"; }
    }

    public override string ReportTitle()
    {
        return DiagramAnalysisHelper.GetReportTitle(CaptionToolTip(), _parameters);
    }

    public DateOnly StartDate
    {
        get => (DateOnly)_parameters["DateBegin"].Value;
        set => _parameters["DateBegin"].Value = value;
    }

    public DateOnly EndDate
    {
        get => (DateOnly)_parameters["DateEnd"].Value;
        set => _parameters["DateEnd"].Value = value;
    }

    /// <summary>
    /// Returns true to go on with the current parameters and false on cancel, in which case no
    /// parameter is changed.
    /// </summary>
    public override bool ShowDialog(bool useParamValues, bool isRefreshMode)
    {
        // Without the dialog, the parameter values are used exactly as they stand.
        if (!_bringDialog && !isRefreshMode)
            return true;

        DialogWindow dlgBestSellers = new DialogWindow(null)
        {
            Caption = Resources.BestSellers,
            Name = Name,
            HelpId = this.HelpId
        };

        var gDates = dlgBestSellers.AddHorizontalLayoutGroup();
        var dtbBegin = dlgBestSellers.AddDateControl
            (gDates, "DateBegin", Resources.DatePeriod, false, true, true, Resources.DatePeriodBegin);
        // Only the dates fall back to host defaults when useParamValues is false; group, chart
        // kind, sum type, compare mode and top count always come from the current parameters.
        dtbBegin.EditValue = useParamValues ? StartDate :
            HostingEnvironment.DateBegin;
        var dtbEnd = dlgBestSellers.AddDateControl(gDates, "DateEnd", "", false, true, true, Resources.DatePeriodEnd);
        dtbEnd.EditValue = useParamValues ? EndDate : HostingEnvironment.DateEnd;


        dlgBestSellers.AddSpecialDateButton(gDates, dtbBegin, dtbEnd);

        if (!isRefreshMode)
        {
            dlgBestSellers.AddStoreValuesButton(gDates);
        }

        var dcmGoodsGroup = dlgBestSellers.AddDropDownControl
            ("GoodGroup",
                TradeCommon.Resources.MTGroup,
                new GoodsGroups(true, false));
        dcmGoodsGroup.Code = Group;

        dlgBestSellers.AddLine();

        cmb = dlgBestSellers.AddDiagramKind(null, "cmbDiagramKind");
        // Index equals the ChartType value, so this relies on AddDiagramKind listing kinds in enum
        // order, as does the read-back cast after the dialog closes.
        cmb.SelectedIndex = (int)ChartKind;

        cmb2 = new ComboBoxExt { ItemsSource = FiltersHelper.SumTypeList() };
        dlgBestSellers.AddControl("SumType", TradeCommon.Resources.SummaType, cmb2, true, "");
        cmb2.IsEnabled = true;

        // Index 0 is NCC and 1 is VAT; any other sum type shows index 2, and on read-back index 2
        // becomes Currency.
        if (SumType == CommonConst.SalesSumType.NCC)
        {
            cmb2.SelectedIndex = 0;
        }
        else if (SumType == CommonConst.SalesSumType.VAT)
        {
            cmb2.SelectedIndex = 1;
        }
        else
        {
            cmb2.SelectedIndex = 2;
        }

        cmb3 = new ComboBoxExt { ItemsSource = FiltersHelper.CompareFeaturesList() };
        dlgBestSellers.AddControl("CompareType", Resources.CompareFeature, cmb3, true, "");
        cmb3.IsEnabled = true;
        // The list from CompareFeaturesList must follow the enum's order, because the index is
        // cast back through byte after the dialog.
        cmb3.SelectedIndex = (int)CompareMode;

        var spTop = dlgBestSellers.AddSpinEdit("TopCount", Resources.Top, 1, 100, 0);

        // A stored value outside the spin range, e.g. 0 or 150, is shown as the default 5.
        if (TopCount >= 1 && TopCount <= 100)
            spTop.EditValue = TopCount;
        else
            spTop.EditValue = 5;

        dlgBestSellers.WindowValidation += DiagramAnalysisHelper.DialogValidation;

        if (dlgBestSellers.ShowDialog() != true)
            return false;

        StartDate = (DateOnly)dlgBestSellers["DateBegin"];
        EndDate = (DateOnly)dlgBestSellers["DateEnd"];
        // The dialog value for the diagram combo is converted through Int16 before the enum cast.
        ChartKind = (ChartType)Convert.ToInt16(dlgBestSellers["cmbDiagramKind"]);
        if (cmb2.SelectedIndex == 1) SumType = CommonConst.SalesSumType.VAT;
        else if (cmb2.SelectedIndex == 2) SumType = CommonConst.SalesSumType.Currency;
        else SumType = CommonConst.SalesSumType.NCC;
        Group = dcmGoodsGroup.Code;
        CompareMode = (CommonConst.BestSellersCompareMode)(byte)cmb3.SelectedIndex;
        TopCount = Convert.ToInt32(dlgBestSellers["TopCount"]);

        return true;
    }

    /// <summary>
    /// Rebuilds the panel from scratch in a fixed order: clear, caption lines, table definition and
    /// column header, then data rows and chart through GetChartRows. The wait cursor covers the
    /// data fetch.
    /// </summary>
    public override bool BeforeShowReport()
    {
        Mouse.OverrideCursor = Cursors.Wait;

        //1. поля таблицы на экране
        List<AsRepColumn> cols = new List<AsRepColumn>();
        short widCode = 80;
        short widCaption = 240;
        short widSum = 100;
        var colCode = new AsRepColumn(Resources.Code, widCode) { ValuesStyle = AsRepColStyle.TextStyle, CaptionAlignment = TextAlignment.Left };
        var colCaption = new AsRepColumn(Resources.Name, widCaption) { ValuesStyle = AsRepColStyle.TextStyle, CaptionAlignment = TextAlignment.Left };
        var colSum = new AsRepColumn(DiagramAnalysisHelper.GetRepColName(CompareMode), widSum)
        {
            ValuesStyle = AsRepColStyle.CurrencyStyle,
            CaptionAlignment = TextAlignment.Right
        };
        // Weight and quantity get 3 decimals and money sums get 2; GetChartRows splits chart
        // values by the same modes.
        if (CompareMode == CommonConst.BestSellersCompareMode.Weight || CompareMode == CommonConst.BestSellersCompareMode.Quantity)
            colSum.CurrencyPrecision = 3;
        else
            colSum.CurrencyPrecision = 2;

        cols.Add(colCode);
        cols.Add(colCaption);
        cols.Add(colSum);

        // очищаем историю отбора
        ReportPanel.ClearAll();
        ReportPanel.UnmovableHeaderLinesCount = 3;
        ReportPanel.AddString(Caption() + "  " + StartDate.FormatDDMMYY() + " - " + EndDate.FormatDDMMYY(), AsRepRowStyle.CaptionRow);
        var str = DiagramAnalysisHelper.SumTypeText(SumType);
        if (!string.IsNullOrEmpty(Group))
            str = str + ", " + TradeSettings.TradeCacheService.MTGroup.GetItem(Group, false)?.Caption;
        // In Quantity mode, the sum type and group line is left out here and also from the chart
        // title.
        if (CompareMode != CommonConst.BestSellersCompareMode.Quantity)
            ReportPanel.AddString(str, AsRepRowStyle.CaptionRow);
        ReportPanel.AddString(
            string.Format(Resources.BestSellersTopCount, TopCount), AsRepRowStyle.CaptionRow);
        // Создаем табличную часть в Repоrt-панели
        ReportPanel.AddTableDefinition("Table", cols);
        // Пишем шапку таблицы
        ReportPanel.AddTableColumnsHeader("Table");

        ch = new AsChart
        {
            ChartTitle = Caption() + (CompareMode == CommonConst.BestSellersCompareMode.Quantity ? "" : "\r\n" + str),
            ShowLegend = true,
            Type = ChartKind,
            ShowAxisXLabels = true,
            AxisXTitle = TradeCommon.Resources.Goods,
            AxisYTitle = DiagramAnalysisHelper.GetRepColName(CompareMode)
        };
        // Passing ReportPanel makes GetChartRows write the table rows itself; the out list is null
        // in that mode and is discarded.
        ch.DataSource = GetChartRows(StartDate, EndDate, CompareMode, TopCount, Group, SumType, out _, ReportPanel);
        // Pie charts take Caption, Sum and the constant ForPie field. Other kinds take Code, Sum
        // and Caption.
        if (ChartKind == ChartType.Pie2D || ChartKind == ChartType.Pie3D)
            ch.SetSeriesInfo("Caption", "Sum", "ForPie");
        else
            ch.SetSeriesInfo("Code", "Sum", "Caption");

        ReportPanel.EvenOddStyle = true;
        ReportPanel.Chart = ch;
        ch.UpdateLayout();

        Mouse.OverrideCursor = null;
        return true;
    }

    /// <summary>
    /// Queries BestSellersDataProvider once and builds one chart row per returned row. With a
    /// panel, each row also becomes a table row, e.g. 3 rows give 3 table rows and 3 chart rows.
    /// Without a panel, each row instead goes into bestSellerRows with its raw sum text. An empty
    /// result gives empty lists and no table rows.
    /// </summary>
    public static BindingList<BestSellersChartRow> GetChartRows(
        DateOnly startDate, 
        DateOnly endDate, 
        CommonConst.BestSellersCompareMode compareMode, 
        int topCount, 
        string group, 
        CommonConst.SalesSumType sumType, 
        out BindingList<BestSellersChartRow> bestSellerRows,
        AsReportViewer? reportPanel = null)
    {
        var dProvider = new BestSellersDataProvider(TradeSettings.CreateTradeClient());
        var rows = dProvider.GetRows(new BestSellersDataProvider.Param()
        {
            StartDate = startDate,
            EndDate = endDate,
            CompareMode = (byte)compareMode,
            TopsCount = topCount,
            SalesSumType = (byte)sumType,
            ItemGroup = group
        });

        // Null when a panel is given, so callers can only use the out list in panel-less mode.
        bestSellerRows = reportPanel is null ? new BindingList<BestSellersChartRow>() : null;
        var chartRows = new BindingList<BestSellersChartRow>();
        foreach (var row in rows)
        {
            if (reportPanel is not null)
            {
                var rw = new List<object>
                {
                    row.ItemCode,
                    row.Caption,
                    row.Summ
                };
                reportPanel.AddTableRow("Table", rw);
            }
            else
            {
                var cRow = new BestSellersChartRow
                {
                    Code = row.ItemCode,
                    Caption = row.Caption,
                    Sum = row.Summ.ToString()
                };
                bestSellerRows.Add(cRow);
            }

            // Fields are rearranged for the chart: code A1 with caption Tea gives Code "Tea" and
            // Caption "A1 Tea". ForPie is always "1".
            var chRow = new BestSellersChartRow
            {
                Code = row.Caption,
                Caption = row.ItemCode + " " + row.Caption,
                ForPie = "1"
            };
            // Sum is stored as text, so the chart receives values already formatted for the
            // compare mode.
            if (compareMode == CommonConst.BestSellersCompareMode.Weight)
                chRow.Sum = row.Summ.CurrencyFormat(6, 3);
            else if (compareMode == CommonConst.BestSellersCompareMode.Quantity)
                chRow.Sum = row.Summ.CurrencyFormat(20, 3);
            else
                chRow.Sum = row.Summ.CurrencyFormat(20, 2);
            chartRows.Add(chRow);
        }
        return chartRows;
    }

    /// <summary>
    /// All string-typed; used both for chart rows and for the plain rows returned through the out
    /// parameter.
    /// </summary>
    public class BestSellersChartRow
    {
        public string Code { get; set; }
        public string Caption { get; set; }
        public string Sum { get; set; }
        public string ForPie { get; set; }
    }
}
