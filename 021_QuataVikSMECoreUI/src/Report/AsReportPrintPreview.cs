/*
 * Builds a DevExpress report from an AsReportViewer's header, body and footer rows, giving each
 * cell a font, borders, alignment, background and an Excel number format, and can show the result
 * in a preview window. CreateReport first reads the print settings from a PrintInfo looked up by
 * report name and sets paper, margins and orientation. It then adds a title table to the report
 * header and packs the rows into nested tables. Body rows collect in a sub-table. At each
 * page-break row that sub-table is wrapped into one row of an outer table. The outer table is
 * moved into a detail band, followed by an XRPageBreak, when page breaks are enabled or the
 * sub-table passes 30 rows. The _rep field keeps the last built report, and the width getters
 * measure that instance.
 */
using DevExpress.Xpf.Printing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System.Collections.Generic;
using QuataVik.SME.Common.Parameters;
using System.Drawing;

namespace QuataVik.SME.Core.UI.Report
{
    /// <summary>
    /// Wraps one AsReportViewer and turns it into a ReportGrid; each CreateReport call builds and
    /// keeps a new report.
    /// </summary>
    public class AsReportPrintPreview
    {
        /// <summary>
        /// Set once by the constructor; CreateReport reads its rows, captions, screen width,
        /// selection and page breaks.
        /// </summary>
        private AsReportViewer MyReport { get; set; }
        /// <summary>
        /// Replaced at the start of every CreateReport; PortraitWidth and LandscapeWidth measure
        /// whichever instance is held, including a default ReportGrid before the first build.
        /// </summary>
        private ReportGrid _rep = new ReportGrid();

        public AsReportPrintPreview(AsReportViewer sourceReport)
        {
            _rep = new ReportGrid();
            MyReport = sourceReport;
        }

        /// <summary>
        /// Counts the digits after the first '.' and treats a comma after the first character as a
        /// thousands separator. It returns a mask that shows negatives in red parentheses. For
        /// example, "1,234.56" gives Pos 5, decPlaces 2 and hasKM true, so it returns
        /// "#,##0.00_);[Red](#,##0.00)". "12.5" gives "###0.0_);[Red](###0.0)". A count of 2, or of
        /// 5 or more, falls to the two-decimal default.
        /// </summary>
        private static string GetExcelCurrencyFormat(string sValue)
        {
            int decPlaces;
            bool hasKM;

            int Pos = sValue.IndexOf('.');
            // Greater than zero rather than not -1, so a comma in the first position is not read
            // as a separator.
            hasKM = sValue.IndexOf(',') > 0;
            if (Pos == -1)
                decPlaces = 0;
            else
                decPlaces = sValue.Substring(Pos + 1).Length;
            // Text that does not parse as a decimal in the current culture gets "General",
            // whatever digits were counted above.
            if (decimal.TryParse(sValue, out _) == false)
                return "General";
            if (hasKM) // separate by '.000,000'... so use numericformat mask ie "#,##0.00_);[Red](#,##0.00)"
            {
                return decPlaces switch
                {
                    0 => "#,##0_);[Red](#,##0)",
                    1 => "#,##0.0_);[Red](#,##0.0)",
                    3 => "#,##0.000_);[Red](#,##0.000)",
                    4 => "#,##0.0000_);[Red](#,##0.0000)",
                    _ => "#,##0.00_);[Red](#,##0.00)",
                };
            }
            else
            {
                return decPlaces switch
                {
                    0 => "###0_);[Red](###0)",
                    1 => "###0.0_);[Red](###0.0)",
                    3 => "###0.000_);[Red](###0.000)",
                    4 => "###0.0000_);[Red](###0.0000)",
                    _ => "###0.00_);[Red](###0.00)",
                };
            }
        }

