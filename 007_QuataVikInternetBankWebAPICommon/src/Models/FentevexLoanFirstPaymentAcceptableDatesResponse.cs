/*
 * Wraps a list of acceptable first-payment dates; the list is null until set, not empty, so
 * readers must check before iterating.
 */
using System;
using System.Collections.Generic;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class FentevexLoanFirstPaymentAcceptableDatesResponse
    {
        private List<DateTime> _FirstPaymentAcceptableDates;

        public List<DateTime> FirstPaymentAcceptableDates { get => _FirstPaymentAcceptableDates; set => _FirstPaymentAcceptableDates = value; }
    }
}
