namespace QuataVik.InternetBank.Web.API.Common.Models
{
    /// <summary>
    /// A vehicle use type returned by aswa/getVehicleUseTypes; no member is read by the client.
    /// </summary>
    public class AswaVehicleUseType
    {
    }
}