        /// <summary>
        /// Builds, lays out and renders the report and returns it whether or not it is shown. When
        /// isPreview is false, the layout uses a custom 20000-high page, a fixed 10000-wide table,
        /// no fit-to-page, propWidth 1 and a 9-point minimum font. showDocumentMap controls the
        /// report and section bookmarks.
        /// </summary>
        public ReportGrid CreateReport(bool showReport, bool isPreview = true, bool showDocumentMap = true)
        {
            // The outer table. Each closed body section becomes one row of it, and it is replaced
            // by a fresh table of width oldWidth whenever it is moved into a detail band.
            XRTable geader = new XRTable();

            // Created up front but only given a document and shown when showReport is true.
            var docPreview = new DocumentPreviewWindow
            {
                Title = Settings.ParametersService.CompanyName() + " " + MyReport.Caption.ToString(),
            };

            _rep = new ReportGrid();
            // Supplies margins, orientation, header mode, grid lines, fit-to-page, page-break mode
            // and footer options for this report name.
            var entity = new PrintInfo(MyReport.ReportName);

            _rep.PaperKind = DevExpress.Drawing.Printing.DXPaperKind.A4;

            // Margins are scaled by 100 and truncated, so a setting of 0.75 becomes 75.
            _rep.Margins.Left = (int)(entity.MarginLeft * 100);
            _rep.Margins.Right = (int)(entity.MarginRight * 100);
            _rep.TopMargin.HeightF = (int)(entity.MarginTop * 100);
            _rep.BottomMargin.HeightF = (int)(entity.MarginBottom * 100);
            _rep.PaperKind = DevExpress.Drawing.Printing.DXPaperKind.A4;
            // Base point size for cells. Cells at or above the screen base size are shifted
            // relative to this value.
            var headerFont = 8.0;
            bool showBorders = entity.ShowLines;
            float Width = 0;
            // Any orientation text other than exactly "Landscape" gives portrait.
            if (entity.PaperOrientation == "Landscape")
                _rep.Landscape = true;
            else
                _rep.Landscape = false;

            float mainTableWidth;

            // Must follow the orientation step, because PageWidth depends on Landscape.
            if (isPreview)
                mainTableWidth = _rep.PageWidth - _rep.Margins.Left - _rep.Margins.Right;
            else
            {
                _rep.PaperKind = DevExpress.Drawing.Printing.DXPaperKind.Custom;
                _rep.PageHeight = 20000;
                mainTableWidth = 10000;
            }

            XRTable headerTable = new XRTable();
            headerTable.Padding = new PaddingInfo(3, 3, 1, 1, 96);
            headerTable.BeginInit();
            headerTable.WidthF = mainTableWidth;
            // Each line of the viewer's title becomes one row of the header table.
            var headerContent = MyReport.ReportTitle().Split(System.Environment.NewLine);
            Font titleFont;
            var fontFamily = Settings.FontFamily.Source;
            // The screen base font size, used later to translate on-screen cell sizes into print
            // sizes.
            var baseFont = Settings.GetFontSize(false);

            bool showHeader;
            string printheading = entity.PrintHeader;
            // "Always" prints the title, and "PrintIfOpen" prints it only while the details panel
            // is visible; any other value suppresses it.
            if (printheading == "Always" || (printheading == "PrintIfOpen" && MyReport.DetailsPanel.IsVisible))
                showHeader = true;
            else
                showHeader = false;

            if (showHeader)
            {
                // The first title line is 11-point bold, later lines are 8-point bold, and the
                // second line gets extra top padding.
                for (int k = 0; k < headerContent.Length; k++)
                {
                    XRTableRow headerRow = new XRTableRow();
                    var treeText = headerContent[k].ToString();
                    XRTableCell titleCell = new XRTableCell
                    {
                        Text = treeText,
                    };

                    var cellFontStyle = FontStyle.Bold;
                    if (k == 0)
                        titleFont = new Font(fontFamily, 11, cellFontStyle);
                    else
                        titleFont = new Font(fontFamily, 8, cellFontStyle);

                    if (k == 1)
                        titleCell.Padding = new PaddingInfo(3, 3, 5, 1, 96f);

                    titleCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
                    titleCell.Font = titleFont;
                    headerRow.Cells.Add(titleCell);
                    headerTable.Rows.Add(headerRow);
                }
                headerTable.EndInit();
                _rep.ReportHeader.Controls.AddRange(new XRControl[] { headerTable });
            }

            if (showDocumentMap)
            {
                _rep.Bookmark = MyReport.Caption.ToString();
            }

            // Recomputed from the current page and margins, so in non-preview mode it can differ
            // from mainTableWidth.
            Width = _rep.PageWidth - _rep.Margins.Left - _rep.Margins.Right;

            // The current DetailReportBand. A new one is created and added after every page-break
            // row.
            var rep = new DetailReportBand();
            _rep.Bands.Add(rep);

            bool isFitToPage;

            if (isPreview)
                isFitToPage = entity.FitToPage;
            else
                isFitToPage = false;

            // The viewer's on-screen width. If it is zero, negative or NaN, the printable width is
            // used instead.
            var titleWidth = MyReport.PageWidth;

            if (titleWidth <= 0 || double.IsNaN(titleWidth))
                titleWidth = (double)Width;

            float oldWidth;
            double propWidth;

            // propWidth converts screen widths to print widths. With fit-to-page, Width 700
            // against titleWidth 1000 gives 0.7, which is below 1, so 0.75 is used. Width 1000
            // against 800 gives 1.25, so 0.9 is used. Without fit-to-page the factor is 0.9, and
            // in non-preview mode it is 1.
            if (!isPreview)
                propWidth = 1;
            else if (isFitToPage)
            {
                propWidth = Width / titleWidth;
                if (propWidth >= 1)
                    propWidth = 0.9;
                else
                    propWidth = 0.75;
            }
            else
                propWidth = 0.9;

            // With fit-to-page and a screen wider than the page, the table is clamped to the page
            // and cells share it by Weight. Otherwise, for example, titleWidth 800 times 0.9 gives
            // 720.
            if (titleWidth > Width && isFitToPage)
            {
                geader.WidthF = Width;
                oldWidth = Width;
            }
            else
            {

                geader.WidthF = (float)(titleWidth * propWidth);
                // Kept so that every replacement outer table gets the same width.
                oldWidth = geader.WidthF;
            }

            geader.Padding = new PaddingInfo(3, 3, 1, 1, 96f);

            // Keys are indexes into the list being printed; a row with a key closes a section, and
            // the value is that section's bookmark title. For a full print this map becomes the
            // viewer's own dictionary.
            var pageBreaks = new Dictionary<int, string>();
            geader.BeginInit();
            // Set only when a proper subset of rows is printed. It adds the selected-rows note to
            // the page header.
            var subTotalRowsPrint = false;
            var subRows = new XRTable();
            subRows.WidthF = geader.WidthF;
            subRows.BeginInit();
            // Pass 0 prints header rows, pass 1 body rows and pass 2 footer rows, all into the
            // same sub-table flow. Only pass 1 closes sections.
            for (int k = 0; k <= 2; k++)
            {
                List<AsRepRow> rowsToPrint;
                if (k == 0)
                    rowsToPrint = MyReport.headerRows;
                else if (k == 1)
                {
                    // The selection is used only when some but not all rows are selected;
                    // selecting every row prints everything with the original breaks. The keys
                    // index RepRows and are visited in dictionary order.
                    if (MyReport.SelectedRows.Count > 0 && MyReport.SelectedRows.Count < MyReport.RepRows.Count)
                    {
                        rowsToPrint = [];
                        foreach (var row in MyReport.SelectedRows.Keys)
                        {
                            rowsToPrint.Add(MyReport.RepRows[row]);
                            if (MyReport.pageBreaks.ContainsKey(row))
                            {
                                // The break is re-indexed to its position within the subset and
                                // given an empty title, so these sections get no bookmark.
                                pageBreaks.Add(rowsToPrint.Count - 1, "");
                            }
                        }
                        subTotalRowsPrint = true;
                    }
                    else
                    {
                        rowsToPrint = MyReport.RepRows;
                        pageBreaks = MyReport.pageBreaks;
                    }
                }
                else
                    rowsToPrint = MyReport.footerRows;

                // A null row list is skipped, and that pass adds nothing.
                if (rowsToPrint != null)
                {
                    for (int itemLoop = 0; itemLoop <= rowsToPrint.Count - 1; itemLoop++)
                    {
                        XRTableRow rowExportContainer = new XRTableRow();
                        rowExportContainer.WidthF = geader.WidthF;
                        var rowSource = rowsToPrint[itemLoop];
                        XRTableRow row = new XRTableRow();
                        row.WidthF = geader.WidthF;
                        for (int cellLoop = 0; cellLoop <= rowSource.RowCells.Count - 1; cellLoop++)
                        {

                            XRTableCell cell = new XRTableCell
                            {
                                Text = rowSource.RowCells[cellLoop].ValueToString
                            };
                            // A format set on the source cell wins; otherwise one is derived from
                            // the value style.
                            if (!string.IsNullOrWhiteSpace(rowSource.RowCells[cellLoop].XlsxFormatString))
                            {
                                cell.XlsxFormatString = rowSource.RowCells[cellLoop].XlsxFormatString;
                            }
                            else
                            {
                                var style = rowSource.RowCells[cellLoop].ValueStyle;
                                if (style == AsRepColStyle.TextStyle)
                                {
                                    // Text with a leading zero gets an all-zero mask of the same
                                    // trimmed length, so "00123" gets "00000" and keeps its zeros.
                                    // Other text gets the "@" text format.
                                    if (cell.Text.StartsWith('0'))
                                    {
                                        cell.XlsxFormatString = new string('0', cell.Text.Trim().Length);
                                    }
                                    else
                                    {
                                        cell.XlsxFormatString = "@"; // CELL_FORMAT_TEXT
                                    }
                                }
                                else if (style == AsRepColStyle.NumericStyle || style == AsRepColStyle.CurrencyStyle)
                                {
                                    cell.XlsxFormatString = GetExcelCurrencyFormat(cell.Text);
                                }
                                else if (style == AsRepColStyle.DateStyle)
                                {
                                    // Ten-character text is taken as a four-digit-year date; any
                                    // other length gets the two-digit-year mask.
                                    if (cell.Text.Length == 10)
                                        cell.XlsxFormatString = "dd/mm/yyyy";
                                    else
                                        cell.XlsxFormatString = "dd/mm/yy";
                                }
                                else
                                {
                                    cell.XlsxFormatString = "General";
                                }
                            }

                            FontStyle cellFontStyle = FontStyle.Regular;
                            // Bold and italic are combined by OR, so a cell can be both.
                            if (rowSource.RowCells[cellLoop].FontWeight == System.Windows.FontWeights.Bold)
                                cellFontStyle = FontStyle.Bold;
                            if (rowSource.RowCells[cellLoop].FontStyle == System.Windows.FontStyles.Italic)
                                cellFontStyle |= FontStyle.Italic;

                            double cellFontSize;
                            // At or above the base size, a cell keeps its offset from 8 points:
                            // with base 12, a 14-point cell prints at 10. Smaller sizes pass
                            // through unchanged.
                            if (rowSource.RowCells[cellLoop].FontSize >= baseFont)
                                cellFontSize = headerFont + (rowSource.RowCells[cellLoop].FontSize - baseFont);
                            else
                                cellFontSize = rowSource.RowCells[cellLoop].FontSize;

                            if (!isPreview && cellFontSize < 9)
                                cellFontSize = 9;

                            Font cellFont;
                            cellFont = new Font(fontFamily, (float)cellFontSize, cellFontStyle);
                            cell.Font = cellFont;
                            cell.Padding = new PaddingInfo(3, 3, 1, 1, 96f);

                            // Without fit-to-page, each cell gets its screen width times
                            // propWidth. With fit-to-page, the screen width becomes a Weight, so
                            // the cells split the table width in proportion.
                            if (isFitToPage == false)
                                cell.WidthF = (float)(rowSource.RowCells[cellLoop].WidthD * propWidth);
                            else
                                cell.Weight = (float)rowSource.RowCells[cellLoop].WidthD;


                            // Caption rows are light blue. With lines, the last cell also closes
                            // the right edge; without lines, they get white borders on all sides.
                            // The background copy below skips captions, so the blue stays.
                            if (rowSource.IsTableCaption)
                            {
                                if (showBorders)
                                {
                                    cell.BackColor = Color.LightBlue;
                                    if (cellLoop == rowSource.RowCells.Count - 1)
                                        cell.Borders = DevExpress.XtraPrinting.BorderSide.All;
                                    else
                                        cell.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top |
                                        DevExpress.XtraPrinting.BorderSide.Bottom;
                                    cell.BorderColor = Color.LightSteelBlue;
                                }
                                else
                                {
                                    cell.BackColor = Color.LightBlue;
                                    cell.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top |
                                    DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
                                    cell.BorderColor = Color.White;
                                }
                            }
                            else if (showBorders == true)
                            {
                                // The first row of a pass, or a row right after a break index,
                                // also gets a top border, because the row above it sits in a
                                // different sub-table.
                                if (itemLoop == 0 || pageBreaks.ContainsKey(itemLoop - 1))
                                {
                                    cell.Borders = DevExpress.XtraPrinting.BorderSide.Bottom | DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top;
                                    if (cellLoop == rowSource.RowCells.Count - 1)
                                        cell.Borders = DevExpress.XtraPrinting.BorderSide.Bottom | DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right;
                                }
                                else
                                {
                                    if (cellLoop == rowSource.RowCells.Count - 1)
                                        cell.Borders = DevExpress.XtraPrinting.BorderSide.Bottom | DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right;
                                    else
                                        cell.Borders = DevExpress.XtraPrinting.BorderSide.Bottom | DevExpress.XtraPrinting.BorderSide.Left;
                                }
                                cell.BorderColor = Color.LightSteelBlue;
                            }
                            else if (rowSource.RowCells[cellLoop].Borders != null && rowSource.RowCells[cellLoop].Borders.Count > 0)
                            {
                                if (rowSource.RowCells[cellLoop].Borders.Contains(BorderType.AllBorders))
                                {
                                    cell.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top |
                                        DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
                                }
                                else
                                {
                                    if (rowSource.RowCells[cellLoop].Borders.Contains(BorderType.LeftBorder))
                                        cell.Borders |= DevExpress.XtraPrinting.BorderSide.Left;
                                    if (rowSource.RowCells[cellLoop].Borders.Contains(BorderType.RightBorder))
                                        cell.Borders |= DevExpress.XtraPrinting.BorderSide.Right;
                                    if (rowSource.RowCells[cellLoop].Borders.Contains(BorderType.TopBorder))
                                        cell.Borders |= DevExpress.XtraPrinting.BorderSide.Top;
                                    if (rowSource.RowCells[cellLoop].Borders.Contains(BorderType.BottomBorder))
                                        cell.Borders |= DevExpress.XtraPrinting.BorderSide.Bottom;
                                }
                                cell.BorderColor = Color.Black;

                            }
                            else
                            {
                                // No lines and no per-cell borders: white borders on every side,
                                // so nothing visible is drawn.
                                cell.BorderColor = Color.White;
                                cell.Borders = DevExpress.XtraPrinting.BorderSide.Left |
                                    DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom;
                            }

                            cell.BorderWidth = 1;

                            // Justify or any other alignment falls back to top-left.
                            var cellAlignment = rowSource.RowCells[cellLoop].Alignment;
                            if (cellAlignment == System.Windows.TextAlignment.Right)
                                cell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
                            else if (cellAlignment == System.Windows.TextAlignment.Left)
                                cell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
                            else if (cellAlignment == System.Windows.TextAlignment.Center)
                                cell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
                            else
                                cell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;

                            var cellBacground = rowSource.RowCells[cellLoop].BackGround;
                            // Copies the WPF colour channel by channel for every non-caption row,
                            // overwriting any earlier BackColor.
                            if (!rowSource.IsTableCaption)
                            {
                                cell.BackColor = Color.FromArgb(cellBacground.A, cellBacground.R, cellBacground.G, cellBacground.B);
                            }
                            row.Cells.Add(cell);

                        }

                        subRows.Rows.Add(row);

                        // Only body rows whose index is a break key close the current sub-table
                        // section.
                        if (pageBreaks.ContainsKey(itemLoop) & k == 1)
                        {
                            string title = pageBreaks[itemLoop];
                            // Without real page breaks, a dotted top-border separator row is
                            // added. It has one cell per cell of the last row, each copying that
                            // cell's weight or width and holding "#" drawn in the row's BackColor.
                            if (!entity.EnablePageBreaks)
                            {
                                row = new XRTableRow
                                {
                                    WidthF = subRows.WidthF,
                                    Borders = BorderSide.Top,
                                    BorderColor = Color.Black,
                                    BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Dot
                                };

                                var subTotalRow = subRows.Rows.LastRow;
                                int subCellCount = subTotalRow.Cells.Count - 1;
                                for (int catLoop = 0; catLoop <= subCellCount; catLoop++)
                                {
                                    var tableCell = new XRTableCell();

                                    tableCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 10, 10, 96f);
                                    tableCell.HeightF = 20f;
                                    if (isFitToPage)
                                        tableCell.Weight = subTotalRow.Cells[catLoop].Weight;
                                    else
                                        tableCell.WidthF = subTotalRow.Cells[catLoop].WidthF;

                                    tableCell.Text = "#";
                                    tableCell.ForeColor = row.BackColor;
                                    row.Cells.Add(tableCell);
                                }

                                subRows.Rows.Add(row);
                            }
                            // The sub-table is finalised before it is wrapped into a cell of the
                            // outer table.
                            subRows.EndInit();

                            // The outer table is flushed into the current band's detail, followed
                            // by a page break, when breaks are enabled or the sub-table holds more
                            // than 30 rows. The separator row counts toward the 30.
                            if (subRows.Rows.Count > 30 || entity.EnablePageBreaks)
                            {
                                geader.EndInit();

                                // The first DetailBand is created lazily; later flushes into the
                                // same band add to Bands[0].
                                if (rep.Bands.Count == 0)
                                {
                                    rep.Bands.Add(new DetailBand()); // this detail band will contain master table (geader)                               
                                }

                                var detail = rep.Bands[0];

                                detail.Controls.Add(geader);
                                XRPageBreak pageBreak = new XRPageBreak
                                {
                                    TopF = geader.BottomF + 1,
                                };
                                detail.Controls.Add(pageBreak);

                                geader = new XRTable();
                                geader.WidthF = oldWidth;
                                geader.BeginInit();
                            }

                            // A new DetailReportBand is started after every break row, whether or
                            // not the outer table was flushed.
                            rep = new DetailReportBand();
                            _rep.Bands.Add(rep);
                            // The whole sub-table becomes the content of one cell. That cell is
                            // bookmarked with the section title only when the title is non-empty
                            // and the document map is on.
                            var detailbody = new XRTableCell();
                            detailbody.WidthF = geader.WidthF;
                            if (!string.IsNullOrEmpty(title) && subRows.Rows.Count > 0)
                            {
                                if (showDocumentMap)
                                {
                                    detailbody.Bookmark = title;
                                }
                            }
                            detailbody.Controls.Add(subRows);
                            rowExportContainer.Cells.Add(detailbody);
                            geader.Rows.Add(rowExportContainer);
                            // Starts a fresh sub-table for the next section, at the width of the
                            // current outer table.
                            subRows = new XRTable();
                            subRows.WidthF = geader.WidthF;
                            subRows.BeginInit();
                        }
                    }

                }
            }

