/*
 * Pairs a purchased-security contract number with a PurchasedSecurityAccessLevels value; an unset
 * level reads as the enum's zero value, and neither field is validated here.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models
{
    using QuataVik.OnlineBanking.Common.Enums;

    public class PurchasedSecurityPermission
    {
        private string _ContractNumber;
        private PurchasedSecurityAccessLevels _AccessLevel;

        public PurchasedSecurityPermission()
        {
        }

        public string ContractNumber { get => _ContractNumber; set => _ContractNumber = value; }

        public PurchasedSecurityAccessLevels AccessLevel { get => _AccessLevel; set => _AccessLevel = value; }
    }
}
