/*
 * Adds payment fields to AccountPayment: debtor and plaintiff names, an identification document
 * number, an inquest id and date, requested and charge amounts, and a receiver account, all as
 * plain properties with no checks.
 */
using QuataVik.OnlineBanking.Common;
using System;
using Newtonsoft.Json;
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class CE : AccountPayment
    {
        private string _IdentificationDocumentNumber;
        public string IdentificationDocumentNumber
        {
		get { return _IdentificationDocumentNumber; }
		set { _IdentificationDocumentNumber = value; }
		}
        private string _DebtorName;
        public string DebtorName
        {
		get { return _DebtorName; }
		set { _DebtorName = value; }
		}
        private string _PlaintiffName;
        public string PlaintiffName
        {
		get { return _PlaintiffName; }
		set { _PlaintiffName = value; }
		}
        private string _InquestId;
        public string InquestId
        {
		get { return _InquestId; }
		set { _InquestId = value; }
		}
        private DateTime _InquestDate;
        /// <summary>
        /// DateConverter, not Newtonsoft's default DateTime handling, reads and writes this value;
        /// if it is never set it stays DateTime.MinValue.
        /// </summary>
        [JsonConverter(typeof(DateConverter))]
        public DateTime InquestDate
        {
		get { return _InquestDate; }
		set { _InquestDate = value; }
		}
        private decimal _RequestedAmount;
        public decimal RequestedAmount
        {
		get { return _RequestedAmount; }
		set { _RequestedAmount = value; }
		}
        /// <summary>
        /// Kept apart from RequestedAmount; nothing here adds the two or relates one to the other.
        /// </summary>
        private decimal _ChargeAmount;
        public decimal ChargeAmount
        {
		get { return _ChargeAmount; }
		set { _ChargeAmount = value; }
		}
        private string _ReceiverAcc;
        public string ReceiverAcc
        {
		get { return _ReceiverAcc; }
		set { _ReceiverAcc = value; }
		}
    }

}
