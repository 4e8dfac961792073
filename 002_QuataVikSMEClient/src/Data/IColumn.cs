/*
 * Read-only description of a column: its name, display caption and data type.
 */
using QuataVik.SME.Common.Models.Data;

namespace QuataVik.SME.Client.Data;

public interface IColumn
{
	string Name { get; }
	string Caption { get; }   
	DataColumnType Type { get; }
}
