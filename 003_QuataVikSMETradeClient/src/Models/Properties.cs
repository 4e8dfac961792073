/*
 * Plain record of a property code, its caption and a NextProperty value.
 */
namespace QuataVik.SME.Trade.Client.Models
{
    public class Properties
    {
        public string Code { get; set; }
        public string Caption { get; set; }
        public string NextProperty { get; set; }
    }
}
