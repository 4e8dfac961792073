/*
 * Converts text between Unicode and a one-byte-per-character form in which Armenian letters occupy
 * values 178 to 253, and transliterates between Latin and Cyrillic letters. The string methods
 * only walk the input and hand each character to the matching char method. The two char converters
 * are inverses for the Armenian letters and punctuation, so such a value decoded by
 * ToArmenianUnicode and encoded by FromArmenianUnicodeToInt comes back unchanged. The
 * transliteration methods also pair up: apostrophes added on the way to Latin mark runs that the
 * reverse direction copies verbatim. The class has no fields, so calls share no state.
 */
using System.Linq;
using System.Text;
using QuataVik.OnlineBanking.Common.Extensions;

namespace QuataVik.OnlineBanking.Common.Utility
{
    public static class StringConverter
    {
        #region ArmenianDictionaryCodePage
        /// <summary>
        /// Null gives null; otherwise every character is mapped on its own, so the output has the
        /// same length as the input.
        /// </summary>
        public static string ToArmenianUnicode(string source)
        {
            if (source == null)
            {
                return null;
            }

            // A single character above 255 makes the whole string count as already Unicode, and it
            // is returned untouched. Mixed input is therefore not converted at all, even where it
            // also holds values in the 178 to 253 range.
            bool isUsersUnicode = source.Any(c => c > 255);

            if (isUsersUnicode)
            {
                return source;
            }

            var destination = new StringBuilder(source.Length);

            for (int i = 0; i < source.Length; i++)
            {
                destination.Append(ToArmenianUnicode(source[i]));
            }

            return destination.ToString();
        }

        /// <summary>
        /// Maps one value to Unicode: 178 to 253 become Armenian letters, the listed values below
        /// 178 become Armenian punctuation, guillemets or box-drawing characters, and anything
        /// else, including all ASCII, is returned unchanged.
        /// </summary>
        public static char ToArmenianUnicode(char source)
        {
            int codePoint = source;
            switch (codePoint)
            {
                // Even values give capitals counting from U+0531 and odd values give small letters
                // counting from U+0561, and each pair advances one letter. For example, 178 gives
                // p = 0 and U+0531, 179 gives U+0561, 180 gives U+0532, and 253 gives p = 75 and
                // U+0586.
                case >= 178 and <= 253:
                    {
                        int p = codePoint - 178;
                        codePoint = codePoint % 2 == 0 ? 0x0531 + p / 2 : 0x0561 + (p - 1) / 2;
                        return (char)codePoint;
                    }
                case 168: return 'և';
                case 167: return '«';
                case 166: return '»';
                case 177: return '՞';
                case 176: return '՛';
                case 170: return '՝';
                case 175: return '՜';
                // Values 130 to 140 decode to box-drawing characters that FromArmenianUnicodeToInt
                // does not map back. U+250C, for example, encodes to its low byte 12, not 130.
                case 130: return '┌';
                case 131: return '┐';
                case 132: return '┴';
                case 133: return '┤';
                case 134: return '├';
                case 135: return '└';
                case 136: return '┘';
                case 137: return '─';
                case 138: return '┼';
                case 139: return '│';
                case 140: return '┬';
                // Both 172 and 137 decode to the same horizontal line, so the two cannot be told
                // apart after conversion.
                case 172: return '─';
            }
            return source;
        }

        /// <summary>
        /// Null gives null; each character is encoded independently, so the output keeps the
        /// input's length.
        /// </summary>
        public static string FromArmenianUnicode(string source)
        {
            if (source == null)
            {
                return null;
            }
            var destination = new StringBuilder(source.Length);

            for (int i = 0; i < source.Length; i++)
            {
                destination.Append(FromArmenianUnicode(source[i]));
            }
            return destination.ToString();
        }

        /// <summary>
        /// Casts the integer from FromArmenianUnicodeToInt back to a char, so the encoded text is
        /// still held in a .NET string.
        /// </summary>
        public static char FromArmenianUnicode(char source)
        {
            return (char)FromArmenianUnicodeToInt(source);
        }

