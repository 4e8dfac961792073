/*
 * Small general-purpose extension helpers: culture-invariant line formatting for StringBuilder,
 * comma joining of any sequence, an inclusive integer range check, and a test that treats a null
 * collection the same as an empty one.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace QuataVik.OnlineBanking.Common.Extensions;

public static class CommonExtension
{
    public static StringBuilder AppendLineFormat(this StringBuilder sb, string format, params object[] args)
    {
        sb.AppendFormat(CultureInfo.InvariantCulture, format, args);
        sb.AppendLine();
        return sb;
    }

    public static string Join<T>(this IEnumerable<T> values)
    {
        return string.Join(",", values);
    }

    public static bool IsBetween(this int num, int lower, int upper)
    {
        // Both bounds are inclusive, so 5.IsBetween(1, 5) is true; if lower is greater than upper,
        // no number matches.
        return lower <= num && !(num > upper);
    }

    public static bool IsNullOrEmpty<T>(this ICollection<T> collection)
    {
        return collection == null || collection.Count == 0;
    }
}
