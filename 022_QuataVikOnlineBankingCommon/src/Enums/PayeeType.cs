namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Whether a saved payee is an account or a card.
/// </summary>
public enum PayeeType : byte
{
    NotSet = 0,
    Account = 1,
    Card = 2
}
