namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Sort key for payees: name or last usage date, starting at 1.
/// </summary>
public enum OrderPayeesBy : byte
{
    Name = 1,
    LastUsageDate
}
