/*
 * Minimal record of a partner's PartID, PartCode and Caption.
 */
namespace QuataVik.SME.Trade.Client.Models
{
    public class PartnerShort
    {
        public int PartID { get; set; }
        public string PartCode { get; set; }
        public string Caption { get; set; }
    }
}
