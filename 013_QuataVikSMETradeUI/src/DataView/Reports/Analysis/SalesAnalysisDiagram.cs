/*
 * A sales analysis report that charts cost, income and profit for each period of a date range. The
 * constructor registers named parameters with their defaults, and the typed properties read and
 * write those entries. ShowDialog builds a DialogWindow from the parameters or the host's default
 * period, checks it with DiagramAnalysisHelper.DialogValidation, and on OK writes the choices
 * back. BeforeShowReport then lays out caption lines and a four-column table on ReportPanel. It
 * also builds an AsChart whose data comes from GetChartRows, which fetches rows from
 * SalesDataProvider and fills both the table and the chart source in one pass.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using DevExpress.Xpf.Core;
using QuataVik.SME.Core.UI.Controls;
using DevExpress.Xpf.LayoutControl;
using System.Windows.Controls;
using QuataVik.SME.Core.UI.Report;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Common.Extensions;
using TradeResources = QuataVik.SME.Trade.Common.Resources;
using CommonResources = QuataVik.SME.Common.Resources;
using QuataVik.SME.Trade.Common;

namespace QuataVik.SME.Trade.UI.DataView.Reports.Analysis
{
    public class SalesAnalysisDiagram : AsReport
    {
        /// <summary>
        /// Each property unboxes its entry in _parameters, so the stored value must have the exact
        /// type cast to. The string setters call Trim, so assigning null throws.
        /// </summary>
        public ChartType ChartKind { get => (ChartType)_parameters["ChartKind"].Value; set => _parameters["ChartKind"].Value = value; }
        public string ItemType { get => (string)_parameters["ItemType"].Value; set => _parameters["ItemType"].Value = value.Trim(); }
        public string Group { get => (string)_parameters["GoodGroup"].Value; set => _parameters["GoodGroup"].Value = value.Trim(); }
        public string Storage { get => (string)_parameters["Storage"].Value; set => _parameters["Storage"].Value = value.Trim(); }
        public CommonConst.SalesSumType SumType { get => (CommonConst.SalesSumType)_parameters["SumType"].Value; set => _parameters["SumType"].Value = value; }

        public DatePeriodTypeSE CalcPeriod
        {
            // The parameter stores the smart enum's raw Value, as registered in the constructor,
            // not the enum object. The getter converts it to short and resolves it with FromValue.
            get => QuataVik.SME.Trade.Common.SmartEnums.DatePeriodTypeSE.FromValue(Convert.ToInt16(_parameters["CalcPeriod"].Value));
            set => _parameters["CalcPeriod"].Value = value.Value;
        }

        /// <summary>
        /// A new chart is created on every BeforeShowReport and handed to ReportPanel.
        /// </summary>
        QuataVik.SME.Core.UI.Controls.AsChart ch;

        /// <summary>
        /// When false, ShowDialog skips the dialog for a new report but still shows it in refresh
        /// mode.
        /// </summary>
        bool _bringDialog;
        /// <summary>
        /// The combo fields hold the dialog's controls from the latest ShowDialog call, and their
        /// selections are read back after the dialog closes.
        /// </summary>
        ComboBoxExt cmb;
        ComboBoxExt cmb2;
        ComboBoxExt cmb3;

        public SalesAnalysisDiagram(bool showDialogOnNew = true)
        {
            DialogSupported = true;
            ReportPanel.IsSpreadSheetMode = false;
            _bringDialog = showDialogOnNew;
            HelpId = "Trade_Reports_Analysis_Sales";

            // These keys are shared by the properties, the dialog control names and the title and
            // validation helpers, so renaming one means changing every use.
            AddParameter("DateBegin", CommonResources.DatePeriodBegin, Settings.HostingEnvironment.DateBegin, "dd/MM/yy");
            AddParameter("DateEnd", CommonResources.DatePeriodEnd, Settings.HostingEnvironment.DateEnd, "dd/MM/yy");
            AddParameter("ItemType", CommonResources.Type, "");
            AddParameter("GoodGroup", CommonResources.Group, "");
            AddParameter("Storage", CommonResources.Storage, "");
            AddParameter("ChartKind", CommonResources.DiagramKind, ChartType.Lines);
            AddParameter("SumType", CommonResources.TypeWord, CommonConst.SalesSumType.NCC);
            AddParameter("CalcPeriod", CommonResources.ChartsBy, DatePeriodTypeSE.Month.Value);
        }

        public override string Name => "SalesCalculationReport";

        public override string Caption()
        {
            return CommonResources.Sales;
        }

        public override string ReportTitle()
        {
            return DiagramAnalysisHelper.GetReportTitle(CaptionToolTip(), _parameters);
        }

        public DateOnly StartDate { get => (DateOnly)_parameters["DateBegin"].Value; set => _parameters["DateBegin"].Value = value; }
        public DateOnly EndDate { get => (DateOnly)_parameters["DateEnd"].Value; set => _parameters["DateEnd"].Value = value; }

        public override bool ShowDialog(bool useParamValues, bool isRefreshMode)
        {
            // Returning true without a dialog lets the report run with the parameter values it
            // already has.
            if (!_bringDialog && !isRefreshMode)
                return true;

            DialogWindow oDialog = new DialogWindow();

            oDialog.Caption = Caption();
            oDialog.Name = Name;
            oDialog.HelpId = HelpId;

            LayoutGroupExt layGroup = oDialog.AddHorizontalLayoutGroup();
            if (!isRefreshMode)
                oDialog.AddStoreValuesButton(layGroup);

            var dateBeg = oDialog.AddDateControl(layGroup, "DateBegin", CommonResources.DatePeriod, false, true, true, CommonResources.DatePeriodBegin, false);
            // useParamValues chooses between the stored parameters and the host environment's
            // default period.
            dateBeg.EditValue = useParamValues ? StartDate : Settings.HostingEnvironment.DateBegin;

            var dateEnd = oDialog.AddDateControl(layGroup, "DateEnd", "", false, true, true, CommonResources.DatePeriodEnd, false);
            dateEnd.EditValue = useParamValues ? EndDate : Settings.HostingEnvironment.DateEnd;

            oDialog.AddSpecialDateButton(layGroup, dateBeg, dateEnd);

            var itemType = oDialog.AddDropDownControl("ItemType", CommonResources.TypeWord, new QuataVik.SME.Core.UI.DropDowns.SmartEnum(typeof(QuataVik.SME.Trade.Common.SmartEnums.GoodsTypesSE)));
            itemType.Code = ItemType;

            var goodGroup = oDialog.AddDropDownControl("GoodGroup", CommonResources.Group, new DropDown.GoodsGroups());
            goodGroup.Code = Group;

            var storage = oDialog.AddDropDownControl("Storage", CommonResources.Storage, new DropDown.Storages(null, true));
            storage.Code = Storage;

            oDialog.AddLine();

            cmb = oDialog.AddDiagramKind(null, "cmbDiagramKind");
            // The index is the numeric ChartType value, so the combo items must follow ChartType's
            // order; on OK it is read back through the "cmbDiagramKind" value.
            cmb.SelectedIndex = (int)ChartKind;

            cmb2 = new ComboBoxExt();
            cmb2.ItemsSource = QuataVik.SME.Trade.UI.Helpers.FiltersHelper.SumTypeList();
            oDialog.AddControl("SumType", TradeResources.SummaType, cmb2);
            cmb2.IsEnabled = true;
            // Index 0 is NCC, 1 is VAT and 2 covers every other sum type. The mapping is mirrored
            // when the dialog closes and must match the order of FiltersHelper.SumTypeList. For
            // example, Currency selects index 2 and reads back as Currency.
            if (SumType == CommonConst.SalesSumType.NCC)
                cmb2.SelectedIndex = 0;
            else
                if (SumType == CommonConst.SalesSumType.VAT)
                cmb2.SelectedIndex = 1;
            else
                cmb2.SelectedIndex = 2;

            cmb3 = new ComboBoxExt();
            cmb3.ItemsSource = QuataVik.SME.Trade.UI.Helpers.FiltersHelper.PeriodList();
            oDialog.AddControl("PeriodType", CommonResources.ChartsBy, cmb3);
            cmb3.IsEnabled = true;
            // The combo index equals DatePeriodTypeSE.Value and is turned back with FromValue on
            // OK, so PeriodList must list periods in the order of their values.
            cmb3.SelectedIndex = CalcPeriod.Value;


            // Attaching the validation handler before showing the dialog stops OK from closing it
            // while the date range is invalid.
            oDialog.WindowValidation += DiagramAnalysisHelper.DialogValidation;

            // ShowDialog returns bool?. Only true writes the choices back. False or null leaves
            // the parameters unchanged and returns false.
            var dialogResult = oDialog.ShowDialog();
            if (dialogResult == true)
            {
                StartDate = (DateOnly)oDialog["DateBegin"];
                EndDate = (DateOnly)oDialog["DateEnd"];
                ChartKind = (ChartType)(int)oDialog["cmbDiagramKind"];
                ItemType = itemType.Code;
                Group = goodGroup.Code;
                Storage = storage.Code;
                if (cmb2.SelectedIndex == 1)
                    SumType = CommonConst.SalesSumType.VAT;
                else
                if (cmb2.SelectedIndex == 2)
                    SumType = CommonConst.SalesSumType.Currency;
                else
                    SumType = CommonConst.SalesSumType.NCC;
                CalcPeriod = DatePeriodTypeSE.FromValue(Convert.ToInt16(cmb3.SelectedIndex));
                return true;
            }

            return false;
        }


        public override bool BeforeShowReport()
        {
            var columns = new List<AsRepColumn>();
            short col1Width = 130;
            short col2Width = 120;
            short col3Width = 120;

            // The first column is captioned with the period type's caption, and its cells get each
            // provider row's PeriodCaption.
            var column1 = new AsRepColumn(CalcPeriod.Caption, col1Width);
            column1.ValuesStyle = AsRepColStyle.TextStyle;
            column1.CaptionAlignment = System.Windows.TextAlignment.Left;

            var column2 = new AsRepColumn(CommonResources.SelfCost, col2Width);
            column2.ValuesStyle = AsRepColStyle.CurrencyStyle;
            column2.CaptionAlignment = System.Windows.TextAlignment.Center;

            var column3 = new AsRepColumn(CommonResources.Income, col3Width);
            column3.ValuesStyle = AsRepColStyle.CurrencyStyle;
            column3.CaptionAlignment = System.Windows.TextAlignment.Center;

            var column4 = new AsRepColumn(CommonResources.ProfitWord, col3Width);
            column4.ValuesStyle = AsRepColStyle.CurrencyStyle;
            column4.CaptionAlignment = System.Windows.TextAlignment.Center;

            columns.Add(column1);
            columns.Add(column2);
            columns.Add(column3);
            columns.Add(column4);

            //Контролы на панели
            ReportPanel.ClearAll();
            ReportPanel.UnmovableHeaderLinesCount = 2;

            ReportPanel.AddString(Caption() + "  " + StartDate.FormatDDMMYY() + " - " + EndDate.FormatDDMMYY(), AsRepRowStyle.CaptionRow);

            // The summary joins an optional item type, the sum-type text (always present), and
            // optional group and storage captions, separated by commas. For example, a Goods item
            // type, NCC and a group give "Product, <NCC text>, <group caption>". Any non-empty
            // item type other than Goods shows Service. The same text becomes the chart's second
            // title line.
            string s_tmp = "";

            if (!string.IsNullOrWhiteSpace(ItemType))
                s_tmp = s_tmp + (ItemType == QuataVik.SME.Trade.Common.SmartEnums.ItemTypesSE.Goods.Value ? CommonResources.Product : CommonResources.Service) + ", ";

            s_tmp += DiagramAnalysisHelper.SumTypeText(SumType);

            if (!string.IsNullOrWhiteSpace(Group))
                s_tmp = s_tmp + ", " + (DiagramAnalysisHelper.GetGroupName(Group));

            if (!string.IsNullOrWhiteSpace(Storage))
                s_tmp = s_tmp + ", " + (DiagramAnalysisHelper.GetStorageName(Storage));

            ReportPanel.AddString(s_tmp, AsRepRowStyle.CaptionRow);

            ReportPanel.AddTableDefinition("Table", columns);
            ReportPanel.AddTableColumnsHeader("Table");

            // The wait cursor covers the data fetch and chart build and is cleared just before
            // returning.
            Mouse.OverrideCursor = Cursors.Wait;
            ch = new AsChart()
            {
                ChartTitle = Caption() + "\r\n" + s_tmp,
                ShowLegend = true,
                Type = ChartKind,
                ShowAxisXLabels = true,
                AxisXTitle = CalcPeriod.Caption,
                AxisYTitle = CommonResources.Summa
            };
            // GetChartRows also appends rows to the "Table" definition on ReportPanel, so the
            // table must be defined before this call.
            ch.DataSource = GetChartRows(StartDate, EndDate, CalcPeriod, ItemType, Group, Storage, SumType, ReportPanel);
            // ChartDate gives the X argument and Sum the value, and Code splits the points into
            // series, one for each of cost, income and profit.
            ch.SetSeriesInfo("ChartDate", "Sum", "Code");
            ch.UpdateLayout();
            ReportPanel.EvenOddStyle = true;
            ReportPanel.Chart = ch;

            Mouse.OverrideCursor = null;
            return true;
        }


        /// <summary>
        /// Static, so it can be called without a report panel. Each provider row adds one table row
        /// when a panel is given, plus three ChartRows sharing its PeriodCaption. For example,
        /// twelve monthly rows give 36 chart points in three series. The period mode is passed as
        /// its raw value and the sum type is cast to short.
        /// </summary>
        public static System.ComponentModel.BindingList<ChartRow> GetChartRows(DateOnly startDate, DateOnly endDate,
            DatePeriodTypeSE periodType, string itemType, string group, string storage, CommonConst.SalesSumType sumType,
            AsReportViewer reportPanel = null)
        {
            // Each call creates its own trade client and data provider.
            var sdp = new QuataVik.SME.Trade.Client.Data.Reports.SalesDataProvider(TradeSettings.CreateTradeClient());
            var reports = sdp.GetRows(new Trade.Client.Data.Reports.SalesDataProvider.Param()
            {
                StartDate = startDate,
                EndDate = endDate,
                PeriodMode = periodType.Value,
                ItemType = itemType,
                ItemGroup = group,
                SalesSumType = (short)sumType,
                Storage = storage
            });
            var chartDataSource = new System.ComponentModel.BindingList<ChartRow>();

            foreach (var row in reports)
            {
                if (reportPanel != null)
                    reportPanel.AddTableRow("Table", new List<object>(4)
                {
                    row.PeriodCaption,
                    row.Cost,
                    row.Income,
                    row.Profit
                });
                chartDataSource.Add(new ChartRow()
                {
                    Code = CommonResources.SelfCost,
                    Sum = row.Cost,
                    ChartDate = row.PeriodCaption
                });
                chartDataSource.Add(new ChartRow()
                {
                    Code = CommonResources.Income,
                    Sum = row.Income,
                    ChartDate = row.PeriodCaption
                });
                chartDataSource.Add(new ChartRow()
                {
                    Code = CommonResources.ProfitWord,
                    Sum = row.Profit,
                    ChartDate = row.PeriodCaption
                });
            }

            return chartDataSource;

        }
    }
}
