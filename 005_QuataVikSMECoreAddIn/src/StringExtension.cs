/*
 * Provides string helpers: taking characters from the right, remapping characters through a fixed
 * code table into Unicode, a numeric check, computing the next document number from the previous
 * one, and padding or cutting text to a fixed width. The methods stand alone, except that the
 * string overload of ToArmenianUnicode sends every character through the char overload.
 */
using System;
using System.Text;

namespace QuataVik.SME.Core.AddIn
{
    public static class StringExtension
    {
        /// <summary> 
        /// Right returns the specified number of characters from the end of a string. 
        /// 
        /// Usage: 
        /// -------------------------------------------------------------------------- 
        /// string myString = "Example"; 
        /// string endOfString = myString.Right(3); 
        /// // results in ple 
        /// -------------------------------------------------------------------------- 
        /// 
        /// </summary> 
        public static string Right(this string str, int Length)
        {
            // Argument validation 
            if (Length < 0)
            {
                throw new ArgumentException("Argument 'Length' must be greater or equal to zero.");
            }

            // If the length is zero, or the string is 
            // null, return an empty string 
            if ((Length == 0) || (str == null))
            {
                return "";
            }
            // We need the length of the string 
            int strLength = str.Length;

            // If the length of the string is less than the 
            // number of characters requested, return the 
            // entire string 
            if (Length >= strLength)
            {
                return str;
            }
            // Otherwise return the specified number of 
            // characters from the right 

            return str.Substring(strLength - Length, Length);
        }

