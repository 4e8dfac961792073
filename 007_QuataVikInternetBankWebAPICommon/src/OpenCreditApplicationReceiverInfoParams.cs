/*
 * Pairs a receiver's ClientStatus with a free-form receiver info string for a credit application.
 */
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common
{
	public class OpenCreditApplicationReceiverInfoParams
	{
		public OpenCreditApplicationReceiverInfoParams()
		{
		}

		/// <summary>
		/// ReceiverStatus is a non-nullable enum, so if never set it holds the enum's zero value.
		/// </summary>
		private ClientStatus _ReceiverStatus;
		public ClientStatus ReceiverStatus
		{
			get { return _ReceiverStatus; }
			set { _ReceiverStatus = value; }
		}

		private string _ReceiverInfo;
		public string ReceiverInfo
		{
			get { return _ReceiverInfo; }
			set { _ReceiverInfo = value; }
		}
	}
}
