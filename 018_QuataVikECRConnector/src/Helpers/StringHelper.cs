/*
 * Maps single-byte Armenian letter and sign values held in a string's chars to Unicode code points
 * one char at a time, keeping values below 128 as they are.
 */
using System;
using System.Linq;
using System.Text;

namespace QuataVik.ECRConnector.Helpers
{
    public static class StringHelper
    {
        /// <summary>
        /// Converting cp1251 armenian letters to utf-8 standard.
        /// </summary>
        /// <param name="source">String to convert</param>
        /// <returns>Converted to utf-8 standard string </returns>
        internal static string ToArmenianUnicode(string source)
        {
            StringBuilder b = new StringBuilder();

            // source must not be null, and an empty string yields an empty string.
            for (int i = 0; i < source.Length; i++)
            {
                int ch = source[i];

                // Values of 178 to 253 form the letter range, and the single values 166, 167, 168,
                // 170, 175, 176 and 177 each map to one fixed code point.
                if (ch >= 128)
                {
                    // The offset from 178 alternates between two runs: even offsets go to the run
                    // from 1329 and odd offsets to the run from 1377. For example, 178→1329,
                    // 179→1377, 180→1330 and 253 (offset 75)→1377+37=1414.
                    if (ch >= 178 & ch <= 253)
                    {
                        ch -= 178;
                        if ((ch % 2) == 0)
                        {
                            ch = (1329 + (ch / 2));
                        }
                        else
                        {
                            ch = (1377 + ((ch - 1) / 2));
                        }
                    }
                    else if (ch == 168)
                    {
                        ch = 1415;
                    }
                    else if (ch == 167)
                    {
                        ch = 1369;
                    }
                    else if (ch == 166)
                    {
                        ch = 1370;
                    }
                    else if (ch == 177)
                    {
                        ch = 1374;
                    }
                    else if (ch == 176)
                    {
                        ch = 1372;
                    }
                    else if (ch == 170)
                    {
                        ch = 1373;
                    }
                    else if (ch == 175)
                    {
                        ch = 1371;
                    }
                }
                // Below 128 the original char is appended directly, and every value of 128 or more
                // is emitted through ConvertFromUtf32.
                b.Append(ch < 128 ? source[i] : Char.ConvertFromUtf32(ch));
            }

            return b.ToString();
        }
    }
}
