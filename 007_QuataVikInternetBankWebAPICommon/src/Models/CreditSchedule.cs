/*
 * Represents one dated entry of a credit repayment schedule, with amount, interest, grant, fee,
 * their total and two currency codes. Values are stored as given, and the date goes through
 * DateConverter when serialized.
 */
using Newtonsoft.Json;
using System;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class CreditSchedule
    {
        public CreditSchedule() { }

        private DateTime _ScheduleDate;
        [JsonConverter(typeof(DateConverter))]
        public DateTime ScheduleDate
        {
            get { return _ScheduleDate; }
            set { _ScheduleDate = value; }
        }

        private decimal _Amount;
        public decimal Amount
        {
            get { return _Amount; }
            set { _Amount = value; }
        }

        private decimal _Interest;
        public decimal Interest
        {
            get { return _Interest; }
            set { _Interest = value; }
        }

        private decimal _Grant;
        public decimal Grant
        {
            get { return _Grant; }
            set { _Grant = value; }
        }

        private decimal _Fee;
        public decimal Fee
        {
            get { return _Fee; }
            set { _Fee = value; }
        }

        /// <summary>
        /// Total is its own field, not a sum. With Amount 100, Interest 5 and Fee 1 set, it reads 0
        /// until it is assigned.
        /// </summary>
        private decimal _Total;
        public decimal Total
        {
            get { return _Total; }
            set { _Total = value; }
        }

        private string _Currency;
        public string Currency
        {
            get { return _Currency; }
            set { _Currency = value; }
        }

        /// <summary>
        /// Fee has its own currency code, so Fee may be in a different currency from the other
        /// amounts.
        /// </summary>
        private string _FeeCurrency;
        public string FeeCurrency
        {
            get { return _FeeCurrency; }
            set { _FeeCurrency = value; }
        }

    }
}
