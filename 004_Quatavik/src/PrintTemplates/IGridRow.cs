/*
 * One grid row whose cells can be read and written by column index or column name.
 */
namespace QuataVik.PrintTemplates
{
	public interface IGridRow
	{
		internal object[] Row { get; }
		object this[int index] { get; set; }
		object this[string columnName] { get; set; }
		internal string GetFormattedValue(GridColumn gridColumn);
		internal void ConvertToArmenianUnicode();
	}
}
