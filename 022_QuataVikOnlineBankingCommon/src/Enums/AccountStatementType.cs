/*
 * Byte enum of statement kinds: a standard statement in PDF or HTML, plus two other kinds. NotSet
 * is the default value 0.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum AccountStatementType : byte
    {
        NotSet = 0,
        StandardStatementPdf = 1,
        StandardStatementHtml = 2,
        CBStatement = 3,
        StateRevenueCommitteeStatement = 4
    }
}
