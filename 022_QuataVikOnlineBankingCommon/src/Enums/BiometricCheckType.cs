/*
 * Kinds of biometric check numbered 1 to 4. NotSet is 0.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum BiometricCheckType : byte
    {
        NotSet = 0,
        Biometry = 1,
        Document = 2,
        Quality = 3,
        DocumentNumber = 4,
    }
}
