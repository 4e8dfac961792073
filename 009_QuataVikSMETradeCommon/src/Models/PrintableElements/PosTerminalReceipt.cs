/*
 * Printable POS terminal receipt: caption, header image bytes and receipt text.
 */
using QuataVik.SME.Common.Models.PrintableElements;

namespace QuataVik.SME.Trade.Common.Models.PrintableElements
{
    public class PosTerminalReceipt : PrintableElement
    {
        public string? Caption { get; set; }
        public byte[]? HeaderImage { get; set; }
        public string? Receipt { get; set; }
    }
}
