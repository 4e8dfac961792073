/*
 * Fills table rows of an XLSX workbook from grid substitutions. SubstituteTables can first protect
 * the workbook and each sheet with one random password. It then scans each sheet from its last
 * used row upward. FindTableDefinition finds the next row holding a table placeholder, and
 * IsValidTableDefinition checks that the row names only one grid. SubstituteTable then expands
 * that row into one row per grid record, writing values and, when the grid enables them, styles
 * through ApplyCellStyle. Scanning upward keeps the rows inserted below the current one out of the
 * rest of the search.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using QuataVik.PrintTemplates.Interfaces;
using DevExpress.Spreadsheet;
using Spread;
using Spread.SheetCellStyle;
using Color = System.Drawing.Color;
using FontStyle = System.Drawing.FontStyle;
using Resources = Quatavik.PrintTemplates2.Resources;

namespace QuataVik.PrintTemplates
{
    public class SpreadsheetTemplateSubstitutorXlsx(
        IPrintTemplateSubstitution printTemplateSubstitution,
        string outputFormat = "",
        string outputPassword = "",
        bool protect = false,
        bool check = false)
        : SpreadsheetTemplateSubstitutorBase(printTemplateSubstitution, "XLSX", outputFormat, outputPassword, check)
    {
        /// <summary>
        /// Set from the constructor's protect argument and read only in SubstituteTables.
        /// </summary>
        private bool Protect { get; set; } = protect;

        protected override void SubstituteTables(Workbook workbook)
        {
            // pass stays empty when Protect is false; it is used only inside the Protect branches.
            var pass = string.Empty;
            if (Protect)
            {
                // A fresh GUID is made on each call and kept only in this local, so the method
                // neither returns nor stores the password.
                pass = Guid.NewGuid().ToString();
                // The two true arguments lock the workbook structure and its windows.
                workbook.Protect(pass, true, true);
            }

            foreach (var sheet in workbook.Sheets.Cast<Worksheet>())
            {
                if (Protect)
                {
                    // Each sheet is protected with the same password as the workbook.
                    sheet.Protect(pass, WorksheetProtectionPermissions.Objects | WorksheetProtectionPermissions.Scenarios);
                }

                // Start at the last used row and walk toward row 0. SubstituteTable inserts rows
                // only below the row it handles, so the rows still to be searched keep their
                // indices.
                var findStartFromRowIndex = sheet.Rows.LastUsedIndex;
                // FindTableDefinition moves the index by ref to the row it found, so inside the
                // loop the index points at the template row being handled.
                while (FindTableDefinition(sheet, ref findStartFromRowIndex, out var gridName))
                {
                    // Every grid named in a sheet must have a substitution; an unknown name stops
                    // the whole run with InvalidTemplateException.
                    if (!PrintTemplateSubstitution
                            .GridSubstitutions
                            .Substitutions
                            .ContainsKey(gridName))
                    {
                        throw new InvalidTemplateException(
                            string.Format(Resources.Resource.InvalidGridSubstitution, gridName));
                    }

                    // A row that mixes placeholders of two grids cannot be expanded as one block
                    // of rows, so it is rejected.
                    if (!IsValidTableDefinition(sheet, findStartFromRowIndex))
                    {
                        throw new InvalidTemplateException(Resources.Resource.SideBySideTables);
                    }

                    SubstituteTable(sheet, findStartFromRowIndex, gridName);
                    // Step past the handled row; rows it added lie below and are never revisited.
                    // If the row was removed for an empty grid, the rows above keep their indices,
                    // so the decremented value still points at the next row up.
                    findStartFromRowIndex--;
                }
            }
        }

        /// <summary>
        /// Searches from findStartFromRowIndex down to row 0 and stops at the first row with a
        /// placeholder, leaving the index on that row and returning its grid name; if none is found
        /// it returns false, with the index at -1 and an empty name.
        /// </summary>
        protected bool FindTableDefinition(Worksheet sheet, ref int findStartFromRowIndex, out string foundGridName)
        {
            foundGridName = string.Empty;
            while (findStartFromRowIndex >= 0)
            {
                // Only existing cells are visited, and within a row the first placeholder met
                // decides the grid name.
                foreach (Cell cell in sheet.Rows[findStartFromRowIndex].ExistingCells)
                {
                    if (cell.Value.IsText)
                    {
                        // Rich text is matched run by run rather than on the joined cell text.
                        if (cell.HasRichText)
                        {
                            foreach (RichTextRun run in cell.GetRichText().Runs)
                            {
                                if (TryParseTableColumnDefinition(run.Text, out foundGridName, out _))
                                {
                                    return true;
                                }
                            }
                        }
                        else
                        {
                            if (TryParseTableColumnDefinition(cell.Value.TextValue, out foundGridName, out _))
                            {
                                return true;
                            }
                        }
                    }
                }

                findStartFromRowIndex--;
            }

            return false;
        }

        /// <summary>
        /// Matches definition against TableRegEx and returns its TableName and ColumnName groups,
        /// or two empty strings when it does not match.
        /// </summary>
        protected bool TryParseTableColumnDefinition(string definition, out string tableName, out string columnName)
        {
            var match = TableRegEx.Match(definition);
            if (match.Success)
            {
                tableName = match.Groups["TableName"].Value;
                columnName = match.Groups["ColumnName"].Value;
            }
            else
            {
                tableName = string.Empty;
                columnName = string.Empty;
            }

            return match.Success;
        }

        /// <summary>
        /// Returns true only when the row has at least one placeholder and all the placeholders
        /// found name the same grid. A second, different name returns false at once, and a row
        /// without placeholders also returns false. In rich text only the first matching run of
        /// each cell counts.
        /// </summary>
        protected bool IsValidTableDefinition(Worksheet sheet, int checkRowIndex)
        {
            var currectTableName = string.Empty;
            string tableName = null;
            var parsed = false;
            foreach (var cell in sheet.Rows[checkRowIndex].ExistingCells)
            {
                if (cell.Value.IsText)
                {
                    if (cell.HasRichText)
                    {
                        foreach (RichTextRun run in cell.GetRichText().Runs)
                        {
                            parsed = TryParseTableColumnDefinition(run.Text, out tableName, out _);
                            if (parsed)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        parsed = TryParseTableColumnDefinition(cell.Value.TextValue, out tableName, out _);
                    }

                    if (parsed)
                    {
                        if (currectTableName == string.Empty)
                        {
                            currectTableName = tableName;
                        }
                        else if (tableName != currectTableName)
                        {
                            return false;
                        }
                    }
                }
            }

            return currectTableName != string.Empty;
        }


        /// <summary>
        /// Expands the template row at rowIndex in place into grid.RowCount rows. The template row
        /// becomes the first record, and rows copying its formatting are inserted beneath it.
        /// </summary>
        protected void SubstituteTable(Worksheet sheet, int rowIndex, string gridName)
        {
            var grid = PrintTemplateSubstitution.GridSubstitutions.Substitutions[gridName];
            bool processed;
            var destColumnName = string.Empty;
            // An empty grid removes the template row, so nothing of it remains in the output.
            if (grid.RowCount == 0)
            {
                sheet.Rows.Remove(rowIndex);
                return;
            }

            // Example: rowIndex 10 and RowCount 3 insert two rows at 11 and 12. Across the
            // template row's left to right column span, those rows receive its number formats,
            // borders, formats and column widths; values are not copied.
            if (grid.RowCount > 1)
            {
                var sourceRow = sheet.Rows[rowIndex];
                sheet.Rows.Insert(rowIndex + 1, grid.RowCount - 1, RowFormatMode.FormatAsNext);
                sheet.Range
                    .FromLTRB(sourceRow.LeftColumnIndex,
                        rowIndex + 1,
                        sourceRow.RightColumnIndex,
                        rowIndex + grid.RowCount - 1)
                    .CopyFrom(sheet.Rows[rowIndex],
                        PasteSpecial.NumberFormats | PasteSpecial.Borders | PasteSpecial.Formats | PasteSpecial.ColumnWidths);
            }

            // Only the template row's existing cells are read, and the new rows are written by
            // column index. Non-text cells are left alone, so their values appear only in the
            // first record's row.
            foreach (var currentCell in sheet.Rows[rowIndex].ExistingCells)
            {
                processed = false;
                if (currentCell.Value.IsText)
                {
                    if (currentCell.HasRichText)
                    {
                        foreach (RichTextRun run in currentCell.GetRichText().Runs)
                        {
                            // A cell counts as a placeholder if any of its runs parses, and the
                            // column name comes from the first matching run.
                            if (TryParseTableColumnDefinition(run.Text, out _, out destColumnName))
                            {
                                processed = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        if (TryParseTableColumnDefinition(currentCell.Value.TextValue, out _, out destColumnName))
                        {
                            processed = true;
                        }
                    }

                    var destColIndex = currentCell.ColumnIndex;
                    // The whole cell value is replaced by the grid value, so any other text around
                    // the placeholder in that cell is lost.
                    if (processed)
                    {
                        // Record i goes to row rowIndex + i, and its value passes through the
                        // grid's formatter.
                        for (var rowValueIndex = 0; rowValueIndex <= grid.RowCount - 1; rowValueIndex++)
                        {
                            sheet.Cells[rowIndex + rowValueIndex, destColIndex].SetValue(
                                grid.GetValueConsideringFormatter(rowValueIndex, destColumnName));

                            // Styles are applied per record only when the grid enables them;
                            // ApplyCellStyle skips a null style.
                            if (grid.UseStyles)
                            {
                                ApplyCellStyle(sheet.Cells[rowIndex + rowValueIndex,
                                    destColIndex],
                                    grid.GetStyle(rowValueIndex, destColumnName));
                            }
                        }
                    }
                    else
                    {
                        // Plain text cells are repeated unchanged into every record row.
                        var constText = currentCell.Value.TextValue;
                        for (var rowValueIndex = 0; rowValueIndex <= grid.RowCount - 1; rowValueIndex++)
                        {
                            sheet.Cells[rowIndex + rowValueIndex,
                                    destColIndex]
                                .SetValue(constText);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies a style whose flags are strings. For Bold, Italic and Underline, "2" keeps the
        /// cell's current setting, "1" turns it on and any other value turns it off.
        /// </summary>
        protected void ApplyCellStyle(Cell cell, SpreadSheetCellStyle style)
        {
            if (style == null)
            {
                return;
            }

            if (style.Bold != "2")
            {
                cell.Font.Bold = style.Bold == "1";
            }

            if (style.Italic != "2")
            {
                cell.Font.Italic = style.Italic == "1";
            }

            if (style.Underline != "2")
            {
                cell.Font.UnderlineType = style.Underline == "1"
                    ? UnderlineType.Single
                    : UnderlineType.None;
            }

            // Colours are parsed with ColorTranslator.FromHtml, so they take HTML forms such as
            // "#FF0000" or a named colour. A blank value keeps the current colour.
            if (!string.IsNullOrWhiteSpace(style.Color))
            {
                cell.Font.Color = ColorTranslator.FromHtml(style.Color);
            }

            if (!string.IsNullOrWhiteSpace(style.BackColor))
            {
                // The fill pattern is set to solid so that the background colour shows.
                cell.Fill.PatternType = PatternType.Solid;
                cell.Fill.BackgroundColor = ColorTranslator.FromHtml(style.BackColor);
            }
        }
    }
}
