/*
 * Holds a set of loan limits and charges as plain mutable objects: sum, term, age and actual-rate
 * ranges, several percent and commission fields, a default flag and a list of payment methods. It
 * comes in two shapes. The first bounds the term with MinMonth and MaxMonth. The V2 class repeats
 * every other member but bounds the term with MinPeriod, MaxPeriod and a DurationType. Each
 * property only reads or writes its private backing field. No value is checked, converted or
 * defaulted beyond the language's zero, null and false.
 */
using QuataVik.OnlineBanking.Common.Alronor;
using System.Collections.Generic;

namespace QuataVik.InternetBank.Web.API.Common.Models.Alronor
{
    /// <summary>
    /// Nothing in the class keeps the Min/Max pairs in order, so a reader cannot rely on MinSum
    /// &lt;= MaxSum, MinMonth &lt;= MaxMonth or MinAge &lt;= MaxAge holding.
    /// </summary>
    public class AlronorMobileLoanSettings
    {
        private int _LoanSettingId;
        private int _LoanTypeId;
        private int _UnivercityCourseTypeId;
        private string _Currency;
        /// <summary>
        /// Sums and SumIncrementStep are whole-number ints. An instance whose SumIncrementStep was
        /// never set holds 0 here, because int fields start at zero.
        /// </summary>
        private int _MinSum;
        private int _MaxSum;
        private int _MinMonth;
        private int _MaxMonth;
        /// <summary>
        /// LoanPercent is the only decimal rate field, so a fractional value such as 1.5 can be
        /// stored only here. ProvisionFeePercent, CommissionPercent and the actual-rate bounds hold
        /// whole numbers.
        /// </summary>
        private decimal _LoanPercent;
        private int _SumIncrementStep;
        private int _ProvisionFeePercent;
        /// <summary>
        /// CommissionType is a bare int, not an enum, so any number is accepted.
        /// </summary>
        private int _CommissionType;
        private int _CommissionPercent;
        private int _MonthlyCommissionFixed;
        private int _MinAge;
        private int _MaxAge;
        private int _MinActualRate;
        private int _MaxActualRate;
        /// <summary>
        /// IsDafault starts false. Nothing here stops several settings objects in one collection
        /// from all being true, or all false.
        /// </summary>
        private bool _IsDafault;
        /// <summary>
        /// PaymentMethods has no initializer, so it is null until assigned rather than empty, and
        /// enumerating it unchecked throws. The setter keeps the reference it is given, so later
        /// changes to a list behind it show through.
        /// </summary>
        private IEnumerable<AlronorMobileLoanPaymentMethod> _PaymentMethods;

        public int LoanSettingId
        {
            get { return _LoanSettingId; }
            set { _LoanSettingId = value; }
        }
        public int LoanTypeId
        {
            get { return _LoanTypeId; }
            set { _LoanTypeId = value; }
        }
        public int UnivercityCourseTypeId
        {
            get { return _UnivercityCourseTypeId; }
            set { _UnivercityCourseTypeId = value; }
        }
        public string Currency
        {
            get { return _Currency; }
            set { _Currency = value; }
        }
        public int MinSum
        {
            get { return _MinSum; }
            set { _MinSum = value; }
        }
        public int MaxSum
        {
            get { return _MaxSum; }
            set { _MaxSum = value; }
        }
        public int MinMonth
        {
            get { return _MinMonth; }
            set { _MinMonth = value; }
        }
        public int MaxMonth
        {
            get { return _MaxMonth; }
            set { _MaxMonth = value; }
        }
        public decimal LoanPercent
        {
            get { return _LoanPercent; }
            set { _LoanPercent = value; }
        }
        public int SumIncrementStep
        {
            get { return _SumIncrementStep; }
            set { _SumIncrementStep = value; }
        }
        public int ProvisionFeePercent
        {
            get { return _ProvisionFeePercent; }
            set { _ProvisionFeePercent = value; }
        }
        public int CommissionType
        {
            get { return _CommissionType; }
            set { _CommissionType = value; }
        }
        public int CommissionPercent
        {
            get { return _CommissionPercent; }
            set { _CommissionPercent = value; }
        }
        public int MonthlyCommissionFixed
        {
            get { return _MonthlyCommissionFixed; }
            set { _MonthlyCommissionFixed = value; }
        }
        public int MinAge
        {
            get { return _MinAge; }
            set { _MinAge = value; }
        }
        public int MaxAge
        {
            get { return _MaxAge; }
            set { _MaxAge = value; }
        }
        public int MinActualRate
        {
            get { return _MinActualRate; }
            set { _MinActualRate = value; }
        }
        public int MaxActualRate
        {
            get { return _MaxActualRate; }
            set { _MaxActualRate = value; }
        }
        public bool IsDafault
        {
            get { return _IsDafault; }
            set { _IsDafault = value; }
        }
        public IEnumerable<AlronorMobileLoanPaymentMethod> PaymentMethods
        {
            get { return _PaymentMethods; }
            set { _PaymentMethods = value; }
        }
    }

