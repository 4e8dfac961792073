/*
 * Describes one card transaction as five settable values. The constructor replaces the language
 * defaults with empty strings, so Description, Currency and OperationType are never null on a new
 * object, while Amount starts at zero.
 */
using System;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class CardOnlineTransaction
    {
        private DateTime _TransactionDate;
        private decimal _Amount;
        private string _Description;
        private string _Currency;
        private string _OperationType;

        public CardOnlineTransaction()
        {
            // DateTime.MinValue equals default(DateTime), so a caller can compare against it to
            // spot a date that was never set.
            TransactionDate = DateTime.MinValue;
            Amount = 0;
            Description = string.Empty;
            Currency = string.Empty;
            OperationType = string.Empty;
        }

        public DateTime TransactionDate { get { return _TransactionDate; } set { _TransactionDate = value; } }
        public decimal Amount { get { return _Amount; } set { _Amount = value; } }
        public string Description { get { return _Description; } set { _Description = value; } }
        public string Currency { get { return _Currency; } set { _Currency = value; } }
        public string OperationType { get { return _OperationType; } set { _OperationType = value; } }
    }
}
