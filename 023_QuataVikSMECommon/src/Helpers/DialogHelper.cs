/*
 * Converts between a body of CRLF-separated name:value lines and a dictionary of those pairs.
 */
using System.Collections.Generic;
using QuataVik.SME.Common.Extensions;


namespace QuataVik.SME.Common.Helpers;

public static class DialogHelper
{
    private static readonly string[] _separator = new[] { "\r\n" };

    public static Dictionary<string, string?> GetNameValuePairs(string body)
    {
        var bodyDictionary = new Dictionary<string, string?>();
        var lines = body.Split(_separator, StringSplitOptions.RemoveEmptyEntries);

        foreach (var line in lines)
        {
            var pos = line.InStr(":", true);
            if (pos > 1)
            {
                // Lines where the separator position is not above 1 are skipped. The value is
                // trimmed only at its end, and a repeated name makes Dictionary.Add throw
                // ArgumentException.
                bodyDictionary.Add(line.Left(pos - 1), line.Mid(pos + 1).TrimEnd());
            }
        }

        return bodyDictionary;
    }

    public static string GetBodyString(Dictionary<string, string?>? values)
    {
        var sb = new System.Text.StringBuilder();
        // The body opens with a line holding a single space; GetNameValuePairs skips that line
        // because it has no colon.
        sb.AppendLine(" ");
        if (values != null)
        {
            foreach (var item in values)
            {
                sb.Append(item.Key);
                sb.Append(":");
                // A null value is written as an empty string after the colon.
                sb.AppendLine(Convert.ToString(item.Value));
            }
        }

        return sb.ToString();
    }
}
