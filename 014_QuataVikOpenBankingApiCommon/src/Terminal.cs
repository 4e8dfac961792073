namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Terminal
/// </summary>
public class Terminal
{
    /// <summary>
    /// Terminal's id
    /// </summary>
    public string Id { get; set; } = string.Empty;
}