        public static int FromArmenianUnicodeToInt(char source)
        {
            int codePoint = source;
            // temp is the low byte of the code point; both letter formulas and the fallback are
            // built on it.
            int temp = codePoint % 256;

            switch (codePoint)
            {
                // Inverse of the odd branch in ToArmenianUnicode: U+0561 has low byte 97, and 97 *
                // 2 - 15 = 179. U+0586, with low byte 134, gives 253.
                case >= 0x0561 and <= 0x0586: return temp * 2 - 15;
                // Inverse of the even branch: U+0531 has low byte 49, and 49 * 2 + 80 = 178.
                // U+0556, with low byte 86, gives 252.
                case >= 0x0531 and <= 0x0556: return temp * 2 + 80;
                case 0x0587: return 168;  // ligature ech yiwn
                case 0x0559: return 39;   // modifier letter left half ring
                case 0x055A: return 39;   // apostrophe
                case 0x055B: return 176;  // emphasis mark (partially equivalent to U+2019)
                case 0x055C: return 175;  // exclamation mark (not all exclamation marks)
                case 0x055D: return 170;  // comma
                case 0x055E: return 177;  // question mark
                case 0x055F: return 174;  // abbreviation mark
                case 0x0589: return 58;   // full stop
                case 0x058A: return 173; // HYPHEN
                case 0x2010: return 173; // hyphen
                // The guillemets and the curly double quotes all encode to 167 and 166, which
                // decode back to guillemets only.
                case 0x00AB: return 167;
                case 0x00BB: return 166;
                case 0x201C: return 167;
                case 0x201D: return 166;
                // The Cyrillic block U+0400 to U+04FF is shifted by 176, so U+0410 with low byte
                // 16 becomes 192. There are two exceptions: low byte 81 (U+0451) gives 229 and low
                // byte 1 (U+0401) gives 197. Every other character keeps only its low byte, so
                // ASCII is unchanged but U+2019 becomes 25.
                default:
                    {
                        if (codePoint / 256 == 4)
                        {
                            if (temp == 81)
                            {
                                return 229;
                            }
                            if (temp == 1)
                            {
                                return 197;
                            }
                            return temp + 176;
                        }
                        return temp;
                    }
            }
        }
        #endregion

        #region Transliteration

