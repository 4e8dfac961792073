/*
 * Minimal record of a material's MTID, MTCode and Caption.
 */
namespace QuataVik.SME.Trade.Client.Models
{
    public class MaterialShort
    {
        public int MTID { get; set; }
        public string MTCode { get; set; }
        public string Caption { get; set; }
    }
}
