/*
 * Collects stateless helpers. They turn an IPv4 address into a number and derive browser and
 * platform labels from a user-agent string. They compute the next document number, a MIME type by
 * extension and a count of importable document elements in an XML stream. Others give date ranges
 * for named periods, random strings, invariant-culture text and client version checks. Each method
 * works on its arguments alone: the only shared members are the four character-pool constants,
 * which GenerateRandomString copies before shuffling, and GetUserPlatform calls GetPlatformVersion
 * to pull version digits after a token.
 */
using System.Text;
using System.Xml;
using QuataVik.OnlineBanking.Common.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;

namespace QuataVik.OnlineBanking.Common.Utility
{
    public static class Util
    {
        /// <summary>
        /// Character pools for GenerateRandomString, and only the characters listed can appear.
        /// Lowercase h, l, u and v, uppercase I, O, U and V, and the digits 0 and 1 are never
        /// produced.
        /// </summary>
        private const string CharsLowerCase = "abcdefgijkmnopqrstwxyz";
        private const string CharsUpperCase = "ABCDEFGHJKLMNPQRSTWXYZ";
        private const string CharsNumeric = "23456789";
        private const string PasswordCharsSpecial = "#$%&@";

        /// <summary>
        /// Packs the first four address bytes big-endian into one number: bytes 1, 2, 3 and 4 give
        /// 16777216 + 131072 + 768 + 4 = 16909060. The result lies between 0 and 4294967295, hence
        /// a long. For an IPv6 address only its first four bytes are read.
        /// </summary>
        public static long IPAddressToNumber(IPAddress address)
        {
            long destination = 0;

            byte[] bytes = address.GetAddressBytes();
            for (int index = 0; index <= 3; index++)
            {
                long value = (int)(bytes[index] < 0 ? bytes[index] + 256 : bytes[index]);
                destination = destination + (value << ((3 - index) * 8));
            }

            return destination;
        }

        public static string GetAssemblyVersion(Assembly assembly)
        {
            // Reads the file version resource from the assembly's file on disk, which is separate
            // from the assembly version.
            return FileVersionInfo.GetVersionInfo(assembly.Location).FileVersion;
        }

        /// <summary>
        /// The label is the token's name plus the text after its separator up to the first dot, so
        /// a token followed by '/120.0.6099' yields its name and ' 120'. Checks run in a fixed
        /// order and the first token found wins, which matters because one user agent often lists
        /// several. No match gives an empty string, and null input throws.
        /// </summary>
        public static string GetBrowserNameWithVersion(string userAgent)
        {
            string destination = string.Empty;

            // If a token appears without the separator passed to Split, Split returns a single
            // element and indexing [1] throws IndexOutOfRangeException.
            if (userAgent.IndexOf("Edg") > -1)
            {
                destination = "Edge " + userAgent.Split(new[] { "Edg/" }, StringSplitOptions.None)[1].Split('.')[0];
            }
            else if (userAgent.IndexOf("Chrome") > -1)
            {
                destination = "Chrome " + userAgent.Split(new[] { "Chrome/" }, StringSplitOptions.None)[1].Split('.')[0];
            }
            else if (userAgent.IndexOf("Safari") > -1)
            {
                destination = "Safari " + userAgent.Split(new[] { "Safari/" }, StringSplitOptions.None)[1].Split('.')[0];
            }
            else if (userAgent.IndexOf("Firefox") > -1)
            {
                destination = "Firefox " + userAgent.Split(new[] { "Firefox/" }, StringSplitOptions.None)[1].Split('.')[0];
            }
            else if (userAgent.IndexOf("rv") > -1)
            {
                // Any user agent containing 'rv' that reaches this check takes its version from
                // after 'rv:'. The next branch keeps everything after 'MSIE' up to the first dot,
                // so ' 9.0;' yields a label ending in two spaces and '9'.
                destination = "Internet Explorer " + userAgent.Split(new[] { "rv:" }, StringSplitOptions.None)[1].Split('.')[0];
            }
            else if (userAgent.IndexOf("MSIE") > -1)
            {
                destination = "Internet Explorer " + userAgent.Split(new[] { "MSIE" }, StringSplitOptions.None)[1].Split('.')[0];
            }
            else if (userAgent.IndexOf("Other") > -1)
            {
                destination = "Other " + userAgent.Split(new[] { "Other" }, StringSplitOptions.None)[1].Split('.')[0];
            }

            return destination;
        }

