/*
 * Names a credit contract and an optional Count. Count is nullable, so an unset value stays
 * distinct from zero.
 */
namespace QuataVik.InternetBank.Web.API.Common
{
    public class CreditScheduleParams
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

        public CreditScheduleParams()
        {
            // Null matches the field's default, and ContractNumber is also left null.
            Count = null;
        }

        #endregion
    }
}
