/*
 * Shared transaction query filter that CreditTransactionsParams and DepositTransactionsParams
 * inherit. It holds a period, a date range, an AMD display flag, a result count and a filter
 * option. The period, the dates and the count are nullable, so leaving them unset is distinct from
 * a zero or minimum value.
 */
using System;
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common
{
    public class TransactionsParams
	{
        private Period? _Period;
        private DateTime? _DateFrom;
        private DateTime? _DateTo;
        private bool _ShowAMD;
        private int? _Count;
        private TransactionFilterOption _FilterOption;

        public TransactionsParams()
        {
            // Derived constructors run this first, so every subclass starts with ShowAMD false and
            // FilterOption All.
            ShowAMD = false;
            FilterOption = TransactionFilterOption.All;
        }

        #region Public Properties

        public Period? Period { get => _Period; set => _Period = value; }
        public DateTime? DateFrom { get => _DateFrom; set => _DateFrom = value; }
        public DateTime? DateTo { get => _DateTo; set => _DateTo = value; }
        public bool ShowAMD { get => _ShowAMD; set => _ShowAMD = value; }
        public int? Count { get => _Count; set => _Count = value; }
        public TransactionFilterOption FilterOption { get => _FilterOption; set => _FilterOption = value; }
        #endregion
    }
}
