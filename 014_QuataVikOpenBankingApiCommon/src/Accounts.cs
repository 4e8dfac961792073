/*
 * Data shapes for the accounts part of the API. Parameter classes pick an account by number or
 * filter the account list, and result classes carry account details, list entries, date-range
 * balances and transactions. The classes hold no logic and share no state. DateConverter is the
 * one part with behaviour: a JSON converter that reads and writes dates as year-month-day only.
 */
using QuataVik.OnlineBanking.Common.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel;

namespace QuataVik.OpenBanking.Api.Common;

public class DateConverter : IsoDateTimeConverter
{
    public DateConverter()
    {
        // IsoDateTimeConverter uses this format both when writing and when parsing, so the time of
        // day is dropped on output. Input must match the year-month-day pattern exactly; a value
        // at 15:30 is written with its date part only.
        base.DateTimeFormat = "yyyy-MM-dd";
    }
}

public class Account
{
    public int Id { get; set; }
    public string Number { get; set; } = string.Empty;
    public AccountType Type { get; set; }
    public string Currency { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
    public string DisplayType { get; set; } = string.Empty;
    public string Note { get; set; } = string.Empty;
    public AccountAccessLevels AccessLevels { get; set; }
    public string AccessType { get; set; }
    public DateTime? ClosingDate { get; set; }
    public decimal InterestRate { get; set; }
    /// <summary>
    /// Nullable, unlike InterestRate, so a missing balance is kept apart from a zero balance; the
    /// same holds for ExpectedBalance and GoalAmount.
    /// </summary>
    public decimal? CurrentBalance { get; set; }
    public decimal? ExpectedBalance { get; set; }
    public bool IsGoalAccount { get; set; }
    public decimal? GoalAmount { get; set; }
    /// <summary>
    /// Starts as an empty AccountOverdraftInfo rather than null, so its amounts read as zero and
    /// its dates as null when no overdraft data is filled in.
    /// </summary>
    public AccountOverdraftInfo OverdraftInfo { get; set; } = new AccountOverdraftInfo();
}

public class AccountBalance
{
    public decimal? OpeningBalance { get; set; }
    public decimal? ClosingBalance { get; set; }
    public decimal? OpeningExpectedBalance { get; set; }
    public decimal? ClosingExpectedBalance { get; set; }
}

public class AccountLatestTransactions
{
    public Period Period { get; set; }
    /// <summary>
    /// Starts as an empty list, so the result can be enumerated even when no transactions are
    /// added.
    /// </summary>
    public IEnumerable<AccountTransaction> Transactions { get; set; } = new List<AccountTransaction>();
}

public class AccountListItem
{
    public int Id { get; set; }
    public string Number { get; set; } = string.Empty;
    public AccountType Type { get; set; }
    public string Currency { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
    public string DisplayType { get; set; } = string.Empty;
    public string Note { get; set; }
    /// <summary>
    /// Named Balance here but CurrentBalance in Account; the list item also has no overdraft block.
    /// </summary>
    public decimal? Balance { get; set; }
    public decimal? ExpectedBalance { get; set; }
    public decimal InterestRate { get; set; }
    public bool IsGoalAccount { get; set; }
    public decimal? GoalAmount { get; set; }
    public AccountAccessLevels AccessLevels { get; set; }
    public string AccessType { get; set; }
    public DateTime? ClosingDate { get; set; }
}

public class AccountOverdraftInfo
{
    public DateTime? RepaymentDate { get; set; }
    public DateTime? SigningDate { get; set; }
    public decimal ContractAmount { get; set; }
    public decimal UsedAmount { get; set; }
    public DateTime? DebtDate { get; set; }
    public decimal DebtAmount { get; set; }
    public decimal DebtInterestAmount { get; set; }
}

public class AccountTransaction
{
    public DateTime CreationDate { get; set; }
    public DateTime OperationDate { get; set; }
    public string OperationType { get; set; } = string.Empty;
    public decimal DebitAmount { get; set; }
    public decimal DebitAmountAMD { get; set; }
    public decimal CreditAmount { get; set; }
    public decimal CreditAmountAMD { get; set; }
    public string Comment { get; set; } = string.Empty;
    public string CorrespondentAccount { get; set; } = string.Empty;
    public string CorrespondentName { get; set; } = string.Empty;
    public Guid? DocumentId { get; set; }
    public string DocumentNumber { get; set; } = string.Empty;
    public string TransactionId { get; set; } = string.Empty;
    public string Currency { get; set; } = string.Empty;
}

public class AccountByNumberParams
{
    [DefaultValue("")]
    public required string Number { get; set; }
}

public class AccountLatestTransactionsByNumberParams
{
    [DefaultValue("")]
    public required string AccountNumber { get; set; }
    public bool ShowAMD { get; set; }
    /// <summary>
    /// A plain int, so an omitted count reads as 0. AccountTransactionByNumberParams.Count is
    /// nullable instead and starts as null.
    /// </summary>
    public int Count { get; set; }
    public TransactionFilterOption FilterOption { get; set; }
}

public class AccountListItemParams
{
    public bool IncludeBalances { get; set; }
    public bool IncludeCardAccounts { get; set; }
    public bool OnlyCardAccounts { get; set; }
    /// <summary>
    /// Defaults to Outcome, and OnlyActive defaults to true. A caller that sets nothing therefore
    /// sends those values rather than the enum's and the bool's zero values. The DefaultValue(null)
    /// entries leave Currency and BalanceDate unset.
    /// </summary>
    public AccountAccessLevels DesiredAccess { get; set; } = AccountAccessLevels.Outcome;
    [DefaultValue(null)]
    public string Currency { get; set; }
    public bool OnlyActive { get; set; } = true;
    [DefaultValue(null)]
    public DateTime? BalanceDate { get; set; }
}

public class AccountTransactionByNumberParams
{
    [DefaultValue("")]
    public required string AccountNumber { get; set; }
    public DateTime DateFrom { get; set; }
    public DateTime DateTo { get; set; }
    public bool ShowAMD { get; set; }
    [DefaultValue(null)]
    public int? Count { get; set; }
    public TransactionFilterOption FilterOption { get; set; }
}

public class GetAccountBalancesByDateParams
{
    public required string Number { get; set; }
    public DateTime DateFrom { get; set; }
    /// <summary>
    /// Only DateTo is optional here; DateFrom is a non-nullable DateTime and reads as
    /// DateTime.MinValue when not set.
    /// </summary>
    [DefaultValue(null)]
    public DateTime? DateTo { get; set; }
}

public class UpdateAccountNoteParams
{
    public int Id { get; set; }
    public required string Note { get; set; }
}
