namespace QuataVik.InternetBank.Web.API.Common.Models
{
    /// <summary>
    /// Service fee data of a card returned by cards/cardServiceFeeData; no member is read by the client.
    /// </summary>
    public class CardServiceFeeData
    {
    }
}