            // Rows left after the last break are wrapped as the final row of the outer table and
            // placed in a new DetailBand.
            if (geader.Rows.Count > 0 || subRows.Rows.Count > 0)
            {
                subRows.EndInit();

                var row = new XRTableRow();
                var cell = new XRTableCell();
                cell.WidthF = geader.WidthF;
                cell.Controls.Add(subRows);
                row.Cells.Add(cell);
                geader.Rows.Add(row);
                geader.EndInit();

                DetailBand detailBand = new DetailBand();

                // If the current DetailReportBand already holds a band, a new one is used.
                if (rep.Bands.Count > 0)
                    rep = new DetailReportBand();

                rep.Bands.Add(detailBand);
                detailBand.Controls.Add(geader);
                _rep.Bands.Add(rep);
            }

            // The note spans the rounded printable width and replaces anything already in the page
            // header.
            if (subTotalRowsPrint)
            {
                var printSelectedRows = new XRLabel
                {
                    Text = Common.Resources.PrintSelectedRows,
                    Size = new Size((int)System.Math.Round(Width), 23),
                };

                _rep.PageHeader.Controls.Clear();
                _rep.PageHeader.Controls.Add(printSelectedRows);
                printSelectedRows.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            }

            //============================================ Page Info  ==========================================
            var pi1 = new XRPageInfo();
            // pi2 carries the date and time, and pi1 the page numbers; the footer is cleared
            // before either is added.
            var pi2 = new XRPageInfo();

