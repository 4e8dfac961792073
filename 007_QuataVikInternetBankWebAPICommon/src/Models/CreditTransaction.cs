/*
 * Records one operation on a credit as plain properties: its date (written through DateConverter),
 * an amount, a description and a currency code.
 */
using Newtonsoft.Json;
using System;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class CreditTransaction
    {
        public CreditTransaction() { }

        private DateTime _OperationDate;
        [JsonConverter(typeof(DateConverter))]
        public DateTime OperationDate
        {
            get { return _OperationDate; }
            set { _OperationDate = value; }
        }

        /// <summary>
        /// The amount is a decimal with no sign rule, so nothing here marks whether it is a debit
        /// or a credit.
        /// </summary>
        private decimal _Amount;
        public decimal Amount
        {
            get { return _Amount; }
            set { _Amount = value; }
        }

        private string _Description;
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        private string _Currency;
        public string Currency
        {
            get { return _Currency; }
            set { _Currency = value; }
        }


    }
}
