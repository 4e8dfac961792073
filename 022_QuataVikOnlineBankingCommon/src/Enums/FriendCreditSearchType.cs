namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Code used in a friend credit search, either the contract code or the contract credit code.
/// </summary>
public enum FriendCreditSearchType : byte
{
    NotSet = 0,
    ContractCode = 1,
    ContractCreditCode = 2
}
