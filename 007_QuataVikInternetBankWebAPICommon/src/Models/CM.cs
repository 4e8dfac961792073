/*
 * Extends AccountPayment with receiver, expiration, withdrawal-code, SMS and share-content data,
 * stored in private fields behind plain get/set properties that do no validation.
 */
using Newtonsoft.Json;
using System;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class CM : AccountPayment
    {
        private string _ReceiverId;
        private DateTime? _ExpirationDate;
        private string _WithdrawalCode;
        private bool _IsSMSSent;
        private string _ShareContent;

        public CM()
        {
        }

        public string ReceiverId { get => _ReceiverId; set => _ReceiverId = value; }
        /// <summary>
        /// ExpirationDate is nullable, and Json.NET reads and writes it through DateTimeConverter
        /// instead of its default date handling.
        /// </summary>
        [JsonConverter(typeof(DateTimeConverter))]
        public DateTime? ExpirationDate { get => _ExpirationDate; set => _ExpirationDate = value; }
        public string WithdrawalCode { get => _WithdrawalCode; set => _WithdrawalCode = value; }
        public bool IsSMSSent { get => _IsSMSSent; set => _IsSMSSent = value; }
        public string ShareContent { get => _ShareContent; set => _ShareContent = value; }
    }
}
