namespace QuataVik.SME.Common.SmartEnums;

/// <summary>
/// Starts at 1.
/// </summary>
public enum SmartEnumType
{
	Base = 1,
	Special = 2
}
