namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Open account application detailed model.
/// </summary>
public class OpenAccountApplicationDetails : DocumentDetails<OpenAccountApplication>
{
    /// <summary>
    /// Product name.
    /// </summary>
    public string DisplayAccountTypeName { get; set; } = string.Empty;
}
