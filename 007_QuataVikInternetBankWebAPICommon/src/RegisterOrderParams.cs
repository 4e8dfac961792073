/*
 * Carries the amount, currency and attached card id needed to register an order. Until set, the
 * amount and card id are zero and the currency is null.
 */
namespace QuataVik.InternetBank.Web.API.Common
{
    public class RegisterOrderParams
    {
        private decimal _Amount;
        private string _Currency;

        private int _AttachedCardId;

        public RegisterOrderParams()
        {
        }

        #region Public Properties

        public decimal Amount { get => _Amount; set => _Amount = value; }
        public string Currency { get => _Currency; set => _Currency = value; }
        public int AttachedCardId { get => _AttachedCardId; set => _AttachedCardId = value; }
        #endregion
    }
}
