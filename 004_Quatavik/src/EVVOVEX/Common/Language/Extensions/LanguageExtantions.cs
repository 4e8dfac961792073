/*
 * Converts text between Unicode and single-byte encodings for Armenian, Russian and Georgian, and
 * checks in advance whether a string can be converted. FromUnicodeToInt and its inverse, the char
 * overload of ToArmenianUnicode, map the two Armenian letter blocks onto bytes 178–253, with
 * capitals and small letters interleaved. Cyrillic code points go through the same default branch,
 * so ToRussianANSI reuses that converter. Russian decoding goes through the Windows-1252 and
 * Windows-1251 code pages. Georgian has its own pair of tables, FromGeorgianUnicodeToInt and
 * ToGeorgianUnicode. Converted Armenian strings can be memoized in a process-wide dictionary.
 */
using System.Collections.Generic;
using System.Text;

namespace QuataVik.EVVOVEX.Common.Language.Extensions
{
    /// <summary>
    /// Most members are extension methods on string or char; the Georgian converters are plain
    /// static methods and must be called through the class.
    /// </summary>
    public static class LanguageExtantions
    {
        /// <summary>
        /// Cache behind ToArmenianANSICached, keyed by the Unicode input with the default ordinal
        /// string comparer; entries are only ever added, so it grows with every distinct string
        /// converted.
        /// </summary>
        private static Dictionary<string, string> ArmenianANSIValues { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// Returns true when every character is at most 255 or is one of the Windows-1252 specials
        /// that FromWindows1252ToANSI maps into 128–159; '€' (8364) passes via 128, while U+0531
        /// gets -1 and fails. A null string counts as valid.
        /// </summary>
        public static bool ContainsOnlyWindows1252(this string value)
        {
            if (value == null) { return true; }

            for (var i = 0; i < value.Length; i++)
            {
                var chr = value[i];

                if (chr > 255)
                {
                    if (FromWindows1252ToANSI(chr) == -1)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Checks each character with the private char overload and stops at the first that cannot
        /// be mapped, returning it in invalidChar; invalidChar stays null on success and for a null
        /// string.
        /// </summary>
        public static bool CanBeConvertedToArmenianANSI(this string value, out char? invalidChar)
        {
            invalidChar = null;
            if (value == null) { return true; }

            for (var i = 0; i < value.Length; i++)
            {
                if (!value[i].CanBeConvertedToArmenianANSI())
                {
                    invalidChar = value[i];
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Accepts only ASCII (below 128) and characters in the Unicode Cyrillic block
        /// U+0400–U+04FF; anything else, including Latin-1 letters such as 'é' (233), stops the
        /// scan and is returned in invalidChar.
        /// </summary>
        public static bool CanBeConvertedToRussianANSI(this string value, out char? invalidChar)
        {
            invalidChar = null;
            if (value == null) { return true; }

            for (var i = 0; i < value.Length; i++)
            {
                if ((int)value[i] >= 128 && !IsRussianUnicode(value[i]))
                {
                    invalidChar = value[i];
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Round-trip test: the string is decoded with ToRussianUnicode, re-encoded with
        /// ToRussianANSI, and accepted only if the result equals the input. Null and empty strings
        /// are accepted without conversion.
        /// </summary>
        public static bool CanBeConvertedToRussianUnicode(this string value)
        {
            if (string.IsNullOrEmpty(value)) { return true; }

            if (value.ToRussianUnicode().ToRussianANSI() == value)
            {
                return true;
            }

            return false;
        }

        public static string ToArmenianANSI(this string value)
        {
            return value.ToANSI();
        }

        /// <summary>
        /// The first lookup runs without the lock; on a miss it is repeated inside the lock, so a
        /// value that another thread added in the meantime is returned instead of being passed to
        /// Add, which would throw on the duplicate key. A null value makes the Dictionary lookup
        /// throw ArgumentNullException.
        /// </summary>
        public static string ToArmenianANSICached(this string value)
        {
            if (ArmenianANSIValues.TryGetValue(value, out string ansiValue))
            {
                return ansiValue;
            }

            lock (ArmenianANSIValues)
            {
                if (ArmenianANSIValues.TryGetValue(value, out ansiValue))
                {
                    return ansiValue;
                }

                ansiValue = value.ToArmenianANSI();
                ArmenianANSIValues.Add(value, ansiValue);

                return ansiValue;
            }
        }

        /// <summary>
        /// Narrows the FromUnicodeToInt result to a char; results above 255, such as 8220 for
        /// U+201C, come back as that same character.
        /// </summary>
        public static char ToANSI(this char source)
        {
            return (char)source.FromUnicodeToInt();
        }

        /// <summary>
        /// Converts only when CanBeConvertedToRussianANSI accepts the whole string, so one
        /// unsupported character leaves every Cyrillic letter in Unicode. Conversion goes through
        /// FromUnicodeToInt, for example U+0410 gives 16 + 176 = 192.
        /// </summary>
        public static string ToRussianANSI(this string value)
        {
            if (value.CanBeConvertedToRussianANSI(out char? _))
            {
                return value.ToANSI();
            }

            return value;
        }

        /// <summary>
        /// Each character whose VB Asc code is below 256 is encoded as a Windows-1252 byte, and
        /// that byte is decoded as Windows-1251, so 'À' (192) becomes U+0410; other characters are
        /// copied as they are. Null yields null.
        /// </summary>
        public static string ToRussianUnicode(this string value)
        {
            if (value == null) { return null; }

            string result = string.Empty;


            for (var i = 0; i < value.Length; i++)
            {
                if (Microsoft.VisualBasic.Strings.Asc(value[i]) < 256)
                {
                    result += Encoding.GetEncoding(1251).GetString(
                        Encoding.GetEncoding(1252).GetBytes(new char[] { value[i] }));
                }
                else
                {
                    result += value[i];
                }
            }

            return result;
        }

        /// <summary>
        /// Applies the char overload to each character, so the length is kept; null yields null.
        /// </summary>
        public static string ToArmenianUnicode(this string value)
        {
            if (value == null) { return null; }

            var result = new StringBuilder(value.Length);

            for (var i = 0; i < value.Length; i++)
            {
                result.Append(value[i].ToArmenianUnicode());
            }

            return result.ToString();
        }

        /// <summary>
        /// One byte per character from FromUnicodeToInt; the byte cast keeps only the low 8 bits,
        /// so the 8220 returned for U+201C becomes 28.
        /// </summary>
        public static byte[] ToArmenianANSIByteArray(this string value)
        {
            if (value == null) { return null; }

            var result = new byte[value.Length];

            for (var i = 0; i < value.Length; i++)
            {
                result[i] = (byte)value[i].FromUnicodeToInt();
            }

            return result;
        }

        /// <summary>
        /// Takes each character's code modulo 256 through the byte cast, with no table lookup, so
        /// only characters already below 256 keep their values.
        /// </summary>
        public static byte[] ANSIToByteArray(this string value)
        {
            if (value == null) { return null; }

            var result = new byte[value.Length];

            for (var i = 0; i < value.Length; i++)
            {
                result[i] = (byte)value[i];
            }

            return result;
        }

        /// <summary>
        /// Bytes 178–253 alternate between capitals and small letters: an even offset n from 178
        /// gives U+0531 + n/2 and an odd offset gives U+0561 + (n-1)/2. So 178 gives U+0531, 179
        /// gives U+0561, 252 gives U+0556 and 253 gives U+0586. The listed bytes get their own code
        /// points, and any other value is returned unchanged.
        /// </summary>
        public static char ToArmenianUnicode(this char source)
        {
            var intSource = (int)source;

            if (intSource >= 178 && intSource <= 253)
            {
                var n = intSource - 178;
                if (n % 2 == 0)
                {
                    intSource = 0x531 + (n >> 1);
                }
                else
                {
                    intSource = 0x561 + ((n - 1) >> 1);
                }

                return (char)intSource;
            }

            switch (intSource)
            {
                // These bytes reverse the values FromUnicodeToInt gives Armenian punctuation and
                // guillemets; the trailing comments show the byte as a Latin-1 glyph, not the
                // result.
                case 168: return (char)0x587;      // "¨"
                case 167: return (char)0xab;       // "§"
                case 166: return (char)0xbb;       // "¦"
                case 177: return (char)0x55e;      // "±"
                case 176: return (char)0x55b;      // "°"
                case 170: return (char)0x55d;      // "ª"
                case 175: return (char)0x55c;      // "¯"

                // Bytes 130–140 become the same Unicode characters that FromANSIToWindows1252
                // returns for them; 172 becomes U+2500.
                case 130:
                    return (char)0x201A;  // "‚"

                case 131:
                    return (char)0x192;   // "ƒ"

                case 132:
                    return (char)0x201E;  // "„"

                case 133:
                    return (char)0x2026;  // "…"

                case 134:
                    return (char)0x2020;  // "†"

                case 135:
                    return (char)0x2021;  // "‡"

                case 136:
                    return (char)0x2C6;   // "ˆ"

                case 137:
                    return (char)0x2030;  // "‰"

                case 138:
                    return (char)0x160;   // "Š"

                case 139:
                    return (char)0x2039;  // "‹"

                case 140:
                    return (char)0x152;   // "Œ"

                case 172:
                    return (char)0x2500;  // "¬"

                default: return source;
            }
        }

        /// <summary>
        /// Maps a byte in Windows-1252's 128–159 area to the Unicode code point listed for it.
        /// Unlisted values up to 255, among them 129, 141, 143, 144 and 157, return themselves, and
        /// anything above 255 returns -1. It reverses FromWindows1252ToANSI.
        /// </summary>
        public static int FromANSIToWindows1252(this char source)
        {
            int intSource = source;
            switch (intSource)
            {
                case 128: return 0x20AC; // "€"
                case 130: return 0x201A; // "‚"
                case 131: return 0x192; // "ƒ"
                case 132: return 0x201E; // "„"
                case 133: return 0x2026; // "…"
                case 134: return 0x2020; // "†"
                case 135: return 0x2021; // "‡"
                case 136: return 0x2C6; // "ˆ"
                case 137: return 0x2030; // "‰"
                case 138: return 0x160; // "Š"
                case 139: return 0x2039; // "‹"
                case 140: return 0x152; // "Œ"
                case 142: return 0x17D; // "Ž"
                case 145: return 0x2018; // "‘"
                case 146: return 0x2019; // "’"
                case 147: return 0x201C; // "“"
                case 148: return 0x201D; // "”"
                case 149: return 0x2022; // "•"
                case 150: return 0x2013; // "–"
                case 151: return 0x2014; // "—"
                case 152: return 0x2DC; // "˜"
                case 153: return 0x2122; // "™"
                case 154: return 0x161; // "š"
                case 155: return 0x203A; // "›"
                case 156: return 0x153; // "œ"
                case 158: return 0x17E; // "ž"
                case 159: return 0x178; // "Ÿ"

                default:
                    return intSource <= 255 ? intSource : -1;
            }
        }

        /// <summary>
        /// All text must be in Georgian unicode
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string FromGeorgianUnicode(string source)
        {
            // Converts each character through FromGeorgianUnicodeToInt narrowed to char; null
            // yields null.
            if (source == null) { return null; }

            var result = new StringBuilder(source.Length);

            for (var i = 0; i < source.Length; i++)
            {
                result.Append(FromGeorgianUnicode(source[i]));
            }

            return result.ToString();
        }

        /// <summary>
        /// All text must be in Georgian unicode
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static char FromGeorgianUnicode(char source)
        {
            return (char)FromGeorgianUnicodeToInt(source);
        }

        /// <summary>
        /// All text must be in Georgian unicode
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static int FromGeorgianUnicodeToInt(char source)
        {
            // The table sends U+10D0–U+10FB to 192–238, but not in code-point order: U+10D6 gives
            // 198, U+10D7 gives 200, and 199 belongs to U+10F1. Guillemets and curly double quotes
            // both fold to 167 and 166.
            var intSource = (int)source;
            var result = intSource % 256;

            switch (intSource)
            {
                case 0x10D0: return 192;
                case 0x10D1: return 193;
                case 0x10D2: return 194;
                case 0x10D3: return 195;
                case 0x10D4: return 196;
                case 0x10D5: return 197;
                case 0x10D6: return 198;
                case 0x10D7: return 200;
                case 0x10D8: return 201;
                case 0x10D9: return 202;
                case 0x10DA: return 203;
                case 0x10DB: return 204;
                case 0x10DC: return 205;
                case 0x10DD: return 207;
                case 0x10DE: return 208;
                case 0x10DF: return 209;
                case 0x10E0: return 210;
                case 0x10E1: return 211;
                case 0x10E2: return 212;
                case 0x10E3: return 214;
                case 0x10E4: return 215;
                case 0x10E5: return 216;
                case 0x10E6: return 217;
                case 0x10E7: return 218;
                case 0x10E8: return 219;
                case 0x10E9: return 220;
                case 0x10EA: return 221;
                case 0x10EB: return 222;
                case 0x10EC: return 223;
                case 0x10ED: return 224;
                case 0x10EE: return 225;
                case 0x10EF: return 227;
                case 0x10F0: return 228;
                case 0x10F1: return 199;
                case 0x10F2: return 206;
                case 0x10F3: return 213;
                case 0x10F4: return 226;
                case 0x10F5: return 229;
                case 0x10F6: return 230;
                case 0x10FB: return 238;
                case 0x00AB: return 167; // «
                case 0x00BB: return 166; // »
                case 0x201C: return 167; // “
                case 0x201D: return 166; // ”

                default:
                    // Cyrillic block U+0400–U+04FF: U+0451 and U+0401 get fixed values, and the
                    // rest are shifted by 176 (U+0410 gives 16 + 176 = 192). Any other code point
                    // is reduced modulo 256, so U+0141 becomes 65.
                    if ((int)(intSource / 256) == 4)
                    {
                        if (result == 81)
                        {
                            return 229;
                        }

                        if (result == 1)
                        {
                            return 197;
                        }

                        return result + 176;
                    }
                    else
                    {
                        return result;
                    }
            }
        }


        /// <summary>
        /// Reverses the Georgian table: bytes 192–238 become U+10D0–U+10FB, while 167 and 166
        /// become U+0559 and U+055A rather than the guillemets or quotes they came from. There is
        /// no null check, so a null source fails when Length is read.
        /// </summary>
        public static string ToGeorgianUnicode(string source)
        {
            var result = new StringBuilder();
            int s;

            for (var i = 0; i < source.Length; i++)
            {
                s = source[i];


                switch (s)
                {
                    case 192: s = 0x10D0; break;
                    case 193: s = 0x10D1; break;
                    case 194: s = 0x10D2; break;
                    case 195: s = 0x10D3; break;
                    case 196: s = 0x10D4; break;
                    case 197: s = 0x10D5; break;
                    case 198: s = 0x10D6; break;
                    case 200: s = 0x10D7; break;
                    case 201: s = 0x10D8; break;
                    case 202: s = 0x10D9; break;
                    case 203: s = 0x10DA; break;
                    case 204: s = 0x10DB; break;
                    case 205: s = 0x10DC; break;
                    case 207: s = 0x10DD; break;
                    case 208: s = 0x10DE; break;
                    case 209: s = 0x10DF; break;
                    case 210: s = 0x10E0; break;
                    case 211: s = 0x10E1; break;
                    case 212: s = 0x10E2; break;
                    case 214: s = 0x10E3; break;
                    case 215: s = 0x10E4; break;
                    case 216: s = 0x10E5; break;
                    case 217: s = 0x10E6; break;
                    case 218: s = 0x10E7; break;
                    case 219: s = 0x10E8; break;
                    case 220: s = 0x10E9; break;
                    case 221: s = 0x10EA; break;
                    case 222: s = 0x10EB; break;
                    case 223: s = 0x10EC; break;
                    case 224: s = 0x10ED; break;
                    case 225: s = 0x10EE; break;
                    case 227: s = 0x10EF; break;
                    case 228: s = 0x10F0; break;
                    case 199: s = 0x10F1; break;
                    case 206: s = 0x10F2; break;
                    case 213: s = 0x10F3; break;
                    case 226: s = 0x10F4; break;
                    case 229: s = 0x10F5; break;
                    case 230: s = 0x10F6; break;
                    case 238: s = 0x10FB; break;

                    case 167: s = 0x0559; break;
                    case 166: s = 0x055A; break;

                    default:
                        break;
                }

                // Characters below 128 are copied. For the rest, s holds either the mapped code
                // point or, when no case matched, the original code, so unmapped characters also
                // pass through unchanged.
                result.Append((char)(s < 128 ? source[i] : (ushort)s));
            }

            return result.ToString();
        }

        /// <summary>
        /// Per-character conversion shared by ToArmenianANSI and ToRussianANSI; null yields null.
        /// </summary>
        private static string ToANSI(this string value)
        {
            if (value == null) { return null; }

            var result = new StringBuilder(value.Length);

            for (var i = 0; i < value.Length; i++)
            {
                result.Append(value[i].ToANSI());
            }

            return result.ToString();
        }

        /// <summary>
        /// Reverses FromANSIToWindows1252: the Unicode characters that Windows-1252 places at
        /// 128–159 return their byte value, other codes up to 255 return themselves, and anything
        /// else returns -1, which ContainsOnlyWindows1252 treats as unsupported.
        /// </summary>
        private static int FromWindows1252ToANSI(this char source)
        {
            var intSource = (int)source;
            switch (intSource)
            {
                case 8364:
                    return 128; // "€"
                case 8218:
                    return 130; // "‚"
                case 402:
                    return 131; // "ƒ"
                case 8222:
                    return 132; // "„"
                case 8230:
                    return 133; // "…"
                case 8224:
                    return 134; // "†"
                case 8225:
                    return 135; // "‡"
                case 710:
                    return 136; // "ˆ"
                case 8240:
                    return 137; // "‰"
                case 352:
                    return 138; // "Š"
                case 8249:
                    return 139; // "‹"
                case 338:
                    return 140; // "Œ"
                case 381:
                    return 142; // "Ž"
                case 8216:
                    return 145; // "‘"
                case 8217:
                    return 146; // "’"
                case 8220:
                    return 147; // "“"
                case 8221:
                    return 148; // "”"
                case 8226:
                    return 149; // "•"
                case 8211:
                    return 150; // "–"
                case 8212:
                    return 151; // "—"
                case 732:
                    return 152; // "˜"
                case 8482:
                    return 153; // "™"
                case 353:
                    return 154; // "š"
                case 8250:
                    return 155; // "›"
                case 339:
                    return 156; // "œ"
                case 382:
                    return 158; // "ž"
                case 376:
                    return 159; // "Ÿ"
                default:
                    return intSource <= 255 ? intSource : -1;
            }
        }

        /// <summary>
        /// Small Armenian letters U+0561–U+0586 give low byte × 2 − 15 (U+0561: 97 gives 179), and
        /// capitals U+0531–U+0556 give low byte × 2 + 80 (U+0531: 49 gives 178), so capitals take
        /// the even values and small letters the odd values from 178 to 253. U+201C and U+201D
        /// return their own code points, which are above 255.
        /// </summary>
        private static int FromUnicodeToInt(this char source)
        {
            var intSource = (int)source;
            var result = intSource % 256;

            if (intSource >= 0x561 & intSource <= 0x586)
            {
                return result * 2 - 15;
            }

            if (intSource >= 0x531 & intSource <= 0x556)
            {
                return result * 2 + 80;
            }

            switch (intSource)
            {
                // U+0559 and U+055A both give 39, which ToArmenianUnicode leaves as 39.
                case 0x587: return 168;
                case 0x559: return 39;
                case 0x55a: return 39;
                case 0x55b: return 176;
                case 0x55c: return 175;
                case 0x55d: return 170;
                case 0x55e: return 177;
                case 0x55f: return 174;
                case 0x589: return 58;
                case 0x58a: return 173;
                case 0x00AB: return 167; // «
                case 0x00BB: return 166; // »
                case 0x201C: return 8220; // “
                case 0x201D: return 8221; // ”
                case 0x2024:
                    return 46;

                default:
                    // Same Cyrillic and modulo-256 rule as in FromGeorgianUnicodeToInt.
                    if ((int)(intSource / 256) == 4)
                    {
                        if (result == 81)
                        {
                            return 229;
                        }

                        if (result == 1)
                        {
                            return 197;
                        }

                        return result + 176;
                    }
                    else
                    {
                        return result;
                    }
            }
        }

        /// <summary>
        /// Accepts codes below 255, both Armenian letter ranges and the listed punctuation. Code
        /// 255 is not below 255 and is missing from the switch, so it is rejected, as is every
        /// Cyrillic code point.
        /// </summary>
        private static bool CanBeConvertedToArmenianANSI(this char source)
        {
            var intSource = (int)source;
            if (intSource < 255) { return true; }

            if (intSource >= 0x561 & intSource <= 0x586)
            {
                return true;
            }

            if (intSource >= 0x531 & intSource <= 0x556)
            {
                return true;
            }

            switch (intSource)
            {
                case 0x587:
                case 0x559:
                case 0x55a:
                case 0x55b:
                case 0x55c:
                case 0x55d:
                case 0x55e:
                case 0x55f:
                case 0x589:
                case 0x58a:
                case 0x00AB:
                case 0x00BB:
                case 0x201C:
                case 0x201D:
                case 0x2024:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Unicode Cyrillic block, U+0400 to U+04FF inclusive.
        /// </summary>
        private static bool IsRussianUnicode(char ch)
        {
            return (ch >= 0x0400 && ch <= 0x04ff);
        }
    }
}
