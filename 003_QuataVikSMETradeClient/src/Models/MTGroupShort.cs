/*
 * Minimal code and caption pair for an MT group.
 */
namespace QuataVik.SME.Trade.Client.Models
{
    public class MTGroupShort
    {
        public string Code { get; set; }
        public string Caption { get; set; }
    }
}
