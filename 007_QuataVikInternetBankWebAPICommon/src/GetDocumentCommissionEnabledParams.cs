/*
 * Carries one document type string for asking whether commission is enabled for that type.
 */
namespace QuataVik.InternetBank.Web.API.Common
{
	public class GetDocumentCommissionEnabledParams
	{
		public GetDocumentCommissionEnabledParams()
		{
		}

		private string _DocumentType;
		public string DocumentType
		{
			get { return _DocumentType; }
			set { _DocumentType = value; }
		}
	}

}
