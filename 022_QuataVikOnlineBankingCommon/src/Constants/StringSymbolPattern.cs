/*
 * Supplies regular-expression fragments that describe the characters allowed in text fields, and
 * FromEnum maps each Enums.StringSymbolPattern value to its fragment.
 */
namespace QuataVik.OnlineBanking.Common.Constants
{
    public static class StringSymbolPattern
    {
        /// <summary>
        /// Each of these character classes matches a single character and carries no anchors,
        /// unlike VisaB2BPattern. To check a whole string, it needs a quantifier and ^ and $ around
        /// it.
        /// </summary>
        public const string Numeric = "[0-9]";

        public const string Latin = "[0-9a-zA-Z_]";

        public const string AlphaNumeric = "[0-9a-zA-Z]";

        public const string Swift = "[0-9a-zA-Z/' ()+,.:?{}-]";

        public static string LatArm
        {
            get
            {
                // The lookahead rejects the double quote, which the space-to-tilde range would
                // otherwise admit. The rest allows printable ASCII plus Armenian letters and
                // punctuation.
                return @"(?![""])[ -~«»—…Ա-Ֆ՚-՞ա-և։֊]";
            }
        }

        public static string LatArmWithQuotationMark
        {
            get
            {
                return @"[ -~«»—…Ա-Ֆ՚-՞ա-և։֊]";
            }
        }

        public static string LatArmMemo
        {
            get
            {
                // This is the LatArmWithQuotationMark class plus tab, newline and carriage return.
                // It is a regular string, not a verbatim one, so these are real control
                // characters.
                return "[ -~«»—…Ա-Ֆ՚-՞ա-և։֊\t\n\r]";
            }
        }

        //Allows Latin letters, digits, dot, comma, forward slash, parentheses, hyphen and space; the first character must be a letter, digit, dot, comma or forward slash
        public const string VisaB2BPattern = "^[a-zA-Z0-9.,/][a-zA-Z0-9.,/() -]*$";

        public static string FromEnum(Enums.StringSymbolPattern pattern)
        {
            switch (pattern)
            {
                case Enums.StringSymbolPattern.Numeric:
                    return Numeric;
                case Enums.StringSymbolPattern.Latin:
                    return Latin;
                case Enums.StringSymbolPattern.AlphaNumeric:
                    return AlphaNumeric;
                case Enums.StringSymbolPattern.Swift:
                    return Swift;
                case Enums.StringSymbolPattern.LatArm:
                    return LatArm;
                case Enums.StringSymbolPattern.LatArmWithQuotationMark:
                    return LatArmWithQuotationMark;
                case Enums.StringSymbolPattern.LatArmMemo:
                    return LatArmMemo;
                case Enums.StringSymbolPattern.VisaB2B:
                    return VisaB2BPattern;
                default:
                    // An enum value without a case yields an empty pattern rather than an
                    // exception.
                    return string.Empty;
            }

        }
    }
}
