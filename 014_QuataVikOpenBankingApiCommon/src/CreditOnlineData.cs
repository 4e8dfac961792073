using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Details model for credits. Used in <see cref="ApiServices.GetCreditOnlineDataList(GetCreditOnlineDataListParams)"/>.
/// </summary>
public class CreditOnlineData : BaseContractOnlineData
{
    /// <summary>
    /// Credit number/id code.
    /// </summary>
    public required string CreditCode { get; set; }

    /// <summary>
    /// Credit outstanding amount.
    /// </summary>
    public decimal CurrentLimit { get; set; }

    /// <summary>
    /// Credit unused part amount.
    /// </summary>
    public decimal UnusedPart { get; set; }

    /// <summary>
    /// Credit settlement account IBAN.
    /// </summary>
    public required string SettlementAccount { get; set; }

    /// <summary>
    /// Debt info for overdued credits
    /// </summary>
    public CreditDebt? DebtInfo { get; set; }

    /// <summary>
    /// Credit overdue status.
    /// </summary>
    public CreditOverdueStatus OverdueStatus { get; set; }

    /// <summary>
    /// Total overdue amount.
    /// </summary>
    public decimal DebtTotalAmount { get; set; }

    /// <summary>
    /// Credit type.
    /// </summary>
    public CreditType CreditType { get; set; }
    /// <summary>
    /// Debt details for overdue credits.
    /// </summary>
    public string DebtDetails { get; set; } = string.Empty;
    /// <summary>
    /// Date for calculating the debt.
    /// </summary>
    public string CalculatedDebtDate { get; set; } = string.Empty;
    /// <summary>
    /// Letter code for synchronized letter credits.
    /// </summary>
    public string? LetterCode { get; set; }
    /// <summary>
    /// Unused parts accrued interest for synchronized letter credits.
    /// </summary>
    public decimal? UnusedPartsInterestOfLetter { get; set; }
    /// <summary>
    /// Overdue principal amount for synchronized letter credits.
    /// </summary>
    public decimal? OverduePrincipalOfLetter { get; set; }
    /// <summary>
    /// Overdue interest for synchronized letter credits.
    /// </summary>
    public decimal? OverdueInterestOfLetter { get; set; }
    /// <summary>
    /// Overdue unused parts interest for synchronized letter credits.
    /// </summary>
    public decimal? OverdueUnusedPartsInterestOfLetter { get; set; }
    /// <summary>
    /// Unused part rate value in national for synchronized letter credits.
    /// </summary>
    public decimal? UnusedRateValueOfLetter { get; set; }
    /// <summary>
    /// Unused part rate deviation for synchronized letter credits.
    /// </summary>
    public int? UnusedRateDeviationOfLetter { get; set; }
    /// <summary>
    /// Main contract limit amount.
    /// </summary>
    public decimal MainContractAmount { get; set; }
    /// <summary>
    /// Main contract sign date.
    /// </summary>
    public DateTime SigningDate { get; set; }
}
