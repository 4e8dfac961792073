/*
 * Names of printable image kinds. Each value is spelled exactly like its constant's name.
 */
namespace QuataVik.OnlineBanking.Common.Constants
{
    public static class PrintableImageType
    {
        public const string PrintableHeader = "PrintableHeader";
        public const string Signature = "Signature";
    }
}
