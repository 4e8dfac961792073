namespace QuataVik.SME.Common.Constants;

/// <summary>
/// Keys of the stored page setups; the general one, used where no report is named, is empty.
/// </summary>
public struct ReportKinds{
	public const string General = "";
}
