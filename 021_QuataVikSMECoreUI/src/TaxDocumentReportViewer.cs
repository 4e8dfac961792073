/*
 * Builds read-only report screens that show the results of assigning numbers to documents or of
 * importing received tax invoices, with one table row per record. Each viewer's constructor does
 * all the work in a fixed order: a centered bold title, a centered period line from the first
 * header/footer string, a blank line, the table definition and column header, the data rows, and
 * then up to two footer count lines. In the assignment viewers, the column list and each row's
 * cell list must agree in count and order, and both depend on the short-mode flag, which the
 * constructor sets first. The import viewer and the second assignment viewer are declared as
 * nested classes of the first.
 */
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.ASReport;
using QuataVik.SME.Core.UI.Report;
using QuataVik.SME.Core.UI.Services;

using Resources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Core.UI;

/// <summary>
/// Assignment-result viewer. In short mode it drops the tax code and sum columns and uses the
/// transportation-document title.
/// </summary>
public class TaxDocumentReportViewer : AsReport
{
	/// <summary>
	/// Set once in the constructor before any column or row is built, because GetListOfRepColumns
	/// and AddReportRow both read it.
	/// </summary>
	private readonly bool _shortMode;
	/// <summary>
	/// This string identifies the table in every ReportPanel table call, so the definition, the
	/// header and the rows must all use the same value.
	/// </summary>
	public override string Name => "AssignTaxInvNums";
	/// <summary>
	/// Returns the same text that the constructor uses for the title line, chosen by the same flag.
	/// </summary>
	public override string Caption()
	{
		if(_shortMode)
			return Resources.AssignAccDocTransportationInvNums;
		return Resources.AssignTaxInvNums;
	}

	/// <summary>
	/// repHeadersFooters is read by index: entry 0 is the period caption, and entries 1 and 2 are
	/// counts held as text. A list with fewer than three entries throws
	/// ArgumentOutOfRangeException. Each count is parsed with Convert.ToInt32, so non-numeric text
	/// throws FormatException, while a null entry converts to 0 and its footer line is skipped.
	/// </summary>
	public TaxDocumentReportViewer(List<string> repHeadersFooters, List<AssignTaxInvNumsRepRow> repRows, bool shortMode)
	{
		// Must be assigned before GetListOfRepColumns and AddReportRow run below, because both
		// branch on it.
		_shortMode = shortMode;
		// The content comes only from the constructor arguments, so refreshing is turned off.
		AllowRefresh = false;
		ReportPanel.IsSpreadSheetMode = false;
		// Four lines stay pinned at the top: the title, the period caption, the blank spacer and
		// the table column header added below.
		ReportPanel.UnmovableHeaderLinesCount = 4;

		// The title uses the settings font size plus 4; for example, a size of 12 gives 16.
		var AssignedDocumentsCountHeader = ReportPanel.AddString(_shortMode ? Resources.AssignAccDocTransportationInvNums : Resources.AssignTaxInvNums, AsRepRowStyle.StringRow, null);
		AssignedDocumentsCountHeader.Alignment = System.Windows.TextAlignment.Center;
		AssignedDocumentsCountHeader.FontWeight = System.Windows.FontWeights.Bold;
		AssignedDocumentsCountHeader.FontSize = System.Convert.ToInt32(Settings.GetFontSize()) + 4;

		// The period caption is shown exactly as passed in entry 0, at the settings size plus 1.
		var periodCaption = ReportPanel.AddString(repHeadersFooters[0], AsRepRowStyle.StringRow, null);
		periodCaption.Alignment = System.Windows.TextAlignment.Center;
		periodCaption.FontWeight = System.Windows.FontWeights.Bold;
		periodCaption.FontSize = System.Convert.ToInt32(Settings.GetFontSize()) + 1;

		// Empty spacer line between the period caption and the table; it counts as one of the four
		// pinned header lines.
		ReportPanel.AddString(string.Empty, AsRepRowStyle.StringRow, null);

		// The definition must come before the column header and before every AddTableSpanRow call
		// that uses Name.
		ReportPanel.AddTableDefinition(Name, GetListOfRepColumns());
		ReportPanel.AddTableColumnsHeader(Name, null,null);
		// An empty repRows list still produces the title, the period line and the column header,
		// just with no data rows.
		foreach(var row in repRows)
			AddReportRow(row);

		// The footer count line appears only when the value is non-zero. For example, "3" renders
		// AssignedDocCount formatted with "3", while "0" adds nothing.
		if(System.Convert.ToInt32(repHeadersFooters[1]) != 0)
		{
			// Each added footer line also raises the pinned footer count, so when both counts are
			// non-zero, two footer lines stay fixed.
			ReportPanel.UnmovableFooterLinesCount += 1;
			var AssignedDocumentsCount = ReportPanel.AddString(string.Format(Resources.AssignedDocCount, repHeadersFooters[1]), AsRepRowStyle.StringRow, null);
			AssignedDocumentsCount.Alignment = System.Windows.TextAlignment.Left;
			AssignedDocumentsCount.FontSize = System.Convert.ToInt32(Settings.GetFontSize());
		}
		// The not-assigned count line comes after the assigned line and, unlike it, is bold.
		if(System.Convert.ToInt32(repHeadersFooters[2]) != 0)
		{
			ReportPanel.UnmovableFooterLinesCount += 1;
			var NONAssignedDocumentsCount = ReportPanel.AddString(string.Format(Resources.NotAssignedDocCount, repHeadersFooters[2]), AsRepRowStyle.StringRow, null);
			NONAssignedDocumentsCount.Alignment = System.Windows.TextAlignment.Left;
			NONAssignedDocumentsCount.FontWeight = System.Windows.FontWeights.Bold;
			NONAssignedDocumentsCount.FontSize = System.Convert.ToInt32(Settings.GetFontSize());
		}
	}

