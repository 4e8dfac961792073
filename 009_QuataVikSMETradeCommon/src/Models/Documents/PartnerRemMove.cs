/*
 * Partner balance move document with correspondent partner fields; CorrPartnerContractGroup starts
 * null, unlike the inherited PartnerContractGroup, which starts as a new instance.
 */
using QuataVik.SME.Trade.Common.CustomTypes;

namespace QuataVik.SME.Trade.Common.Models.Documents;

public class PartnerRemMove : TradeDocument
{
    public PartnerContractGroup CorrPartnerContractGroup { get; set; }
    public string CorrCurrCode { get; set; }
    public decimal? PartnerRem { get; set; }
    public string PartnerName { get; set; }
    public string CorrPartnerName { get; set; }
    public decimal? ReceiverRem { get; set; }
}
