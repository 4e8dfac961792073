/*
 * Describes one loan offer: identifiers, term and amount bounds with their currency, product
 * details, an interest rate value, linked accounts and two dates. The bounds are separate fields
 * and nothing enforces MinTerm <= MaxTerm or MinAmount <= MaxAmount, so consumers must check them.
 */
using System;
using System.Collections.Generic;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class FentevexLoanOfferResponse
    {
        private string _OfferId;
        /// <summary>
        /// SecuredOfferKey is kept alongside OfferId as a separate string; nothing here derives one
        /// from the other.
        /// </summary>
        private string _SecuredOfferKey;
        private int _MinTerm;
        private int _MaxTerm;
        private decimal _MinAmount;
        private decimal _MaxAmount;
        private string _Currency;
        private string _ProductTitle;
        private string _ProductLoanEngine;
        private decimal _InterestRateExpression;
        private string _ProcuringType;
        /// <summary>
        /// Accounts is null until set, so code reading it must handle null as well as an empty
        /// list.
        /// </summary>
        private List<FentevexLoanAccountInformation> _Accounts;
        /// <summary>
        /// Both dates are non-nullable DateTime, so an unset date reads as DateTime.MinValue rather
        /// than null.
        /// </summary>
        private DateTime _DefaultFirstPaymentDate;
        private DateTime _OfferValidDate;

        public string OfferId { get => _OfferId; set => _OfferId = value; }
        public string SecuredOfferKey { get => _SecuredOfferKey; set => _SecuredOfferKey = value; }
        public int MinTerm { get => _MinTerm; set => _MinTerm = value; }
        public int MaxTerm { get => _MaxTerm; set => _MaxTerm = value; }
        public decimal MinAmount { get => _MinAmount; set => _MinAmount = value; }
        public decimal MaxAmount { get => _MaxAmount; set => _MaxAmount = value; }
        public string Currency { get => _Currency; set => _Currency = value; }
        public string ProductTitle { get => _ProductTitle; set => _ProductTitle = value; }
        public string ProductLoanEngine { get => _ProductLoanEngine; set => _ProductLoanEngine = value; }
        public decimal InterestRateExpression { get => _InterestRateExpression; set => _InterestRateExpression = value; }
        public string ProcuringType { get => _ProcuringType; set => _ProcuringType = value; }
        public List<FentevexLoanAccountInformation> Accounts { get => _Accounts; set => _Accounts = value; }
        public DateTime DefaultFirstPaymentDate { get => _DefaultFirstPaymentDate; set => _DefaultFirstPaymentDate = value; }
        public DateTime OfferValidDate { get => _OfferValidDate; set => _OfferValidDate = value; }
    }
}
