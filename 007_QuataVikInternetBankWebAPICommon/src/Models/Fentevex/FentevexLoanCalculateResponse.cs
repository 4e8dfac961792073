/*
 * Carries one amount index as a double, so it is subject to binary floating-point rounding.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models.Fentevex
{
    public class FentevexLoanCalculateResponse
    {

        private double _AmountIndex;

        public double AmountIndex { get => _AmountIndex; set => _AmountIndex = value; }
    }
}
