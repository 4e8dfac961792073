namespace QuataVik.InternetBank.Web.API.Common.Models
{
    /// <summary>
    /// An insurance offer returned by aswa/getInsuranceOffers; no member is read by the client.
    /// </summary>
    public class AswaInsuranceOffer
    {
    }
}
