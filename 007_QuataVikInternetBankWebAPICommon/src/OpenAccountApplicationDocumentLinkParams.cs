/*
 * Selects an account type for an open-account application document link request. Its id is
 * nullable, so null means no type was given.
 */
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common
{
    public class OpenAccountApplicationDocumentLinkParams
	{
        private int? _OpenAccountTypeId;

        public OpenAccountApplicationDocumentLinkParams()
        {
        }
        #region Public Properties

        public int? OpenAccountTypeId { get => _OpenAccountTypeId; set => _OpenAccountTypeId = value; }
        #endregion
    }
}