	/// <summary>
	/// Full mode yields six columns: date, tax code, sum, assigned, reason and document numbers.
	/// Short mode yields four, leaving out tax code and sum. Widths are fixed, for example 80 for
	/// the date and 310 for the reason.
	/// </summary>
	private List<AsRepColumn> GetListOfRepColumns()
	{
		var res = new List<AsRepColumn>();

		var clmnHour = new AsRepColumn(Resources.DateWord, 80)
		{
			ValuesStyle     = AsRepColStyle.TextStyle,
			CaptionAlignment = System.Windows.TextAlignment.Center,
			DataAlignment    = System.Windows.TextAlignment.Center,
		};
		res.Add(clmnHour);

		// This condition must match the one in AddReportRow; otherwise cells would shift into the
		// wrong columns.
		if (!_shortMode)
		{
			clmnHour = new AsRepColumn(Resources.OptionsTaxCode, 70)
			{
				ValuesStyle      = AsRepColStyle.TextStyle,
				CaptionAlignment = System.Windows.TextAlignment.Center,
				DataAlignment    = System.Windows.TextAlignment.Center,
			};
			res.Add(clmnHour);

			var clmnSumma = new AsRepColumn(Resources.Summa, 120)
			{
				ValuesStyle      = AsRepColStyle.TextStyle,
				CaptionAlignment = System.Windows.TextAlignment.Center,
				DataAlignment    = System.Windows.TextAlignment.Right
			};
			res.Add(clmnSumma);
		}

		// From here on, the columns are shared by both modes and keep the same order.
		var clmnAssigned = new AsRepColumn(Resources.Assigned, 90)
		{
			CaptionAlignment = System.Windows.TextAlignment.Center,
			ValuesStyle      = AsRepColStyle.TextStyle,
			DataAlignment    = System.Windows.TextAlignment.Center,
		};
		res.Add(clmnAssigned);

		var clmnReason = new AsRepColumn(Resources.SerialNum_NotAssignReason, 310)
		{
			ValuesStyle      = AsRepColStyle.TextStyle,
			CaptionAlignment = System.Windows.TextAlignment.Center,
			DataAlignment    = System.Windows.TextAlignment.Left,
		};
		res.Add(clmnReason);

		var clmnDocNumbers = new AsRepColumn(Resources.DocumentsNumbers, 255)
		{
			CaptionAlignment = System.Windows.TextAlignment.Center,
			ValuesStyle      = AsRepColStyle.TextStyle,
			DataAlignment    = System.Windows.TextAlignment.Left,
		};
		res.Add(clmnDocNumbers);

		return res;
	}

