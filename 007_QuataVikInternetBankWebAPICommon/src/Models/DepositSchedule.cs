/*
 * Holds one row of a deposit payment schedule as a plain mutable record: its date, amount,
 * interest, total and currency.
 */
using Newtonsoft.Json;
using System;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class DepositSchedule
    {
        private DateTime _ScheduleDate;
        private decimal _Amount;
        private decimal _Interest;
        /// <summary>
        /// Total is stored as given. Nothing here computes it from Amount and Interest.
        /// </summary>
        private decimal _Total;
        private string _Currency;

        /// <summary>
        /// Newtonsoft.Json reads and writes ScheduleDate through DateConverter instead of its
        /// default date handling.
        /// </summary>
        [JsonConverter(typeof(DateConverter))]
        public DateTime ScheduleDate
        {
            get { return _ScheduleDate; }
            set { _ScheduleDate = value; }
        }

        public decimal Amount
        {
            get { return _Amount; }
            set { _Amount = value; }
        }

        public decimal Interest
        {
            get { return _Interest; }
            set { _Interest = value; }
        }

        public decimal Total
        {
            get { return _Total; }
            set { _Total = value; }
        }

        public string Currency
        {
            get { return _Currency; }
            set { _Currency = value; }
        }
    }
}