    /// <summary>
    /// Differs from AlronorMobileLoanSettings only in the term. MinMonth and MaxMonth give way to
    /// MinPeriod, MaxPeriod and DurationType, so code building a V2 from the first shape has to
    /// choose a DurationType itself.
    /// </summary>
    public class AlronorMobileLoanSettingsV2
    {
        private int _LoanSettingId;
        private int _LoanTypeId;
        private int _UnivercityCourseTypeId;
        private string _Currency;
        private int _MinSum;
        private int _MaxSum;
        private int _MinPeriod;
        private int _MaxPeriod;
        /// <summary>
        /// If DurationType is never set, it holds the enum's default value, the one equal to 0.
        /// </summary>
        private AlronorMobileLoanDurationType _DurationType;
        private decimal _LoanPercent;
        private int _SumIncrementStep;
        private int _ProvisionFeePercent;
        private int _CommissionType;
        private int _CommissionPercent;
        private int _MonthlyCommissionFixed;
        private int _MinAge;
        private int _MaxAge;
        private int _MinActualRate;
        private int _MaxActualRate;
        private bool _IsDafault;
        /// <summary>
        /// As in the first class, PaymentMethods is null rather than an empty sequence until
        /// assigned.
        /// </summary>
        private IEnumerable<AlronorMobileLoanPaymentMethod> _PaymentMethods;

        public int LoanSettingId
        {
            get { return _LoanSettingId; }
            set { _LoanSettingId = value; }
        }
        public int LoanTypeId
        {
            get { return _LoanTypeId; }
            set { _LoanTypeId = value; }
        }
        public int UnivercityCourseTypeId
        {
            get { return _UnivercityCourseTypeId; }
            set { _UnivercityCourseTypeId = value; }
        }
        public string Currency
        {
            get { return _Currency; }
            set { _Currency = value; }
        }
        public int MinSum
        {
            get { return _MinSum; }
            set { _MinSum = value; }
        }
        public int MaxSum
        {
            get { return _MaxSum; }
            set { _MaxSum = value; }
        }
        public int MinPeriod
        {
            get { return _MinPeriod; }
            set { _MinPeriod = value; }
        }
        public int MaxPeriod
        {
            get { return _MaxPeriod; }
            set { _MaxPeriod = value; }
        }
        public AlronorMobileLoanDurationType DurationType
        {
            get { return _DurationType; }
            set { _DurationType = value; }
        }
        public decimal LoanPercent
        {
            get { return _LoanPercent; }
            set { _LoanPercent = value; }
        }
        public int SumIncrementStep
        {
            get { return _SumIncrementStep; }
            set { _SumIncrementStep = value; }
        }
        public int ProvisionFeePercent
        {
            get { return _ProvisionFeePercent; }
            set { _ProvisionFeePercent = value; }
        }
        public int CommissionType
        {
            get { return _CommissionType; }
            set { _CommissionType = value; }
        }
        public int CommissionPercent
        {
            get { return _CommissionPercent; }
            set { _CommissionPercent = value; }
        }
        public int MonthlyCommissionFixed
        {
            get { return _MonthlyCommissionFixed; }
            set { _MonthlyCommissionFixed = value; }
        }
        public int MinAge
        {
            get { return _MinAge; }
            set { _MinAge = value; }
        }
        public int MaxAge
        {
            get { return _MaxAge; }
            set { _MaxAge = value; }
        }
        public int MinActualRate
        {
            get { return _MinActualRate; }
            set { _MinActualRate = value; }
        }
        public int MaxActualRate
        {
            get { return _MaxActualRate; }
            set { _MaxActualRate = value; }
        }
        public bool IsDafault
        {
            get { return _IsDafault; }
            set { _IsDafault = value; }
        }
        public IEnumerable<AlronorMobileLoanPaymentMethod> PaymentMethods
        {
            get { return _PaymentMethods; }
            set { _PaymentMethods = value; }
        }
    }
}
