/*
 * Holds the state of a loan application as a mutable data record that extends Application with the
 * chosen loan type and settings, its status, account and card numbers, rate and amount fields, and
 * the limits and steps for amount and period. Every property only reads and writes its own backing
 * field, so no limit is enforced and no value is computed from another. The period limits exist
 * twice: MinMonth, MaxMonth and MonthStep are marked obsolete and keep their own fields, apart
 * from MinPeriod, MaxPeriod and PeriodIncrementStep.
 */
using QuataVik.OnlineBanking.Common.Alronor;
using System;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class EM : Application
    {
        /// <summary>
        /// ApplicationId is nullable, so it reads null rather than 0 until assigned, and a caller
        /// can tell a record with no application from one with id 0.
        /// </summary>
        private int? _ApplicationId;
        private int _LoanTypeId;
        private string _LoanIcon;
        private AlronorMobileLoanApplicationStatus _Status;
        private int _LoanSettingId;
        private AlronorMobileLoanType _LoanType;
        private string _LoanName;
        private string _Currency;
        private decimal _Percent;
        private int _Duration;
        private string _AccountNumber;
        private string _CardNumber;
        /// <summary>
        /// CardNumber and DefaultCardNumber are separate strings; nothing here falls back to
        /// DefaultCardNumber when CardNumber is null or empty.
        /// </summary>
        private string _DefaultCardNumber;
        private int _PreferredDay;
        /// <summary>
        /// Amount is decimal, but ActualAmount and MinAmount are int, so moving a value such as
        /// 1500.75 into them needs an explicit cast that truncates it to 1500. ActualPercent and
        /// ActualDuration keep the types of Percent and Duration.
        /// </summary>
        private decimal _Amount;
        private decimal _ActualPercent;
        private int _SumStep;
        private int _MinMonth;
        private int _MaxMonth;
        private int _MonthStep;
        /// <summary>
        /// Set the period limits here directly. They have no link to the obsolete month fields, so
        /// code that still writes MinMonth leaves MinPeriod at 0, and the reverse.
        /// </summary>
        private int _MinPeriod;
        private int _MaxPeriod;
        private int _PeriodIncrementStep;
        private AlronorMobileLoanDurationType _DurationType;
        private int _MinAmount;
        private int _ActualAmount;
        private int _ActualDuration;
        private double _AmountIndex;
        private string _DepositContract;

        /// <summary>
        /// Assigns AmountIndex through its property. The other fields keep their defaults: null for
        /// strings and ApplicationId, 0 for numbers, and the zero value of each enum for Status,
        /// LoanType and DurationType.
        /// </summary>
        public EM()
        {
            AmountIndex = 0;
        }

        public int? ApplicationId
        {
            get { return _ApplicationId; }
            set { _ApplicationId = value; }
        }

        public int LoanTypeId
        {
            get { return _LoanTypeId; }
            set { _LoanTypeId = value; }
        }

        public string LoanIcon
        {
            get { return _LoanIcon; }
            set { _LoanIcon = value; }
        }

        public AlronorMobileLoanApplicationStatus Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        public int LoanSettingId
        {
            get { return _LoanSettingId; }
            set { _LoanSettingId = value; }
        }

        public AlronorMobileLoanType LoanType
        {
            get { return _LoanType; }
            set { _LoanType = value; }
        }

        public string LoanName
        {
            get { return _LoanName; }
            set { _LoanName = value; }
        }

        public string Currency
        {
            get { return _Currency; }
            set { _Currency = value; }
        }

        public decimal Percent
        {
            get { return _Percent; }
            set { _Percent = value; }
        }

        public int Duration
        {
            get { return _Duration; }
            set { _Duration = value; }
        }

        public string AccountNumber
        {
            get { return _AccountNumber; }
            set { _AccountNumber = value; }
        }

        public string CardNumber
        {
            get { return _CardNumber; }
            set { _CardNumber = value; }
        }

        public string DefaultCardNumber
        {
            get { return _DefaultCardNumber; }
            set { _DefaultCardNumber = value; }
        }

        public int PreferredDay
        {
            get { return _PreferredDay; }
            set { _PreferredDay = value; }
        }

        public decimal Amount
        {
            get { return _Amount; }
            set { _Amount = value; }
        }

        public decimal ActualPercent
        {
            get { return _ActualPercent; }
            set { _ActualPercent = value; }
        }

        public int SumStep
        {
            get { return _SumStep; }
            set { _SumStep = value; }
        }

        [Obsolete("Use MinPeriod instead.")]
        public int MinMonth
        {
            get { return _MinMonth; }
            set { _MinMonth = value; }
        }

        [Obsolete("Use MaxPeriod instead.")]
        public int MaxMonth
        {
            get { return _MaxMonth; }
            set { _MaxMonth = value; }
        }

        [Obsolete("Use PeriodIncrementStep instead.")]
        public int MonthStep
        {
            get { return _MonthStep; }
            set { _MonthStep = value; }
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

        public int PeriodIncrementStep
        {
            get { return _PeriodIncrementStep; }
            set { _PeriodIncrementStep = value; }
        }

        public AlronorMobileLoanDurationType DurationType
        {
            get { return _DurationType; }
            set { _DurationType = value; }
        }

        public int MinAmount
        {
            get { return _MinAmount; }
            set { _MinAmount = value; }
        }

        public int ActualAmount
        {
            get { return _ActualAmount; }
            set { _ActualAmount = value; }
        }

        public int ActualDuration
        {
            get { return _ActualDuration; }
            set { _ActualDuration = value; }
        }

        public double AmountIndex
        {
            get { return _AmountIndex; }
            set { _AmountIndex = value; }
        }

        public string DepositContract
        {
            get { return _DepositContract; }
            set { _DepositContract = value; }
        }
    }
}
