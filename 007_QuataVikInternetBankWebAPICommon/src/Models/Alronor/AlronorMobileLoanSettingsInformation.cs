/*
 * Carries a reduced view of the loan settings with seven members instead of twenty. The currency,
 * the sum bounds and the minimum loan percent are stored as strings. The V2 class replaces the
 * string month bounds with int MinPeriod and MaxPeriod plus a DurationType. Properties only pass
 * values to and from their backing fields.
 */
using QuataVik.OnlineBanking.Common.Alronor;

namespace QuataVik.InternetBank.Web.API.Common.Models.Alronor
{
    public class AlronorMobileLoanSettingsInformation
    {
        private string _Currency;
        /// <summary>
        /// MinSum and MaxSum are strings here, so they keep whatever formatting they were given.
        /// Comparing them as text does not order numbers: "900" sorts after "1000".
        /// </summary>
        private string _MinSum;
        private string _MaxSum;
        private string _MinMonth;
        private string _MaxMonth;
        /// <summary>
        /// MinLoanPercent has no matching maximum, and as a string it starts null, not 0.
        /// </summary>
        private string _MinLoanPercent;
        private bool _IsDafault;

        public string Currency
        {
            get { return _Currency; }
            set { _Currency = value; }
        }
        public string MinSum
        {
            get { return _MinSum; }
            set { _MinSum = value; }
        }
        public string MaxSum
        {
            get { return _MaxSum; }
            set { _MaxSum = value; }
        }
        public string MinMonth
        {
            get { return _MinMonth; }
            set { _MinMonth = value; }
        }
        public string MaxMonth
        {
            get { return _MaxMonth; }
            set { _MaxMonth = value; }
        }
        public string MinLoanPercent
        {
            get { return _MinLoanPercent; }
            set { _MinLoanPercent = value; }
        }
        public bool IsDafault
        {
            get { return _IsDafault; }
            set { _IsDafault = value; }
        }
    }

    public class AlronorMobileLoanSettingsInformationV2
    {
        private string _Currency;
        private string _MinSum;
        private string _MaxSum;
        /// <summary>
        /// Unlike the string fields, which start null, the V2 term bounds are int and start at 0.
        /// DurationType starts at its enum's zero value.
        /// </summary>
        private int _MinPeriod;
        private int _MaxPeriod;
        private AlronorMobileLoanDurationType _DurationType;
        private string _MinLoanPercent;
        private bool _IsDafault;

        public string Currency
        {
            get { return _Currency; }
            set { _Currency = value; }
        }
        public string MinSum
        {
            get { return _MinSum; }
            set { _MinSum = value; }
        }
        public string MaxSum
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
        public string MinLoanPercent
        {
            get { return _MinLoanPercent; }
            set { _MinLoanPercent = value; }
        }
        public bool IsDafault
        {
            get { return _IsDafault; }
            set { _IsDafault = value; }
        }
    }
}
