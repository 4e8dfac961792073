/*
 * Describes a named grid of substitution rows. Columns are added with a caption and an optional
 * value formatter, and rows are appended one at a time. Cells are set and read by row index and
 * column name, either raw or through the column's formatter, and can carry optional per-cell
 * spreadsheet styles.
 */
using System;
using System.Collections.Generic;
using Spread.SheetCellStyle;

namespace QuataVik.PrintTemplates
{
	public interface IPrintTemplateSubstitutionGrid
	{
		string Name { get; }
		object this[int index] { get; }
		int RowCount { get; }
		bool UseStyles { get; }
		void AddColumn(string name, string caption, Func<object, string> formtter = null);
		void AddRow();
		SpreadSheetCellStyle GetStyle(int row, string column);
		void SetValue<R>(int row, string column, R value);
		object GetValue(int row, string column);
		object GetValueConsideringFormatter(int row, string column);
		internal Dictionary<string, GridColumn> Columns { get; }
		internal void ConvertToArmenianUnicode();
		internal List<GridColumn> GetSortedByLengthColums();
	}
}
