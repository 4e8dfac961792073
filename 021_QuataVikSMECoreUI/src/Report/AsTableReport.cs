/*
 * Turns the rows currently shown in a DataViewPanel's DevExpress grid into a printable XtraReport,
 * and can open it in a preview window. CreateGroupedReport is the only public method. It reads
 * page settings from PrintInfo and puts the title and filter text in the report header. It then
 * works out which grid columns become report columns and how wide they are, and walks the visible
 * rows in display order. Each run of data rows and each run of group rows becomes its own detail
 * report band, whose single bound table row repeats over a DataTable filled by GetTableRow or
 * GetGroupRow. CreateDataTable and CreateGroupDataTable build those tables in the same column
 * order, with trailing Level and Font columns, before the totals rows and page footer are added.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Core.UI.DataViews;
using DevExpress.Data;
using DevExpress.Drawing;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Printing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace QuataVik.SME.Core.UI.Report
{
    /// <summary>
    /// Builds one report per CreateGroupedReport call. Set ExportName before calling, because it
    /// selects the PrintInfo settings and names the report.
    /// </summary>
    public class AsTableReport
    {
        /// <summary>
        /// Report built by the most recent CreateGroupedReport call. Each call replaces it with a
        /// new ReportGrid before filling it, and the same instance is returned to the caller.
        /// </summary>
        private ReportGrid _report;

        public AsTableReport()
        {
        }

        /// <summary>
        /// Key for the PrintInfo lookup and the report's Name. The final Name assignment is skipped
        /// when it is empty or whitespace, leaving the value set at construction.
        /// </summary>
        public string ExportName { get; set; }

        /// <summary>
        /// Decides whether a blank leading report column is needed. It returns true only when the
        /// first visible column, other than one named Selected, has at least one total summary
        /// whose type is not Custom. For example, visible columns Selected and Amount, with a Sum
        /// total on Amount, give true. Selected alone, or no visible columns, give false.
        /// </summary>
        private static bool FirstColumnSummaryExist(IPanelView xView)
        {
            List<ColumnBase> visibleColumns = xView.GetVisibleColumns().ToList();
            if (visibleColumns.Count==0|| (visibleColumns.Count==1 && visibleColumns[0].Name == "Selected"))
                return false;
            GridColumn gc;
            // A leading Selected column is passed over, so the column after it is the one tested.
            if (visibleColumns[0].Name == "Selected")
                gc = (GridColumn)visibleColumns[1];
            else
                gc = (GridColumn)visibleColumns[0];
            if (gc.TotalSummaries != null && gc.TotalSummaries.Count > 0)
                foreach (GridTotalSummaryData tts in gc.TotalSummaries)
                {
                    // Custom totals do not count. The first non-Custom summary ends the search
                    // with true.
                    if (tts.Item.SummaryType != SummaryItemType.Custom)
                        return true;
                }
            return false;
        }

        /// <summary>
        /// BeforePrint handler for cells of boolean-based columns. Cell text equal to "True"
        /// becomes the localized Yes. Every other text, including empty text, becomes the localized
        /// No.
        /// </summary>
        private void BooleanToString(object sender, CancelEventArgs e)
        {
            XRTableCell xrt = (XRTableCell)sender;
            if (xrt.Text == "True")
            {
                xrt.Text = Common.Resources.Yes;
            }
            else
            {
                xrt.Text = Common.Resources.No;
            }
        }

        #region Common methods

        //Կառուցված է Տողային տեսքը
        /// <param name="dvp">Տվյալների էջիկը</param>
        /// <param name="showReport">Անհրաժեշտ է արդյոք ցույց տալ report-ը</param>
        public ReportGrid CreateGroupedReport(DataViewPanel dvp, bool showReport, bool isPreview = true)
        {
            // The view must implement IPanelView or the cast throws. A TreeListView turns on tree
            // handling later: no skipped first column, and level-based padding in the first cell.
            GridControl grid = dvp.InnerGrid();
            IPanelView xView = (IPanelView)grid.View;
            bool isTreeView = xView is TreeListView;

            // levels collects the distinct group-row levels seen before the first data row. A
            // grouped column becomes a report column only if its GroupLevel is in this set.
            // columnNames records field names already turned into report columns, so no field is
            // added twice.
            ObservableCollection<int> levels = new ObservableCollection<int>();
            ObservableCollection<string> columnNames = new ObservableCollection<string>();
            
            // The order of repColumns is the cell order of every table row and the column order of
            // every DataTable built below, so all of them stay aligned by index.
            List<AsTableReportColumn> repColumns = new List<AsTableReportColumn>();
            int i, j;

            // xrMainTable is first the title and filter table. It is later replaced by the column
            // header table and finally by the totals table.
            XRTable xrMainTable = new XRTable();
            float aw;
            XRTableRow oRow;
            XRTableCell oCell;
            float repWidth;

            // Stays true only when the scan below meets no data row among the visible rows, as
            // when every group is collapsed. In that case the report is limited to group and
            // summary columns, and group rows get plain styling.
            bool isOneGroup = true;

            // True while consecutive group rows are being collected into xrSubTable. Switching
            // between group rows and data rows decides when a finished table is wrapped in its own
            // band.
            bool inGroup = false;

            // Base font size is 11 in preview and 9 otherwise; other sizes scale from it. In
            // preview, header cells use 0.7 × 11 = 7.7, while row text and totals use 0.65 × 11 =
            // 7.15.
            int defFontSize = isPreview ? 11 : 9;

            DXFont dxf;
            DXFontStyle fs = new DXFontStyle();
            
            bool showHeader;
            bool selectedOnly;
            
            // These locals carry state across iterations of the row loop. dt and grData are the
            // data sources of the current data table and group table, and xrSubTable is the open
            // group table.
            int curGroupRowLevel = 0;
            DataTable dt = null;
            DataTable grData = null;
            XRTable xrSubTable = null;
            
            // The preview window is created up front, titled with the company name and the panel
            // caption, but it is shown only when showReport is true.
            DocumentPreviewWindow report = new DocumentPreviewWindow { Title = $"{Common.Parameters.ParametersExtensions.CompanyName(Settings.ParametersService)} {dvp.Caption}" };


            // Each call starts from a fresh ReportGrid on A4 paper. All later layout goes into its
            // report header, detail report bands and page footer.
            _report = new ReportGrid
            {
                IsPreview = isPreview,
                PaperKind = DevExpress.Drawing.Printing.DXPaperKind.A4,
                Name = ExportName
            };

            // Print settings are looked up by ExportName. Grid lines are drawn when the settings
            // ask for them, and always when the report is not a preview.
            var printInfo = new PrintInfo(ExportName);
            var lines = printInfo.ShowLines || !isPreview;
            // Margins are multiplied by 100 and truncated, so 0.75 becomes 75. Top and bottom
            // margins are applied only for the Invoices system type; otherwise they stay as
            // ReportGrid has them.
            _report.Margins.Left = (int)(printInfo.MarginLeft * 100);
            _report.Margins.Right = (int)(printInfo.MarginRight * 100);
            if (Settings.SystemType == SystemTypes.Invoices)
            {
                _report.TopMargin.HeightF = (int)(printInfo.MarginTop * 100);
                _report.BottomMargin.HeightF = (int)(printInfo.MarginBottom * 100);
            }

            if (printInfo.PaperOrientation == "Landscape")
                _report.Landscape = true;
            else
                _report.Landscape = false;

            // Printable width between the side margins. It is read after Landscape is set, so it
            // reflects the chosen orientation. It caps column widths and decides when tables are
            // resized to fit.
            repWidth = _report.PageWidth - _report.Margins.Left - _report.Margins.Right;
            xrMainTable.Padding = new PaddingInfo(3, 3, 1, 1);
            xrMainTable.BeginInit();
            xrMainTable.WidthF = repWidth;
              double headerFSizeMultp=0.65;
            // The report title may hold several lines separated by CRLF, and each becomes its own
            // header row. Split returns at least one element, so titleRows[0] exists even when the
            // title is empty.
            string[] titleRows = dvp.ReportTitle.Split(new[] { "\r\n" },StringSplitOptions.None);
            fs = DXFontStyle.Bold;

            // Only selected rows are printed when at least one row is selected and the grid is not
            // grouped. The same flag also changes which totals are printed further down.
            selectedOnly = dvp.GetSelectedAny() && !dvp.InnerGrid().IsGrouped;
            var stringFamily = Settings.FontFamily.Source;

            string pr = printInfo.PrintHeader;
            // PrintHeader "Always" prints every title row. "PrintIfOpen" prints them only while
            // the details panel is visible. Any other setting prints only the first title row.
            if (pr == "Always" || (pr == "PrintIfOpen" && dvp.InnerDetailsPanel().IsVisible))
                showHeader = true;
            else
                showHeader = false;

            // An empty first title line falls back to the panel caption, so the header still gets
            // a main line.
            if(string.IsNullOrEmpty(titleRows[0]))
                titleRows[0] = dvp.Caption.ToString();
            for (i = 0; i <= titleRows.Length-1; i++)
            {
                oRow = new XRTableRow { WidthF = repWidth };
                string strText = titleRows[i].ToString();
                oCell = new XRTableCell { Text = strText };

                fs = DXFontStyle.Bold;
                    // The first title row is larger: 9 × 1.4 = 12.6 when printing and 11 in
                    // preview. Later rows use 8 in preview and 9 otherwise, all bold.
                    if (i == 0)
                    {
                        if (!isPreview)
                        {
                            dxf = new DXFont(stringFamily, (float)(defFontSize * 1.4), fs);

                        }
                        else
                        {
                            dxf = new DXFont(stringFamily, defFontSize, fs);
                        }
                    }
                   else
                     {
                         dxf = new DXFont(stringFamily, isPreview ? 8 : defFontSize, fs);
                     }
                   

                // The second title row gets extra top padding to separate it from the main title.
                if (i == 1)
                {
                    oCell.Padding = new PaddingInfo(3, 3, 5, 1);
                }

                oCell.TextAlignment = TextAlignment.TopLeft;
                oCell.Font = dxf;

                oRow.Cells.Add(oCell);
                xrMainTable.Rows.Add(oRow);
                
                // When the header is off, the loop stops after adding the main title row.
                if (i == 0 && !showHeader)
                    break;
            }

            // A filter row is added only when the grid has a non-empty filter string, filtering is
            // enabled, and the print settings ask for it.
            if (grid.FilterString != "" && printInfo.PrintFilterCondition && grid.IsFilterEnabled)
            {
                oRow = new XRTableRow {WidthF = repWidth};
                // The raw filter expression is made readable. True and False become the localized
                // Yes and No, and # characters are dropped. The first grid column's [FieldName]
                // becomes the selected-rows label, and every other [FieldName] becomes
                // [HeaderCaption]. For example, "[Price] > 5" with caption Unit price becomes
                // "[Unit price] > 5".
                string strText = "   " + Resources.FilterCondition + "  - " + Environment.NewLine + grid.FilterString;
                strText = strText.Replace("True", Resources.Yes);
                strText = strText.Replace("False", Resources.No);
                strText = strText.Replace("#", "");
                strText = strText.Replace("[" + grid.Columns[0].FieldName + "]", "[" + Resources.SelectedRows + "]");
                for (i = 1; i <= grid.Columns.Count - 1; i++)
                {
                    strText = strText.Replace("[" + grid.Columns[i].FieldName + "]",
                        "[" + grid.Columns[i].HeaderCaption + "]");
                }

                // Multiline lets the newline after the label put the filter expression on its own
                // line.
                oCell = new XRTableCell { Text = strText, Multiline = true};

                fs = DXFontStyle.Bold;
                dxf = new DXFont(stringFamily, 8, fs);

                    oCell.Padding = new PaddingInfo(3, 3, 5, 1);
                
                oCell.TextAlignment = TextAlignment.TopLeft;
                oCell.Font = dxf;
                oCell.WidthF = repWidth;
                oRow.Cells.Add(oCell);
                oRow.Padding = oCell.Padding;
                xrMainTable.Rows.Add(oRow);
            }

            // The title and filter table goes into the report header, so it is printed once at the
            // top.
            xrMainTable.EndInit();

            _report.RepHeader.Controls.AddRange(new XRControl[] { xrMainTable });

            // With no visible rows, the report has only its header. It is still generated,
            // optionally shown, and returned early, without columns, bands, totals or footer.
            if (grid.VisibleRowCount == 0)
            {
                if (!string.IsNullOrEmpty(ExportName)) 
                    _report.Name = ExportName;
                _report.CreateDocument();
                if (showReport)
                {
                    report.PreviewControl.DocumentSource = _report;
                    report.Show();
                }
                
                return _report;
            }
            
            // Scans visible rows from the top until the first data row. Group rows have negative
            // handles, so the first handle of 0 or more marks a data row and clears isOneGroup.
            // Group rows met before it add their level to levels. This happens only in a
            // MyTableView, and only until there are as many levels as grouped columns.
            i = 0;
            for (; i <= grid.VisibleRowCount - 1; i++)
            {
                int handle = grid.GetRowHandleByVisibleIndex(i);
                if (handle >= 0)
                {
                    isOneGroup = false;
                    break;
                }

                var ccV = xView as MyTableView;
                if (ccV != null)
                    if (levels.Count < ccV.GroupedColumns.Count)
                    {
                        var lv = grid.GetRowLevelByRowHandle(handle);
                        if (!levels.Contains(lv))
                            levels.Add(lv);
                    }
            }

            int rowHandle;
            // aw accumulates the total width of all report columns, including the width added when
            // columns are stretched to fill a page strip.
            aw = 0;
            //Տվյալների տեղեկատվության կառուցվացքը. Սկիզբ
            if (FirstColumnSummaryExist(xView))
            {
                // The blank leading column has no field and no header and is 150 wide. It comes
                // before the group columns and data columns.
                var rc = new AsTableReportColumn
                    { FieldName = "", Header = "", VisibleIndex = 0, WidthF = 150, IsSummary = false, IsGroupColumn=false};
                repColumns.Add(rc);
            }

            // Group columns come first, in GroupedColumns order, each only if a group row at its
            // level was seen. Width comes from the matching visible column, and VisibleIndex stays
            // -1 when none matches. GridIndex is the column's position in grid.Columns, which
            // later code uses to read values and settings.
            var tv = xView as MyTableView;
            if (tv != null)
            { 
                for (i = 0; i <= tv.GroupedColumns.Count - 1; i++)
                {
                    int groupLevel =tv.GroupedColumns[i].GroupLevel;

                    if (!levels.Contains(groupLevel)) continue;
                    var rc = new AsTableReportColumn
                        { FieldName = tv.GroupedColumns[i].FieldName, Header = tv.GroupedColumns[i].HeaderCaption.ToString() };
                    columnNames.Add(rc.FieldName);

                    rc.VisibleIndex = -1;
                    for (j = 0; j <= tv.VisibleColumns.Count - 1; j++)
                    {
                        if (tv.VisibleColumns[j].FieldName == rc.FieldName)
                        {
                            rc.VisibleIndex = j;
                            rc.WidthF = (float)tv.VisibleColumns[j].ActualDataWidth;
                            break;
                        }
                    }

                    for (int index = 0; index <= grid.Columns.Count - 1; index++)
                    {
                        if (grid.Columns[index].FieldName == rc.FieldName)
                        {
                            rc.GridIndex = index;
                            break;
                        }
                    }

                    // A group column with no width found gets 200.
                    if (rc.WidthF == 0) rc.WidthF = 200;
                    rc.IsSummary = false;
                    rc.IsGroupColumn=true;

                    repColumns.Add(rc);
                }
            }

            // Table views skip the first visible column; tree views start at index 0.
            int startViewColumn;
            if (isTreeView)
                startViewColumn =0;
            else
                startViewColumn =1;

            // The remaining visible columns are added unless their field is Selected or already
            // taken as a group column. A column is marked IsSummary when a visible group summary
            // uses its field. When only collapsed groups are shown, only summary columns are kept.
            // Image columns are left out in every case.
            List<ColumnBase> lst = xView.GetVisibleColumns().ToList();
            for (i = startViewColumn; i <= lst.Count - 1; i++)
            {
                if (!columnNames.Contains(lst[i].FieldName) && lst[i].FieldName != "Selected")
                {
                    var rc = new AsTableReportColumn
                        { FieldName = lst[i].FieldName, Header = lst[i].HeaderCaption.ToString() };

                    columnNames.Add(lst[i].FieldName);
                    rc.WidthF =(float)lst[i].ActualDataWidth;
                    rc.VisibleIndex = i;
                    rc.IsSummary = false;
                    for (int index = 0; index <= grid.GroupSummary.Count - 1; index++)
                    {
                        if (grid.GroupSummary[index].FieldName == lst[i].FieldName && grid.GroupSummary[index].Visible)
                        {
                            rc.IsSummary = true;
                            break;
                        }
                    }

                    for (int index = 0; index <= grid.Columns.Count - 1; index++)
                    {
                        if (grid.Columns[index].FieldName == rc.FieldName)
                        {
                            rc.GridIndex = index;
                            break;
                        }
                    }

                    rc.IsGroupColumn = false;

                    if (!isOneGroup || rc.IsSummary)
                        if (dvp.GetColumnType(lst[i].Name) != DataColumnType.Image)
                            repColumns.Add(rc);
                }
            }
            //Տվյալների տեղեկատվության կառուցվացքը. Վերջ

            //Վերնագրուրի տողի կառուցվածքը. Սկիզբ
            oRow = new XRTableRow {BackColor = System.Drawing.Color.LightBlue, Borders = BorderSide.All};
            // The column header row is light blue with all borders. The border color is light
            // steel blue when lines are on and white otherwise.
            if (lines)
                oRow.BorderColor = System.Drawing.Color.LightSteelBlue;
            else
                oRow.BorderColor = System.Drawing.Color.White;
            // st is the width used so far in the current page-wide strip of columns. gi and li are
            // the first and last column indexes in that strip.
            float st = 0;
            int gi = 0;
            int li = -1;
            aw = 0;

            // When the grid has group summaries, the first report column is widened to at least
            // 70.
            if(grid.GroupSummary.Count > 0 & repColumns[0].WidthF < 70) repColumns[0].WidthF = 70;

            for (i = 0; i <= repColumns.Count - 1; i++)
            {
                var rc = repColumns[i];

                // A column wider than the page is cut to the page width, so each column fits in
                // one strip.
                if(rc.WidthF > repWidth)
                    rc.WidthF = repWidth;

                // When column i would overflow the strip, the gap repWidth - st is shared among
                // columns gi..li. Each gets av, the rounded even share, and column i-1 also gets
                // rv, the remainder. Example: repWidth 700, widths 300, 250 and 200. At i=2, st is
                // 550, so 150 split over two columns gives 375 and 325, and column 2 starts a new
                // strip. A gap of 151 gives rv 1 and av 75, so column 1 receives 76.
                if (st < repWidth & st + rc.WidthF > repWidth)
                {
                    float rv = (repWidth - st) % (li-gi+1);
                    var av = (int)Math.Round(((repWidth - st - rv) / (li-gi+1)));
                    for (j = gi; j <= li; j++)
                    {
                        repColumns[j].WidthF = repColumns[j].WidthF + av;
                        aw += av;
                    }

                    repColumns[i-1].WidthF += rv;
                    aw += rv;
                    st = 0;
                    gi = li + 1;
                }else if (st == repWidth)
                {
                    st = 0;
                }
                // li and st advance for every column. aw adds the original widths plus all
                // distributed extras, which is 900 in the example above.
                li++;
                st += repColumns[i].WidthF;
                aw += repColumns[i].WidthF;

                // Alignment and display format come from the grid column's EditSettings. Without
                // EditSettings, boolean-based columns are centered and later print Yes or No
                // through BooleanToString, and image columns are centered both ways. All other
                // columns align top-left.
                var gc = grid.Columns[rc.GridIndex];
                if (gc.EditSettings != null)
                {
                    rc.DisplayFormat = gc.EditSettings.DisplayFormat;
                    switch (gc.EditSettings.HorizontalContentAlignment)
                    {
                        case DevExpress.Xpf.Editors.Settings.EditSettingsHorizontalAlignment.Left
                            : rc.ContentAlignment = TextAlignment.TopLeft; break;
                        case DevExpress.Xpf.Editors.Settings.EditSettingsHorizontalAlignment.Right
                            : rc.ContentAlignment = TextAlignment.TopRight; break;
                        case DevExpress.Xpf.Editors.Settings.EditSettingsHorizontalAlignment.Center
                            : rc.ContentAlignment = TextAlignment.TopCenter; break;
                        case DevExpress.Xpf.Editors.Settings.EditSettingsHorizontalAlignment.Stretch
                            : rc.ContentAlignment = TextAlignment.TopJustify; break;
                        default: rc.ContentAlignment = TextAlignment.TopLeft; break;
                    }
                }
                else
                {
                    if (((MyGridColumn)grid.Columns[rc.GridIndex]).IsBooleanBased)
                    {
                        repColumns[i].BooleanBased = true;
                        rc.ContentAlignment = TextAlignment.TopCenter;
                    }
                    else if (dvp.GetColumnType(((MyGridColumn)grid.Columns[rc.GridIndex]).Name) ==
                        DataColumnType.Image)
                    {
                        repColumns[i].IsImage = true;
                        rc.ContentAlignment = TextAlignment.MiddleCenter;
                    }
                    else
                        rc.ContentAlignment = TextAlignment.TopLeft;
                }
            }
            //Վերնագրուրի տողի կառուցվածքը. Վերջ

            xrMainTable = new XRTable();
            // A new table starts for the column header row built in oRow above. The previous
            // xrMainTable stays in the report header.
            xrMainTable.BeginInit();

            // The first data table, which collects data rows that come before any group row.
            XRTable xrDataTable = new XRTable();
            bool widthResize;
            // Fit-to-page applies when the columns together are wider than the page, FitToPage is
            // on, and this is a preview. Tables are then set to the page width, and cells get
            // Weight instead of a fixed WidthF, so widths shrink in proportion.
            if (aw > repWidth && printInfo.FitToPage && isPreview)
            {
                widthResize = true;
                aw = repWidth;
            }
            else
                widthResize = false;

            xrDataTable.WidthF = aw;
            xrMainTable.WidthF = aw;

            // dt holds the rows for xrDataTable. Its columns follow repColumns, followed by Level
            // and Font.
            dt = CreateDataTable(repColumns, dvp);
            for (j = 0; j <= repColumns.Count - 1; j++)
            {
                // Header cells wrap their text, are bold, and use each column's content alignment.
                // Their size is 9 when printing and 7.7 in preview.
                oCell = new XRTableCell { Text = repColumns[j].Header, WordWrap = true };

                if (widthResize)
                {
                    oCell.Weight = repColumns[j].WidthF;
                }
                else
                {
                    oCell.WidthF = repColumns[j].WidthF;
                }

                fs = DXFontStyle.Regular;
                fs = DXFontStyle.Bold;
                if (!isPreview)
                    dxf = new DXFont(stringFamily, defFontSize, fs);
                else
                    dxf = new DXFont(stringFamily, (float)(defFontSize * 0.7), fs);

                oCell.TextAlignment = repColumns[j].ContentAlignment;
                oCell.Font = dxf;

                oRow.Cells.Add(oCell);
            }

            var headerPadding = new PaddingInfo(3, 3, 5, 5);
            
            oRow.Padding = headerPadding;
            xrMainTable.Rows.Add(oRow);

            xrMainTable.EndInit();
            
            // The header row gets its own detail report band, added first so it prints above the
            // data. Unlike the data bands, no data source is set on it.
            var drb = new DetailReportBand();
            DetailBand db = new DetailBand();
            drb.Bands.Add(db);
            db.Controls.Add(xrMainTable);
            db.HeightF = xrMainTable.HeightF;
            _report.Bands.Add(drb);

            //Report-ի տվյալների կառուցվածքը. Սկիզբ
            for (i = 0; i <= grid.VisibleRowCount - 1; i++)
            {
                // Rows are handled in display order, and each is either a group row or a data row.
                // With selectedOnly, rows whose Selected cell is false are skipped, and that cell
                // is cast to bool.
                rowHandle = grid.GetRowHandleByVisibleIndex(i);
                if (!selectedOnly || (bool)grid.GetCellValue(rowHandle, "Selected"))
                {
                    // A fresh row is made for each grid row, but it is added to a table only when
                    // it becomes the template row of a new table.
                    oRow = new XRTableRow();

                    if (lines)
                    {
                        oRow.BorderColor = System.Drawing.Color.LightSteelBlue;
                        if (isPreview)
                            oRow.Borders = BorderSide.Left | BorderSide.Right | BorderSide.Bottom;
                        else
                            oRow.Borders = BorderSide.All;
                    }   
                    else
                    {
                        oRow.BorderColor = System.Drawing.Color.White;
                        oRow.Borders = BorderSide.All;
                    }
                    oRow.Borders = BorderSide.All;


                    // Consecutive group rows at the same level share one XRTable and one
                    // DataTable, grData. A change of level, or the first data row that follows,
                    // closes that table into its own band.
                    if (grid.IsGroupRowHandle(rowHandle))
                    {
                        
                        // On entering a run of group rows, the data table collected so far is
                        // wrapped in a band bound to dt if it has a template row, and a new group
                        // table is opened. Its Tag keeps the row level as text for the level check
                        // below.
                        if (!inGroup)
                        {
                            if (xrDataTable != null && xrDataTable.Rows.Count>0)
                            {
                                xrDataTable.EndInit();
                                drb = new DetailReportBand();
                                db = new DetailBand();
                                drb.Bands.Add(db);
                                drb.DataMember = "";
                                drb.DataSource = dt;
                                db.Controls.Add(xrDataTable);
                                db.HeightF = xrDataTable.HeightF;
                                _report.Bands.Add(drb);
                            }

                                // widthResize is recomputed for each new table from the same aw
                                // and repWidth, so it matches the header's decision.
                                xrSubTable = new XRTable { WidthF = aw };
                                
                                if (xrSubTable.WidthF > repWidth && printInfo.FitToPage && isPreview)
                                {
                                    widthResize = true;
                                    xrSubTable.WidthF = repWidth;
                                }
                                else
                                    widthResize = false;

                                xrSubTable.Tag = grid.GetRowLevelByRowHandle(rowHandle).ToString();
                                xrSubTable.BeginInit();
                                inGroup = true;
                        }
                        else
                        {
                            // The stored level is compared with this row's level. When they
                            // differ, the open group table is closed into a band bound to grData,
                            // and a new table is started for the new level.
                            curGroupRowLevel = int.Parse(xrSubTable.Tag.ToString());
                            if(curGroupRowLevel != grid.GetRowLevelByRowHandle(rowHandle))
                            {
                                xrSubTable.EndInit();
                                drb = new DetailReportBand();
                                db = new DetailBand();
                                drb.Bands.Add(db);
                                drb.DataMember = "";
                                drb.DataSource = grData;
                                db.Controls.Add(xrSubTable);
                                db.HeightF = xrSubTable.HeightF;
                                _report.Bands.Add(drb);

                                xrSubTable = new XRTable { WidthF = aw };

                                if (xrSubTable.WidthF > repWidth && printInfo.FitToPage && isPreview)
                                {
                                    widthResize = true;
                                    xrSubTable.WidthF = repWidth;
                                }
                                else
                                    widthResize = false;
                                xrSubTable.BeginInit();
                                xrSubTable.Tag = grid.GetRowLevelByRowHandle(rowHandle).ToString();
                                inGroup = true;
                            }
                        }

                        // sgc maps a report column index to the type its group DataTable column
                        // should have. It is filled only while a table's template row is built, so
                        // the types come from the first group row of each table.
                        var sgc = new Dictionary<int, Type>();

                        // The template row is built only for the first group row of a table. Later
                        // group rows only add data to grData.
                        if (xrSubTable.Rows.Count == 0)
                        {
                            oRow = new XRTableRow {Borders = BorderSide.All};
                            if(lines)
                                oRow.BorderColor = System.Drawing.Color.LightSteelBlue;
                            else
                                oRow.BorderColor = System.Drawing.Color.White;

                            for (int n = 0; n <= repColumns.Count - 1; n++)
                            {
                                oCell = new XRTableCell();
                                // When only collapsed groups are shown, group rows look like
                                // ordinary rows: white and regular. Otherwise they are light gray
                                // and bold, so they stand out between data rows.
                                if (isOneGroup)
                                {
                                    oCell.BackColor = System.Drawing.Color.White;
                                }
                                else
                                {
                                    oCell.BackColor = System.Drawing.Color.LightGray;
                                }

                                // For a non-summary column that matches one of this group row's
                                // captions, the type comes from the grid column. Unbound decimal
                                // columns give decimal; nullable field types are unwrapped, so
                                // int? gives int.
                                if (!repColumns[n].IsSummary)
                                {
                                    var av = grid.View as MyTableView;
                                    if (av != null)
                                    {
                                        var objs = av.MyGetGroupRowDisplayText(rowHandle);
                                        string[] captions = av.MyGetGroupRowCaptions(rowHandle);
                                        for (int index = 0; index <= captions.Length - 1; index++)
                                        {
                                            if (captions[index] == repColumns[n].Header)
                                            {
                                                if (grid.Columns[repColumns[n].GridIndex].UnboundType ==
                                                    UnboundColumnType.Decimal && !sgc.ContainsKey(n))
                                                    sgc.Add(n, typeof(decimal));
                                                else if (Nullable.GetUnderlyingType(grid.Columns[repColumns[n].GridIndex]
                                                           .FieldType) == null && !sgc.ContainsKey(n))
                                                        sgc.Add(n, grid.Columns[repColumns[n].GridIndex]
                                                        .FieldType);
                                                else if (!sgc.ContainsKey(n))
                                                    sgc.Add(n, Nullable.GetUnderlyingType(grid.Columns[repColumns[n].GridIndex]
                                                        .FieldType));

                                                break;
                                            }
                                        }
                                    }else if (repColumns[n].BooleanBased)
                                        oCell.BeforePrint += new SafeEventHandler<CancelEventArgs>(BooleanToString).Handler;
                                    
                                }
                                else
                                {
                                    // For a summary column, each visible group summary on the same
                                    // field sets the type. Sum gives decimal and any other summary
                                    // type gives string, because those values are printed with a
                                    // text prefix. Remove before Add keeps one entry per column.
                                    for (int index = 0; index <= grid.GroupSummary.Count - 1; index++)
                                    {
                                        if (grid.GroupSummary[index].Visible)
                                        {
                                            GridSummaryItem gsi = grid.GroupSummary[index];
                                            oCell.Multiline = true;

                                            oCell.TextAlignment = repColumns[n].ContentAlignment;

                                            if (gsi.FieldName == repColumns[n].FieldName)
                                            {
                                                sgc.Remove(n);

                                                if(gsi.SummaryType == SummaryItemType.Sum)
                                                    sgc.Add(n, typeof(decimal));
                                                else
                                                    sgc.Add(n, typeof(string));

                                                switch (gsi.SummaryType)
                                                {
                                                    case SummaryItemType.Sum
                                                        :
                                                        oCell.XlsxFormatString = DecimalExtension.GetCurrencyFormat(16, 2);
                                                        break;
                                                    case SummaryItemType.Average
                                                        :
                                                        string pref = Resources.GridSummaryAvg + ": ";
                                                        oCell.XlsxFormatString = DecimalExtension.GetCurrencyFormat(16, 2);
                                                        break;
                                                    case SummaryItemType.Max
                                                        :
                                                        pref = Resources.GridSummaryMax + ": ";
                                                        oCell.XlsxFormatString = DecimalExtension.GetCurrencyFormat(16, 2);
                                                        break;
                                                    case SummaryItemType.Min
                                                        :
                                                        pref = Resources.GridSummaryMin + ": ";
                                                        oCell.XlsxFormatString = DecimalExtension.GetCurrencyFormat(16, 2);
                                                        break;
                                                    case SummaryItemType.Count
                                                        :
                                                        pref = Resources.GridSummaryCount + ": ";
                                                        oCell.XlsxFormatString = DecimalExtension.GetCurrencyFormat(16, 2);
                                                        break;
                                                }
                                            }
                                        }
                                    }
                                }

                                // Cell width follows the column: a weight in fit-to-page mode and
                                // a fixed width otherwise. Zero widths are left unset.
                                if (repColumns[n].WidthF > 0)
                                {
                                    if (widthResize)
                                    {
                                        oCell.Weight = repColumns[n].WidthF;
                                    }
                                    else
                                    {
                                        oCell.WidthF = repColumns[n].WidthF;
                                    }
                                }

                                fs = DXFontStyle.Regular;
                                if (isOneGroup)
                                    fs = DXFontStyle.Regular;
                                else
                                    fs = DXFontStyle.Bold;

                                if (!isPreview)
                                   dxf = new DXFont(stringFamily, defFontSize, fs);
                                else
                                    dxf = new DXFont(stringFamily, (float)(defFontSize * 0.7), fs);
                                oCell.Font = dxf;

                                // Cells bind to the DataTable column of the same field. The band's
                                // data source is grData, so the single template row repeats once
                                // for each group row added.
                                var binding = new XRBinding("Text", null, repColumns[n].FieldName);
                                if (!string.IsNullOrEmpty(repColumns[n].DisplayFormat))
                                    binding.FormatString = repColumns[n].DisplayFormat;
                                oCell.DataBindings.Add(binding);

                                // The Excel export format is the display format stripped of its
                                // braces, so "{0:N2}" becomes "N2". A null display format leaves
                                // it null.
                                oCell.XlsxFormatString = repColumns[n].DisplayFormat?.Replace("{0:", "");
                                oCell.XlsxFormatString =
                                    oCell.XlsxFormatString?.Replace("}", "");

                                oRow.Cells.Add(oCell);
                            }

                            xrSubTable.Rows.Add(oRow);
                            // grData is rebuilt for each new group table, with types from sgc,
                            // once the template row exists.
                            grData = CreateGroupDataTable(repColumns, dvp, sgc);
                        }

                        // Group row text is 7.15 in preview and 9 otherwise, and the row is
                        // appended to the current group table's data.
                        var tr = GetGroupRow(rowHandle, repColumns, dvp, stringFamily, isPreview?(float)(defFontSize * headerFSizeMultp) : defFontSize);
                        
                        grData.Rows.Add(tr);
                    }
                    else
                    {
                        // The first data row after a run of group rows closes the group table into
                        // a band bound to grData. It then starts a new data table and a new
                        // DataTable, so later data rows print below that group.
                        if (inGroup)
                        {
                            inGroup = false;
                            xrSubTable.EndInit();
                            drb = new DetailReportBand();
                            db = new DetailBand();
                            drb.Bands.Add(db);
                            drb.DataMember = "";
                            drb.DataSource = grData;
                            db.Controls.Add(xrSubTable);
                            db.HeightF = xrSubTable.HeightF;
                            _report.Bands.Add(drb);

                            dt = CreateDataTable(repColumns, dvp);
                            // New data tables get the same small cell padding as the other tables.
                            xrDataTable = new XRTable { WidthF = aw, Padding = new PaddingInfo(3, 3, 1, 1) };
                            if (xrDataTable.WidthF > repWidth && printInfo.FitToPage
                                && isPreview)
                            {
                                widthResize = true;
                                xrDataTable.WidthF = repWidth;
                            }
                            else
                                widthResize = false;

                            xrDataTable.BeginInit();
                        }

                        // Data row values are read per report column through GetTableRow, using
                        // the same font size as group rows.
                        var tr = GetTableRow(rowHandle, repColumns, dvp, stringFamily, isPreview?(float)(defFontSize * headerFSizeMultp) : defFontSize);
                        if ((selectedOnly && (bool)grid.GetCellValue(rowHandle, "Selected")) || !selectedOnly)
                        {
                            dt.Rows.Add(tr);

                            // A data table's template row is built when its first DataTable row is
                            // added. Each cell's Text binds to its field and its Font binds to the
                            // Font column. In tree view, the first cell's Padding binds to Level,
                            // which indents child nodes.
                            if (dt.Rows.Count == 1)
                            {
                                for (j = 0; j <= repColumns.Count- 1; j++)
                                {
                                    oCell = new XRTableCell();

                                    if (j == 0 & isTreeView)
                                    {
                                        var padding = new XRBinding("Padding", null,  "Level");
                                        oCell.DataBindings.Add(padding);
                                    }

                                    var stylebind = new XRBinding("Font", null, "Font");
                                    oCell.DataBindings.Add(stylebind);

                                    var bind = new XRBinding("Text", null, repColumns[j].FieldName);
                                    if (!string.IsNullOrWhiteSpace(repColumns[j].DisplayFormat))
                                        bind.FormatString = repColumns[j].DisplayFormat;
                                    oCell.DataBindings.Add(bind);
                                    oCell.XlsxFormatString = repColumns[j].DisplayFormat?.Replace("{0:", "");
                                    oCell.XlsxFormatString =
                                        oCell.XlsxFormatString?.Replace("}", "");

                                    if (repColumns[j].BooleanBased)
                                        oCell.BeforePrint += new SafeEventHandler<CancelEventArgs>(BooleanToString).Handler;

                                    oCell.TextAlignment = repColumns[j].ContentAlignment;

                                    if (repColumns[j].WidthF > 0)
                                    {
                                        if (widthResize)
                                        {
                                            oCell.Weight = repColumns[j].WidthF;
                                        }
                                        else
                                        {
                                            oCell.WidthF = repColumns[j].WidthF;
                                        }
                                    }

                                    oRow.Cells.Add(oCell);
                                }

                                xrDataTable.Rows.Add(oRow);

                                
                            }
                        }
                    }
                }
            }

            
            // After the last row, whichever table is still open is closed into a final band: the
            // data table bound to dt, or the group table bound to grData.
            if (!inGroup)
            {
                xrDataTable.EndInit();
                drb = new DetailReportBand();
                db = new DetailBand();
                drb.Bands.Add(db);
                drb.DataMember = "";
                drb.DataSource = dt;
                db.Controls.Add(xrDataTable);
                db.HeightF = xrDataTable.HeightF;
                _report.Bands.Add(drb);
            }else{
                xrSubTable.EndInit();
                drb = new DetailReportBand();
                db = new DetailBand();
                drb.Bands.Add(db);
                drb.DataMember = "";
                drb.DataSource = grData;
                db.Controls.Add(xrSubTable);
                db.HeightF = xrSubTable.HeightF;
                _report.Bands.Add(drb);
            }

            // The totals table uses the same width and fit-to-page rule as the data tables. Its
            // font is bold, 7.15 in preview or 9 otherwise.
            xrMainTable = new XRTable {WidthF = aw, Padding = new PaddingInfo(3, 3, 1, 1)};
             
            if (xrMainTable.WidthF > repWidth && printInfo.FitToPage
            && isPreview)
            {
                widthResize = true;
                xrMainTable.WidthF = repWidth;
            }
            else
                widthResize = false;

            xrMainTable.BeginInit();
            fs = DXFontStyle.Regular;
            fs = DXFontStyle.Bold;
            if(!isPreview)
                dxf = new DXFont(stringFamily, defFontSize, fs);
            else
                dxf = new DXFont(stringFamily, (float)(defFontSize * headerFSizeMultp), fs);

            // These flags choose which totals rows to print, based on visible total summaries
            // whose field is a visible column. Sum rows print in both modes. Average, Count, Max
            // and Min print only when all rows are printed. Custom prints only when just the
            // selected rows are printed.
            bool op = false, avgexist = false, cntexist = false, maxexist = false, minexist = false, customexist = false;

            for (i=0; i <= grid.TotalSummary.Count - 1; i++)
            {
                if (grid.TotalSummary[i].Visible)
                {
                    if (xView.GetVisibleColumns().Any(p=>p.FieldName==grid.TotalSummary[i].FieldName))
                    {
                        
                        if (grid.TotalSummary[i].SummaryType == SummaryItemType.Sum)
                            op = true;
                        else if (grid.TotalSummary[i].SummaryType == SummaryItemType.Average && !selectedOnly)
                            avgexist = true;
                        else if (grid.TotalSummary[i].SummaryType == SummaryItemType.Count && !selectedOnly)
                            cntexist = true;
                        else if (grid.TotalSummary[i].SummaryType == SummaryItemType.Max && !selectedOnly)
                            maxexist = true;
                        else if (grid.TotalSummary[i].SummaryType == SummaryItemType.Min && !selectedOnly)
                            minexist = true;
                        else if (grid.TotalSummary[i].SummaryType == SummaryItemType.Custom && selectedOnly)
                            customexist = true;
                    }
                }
            }
            
            // Each summary type gets one row. In this row, every Sum total of a column's grid
            // column whose calculation mode fits the printing mode is listed, one per line.
            // Columns without totals stay empty, except the first, which shows the Total label.
            if (op)
            {
                oRow = new XRTableRow { BackColor = System.Drawing.Color.LightGray, Borders = BorderSide.All };
                if (lines)
                    oRow.BorderColor = System.Drawing.Color.LightSteelBlue;
                else
                    oRow.BorderColor = System.Drawing.Color.White;

                oRow.Padding = new PaddingInfo(3, 3, 3, 3);
                oRow.Font = dxf;

                for (j = 0; j <= repColumns.Count- 1; j++)
                {
                    oCell = new XRTableCell {Padding = new PaddingInfo(3, 3, 3, 3),Text="", Multiline = true};

                    if (widthResize)
                    {
                        oCell.Weight = repColumns[j].WidthF;
                    }
                    else
                    {
                        oCell.WidthF = repColumns[j].WidthF;
                    }

                    var gid = repColumns[j].GridIndex;
                    if (grid.Columns[gid].HasTotalSummaries)
                    {
                        for (int index = 0; index <= grid.Columns[gid].TotalSummaries.Count - 1; index++)
                        {
                            if (grid.Columns[gid].TotalSummaries[index].Item.SummaryType == SummaryItemType.Sum)
                            {
                                // When only selected rows are printed, only totals computed over
                                // the selected rows are used; otherwise those totals are excluded.
                                if ((!selectedOnly && 
                                    grid.Columns[gid].TotalSummaries[index].Item.CalculationMode != GridSummaryCalculationMode.SelectedRows)
                                    || (selectedOnly && 
                                    grid.Columns[gid].TotalSummaries[index].Item.CalculationMode == GridSummaryCalculationMode.SelectedRows) )
                                {
                                    if (oCell.Text != "")
                                        oCell.Text = oCell.Text + Environment.NewLine;
                                    // A total that belongs to another column is prefixed with that
                                    // column's header caption and a colon.
                                    if (grid.Columns[gid].TotalSummaries[index].Column.FieldName != repColumns[j].FieldName)
                                        oCell.Text = oCell.Text +
                                            grid.Columns[gid].TotalSummaries[index].Column.HeaderCaption + ":";

                                    var val = grid.Columns[gid].TotalSummaries[index].Value;
                                    if (val != null)
                                    {
                                        // With a display format, the value is written as formatted
                                        // text and also bound to the summary item's Value with the
                                        // same format. Without one, the value's ToString is used.
                                        if (grid.Columns[gid].TotalSummaries[index].Column.EditSettings != null &&
                                            grid.Columns[gid].TotalSummaries[index].Column.EditSettings.DisplayFormat !=
                                            "")
                                        {
                                            oCell.Text = oCell.Text + String.Format(
                                                             grid.Columns[gid].TotalSummaries[index].Column.EditSettings
                                                                 .DisplayFormat, val);
                                            var tb = new XRBinding("Text", grid.Columns[gid].TotalSummaries[index],
                                                "Value");
                                            tb.FormatString = grid.Columns[gid].TotalSummaries[index].Column
                                                .EditSettings.DisplayFormat;
                                            oCell.DataBindings.Add(tb);
                                        }
                                        else
                                        {
                                            oCell.Text = oCell.Text + val.ToString();
                                        }

                                        oCell.TextAlignment = repColumns[j].ContentAlignment;
                                    }
                                }
                            }
                        }
                    }else if(j==0)
                        oCell.Text = Resources.Total;
                    else
                        oCell.Text = "";

                    oRow.Cells.Add(oCell);
                }

                xrMainTable.Rows.Add(oRow);
            }

            // The Average row follows the Sum layout without the calculation-mode check. Its first
            // cell gets the average label when that column has no totals.
            if (avgexist)
            {
                oRow = new XRTableRow {BackColor = System.Drawing.Color.LightGray, Borders = BorderSide.All};
                if (lines)
                    oRow.BorderColor = System.Drawing.Color.LightSteelBlue;
                else
                    oRow.BorderColor = System.Drawing.Color.White;

                oRow.Padding = new PaddingInfo(3, 3, 3, 3);
                oRow.Font = dxf;

                for (j = 0; j <= repColumns.Count- 1; j++)
                {
                    oCell = new XRTableCell {Padding = new PaddingInfo(3, 3, 3, 3), Multiline = true};

                    if (widthResize)
                    {
                        oCell.Weight = repColumns[j].WidthF;
                    }
                    else
                    {
                        oCell.WidthF = repColumns[j].WidthF;
                    }

                    var gid = repColumns[j].GridIndex;
                    if (grid.Columns[gid].HasTotalSummaries)
                    {
                        for (int index = 0; index <= grid.Columns[gid].TotalSummaries.Count - 1; index++)
                        {
                            if (grid.Columns[gid].TotalSummaries[index].Item.SummaryType == SummaryItemType.Average)
                            {
                                if (oCell.Text != "")
                                    oCell.Text = oCell.Text + Environment.NewLine;
                                if (grid.Columns[gid].TotalSummaries[index].Column.FieldName != repColumns[j].FieldName)
                                    oCell.Text = oCell.Text + grid.Columns[gid].TotalSummaries[index].Column.HeaderCaption + ":";

                                var val = grid.Columns[gid].TotalSummaries[index].Value;
                                if (val != null)
                                {
                                    if (grid.Columns[gid].TotalSummaries[index].Column.EditSettings != null &&
                                        grid.Columns[gid].TotalSummaries[index].Column.EditSettings.DisplayFormat !=
                                        "")
                                    {
                                        oCell. Text = oCell.Text + String.Format(
                                                             grid.Columns[gid].TotalSummaries[index].Column.EditSettings
                                                                 .DisplayFormat, val);
                                        var tb = new XRBinding("Text", grid.Columns[gid].TotalSummaries[index],
                                                "Value");
                                        tb.FormatString = grid.Columns[gid].TotalSummaries[index].Column.
                                            EditSettings.DisplayFormat;
                                        oCell.DataBindings.Add(tb);
                                    }
                                    else
                                    {
                                        oCell.Text = oCell.Text + val.ToString();
                                    }
                                    oCell.TextAlignment = repColumns[j].ContentAlignment;
                                }
                            }
                        }
                    }
                    else if (j == 0)
                        oCell.Text = Resources.GridSummaryAvg;
                    else
                        oCell.Text = "";
                    oRow.Cells.Add(oCell);
                }

                xrMainTable.Rows.Add(oRow);
            }

            // The Count row has taller padding. Its values use the format returned by
            // DecimalExtension.GetCurrencyFormat(16, 0), wrapped as {0:...}, and are bound to
            // Value without a format string.
            if (cntexist)
            {
                oRow = new XRTableRow { BackColor = System.Drawing.Color.LightGray, Borders = BorderSide.All };
                if (lines)
                    oRow.BorderColor = System.Drawing.Color.LightSteelBlue;
                else
                    oRow.BorderColor = System.Drawing.Color.White;
                oRow.Padding = new PaddingInfo(3, 3, 5, 5);
                oRow.Font = dxf;

                for (j = 0; j <= repColumns.Count- 1; j++)
                {
                    oCell = new XRTableCell {Padding = new PaddingInfo(3, 3, 3, 3), Multiline = true};

                    if (widthResize)
                    {
                        oCell.Weight = repColumns[j].WidthF;
                    }
                    else
                    {
                        oCell.WidthF = repColumns[j].WidthF;
                    }

                    var gid = repColumns[j].GridIndex;
                    if (grid.Columns[gid].HasTotalSummaries)
                    {
                        for (int index = 0; index <= grid.Columns[gid].TotalSummaries.Count - 1; index++)
                        {
                            if (grid.Columns[gid].TotalSummaries[index].Item.SummaryType == SummaryItemType.Count)
                            {
                                if (oCell.Text != "")
                                    oCell.Text = oCell.Text + Environment.NewLine;
                                if (grid.Columns[gid].TotalSummaries[index].Column.FieldName != repColumns[j].FieldName)
                                    oCell.Text = oCell.Text + grid.Columns[gid].TotalSummaries[index].Column.HeaderCaption + ":";

                                var val = grid.Columns[gid].TotalSummaries[index].Value;
                                if (val != null)
                                {
                                    oCell.Text = oCell.Text + String.Format("{0:" + DecimalExtension.GetCurrencyFormat(16, 0) + "}",
                                                     val);
                                    var tb = new XRBinding("Text", grid.Columns[gid].TotalSummaries[index],
                                                "Value");
                                    oCell.DataBindings.Add(tb);
                                    oCell.TextAlignment = repColumns[j].ContentAlignment;
                                }
                            }
                        }
                    }
                    else if (j == 0)
                        oCell.Text = Resources.GridSummaryCount;
                    else
                        oCell.Text = "";

                    oRow.Cells.Add(oCell);
                }

                xrMainTable.Rows.Add(oRow);
            }

            // The Max row, and the Min row after it, repeat the Average layout for their own
            // summary type and label.
            if (maxexist)
            {
                oRow = new XRTableRow { BackColor = System.Drawing.Color.LightGray, Borders = BorderSide.All };
                if (lines)
                    oRow.BorderColor = System.Drawing.Color.LightSteelBlue;
                else
                    oRow.BorderColor = System.Drawing.Color.White;
                oRow.Padding = new PaddingInfo(3, 3, 5, 5);
                oRow.Font = dxf;

                for (j = 0; j <= repColumns.Count- 1; j++)
                {
                    oCell = new XRTableCell {Padding = new PaddingInfo(3, 3, 3, 3), Multiline = true};

                    if (widthResize)
                    {
                        oCell.Weight = repColumns[j].WidthF;
                    }
                    else
                    {
                        oCell.WidthF = repColumns[j].WidthF;
                    }

                    var gid = repColumns[j].GridIndex;
                    if (grid.Columns[gid].HasTotalSummaries)
                    {
                        for (int index = 0; index <= grid.Columns[gid].TotalSummaries.Count - 1; index++)
                        {
                            if (grid.Columns[gid].TotalSummaries[index].Item.SummaryType == SummaryItemType.Max)
                            {
                                if (oCell.Text != "")
                                    oCell.Text = oCell.Text + Environment.NewLine;
                                if (grid.Columns[gid].TotalSummaries[index].Column.FieldName != repColumns[j].FieldName)
                                    oCell.Text = oCell.Text + grid.Columns[gid].TotalSummaries[index].Column.HeaderCaption + ":";

                                var val = grid.Columns[gid].TotalSummaries[index].Value;
                                if (val != null)
                                {
                                    if (grid.Columns[gid].TotalSummaries[index].Column.EditSettings != null &&
                                        grid.Columns[gid].TotalSummaries[index].Column.EditSettings.DisplayFormat != ""
                                        )
                                    {
                                        oCell. Text = oCell.Text + String.Format(
                                                             grid.Columns[gid].TotalSummaries[index].Column.EditSettings
                                                                 .DisplayFormat, val);
                                        var tb = new XRBinding("Text", grid.Columns[gid].TotalSummaries[index],
                                                "Value");
                                        tb.FormatString = grid.Columns[gid].TotalSummaries[index].Column.EditSettings
                                            .DisplayFormat;
                                        oCell.DataBindings.Add(tb);
                                    }
                                    else
                                    {
                                        oCell.Text = oCell.Text + val.ToString();
                                    }

                                    oCell.TextAlignment = repColumns[j].ContentAlignment;
                                }
                            }
                        }
                    }
                    else if (j == 0)
                        oCell.Text = Resources.GridSummaryMax;
                    else
                        oCell.Text = "";

                    oRow.Cells.Add(oCell);
                }

                xrMainTable.Rows.Add(oRow);
            }

            if (minexist)
            {
                oRow = new XRTableRow { BackColor = System.Drawing.Color.LightGray, Borders = BorderSide.All };
                if (lines)
                    oRow.BorderColor = System.Drawing.Color.LightSteelBlue;
                else
                    oRow.BorderColor = System.Drawing.Color.White;
                oRow.Padding = new PaddingInfo(3, 3, 5, 5);
                oRow.Font = dxf;

                for (j = 0; j <= repColumns.Count- 1; j++)
                {
                    oCell = new XRTableCell {Padding = new PaddingInfo(3, 3, 3, 3), Multiline = true};

                    if (widthResize)
                    {
                        oCell.Weight = repColumns[j].WidthF;
                    }
                    else
                    {
                        oCell.WidthF = repColumns[j].WidthF;
                    }

                    var gid = repColumns[j].GridIndex;
                    if (grid.Columns[gid].HasTotalSummaries)
                    {
                        for (int index = 0; index <= grid.Columns[gid].TotalSummaries.Count - 1; index++)
                        {
                            if (grid.Columns[gid].TotalSummaries[index].Item.SummaryType == SummaryItemType.Min)
                            {
                                if (oCell.Text != "")
                                    oCell.Text = oCell. Text + Environment.NewLine;
                                if (grid.Columns[gid].TotalSummaries[index].Column.FieldName != repColumns[j].FieldName)
                                    oCell.Text = oCell.Text + grid.Columns[gid].TotalSummaries[index].Column.HeaderCaption + ":";

                                var val = grid.Columns[gid].TotalSummaries[index].Value;
                                if (val != null)
                                {
                                    if (grid.Columns[gid].TotalSummaries[index].Column.EditSettings != null &&
                                        grid.Columns[gid].TotalSummaries[index].Column.EditSettings.DisplayFormat != ""
                                        )
                                    {
                                        oCell.Text = oCell.Text + String.Format(
                                                             grid.Columns[gid].TotalSummaries[index].Column.EditSettings
                                                                 .DisplayFormat, val);
                                        var tb = new XRBinding("Text", grid.Columns[gid].TotalSummaries[index],
                                                    "Value");
                                        tb.FormatString = grid.Columns[gid].TotalSummaries[index].Column.EditSettings
                                            .DisplayFormat;
                                        oCell.DataBindings.Add(tb);
                                    }
                                    else
                                    {
                                        oCell.Text = oCell.Text + val.ToString();
                                    }

                                    oCell.TextAlignment = repColumns[j].ContentAlignment;
                                }
                            }
                        }
                    }
                    else if (j == 0)
                        oCell.Text = Resources.GridSummaryMin;
                    else
                        oCell.Text = "";
                    oRow.Cells.Add(oCell);
                }

                xrMainTable.Rows.Add(oRow);
            }
            
            // The Custom row appears only when selected rows are printed. Its first-cell label is
            // the same Total label as the Sum row.
            if (customexist)
            {
                oRow = new XRTableRow { BackColor = System.Drawing.Color.LightGray, Borders = BorderSide.All};
                if (lines)
                    oRow.BorderColor = System.Drawing.Color.LightSteelBlue;
                else
                    oRow.BorderColor = System.Drawing.Color.White;
                oRow.Padding = new PaddingInfo(3, 3, 3, 3);
                oRow.Font = dxf;

                for (j = 0; j <= repColumns.Count- 1; j++)
                {
                    oCell = new XRTableCell {Padding = new PaddingInfo(3, 3, 3, 3), Text = "", Multiline = true};

                    if (widthResize)
                    {
                        oCell.Weight = repColumns[j].WidthF;
                    }
                    else
                    {
                        oCell.WidthF = repColumns[j].WidthF;
                    }

                    var gid = repColumns[j].GridIndex;
                    if (grid.Columns[gid].HasTotalSummaries)
                    {
                        for (int index = 0; index <= grid.Columns[gid].TotalSummaries.Count - 1; index++)
                        {
                            if (grid.Columns[gid].TotalSummaries[index].Item.SummaryType == SummaryItemType.Custom)
                            {
                                // Unlike the other rows, this separator check treats
                                // whitespace-only text as empty.
                                if (!string.IsNullOrWhiteSpace(oCell.Text))
                                    oCell.Text = oCell.Text + Environment.NewLine;
                                if (grid.Columns[gid].TotalSummaries[index].Column.FieldName != repColumns[j].FieldName)
                                    oCell.Text = oCell.Text + grid.Columns[gid].TotalSummaries[index].Column.HeaderCaption + ":";

                                var val = grid.Columns[gid].TotalSummaries[index].Value;
                                if (val != null)
                                {
                                    if (grid.Columns[gid].TotalSummaries[index].Column.EditSettings != null &&
                                        grid.Columns[gid].TotalSummaries[index].Column.EditSettings.DisplayFormat != "")
                                    {
                                        oCell.Text = oCell.Text + String.Format(grid.Columns[gid].TotalSummaries[index].Column.EditSettings.DisplayFormat, val);
                                        var tb = new XRBinding("Text", grid.Columns[gid].TotalSummaries[index],
                                            "Value");
                                        tb.FormatString = grid.Columns[gid].TotalSummaries[index].Column.EditSettings.DisplayFormat;
                                        oCell.DataBindings.Add(tb);
                                    }
                                    else
                                    {
                                        oCell.Text = oCell.Text + val.ToString();
                                    }

                                    oCell.TextAlignment = repColumns[j].ContentAlignment;
                                }
                            }
                        }
                    }
                    else if (j == 0)
                        oCell.Text = Resources.Total;
                    else
                        oCell.Text = "";

                    oRow.Cells.Add(oCell);
                }

                xrMainTable.Rows.Add(oRow);
            }
            
            // The totals table goes into the last detail report band, after all data and group
            // bands.
            xrMainTable.EndInit();
            drb = new DetailReportBand();
            db = new DetailBand();
            drb.Bands.Add(db);
            db.Controls.Add(xrMainTable);
            db.HeightF = xrMainTable.HeightF;
            _report.Bands.Add(drb);
            


            // The date box is 313 wide. The page-number box starts at that offset and fills the
            // rest of the printable width, whether or not the date is printed.
            XRPageInfo xrPageInfo1 = new XRPageInfo {Size = new System.Drawing.Size(313, 23)};
                
            // The footer is cleared and collapsed to zero height, then set to 29 high when a date
            // or page numbers are printed.
            _report.RepPageFooter.Controls.Clear();
            _report.RepPageFooter.Height = 0;
            _report.RepPageFooter.Name = "PageFooter";

            if (printInfo.PrintDate)
            {
                // Footer text uses the same bold font as the totals rows.
                xrPageInfo1.Font = dxf;
                xrPageInfo1.Name = "xrPageInfo1";
                xrPageInfo1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
                xrPageInfo1.PageInfo = PageInfo.DateTime;
                xrPageInfo1.TextAlignment = TextAlignment.BottomLeft;

                
                _report.RepPageFooter.Controls.Add(xrPageInfo1);
                _report.RepPageFooter.Height = 29;
            }

            if (printInfo.PrintPageNumbers)
            {
                var xrPageInfo2 = new XRPageInfo();
                xrPageInfo2.Font = dxf;
                // The page-number text uses a format with two placeholders separated by a slash.
                xrPageInfo2.Format = "{0} / {1} " ;
                xrPageInfo2.Name = "xrPageInfo2";
                xrPageInfo2.TextAlignment = TextAlignment.BottomRight;
                xrPageInfo2.LeftF = xrPageInfo1.WidthF;
                xrPageInfo2.WidthF = repWidth - xrPageInfo1.WidthF;

                    _report.RepPageFooter.Controls.Add(xrPageInfo2);
                _report.RepPageFooter.Height = 29;
            }

            if (!string.IsNullOrWhiteSpace(ExportName)) 
                _report.Name = ExportName;
            // The document is generated before the window gets it, so the preview shows a finished
            // report. The report is returned whether or not it is shown.
            _report.CreateDocument();
            if (showReport)
            {
                report.PreviewControl.DocumentSource = _report;
                report.Show();
            }

            return _report;
        }
        #endregion

        #region Reports CreateDataTables

        /// <summary>
        /// Builds the DataTable for a data table segment. It has one column per report column,
        /// named by field and typed by the grid column's field type with Nullable unwrapped, so
        /// decimal? becomes decimal. Level and Font come last. GetTableRow returns values in this
        /// exact order, so the two must change together.
        /// </summary>
        private static DataTable CreateDataTable(List<AsTableReportColumn> repColumns, DataViewPanel dvp)
        {
            var dt = new DataTable();
            GridControl grid = dvp.InnerGrid();
            for (int i = 0; i <= repColumns.Count - 1; i++)
            {
                if (Nullable.GetUnderlyingType(grid.Columns[repColumns[i].GridIndex].FieldType) == null)
                {
                    dt.Columns.Add(repColumns[i].FieldName,
                        grid.Columns[repColumns[i].GridIndex].FieldType);
                }
                else
                {
                    dt.Columns.Add(repColumns[i].FieldName, Nullable.GetUnderlyingType(grid.Columns[repColumns[i].GridIndex].FieldType));
                }
            }

            // Level holds the PaddingInfo bound to the first cell in tree view, and Font holds the
            // per-row font bound to every cell.
            dt.Columns.Add("Level", typeof(PaddingInfo));
            dt.Columns.Add("Font", typeof(DXFont));
            return dt;
        }

        /// <summary>
        /// Builds the DataTable for a group table segment from the types in sdColTypes. Columns
        /// without an entry get the default string type, and bool columns are stored as string.
        /// DateTime and DateOnly become string for group columns not grouped by date, and DateTime
        /// otherwise. The dictionary itself is updated, with DateOnly replaced by DateTime.
        /// </summary>
        private static DataTable CreateGroupDataTable(List<AsTableReportColumn> repColumns, DataViewPanel dvp, Dictionary<int, Type> sdColTypes)
        {
            var dt = new DataTable();

            for (int i = 0; i <= repColumns.Count - 1; i++)
            {
                if (sdColTypes.ContainsKey(i))
                {
                    if (sdColTypes[i] == typeof(bool))
                        dt.Columns.Add(repColumns[i].FieldName, typeof(string));
                    else if ((sdColTypes[i] == typeof(DateTime) || sdColTypes[i] == typeof(DateOnly)))
                    {
                        // For example, a DateTime group column grouped by month is stored as text,
                        // while one grouped by date keeps DateTime.
                        if((repColumns[i].IsGroupColumn && dvp.Grid.Columns[repColumns[i].GridIndex].GroupInterval != ColumnGroupInterval.Date))
                            dt.Columns.Add(repColumns[i].FieldName, typeof(string));
                        else
                        {
                            if(sdColTypes[i]==typeof(DateOnly))
                                sdColTypes[i] = typeof( DateTime);
                            dt.Columns.Add(repColumns[i].FieldName, sdColTypes[i]);
                        }
                    }
                    else
                    {
                            if(sdColTypes[i]==typeof(DateOnly))
                                sdColTypes[i] = typeof( DateTime);
                            dt.Columns.Add(repColumns[i].FieldName, sdColTypes[i]);
                    }
                }else{
                    dt.Columns.Add(repColumns[i].FieldName);
                }
            }

            // Level and Font come last, matching the two trailing values that GetGroupRow appends.
            dt.Columns.Add("Level", typeof(PaddingInfo));
            dt.Columns.Add("Font", typeof(DXFont));
            return dt;
        }

        /// <summary>
        /// Reads one data row as an object array aligned with CreateDataTable. The array holds each
        /// report column's cell value, read through its grid column, followed by indentation
        /// padding and the font. With three report columns, the result has length 5.
        /// </summary>
        private static object[] GetTableRow(int rowHandle, List<AsTableReportColumn> repColumns, DataViewPanel dvp,
            string fontFamilyName, float fontSize)
        {
            dvp.InnerGrid().GetRow(rowHandle);
            var rData = new object[1];
            int rowsCount = 0;
            bool IsTreeView;
            var gc = dvp.InnerGrid().View as TreeListView;
            // Tree mode here requires the grid view to be the panel's TreeView.
            IsTreeView = gc != null && gc == dvp.TreeView;

            
            DXFontStyle style;
            DXFont dx;
            for (int i = 0; i <= repColumns.Count - 1; i++)
            {
                // Resizing before each write keeps the array exactly as long as the values written
                // so far.
                if (rowsCount > 0)
                    System.Array.Resize(ref rData, rowsCount + 1);
                rData[rowsCount] = dvp.InnerGrid().GetCellValue(rowHandle,
                    dvp.InnerGrid().Columns[repColumns[i].GridIndex]);
                rowsCount++;
            }

            // One more slot is added for Level; after it, a second slot is added for Font.
            Array.Resize(ref rData, rowsCount + 1);

            // Tree nodes are indented by 10 per level, so a node at level 2 gets left padding 20.
            // Other views get zero padding.
            if (IsTreeView)
                rData[rowsCount] = new PaddingInfo(dvp.TreeView.GetNodeByRowHandle(rowHandle).Level*10,
                    0, 0, 0, 96);
            else
                rData[rowsCount] = new PaddingInfo(0);

            Array.Resize(ref rData, rowsCount + 1 + 1);
            // In tree mode, non-leaf nodes are bold, based on the row's IsLeaf cell, which must
            // hold a bool. Every other row uses regular weight.
            if (IsTreeView)
            {
                if (!(bool)dvp.InnerGrid().GetCellValue(rowHandle, "IsLeaf"))
                {
                    style =DXFontStyle.Bold;
                    dx =new DXFont(fontFamilyName, fontSize, style);
                }
                else
                {
                    style =DXFontStyle.Regular;
                    dx =new DXFont(fontFamilyName, fontSize, style);
                }

                rData[rowsCount + 1] = dx;
            }
            else
            {
                style =DXFontStyle.Regular;
                dx =new DXFont(fontFamilyName, fontSize, style);
                rData[rowsCount + 1] = dx;
            }

            return rData;
        }

        /// <summary>
        /// Builds the values for one group row, aligned with CreateGroupDataTable. Plain columns
        /// start from the row's cell value, which becomes "" when it is null or the column is an
        /// image. In a MyTableView, a value is replaced by the display text whose group caption
        /// equals the column header; other views apply the display format. Summary columns build
        /// text from group summaries.
        /// </summary>
        private static object[] GetGroupRow(int rowHandle, List<AsTableReportColumn> repColumns,
            DataViewPanel dvp, string fontFamilyName, float fontSize)
        {
            dvp.InnerGrid().GetRow(rowHandle);
            var rData = new object[1];
            int rowsCount = 0;
            bool IsTreeView;
            var tv = dvp.InnerGrid().View as TreeListView;
            IsTreeView = tv != null && tv == dvp.TreeView;

            DXFontStyle style;
            DXFont dx;
            for (int i = 0; i <= repColumns.Count - 1; i++)
            {
                if (rowsCount > 0)
                    System.Array.Resize(ref rData, rowsCount + 1);
                if (!repColumns[i].IsSummary)
                {
                    rData[rowsCount] = dvp.InnerGrid().GetCellValue(rowHandle,
                        dvp.InnerGrid().Columns[repColumns[i].GridIndex]);
                    // Empty text stands in for missing values and images, which fits the string
                    // columns of the group DataTable.
                    if (rData[rowsCount] == null || repColumns[i].IsImage)
                        rData[rowsCount] = "";
                    else
                    {
                        if (dvp.Grid.View is MyTableView)
                        {
                            object[] objs = ((MyTableView) dvp.Grid.View).MyGetGroupRowDisplayText(rowHandle);
                            string[] captions = ((MyTableView)dvp.Grid.View).MyGetGroupRowCaptions(rowHandle);
                            // Each caption that does not match writes "", and the first match
                            // writes its display text and stops. The result is the matched text,
                            // or "" when no caption matches.
                            for (int ind = 0; ind <= captions.Length - 1; ind++)
                                if (captions[ind] == repColumns[i].Header)
                                {
                                    rData[rowsCount] = objs[ind];
                                    break;
                                }
                                else
                                {
                                    rData[rowsCount] = "";
                                }
                        }
                        else if (!string.IsNullOrEmpty(repColumns[i].DisplayFormat))
                            rData[rowsCount] = String.Format(repColumns[i].DisplayFormat, rData[rowsCount]);
                    }
                }
                else
                {
                    // A summary cell joins each visible group summary on this field as prefix plus
                    // value, one per line, and Sum has no prefix. For example, an Average of 12.5
                    // and a Count of 4 on the same field give two lines: the average label with
                    // 12.5, then the count label with 4.
                    rData[rowsCount] = "";
                    for (int j = 0; j <= dvp.Grid.GroupSummary.Count - 1; j++)
                    {
                        if (dvp.Grid.GroupSummary[j].Visible)
                        {
                            GridSummaryItem gsi = dvp.Grid.GroupSummary[j];
                            if (gsi.FieldName == repColumns[i].FieldName)
                            {
                                string pref;
                                switch (gsi.SummaryType)
                                {
                                    case SummaryItemType.Sum
                                        : pref = ""; break;
                                    case SummaryItemType.Average
                                        : pref = Resources.GridSummaryAvg + ": "; break;
                                    case SummaryItemType.Max
                                        : pref = Resources.GridSummaryMax + ": "; break;
                                    case SummaryItemType.Min
                                        : pref = Resources.GridSummaryMin + ": "; break;
                                    case SummaryItemType.Count
                                        : pref = Resources.GridSummaryCount + ": "; break;
                                    default: pref = ""; break;
                                } 
                                
                                var val = dvp.Grid.GetGroupSummaryValue(rowHandle, gsi);
                                // A newline is added only when text is already present, so the
                                // first summary starts the cell without an empty line.
                                rData[rowsCount] = rData[rowsCount].ToString() + (string.IsNullOrEmpty(rData[rowsCount].ToString())?"":Environment.NewLine)  + pref ;
                                if (val != null)
                                {
                                    if (!string.IsNullOrEmpty(repColumns[i].DisplayFormat))
                                        rData[rowsCount] = rData[rowsCount].ToString() + String.Format(repColumns[i].DisplayFormat,
                                            val) ;
                                    else
                                        rData[rowsCount] = rData[rowsCount].ToString() + val.ToString();
                                }
                            }
                        }
                    }
                }

                rowsCount++;
            }

            // The trailing Level and Font values follow the same rules as in GetTableRow.
            System.Array.Resize(ref rData, rowsCount + 1);
            if (IsTreeView)
                rData[rowsCount] = new PaddingInfo(dvp.TreeView.GetNodeByRowHandle(rowHandle).Level * 10,
                    0, 0, 0, 96);
            else
                rData[rowsCount] = new PaddingInfo(0);

            System.Array.Resize(ref rData, rowsCount + 1 + 1);
            if (IsTreeView)
            {
                if (!(bool)dvp.InnerGrid().GetCellValue(rowHandle, "IsLeaf"))
                {
                    style = DXFontStyle.Bold;
                    dx = new DXFont(fontFamilyName, fontSize, style);
                }
                else
                {
                    style = DXFontStyle.Regular;
                    dx = new DXFont(fontFamilyName, fontSize, style);
                }

                rData[rowsCount + 1] = dx;
            }
            else
            {
                style = DXFontStyle.Regular;
                dx = new DXFont(fontFamilyName, fontSize, style);
                rData[rowsCount + 1] = dx;
            }

            return rData;
        }
        #endregion
    }
}
