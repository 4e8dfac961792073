namespace QuataVik.InternetBank.Web.API.Common.Models
{
    /// <summary>
    /// The CVV of a card returned by cards/cvv.
    /// </summary>
    public class CardCvv
    {
        public string Cvv { get; set; }
    }
}