        /// <summary>
        /// Null or empty input, and user agents matching no branch, give null. Order matters
        /// because tokens overlap: 'Android' is tested before the 'Linux' check, and 'iPad' and
        /// 'iPhone' before 'Mac OS'. Desktop Windows labels come only from the NT number, so
        /// 'Windows NT 6.1' gives 'Windows 7'.
        /// </summary>
        public static string GetUserPlatform(string userAgent)
        {
            string destination = null;

            if (!string.IsNullOrEmpty(userAgent))
            {
                if (userAgent.Contains("Android"))
                {
                    destination = "Android " + GetPlatformVersion(userAgent, "Android");
                }
                else if (userAgent.Contains("iPad"))
                {
                    // Both of these branches read the version after the first 'OS' in the string;
                    // GetPlatformVersion turns its underscores into dots.
                    destination = "iPad OS " + GetPlatformVersion(userAgent, "OS");
                }
                else if (userAgent.Contains("iPhone"))
                {
                    destination = "iPhone OS " + GetPlatformVersion(userAgent, "OS");
                }
                else if (userAgent.Contains("Linux") && userAgent.Contains("KFAPWI"))
                {
                    destination = "Kindle Fire";
                }
                else if (userAgent.Contains("RIM Tablet") || (userAgent.Contains("BB") && userAgent.Contains("Mobile")))
                {
                    destination = "Black Berry";
                }
                else if (userAgent.Contains("Windows Phone"))
                {
                    destination = "Windows Phone " + GetPlatformVersion(userAgent, "Windows Phone");
                }
                else if (userAgent.Contains("Mac OS"))
                {
                    destination = "Mac OS X " + GetPlatformVersion(userAgent, "Mac OS X");
                }
                else if (userAgent.Contains("Windows NT 5.1") || userAgent.Contains("Windows NT 5.2"))
                {
                    destination = "Windows XP";
                }
                else if (userAgent.Contains("Windows NT 6.0"))
                {
                    destination = "Windows Vista";
                }
                else if (userAgent.Contains("Windows NT 6.1"))
                {
                    destination = "Windows 7";
                }
                else if (userAgent.Contains("Windows NT 6.2"))
                {
                    destination = "Windows 8";
                }
                else if (userAgent.Contains("Windows NT 6.3"))
                {
                    destination = "Windows 8.1";
                }
                else if (userAgent.Contains("Windows NT 10"))
                {
                    destination = "Windows 10";
                }
            }

            return destination;
        }

        /// <summary>
        /// Takes the text after the first occurrence of device, skips leading spaces and keeps only
        /// the first space-separated word. It copies that word's leading run of digits, dots and
        /// underscores, writing each underscore as a dot, and stops at the first other character.
        /// 'OS 17_2 like' gives '17.2', 'Android 13;' gives '13', and a word starting with a letter
        /// gives an empty string.
        /// </summary>
        public static string GetPlatformVersion(string userAgent, string device)
        {
            string[] splittedString = userAgent.Substring(userAgent.IndexOf(device) + device.Length).TrimStart().Split(' ');
            StringBuilder destination = new StringBuilder();
            string distStr = splittedString[0];

            for (int i = 0; i < distStr.Length; i++)
            {
                char c = distStr[i];
                bool hasVal = false;

                if (Char.IsNumber(c))
                {
                    destination.Append(c);
                    hasVal = true;
                }

                if (c == '.' || c == '_')
                {
                    destination.Append(".");
                    hasVal = true;
                }

                if (!hasVal)
                {
                    break;
                }
            }

            return destination.ToString();
        }



