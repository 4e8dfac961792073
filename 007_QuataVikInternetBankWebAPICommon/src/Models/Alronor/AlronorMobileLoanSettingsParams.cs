/*
 * Wraps one LoanTypeId value as a parameter object. An unset instance holds 0.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models.Alronor
{
    public class AlronorMobileLoanSettingsParams
    {
        private int _LoanTypeId;
        public int LoanTypeId
        {
            get { return _LoanTypeId; }
            set { _LoanTypeId = value; }
        }
    }
}
