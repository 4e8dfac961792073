/*
 * Writes a DataTable into an existing workbook with DevExpress Spreadsheet, saves it over the same
 * file, and opens it with the shell. ExportToExcel loads the file, picks the worksheet, and lays
 * out an optional merged caption row, an optional column-header row, the data rows and any
 * per-column SUM formulas below them, raising ExportProgress after each data row. Start offsets
 * come from ExcelData.Settings, and the file extension sets both the load and the save format.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

using Quatavik.PrintTemplates2.Data;

using DevExpress.XtraSpreadsheet.Model;

namespace Quatavik.PrintTemplates2
{
    public class ExcelDataExporter
    {
        /// <summary>
        /// Raised synchronously after each data row; the same args object is reused for every row.
        /// </summary>
        public event ExportProgressEventHandler ExportProgress;

        public ExcelData ExcelData { get; }

        public ExcelDataExporter(ExcelData excelExportData)
        {
            ExcelData = excelExportData;
        }

        public void ExportToExcel()
        {
            var excelData = ExcelData.Settings;
            if (string.IsNullOrWhiteSpace(excelData.File))
            {
                throw new FileNotFoundException();
            }

            byte[] document = File.ReadAllBytes(excelData.File);

            using (DevExpress.Spreadsheet.Workbook workbook = new DevExpress.Spreadsheet.Workbook())
            {
                var extension = GetFileExtensionFormat(excelData.File);
                workbook.LoadDocument(document, extension);

                DevExpress.Spreadsheet.Worksheet workSheet;

                if (string.IsNullOrWhiteSpace(excelData.WorkSheet))
                {
                    workSheet = workbook.Worksheets.First();
                }
                else
                {
                    workSheet = workbook.Worksheets[excelData.WorkSheet];
                }

                // Offsets are zero-based. The one-based PositionColumn text becomes the column
                // offset kept in row, and PositionRow becomes the row offset kept in column; if
                // parsing fails the offset stays 0. For example, PositionRow "3" and
                // PositionColumn "2" start writing at B3.
                int row;
                if (int.TryParse(excelData.PositionColumn, out row) && row > 0)
                {
                    row--;
                }

                int column;
                if (int.TryParse(excelData.PositionRow, out column) && column > 0)
                {
                    column--;
                }

                if (!workbook.Styles.Contains("BoldStyle"))
                {
                    workbook.Styles.Add("BoldStyle");
                }

                workbook.Styles["BoldStyle"].Font.Bold = true;

                int columnCount = ExcelData.Data.Columns.Count;
                int rowCount = ExcelData.Data.Rows.Count;

                if (excelData.FillCaption)
                {
                    // FromLTRB takes the left column, top row, right column and bottom row, so the
                    // caption is one row spanning all data columns from the start cell; afterwards
                    // writing moves down one row.
                    var rangeCaption = workSheet.Range.FromLTRB(row, column, columnCount + row - 1, column);
                    rangeCaption.Merge();
                    rangeCaption.Font.Bold = true;
                    DevExpress.Spreadsheet.Formatting formatting = rangeCaption.BeginUpdateFormatting();
                    formatting.Alignment.Horizontal = DevExpress.Spreadsheet.SpreadsheetHorizontalAlignment.CenterContinuous;
                    formatting.Borders.SetAllBorders(System.Drawing.Color.Black, DevExpress.Spreadsheet.BorderLineStyle.Thin);
                    formatting.EndUpdate();
                    rangeCaption.Value = excelData.Caption;
                    column++;
                }

                if (excelData.FillColumnsCaptions)
                {
                    for (int i = 0; i < columnCount; i++)
                    {
                        // Header cells take the DataTable column captions on the current row, and
                        // writing then moves down one row.
                        var cell = workSheet.Cells[column, i + row];
                        cell.Value = ExcelData.Data.Columns[i].Caption;
                        cell.Font.Bold = true;
                        cell.Borders.SetOutsideBorders(System.Drawing.Color.Black, DevExpress.Spreadsheet.BorderLineStyle.Thin);
                    }
                    column++;
                }

                // In insert mode, rowCount − 1 rows are inserted below the first data row and
                // given its formatting and content, so the data pushes existing rows down instead
                // of overwriting them; a single row needs no insert.
                if (excelData.InsertMode && rowCount > 1)
                {
                    var firstRow = workSheet.Rows[column];
                    workSheet.Rows.Insert(column + 1, rowCount - 1, DevExpress.Spreadsheet.RowFormatMode.FormatAsPrevious);
                    int endRow = column + rowCount - 1;
                    var range = workSheet.Range.FromLTRB(firstRow.LeftColumnIndex, column + 1, firstRow.RightColumnIndex, endRow);
                    range.CopyFrom(workSheet.Rows[column], DevExpress.Spreadsheet.PasteSpecial.All);
                }

                var progressEventArgs = new ExportProgressEventArgs();
                for (int i = 0; i < rowCount; i++)
                {
                    for (int j = 0; j < columnCount; j++)
                    {
                        // Data cell (i, j) goes to sheet row column + i and sheet column row + j.
                        var cell = workSheet[i + column, j + row];
                        cell.SetValue(ExcelData.Data.Rows[i][j]);
                        if (excelData.DrawBorders)
                        {
                            cell.Borders.SetAllBorders(System.Drawing.Color.Black, DevExpress.Spreadsheet.BorderLineStyle.Thin);
                        }
                    }

                    progressEventArgs.Row = i + 1;
                    ExportProgress?.Invoke(this, progressEventArgs);
                }

                for (int i = 0; i < columnCount; i++)
                {
                    // Every DataTable column name needs an entry in ColumnsOptions, or the indexer
                    // throws KeyNotFoundException. The SUM goes in the row just after the data and
                    // uses one-based rows: with start row index 2 and five rows it is =SUM(C3:C7)
                    // in row 8 when c is "C".
                    if (ExcelData.ColumnsOptions[ExcelData.Data.Columns[i].ColumnName].HasSum)
                    {
                        string c = CellReferenceParser.ColumnIndexToString(i + row);
                        var cell = workSheet[rowCount + column, i + row];
                        cell.Formula = "=SUM(" + c + (column + 1) + ":" + c + (rowCount + column) + ")";
                    }
                }

                // Formulas are recalculated before the workbook is written back over the source
                // file in its original format.
                workSheet.Calculate();
                workbook.SaveDocument(excelData.File, extension);
                // Opens the saved file with its associated application; the returned Process is
                // disposed immediately, without waiting for it.
                using (Process.Start(new ProcessStartInfo(excelData.File) { UseShellExecute = true }))
                {
                }
            }
        }

        /// <summary>
        /// Picks the format from the lower-cased extension; only .xls, .xlsx, .xlsm and .xml are
        /// accepted, and anything else throws ArgumentException.
        /// </summary>
        private DevExpress.Spreadsheet.DocumentFormat GetFileExtensionFormat(string fileName)
        {
            if (string.IsNullOrWhiteSpace(fileName))
            {
                throw new Exception("File name is empty");
            }

            string extension = System.IO.Path.GetExtension(fileName).ToLower();
            switch (extension)
            {
                case ".xls":
                    return DevExpress.Spreadsheet.DocumentFormat.Xls;

                case ".xlsx":
                    return DevExpress.Spreadsheet.DocumentFormat.Xlsx;
                case ".xlsm":
                    return DevExpress.Spreadsheet.DocumentFormat.Xlsm;
                case ".xml":
                    return DevExpress.Spreadsheet.DocumentFormat.XmlSpreadsheet2003;
                default:
                    throw new ArgumentException("File format is incorrect");
            }
        }
    }
}