        /// <summary>
        /// Null codes count as empty, and both codes are trimmed. An empty utility code gives
        /// Unknown, and 'M' gives Mobile whatever the type code is. Any other utility code defers
        /// to the type code, matched exactly and case-sensitively, and an unrecognised type code
        /// also gives Unknown.
        /// </summary>
        public static UtilityType GetUtilityType(string utilityCode, string utilityTypeCode)
        {
            string payUtilityCode = (utilityCode ?? string.Empty).Trim();
            string payUtilityTypeCode = (utilityTypeCode ?? string.Empty).Trim();

            if (payUtilityCode == string.Empty)
            {
                return UtilityType.Unknown;
            }

            else if (payUtilityCode == "M")
            {
                return UtilityType.Mobile;
            }
            else
            {
                switch (payUtilityTypeCode)
                {
                    case "MO":
                        return UtilityType.UComMobile;
                    case "MV":
                        return UtilityType.VivacellMobile;
                    case "MA":
                        return UtilityType.TeamMobile;
                    case "MK":
                        return UtilityType.KharabakhTelecomMobile;
                    case "P":
                        return UtilityType.FixedPhone;
                    case "E":
                        return UtilityType.Electricity;
                    case "G":
                        return UtilityType.Gas;
                    case "W":
                        return UtilityType.Water;
                    case "R":
                        return UtilityType.GarbageCollection;
                }
            }

            return UtilityType.Unknown;
        }

        /// <summary>
        /// Increments a trimmed number like an odometer, working from the right. Null throws.
        /// Digits 0 to 8 step up and stop. A 9 becomes 0 and carries left, so 'A19' gives 'A20' and
        /// '999' gives '000'.
        /// </summary>
        public static string GenerateNextDocumentNumber(string previousNumber)
        {
            const int SUFFIX_MAX_LEN = 6;

            char c;
            int len;
            StringBuilder number = new StringBuilder(previousNumber.Trim());
            len = number.Length;

            // Numbers outside 1 to 6 characters come back trimmed but otherwise unchanged. len
            // keeps the original length after an Insert, which is harmless because every Insert is
            // followed by break.
            if ((SUFFIX_MAX_LEN >= len) && (len > 0))
            {
                for (int i = len - 1; i >= 0; i--)
                {
                    c = number[i];

                    if ((c >= '0') && (c < '9'))
                    {
                        number[i] = (char)(c + 1);
                        break;
                    }

                    if (c == '9')
                    {
                        number[i] = '0';
                    }
                    else
                    {
                        // A letter steps up and stops if it is the last character or the number
                        // has 6 characters: 'AB' gives 'AC' and 'AB9999' gives 'AC0000'. A letter
                        // reached by carry in a shorter number stays, and '1' is inserted before
                        // it, so 'A99' becomes '1A00'.
                        if (((c >= 'a') && (c < 'z')) || ((c >= 'A') && (c < 'Z')))
                        {
                            if ((SUFFIX_MAX_LEN == len) || (i == len - 1))
                            {
                                number[i] = (char)(c + 1);
                                break;
                            }

                            number.Insert(i, '1');
                            break;
                        }
                        // z or Z at the last position, or in a 6-character number, wraps by
                        // subtracting 25 and keeps carrying. So 'AZ' becomes 'AA' and then '1AA',
                        // and 'ZZZZZZ' becomes 'AAAAAA'. Reached by carry in a shorter number, it
                        // gets '1' inserted before it instead.
                        if ((c == 'z') || (c == 'Z'))
                        {
                            if ((SUFFIX_MAX_LEN == len) || (i == len - 1))
                            {
                                number[i] = (char)(c - 25);
                            }
                            else
                            {
                                number.Insert(i, '1');
                                break;
                            }
                        }
                        else
                        {
                            // Any other character, such as a hyphen, ends the scan. In a number
                            // shorter than 6, where it is not the last character, '1' is first
                            // inserted before it, so '-9' gives '1-0'; a trailing hyphen leaves
                            // the number unchanged.
                            if ((SUFFIX_MAX_LEN > len) && (i < len - 1))
                            {
                                number.Insert(i, '1');
                                break;
                            }
                            break;
                        }
                    }
                }
            }

            return number.ToString();
        }

