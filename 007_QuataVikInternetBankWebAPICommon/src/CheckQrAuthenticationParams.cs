/*
 * Holds the string identifier of a QR authentication to check, null until assigned.
 */
namespace QuataVik.InternetBank.Web.API.Common
{
	public class CheckQrAuthenticationParams
	{
		public CheckQrAuthenticationParams()
		{
		}

		private string _QrAuthenticationId;
		public string QrAuthenticationId
		{
			get { return _QrAuthenticationId; }
			set { _QrAuthenticationId = value; }
		}
	}
}
