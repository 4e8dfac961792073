/*
 * Request listing tree node codes to exchange.
 */
namespace QuataVik.SME.Common.Models.Exchange
{
    public class TreeNodeExchangeRequest
    {
        public List<string> Codes { get; set; }
    }
}
