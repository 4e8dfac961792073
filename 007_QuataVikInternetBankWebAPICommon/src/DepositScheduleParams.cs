/*
 * Names a deposit contract and an optional Count, in the same shape as CreditScheduleParams.
 */
namespace QuataVik.InternetBank.Web.API.Common
{
    public class DepositScheduleParams
    {
        #region Fields & Properties
        private string _ContractNumber;
        public string ContractNumber
        {
            get { return _ContractNumber; }
            set { _ContractNumber = value; }
        }

        private int? _Count;
        public int? Count
        {
            get { return _Count; }
            set { _Count = value; }
        }

        #endregion

        #region Constructors

        public DepositScheduleParams()
        {
            // Null matches the default, so Count stays absent unless a caller sets it.
            Count = null;
        }

        #endregion
    }
}
