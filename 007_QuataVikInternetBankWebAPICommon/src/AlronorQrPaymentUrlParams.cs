/*
 * Groups a URL type, a receiver id and an amount in one mutable object. The constructor gives each
 * a defined start, so a fresh instance reads as NotSet, an empty id and zero.
 */
namespace QuataVik.InternetBank.Web.API.Common
{
    public class AlronorQrPaymentUrlParams
    {
        #region Fields & Properties

        private AlronorQrPaymentUrlType _Type;
        public AlronorQrPaymentUrlType Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        private string _ReceiverId;
        public string ReceiverId
        {
            get { return _ReceiverId; }
            set { _ReceiverId = value; }
        }

        private decimal _Amount;
        public decimal Amount
        {
            get { return _Amount; }
            set { _Amount = value; }
        }

        #endregion

        #region Constructors

        public AlronorQrPaymentUrlParams()
        {
            Type = AlronorQrPaymentUrlType.NotSet;
            // ReceiverId starts as an empty string, so readers of a fresh instance never get null
            // here.
            ReceiverId = string.Empty;
            Amount = decimal.Zero;
        }

        #endregion
    }
}
