/*
 * How much biometric media has been moved to the archive: none (0, the default), part of it, or
 * all of it.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum BiometricMediaArchiveStatus : byte
    {
        NotMoved = 0,
        PartiallyMoved = 1,
        FullyMoved = 2
    }
}
