/*
 * Holds user template settings: how the password is provided and whether a mobile number and an
 * email are required; the class stores these and enforces nothing.
 */
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class UserTemplateData
    {
        private PasswordProvidingMethod _PasswordProvidingMethod;
        private bool _IsMobileRequired;
        private bool _IsEmailRequired;

        public PasswordProvidingMethod PasswordProvidingMethod { get => _PasswordProvidingMethod; set => _PasswordProvidingMethod = value; }
        public bool IsMobileRequired { get => _IsMobileRequired; set => _IsMobileRequired = value; }
        public bool IsEmailRequired { get => _IsEmailRequired; set => _IsEmailRequired = value; }
    }
}
