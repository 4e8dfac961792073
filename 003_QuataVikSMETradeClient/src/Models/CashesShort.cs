/*
 * Minimal pair of a cash code and its caption, with no key or row behaviour.
 */
namespace QuataVik.SME.Trade.Client.Models
{
    public class CashesShort
    {
        public string CashCode { get; set; }
        public string Caption { get; set; }
    }
}
