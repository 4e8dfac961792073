/*
 * Byte enum of the information a bank client registers with, numbered 1 to 10. The options run
 * from account or card to tax code, social card, phone, email or passport, and NotSet is 0.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum BankClientRegistrationInformationOption : byte
    {
        NotSet = 0,
        Account = 1,
        PlasticCard = 2,
        CreditAgreement = 3,
        DepositAgreement = 4,
        AccountOrCard = 5,
        TaxCode = 6,
        SocialCard = 7,
        PhoneNumber = 8,
        Email = 9,
        Passport = 10
    }
}
