/*
 * Three kinds, 0 to 2; the first two share names with CoreParameterId members 387 and 388.
 */
namespace QuataVik.SME.Common.Enums;

public enum TimeoutType
{
	QueryTimeout,
	ReportQueryTimeout,
	LongQueryTimeout
}
