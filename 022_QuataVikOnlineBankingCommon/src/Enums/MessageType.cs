namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Direction of a message, incoming or outgoing, starting at 1.
/// </summary>
public enum MessageType : byte
{
    Incoming = 1,
    Outgoing
}
