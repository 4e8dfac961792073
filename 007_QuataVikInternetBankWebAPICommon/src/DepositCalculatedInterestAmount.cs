/*
 * Wraps a single decimal Amount, which reads as zero until set because the class has no
 * constructor.
 */
namespace QuataVik.InternetBank.Web.API.Common
{
    public class DepositCalculatedInterestAmount
    {
        #region Fields & Properties

        private decimal _Amount;
        public decimal Amount
        {
            get { return _Amount; }
            set { _Amount = value; }
        }

        #endregion
    }
}
