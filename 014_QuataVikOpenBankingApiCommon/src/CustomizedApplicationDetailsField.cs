namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Represents a customized application details field model.
/// </summary>
public class CustomizedApplicationDetailsField
{
    /// <summary>
    /// Name of the field (<see cref="CustomizedApplication"/> property name).
    /// </summary>
    public string Name { get; set; } = string.Empty;
    /// <summary>
    /// Internally stored value of the field (<see cref="CustomizedApplication"/> property value).
    /// </summary>
    public string Value { get; set; } = string.Empty;
    /// <summary>
    /// Value of the field for display purposes.
    /// </summary>
    public string DisplayValue { get; set; } = string.Empty;
}