	/// <summary>
	/// Builds one table row whose cells follow the column order from GetListOfRepColumns exactly.
	/// The date passes through FormatDDMMYY and the sum through RoundAs(2).
	/// </summary>
	private void AddReportRow(AssignTaxInvNumsRepRow row)
	{
		var cells = new List<AsRepRowCell>();

		var cDATE = new AsRepRowCell { Value = row.Date.FormatDDMMYY() };
		cells.Add(cDATE);

		// In short mode the TIN and sum cells are skipped, matching the two columns left out of
		// the definition.
		if (!_shortMode)
		{
			var cTIN = new AsRepRowCell { Value = row.TIN };
			cells.Add(cTIN);

			var cSum = new AsRepRowCell { Value = row.Sum.RoundAs(2) };
			cells.Add(cSum);
		}
		
		var cAssigned = new AsRepRowCell { Value = row.Assigned };
		cells.Add(cAssigned);
		
		var cReason = new AsRepRowCell { Value = row.SeralNum_NotAssignReason };
		cells.Add(cReason);

		var cNumbers = new AsRepRowCell { Value = row.DocNumbers };
		cells.Add(cNumbers);			

		// Every data row is added with the SubCaptionRow style under this viewer's table name.
		ReportPanel.AddTableSpanRow(Name, cells, AsRepRowStyle.SubCaptionRow, null);
	}

