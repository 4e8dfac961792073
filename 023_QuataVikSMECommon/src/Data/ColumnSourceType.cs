namespace QuataVik.SME.Common.Data;

/// <summary>
/// Stored as short, so existing values must keep their numbers.
/// </summary>
public enum ColumnSourceType : short{
	Property = 1,
	Dynamic = 2,
	Reference = 3,
	Extender = 4,
	XML = 5,
	// Calculated in the client by a method of the row (DataView's calculated columns).
	CLRExtension = 6
}
