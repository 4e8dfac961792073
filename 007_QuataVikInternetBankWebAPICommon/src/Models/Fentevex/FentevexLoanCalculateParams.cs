/*
 * Pairs an integer duration with a decimal percent behind plain properties; neither setter checks
 * sign or range, so callers must validate both.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models.Fentevex
{
    public class FentevexLoanCalculateParams
    {

        private int _Duration;
        private decimal _Percent;

        public int Duration { get => _Duration; set => _Duration = value; }
        public decimal Percent { get => _Percent; set => _Percent = value; }
    }
}
