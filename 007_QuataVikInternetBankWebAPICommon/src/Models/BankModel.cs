namespace QuataVik.InternetBank.Web.API.Common.Models
{
    /// <summary>
    /// A bank of the directories/banks list; no member is read by the client.
    /// </summary>
    public class BankModel
    {
    }
}
