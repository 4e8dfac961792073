namespace QuataVik.InternetBank.Web.API.Common.Models
{
    /// <summary>
    /// The receiver found by payments/ct/receiverInfo for a contact transfer; no member is read by the client.
    /// </summary>
    public class ReceiverInfo
    {
    }
}
