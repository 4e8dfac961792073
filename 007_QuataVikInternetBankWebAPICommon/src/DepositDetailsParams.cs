/*
 * Identifies one deposit by its contract number for a details request; the number is null until
 * set.
 */
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common
{
    public class DepositDetailsParams
	{
        private string _ContractNumber;

        public DepositDetailsParams()
        {
        }
        #region Public Properties

        public string ContractNumber { get => _ContractNumber; set => _ContractNumber = value; }
        #endregion
    }
}
