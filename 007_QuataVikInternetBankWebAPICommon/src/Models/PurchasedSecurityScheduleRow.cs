/*
 * Holds one dated schedule row with Amount, Interest and Total as independent decimals. Total is
 * stored rather than computed, so nothing here keeps it equal to Amount plus Interest.
 */
using System;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class PurchasedSecurityScheduleRow
    {
        private DateTime _Date;
        private decimal _Amount;
        private decimal _Interest;
        private decimal _Total;

        public PurchasedSecurityScheduleRow()
        {
        }

        public DateTime Date { get { return _Date; } set { _Date = value; } }
        public decimal Amount { get { return _Amount; } set { _Amount = value; } }
        public decimal Interest { get { return _Interest; } set { _Interest = value; } }
        public decimal Total { get { return _Total; } set { _Total = value; } }
    }
}
