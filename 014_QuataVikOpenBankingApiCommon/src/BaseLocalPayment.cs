using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Base payment within the same bank.
/// </summary>
public abstract class BaseLocalPayment : AccountPayment
{
    /// <summary>
    /// IBAN or local ID (account number) of payment receiver.
    /// </summary>
    public string ReceiverAccount { get; set; } = string.Empty;

    /// <summary>
    /// Taxpayer code. Required, used in tax payment if payer is natural person.
    /// </summary>
    public string TaxCode { get; set; } = string.Empty;

    /// <summary>
    /// Social card. Used when "arvest behind voroshum" mode is on. Required, payer is natural person and at least one of voroshum codes was provided (e.g. tax code).
    /// </summary>
    public string SocialCard { get; set; } = string.Empty;

    /// <summary>
    /// See <see cref="QuataVik.OnlineBanking.Common.Enums.PaymentMode"/>
    /// </summary>
    public PaymentMode? PaymentMode { get; set; }

    /// <summary>
    /// Flag used between a  payment and it's dependent inner mail. When the latter reads current rate from the database, this flag is set to true, otherwise - false.
    /// </summary>
    public bool IsRateChanged { get; set; }

    /// <summary>
    /// Money amount in installment repayment schedule. Set in credit repayment
    /// </summary>
    public string? FixedCurrency { get; set; }

    /// <summary>
    /// Transfer amount in credit currency.
    /// </summary>
    public decimal AmountCredit { get; set; }

    /// <summary>
    /// ISO currency code of the credit currency.
    /// </summary>
    public string CurrencyCredit { get; set; } = string.Empty;

    /// <summary>
    /// * Rate numerator<br />
    /// If this rate has to be detected from the database, pass 0.
    /// </summary>
    public decimal? RateValue { get; set; }

    /// <summary>
    /// ISO currency code of currency 1.
    /// </summary>
    public string? RateCurrency1 { get; set; }

    /// <summary>
    /// * Rate denominator<br />
    /// If this rate has to be detected from the database, pass 0.
    /// </summary>
    public short? RateFor { get; set; }

    /// <summary>
    /// ISO currency code of currency 2.
    /// </summary>
    public string? RateCurrency2 { get; set; }

    /// <summary>
    /// * Bank rate.
    /// </summary>
    public decimal? BankRateValue { get; set; }

    /// <summary>
    /// * Bank rate by deviation.
    /// </summary>
    public decimal? BankRateValueByDeviation { get; set; }

    /// <summary>
    /// Whether the transfer is urgent or not. Can be fixed if <see cref="InnerObjectSettings{TInnerObject}.TryRestrictUrgentTransfer"/> setting is true.
    /// </summary>
    public bool IsUrgentTransfer { get; set; }

    /// <summary>
    /// ID of associated money server request.
    /// </summary>
    public int? RequestMoneyId { get; set; }
}
