using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Document modification history.
/// </summary>
public class DocumentHistory
{
    /// <summary>
    /// Document ID.
    /// </summary>
    public Guid Id { get; set; }

    /// <summary>
    /// Operation date.
    /// </summary>
    public DateTime OperationDate { get; set; }

    /// <summary>
    /// Operation type.
    /// </summary>
    public DocumentOperationType OperationType { get; set; }

    /// <summary>
    /// Operation display type.
    /// </summary>
    public string DisplayOperationType { get; set; } = string.Empty;

    /// <summary>
    /// User name or Administration command.
    /// </summary>
    public string UserName { get; set; } = string.Empty;

    /// <summary>
    /// Type of system.
    /// </summary>
    public SystemType SystemType { get; set; }

    /// <summary>
    /// Display type of system.
    /// </summary>
    public string DisplaySystemType { get; set; } = string.Empty;

    /// <summary>
    /// Host address.
    /// </summary>
    public string HostAddress { get; set; } = string.Empty;

    /// <summary>
    /// Location (country, city) of the device/server that performed the operation based on the IP address.
    /// </summary>
    public string Location { get; set; } = string.Empty;

    /// <summary>
    /// Device model used for operation.
    /// </summary>
    public string DeviceModel { get; set; } = string.Empty;

    /// <summary>
    /// Device platform used for operation.
    /// </summary>
    public string DevicePlatform { get; set; } = string.Empty;

    /// <summary>
    /// Client app version used for operation.
    /// </summary>
    public string ClientVersion { get; set; } = string.Empty;
}
