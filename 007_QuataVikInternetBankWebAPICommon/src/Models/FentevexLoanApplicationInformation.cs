/*
 * Gathers loan application limits: a decimal maximum amount paired with its currency string, a
 * double minimum annual percent and a short maximum term that cannot exceed 32767; these types
 * differ from the int and decimal bounds used in FentevexLoanOfferResponse.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class FentevexLoanApplicationInformation
    {
        private decimal _LoanMaxAmount;
        private string _Currency;
        private double _LoanMinAnnualPercent;
        private short _LoanMaxTerm;

        public decimal LoanMaxAmount { get => _LoanMaxAmount; set => _LoanMaxAmount = value; }
        public string Currency { get => _Currency; set => _Currency = value; }
        public double LoanMinAnnualPercent { get => _LoanMinAnnualPercent; set => _LoanMinAnnualPercent = value; }
        public short LoanMaxTerm { get => _LoanMaxTerm; set => _LoanMaxTerm = value; }
    }
}
