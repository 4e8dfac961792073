/*
 * Extends Application with a payer account, amount, currency, withdrawal date, branch and receiver
 * identity details held in unvalidated get/set properties. The receiver name and passport members
 * are each omitted from Json.NET output when null, so unset receiver details produce no keys at
 * all rather than explicit nulls.
 */
using Newtonsoft.Json;
using System;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class CW : Application
    {
        private string _PayerAcc;
        private decimal _Amount;
        private string _Currency;
        private DateTime _WithdrawalDate;
        private string _BranchCode;
        private bool _IsReceiverAnotherClient;
        private string _Receiver;
        private string _ReceiverLastName;
        private string _ReceiverPassportNum;
        private string _ReceiverPassportType;
        private string _ReceiverPassportAuthority;
        private DateTime? _ReceiverPassportDateOfIssue;
        private DateTime? _ReceiverPassportExpirationDate;

        public CW()
        {
        }

        public string PayerAcc { get => _PayerAcc; set => _PayerAcc = value; }
        /// <summary>
        /// DefaultValueHandling.Ignore drops Amount from the output when it equals 0m; for example
        /// 0 produces no Amount key, while 150.50 is written.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public decimal Amount { get => _Amount; set => _Amount = value; }
        public string Currency { get => _Currency; set => _Currency = value; }
        /// <summary>
        /// WithdrawalDate is a non-nullable DateTime, so an unset instance holds DateTime.MinValue
        /// and is still passed through DateConverter when serialized.
        /// </summary>
        [JsonConverter(typeof(DateConverter))]
        public DateTime WithdrawalDate { get => _WithdrawalDate; set => _WithdrawalDate = value; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string BranchCode { get => _BranchCode; set => _BranchCode = value; }
        /// <summary>
        /// IsReceiverAnotherClient is always written, and nothing in this class ties it to whether
        /// the receiver fields below are filled.
        /// </summary>
        public bool IsReceiverAnotherClient { get => _IsReceiverAnotherClient; set => _IsReceiverAnotherClient = value; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Receiver { get => _Receiver; set => _Receiver = value; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ReceiverLastName { get => _ReceiverLastName; set => _ReceiverLastName = value; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ReceiverPassportNum { get => _ReceiverPassportNum; set => _ReceiverPassportNum = value; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ReceiverPassportType { get => _ReceiverPassportType; set => _ReceiverPassportType = value; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ReceiverPassportAuthority { get => _ReceiverPassportAuthority; set => _ReceiverPassportAuthority = value; }
        /// <summary>
        /// Both passport dates are nullable: null omits the key, and a set value is read and
        /// written through DateConverter like WithdrawalDate.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(DateConverter))]
        public DateTime? ReceiverPassportDateOfIssue { get => _ReceiverPassportDateOfIssue; set => _ReceiverPassportDateOfIssue = value; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(DateConverter))]
        public DateTime? ReceiverPassportExpirationDate { get => _ReceiverPassportExpirationDate; set => _ReceiverPassportExpirationDate = value; }
    }
}
