/*
 * Lists error codes 20001 to 20010, all above RangeStart.ErrorCodeRangeStart (20000), so none
 * falls at or below it.
 */
namespace QuataVik.SME.Common.Enums;

public enum ErrorCode
{
    AuthenticationFailed = 20001,
    SubSystemsUnavailable = 20002,
    CacheNotLoaded = 20003,
    PONotExist = 20004,
    POAlreadyExist = 20005,
    NotCompatibleVersion = 20006,
    POChanged = 20007,
    AccessDenied = 20008,
    MustRelogin = 20009,
    AfterStoreError = 20010,
}
