/*
 * Builds the report shown after importing goods from an exchange file. Above the table it lays out
 * a title, the file name and a blank line, then one table row per import result. Footer lines for
 * the rejected and imported counts follow, and each is added only when its count is non-zero. The
 * constructor does all the work from a header/footer list and the result rows, in the order the
 * window's import method produces them.
 */
using System.Windows;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Exchange;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Report;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.ASReport;
using QuataVik.SME.Trade.UI.DataViewDataProvider;
using QuataVik.SME.Trade.UI.DataViewModels;
using Microsoft.Office.Interop.Excel;
using DataTable = System.Data.DataTable;
using Exception = System.Exception;
using TradeResources = QuataVik.SME.Trade.Common.Resources;
using Resources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.ReportViewers;

public class ImportDataFromASAccountantReportViewer : AsReport
{
    public override string Name => "ImportDataFromASAccountantReportViewer";

    public override string Caption()
    {
        return TradeResources.ImportDataFromASAccountant;
    }

    /// <summary>
    /// The four columns are status, type, code and reason, with widths of 100, 165, 150 and 600.
    /// Their order must match the cell order in AddReportRow.
    /// </summary>
    private static List<AsRepColumn> GetListOfRepColumns()
    {
        List<AsRepColumn> repColumnsCollection = [];

        AsRepColumn column = new(Resources.Imported, 100)
        {
            ValuesStyle = AsRepColStyle.TextStyle,
            CaptionAlignment = TextAlignment.Center,
            DataAlignment = TextAlignment.Center
        };
        repColumnsCollection.Add(column);
        column = new AsRepColumn(Resources.TypeWord, 165)
        {
            ValuesStyle = AsRepColStyle.TextStyle,
            CaptionAlignment = TextAlignment.Center,
            DataAlignment = TextAlignment.Left
        };
        repColumnsCollection.Add(column);
        column = new AsRepColumn(Resources.Code, 150)
        {
            ValuesStyle = AsRepColStyle.TextStyle,
            CaptionAlignment = TextAlignment.Center,
            DataAlignment = TextAlignment.Left
        };
        repColumnsCollection.Add(column);
        column = new AsRepColumn(Resources.Reason, 600)
        {
            ValuesStyle = AsRepColStyle.TextStyle,
            CaptionAlignment = TextAlignment.Center,
            DataAlignment = TextAlignment.Left
        };
        repColumnsCollection.Add(column);

        return repColumnsCollection;
    }

    /// <summary>
    /// Cells are added in the same order as the columns from GetListOfRepColumns, so a row's values
    /// land under the right captions.
    /// </summary>
    private void AddReportRow(ImportDataFromASAccountantReportResult row)
    {
        List<AsRepRowCell> repRow = [];

        AsRepRowCell cell = new() { Value = row.Imported };
        repRow.Add(cell);
        cell = new AsRepRowCell { Value = row.Type };
        repRow.Add(cell);
        cell = new AsRepRowCell { Value = row.DocNumOrCode };
        repRow.Add(cell);
        cell = new AsRepRowCell { Value = row.Reason };
        repRow.Add(cell);

        ReportPanel.AddTableSpanRow(Name, repRow, AsRepRowStyle.StringRow);
    }

    #region Report Generation & Presentation

    /// <summary>
    /// repHeadersFooters is read by index: 0 is the file name, 1 is the rejected count and 2 is the
    /// imported count, stored as strings.
    /// </summary>
    public ImportDataFromASAccountantReportViewer(List<string> repHeadersFooters,
        List<ImportDataFromASAccountantReportResult> repRows)
    {
        // Four fixed header lines: the title, the file name, the blank line and the column header
        // row.
        ReportPanel.UnmovableHeaderLinesCount = 4;

        var titleCell = ReportPanel.AddString(TradeResources.DataImportFromASAccountant);
        titleCell.Alignment = TextAlignment.Center;
        titleCell.FontWeight = FontWeights.Bold;
        // The title is drawn 4 points larger than the base report font, and the file name 1 point
        // larger.
        titleCell.FontSize = Convert.ToInt32(TradeSettings.GetFontSize(false)) + 4;

        var fileCell = ReportPanel.AddString(repHeadersFooters[0]);
        fileCell.Alignment = TextAlignment.Center;
        fileCell.FontWeight = FontWeights.Bold;
        fileCell.FontSize = Convert.ToInt32(TradeSettings.GetFontSize(false)) + 1;

        ReportPanel.AddString("");

        ReportPanel.AddTableDefinition(Name, GetListOfRepColumns());
        ReportPanel.AddTableColumnsHeader(Name);

        foreach (var row in repRows)
            AddReportRow(row);

        // Each footer line also raises the fixed footer count, so with both counts non-zero two
        // lines stay pinned.
        if (Convert.ToInt32(repHeadersFooters[1]) != 0)
        {
            ReportPanel.UnmovableFooterLinesCount += 1;
            var notImportedCell = ReportPanel.AddString(string.Format(Resources.NotImportedItemsCount, repHeadersFooters[1]));
            notImportedCell.Alignment = TextAlignment.Left;
            notImportedCell.FontWeight = FontWeights.Bold;
            notImportedCell.FontSize = Convert.ToInt32(TradeSettings.GetFontSize(false));
        }

        if (Convert.ToInt32(repHeadersFooters[2]) != 0)
        {
            ReportPanel.UnmovableFooterLinesCount += 1;
            var importedCell = ReportPanel.AddString(string.Format(Resources.ImportedItemsCount, repHeadersFooters[2]));
            importedCell.Alignment = TextAlignment.Left;
            importedCell.FontSize = Convert.ToInt32(TradeSettings.GetFontSize(false));
        }
    }

    #endregion
}
