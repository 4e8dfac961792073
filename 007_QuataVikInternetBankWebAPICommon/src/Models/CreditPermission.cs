/*
 * Pairs a credit contract number with a CreditAccessLevels value; an unset level reads as the
 * enum's zero value, and nothing validates either value.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models
{
    using QuataVik.OnlineBanking.Common.Enums;

    public class CreditPermission
    {
        private string _ContractNumber;
        private CreditAccessLevels _AccessLevel;

        public CreditPermission()
        {
        }

        public string ContractNumber { get => _ContractNumber; set => _ContractNumber = value; }

        public CreditAccessLevels AccessLevel { get => _AccessLevel; set => _AccessLevel = value; }
    }
}
