/*
 * Plain data for a partner group. Its Path is what Partner.FilterMatched checks by prefix.
 */
namespace QuataVik.SME.Trade.Client.Models
{
    public class PartnerGroup
    {
        public string Code { get; set; }
        public string Caption { get; set; }
        public string CodeForTree { get; set; }
        public string Path { get; set; }
        public string Parent { get; set; }
        public string Body { get; set; }
    }
}
