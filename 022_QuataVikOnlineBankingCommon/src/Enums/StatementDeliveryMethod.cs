/*
 * Statement delivery channels, with byte values from NotSet 0 through Fax 4.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum StatementDeliveryMethod : byte
    {
        NotSet,
        Post,
        Email,
        Bank,
        Fax
    }
}
