/*
 * Describes the terms of one open-credit application as plain properties with no validation. It
 * holds amounts, fee figures, amount and duration limits, transition state, an amount-check
 * prompt, a repayment-day limit, allowed receive methods and file links. Pairs that belong
 * together, such as a code and its description or a flag and its text, are stored independently.
 * Whatever fills the object must keep them consistent.
 */
using QuataVik.OnlineBanking.Common.Enums;
using System.Collections.Generic;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class OpenCreditApplicationInformation
    {
        #region Fields

        private decimal _ActualPercent;
        private decimal _Amount;
        private decimal _TotalRepaymentAmount;
        /// <summary>
        /// ServiceFee and ServiceFeeRate are nullable, so a missing fee is null rather than 0. The
        /// divisor category beside them is non-nullable and reads as the enum's zero value when
        /// unset.
        /// </summary>
        private decimal? _ServiceFee;
        private decimal? _ServiceFeeRate;
        private ServiceFeeRateDivisorCategory _ServiceFeeRateDivisorCategory;
        /// <summary>
        /// The description is set on its own and is not derived from ServiceFeeRateDivisorCategory,
        /// so the two can disagree.
        /// </summary>
        private string _ServiceFeeRateDivisorCategoryDescription;
        /// <summary>
        /// Here MinAmount and MaxAmount are non-nullable and read as 0 when unset, and nothing
        /// enforces MinAmount &lt;= Amount &lt;= MaxAmount.
        /// </summary>
        private decimal _MinAmount;
        private decimal _MaxAmount;
        /// <summary>
        /// The duration limits use the Duration type, not the int term counts that AA uses for
        /// MinTerm and MaxTerm.
        /// </summary>
        private Duration _MinDuration;
        private Duration _MaxDuration;
        private int _AmountDivider;
        private bool _AmountIsGiven;
        /// <summary>
        /// TransitionName and TransitionType are separate fields, and neither is computed from the
        /// other.
        /// </summary>
        private string _TransitionName;
        private OpenCreditTransitionType _TransitionType;
        /// <summary>
        /// The flag and AmountsCheckText are not tied together, so the text may be null even when a
        /// check is required.
        /// </summary>
        private bool _IsAmountsCheckRequired;
        private string _AmountsCheckText;
        /// <summary>
        /// MaxRepaymentDay is an int, and nothing here compares it with a chosen repayment day such
        /// as AA's short RepaymentDay.
        /// </summary>
        private int _MaxRepaymentDay;
        /// <summary>
        /// Both lists stay null until assigned.
        /// </summary>
        private List<CreditReceiveMethod> _AllowableCreditReceiveMethods;
        private List<OpenCreditFilesLink> _FileLinks;
        #endregion

        public decimal ActualPercent { get => _ActualPercent; set => _ActualPercent = value; }

        public decimal Amount { get => _Amount; set => _Amount = value; }

        public decimal TotalRepaymentAmount { get => _TotalRepaymentAmount; set => _TotalRepaymentAmount = value; }

        public decimal? ServiceFee { get => _ServiceFee; set => _ServiceFee = value; }

        public decimal? ServiceFeeRate { get => _ServiceFeeRate; set => _ServiceFeeRate = value; }

        public ServiceFeeRateDivisorCategory ServiceFeeRateDivisorCategory { get => _ServiceFeeRateDivisorCategory; set => _ServiceFeeRateDivisorCategory = value; }

        public string ServiceFeeRateDivisorCategoryDescription { get => _ServiceFeeRateDivisorCategoryDescription; set => _ServiceFeeRateDivisorCategoryDescription = value; }

        public decimal MinAmount { get => _MinAmount; set => _MinAmount = value; }

        public decimal MaxAmount { get => _MaxAmount; set => _MaxAmount = value; }

        public Duration MinDuration { get => _MinDuration; set => _MinDuration = value; }

        public Duration MaxDuration { get => _MaxDuration; set => _MaxDuration = value; }

        public int AmountDivider { get => _AmountDivider; set => _AmountDivider = value; }

        public bool AmountIsGiven { get => _AmountIsGiven; set => _AmountIsGiven = value; }
        public string TransitionName { get => _TransitionName; set => _TransitionName = value; }
        public OpenCreditTransitionType TransitionType { get => _TransitionType; set => _TransitionType = value; }
        public bool IsAmountsCheckRequired { get => _IsAmountsCheckRequired; set => _IsAmountsCheckRequired = value; }
        public string AmountsCheckText { get => _AmountsCheckText; set => _AmountsCheckText = value; }
        public int MaxRepaymentDay { get => _MaxRepaymentDay; set => _MaxRepaymentDay = value; }
        public List<CreditReceiveMethod> AllowableCreditReceiveMethods { get => _AllowableCreditReceiveMethods; set => _AllowableCreditReceiveMethods = value; }

        public List<OpenCreditFilesLink> FileLinks { get => _FileLinks; set => _FileLinks = value; }
    }
}
