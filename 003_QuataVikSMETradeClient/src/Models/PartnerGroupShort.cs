/*
 * Minimal code and caption pair for a partner group.
 */
namespace QuataVik.SME.Trade.Client.Models
{
    public class PartnerGroupShort
    {
        public string Code { get; set; }
        public string Caption { get; set; }
    }
}
