/*
 * Builds request values: a check reference number from the local clock, and amounts in hundredths.
 */
using System;

namespace QuataVik.TorviLia
{
    public class Helpers
    {
        public static long GenerateCRN()
        {
            // The number is month, day, hour, minute and second followed by four zeros, so calls
            // within the same second get the same number.
            return long.Parse(DateTime.Now.ToString("MMddHHmmss") + "0000");
        }

        public static long ExchangeToCoins(decimal amount)
        {
            // Floors toward negative infinity: 12.349 becomes 1234, and -1.005 becomes -101.
            return Decimal.ToInt64(decimal.Floor(amount * 100));
        }
    }
}
