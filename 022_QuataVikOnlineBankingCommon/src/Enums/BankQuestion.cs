/*
 * Kinds of bank question numbered 1 to 6. NotSet is the default value 0.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum BankQuestion : byte
    {
        NotSet = 0,
        Account = 1,
        Card = 2,
        CreditAgreement = 3,
        DepositAgreement = 4,
        SocialCard = 5,
        TaxCode = 6
    }
}
