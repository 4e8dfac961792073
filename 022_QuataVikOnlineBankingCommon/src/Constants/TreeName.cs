/*
 * Holds one fixed tree name string, exposed as TransferPurposes.
 */
namespace QuataVik.OnlineBanking.Common.Constants
{
    public static class TreeName
    {
        public const string TransferPurposes = "PAYAIMCB";
    }
}
