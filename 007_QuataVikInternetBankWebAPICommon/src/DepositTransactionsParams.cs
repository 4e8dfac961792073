/*
 * Adds a contract number to the inherited transaction filter. The base constructor still supplies
 * the ShowAMD and FilterOption starting values.
 */
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common
{
    public class DepositTransactionsParams : TransactionsParams
    {
        private string _ContractNumber;

        public DepositTransactionsParams()
        {
        }

        #region Public Properties

        public string ContractNumber { get => _ContractNumber; set => _ContractNumber = value; }
        #endregion
    }
}
