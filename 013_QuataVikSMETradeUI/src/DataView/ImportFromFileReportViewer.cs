/*
 * Builds a read-only report of file-import errors from a dictionary of row numbers and reasons.
 * The constructor adds a bold centred title and a blank line, then defines a two-column table from
 * GetListOfRepColumns and adds its header row. It then appends one table row per dictionary entry
 * through AddReportRow. Refresh is turned off, so the report only ever shows the dictionary passed
 * to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Report;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Common.Extensions;
using Resources = QuataVik.SME.Trade.Common.Resources;


namespace QuataVik.SME.Trade.UI.DataView
{
    /// <summary>
    /// Отчет по ошибкам загрузки из файла
    /// </summary>
    public class ImportFromFileReportViewer : AsReport
    {
        public override string Caption()
        {
            return Resources.ImportFromFileErrors;
        }

		public override string Name
		{
			get { return "ImportFromFileReportViewer"; }
		}
		
		public ImportFromFileReportViewer(Dictionary<int, string> repRows)
		{
			AllowRefresh = false;
			// Three lines come before the data rows: the title, the blank line and the column
			// header.
			ReportPanel.UnmovableHeaderLinesCount = 3;
			var label = ReportPanel.AddString(Resources.ImportFromFileErrors, AsRepRowStyle.StringRow, null, 0);
			label.Alignment = TextAlignment.Center;
			label.FontWeight = FontWeights.Bold;
			// The title size is the value from Settings.GetFontSize(false) plus 4; for example, 12
			// becomes 16.
			label.FontSize = Convert.ToInt32(Core.UI.Settings.GetFontSize(false)) + 4;
			ReportPanel.AddString("", AsRepRowStyle.StringRow, null, 0);

			// The table is keyed by Name, and AddReportRow uses the same key, so the header and
			// the rows land in one table.
			ReportPanel.AddTableDefinition(this.Name, GetListOfRepColumns());
			ReportPanel.AddTableColumnsHeader(this.Name, null, null);
			// Rows come out in the dictionary's enumeration order, which is not sorted by row
			// number.
			foreach (var tt in repRows)
			{
				AddReportRow(tt.Key, tt.Value);
			}
		}		

		
		#region "Headers"
		private List<AsRepColumn> GetListOfRepColumns()
		{
			List<AsRepColumn> columns = new List<AsRepColumn>();
			var col = new AsRepColumn(Resources.EntPatternEditCRowNum, 70)
			{
				CaptionAlignment = TextAlignment.Center,
				ValuesStyle = AsRepColStyle.TextStyle,
				DataAlignment = TextAlignment.Center
			};
			columns.Add(col);
			col = new AsRepColumn(QuataVik.SME.Common.Resources.Reason, 600)
			{
				ValuesStyle = AsRepColStyle.TextStyle,
				CaptionAlignment = TextAlignment.Center,
				DataAlignment = TextAlignment.Left
			};
			columns.Add(col);

			return columns;
		}		
		#endregion "Headers"

		/// <summary>
		/// Cells must follow the column order from GetListOfRepColumns: the row number first, then
		/// the reason.
		/// </summary>
		private void AddReportRow(int lineNum, string reason)
		{
			List<AsRepRowCell> dataRow1 = new List<AsRepRowCell>();
			var sumCell = new AsRepRowCell { Value = lineNum};
			dataRow1.Add(sumCell);
			sumCell = new AsRepRowCell { Value = reason };
			dataRow1.Add(sumCell);
			
			ReportPanel.AddTableSpanRow(this.Name, dataRow1, AsRepRowStyle.TableRow, null);
			
		}
    }
}
