namespace QuataVik.InternetBank.Web.API.Common.Models
{
    /// <summary>
    /// A card type offered for a digital card application (DC carries the chosen CardType and
    /// CardTypeDisplayName).
    /// </summary>
    public class DigitalCardType
    {
        public string CardType { get; set; }

        public string CardTypeDisplayName { get; set; }
    }
}
