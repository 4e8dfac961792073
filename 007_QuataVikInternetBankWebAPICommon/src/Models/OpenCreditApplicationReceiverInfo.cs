/*
 * Holds the client code and name of a receiver for an open credit application; both strings stay
 * null until a caller sets them.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models
{
	public class OpenCreditApplicationReceiverInfo
	{
		public OpenCreditApplicationReceiverInfo()
		{
		}
		#region Properties
		private string _ReceiverClientCode;
		public string ReceiverClientCode
		{
			get { return _ReceiverClientCode; }
			set { _ReceiverClientCode = value; }
		}
		
		private string _ReceiverName;
		public string ReceiverName
		{
			get { return _ReceiverName; }
			set { _ReceiverName = value; }
		}
		#endregion
	}
}
