/*
 * Verification process kinds as bytes, numbered implicitly from NotSet 0 to ChangeSecurityProvider
 * 10. Inserting a member shifts every later value.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum VerificationProcessType: byte
    {
        NotSet = 0,
        Activation,
        ResetPassword,
        RefreshSecurityProviderData,
        Authentication,
        PersonalDataModification,
        Registration,
        RecoverUsername,
        SetCardPin,
        UserInformationRetrieve,
        ChangeSecurityProvider
    }
}
