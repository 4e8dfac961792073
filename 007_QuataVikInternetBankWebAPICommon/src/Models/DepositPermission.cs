/*
 * Pairs a deposit contract number with a DepositAccessLevels value; an unset level reads as the
 * enum's zero value, and neither field is validated.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models
{
    using QuataVik.OnlineBanking.Common.Enums;

    public class DepositPermission
    {
        private string _ContractNumber;
        private DepositAccessLevels _AccessLevel;

        public DepositPermission()
        {
        }

        public string ContractNumber { get => _ContractNumber; set => _ContractNumber = value; }

        public DepositAccessLevels AccessLevel { get => _AccessLevel; set => _AccessLevel = value; }
    }
}