        /// <summary>
        /// Transliterate text from English to Russian
        /// </summary>
        /// <param name="text">string to Transliterate</param>
        public static string TransliterateFromEnglishToRussian(string text)
        {
            // Null text throws on TrimStart, and leading whitespace is removed. Mapped Latin
            // letters become Cyrillic capitals in U+0410 to U+042F. Everything unmapped, including
            // most lowercase Latin letters, digits and spaces, is copied as it is.
            var destination = new StringBuilder();

            // Every apostrophe flips this flag, and while it is false characters are copied
            // verbatim; that is how quoted Latin runs from TransliterateFromRussianToEnglish come
            // back unchanged. It starts true, so text before the first apostrophe is converted,
            // and an unpaired apostrophe leaves the rest of the text as it is.
            bool writingLiteral = true;

            text = text.TrimStart();

            for (int i = 0; i < text.Length; i++)
            {
                var str = text.Substring(i, 1);

                // The apostrophe itself is never written to the output.
                if (str == "'")
                {
                    str = string.Empty;
                    writingLiteral = !writingLiteral;
                }
                else if (writingLiteral && str != null)
                {
                    int strLength = str.Length;

                    if (strLength == 1)
                    {
                        char s = str[0];


                        // The table is case-sensitive. Uppercase letters and the lowercase letters
                        // i, c, q, x, e, u and a each select a distinct capital, so 'IA' and 'Ia'
                        // give different results and 'b' is not converted at all.
                        if (s == 'A')
                        {
                            s = System.Convert.ToChar(1040);
                            str = s.ToString();
                        }
                        else if (s == 'B')
                        {
                            s = System.Convert.ToChar(1041);
                            str = s.ToString();
                        }
                        else if (s == 'V')
                        {
                            s = System.Convert.ToChar(1042);
                            str = s.ToString();
                        }
                        else if (s == 'G')
                        {
                            s = System.Convert.ToChar(1043);
                            str = s.ToString();
                        }
                        else if (s == 'D')
                        {
                            s = System.Convert.ToChar(1044);
                            str = s.ToString();
                        }
                        else if (s == 'E')
                        {
                            s = System.Convert.ToChar(1045);
                            str = s.ToString();
                        }
                        else if (s == 'J')
                        {
                            s = System.Convert.ToChar(1046);
                            str = s.ToString();
                        }
                        else if (s == 'Z')
                        {
                            s = System.Convert.ToChar(1047);
                            str = s.ToString();
                        }
                        else if (s == 'I')
                        {
                            s = System.Convert.ToChar(1048);
                            str = s.ToString();
                        }
                        else if (s == 'i')
                        {
                            s = System.Convert.ToChar(1049);
                            str = s.ToString();
                        }
                        else if (s == 'K')
                        {
                            s = System.Convert.ToChar(1050);
                            str = s.ToString();
                        }
                        else if (s == 'L')
                        {
                            s = System.Convert.ToChar(1051);
                            str = s.ToString();
                        }
                        else if (s == 'M')
                        {
                            s = System.Convert.ToChar(1052);
                            str = s.ToString();
                        }
                        else if (s == 'N')
                        {
                            s = System.Convert.ToChar(1053);
                            str = s.ToString();
                        }
                        else if (s == 'O')
                        {
                            s = System.Convert.ToChar(1054);
                            str = s.ToString();
                        }
                        else if (s == 'P')
                        {
                            s = System.Convert.ToChar(1055);
                            str = s.ToString();
                        }
                        else if (s == 'R')
                        {
                            s = System.Convert.ToChar(1056);
                            str = s.ToString();
                        }
                        else if (s == 'S')
                        {
                            s = System.Convert.ToChar(1057);
                            str = s.ToString();
                        }
                        else if (s == 'T')
                        {
                            s = System.Convert.ToChar(1058);
                            str = s.ToString();
                        }
                        else if (s == 'U')
                        {
                            s = System.Convert.ToChar(1059);
                            str = s.ToString();
                        }
                        else if (s == 'F')
                        {
                            s = System.Convert.ToChar(1060);
                            str = s.ToString();
                        }
                        else if (s == 'H')
                        {
                            s = System.Convert.ToChar(1061);
                            str = s.ToString();
                        }
                        else if (s == 'C')
                        {
                            s = System.Convert.ToChar(1062);
                            str = s.ToString();
                        }
                        else if (s == 'c')
                        {
                            s = System.Convert.ToChar(1063);
                            str = s.ToString();
                        }
                        else if (s == 'Q')
                        {
                            s = System.Convert.ToChar(1064);
                            str = s.ToString();
                        }
                        else if (s == 'q')
                        {
                            s = System.Convert.ToChar(1065);
                            str = s.ToString();
                        }
                        else if (s == 'x')
                        {
                            s = System.Convert.ToChar(1066);
                            str = s.ToString();
                        }
                        else if (s == 'Y')
                        {
                            s = System.Convert.ToChar(1067);
                            str = s.ToString();
                        }
                        else if (s == 'X')
                        {
                            s = System.Convert.ToChar(1068);
                            str = s.ToString();
                        }
                        else if (s == 'e')
                        {
                            s = System.Convert.ToChar(1069);
                            str = s.ToString();
                        }
                        else if (s == 'u')
                        {
                            s = System.Convert.ToChar(1070);
                            str = s.ToString();
                        }
                        else if (s == 'a')
                        {
                            s = System.Convert.ToChar(1071);
                            str = s.ToString();
                        }
                    }

                }

                destination.Append(str);

            }
            return destination.ToString();
        }

