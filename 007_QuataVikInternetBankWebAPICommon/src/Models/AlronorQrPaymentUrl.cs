/*
 * Wraps one URL string, which is null until set and has no format check.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class AlronorQrPaymentUrl
    {
        private string _Url;
        public string Url
        {
            get { return _Url; }
            set { _Url = value; }
        }
    }
}
