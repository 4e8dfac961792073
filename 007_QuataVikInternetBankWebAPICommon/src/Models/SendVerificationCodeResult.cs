/*
 * Carries a single Message string, which stays null until set.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class SendVerificationCodeResult
    {
        private string _Message;

        public SendVerificationCodeResult()
        {
        }

        public string Message { get { return _Message; } set { _Message = value; } }
    }
}
