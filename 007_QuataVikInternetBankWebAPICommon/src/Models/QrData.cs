/*
 * Pairs a data string with a QR image URL; nothing here derives one from the other.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models
{
	public class QrData
	{
		public QrData()
		{
		}
		#region Properties
		private string _Data;
		public string Data
		{
			get { return _Data; }
			set { _Data = value; }
		}
		
		private string _QrImageUrl;
		public string QrImageUrl
		{
			get { return _QrImageUrl; }
			set { _QrImageUrl = value; }
		}
		#endregion
	}
}
