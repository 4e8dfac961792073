/*
 * Formats a date as day/month/two-digit-year text.
 */
namespace QuataVik.TaxService.Extensions
{
    public static class DateExtension
    {
        public static string FormatDDMMYY(this DateTime Value)
        {
            // For 5 March 2024 this gives "05/03/24"; the "00" prefix keeps year 7 as "07".
            return Value.Day.ToString("00") + "/" + Value.Month.ToString("00") + "/" + (("00" + Value.Year.ToString()).Right(2));
        }
    }
}