	/// <summary>
	/// Import-result viewer with two columns, an imported value and a reason text; it has no short
	/// mode.
	/// </summary>
	public class ImportReceivedTaxInvoiceRepViewer : AsReport
    {
		/// <summary>
		/// Holds the optional caption. Empty or whitespace-only text means the resource title is
		/// used, both on screen and in Caption().
		/// </summary>
		private readonly string _repCaption = "";
        public ImportReceivedTaxInvoiceRepViewer(List<string> repHeadersFooters, List<TaxDocumentRepRow> repRows, string reportCaption = "")
        {
            _repCaption = reportCaption;
			AllowRefresh = false;
			ReportPanel.IsSpreadSheetMode = false;
            ReportPanel.UnmovableHeaderLinesCount = 4;

            // Both branches format the title the same way (bold, centered, settings size plus 4);
            // only the text differs.
            if(string.IsNullOrWhiteSpace(_repCaption))
			{
				var ImportDocsCountHeader = ReportPanel.AddString(Resources.ReceivedTaxInvImport, AsRepRowStyle.StringRow, null);
				ImportDocsCountHeader.Alignment = System.Windows.TextAlignment.Center;
				ImportDocsCountHeader.FontWeight = System.Windows.FontWeights.Bold;
				ImportDocsCountHeader.FontSize = System.Convert.ToInt32(Settings.GetFontSize()) + 4;
			}
            else
            {
				var ImportDocsCountHeader = ReportPanel.AddString(_repCaption, AsRepRowStyle.StringRow, null);
				ImportDocsCountHeader.Alignment = System.Windows.TextAlignment.Center;
				ImportDocsCountHeader.FontWeight = System.Windows.FontWeights.Bold;
				ImportDocsCountHeader.FontSize = System.Convert.ToInt32(Settings.GetFontSize()) + 4;
			}

            // As in the assignment viewers, entry 0 is the period caption and entries 1 and 2 are
            // parsed as counts.
            var periodCaption = ReportPanel.AddString(repHeadersFooters[0], AsRepRowStyle.StringRow, null);
			periodCaption.Alignment = System.Windows.TextAlignment.Center;
			periodCaption.FontWeight = System.Windows.FontWeights.Bold;
			periodCaption.FontSize = System.Convert.ToInt32(Settings.GetFontSize()) + 1;

            ReportPanel.AddString(string.Empty, AsRepRowStyle.StringRow, null);

            // The column list has no instance state to consult, so the table layout is the same
            // for every import report.
            ReportPanel.AddTableDefinition(Name, GetListOfRepColumns());
            ReportPanel.AddTableColumnsHeader(Name, null,null);
            foreach(var row in repRows)
                AddReportRow(row);

            // Footer order here is the not-imported count first, in bold, then the imported count,
            // in plain text. Each appears only when its value is non-zero.
            if(System.Convert.ToInt32(repHeadersFooters[1]) != 0)
            {
	            ReportPanel.UnmovableFooterLinesCount += 1;
	            var NotImportedDocsCount = ReportPanel.AddString(string.Format(Resources.NotImportedDocsCount, repHeadersFooters[1]), AsRepRowStyle.StringRow, null);
				NotImportedDocsCount.Alignment = System.Windows.TextAlignment.Left;
				NotImportedDocsCount.FontWeight = System.Windows.FontWeights.Bold;
				NotImportedDocsCount.FontSize = System.Convert.ToInt32(Settings.GetFontSize());
            }
            if(System.Convert.ToInt32(repHeadersFooters[2]) != 0)
            {
	            ReportPanel.UnmovableFooterLinesCount += 1;
	            var ImportedDocsCount = ReportPanel.AddString(string.Format(Resources.ImportedDocsCount, repHeadersFooters[2]), AsRepRowStyle.StringRow, null);
				ImportedDocsCount.Alignment = System.Windows.TextAlignment.Left;
				ImportedDocsCount.FontSize = System.Convert.ToInt32(Settings.GetFontSize());
            }
        }

        /// <summary>
        /// Mirrors the title choice in the constructor, so the caption and the title line always
        /// agree.
        /// </summary>
        public override string Caption()
        {
	        if (string.IsNullOrWhiteSpace(_repCaption))
				return Resources.ReceivedTaxInvImport;
			else
		        return _repCaption;
        }

        /// <summary>
        /// Table name used for the definition, the header and all rows of this viewer.
        /// </summary>
        public override string Name => "ImportReceivedTaxInvoiceRepViewer";

        /// <summary>
        /// Static because it reads no instance state. It always returns two columns, with widths
        /// 110 and 600.
        /// </summary>
        private static List<AsRepColumn> GetListOfRepColumns()
		{
		    var res = new List<AsRepColumn>();

		    var clmnImported = new AsRepColumn(Resources.Imported, 110)
		    {
		        CaptionAlignment = System.Windows.TextAlignment.Center,
		        ValuesStyle      = AsRepColStyle.TextStyle,
		        DataAlignment    = System.Windows.TextAlignment.Center,
		    };
		    res.Add(clmnImported);
            var clmnReason = new AsRepColumn(Resources.SerialNum_Reason, 600)
            {
                ValuesStyle      = AsRepColStyle.TextStyle,
                CaptionAlignment = System.Windows.TextAlignment.Center,
                DataAlignment    = System.Windows.TextAlignment.Left,
            };
			res.Add(clmnReason);
			
			return res;
		}

