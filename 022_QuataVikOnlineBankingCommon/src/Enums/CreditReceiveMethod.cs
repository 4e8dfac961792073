namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Channel through which credit funds are received, with NotSet as zero.
/// </summary>
public enum CreditReceiveMethod : byte
{
    NotSet = 0,
    Cash,
    WithCard,
    WithAccount,
    WithAttachedCard
}
