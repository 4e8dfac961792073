/*
 * Response check outcomes starting at Valid = 1, so byte 0 has no name.
 */
namespace QuataVik.OnlineBanking.Common.Enums;

public enum SecurityProviderResponseCheckResult : byte
{
    Valid = 1,
    Invalid,
    Repeated,
    Expired,
}
