/*
 * Names a deposit template code for an open-deposit application document link request. The code is
 * null until it is assigned.
 */
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common
{
    public class OpenDepositApplicationDocumentLinkParams
	{
        private string _DepositTemplateCode;

        public OpenDepositApplicationDocumentLinkParams()
        {
        }

        #region Public Properties

        public string DepositTemplateCode { get => _DepositTemplateCode; set => _DepositTemplateCode = value; }
        #endregion
    }
}
