/*
 * Carries an old password, a new password and a last-login-date update flag as a plain string pair
 * and a bool; the class performs no checks on them.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class ChangePassword
    {
        private string _OldPassword;

        private string _NewPassword;

        private bool _UpdateLastLoginDate;

        public ChangePassword()
        {
        }

        public string OldPassword { get => _OldPassword; set => _OldPassword = value; }
        public string NewPassword { get => _NewPassword; set => _NewPassword = value; }
        public bool UpdateLastLoginDate { get => _UpdateLastLoginDate; set => _UpdateLastLoginDate = value; }
    }
}
