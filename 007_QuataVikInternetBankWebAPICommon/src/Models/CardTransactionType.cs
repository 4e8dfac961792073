/*
 * Gives a card transaction's direction as a byte, numbered from one.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public enum CardTransactionType: byte
    {
        In = 1,
        Out = 2
    }
}
