namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Represents the details of a customized application.
/// </summary>
public class CustomizedApplicationDetails : DocumentDetails<CustomizedApplication>
{
    /// <summary>
    /// <see cref="Common.Customization"/> details.
    /// </summary>
    public required Customization Customization { get; set; }
    /// <summary>
    /// Detailed custom fields information list.
    /// </summary>
    public required List<CustomizedApplicationDetailsField> CustomFieldsWithDisplayValues { get; set; }
}
