/*
 * Verification channels as bytes: NotSet 0, Email 1, SMS 2, System 3.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum UserVerificationType : byte
    {
        NotSet,
        Email,
        SMS,
        System
    }
}
