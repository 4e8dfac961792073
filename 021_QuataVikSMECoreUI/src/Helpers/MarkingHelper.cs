/*
 * Supports marking codes on document rows by turning the number of entered codes into a status
 * text, enforcing the allowed code length, and stripping scanner control characters from input.
 */
using QuataVik.SME.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace QuataVik.SME.Core.UI.Helpers
{
    public static class MarkingHelper
    {
        /// <summary>
        /// A \x1D inside a code is not in this set, so it is kept; only a leading one is removed.
        /// </summary>
        private static readonly HashSet<char> _invalidChars = new HashSet<char>
        {
            '\x01', '\x02', '\x03', '\x17', '\x1A', '\x1B'
        };

        public static string GetMarkingStatus(int markingListCount, decimal rowQuantity)
        {
            if (markingListCount == 0) return QuataVik.SME.Common.Resources.NeedToFill;
            // With a row quantity of 3, three codes give Complete, four give GreaterThanCountInRow
            // and two give InComplete. A fractional quantity such as 2.5 can never equal a count.
            if (markingListCount == rowQuantity) return QuataVik.SME.Common.Resources.Complete;
            if (markingListCount > rowQuantity) return QuataVik.SME.Common.Resources.GreaterThanCountInRow;
            return QuataVik.SME.Common.Resources.InComplete;
        }

        public static void ValidateMarkingCode(string markingCode)
        {
            int length = markingCode.Length;
            // Valid lengths are 29 to 110 characters inclusive. The error message receives both
            // bounds and the rejected code.
            if (length < 29 || length > 110)
                throw new ASException(string.Format(QuataVik.SME.Common.Resources.WrongMarkingFormat,
                    (short)29, (short)110, markingCode));
        }

        public static string CleanScannerSymbols(string input)
        {
            if (string.IsNullOrWhiteSpace(input))
                return "";

            // Удаляем FNC1 (первый символ часто \x1D)
            if (input.StartsWith('\x1D'))
                input = input.Substring(1);

            // Удаляем запрещённые управляющие символы
            var sb = new StringBuilder(input.Length);
            foreach (char c in input)
            {
                if (!_invalidChars.Contains(c))
                    sb.Append(c);
            }

            return sb.ToString();
        }
    }
}