        /// <summary>
        /// Lowercases the name in the current culture and trims it; null input throws. It returns
        /// the hex colour of the first fragment the name contains, or null when none match. Because
        /// matching is by substring in a fixed order, short fragments such as 'id' and 'uni' catch
        /// any name containing them, and an entry placed after them is never reached for such
        /// names.
        /// </summary>
        public static string GetAttachedCardColor(string bankName)
        {
            string destination = null;
            bankName = bankName.ToLower().Trim();

            if (bankName.Contains("abb") || (bankName.Contains("business") && bankName.Contains("arm")))
            {
                destination = "#E30005";
            }
            else if (bankName.Contains("ameria"))
            {
                destination = "#72BF44";
            }
            else if (bankName.Contains("ararat"))
            {
                destination = "#FAB914";
            }
            else if (bankName.Contains("swiss"))
            {
                destination = "#003B78";
            }
            else if (bankName.Contains("byblos"))
            {
                destination = "#513069";
            }
            else if (bankName.Contains("converse"))
            {
                destination = "#002366";
            }
            else if (bankName.Contains("alronor"))
            {
                destination = "#6400DC";
            }
            else if (bankName.Contains("acba"))
            {
                destination = "#18A183";
            }
            else if (bankName.Contains("ardshin"))
            {
                destination = "#203D8C";
            }
            else if (bankName.Contains("ineco"))
            {
                destination = "#085D35";
            }
            else if (bankName.Contains("aeb") || bankName.Contains("econom"))
            {
                destination = "#104B83";
            }
            else if (bankName.Contains("artsakh"))
            {
                destination = "#266D4F";
            }
            else if (bankName.Contains("hsbc"))
            {
                destination = "#E12524";
            }
            else if (bankName.Contains("id"))
            {
                destination = "#E9862F";
            }
            else if (bankName.Contains("uni"))
            {
                destination = "#02296A";
            }
            else if (bankName.Contains("fentevex"))
            {
                destination = "#56D1E6";
            }

            return destination;
        }

        public static List<DateTime> SplitDateInterval(DateTime startDate, DateTime endDate, int internalPointsCount)
        {
            List<DateTime> destination = new List<DateTime>();
            // The interval is total days divided by internalPointsCount + 1, rounded up. From day
            // 0 to day 10 with 2 internal points, 10 / 3 rounds to 4, giving days 0, 4, 8 and 10.
            // Rounding up can give fewer internal points than asked (5 requested over 10 days
            // gives 4), and the last gap can be shorter.
            int intervalLength = (int)Math.Ceiling(((endDate - startDate).TotalDays / (internalPointsCount + 1)));

            for (DateTime point = startDate.Date; point < endDate.Date; point = point.AddDays(intervalLength))
            {
                destination.Add(point);
            }

            // The end date is always appended, so equal dates, or a start after the end, give a
            // list holding only the end date.
            destination.Add(endDate.Date);

            return destination;
        }

        /// <summary>
        /// Checks if the receiverName is default value
        /// </summary>
        /// <param name="receiverName">Receiver name</param>
        /// <returns>Returns if the receiverName is default value</returns>
        public static bool IsCardTransferReceiverNameDefault(string receiverName)
        {
            // Comparison ignores case under the current culture, so 'CARD HOLDER' also counts as a
            // default name; null or empty is never default.
            return !string.IsNullOrEmpty(receiverName) && (receiverName.Equals("Card Holder", StringComparison.CurrentCultureIgnoreCase) ||
                                                           receiverName.Equals("Firstname Lastname", StringComparison.CurrentCultureIgnoreCase));
        }

