namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Flags restricting something to clients, operators, or both, where All equals 3.
/// </summary>
[Flags]
public enum DomainRestrictions
{
    None = 0,
    Clients = 1,
    Operators = 2,
    All = Clients | Operators
}