        /// <summary>
        /// Builds one two-cell row that lines up with the two columns defined above.
        /// </summary>
        private void AddReportRow(TaxDocumentRepRow row)
        {
            var cells = new List<AsRepRowCell>();

            // The Imported value is shown through ToYesNo rather than as raw data.
            var cImported = new AsRepRowCell { Value = row.Imported.ToYesNo() };
            cells.Add(cImported);

            var cReason = new AsRepRowCell { Value = row.SeralNum_Reason };
            cells.Add(cReason);

            ReportPanel.AddTableSpanRow(Name, cells, AsRepRowStyle.SubCaptionRow, null);
        }
	}

    /// <summary>
    /// Builds the same title, columns, rows and footers as the outer viewer from the same inputs,
    /// with the same short-mode rules.
    /// </summary>
    public class AssignInvNumReportViewer : AsReport
    {
	    private readonly bool _shortMode;
	    /// <summary>
	    /// Uses the same table name as the outer viewer.
	    /// </summary>
	    public override string Name => "AssignTaxInvNums";
	    public override string Caption()
	    {
		    if(_shortMode)
			    return Resources.AssignAccDocTransportationInvNums;
		    return Resources.AssignTaxInvNums;
	    }

	    /// <summary>
	    /// Takes the same inputs as the outer viewer's constructor and has the same index and
	    /// parsing rules for repHeadersFooters.
	    /// </summary>
	    public AssignInvNumReportViewer(List<string> repHeadersFooters, List<AssignTaxInvNumsRepRow> repRows, bool shortMode)
	    {
		    _shortMode = shortMode;
		    AllowRefresh = false;
		    ReportPanel.IsSpreadSheetMode = false;
		    ReportPanel.UnmovableHeaderLinesCount = 4;

		    var AssignedDocumentsCountHeader = ReportPanel.AddString(_shortMode ? Resources.AssignAccDocTransportationInvNums : Resources.AssignTaxInvNums, AsRepRowStyle.StringRow, null);
		    AssignedDocumentsCountHeader.Alignment = System.Windows.TextAlignment.Center;
		    AssignedDocumentsCountHeader.FontWeight = System.Windows.FontWeights.Bold;
		    AssignedDocumentsCountHeader.FontSize = System.Convert.ToInt32(Settings.GetFontSize()) + 4;

		    var periodCaption = ReportPanel.AddString(repHeadersFooters[0], AsRepRowStyle.StringRow, null);
		    periodCaption.Alignment = System.Windows.TextAlignment.Center;
		    periodCaption.FontWeight = System.Windows.FontWeights.Bold;
		    periodCaption.FontSize = System.Convert.ToInt32(Settings.GetFontSize()) + 1;

		    ReportPanel.AddString(string.Empty, AsRepRowStyle.StringRow, null);

		    ReportPanel.AddTableDefinition(Name, GetListOfRepColumns());
		    ReportPanel.AddTableColumnsHeader(Name, null,null);
		    foreach(var row in repRows)
			    AddReportRow(row);

		    // As above, the assigned count is plain and the not-assigned count is bold, and each
		    // appears only when non-zero.
		    if(System.Convert.ToInt32(repHeadersFooters[1]) != 0)
		    {
			    ReportPanel.UnmovableFooterLinesCount += 1;
			    var AssignedDocumentsCount = ReportPanel.AddString(string.Format(Resources.AssignedDocCount, repHeadersFooters[1]), AsRepRowStyle.StringRow, null);
			    AssignedDocumentsCount.Alignment = System.Windows.TextAlignment.Left;
			    AssignedDocumentsCount.FontSize = System.Convert.ToInt32(Settings.GetFontSize());
		    }
		    if(System.Convert.ToInt32(repHeadersFooters[2]) != 0)
		    {
			    ReportPanel.UnmovableFooterLinesCount += 1;
			    var NONAssignedDocumentsCount = ReportPanel.AddString(string.Format(Resources.NotAssignedDocCount, repHeadersFooters[2]), AsRepRowStyle.StringRow, null);
			    NONAssignedDocumentsCount.Alignment = System.Windows.TextAlignment.Left;
			    NONAssignedDocumentsCount.FontWeight = System.Windows.FontWeights.Bold;
			    NONAssignedDocumentsCount.FontSize = System.Convert.ToInt32(Settings.GetFontSize());
		    }
	    }

