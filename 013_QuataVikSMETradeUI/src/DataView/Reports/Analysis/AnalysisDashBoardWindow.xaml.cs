/*
 * Hosts a dashboard document panel with four chart panels (best sellers, sales, cash and bank,
 * debtors and creditors), each drawn by its own Load method from a small settings object kept in a
 * field. A Load call with no argument builds the settings once, either from values the dialog
 * service stored under a report key or from defaults, and reuses them on later refreshes. A call
 * with a report object replaces the settings with what that object holds. The Init*Report methods
 * turn the current settings back into report objects for the settings dialog, the details view and
 * the help lookup, so the matching Load must have run first. Ribbon and context-menu commands act
 * on whichever panel is active, and the maximize, hide and restore handlers re-dock panels to home
 * slots recorded in a dictionary.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Dialog;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.Report;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.SmartEnums;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Charts;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Ribbon;
using DevExpress.Xpf.Layout.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Linq;
using CommonResources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.DataView.Reports.Analysis
{
    public partial class AnalysisDashBoardWindow : DocumentPanel
    {
        /// <summary>
        /// Settings last applied to the best-sellers panel. They are copied in from stored dialog
        /// values, from defaults or from a BestSellersDiagram, and copied back out by
        /// InitBestSellersReport.
        /// </summary>
        private class BestSellersParams
        {
            public DateOnly StartDate { get; set; }
            public DateOnly EndDate { get; set; }
            public CommonConst.SalesSumType ChartSumType { get; set; }
            public CommonConst.BestSellersCompareMode ChartCompareMode { get; set; }
            /// <summary>
            /// Number of top items requested from BestSellersDiagram.GetChartRows; the default set
            /// by LoadBestSellers is 5.
            /// </summary>
            public int TopCount { get; set; }
            /// <summary>
            /// Chosen chart kind. Pie2D and Pie3D make LoadBestSellers pass a different member
            /// triple to SetSeriesInfo than every other kind.
            /// </summary>
            public ChartType ChartKind { get; set; }
            /// <summary>
            /// The empty string means no group filter; LoadBestSellers then leaves the group name
            /// out of the caption.
            /// </summary>
            public string GoodGroup { get; set; }
            public BestSellersParams()
            {
            }
        }

        /// <summary>
        /// Settings last applied to the sales panel. PeriodType sets both the grouping passed to
        /// SalesAnalysisDiagram.GetChartRows and the X axis title.
        /// </summary>
        private class SalesParams
        {
            public DateOnly StartDate { get; set; }
            public DateOnly EndDate { get; set; }
            public CommonConst.SalesSumType SumType { get; set; }
            public DatePeriodTypeSE PeriodType { get; set; }
            public ChartType DiagramKind { get; set; }
            public string GoodGroup { get; set; }
            public SalesParams()
            {
            }
        }

        /// <summary>
        /// Settings for the cash and bank panel; unlike the sales and best-sellers settings, they
        /// have no sum type or group filter.
        /// </summary>
        private class CashBankParams
        {
            public DateOnly StartDate { get; set; }
            public DateOnly EndDate { get; set; }
            public DatePeriodTypeSE PeriodType { get; set; }
            public ChartType DiagramKind { get; set; }
            public CashBankParams()
            {
            }
        }

        /// <summary>
        /// Settings for the debtors and creditors panel. They have the same shape as CashBankParams
        /// but are kept separately, so each panel holds its own dates, period and chart kind.
        /// </summary>
        private class DebtorsParams
        {
            public DateOnly StartDate { get; set; }
            public DateOnly EndDate { get; set; }
            public DatePeriodTypeSE PeriodType { get; set; }
            public ChartType DiagramKind { get; set; }
            public DebtorsParams()
            {
            }
        }

        /// <summary>
        /// Each settings field stays null until its Load method first succeeds. While a field is
        /// null its Load method rebuilds it; once it is set, plain refreshes reuse it unchanged.
        /// </summary>
        private BestSellersParams BSParams = null;
        private CashBankParams CBParams = null;
        private DebtorsParams DBParams = null;
        private SalesParams SParams = null;
        /// <summary>
        /// Popup used as the dock manager's context menu; InitMenu fills it with links to the four
        /// ribbon commands.
        /// </summary>
        PopupMenu ReportContextMenu = new PopupMenu();

        /// <summary>
        /// Home slot of a panel: the layout group it belongs to and the side it docks to inside
        /// that group.
        /// </summary>
        private class DockPosition
        {
            public LayoutGroup Group { get; set; }
            public DevExpress.Xpf.Layout.Core.DockType DockType { get; set; }
            public DockPosition()
            {
            }
        }

        /// <summary>
        /// Maps each of the four chart panels to its home slot. It is filled once by InitPanelsDct
        /// and read by the maximize, hide and restore handlers to put panels back where they
        /// started.
        /// </summary>
        private Dictionary<LayoutPanel, DockPosition> dctPanels = new Dictionary<LayoutPanel, DockPosition>();

        public AnalysisDashBoardWindow()
        {
            // Must run first, because InitMenu, the caption assignments below and InitPanelsDct
            // all use controls created from the XAML.
            InitializeComponent();
            InitMenu();

            //initing localization text
            RibbonPageHome.Caption = CommonResources.Home;
            RibbonPageGroupDataView.Caption = CommonResources.DataView;
            BarButtonHelp.Content = CommonResources.Help;
            RibbonPageHelp.Caption = CommonResources.Help;
            RibbonPageGroupHelp.Caption = CommonResources.Help;
            bRefreshDataView.Content = CommonResources.Refresh;
            bShowDataViewDialog.Content = CommonResources.ShowDialog;
            bRefreshAll.Content = CommonResources.RefreshAll;
            bDetails.Content = CommonResources.ViewDetails;
            // Registers the four panels' home slots before any panel handler can run.
            InitPanelsDct();
            this.ContextMenuOpening += DashBoardWindow_ContextMenuOpening;
            BarButtonHelp.ItemClick += BarButtonHelp_ItemClick;
           
            ASFontHelper.SetFontSettings(this);
        }

        /// <summary>
        /// Builds the shared context menu from links to the existing bar buttons, so choosing an
        /// entry acts on the same item as the matching ribbon button. The menu is then attached to
        /// the dock manager.
        /// </summary>
        public void InitMenu()
        {
            BarButtonItemLink link = new BarButtonItemLink();
            link = (BarButtonItemLink)bRefreshDataView.CreateLink();
            link.IsEnabled = true;
            ReportContextMenu.ItemLinks.Add(link);

            link = new BarButtonItemLink();
            link = (BarButtonItemLink)bShowDataViewDialog.CreateLink();
            link.IsEnabled = true;
            ReportContextMenu.ItemLinks.Add(link);

            link = new BarButtonItemLink();
            link = (BarButtonItemLink)bRefreshAll.CreateLink();
            link.IsEnabled = true;
            ReportContextMenu.ItemLinks.Add(link);

            link = new BarButtonItemLink();
            link = (BarButtonItemLink)bDetails.CreateLink();
            link.IsEnabled = true;
            ReportContextMenu.ItemLinks.Add(link);

            BarManager.SetDXContextMenu(dockManager, ReportContextMenu);
        }

        /// <summary>
        /// Redraws all four panels in a fixed order, each reusing its current settings or building
        /// them on first use. An error in one panel is caught inside its own Load method and does
        /// not stop the others.
        /// </summary>
        public void InitRefresh()
        {
            LoadBestSellers();
            LoadCashBank();
            LoadSales();
            LoadDebtorsCreditors();
        }

        /// <summary>
        /// Draws the sales panel. With rep null, settings are built only while SParams is still
        /// null: first from values stored under the SalesCalculationReport key, otherwise from
        /// defaults (host period, 2D bars, month grouping, NCC sum type, no group). With rep given,
        /// its values replace SParams; this is how the settings dialog applies its result.
        /// </summary>
        public void LoadSales(SalesAnalysisDiagram rep = null)
        {
            try
            {
                // code and posG stay empty here and are passed through unchanged to GetChartRows.
                string code = "";
                string posG = "";
                CommonConst.SalesSumType sumType = CommonConst.SalesSumType.NCC;
                if (rep == null)
                {
                    if (SParams == null)
                    {
                        var values = DialogService.GetValues("SalesCalculationReport");
                        // Stored values are used only when storing is switched on and at least one
                        // value exists; otherwise the defaults apply.
                        if (values.StoreValues && values.Values != null && values.Values.Count > 0)
                        {
                            // A missing key, or a value Convert cannot parse, throws before
                            // SParams is assigned. The field then stays null, the catch reports
                            // the error, and the next call tries again.
                            SParams = new SalesParams
                            {
                                StartDate = values.Values["DATEBEGIN"].YYYYMMDDToDateOnly(),
                                EndDate = values.Values["DATEEND"].YYYYMMDDToDateOnly(),
                                DiagramKind = (ChartType)Convert.ToInt16(values.Values["CMBDIAGRAMKIND"]),
                                SumType = (CommonConst.SalesSumType)Convert.ToInt16(values.Values["SUMTYPE"]),
                                PeriodType = (DatePeriodTypeSE)Convert.ToInt16(values.Values["PERIODTYPE"])
                            };
                            // GOODGROUP is optional; without it the filter is the empty string,
                            // meaning no group.
                            if (values.Values.TryGetValue("GOODGROUP", out string groop))
                            {
                                SParams.GoodGroup = groop;
                            }
                            else
                            {
                                SParams.GoodGroup = "";
                            }
                        }
                        else
                        {
                            SParams = new SalesParams
                            {
                                StartDate = HostingEnvironment.DateBegin,
                                EndDate = HostingEnvironment.DateEnd,
                                DiagramKind = ChartType.Bars2d,
                                SumType = CommonConst.SalesSumType.NCC,
                                PeriodType = DatePeriodTypeSE.Month,
                                GoodGroup = ""
                            };

                        }
                    }
                }
                else
                {
                    SParams = new SalesParams
                    {
                        StartDate = rep.StartDate,
                        EndDate = rep.EndDate,
                        DiagramKind = rep.ChartKind,
                        SumType = rep.SumType,
                        PeriodType = rep.CalcPeriod,
                        GoodGroup = rep.Group
                    };
                }
                // The panel caption carries the settings' date range, so it names the period
                // actually drawn.
                SalesPanel.Caption = CommonResources.Sales + " " + SParams.StartDate.FormatDDMMYY() + " - " + SParams.EndDate.FormatDDMMYY();
                // Subtitle built from the sum type text, followed by a comma and the group name
                // only when a group is set.
                txtSalesCaption.Text = DiagramAnalysisHelper.SumTypeText(SParams.SumType) + (!string.IsNullOrEmpty(SParams.GoodGroup) ? ", " + DiagramAnalysisHelper.GetGroupName(SParams.GoodGroup) : "");
                AsChart chart = chtSales;
                chart.ShowLegend = true;
                chart.Legend.HorizontalPosition = DevExpress.Xpf.Charts.HorizontalPosition.Left;
                chart.Legend.VerticalPosition = DevExpress.Xpf.Charts.VerticalPosition.BottomOutside;
                chart.Type = SParams.DiagramKind;
                chart.ShowAxisXLabels = true;
                chart.AxisXTitle = DiagramAnalysisHelper.GetPeriodName(SParams.PeriodType);            
                chart.AxisYTitle = CommonResources.Summa;
                chart.DataSource = SalesAnalysisDiagram.GetChartRows(SParams.StartDate, SParams.EndDate, SParams.PeriodType, code, SParams.GoodGroup, posG, sumType);
                // Binds rows by the member names ChartDate, Sum and Code, the same triple the cash
                // and bank and the debtors panels use.
                chart.SetSeriesInfo("ChartDate", "Sum", "Code");
                chart.VerticalAlignment = VerticalAlignment.Stretch;
            }
            catch (Exception E)
            {
                // Any failure while reading settings or loading rows ends up here, and the steps
                // after the failing one are skipped.
                ErrorHandler(E);
            }
        }

        /// <summary>
        /// Draws the best-sellers panel and fills the list beside the chart. Settings follow the
        /// same rules as LoadSales, with stored values read from the BestSellersReport key. The
        /// defaults are the host period, NCC sum type, top 5, 2D bars, compare by sales and no
        /// group.
        /// </summary>
        public void LoadBestSellers(BestSellersDiagram rep = null)
        {
            try
            {
                // The list's column headers are reset on every call.
                txtCode.Text = CommonResources.Code;
                txtCaption.Text = CommonResources.Name;
                if (rep == null)
                {
                    if (BSParams == null)
                    {
                        var values = DialogService.GetValues("BestSellersReport");
                        if (values.StoreValues && values.Values != null && values.Values.Count > 0)
                        {
                            // COMPARETYPE is read as a byte and TOPCOUNT as an int. A bad or
                            // missing value throws before BSParams is set, leaving it null so the
                            // next call retries.
                            BSParams = new BestSellersParams
                            {
                                StartDate = values.Values["DATEBEGIN"].YYYYMMDDToDateOnly(),
                                EndDate = values.Values["DATEEND"].YYYYMMDDToDateOnly(),
                                ChartKind = (ChartType)Convert.ToInt16(values.Values["CMBDIAGRAMKIND"]),
                                ChartSumType = (CommonConst.SalesSumType)Convert.ToInt16(values.Values["SUMTYPE"]),
                                TopCount = Convert.ToInt32(values.Values["TOPCOUNT"]),
                                ChartCompareMode = (CommonConst.BestSellersCompareMode)Convert.ToByte(values.Values["COMPARETYPE"])
                            };
                            if (values.Values.TryGetValue("GOODGROUP", out string groop))
                            {
                                BSParams.GoodGroup = groop;
                            }
                            else
                            {
                                BSParams.GoodGroup = "";
                            }
                        }
                        else
                        {
                            BSParams = new BestSellersParams
                            {
                                StartDate = HostingEnvironment.DateBegin,
                                EndDate = HostingEnvironment.DateEnd,
                                ChartSumType = CommonConst.SalesSumType.NCC,
                                TopCount = 5,
                                ChartKind = ChartType.Bars2d,
                                ChartCompareMode = CommonConst.BestSellersCompareMode.Sales,
                                GoodGroup = ""
                            };
                        }
                    }
                }
                else
                {
                    BSParams = new BestSellersParams
                    {
                        StartDate = rep.StartDate,
                        EndDate = rep.EndDate,
                        ChartKind = rep.ChartKind,
                        ChartSumType = rep.SumType,
                        TopCount = rep.TopCount,
                        ChartCompareMode = rep.CompareMode,
                        GoodGroup = rep.Group
                    };
                }
                // The value column header names what is being compared, taken from the compare
                // mode.
                txtSumm.Text = DiagramAnalysisHelper.GetRepColName(BSParams.ChartCompareMode);
                // In Sales compare mode the subtitle starts empty; every other mode starts with
                // the sum type text.
                txtBestSellersCaption.Text = (BSParams.ChartCompareMode == CommonConst.BestSellersCompareMode.Sales) ? "" : DiagramAnalysisHelper.SumTypeText(BSParams.ChartSumType);
                // The group name is appended after a comma, or stands alone when the subtitle is
                // still blank. For example, Sales mode with a group gives just the group name,
                // while any other mode gives the sum type text, a comma and the group name.
                if (!string.IsNullOrEmpty(BSParams.GoodGroup))
                {
                    if (txtBestSellersCaption.Text.Trim() == "")
                    {
                        txtBestSellersCaption.Text = DiagramAnalysisHelper.GetGroupName(BSParams.GoodGroup);
                    }
                    else
                    {
                        txtBestSellersCaption.Text = txtBestSellersCaption.Text + ", " + DiagramAnalysisHelper.GetGroupName(BSParams.GoodGroup);
                    }
                }
                BestSellersPanel.Caption = CommonResources.BestSellers + " " + BSParams.StartDate.FormatDDMMYY() + " - " + BSParams.EndDate.FormatDDMMYY();
                BindingList<BestSellersDiagram.BestSellersChartRow> tbl = new BindingList<BestSellersDiagram.BestSellersChartRow>();
                // One call returns the chart rows and, through the out parameter, the rows bound
                // to BestSellersList, so the list and the chart come from the same query.
                var chartRows = BestSellersDiagram.GetChartRows(BSParams.StartDate, BSParams.EndDate, BSParams.ChartCompareMode, BSParams.TopCount, BSParams.GoodGroup, BSParams.ChartSumType, out tbl);
                BestSellersList.ItemsSource = tbl;
                AsChart chart = chtBestsellers;
                chart.Type = BSParams.ChartKind;
                chart.ShowLegend = true;
                // The legend template is looked up in the application resources by the
                // ChartLegendWrap key.
                chart.Legend.Template = (System.Windows.Controls.ControlTemplate)Application.Current.Resources["ChartLegendWrap"];
                chart.Legend.HorizontalPosition = DevExpress.Xpf.Charts.HorizontalPosition.Left;
                chart.Legend.VerticalPosition = DevExpress.Xpf.Charts.VerticalPosition.BottomOutside;
                chart.ShowAxisXLabels = true;
                chart.AxisXTitle = TradeResources.Goods;
                chart.AxisYTitle = DiagramAnalysisHelper.GetRepColName(BSParams.ChartCompareMode);
                chart.DataSource = chartRows;
                // Pie kinds pass Code, Sum and ForPie to SetSeriesInfo, while every other kind
                // passes Caption, Sum and Code.
                if ((BSParams.ChartKind == ChartType.Pie2D) || (BSParams.ChartKind == ChartType.Pie3D))
                {
                    chart.SetSeriesInfo("Code", "Sum", "ForPie");
                }
                else
                {
                    chart.SetSeriesInfo("Caption", "Sum", "Code");
                }
            }
            catch (Exception E)
            {
                ErrorHandler(E);
            }
        }

        /// <summary>
        /// Draws the cash and bank panel under the same settings rules, reading stored values from
        /// the AnalysisCashBank key. The defaults are the host period, month grouping and 2D bars.
        /// </summary>
        public void LoadCashBank(CashBankDiagram rep = null)
        {
            try
            {
                // The subtitle text is fixed and does not depend on the settings.
                txtCashBankCaption.Text = TradeResources.NCCName;
                if (rep == null)
                {
                    if (CBParams == null)
                    {
                        var values = DialogService.GetValues("AnalysisCashBank");
                        if (values.StoreValues && values.Values != null && values.Values.Count > 0)
                        {
                            CBParams = new CashBankParams
                            {
                                StartDate = values.Values["DATEBEGIN"].YYYYMMDDToDateOnly(),
                                EndDate = values.Values["DATEEND"].YYYYMMDDToDateOnly(),
                                PeriodType = (DatePeriodTypeSE)Convert.ToInt16(values.Values["PERIODTYPE"]),
                                DiagramKind = (ChartType)Convert.ToInt16(values.Values["CMBDIAGRAMKIND"])
                            };
                        }
                        else
                        {
                            CBParams = new CashBankParams
                            {
                                StartDate = HostingEnvironment.DateBegin,
                                EndDate = HostingEnvironment.DateEnd,
                                PeriodType = DatePeriodTypeSE.Month,
                                DiagramKind = ChartType.Bars2d
                            };
                        }
                    }
                    rep = new CashBankDiagram(true);
                }
                else
                {
                    CBParams = new CashBankParams
                    {
                        StartDate = rep.StartDate,
                        EndDate = rep.EndDate,
                        PeriodType = rep.CalcPeriod,
                        DiagramKind = rep.ChartKind
                    };
                }
                CashBankPanel.Caption = CommonResources.CashBankReport + " " + CBParams.StartDate.FormatDDMMYY() + " - " + CBParams.EndDate.FormatDDMMYY();
                AsChart chart = chtCashBank;
                chart.ShowLegend = true;
                chart.Type = CBParams.DiagramKind;
                chart.ShowAxisXLabels = true;
                chart.AxisXTitle = DiagramAnalysisHelper.GetPeriodName(CBParams.PeriodType);
                chart.AxisYTitle = CommonResources.Summa;
                // Rows depend only on the date range and period type; the chart kind affects only
                // how they are drawn.
                chart.DataSource = CashBankDiagram.GetChartRows(CBParams.StartDate, CBParams.EndDate, CBParams.PeriodType);
                chart.SetSeriesInfo("ChartDate", "Sum", "Code");
                chart.Legend.HorizontalPosition = DevExpress.Xpf.Charts.HorizontalPosition.Left;
                chart.Legend.VerticalPosition = DevExpress.Xpf.Charts.VerticalPosition.BottomOutside;
                
            }
            catch (Exception E)
            {
                ErrorHandler(E);
            }
        }

        /// <summary>
        /// Draws the debtors and creditors panel the same way as LoadCashBank, with stored values
        /// read from the AnalysisDebitorsCreditors key and the same defaults.
        /// </summary>
        public void LoadDebtorsCreditors(DebitorsCreditorsDiagram rep = null)
        {
            try
            {

                if (rep == null)
                {
                    if (DBParams == null)
                    {
                        var values = DialogService.GetValues("AnalysisDebitorsCreditors");
                        if (values.StoreValues && values.Values != null && values.Values.Count > 0)
                        {
                            DBParams = new DebtorsParams
                            {
                                StartDate = values.Values["DATEBEGIN"].YYYYMMDDToDateOnly(),
                                EndDate = values.Values["DATEEND"].YYYYMMDDToDateOnly(),
                                PeriodType = (DatePeriodTypeSE)Convert.ToInt16(values.Values["PERIODTYPE"]),
                                DiagramKind = (ChartType)Convert.ToInt16(values.Values["CMBDIAGRAMKIND"])
                            };
                        }
                        else
                        {
                            DBParams = new DebtorsParams
                            {
                                StartDate = HostingEnvironment.DateBegin,
                                EndDate = HostingEnvironment.DateEnd,
                                PeriodType = DatePeriodTypeSE.Month,
                                DiagramKind = ChartType.Bars2d
                            };
                        }
                    }
                    rep = new DebitorsCreditorsDiagram(true);
                }
                else
                {
                    DBParams = new DebtorsParams
                    {
                        StartDate = rep.StartDate,
                        EndDate = rep.EndDate,
                        PeriodType = rep.CalcPeriod,
                        DiagramKind = rep.ChartKind
                    };
                }
                DebtorsPanel.Caption = CommonResources.DbCrRems + " " + DBParams.StartDate.FormatDDMMYY() + " - " + DBParams.EndDate.FormatDDMMYY();
                txtDbCrCaption.Text = TradeResources.NCCName;
                // Clears any application-wide cursor override that may be in place.
                Mouse.OverrideCursor = null;             
                AsChart chart = chtDebtors;
                chart.ShowLegend = true;
                chart.Type = DBParams.DiagramKind;
                chart.ShowAxisXLabels = true;
                chart.AxisXTitle = DiagramAnalysisHelper.GetPeriodName(DBParams.PeriodType);
                chart.AxisYTitle = CommonResources.Summa;
                chart.DataSource = DebitorsCreditorsDiagram.GetChartRows(DBParams.StartDate, DBParams.EndDate, DBParams.PeriodType);
                chart.SetSeriesInfo("ChartDate", "Sum", "Code");
                chart.Legend.HorizontalPosition = DevExpress.Xpf.Charts.HorizontalPosition.Left;
                chart.Legend.VerticalPosition = DevExpress.Xpf.Charts.VerticalPosition.BottomOutside;
            }
            catch (Exception E)
            {
                ErrorHandler(E);
            }
        }

        /// <summary>
        /// Rebuilds a best-sellers report object from BSParams for the settings dialog, the details
        /// view and the help lookup. BSParams must already be set by LoadBestSellers, because a
        /// null field throws NullReferenceException here.
        /// </summary>
        private BestSellersDiagram InitBestSellersReport()
        {

            return new BestSellersDiagram(false)
            {
                StartDate = BSParams.StartDate,
                EndDate = BSParams.EndDate,
                ChartKind = BSParams.ChartKind,
                CompareMode = BSParams.ChartCompareMode,
                TopCount = BSParams.TopCount,
                SumType = BSParams.ChartSumType,
                Group = BSParams.GoodGroup
            };
        }

        /// <summary>
        /// Same conversion for the cash and bank settings; CBParams must be non-null.
        /// </summary>
        private CashBankDiagram InitCashBankReport()
        {
            return new CashBankDiagram(false)
            {
                StartDate = CBParams.StartDate,
                EndDate = CBParams.EndDate,
                ChartKind = CBParams.DiagramKind,
                CalcPeriod = CBParams.PeriodType
            };
        }

        /// <summary>
        /// Same conversion for the debtors and creditors settings; DBParams must be non-null.
        /// </summary>
        private DebitorsCreditorsDiagram InitDbCrReport()
        {
            return new DebitorsCreditorsDiagram(false)
            {
                StartDate = DBParams.StartDate,
                EndDate = DBParams.EndDate,
                ChartKind = DBParams.DiagramKind,
                CalcPeriod = DBParams.PeriodType
            };
        }

        /// <summary>
        /// Same conversion for the sales settings, which also carries the sum type and group;
        /// SParams must be non-null.
        /// </summary>
        private SalesAnalysisDiagram InitsalesReport()
        {
            return new SalesAnalysisDiagram(false)
            {
                StartDate = SParams.StartDate,
                EndDate = SParams.EndDate,
                SumType = SParams.SumType,
                ChartKind = SParams.DiagramKind,
                CalcPeriod = SParams.PeriodType,
                Group = SParams.GoodGroup
            };
        }

        /// <summary>
        /// Opens the best-sellers settings dialog prefilled from the current settings. Only a true
        /// result from ShowDialog redraws the panel, through LoadBestSellers(rep), which overwrites
        /// BSParams with the edited values.
        /// </summary>
        private void ShowBSReportDialog(object sender, RoutedEventArgs e)
        {
            BestSellersDiagram params_ = InitBestSellersReport();
            if (params_.ShowDialog(true, true))
            {
                LoadBestSellers(params_);
            }
        }

        /// <summary>
        /// Same flow for cash and bank; cancelling leaves CBParams and the chart as they were.
        /// </summary>
        private void ShowCBReportDialog(object sender, RoutedEventArgs e)
        {
            CashBankDiagram params_ = InitCashBankReport();
            if (params_.ShowDialog(true, true))
            {
                LoadCashBank(params_);
            }
        }

        /// <summary>
        /// Same flow for debtors and creditors; cancelling leaves DBParams and the chart as they
        /// were.
        /// </summary>
        private void ShowDbReportDialog(object sender, RoutedEventArgs e)
        {
            DebitorsCreditorsDiagram params_ = InitDbCrReport();
            if (params_.ShowDialog(true, true))
            {
                LoadDebtorsCreditors(params_);
            }
        }

        /// <summary>
        /// Same flow for sales; cancelling leaves SParams and the chart as they were.
        /// </summary>
        private void ShowSalesReportDialog(object sender, RoutedEventArgs e)
        {
            SalesAnalysisDiagram params_ = InitsalesReport();
            if (params_.ShowDialog(true, true))
            {
                LoadSales(params_);
            }
        }

        /// <summary>
        /// Hands the window to ContextMenuManager when a context menu is about to open.
        /// </summary>
        private void DashBoardWindow_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            ContextMenuManager.ShowElementContextMenu(this);
        }

        /// <summary>
        /// Dispatches the four commands by comparing the sender with each button. Panels are
        /// checked in a fixed order (best sellers, sales, cash and bank, debtors), and the first
        /// active one is the target. When no panel is active, the command does nothing.
        /// </summary>
        private void HandleButtonClick(object sender, ItemClickEventArgs e)
        {
            // Refresh redraws the active panel with its current settings; once those settings
            // exist, it neither reopens the dialog nor rereads stored values.
            if (sender == bRefreshDataView)
            {
                if (BestSellersPanel.IsActive)
                {
                    LoadBestSellers();
                }
                else if (SalesPanel.IsActive)
                {
                    LoadSales();
                }
                else if (CashBankPanel.IsActive)
                {
                    LoadCashBank();
                }
                else if (DebtorsPanel.IsActive)
                {
                    LoadDebtorsCreditors();
                }
            }
            else if (sender == bRefreshAll)
            {
                // Refresh all redraws every panel, whichever one is active.
                InitRefresh();
            }
            else if (sender == bShowDataViewDialog)
            {
                if (BestSellersPanel.IsActive)
                {
                    // The dialog handlers ignore their sender and event arguments, so null is
                    // passed when they are called directly.
                    ShowBSReportDialog(null, null);
                }
                else if (SalesPanel.IsActive)
                {
                    ShowSalesReportDialog(null, null);
                }
                else if (CashBankPanel.IsActive)
                {
                    ShowCBReportDialog(null, null);
                }
                else if (DebtorsPanel.IsActive)
                {
                    ShowDbReportDialog(null, null);
                }
            }
            else if (sender == bDetails)
            {
                // Details opens the active panel's report, built from its current settings,
                // through Show(false). When no panel is active, rep stays null and nothing opens.
                AsReport rep = null;
                if (BestSellersPanel.IsActive)
                {
                    rep = InitBestSellersReport();
                }
                else if (SalesPanel.IsActive)
                {
                    rep = InitsalesReport();

                }
                else if (CashBankPanel.IsActive)
                {
                    rep = InitCashBankReport();

                }
                else if (DebtorsPanel.IsActive)
                {
                    rep = InitDbCrReport();
                }
                if (rep != null)
                {
                    rep.Show(false);
                }
            }

        }

        /// <summary>
        /// Records home slots: best sellers on top and cash and bank at the bottom of LeftGroup,
        /// sales on top and debtors at the bottom of RightGroup. Dictionary.Add throws on a
        /// duplicate key, so this must run only once, as it does from the constructor.
        /// </summary>
        private void InitPanelsDct()
        {
            DockPosition p = new DockPosition
            {
                Group = LeftGroup,
                DockType = DevExpress.Xpf.Layout.Core.DockType.Top
            };
            dctPanels.Add(BestSellersPanel, p);
            p = new DockPosition
            {
                Group = LeftGroup,
                DockType = DevExpress.Xpf.Layout.Core.DockType.Bottom
            };
            dctPanels.Add(CashBankPanel, p);
            p = new DockPosition
            {
                Group = RightGroup,
                DockType = DevExpress.Xpf.Layout.Core.DockType.Top
            };
            dctPanels.Add(SalesPanel, p);
            p = new DockPosition
            {
                Group = RightGroup,
                DockType = DevExpress.Xpf.Layout.Core.DockType.Bottom
            };
            dctPanels.Add(DebtorsPanel, p);
        }

        /// <summary>
        /// Maximizes the active panel in two passes. First, if the active panel is auto-hidden, it
        /// is restored and docked back into its home slot. Then every inactive panel that is not
        /// auto-hidden is hidden; inactive auto-hidden panels are left as they are.
        /// </summary>
        private void MaximizePanel(object sender, RoutedEventArgs e)
        {

            foreach (LayoutPanel lp in dctPanels.Keys)
            {
                DockPosition pos = dctPanels[lp];
                if (lp.IsActive && lp.IsAutoHidden)
                {
                    dockManager.DockController.Restore(lp);
                    dockManager.DockController.Dock(lp, pos.Group, pos.DockType);
                }
            }
            foreach (LayoutPanel lp in dctPanels.Keys)
            {
                if (!lp.IsActive && !lp.IsAutoHidden)
                {
                    dockManager.DockController.Hide(lp);
                }
            }
        }

        /// <summary>
        /// Docks every auto-hidden panel back into its home slot, active or not; only panels whose
        /// IsAutoHidden is true are moved.
        /// </summary>
        private void RestorePanel(object sender, RoutedEventArgs e)
        {
            foreach (LayoutPanel lp in dctPanels.Keys)
            {
                if (lp.IsAutoHidden)
                {
                    DockPosition pos = dctPanels[lp];
                    dockManager.DockController.Dock(lp, pos.Group, pos.DockType);
                }
            }
        }

        /// <summary>
        /// Moves the active docked panel into a new auto-hide group on the top edge; panels that
        /// are inactive or already auto-hidden are skipped.
        /// </summary>
        private void HidePanel(object sender, RoutedEventArgs e)
        {
            AutoHideGroup agroup = new AutoHideGroup();
            agroup.DockType = System.Windows.Controls.Dock.Top;
            foreach (LayoutPanel lp in dctPanels.Keys)
            {
                if (lp.IsActive && !lp.IsAutoHidden)
                {
                    agroup.Add(lp);
                    dockManager.AutoHideGroups.Add(agroup);
                }
            }
        }

        /// <summary>
        /// Like RestorePanel but limited to the active panel: if it is auto-hidden, it goes back to
        /// its home slot.
        /// </summary>
        private void UnHidePanel(object sender, RoutedEventArgs e)
        {
            foreach (LayoutPanel lp in dctPanels.Keys)
            {
                if (lp.IsActive && lp.IsAutoHidden)
                {
                    DockPosition pos = dctPanels[lp];
                    dockManager.DockController.Dock(lp, pos.Group, pos.DockType);
                }
            }
        }

        /// <summary>
        /// Opens help for the active panel's report, or the dashboard's own topic when no panel is
        /// active. The HelpId comes from a report built by the Init methods, so a panel whose
        /// settings are still null fails here and the catch reports it.
        /// </summary>
        private void BarButtonHelp_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                string id = "Trade_Reports_Analysis_ManagementDashboard";
                if (BestSellersPanel.IsActive)
                {
                    id = InitBestSellersReport().HelpId;
                }
                else if (SalesPanel.IsActive)
                {
                    id = InitsalesReport().HelpId;
                }
                else if (CashBankPanel.IsActive)
                {
                    id = InitCashBankReport().HelpId;
                }
                else if (DebtorsPanel.IsActive)
                {
                    id = InitDbCrReport().HelpId;
                }
                HostingEnvironment.ShowHelp(id);
            }
            catch (Exception ex)
            {
                ErrorHandler(ex);
            }
            // Set after the try block, so the click is marked handled even when opening help
            // failed.
            e.Handled = true;
        }
    }
}
