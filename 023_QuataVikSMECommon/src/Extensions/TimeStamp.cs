/*
 * Helpers for byte-array timestamps, compared byte by byte with the first byte as the most
 * significant.
 */
namespace QuataVik.SME.Common.Extensions;

public static class TimeStamp
{
    /// <summary>
    /// Compares only the first eight bytes, needs at least eight in each array, and returns false
    /// if either array is null.
    /// </summary>
    public static bool SequenceEqual(byte[] ts1, byte[] ts2)
    {
        return (ts1 != null &&
                ts2 != null &&
                ts1[0] == ts2[0] &&
                ts1[1] == ts2[1] &&
                ts1[2] == ts2[2] &&
                ts1[3] == ts2[3] &&
                ts1[4] == ts2[4] &&
                ts1[5] == ts2[5] &&
                ts1[6] == ts2[6] &&
                ts1[7] == ts2[7]);
    }

    public static byte[] NewTS()
    {
        return new byte[8];
    }

    /// <summary>
    /// Compares byte by byte and stops at the first difference. For example, {0,0,0,0,0,0,1,2}
    /// against {0,0,0,0,0,0,1,1} returns true at the last byte, and equal arrays return false.
    /// </summary>
    public static bool IsGreater(this byte[] ts1, byte[] ts2)
    {
        if (ts1 == null || ts2 == null)
            return false;
        if (ts1.Length != ts2.Length)
            throw new ArgumentException("Timestamps must be the same length");

        for (var i = 0; i < ts1.Length; i++)
        {
            var res = ts1[i].CompareTo(ts2[i]);
            if (res != 0)
                return res > 0;
        }

        return false;
    }

    /// <summary>
    /// Returns ts2 on a tie or when either array is null, so Max(x, null) returns null.
    /// </summary>
    public static byte[] Max(byte[] ts1, byte[] ts2)
    {
        return ts1.IsGreater(ts2) ? ts1 : ts2;
    }
}