	    /// <summary>
	    /// Same column set as the outer viewer: six columns in full mode and four in short mode.
	    /// </summary>
	    private List<AsRepColumn> GetListOfRepColumns()
	    {
		    var res = new List<AsRepColumn>();

		    var clmnHour = new AsRepColumn(Resources.DateWord, 80)
		    {
			    ValuesStyle     = AsRepColStyle.TextStyle,
			    CaptionAlignment = System.Windows.TextAlignment.Center,
			    DataAlignment    = System.Windows.TextAlignment.Center,
		    };
		    res.Add(clmnHour);

		    if (!_shortMode)
		    {
			    clmnHour = new AsRepColumn(Resources.OptionsTaxCode, 70)
			    {
				    ValuesStyle      = AsRepColStyle.TextStyle,
				    CaptionAlignment = System.Windows.TextAlignment.Center,
				    DataAlignment    = System.Windows.TextAlignment.Center,
			    };
			    res.Add(clmnHour);

			    var clmnSumma = new AsRepColumn(Resources.Summa, 120)
			    {
				    ValuesStyle      = AsRepColStyle.TextStyle,
				    CaptionAlignment = System.Windows.TextAlignment.Center,
				    DataAlignment    = System.Windows.TextAlignment.Right
			    };
			    res.Add(clmnSumma);
		    }

		    var clmnAssigned = new AsRepColumn(Resources.Assigned, 90)
		    {
			    CaptionAlignment = System.Windows.TextAlignment.Center,
			    ValuesStyle      = AsRepColStyle.TextStyle,
			    DataAlignment    = System.Windows.TextAlignment.Center,
		    };
		    res.Add(clmnAssigned);

		    var clmnReason = new AsRepColumn(Resources.SerialNum_NotAssignReason, 310)
		    {
			    ValuesStyle      = AsRepColStyle.TextStyle,
			    CaptionAlignment = System.Windows.TextAlignment.Center,
			    DataAlignment    = System.Windows.TextAlignment.Left,
		    };
		    res.Add(clmnReason);

		    var clmnDocNumbers = new AsRepColumn(Resources.DocumentsNumbers, 255)
		    {
			    CaptionAlignment = System.Windows.TextAlignment.Center,
			    ValuesStyle      = AsRepColStyle.TextStyle,
			    DataAlignment    = System.Windows.TextAlignment.Left,
		    };
		    res.Add(clmnDocNumbers);

		    return res;
	    }

	    /// <summary>
	    /// Cell order must match GetListOfRepColumns; the short-mode check here mirrors the one
	    /// there.
	    /// </summary>
	    private void AddReportRow(AssignTaxInvNumsRepRow row)
	    {
		    var cells = new List<AsRepRowCell>();

		    var cDATE = new AsRepRowCell { Value = row.Date.FormatDDMMYY() };
		    cells.Add(cDATE);

		    if (!_shortMode)
		    {
			    var cTIN = new AsRepRowCell { Value = row.TIN };
			    cells.Add(cTIN);

			    var cSum = new AsRepRowCell { Value = row.Sum.RoundAs(2) };
			    cells.Add(cSum);
		    }
		
		    var cAssigned = new AsRepRowCell { Value = row.Assigned };
		    cells.Add(cAssigned);
		
		    var cReason = new AsRepRowCell { Value = row.SeralNum_NotAssignReason };
		    cells.Add(cReason);

		    var cNumbers = new AsRepRowCell { Value = row.DocNumbers };
		    cells.Add(cNumbers);			

		    ReportPanel.AddTableSpanRow(Name, cells, AsRepRowStyle.SubCaptionRow, null);
	    }
    }
}
