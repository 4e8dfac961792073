/*
 * Picks between the Armenian and English constants on every property read by asking
 * LanguageService.IsArmenian, which checks the current thread's UI culture name. Nothing is
 * cached, so EMarkApiException gets the language active on the thread that builds its message. Any
 * culture that is not exactly en-US or ru-RU counts as Armenian: under de-DE or plain en, every
 * property returns the Armenian text. Russian has no constants of its own and gets the English
 * text, with the single exception of RCT_002.
 */
using QuataVik.EMarkReceiptClient.Configuration;

namespace QuataVik.EMarkReceiptClient.Properties
{
    /// <summary>
    /// Every property follows the same two-way pattern, so a new message needs a constant in both
    /// ConstantsArmenian and ConstantsEnglish.
    /// </summary>
    public static class Resources
    {
        // ====== Generic HTTP ======
        public static string BadRequest => LanguageService.IsArmenian ? ConstantsArmenian.BadRequest : ConstantsEnglish.BadRequest;
        public static string InternalServerError => LanguageService.IsArmenian ? ConstantsArmenian.InternalServerError : ConstantsEnglish.InternalServerError;
        public static string NotFound => LanguageService.IsArmenian ? ConstantsArmenian.NotFound : ConstantsEnglish.NotFound;
        public static string Unauthorized => LanguageService.IsArmenian ? ConstantsArmenian.Unauthorized : ConstantsEnglish.Unauthorized;
        public static string UnprocessableEntity => LanguageService.IsArmenian ? ConstantsArmenian.UnprocessableEntity : ConstantsEnglish.UnprocessableEntity;

        // ====== Receipt error codes ======
        public static string RCT_001_CodeNotFound => LanguageService.IsArmenian ? ConstantsArmenian.RCT_001_CodeNotFound : ConstantsEnglish.RCT_001_CodeNotFound;
        /// <summary>
        /// This is the only property that tests for Russian: Armenian culture gets the Armenian
        /// text, ru-RU gets the inline literal, and the last branch is reached only under en-US.
        /// </summary>
        public static string RCT_002_InvalidReceiptCode => LanguageService.IsArmenian ? ConstantsArmenian.RCT_002_InvalidReceiptCode : LanguageService.IsRussian ? "Receipt contains invalid code(s) - deprecated" : ConstantsEnglish.RCT_002_InvalidReceiptCode;
        public static string RCT_004_WithdrawnReceiptCode => LanguageService.IsArmenian ? ConstantsArmenian.RCT_004_WithdrawnReceiptCode : ConstantsEnglish.RCT_004_WithdrawnReceiptCode;
        public static string RCT_003_UnknownReceiptCode => LanguageService.IsArmenian ? ConstantsArmenian.RCT_003_UnknownReceiptCode : ConstantsEnglish.RCT_003_UnknownReceiptCode;
        public static string RCT_007_AlreadyPrintedCode => LanguageService.IsArmenian ? ConstantsArmenian.RCT_007_AlreadyPrintedCode : ConstantsEnglish.RCT_007_AlreadyPrintedCode;
        public static string RCT_005_IntroducedReceiptCode => LanguageService.IsArmenian ? ConstantsArmenian.RCT_005_IntroducedReceiptCode : ConstantsEnglish.RCT_005_IntroducedReceiptCode;
        public static string RCT_006_IntroducedReturnedCode => LanguageService.IsArmenian ? ConstantsArmenian.RCT_006_IntroducedReturnedCode : ConstantsEnglish.RCT_006_IntroducedReturnedCode;
        public static string RCT_009_NotLocalCode => LanguageService.IsArmenian ? ConstantsArmenian.RCT_009_NotLocalCode : ConstantsEnglish.RCT_009_NotLocalCode;
        public static string RCT_010_CorruptedCode => LanguageService.IsArmenian ? ConstantsArmenian.RCT_010_CorruptedCode : ConstantsEnglish.RCT_010_CorruptedCode;
        public static string RCT_011_EmittedCode => LanguageService.IsArmenian ? ConstantsArmenian.RCT_011_EmittedCode : ConstantsEnglish.RCT_011_EmittedCode;
        public static string RCT_012_AppliedCode => LanguageService.IsArmenian ? ConstantsArmenian.RCT_012_AppliedCode : ConstantsEnglish.RCT_012_AppliedCode;
        public static string RCT_013_WrittenOffCode => LanguageService.IsArmenian ? ConstantsArmenian.RCT_013_WrittenOffCode : ConstantsEnglish.RCT_013_WrittenOffCode;
        public static string RCT_008_AlreadyReturned => LanguageService.IsArmenian ? ConstantsArmenian.RCT_008_AlreadyReturned : ConstantsEnglish.RCT_008_AlreadyReturned;
        public static string RCT_014_DisaggregatedCode => LanguageService.IsArmenian ? ConstantsArmenian.RCT_014_DisaggregatedCode : ConstantsEnglish.RCT_014_DisaggregatedCode;

        /// <summary>
        /// EMarkApiException falls back to this for an unparsed receipt code, an undefined numeric
        /// code such as 99, or Unknown itself.
        /// </summary>
        public static string UnknownError => LanguageService.IsArmenian ? ConstantsArmenian.UnknownError : ConstantsEnglish.UnknownError;
    }
}
