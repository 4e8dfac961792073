namespace QuataVik.SME.Common.Constants;

/// <summary>
/// The tab that holds a document's user-defined fields: its name is the id of the resource that
/// gives its caption.
/// </summary>
public static class Extensions{
	public const string DefaultTabName = nameof(Resources.Additional);
	public static string DefaultTabCaption => Resources.Additional;
}