        /// <summary>
        /// Gets the initial and final date for the given enum value
        /// </summary>
        /// <param name="timePeriod">The enum value of the time period</param>
        /// <returns>Returns the time period tuple value</returns>
        public static (DateTime, DateTime) GetTimePeriodInterval(Period timePeriod)
        {
            // The end is today for every period except Yesterday and PreviousMonth. Subtracting
            // the day of the month lands on the last day of the previous month: on the 15th,
            // AddDays(-15) goes back to the last day of the month before.
            DateTime endDate = DateTime.Today;

            switch (timePeriod)
            {
                case Period.Yesterday:
                    endDate = DateTime.Today.AddDays(-1);
                    break;
                case Period.PreviousMonth:
                    endDate = DateTime.Today.AddDays(-DateTime.Today.Day);
                    break;
            }

            // Day counts include today: Last3Days starts 2 days back and Last7Days 6 days back, so
            // each covers exactly that many calendar days. Any period not named in this switch
            // starts today.
            DateTime startDate = DateTime.Today;

            switch (timePeriod)
            {
                case Period.Today:
                    startDate = DateTime.Today;
                    break;
                case Period.Yesterday:
                    startDate = DateTime.Today.AddDays(-1);
                    break;
                case Period.Last3Days:
                    startDate = DateTime.Today.AddDays(-2);
                    break;
                case Period.Last7Days:
                    startDate = DateTime.Today.AddDays(-6);
                    break;
                case Period.Last31Days:
                    startDate = DateTime.Today.AddDays(-30);
                    break;
                case Period.Last3Months:
                    startDate = DateTime.Today.AddMonths(-3);
                    break;
                case Period.Last6Months:
                    startDate = DateTime.Today.AddMonths(-6);
                    break;
                case Period.LastYear:
                    startDate = DateTime.Today.AddMonths(-12);
                    break;
                case Period.CurrentMonth:
                    startDate = DateTime.Today.AddDays(1 - DateTime.Today.Day);
                    break;
                case Period.PreviousMonth:
                    startDate = DateTime.Today.AddDays(1 - DateTime.Today.Day).AddMonths(-1);
                    break;
                case Period.CurrentYear:
                    // First moves to day 1 of the current month, then back Month - 1 months, which
                    // is always the first day of January of the current year.
                    startDate = DateTime.Today.AddDays(1 - DateTime.Today.Day).AddMonths(1 - DateTime.Today.Month);
                    break;
            }

            return (startDate, endDate);
        }

        /// <summary>
        /// Formats the fixed rate percentage value with invariant culture percent symbol
        /// </summary>
        /// <param name="value">The decimal value of fixed rate</param>
        /// <returns>Returns the string value with fixed rate percentage</returns>
        public static string FormatFixedRate(decimal value)
        {
            // The custom format does not scale the value, so 5.5 gives '5.50%', not '550.00%'. The
            // decimal separator follows the current culture, while the percent sign comes from the
            // invariant culture.
            return value.ToString("#0.00") + CultureInfo.InvariantCulture.NumberFormat.PercentSymbol;
        }

        /// <summary>
        /// Gets the total documents count, which will be imported in the core banking system for given XML stream
        /// </summary>
        /// <param name="xmlStream">The XML file stream, from where total import documents are taken</param>
        /// <returns>Returns the nullable integer value of number of total documents, which could be imported from the XML file or null if data are/is incorrect</returns>
        public static int? GetImportedDocumentsCount(Stream xmlStream)
        {
            int? destination;

            // Null or unreadable streams give null without touching the stream.
            if ((xmlStream == null) || (!xmlStream.CanRead))
            {
                destination = null;
                return destination;
            }

            try
            {
                // Reading always starts from the beginning, which needs a seekable stream; setting
                // Position on one that is not throws NotSupportedException, which is not caught
                // here. leaveOpen keeps the caller's stream open, with its position left at the
                // end.
                xmlStream.Position = 0;
                using (StreamReader streamReader = new StreamReader(xmlStream, Encoding.UTF8, true, 1024, true))
                {
                    string xmlContent = streamReader.ReadToEnd();
                    XmlDocument document = new XmlDocument();
                    document.LoadXml(xmlContent);

                    int importDocumentsCount = 0;

                    // Counts elements with any of these seven tag names, at any depth, skipping
                    // those that carry a CAPTION attribute; other element names are not counted.
                    // Malformed XML is caught below and reported as null, while other exceptions
                    // propagate.
                    foreach (var documentName in new[] { "PayBudg", "PayFor", "PayOrd", "PayMltp", "PassPay", "PayForRub", "PayAdvancedOrd" })
                    {
                        foreach (XmlNode xmlNode in document.GetElementsByTagName(documentName))
                        {
                            if ((xmlNode.Attributes != null) && (xmlNode.Attributes["CAPTION"] == null))
                            {
                                importDocumentsCount++;
                            }
                        }
                    }

                    destination = importDocumentsCount;
                }
            }
            catch (XmlException)
            {
                destination = null;
            }

            return destination;
        }

