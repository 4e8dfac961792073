/*
 * Pairs a bond contract number with a BondAccessLevels value; an unset level reads as the enum's
 * zero value, and nothing validates either field.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models
{
    using QuataVik.OnlineBanking.Common.Enums;

    public class BondPermission
    {
        private string _ContractNumber;
        private BondAccessLevels _AccessLevel;

        public BondPermission()
        {
        }

        public string ContractNumber { get => _ContractNumber; set => _ContractNumber = value; }

        public BondAccessLevels AccessLevel { get => _AccessLevel; set => _AccessLevel = value; }
    }
}
