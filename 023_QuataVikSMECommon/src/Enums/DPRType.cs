/*
 * Names kinds 21 to 23 and 29; values 24 to 28 have no name.
 */
namespace QuataVik.SME.Common.Enums;

public enum DPRType: short{
	Report = 21,
	OLAP = 22,
	JobElement = 23,
	Other = 29
}
