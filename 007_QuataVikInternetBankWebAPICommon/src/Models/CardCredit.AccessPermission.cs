/*
 * Pairs a card number with a CardAccessLevels value; an unset level reads as the enum's zero
 * value, and the number is not checked.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models
{
    using QuataVik.OnlineBanking.Common.Enums;

    public class CardPermission
    {
        private string _Number;
        private CardAccessLevels _AccessLevel;

        public CardPermission()
        {
        }

        public string Number { get => _Number; set => _Number = value; }

        public CardAccessLevels AccessLevel { get => _AccessLevel; set => _AccessLevel = value; }
    }
}
