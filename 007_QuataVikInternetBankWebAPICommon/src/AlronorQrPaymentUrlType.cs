/*
 * Names the kind of target a QR payment URL points to, stored as a byte.
 */
namespace QuataVik.InternetBank.Web.API.Common
{
    public enum AlronorQrPaymentUrlType : byte
    {
        NotSet = 0,
        Account = 1,
        Card = 2,
        Link = 3
    }
}
