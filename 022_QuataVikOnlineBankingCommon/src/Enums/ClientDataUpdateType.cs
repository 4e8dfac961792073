namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Whether a client data update is disabled, only reminded, or required.
/// </summary>
public enum ClientDataUpdateType : byte
{
    Disabled = 0,
    Remind,
    Required
}
