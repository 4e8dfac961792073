/*
 * Column kinds String 0, Guid 1 and Byte 2, numbered implicitly in declared order.
 */
namespace QuataVik.SME.Common.Enums;

public enum SqlSingleColumnTableType
{
	String,
	Guid,
	Byte
}
