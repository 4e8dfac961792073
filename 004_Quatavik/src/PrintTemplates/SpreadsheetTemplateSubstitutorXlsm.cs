/*
 * Fills XLSM templates: each worksheet whose name matches a grid substitution, ignoring case,
 * receives that grid's rows. The sheet's first row holds the placeholders. "%Grid.Column" cells
 * become columns of data filled downward, and "%Grid.RowCount" gets the row count as text.
 */
using System.Linq;
using DevExpress.Spreadsheet;

namespace QuataVik.PrintTemplates {
	public class SpreadsheetTemplateSubstitutorXlsm : SpreadsheetTemplateSubstitutorBase {
		private const int maxColumnCount = 250;

		public SpreadsheetTemplateSubstitutorXlsm(IPrintTemplateSubstitution printTemplateSubstitution, string outputFormat = "", bool check = false) : base(printTemplateSubstitution, "XLSM", outputFormat, "", check) {
		}

		protected override void SubstituteTables(Workbook workbook) {
			foreach(Worksheet sheet in workbook.Sheets.Cast<Worksheet>()) {
				foreach(PrintTemplateSubstitutionGrid grid in PrintTemplateSubstitution.GridSubstitutions.Substitutions.Values) {
					if(string.Compare(sheet.Name, grid.Name, true) == 0) {
						SubstituteToTable(grid, sheet);
					}
				}
			}
		}

		/// <summary>
		/// An empty grid only writes 0 into A1. Otherwise the 251 cells in columns 0 to 250 of row
		/// 0 are checked. The RowCount token is tested inside the column loop, so it is found only
		/// when the grid has at least one column.
		/// </summary>
		private void SubstituteToTable(IPrintTemplateSubstitutionGrid grid, Worksheet sheet) {
			if(grid.RowCount == 0) {
				sheet[0, 0].Value = 0;
				return;
			}
			for(int i = 0; i <= maxColumnCount; i++) {
				Cell cell = sheet[0, i];
				foreach(GridColumn colum in grid.GetSortedByLengthColums()) {
					if(cell.Value.IsText) {
						if(string.Compare(cell.Value.TextValue, "%" + grid.Name + ".RowCount", true) == 0) {
							cell.Value = grid.RowCount.ToString();
							break;
						}
						if(string.Compare(cell.Value.TextValue, "%" + grid.Name + "." + colum.Name, true) == 0) {
							SubstituteToColumn(grid, sheet, colum.Name, i);
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Copies the placeholder cell's formats to each data row before setting its value. Row 0
		/// is written first, which replaces the placeholder; with RowCount 3, rows 0, 1 and 2 are
		/// filled.
		/// </summary>
		private void SubstituteToColumn(IPrintTemplateSubstitutionGrid grid, Worksheet sheet, string colName, int colInd) {
			if(grid.RowCount > 0) {
				Cell formatForCopy = sheet[0, colInd];
				for(int i = 0, loopTo = grid.RowCount - 1; i <= loopTo; i++) {
					sheet[i, colInd].CopyFrom(formatForCopy, PasteSpecial.Formats);
					sheet[i, colInd].SetValue(grid.GetValueConsideringFormatter(i, colName));
				}
			}
		}
	}
}
