/*
 * Rounds decimals half away from zero, also to tens or hundreds when precision is negative.
 */
using System;

namespace QuataVik.SME.Core.AddIn
{
    public static class DecimalExtension
    {
        public static decimal RoundAs(this decimal number, int precision)
        {
            if (precision < 0)
            {
                // For precision -2 the multiplier is 0.01, so 1250 becomes 12.5, rounds to 13 and
                // divides back to 1300.
                decimal multiplier = Convert.ToDecimal(Math.Pow(10, precision));
                return decimal.Divide(decimal.Round(decimal.Multiply(number, multiplier), 0, MidpointRounding.AwayFromZero), multiplier);
            }
            return decimal.Round(number, precision, MidpointRounding.AwayFromZero);
        }
    }
}