        /// <summary>
        /// Transliterate text from Russian to English
        /// </summary>
        /// <param name="text">string to Transliterate</param>
        public static string TransliterateFromRussianToEnglish(string text)
        {
            // Text with no Cyrillic letter is returned exactly as given, without the
            // leading-whitespace trim applied below. A null text throws from Regex.IsMatch.
            if (!System.Text.RegularExpressions.Regex.IsMatch(text, @"\p{IsCyrillic}"))
            {
                return text;
            }

            var destination = new StringBuilder();

            text = text.TrimStart();

            for (int i = 0; i < text.Length; i++)
            {
                var str = text.Substring(i, 1);
                // c and n hold the previous and next characters; at the start and end of the text
                // they are a space. They decide where apostrophes go around Latin runs.
                int c = i == 0 ? ' ' : text[i - 1];
                int n = i == text.Length - 1 ? ' ' : text[i + 1];

                int s = System.Convert.ToChar(str);

                // Each capital (1040 to 1071) and its small letter (1072 to 1103) map to the same
                // Latin code, the reverse of TransliterateFromEnglishToRussian. Case is lost:
                // U+0410 and U+0430 both give 'A'.
                if (s == 1040 || s == 1072)
                {
                    str = "A";
                }
                else if (s == 1041 || s == 1073)
                {
                    str = "B";
                }
                else if (s == 1042 || s == 1074)
                {
                    str = "V";
                }
                else if (s == 1043 || s == 1075)
                {
                    str = "G";
                }
                else if (s == 1044 || s == 1076)
                {
                    str = "D";
                }
                else if (s == 1045 || s == 1077)
                {
                    str = "E";
                }
                else if (s == 1046 || s == 1078)
                {
                    str = "J";
                }
                else if (s == 1047 || s == 1079)
                {
                    str = "Z";
                }
                else if (s == 1048 || s == 1080)
                {
                    str = "I";
                }
                else if (s == 1049 || s == 1081)
                {
                    str = "i";
                }
                else if (s == 1050 || s == 1082)
                {
                    str = "K";
                }
                else if (s == 1051 || s == 1083)
                {
                    str = "L";
                }
                else if (s == 1052 || s == 1084)
                {
                    str = "M";
                }
                else if (s == 1053 || s == 1085)
                {
                    str = "N";
                }
                else if (s == 1054 || s == 1086)
                {
                    str = "O";
                }
                else if (s == 1055 || s == 1087)
                {
                    str = "P";
                }
                else if (s == 1056 || s == 1088)
                {
                    str = "R";
                }
                else if (s == 1057 || s == 1089)
                {
                    str = "S";
                }
                else if (s == 1058 || s == 1090)
                {
                    str = "T";
                }
                else if (s == 1059 || s == 1091)
                {
                    str = "U";
                }
                else if (s == 1060 || s == 1092)
                {
                    str = "F";
                }
                else if (s == 1061 || s == 1093)
                {
                    str = "H";
                }
                else if (s == 1062 || s == 1094)
                {
                    str = "C";
                }
                else if (s == 1063 || s == 1095)
                {
                    str = "c";
                }
                else if (s == 1064 || s == 1096)
                {
                    str = "Q";
                }
                else if (s == 1065 || s == 1097)
                {
                    str = "q";
                }
                else if (s == 1066 || s == 1098)
                {
                    str = "x";
                }
                else if (s == 1067 || s == 1099)
                {
                    str = "Y";
                }
                else if (s == 1068 || s == 1100)
                {
                    str = "X";
                }
                else if (s == 1069 || s == 1101)
                {
                    str = "e";
                }
                else if (s == 1070 || s == 1102)
                {
                    str = "u";
                }
                else if (s == 1071 || s == 1103)
                {
                    str = "a";
                }
                else if (s == 39)
                {
                    // Apostrophes already in the input are removed, so any apostrophe in the
                    // output is one of the markers added below.
                    str = string.Empty;
                }
                else
                {
                    // A Latin letter already in the text gets an opening apostrophe when the
                    // previous character is not a Latin letter, and a closing one when the next is
                    // not. A run is thus enclosed in one pair: 'Дом ABC' gives DOM 'ABC', and the
                    // reverse method then copies ABC unchanged.
                    if (s.IsBetween(97, 122) || s.IsBetween(65, 90)) //translit chars
                    {
                        if (c == ' ' || (!c.IsBetween(97, 122) && !c.IsBetween(65, 90)))
                        {
                            str = "'" + str;
                        }

                        if (n == ' ' || (!n.IsBetween(97, 122) && !n.IsBetween(65, 90)))
                        {
                            str += "'";
                        }
                    }
                }

                // Characters matched by no branch, such as digits, punctuation and Cyrillic
                // letters outside U+0410 to U+044F, are appended unchanged.
                destination.Append(str);
            }
            return destination.ToString();
        }

        #endregion

    }
}
