/*
 * Parses an eight-character year, month, day digit string into a DateTime.
 */
using System;

namespace QuataVik.SME.Client.Data
{
	public static class StringExtensions
	{
		/// <summary>
		/// Reads the year from characters 0 to 3, the month from 4 and 5 and the day from 6 and 7;
		/// anything after them is ignored. Shorter input throws from Substring, non-numeric parts
		/// throw from Parse, and an out-of-range month or day throws from the DateTime constructor.
		/// </summary>
		public static DateTime YYYYMMDDToDate(this String source)
		{
			Int32 year = Int32.Parse(source.Substring(0, 4));
			Int32 month = Int32.Parse(source.Substring(4, 2));
			Int32 day = Int32.Parse(source.Substring(6, 2));

			return new DateTime(year, month, day);
		}
	}
}
