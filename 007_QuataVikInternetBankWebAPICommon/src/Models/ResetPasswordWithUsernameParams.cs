/*
 * Extends ResetPasswordParams with a Username; the added property only stores and returns the
 * string.
 */
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class ResetPasswordWithUsernameParams : ResetPasswordParams
    {
        private string _Username;

        public ResetPasswordWithUsernameParams()
        {
            
        }

        public string Username
        {
            get { return _Username; }
            set
            {
                _Username = value;
            }
        }
    }
}
