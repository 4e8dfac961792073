/*
 * Tax debt kinds as bytes: NotSet 0, Debt 1, Fine 2.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum TaxDebtType : byte
    {
        NotSet,

        Debt, //Долг

        Fine //Штраф
    }
}