            _rep.PageFooter.Controls.Clear();

            // The date block's fixed 313 width also sets where the page-number block starts.
            pi2.Size = new Size(313, 23);

            if (entity.PrintDate)
            {
                _rep.PageFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { pi2 });
                pi2.Name = "xrPageInfo1";
                pi2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
                pi2.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;

                pi2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            }

            _rep.PageFooter.Name = "PageFooter";
            if (entity.PrintPageNumbers)
            {
                _rep.PageFooter.Controls.AddRange(new XRControl[] { pi1 });
                // Shows the current page and the total, such as "3 / 10".
                pi1.Format = "{0} / {1} ";
                pi1.Name = "xrPageInfo2";
                pi1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomRight;
                // Placed to the right of the date block's width even when no date is printed, and
                // right-aligned across the remaining printable width.
                pi1.LeftF = pi2.WidthF;
                pi1.WidthF = (float)Width - pi2.WidthF;
            }

            // The footer is 29 high when it holds any page info, and collapses to 0 when it holds
            // none.
            if (entity.PrintDate || entity.PrintPageNumbers)
                _rep.PageFooter.Height = 29;
            else
                _rep.PageFooter.Height = 0;

            // An empty export name leaves the report's default name in place.
            if (MyReport.ExportName != "")
                _rep.Name = MyReport.ExportName;