        /// <summary>
        /// Gets the hint about how the username should be created in registration steps, to meet username policy requirements
        /// </summary>
        /// <param name="minRequiredUsernameLength">The minimum required username length</param>
        /// <param name="minRequiredNumericCharacters">The minimum required numeric characters</param>
        /// <returns>Returns the hint for username</returns>
        public static string GetUsernamePolicyHint(int minRequiredUsernameLength, int minRequiredNumericCharacters)
        {
            string result;
            // The numeric-character minimum is passed as a second format argument only when it is
            // positive; the same resource string serves both cases.
            if (minRequiredNumericCharacters > 0)
            {
                result = string.Format(Resources.Resources.UsernamePolicy, minRequiredUsernameLength, minRequiredNumericCharacters);
            }
            else
            {
                result = string.Format(Resources.Resources.UsernamePolicy, minRequiredUsernameLength);
            }
            return result;
        }

        /// <summary>
        /// Every block of 4 characters starting at index 0 uses each of the four groups exactly
        /// once, in shuffled order, so any length of 4 or more holds all kinds. With useOnlyNumbers
        /// every character is a digit. Within a group, characters are drawn without repeats until
        /// the group is used up, then it is refilled. A length of 0 or less throws.
        /// </summary>
        public static string GenerateRandomString(int length, bool useOnlyNumbers = false)
        {
            /*
            |  Array Index    | 0        | 1        | 2        | 3        |
            | --------------- | -------- | -------- | -------- | -------- |
            |  charsArray     | [a,b,c]  | [X,Y,Z]  | [1,2,3]  | [#,@]    |
            |  charsLeftArray | [3,3,3]  | [3,3,3]  | [3,3,3]  | [2,2,2]  |
            |  indicesArray   | [0,1,2]  | [0,1,2]  | [0,1,2]  | [0,1,2]  |
            |  randomIndicies | [2,1,3]  | [1,2,4]  | [0,1,5]  | [3,2,6]  |
            */

            if (length <= 0)
            {
                throw new ArgumentException("length");
            }
            char[][] charsArray;
            if (useOnlyNumbers)
            {
                charsArray = new[] { CharsNumeric.ToCharArray() };
            }
            else
            {
                // ToCharArray gives fresh arrays, so the in-place swaps below never touch the
                // constants or affect later calls.
                charsArray = new[] {
                    // lower case
                    CharsLowerCase.ToCharArray(),
                    // upper case
                    CharsUpperCase.ToCharArray(),
                    // numerics
                    CharsNumeric.ToCharArray(),
                    // special
                    PasswordCharsSpecial.ToCharArray(),
                };
            }
            // charsLeftArray[g] counts the still-unused characters at the front of group g; each
            // drawn character is swapped behind that boundary.
            int[] charsLeftArray = new int[charsArray.Length];
            for (int i = 0; i < charsLeftArray.Length; i++)
            {
                charsLeftArray[i] = charsArray[i].Length;
            }
            // indicesArray holds group numbers; positions 0 to maxRandomIndex are the groups not
            // yet used in the current block.
            int[] indicesArray = new int[charsArray.Length];
            for (int i = 0; i < indicesArray.Length; i++)
            {
                indicesArray[i] = i;
            }
            var result = new char[length];
            var maxRandomIndex = indicesArray.Length - 1;

            for (int i = 0; i < result.Length; i++)
            {
                int nextRandomIndex;
                if (maxRandomIndex == 0)
                {
                    nextRandomIndex = 0;
                }
                else
                {
                    // GetInt32 excludes its upper bound, so this picks positions 0 to
                    // maxRandomIndex - 1. The swap below then moves the chosen group to
                    // maxRandomIndex, and all unused groups stay in the lower part, so each block
                    // uses each group once.
                    nextRandomIndex = RandomNumberGenerator.GetInt32(0, maxRandomIndex);
                }

                int indicesIndex = indicesArray[nextRandomIndex];
                int charsArrayLeftIndex = (charsLeftArray[indicesIndex] - 1);
                int charsArrayRandomIndex;

                if (charsArrayLeftIndex == 0)
                {
                    charsArrayRandomIndex = 0;
                }
                else
                {
                    // The bound charsArrayLeftIndex + 1 makes every unused character of the group
                    // eligible. For the 8 digits, the first draw is from 8, the next from 7, and
                    // so on.
                    charsArrayRandomIndex = RandomNumberGenerator.GetInt32(0, charsArrayLeftIndex + 1);
                }

                result[i] = charsArray[indicesIndex][charsArrayRandomIndex];

                // Taking the group's last unused character resets its count to the full length,
                // which starts a new round. Otherwise the chosen character moves to the end of the
                // unused part and the count drops by one.
                if (charsArrayLeftIndex == 0)
                {
                    charsLeftArray[indicesIndex] = charsArray[indicesIndex].Length;
                }
                else
                {
                    if (charsArrayLeftIndex != charsArrayRandomIndex)
                    {
                        var temp = charsArray[indicesIndex][charsArrayLeftIndex];
                        charsArray[indicesIndex][charsArrayLeftIndex] = charsArray[indicesIndex][charsArrayRandomIndex];
                        charsArray[indicesIndex][charsArrayRandomIndex] = temp;
                    }
                    charsLeftArray[indicesIndex]--;
                }

                // A block ends when maxRandomIndex reaches 0, and it then resets to cover all
                // groups. With a single group it stays 0, so group 0 is chosen every time.
                if (maxRandomIndex == 0)
                {
                    maxRandomIndex = (indicesArray.Length - 1);
                }
                else
                {
                    if (maxRandomIndex != nextRandomIndex)
                    {
                        var temp = indicesArray[maxRandomIndex];
                        indicesArray[maxRandomIndex] = indicesArray[nextRandomIndex];
                        indicesArray[nextRandomIndex] = temp;
                    }
                    maxRandomIndex--;
                }
            }
            return new string(result);
        }

