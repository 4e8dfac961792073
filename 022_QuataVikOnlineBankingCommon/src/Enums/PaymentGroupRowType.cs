namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Type of a row within a payment group, including subgroups and URLs.
/// </summary>
public enum PaymentGroupRowType : byte
{
    NotSet = 0,
    Utility,
    Payment,
    Subgroup,
    Url
}
