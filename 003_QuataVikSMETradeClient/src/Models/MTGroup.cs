/*
 * Plain data for an MT group: its code and an OldCode, tree and path fields, its parent, captions
 * including CaptionEn and CaptionRu, and body text.
 */
namespace QuataVik.SME.Trade.Client.Models
{
    public class MTGroup
    {
        public string OldCode { get; set; }
        public string Code { get; set; }
        public string Caption { get; set; }
        public string CodeForTree { get; set; }
        public string Path { get; set; }
        public string Parent { get; set; }
        public string CaptionEn { get; set; }
        public string CaptionRu { get; set; }
        public string Body { get; set; }
    }
}
