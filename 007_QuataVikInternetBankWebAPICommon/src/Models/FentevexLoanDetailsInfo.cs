/*
 * Holds the details of one loan as plain get/set properties with no logic: a decline reason,
 * product name, amount, rates, term, payment date and file links.
 */
using System;
using System.Collections.Generic;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class FentevexLoanDetailsInfo
    {
        #region Fields

        private string _DeclineReason;
        private string _ProductName;
        private decimal _Amount;
        /// <summary>
        /// Nothing here sets AmountDivider, so an unset value reads as 0.
        /// </summary>
        private int _AmountDivider;
        /// <summary>
        /// Rate is nullable and can be absent. ActualPercent is non-nullable and reads as 0 when
        /// unset, so 0 there does not show whether it was ever filled.
        /// </summary>
        private decimal? _Rate;
        private decimal _ActualPercent;
        private int _Term;
        private DateTime? _PaymentDate;
        /// <summary>
        /// FileLinks stays null until assigned, so callers must check it before iterating.
        /// </summary>
        private List<OpenCreditFilesLink> _FileLinks;

        #endregion

        public string DeclineReason { get => _DeclineReason; set => _DeclineReason = value; }

        public string ProductName { get => _ProductName; set => _ProductName = value; }

        public decimal Amount { get => _Amount; set => _Amount = value; }

        public int AmountDivider { get => _AmountDivider; set => _AmountDivider = value; }

        public decimal? Rate { get => _Rate; set => _Rate = value; }

        public decimal ActualPercent { get => _ActualPercent; set => _ActualPercent = value; }

        public int Term { get => _Term; set => _Term = value; }

        public DateTime? PaymentDate { get => _PaymentDate; set => _PaymentDate = value; }

        public List<OpenCreditFilesLink> FileLinks { get => _FileLinks; set => _FileLinks = value; }
    }
}
