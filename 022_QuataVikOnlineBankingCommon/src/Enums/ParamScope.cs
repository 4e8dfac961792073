namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Whether a parameter applies to the whole system, per user, or per client.
/// </summary>
public enum ParamScope : byte
{
    System = 0,
    PerUser,
    PerClient
}