        /// <summary>
        /// Returns null for null input; otherwise the result has the same length, each char
        /// replaced by the char overload's mapping.
        /// </summary>
        public static string ToArmenianUnicode(this string source)
        {
            if (source == null) return null;

            var builder = new StringBuilder(source.Length);
            for (int i = 0; i < source.Length; i++)
                builder.Append(ToArmenianUnicode(source[i]));

            return builder.ToString();
        }
        /// <summary>
        /// Uses double.TryParse with the current culture, so whether "1,5" counts depends on the
        /// culture's decimal separator; null or empty text gives false.
        /// </summary>
        public static bool IsNumeric(this string str)
        {
            double _double;
            return double.TryParse(str, out _double);
        }
        /// <summary>
        /// Computes the code after prevCode like an odometer, starting from the last character. A
        /// digit 0-8, or a letter before the last one of its Latin, Georgian, Armenian or Russian
        /// upper- or lower-case run, steps up by one; a 9 or a run's last letter wraps round and
        /// carries into the character on its left. When a carry meets a letter, the code either
        /// steps that letter or grows by one character, depending on whether it has reached
        /// maxLength.
        /// </summary>
        public static string NextDocNum(string prevCode, int maxLength)
        {
            // A null prevCode throws NullReferenceException at Trim; all work is done on the
            // trimmed text.
            StringBuilder sb = new StringBuilder(prevCode.Trim(), maxLength);
            int curPos = sb.Length - 1;

            // A trimmed code longer than maxLength, or an empty one, is returned unchanged and
            // untrimmed.
            if (maxLength < sb.Length || curPos == -1)
            {
                return prevCode;
            }
            // replaced ends the carry; firstLoop marks the rightmost character, where a letter is
            // changed in place and never gets a '1' inserted after it.
            bool replaced = false;
            bool firstLoop = true;
            do
            {
                char cSymbol = sb[curPos];
                if (cSymbol >= '0' & cSymbol < '9')
                {
                    sb[curPos] = (char)(cSymbol + 1);// Upate digit
                    replaced = true;
                }
                else if (cSymbol == '9')
                {
                    // replaced stays false so the carry moves one place left, e.g. "A19" becomes
                    // "A20".
                    sb[curPos] = '0';
                }
                else if (cSymbol >= 'A' & cSymbol < 'Z')//Latin upper symbols
                {
                    // At full length a carried-into letter steps itself, so "A9" with maxLength 2
                    // gives "B0"; with room to grow it stays and '1' is inserted after it, so "A9"
                    // with maxLength 5 gives "A10".
                    if (maxLength == sb.Length)
                    {
                        sb[curPos] = (char)(cSymbol + 1);//Upate char
                    }
                    else if (firstLoop)
                    {
                        sb[curPos] = (char)(cSymbol + 1);
                    }
                    else
                    {
                        sb.Insert(curPos + 1, '1');
                    }
                    replaced = true;
                }
                else if (cSymbol == 'Z')
                {
                    // At full length or as the rightmost character, Z wraps to A and the carry
                    // continues, so "ZZ" with maxLength 2 gives "AA" and "Z" with maxLength 3
                    // gives "1A"; otherwise '1' goes after the Z and the loop stops.
                    if (maxLength == sb.Length)
                    {
                        sb[curPos] = 'A';
                    }
                    else if (firstLoop)
                    {
                        sb[curPos] = 'A';
                    }
                    else
                    {
                        sb.Insert(curPos + 1, '1');
                        replaced = true;
                    }
                }
                else if (cSymbol >= 'a' & cSymbol < 'z')//Latin Lower symbols
                {
                    if (maxLength == sb.Length)
                    {
                        sb[curPos] = (char)(cSymbol + 1);//Upate char
                    }
                    else if (firstLoop)
                    {
                        sb[curPos] = (char)(cSymbol + 1);
                    }
                    else
                    {
                        sb.Insert(curPos + 1, '1');
                    }
                    replaced = true;
                }
                else if (cSymbol == 'z')
                {
                    if (maxLength == sb.Length)
                    {
                        sb[curPos] = 'a';
                    }
                    else if (firstLoop)
                    {
                        sb[curPos] = 'a';
                    }
                    else
                    {
                        sb.Insert(curPos + 1, '1');
                        replaced = true;
                    }
                }
                else if (cSymbol >= 'ა' & cSymbol < 'ჰ')//Georgian
                {
                    // Same handling as the Latin letters within this script's range; the branches
                    // below differ only in their first and last letters.
                    if (maxLength == sb.Length)
                    {
                        sb[curPos] = (char)(cSymbol + 1);//Upate char
                    }
                    else if (firstLoop)
                    {
                        sb[curPos] = (char)(cSymbol + 1);
                    }
                    else
                    {
                        sb.Insert(curPos + 1, '1');
                    }
                    replaced = true;
                }
                else if (cSymbol == 'ჰ')
                {
                    if (maxLength == sb.Length)
                    {
                        sb[curPos] = 'ა';
                    }
                    else if (firstLoop)
                    {
                        sb[curPos] = 'ა';
                    }
                    else
                    {
                        sb.Insert(curPos + 1, '1');
                        replaced = true;
                    }
                }
                else if (cSymbol >= 'Ա' & cSymbol < 'Ֆ')//Armenian upper symbols
                {
                    if (maxLength == sb.Length)
                    {
                        sb[curPos] = (char)(cSymbol + 1);//Upate char
                    }
                    else if (firstLoop)
                    {
                        sb[curPos] = (char)(cSymbol + 1);
                    }
                    else
                    {
                        sb.Insert(curPos + 1, '1');
                    }
                    replaced = true;
                }
                else if (cSymbol == 'Ֆ')
                {
                    if (maxLength == sb.Length)
                    {
                        sb[curPos] = 'Ա';
                    }
                    else if (firstLoop)
                    {
                        sb[curPos] = 'Ա';
                    }
                    else
                    {
                        sb.Insert(curPos + 1, '1');
                        replaced = true;
                    }
                }
                else if (cSymbol >= 'ա' & cSymbol < 'և')//Armenian lower symbols
                {
                    if (maxLength == sb.Length)
                    {
                        sb[curPos] = (char)(cSymbol + 1);//Upate char
                    }
                    else if (firstLoop)
                    {
                        sb[curPos] = (char)(cSymbol + 1);
                    }
                    else
                    {
                        sb.Insert(curPos + 1, '1');
                    }
                    replaced = true;
                }
                else if (cSymbol == 'և')
                {
                    if (maxLength == sb.Length)
                    {
                        sb[curPos] = 'ա';
                    }
                    else if (firstLoop)
                    {
                        sb[curPos] = 'ա';
                    }
                    else
                    {
                        sb.Insert(curPos + 1, '1');
                        replaced = true;
                    }
                }
                else if (cSymbol >= 'А' & cSymbol < 'Я')//Russian upper symbols
                {
                    if (maxLength == sb.Length)
                    {
                        sb[curPos] = (char)(cSymbol + 1);//Upate char
                    }
                    else if (firstLoop)
                    {
                        sb[curPos] = (char)(cSymbol + 1);
                    }
                    else
                    {
                        sb.Insert(curPos + 1, '1');
                    }
                    replaced = true;
                }
                else if (cSymbol == 'Я')
                {
                    if (maxLength == sb.Length)
                    {
                        sb[curPos] = 'А';
                    }
                    else if (firstLoop)
                    {
                        sb[curPos] = 'А';
                    }
                    else
                    {
                        sb.Insert(curPos + 1, '1');
                        replaced = true;
                    }
                }
                else if (cSymbol >= 'а' & cSymbol < 'я')//Russian lower symbols
                {
                    if (maxLength == sb.Length)
                    {
                        sb[curPos] = (char)(cSymbol + 1);//Upate char
                    }
                    else if (firstLoop)
                    {
                        sb[curPos] = (char)(cSymbol + 1);
                    }
                    else
                    {
                        sb.Insert(curPos + 1, '1');
                    }
                    replaced = true;
                }
                else if (cSymbol == 'я')
                {
                    if (maxLength == sb.Length)
                    {
                        sb[curPos] = 'а';
                    }
                    else if (firstLoop)
                    {
                        sb[curPos] = 'а';
                    }
                    else
                    {
                        sb.Insert(curPos + 1, '1');
                        replaced = true;
                    }
                }
                else
                {
                    // A character outside every run stops the carry: with room and not rightmost,
                    // '1' is inserted after it, so "-9" with maxLength 5 gives "-10"; as the
                    // rightmost character nothing changes, so "X-" comes back as is.
                    if (maxLength > sb.Length && !firstLoop)
                    {
                        sb.Insert(curPos + 1, '1');
                    }
                    replaced = true;
                }

                // The loop ends once a step stops the carry or the first character has been
                // handled.
                curPos -= 1;
                firstLoop = false;
            }
            while (!replaced && curPos != -1);
            // Every character wrapped, so a leading '1' is added when there is room, e.g. "99"
            // with maxLength 5 gives "100"; at full length the code wraps, so "99" with maxLength
            // 2 gives "00".
            if (!replaced && maxLength > sb.Length)
            {
                sb = sb.Insert(0, '1');
            }
            return sb.ToString();
        }
        public static string LeftAlign(this string value, int length)
        {
            // Pads with trailing spaces and cuts to exactly length characters: "abc" at 5 gives
            // "abc  ", "abcdef" at 3 gives "abc". A negative length throws
            // ArgumentOutOfRangeException.
            return value.PadRight(length).Substring(0, length);
        }
        public static string RightAlign(this string value, int length)
        {
            // Pads with leading spaces and keeps the last length characters, so a long value loses
            // its start: "abcdef" at 3 gives "def", "ab" at 4 gives "  ab".
            string _tmp = value.PadLeft(length);
            return _tmp.Substring(_tmp.Length - length);
        }

        /// <summary>
        /// Maps codes 178 to 253 in pairs: an even code goes to 1329 plus half its offset from 178,
        /// and the following odd code to 1377 plus the same step, e.g. 178 gives 1329, 179 gives
        /// 1377, 180 gives 1330. A few other codes map to single punctuation or box-drawing
        /// characters, and every other char is returned unchanged.
        /// </summary>
        public static char ToArmenianUnicode(char source)
        {
            int value = source;
            if (value >= 178 && value <= 253)
            {
                int offset = value - 178;
                if (value % 2 == 0)
                    value = 1329 + offset / 2;
                else
                    value = 1377 + (offset - 1) / 2;
                return (char)value;
            }
            // 137 and 172 map to the same line character, so this table is not one-to-one.
            switch (value)
            {
                case 168: return 'և';
                case 167: return '«';
                case 166: return '»';
                case 177: return '՞';
                case 176: return '՛';
                case 170: return '՝';
                case 175: return '՜';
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
                case 172: return '─';
                default: return source;
            }
        }

    }
}
