namespace QuataVik.InternetBank.Web.API.Common.Models
{
    /// <summary>
    /// A bank found by its SWIFT code through directories/swiftBanks; no member is read by the client.
    /// </summary>
    public class SwiftBank
    {
    }
}
