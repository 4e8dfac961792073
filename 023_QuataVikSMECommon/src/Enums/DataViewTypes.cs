/*
 * Byte-sized view kinds where None is 0, so default(DataViewTypes) is None.
 */
namespace QuataVik.SME.Common.Enums;

public enum DataViewTypes : byte {
	None = 0, TableView = 1, TreeView = 2, CardView = 3, GroupByReport = 4
}
