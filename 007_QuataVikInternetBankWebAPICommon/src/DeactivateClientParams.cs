/*
 * Names the client to deactivate by its client code string, null until assigned.
 */
namespace QuataVik.InternetBank.Web.API.Common
{
	public class DeactivateClientParams
	{
		public DeactivateClientParams()
		{
		}

		private string _ClientCode;
		public string ClientCode
		{
			get { return _ClientCode; }
			set { _ClientCode = value; }
		}
	}
}
