/*
 * Returns method combined with value by bitwise OR. The caller's variable stays unchanged, so
 * callers must use the returned result.
 */
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.OnlineBanking.Common.Extensions;

public static class VerificationMethodExtension
{
    public static VerificationMethods SetFlag(
        this VerificationMethods method,
        VerificationMethods value
    )
    {
        return method |= value;
    }
}
