namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Document customization.
/// </summary>
public class Customization
{
    /// <summary>
    /// Document customization ID.
    /// </summary>
    public Guid Id { get; set; }
    /// <summary>
    /// Name of the document customization, displayed in documents selection.
    /// </summary>
    public string Name { get; set; } = string.Empty;
    /// <summary>
    /// Description of the document customization.
    /// </summary>
    public string Description { get; set; } = string.Empty;
}
