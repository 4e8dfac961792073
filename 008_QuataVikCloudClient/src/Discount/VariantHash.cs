/*
 * Pairs an integer ID with a 64-bit hash, as returned by GetHashes.
 */
namespace QuataVik.Cloud.Client.Discount
{
    public class VariantHash
    {
        public int ID { get; set; }
        public long Hash { get; set; }
    }
}
