/*
 * Ways a user signs, with byte values from NotSet 0 through Cryptographic 4.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum UserSignatureMode : byte
    {
        NotSet = 0,
        Fingerprint,
        Pin,
        FaceId,
        Cryptographic
    }
}
