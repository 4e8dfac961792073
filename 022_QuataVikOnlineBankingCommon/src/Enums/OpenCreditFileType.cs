namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Kind of file attached to a credit-opening application.
/// </summary>
public enum OpenCreditFileType : byte
{
    NotSet = 0,
    Contract = 1,
    Arbitrage = 2,
    IndividualSheet = 3
}
