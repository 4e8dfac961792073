namespace QuataVik.SME.Common.SmartEnums;

/// <summary>
/// Starts at 1.
/// </summary>
public enum SmartEnumType
{
	Base = 1,
	Special = 2,
	WithAllValues = 3,
	// Kinds the trade parts mark their partial lists with.
	Simple = 4,
	All = 5,
	Big = 6,
	Short = 7,
	ConfigFile = 8,
	Json = 9,
	Construct = 10,
	Export = 11,
	Trade = 12,
	JSON = 13,
	UDB = 14,
	Common = 15,
	Metadata = 16,
	LoadFromClient = 17,
	LoadFromDatabase = 18
}
