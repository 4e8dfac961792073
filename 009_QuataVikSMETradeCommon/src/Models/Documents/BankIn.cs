/*
 * Incoming bank document type that adds no members, so it holds just the BankInOutBase fields.
 */
namespace QuataVik.SME.Trade.Common.Models.Documents
{
    public class BankIn : BankInOutBase
    {
    }
}
