/*
 * Carries a System.Guid Id with an OTP string. No format or length rule is applied to OTP here,
 * and both keep default values until set.
 */
using Newtonsoft.Json;

namespace QuataVik.InternetBank.Web.API.Common.Models.Alronor
{
	public class ConfirmOtpParams
	{
		private System.Guid _Id;
		private string _OTP;

		public ConfirmOtpParams()
		{
		}

		public System.Guid Id
		{
			get
			{
				return _Id;
			}
			set
			{
				_Id = value;
			}
		}

		public string OTP
		{
			get
			{
				return _OTP;
			}
			set
			{
				_OTP = value;
			}
		}
	}
}
