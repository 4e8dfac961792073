namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Role of a client in a credit: owner, guarantor, or codebtor.
/// </summary>
public enum CreditRelationType : byte
{
    NotSet = 0,
    Owner,
    Guarantor,
    Codebtor
}
