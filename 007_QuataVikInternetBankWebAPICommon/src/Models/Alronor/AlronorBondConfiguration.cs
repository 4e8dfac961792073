/*
 * Holds the settings of one bond offering as a plain mutable record. Each property only reads or
 * writes its private backing field, with no checks, conversion or derived values. Callers may fill
 * and read it in any order, and unset fields keep their defaults: null for strings and dates, 0
 * for numbers.
 */
using System;

namespace QuataVik.InternetBank.Web.API.Common.Models.Alronor
{
    public class AlronorBondConfiguration
    {
        private string _Guid;
        private string _BondName;
        private string _Currency;
        /// <summary>
        /// MaxCount and MinCount are set independently. Nothing here keeps MinCount at or below
        /// MaxCount, and both start at 0.
        /// </summary>
        private int _MaxCount;
        private int _MinCount;
        private decimal _PercentPerDay;
        private decimal _NominalAmount;
        private int _Duration;
        private string _TermUrl;
        /// <summary>
        /// StartDate and EndDate are nullable, so an unset bound reads as null rather than
        /// DateTime.MinValue. Their order is not checked.
        /// </summary>
        private DateTime? _StartDate;
        private DateTime? _EndDate;

        /// <summary>
        /// Guid is kept as a plain string rather than a System.Guid, so its format is never
        /// checked.
        /// </summary>
        public string Guid
        {
            get { return _Guid; }
            set { _Guid = value; }
        }

        public string BondName
        {
            get { return _BondName; }
            set { _BondName = value; }
        }

        public string Currency
        {
            get { return _Currency; }
            set { _Currency = value; }
        }

        public int MaxCount
        {
            get { return _MaxCount; }
            set { _MaxCount = value; }
        }

        public int MinCount
        {
            get { return _MinCount; }
            set { _MinCount = value; }
        }

        public decimal PercentPerDay
        {
            get { return _PercentPerDay; }
            set { _PercentPerDay = value; }
        }

        public decimal NominalAmount
        {
            get { return _NominalAmount; }
            set { _NominalAmount = value; }
        }

        public int Duration
        {
            get { return _Duration; }
            set { _Duration = value; }
        }

        public string TermUrl
        {
            get { return _TermUrl; }
            set { _TermUrl = value; }
        }

        public DateTime? StartDate
        {
            get { return _StartDate; }
            set { _StartDate = value; }
        }

        public DateTime? EndDate
        {
            get { return _EndDate; }
            set { _EndDate = value; }
        }
    }
}
