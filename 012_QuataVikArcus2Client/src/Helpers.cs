/*
 * Turns decimal amounts into the ASCII coin strings sent to the native calls, and tests whether a
 * run's return code means acceptance.
 */
using System.Text;

namespace QuataVik.Arcus2Client;

internal static class Helpers
{
    internal static string RemoveTrailingZerosAfterPoint(decimal value)
    {
        return value.ToString("0.####");
    }

    /// <summary>
    /// Multiplies by 100 and formats with "0.####" in the current culture. For example, 12.345
    /// becomes 1234.500 and then "1234.5", while 10 becomes "1000".
    /// </summary>
    internal static byte[] ExchangeToCoinsAndConvertToBytes(decimal value)
    {
        var valueInCoins = RemoveTrailingZerosAfterPoint(value * 100);
        return Encoding.ASCII.GetBytes(valueInCoins);
    }

    /// <summary>
    /// Returns true only for 0, 1, 3 and 20.
    /// </summary>
    internal static bool Arcus2TransactionAccepted(int code)
    {
        var responseCode = (Constants.Arcus2ResponseCode)code;
        return responseCode == Constants.Arcus2ResponseCode.Accepted1 ||
               responseCode == Constants.Arcus2ResponseCode.Accepted2 ||
               responseCode == Constants.Arcus2ResponseCode.Accepted3 ||
               responseCode == Constants.Arcus2ResponseCode.Accepted4;
    }
}
