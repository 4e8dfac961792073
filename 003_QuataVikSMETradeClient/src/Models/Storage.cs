/*
 * Plain data for a storage: code, caption, response, address, retail and default flags, and body
 * text.
 */
namespace QuataVik.SME.Trade.Client.Models
{
    public class Storage
    {
        public string Code { get; set; }
        public string Caption { get; set; }
        public string Response { get; set; }
        public string Address { get; set; }
        public bool Retail { get; set; }
        public bool IsDefault { get; set; }
        public string Body { get; set; }
    }
}
