
/*
 * Carries the details of a loan request as a mutable data record on top of Application's fields:
 * which loan, its currency, rate and duration, the card and preferred day, the amount, and where a
 * card should be delivered. Properties only store and return their backing fields, so no range,
 * format or consistency checks happen here.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class EL : Application
    {
        private int _LoanId;
        private string _LoanCode;
        private string _Currency;
        private decimal _Rate;
        private int _Duration;
        private string _CardNumber;
        /// <summary>
        /// PreferredDay is a plain int with no range check, and it stays 0 until set, so a reader
        /// cannot tell an unset day from an explicit 0.
        /// </summary>
        private int _PreferredDay;
        private decimal _Amount;
        /// <summary>
        /// The delivery location is split into region and community keys plus two free-text
        /// addresses; none is derived from another, and each is null until assigned.
        /// </summary>
        private string _CardDeliveryRegionKey;
        private string _CardDeliveryCommunityKey;
        private string _CardDeliveryCommunityAddress;
        private string _CardDeliveryAddress;

        public EL()
        {

        }

        public int LoanId
        {
            get { return _LoanId; }
            set { _LoanId = value; }
        }

        public string LoanCode
        {
            get { return _LoanCode; }
            set { _LoanCode = value; }
        }

        public string Currency
        {
            get { return _Currency; }
            set { _Currency = value; }
        }

        public decimal Rate
        {
            get { return _Rate; }
            set { _Rate = value; }
        }

        public int Duration
        {
            get { return _Duration; }
            set { _Duration = value; }
        }

        public string CardNumber
        {
            get { return _CardNumber; }
            set { _CardNumber = value; }
        }

        public int PreferredDay
        {
            get { return _PreferredDay; }
            set { _PreferredDay = value; }
        }

        public decimal Amount
        {
            get { return _Amount; }
            set { _Amount = value; }
        }

        public string CardDeliveryRegionKey
        {
            get { return _CardDeliveryRegionKey; }
            set { _CardDeliveryRegionKey = value; }
        }

        public string CardDeliveryCommunityKey
        {
            get { return _CardDeliveryCommunityKey; }
            set { _CardDeliveryCommunityKey = value; }
        }

        public string CardDeliveryCommunityAddress
        {
            get { return _CardDeliveryCommunityAddress; }
            set { _CardDeliveryCommunityAddress = value; }
        }

        public string CardDeliveryAddress
        {
            get { return _CardDeliveryAddress; }
            set { _CardDeliveryAddress = value; }
        }
    }
}
