/*
 * Byte-sized search mode selector in which barcode is 1 and tax code is 2.
 */
namespace QuataVik.SME.Trade.UI.Enums
{
    public enum SearchModes : byte
    {
        BarCode = 1,
        TaxCode = 2
    }
}
