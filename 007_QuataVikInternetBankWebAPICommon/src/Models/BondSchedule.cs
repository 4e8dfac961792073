namespace QuataVik.InternetBank.Web.API.Common.Models
{
    /// <summary>
    /// A row of a bond schedule returned by bonds/schedule; no member is read by the client.
    /// </summary>
    public class BondSchedule
    {
    }
}
