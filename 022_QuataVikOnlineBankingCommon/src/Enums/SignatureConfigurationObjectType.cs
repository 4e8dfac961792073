/*
 * Kinds of object a signature configuration applies to, with byte values 0 to 4.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum SignatureConfigurationObjectType : byte
    {
        NotSet,
        Payment,
        Application,
        Message,
        PeriodicAgreement
    }
}
