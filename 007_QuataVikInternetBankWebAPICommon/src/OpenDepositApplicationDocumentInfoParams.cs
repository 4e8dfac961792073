/*
 * Names a deposit template code for an open-deposit application document info request. The code is
 * null until it is assigned.
 */
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common
{
    public class OpenDepositApplicationDocumentInfoParams
	{
        private string _DepositTemplateCode;

        public OpenDepositApplicationDocumentInfoParams()
        {
        }

        #region Public Properties

        public string DepositTemplateCode { get => _DepositTemplateCode; set => _DepositTemplateCode = value; }
        #endregion
    }
}
