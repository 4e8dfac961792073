/*
 * Tests the table and cell-style steps of SpreadsheetTemplateSubstitutorXlsx on workbooks built in
 * memory, through a subclass that exposes the protected methods. A row holding a %Grid.Column
 * marker is the table row. It is copied once per grid row together with its other cells and
 * formatting, the rows below shift down, and an empty grid removes it. A marker naming an unknown
 * grid, or two grids in one sheet, raises InvalidTemplateException.
 */
using System.Drawing;
using DevExpress.Spreadsheet;
using QuataVik.PrintTemplates;
using Spread.SheetCellStyle;
using Xunit;

namespace QuataVik.PrintTemplates.Tests;

public class SpreadsheetTemplateSubstitutorXlsxTests
{
    /// <summary>Opens the substitutor's protected table and style steps to a workbook built in memory.</summary>
    private sealed class Substitutor(IPrintTemplateSubstitution substitution) : SpreadsheetTemplateSubstitutorXlsx(substitution)
    {
        public void FillTables(Workbook workbook) => SubstituteTables(workbook);
        public void Style(Cell cell, SpreadSheetCellStyle style) => ApplyCellStyle(cell, style);
    }

    /// <summary>
    /// Builds a grid named Items with one Name column and rows Item0, Item1 and so on.
    /// </summary>
    private static PrintTemplateSubstitution Items(int rows)
    {
        var substitution = new PrintTemplateSubstitution();
        var grid = substitution.GridSubstitutions.Add("Items");
        grid.AddColumn("Name", "Name");
        for (var i = 0; i < rows; i++)
        {
            grid.AddRow();
            grid.SetValue(i, "Name", "Item" + i);
        }
        return substitution;
    }

    [Fact]
    public void TableRowIsRepeatedPerGridRowAndRowsBelowMoveDown()
    {
        var workbook = new Workbook();
        var sheet = workbook.Worksheets[0];
        sheet[0, 0].Value = "Header";
        sheet[1, 0].Value = "%Items.Name";
        sheet[1, 1].Value = "pcs";
        sheet[1, 0].Font.Bold = true;
        sheet[2, 0].Value = "Footer";

        // Three grid rows replace one template row, so the rows below move down by two.
        new Substitutor(Items(3)).FillTables(workbook);

        Assert.Equal(["Item0", "Item1", "Item2"], [sheet[1, 0].DisplayText, sheet[2, 0].DisplayText, sheet[3, 0].DisplayText]);
        // The plain text pcs beside the marker is copied into every new row, the last of which is
        // row 3.
        Assert.Equal("pcs", sheet[3, 1].DisplayText);
        // The marker cell's formatting is copied along with it.
        Assert.True(sheet[3, 0].Font.Bold);
        // Footer moves from row 2 to row 4.
        Assert.Equal("Footer", sheet[4, 0].DisplayText);
    }

    [Fact]
    public void EmptyGridRemovesTableRow()
    {
        var workbook = new Workbook();
        var sheet = workbook.Worksheets[0];
        sheet[0, 0].Value = "%Items.Name";
        sheet[1, 0].Value = "Footer";

        new Substitutor(Items(0)).FillTables(workbook);

        // With no grid rows the template row is deleted, and Footer moves up to row 0.
        Assert.Equal("Footer", sheet[0, 0].DisplayText);
    }

    [Fact]
    public void BadTableRowsThrow()
    {
        var unknown = new Workbook();
        unknown.Worksheets[0][0, 0].Value = "%Nope.Name";
        // The grid a marker names must exist in the substitution.
        var unknownError = Assert.Throws<InvalidTemplateException>(() => new Substitutor(Items(1)).FillTables(unknown));
        Assert.Equal("Invalid grid substitution Nope.", unknownError.Message);

        var substitution = Items(1);
        substitution.GridSubstitutions.Add("Other").AddColumn("Name", "Name");
        var sideBySide = new Workbook();
        sideBySide.Worksheets[0][0, 0].Value = "%Items.Name";
        sideBySide.Worksheets[0][0, 1].Value = "%Other.Name";
        // Two different grids in one sheet are refused, even when both exist.
        var error = Assert.Throws<InvalidTemplateException>(() => new Substitutor(substitution).FillTables(sideBySide));
        Assert.Equal("To generate this template, you have to define only one table.", error.Message);
    }

    [Fact]
    public void CellStyleSetsOnlyDefinedFlagsAndColours()
    {
        var cell = new Workbook().Worksheets[0][0, 0];
        cell.Font.Italic = true;
        cell.Font.UnderlineType = UnderlineType.Single;

        // Flags are strings: "1" sets Bold and "0" clears Italic. Underline is not given, so the
        // cell keeps its single underline. Colours are accepted both as hex and as a name.
        new Substitutor(Items(0)).Style(cell, new SpreadSheetCellStyle { Bold = "1", Italic = "0", Color = "#FF0000", BackColor = "Yellow" });

        Assert.True(cell.Font.Bold);
        Assert.False(cell.Font.Italic);
        Assert.Equal(UnderlineType.Single, cell.Font.UnderlineType);
        Assert.Equal(Color.Red.ToArgb(), cell.Font.Color.ToArgb());
        Assert.Equal(PatternType.Solid, cell.Fill.PatternType);
        // Setting BackColor also sets the fill pattern to Solid.
        Assert.Equal(Color.Yellow.ToArgb(), cell.Fill.BackgroundColor.ToArgb());
    }
}
