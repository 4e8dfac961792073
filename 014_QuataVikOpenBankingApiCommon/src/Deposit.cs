using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Database type: generic. Data type: variable
/// Virtual contract table for displaying debit, credit and loan deposits in the same list. Used in the list of absolutely all deposits
/// </summary>
public class Deposit : BaseContract
{
    /// <summary>
    ///Virtual contract category ("DEPOSIT")
    /// </summary>
    public required string Category { get; set; }
    /// <summary>
    /// Display category ("FixedDeposit", "DemandDeposit", "LoanDeposit")
    /// </summary>
    public required string DisplayCategory { get; set; }
    /// <summary>
    /// Sign of whether the account can be replenished or not
    /// </summary>
    public bool IsReplenishable { get; set; }
    /// <summary>
    /// Sign of whether the account can be involved in the capitalization of contributions or not.
    /// </summary>
    public bool IsCapitalizable { get; set; }
    /// <summary>
    /// Sign of whether the expiration date can be extended or not
    /// </summary>
    public bool IsExtendable { get; set; }
    /// <summary>
    /// Interest payment period
    /// </summary>
    public InterestPayPeriod PayPeriod { get; set; }
}
