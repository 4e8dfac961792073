/*
 * Contract data for credits and bonds. A shared abstract base holds contract fields, and a second
 * base holds live figures such as outstanding principal and calculated interest. A generic list
 * result pairs those live figures with currency summaries. CreditDebt breaks a credit's debt into
 * many parts, each a CreditAmountItem with the amount in its own currency and in the payment
 * currency.
 */
using QuataVik.OnlineBanking.Common.Enums;
using System.ComponentModel;

namespace QuataVik.OpenBanking.Api.Common;

public abstract class BaseContract
{
    public int Id { get; set; }
    public required string ContractNumber { get; set; }
    public string Note { get; set; } = string.Empty;
    public required string Currency { get; set; }
    public required string Name { get; set; }
    public DateTime OriginalDate { get; set; }
    public decimal OriginalPrincipal { get; set; }
    public DateTime? ClosingDate { get; set; }
}

public class Bond : BaseContract
{
    public required string Isin { get; set; }
}

public class Credit : BaseContract
{
    public required string Category { get; set; }
    public required string DisplayCategory { get; set; }
    public CreditRelationType Relation { get; set; }
    public CreditType Type { get; set; }
}

public abstract class BaseContractOnlineData
{
    public int Id { get; set; }
    public required string ContractNumber { get; set; }
    public string Currency { get; set; }
    public DateTime MaturityDate { get; set; }
    /// <summary>
    /// Held as a string here, whereas Account.InterestRate is a decimal; no parsing happens in
    /// these types.
    /// </summary>
    public required string InterestRate { get; set; }
    public decimal OutstandingPrincipal { get; set; }
    public decimal CalculatedInterest { get; set; }
}

/// <summary>
/// Adds no members, but as a concrete type it can fill ContractOnlineDataListResult's type
/// parameter, which needs a BaseContractOnlineData subclass.
/// </summary>
public class BondOnlineData : BaseContractOnlineData { }

public class GetBondsParams
{
    public bool OnlyActive { get; set; }

    /// <summary>
    /// The attribute and the initializer name the same value, so code that builds an instance and
    /// tools that read DefaultValue agree on Outcome.
    /// </summary>
    [DefaultValue(BondAccessLevels.Outcome)]
    public BondAccessLevels DesiredAccess { get; set; } = BondAccessLevels.Outcome;
}

public class GetBondOnlineDataListParams
{
    public required List<int> Ids { get; set; }
    public BondAccessLevels DesiredAccess { get; set; }
    public bool OnlyActive { get; set; }
    public bool IncludeSummary { get; set; }
}

public class ContractOnlineDataListResult<TOnlineData> where TOnlineData : BaseContractOnlineData
{
    public required IEnumerable<TOnlineData> Contracts { get; set; }
    /// <summary>
    /// Has no initializer, unlike the required Contracts, so it stays null until set.
    /// </summary>
    public List<CurrencyAmountSummary> Summary { get; set; }
}

public class CreditAmountItem
{
    public string Currency { get; set; } = string.Empty;
    public decimal Amount { get; set; }
    public decimal AmountInPaymentCurrency { get; set; }
}

public class CreditDebt
{
    /// <summary>
    /// None of these parts is initialized, so any of them may be null; read each one with a null
    /// check.
    /// </summary>
    public CreditAmountItem Principal { get; set; }
    public CreditAmountItem Interest { get; set; }
    public CreditAmountItem Subsidy { get; set; }
    public CreditAmountItem UnusedPartsInterest { get; set; }
    public CreditAmountItem Fee { get; set; }
    public CreditAmountItem CurrencyFluctuationCharge { get; set; }
    public CreditAmountItem OverduePrincipal { get; set; }
    public CreditAmountItem OverdueInterest { get; set; }
    public CreditAmountItem OverdueFee { get; set; }
    public CreditAmountItem OverdueSubsidy { get; set; }
    public CreditAmountItem OverdueUnusedPartsInterest { get; set; }
    public CreditAmountItem PrincipalFine { get; set; }
    public CreditAmountItem InterestFine { get; set; }
    public CreditAmountItem BankReferenceRate { get; set; }
    public CreditAmountItem UnusedPartsInterestFine { get; set; }
    public CreditAmountItem PastdueSumInterest { get; set; }
    public CreditAmountItem OtherDebt { get; set; }
    public CreditAmountItem PrematureRepaymentFee { get; set; }
}
