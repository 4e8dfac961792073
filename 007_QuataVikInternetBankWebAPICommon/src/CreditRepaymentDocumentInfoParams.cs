/*
 * Describes a credit repayment document request by a document type string, a contract number and a
 * RepaymentType enum value.
 */
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common
{
    public class CreditRepaymentDocumentInfoParams
    {
        private string _DocumentType;
        private string _ContractNo;
        /// <summary>
        /// The constructor sets nothing, so an enum value left out of a request starts at its zero
        /// member.
        /// </summary>
        private RepaymentType _RepaymentType;

        public CreditRepaymentDocumentInfoParams()
        {
        }
        public string DocumentType
        {
            get { return this._DocumentType; }
            set { this._DocumentType = value; }
        }

        public string ContractNo
        {
            get { return this._ContractNo; }
            set { this._ContractNo = value; }
        }

        public RepaymentType RepaymentType
        {
            get { return this._RepaymentType; }
            set { this._RepaymentType = value; }
        }
    }
}
