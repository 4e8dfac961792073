/*
 * Pairs an account number with an AccountAccessLevels value; an unset level reads as the enum's
 * zero value, and nothing checks the number.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models
{
    using QuataVik.OnlineBanking.Common.Enums;

    public class AccountPermission
    {
        private string _Number;
        private AccountAccessLevels _AccessLevel;

        public AccountPermission()
        {
        }

        public string Number { get => _Number; set => _Number = value; }

        public AccountAccessLevels AccessLevel { get => _AccessLevel; set => _AccessLevel = value; }
    }
}
