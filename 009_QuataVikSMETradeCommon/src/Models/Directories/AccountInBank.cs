/*
 * Bank account directory entry whose string fields all start as empty strings rather than null,
 * and whose IsDefault flag starts false.
 */
namespace QuataVik.SME.Trade.Common.Models.Directories;

public class AccountInBank : TradeDirectory
{
    public string SettlementAccount { get; set; } = string.Empty;
    public string Curr { get; set; } = string.Empty;
    public string NextPayOrdNumber { get; set; } = string.Empty;
    public string BankingMode { get; set; } = string.Empty;
    public bool IsDefault { get; set; }
}
