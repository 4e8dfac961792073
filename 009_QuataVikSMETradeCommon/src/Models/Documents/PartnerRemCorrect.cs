/*
 * Single partner balance correction with a partner name and a nullable balance.
 */
namespace QuataVik.SME.Trade.Common.Models.Documents;

public class PartnerRemCorrect : TradeDocument
{
    public string PartnerName { get; set; }
    public decimal? PartnerRem { get; set; }
}
