/*
 * Adds a contract number to the inherited transaction filter. The base constructor runs first and
 * sets ShowAMD and FilterOption before this empty constructor.
 */
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common
{
    public class CreditTransactionsParams : TransactionsParams
    {
        private string _ContractNumber;

        public CreditTransactionsParams()
        {
        }

        #region Public Properties

        public string ContractNumber { get => _ContractNumber; set => _ContractNumber = value; }
        #endregion
    }
}