        /// <summary>
        /// Formats with the type's TypeDescriptor converter in the invariant culture, so 1.5 gives
        /// '1.5' whatever the current culture. An enum is first changed to its underlying integer,
        /// so it comes out as a number rather than its name; null gives null.
        /// </summary>
        public static string ConvertToString(object obj)
        {
            string destination = null;

            if (obj != null)
            {
                Type objType = obj.GetType();
                if (objType.IsEnum)
                {
                    var obj1 = Convert.ChangeType(obj, Enum.GetUnderlyingType(objType), CultureInfo.InvariantCulture);
                    destination = TypeDescriptor.GetConverter(obj1.GetType()).ConvertToString(null, CultureInfo.InvariantCulture, obj1);
                }
                else
                {
                    destination = TypeDescriptor.GetConverter(objType).ConvertToString(null, CultureInfo.InvariantCulture, obj);
                }
            }

            return destination;
        }

        public static string GetContentType(string extension)
        {
            // The extension is lowercased and must include the leading dot. '.PDF' gives
            // 'application/pdf', but 'pdf' and any unlisted extension give
            // 'application/octet-stream'; null throws.
            return extension.ToLowerInvariant() switch
            {
                ".pdf" => "application/pdf",
                ".html" => "text/html",
                ".xlsx" => "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet",
                ".xls" => "application/vnd.ms-excel",
                ".docx" => "application/vnd.openxmlformats-officedocument.wordprocessingml.document",
                ".doc" => "application/msword",
                ".pptx" => "application/vnd.openxmlformats-officedocument.presentationml.presentation",
                ".ppt" => "application/vnd.ms-powerpoint",
                ".csv" => "text/csv",
                ".jpg" => "image/jpeg",
                ".jpeg" => "image/jpeg",
                ".png" => "image/png",
                ".gif" => "image/gif",
                ".zip" => "application/zip",
                _ => "application/octet-stream",
            };
        }

        public static bool IsMobileVersionSupported(string clientVersion, Version defaultMinVersion, params (int, Version)[] minorMinVersions)
        {
            // Unparsable input gives false, and Version.TryParse needs at least major and minor,
            // so '3' is rejected. Components missing from the client string count as lower, so
            // '3.1' is below 3.1.0.
            if (!Version.TryParse(clientVersion, out var version))
            {
                return false;
            }
            if (version.Major > defaultMinVersion.Major)
            {
                return true;
            }
            if (version.Major < defaultMinVersion.Major)
            {
                return false;
            }
            // With the same major, the first entry whose minor equals the client's decides alone;
            // otherwise defaultMinVersion does. With default 3.2.0 and an entry (1, 3.1.5),
            // '3.1.7' passes though below 3.2.0, while '3.0.9' fails.
            foreach (var (minor, minVersion) in minorMinVersions)
            {
                if (version.Minor == minor)
                {
                    return version >= minVersion;
                }
            }
            return version >= defaultMinVersion;
        }
    }
}
