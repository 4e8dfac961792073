/*
 * One loan contract for display, with code, category text, currency and start and maturity dates.
 * The interest rate is text; calculated interest, both principals and the closing date are
 * nullable, so absent values stay distinct from zero.
 */
namespace QuataVik.SME.Core.UI.InternetBank
{
    public class CreditRow
    {
        public string DisplayContract { get; set; }
        public string CreditCode { get; set; }
        public string DisplayCategory { get; set; }
        public string Currency { get; set; }
        public DateOnly OriginalDate { get; set; }
        public DateOnly MaturityDate { get; set; }
        public decimal? CalculatedInterest { get; set; }
        public string InterestRate { get; set; }
        public decimal? OriginalPrincipal { get; set; }
        public decimal? OutstandingPrincipal { get; set; }
        public DateOnly? ClosingDate { get; set; }
    }
}
