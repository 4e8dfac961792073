/*
 * Carries one identification document number as a string, the only field of this compulsory
 * enforcement request.
 */
namespace QuataVik.InternetBank.Web.API.Common
{
	public class CompulsoryEnforcementParams
	{
		public CompulsoryEnforcementParams()
		{
		}

		private string _IdentificationDocumentNumber;
		public string IdentificationDocumentNumber
		{
			get { return _IdentificationDocumentNumber; }
			set { _IdentificationDocumentNumber = value; }
		}
	}
}
