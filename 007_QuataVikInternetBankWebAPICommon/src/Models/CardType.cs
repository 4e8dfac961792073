namespace QuataVik.InternetBank.Web.API.Common.Models
{
    /// <summary>
    /// A card type of the directories/CardTypes list; no member is read by the client.
    /// </summary>
    public class CardType
    {
    }
}
