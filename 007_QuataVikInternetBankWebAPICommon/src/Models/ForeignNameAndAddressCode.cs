namespace QuataVik.InternetBank.Web.API.Common.Models
{
    /// <summary>
    /// A SWIFT name and address code of directories/swiftNameAndAddressCodes; no member is read by the client.
    /// </summary>
    public class ForeignNameAndAddressCode
    {
    }
}
