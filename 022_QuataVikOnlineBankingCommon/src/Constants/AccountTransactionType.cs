/*
 * String constants for three-letter uppercase account transaction type codes.
 */
namespace QuataVik.OnlineBanking.Common.Constants;

public static class AccountTransactionType
{
    public const string Transfer = "TRF";

    public const string Miscellaneous = "MSC";

    /// <summary>
    /// Codes do not always follow their names; for example, Repayment is QIT and Provision is RST,
    /// so compare against these constants instead of deriving codes.
    /// </summary>
    public const string Repayment = "QIT";

    public const string Revaluation = "RVL";

    public const string InterestCalculation = "PRC";

    public const string InterestCapitalization = "INT";

    public const string CurrencyExchange = "CEX";

    public const string Provision = "RST";

    public const string Commission = "FEE";

    /// <summary>
    /// Currency-exchange variants are separate codes: FEE/FEX, PEN/PEX, PER/PRX and OVD/OVX.
    /// </summary>
    public const string CommissionWithCurrencyExchange = "FEX";

    public const string Penalty = "PEN";

    public const string PenaltyWithCurrencyExchange = "PEX";

    public const string Interest = "PER";

    public const string InterestWithCurrencyExchange = "PRX";

    public const string OverdraftRepayment = "OVD";

    public const string OverdraftRepaymentWithOtherAccount = "OVO";

    public const string OverdraftRepaymentWithCurrencyExchange = "OVX";

    public const string BalanceAdjustment = "ADJ";
}