            // The root bookmark is set again just before rendering so that it heads the document
            // map.
            if (showDocumentMap)
            {
                _rep.Bookmark = MyReport.Caption.ToString();
            }

            // The pages must be generated before bookmarks are adjusted and before the preview
            // receives the document.
            _rep.CreateDocument();

            if (showDocumentMap)
            {
                _rep.AdjustBookmarks();
            }

            if (showReport)
            {
                docPreview.PreviewControl.DocumentSource = _rep;
                docPreview.Show();
            }

            return _rep;
        }

        public bool Landscape { get; set; }

        /// <summary>
        /// Reports the printable width in portrait by switching the held report to portrait,
        /// measuring, and restoring its orientation. The result depends on whichever report _rep
        /// holds at the time.
        /// </summary>
        public float PortraitWidth
        {
            get
            {
                var orientation = _rep.Landscape;
                _rep.Landscape = false;
                var width = _rep.PageWidth - _rep.Margins.Left - _rep.Margins.Right;
                _rep.Landscape = orientation;

                return width;
            }
        }

        /// <summary>
        /// The landscape version of PortraitWidth: it switches to landscape, measures page width
        /// minus left and right margins, then restores the previous orientation.
        /// </summary>
        public float LandscapeWidth
        {
            get
            {
                var orientation = _rep.Landscape;
                _rep.Landscape = true;
                var width = _rep.PageWidth - _rep.Margins.Left - _rep.Margins.Right;
                _rep.Landscape = orientation;

                return width;
            }
        }
    }
}
