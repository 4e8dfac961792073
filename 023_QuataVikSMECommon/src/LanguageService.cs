using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading;

namespace QuataVik.SME.Common
{
    /// <summary>
    /// Provides language, culture, and UI culture handling for the application.
    /// Defines standard cultures for Armenian, Russian, and English languages,
    /// and allows switching the application's active culture.
    /// </summary>
    public static class LanguageService
    {
        /// <summary>
        /// Culture name for Armenian language.
        /// </summary>
        public const string ArmenianCultureName = "hy-AM";

        /// <summary>
        /// Culture name for Russian language.
        /// </summary>
        public const string RussianCultureName = "ru-RU";

        /// <summary>
        /// Culture name for English language.
        /// </summary>
        public const string EnglishCultureName = "en-US";

        /// <summary>
        /// Registry key for storing the user's culture preference.
        /// </summary>
        public const string CultureRegKey = "Culture";

        /// <summary>
        /// Represents the Armenian culture with customized date, time, and number formatting.
        /// </summary>
        public static readonly CultureInfo AM_Culture;

        /// <summary>
        /// Represents the Russian culture with customized date, time, and number formatting.
        /// </summary>
        public static readonly CultureInfo RU_Culture;

        /// <summary>
        /// Represents the English culture with custom date and time formatting 
        /// copied from the Armenian culture.
        /// </summary>
        public static readonly CultureInfo EN_Culture;

        /// <summary>
        /// Static constructor initializing Armenian, Russian, and English CultureInfo objects
        /// with specific date, time, and number formatting.
        /// </summary>
        static LanguageService()
        {
            // Armenian culture setup
            AM_Culture = CultureInfo.CreateSpecificCulture(ArmenianCultureName);
            var amDateFormat = AM_Culture.DateTimeFormat;
            // Replacing both separator and pattern makes short dates read like 05/03/2024
            // regardless of the culture's default.
            amDateFormat.DateSeparator = "/";
            amDateFormat.ShortDatePattern = "dd/MM/yyyy";
            amDateFormat.LongTimePattern = "H:mm:ss";
            amDateFormat.ShortTimePattern = "H:mm";
            var amNumberFormat = AM_Culture.NumberFormat;
            // Dot for decimals and comma for grouping across currency, percent and number, so
            // 1234.5 prints as 1,234.50 in every supported language.
            amNumberFormat.CurrencyDecimalSeparator = ".";
            amNumberFormat.PercentDecimalSeparator = ".";
            amNumberFormat.NumberDecimalSeparator = ".";
            amNumberFormat.CurrencyGroupSeparator = ",";
            amNumberFormat.PercentGroupSeparator = ",";
            amNumberFormat.NumberGroupSeparator = ",";

            // Russian culture setup
            RU_Culture = CultureInfo.CreateSpecificCulture(RussianCultureName);
            // Russian receives the same date and number overrides as Armenian so values format
            // identically in both languages.
            var ruDateFormat = RU_Culture.DateTimeFormat;
            ruDateFormat.DateSeparator = "/";
            ruDateFormat.ShortDatePattern = "dd/MM/yyyy";
            ruDateFormat.LongTimePattern = "H:mm:ss";
            ruDateFormat.ShortTimePattern = "H:mm";
            var ruNumberFormat = RU_Culture.NumberFormat;
            ruNumberFormat.CurrencyDecimalSeparator = ".";
            ruNumberFormat.PercentDecimalSeparator = ".";
            ruNumberFormat.NumberDecimalSeparator = ".";
            ruNumberFormat.CurrencyGroupSeparator = ",";
            ruNumberFormat.PercentGroupSeparator = ",";
            ruNumberFormat.NumberGroupSeparator = ",";

            // English culture setup (copying formatting from Armenian)
            EN_Culture = CultureInfo.CreateSpecificCulture(EnglishCultureName);
            // English keeps its default separators and only takes the Armenian date and time
            // patterns; those patterns contain "/" so dates still look the same.
            var enDateFormat = EN_Culture.DateTimeFormat;
            // This relies on AM_Culture being set up earlier in the constructor; moving this block
            // first would copy the unmodified Armenian patterns.
            enDateFormat.ShortDatePattern = AM_Culture.DateTimeFormat.ShortDatePattern;
            enDateFormat.LongTimePattern = AM_Culture.DateTimeFormat.LongTimePattern;
            enDateFormat.ShortTimePattern = AM_Culture.DateTimeFormat.ShortTimePattern;
        }

        /// <summary>
        /// Restores the application culture to the given culture name.
        /// If the name is unrecognized, defaults to Armenian.
        /// </summary>
        public static void RestoreCulture(string cultureName)
        {
            // Matching is exact and case-sensitive, so "en-us" or null falls through to Armenian.
            if (cultureName == EnglishCultureName)
            {
                CultureInfo.CurrentCulture = EN_Culture;
                CultureInfo.CurrentUICulture = EN_Culture;
            }
            else if (cultureName == RussianCultureName)
            {
                CultureInfo.CurrentCulture = RU_Culture;
                CultureInfo.CurrentUICulture = RU_Culture;
            }
            else
            {
                // Default to Armenian if the culture name is not supported
                CultureInfo.CurrentCulture = AM_Culture;
                CultureInfo.CurrentUICulture = AM_Culture;
            }
        }

        /// <summary>
        /// Gets a dictionary of supported cultures keyed by culture name.
        /// </summary>
        public static Dictionary<string, CultureInfo> GetSupportedCultures()
        {
            // A new dictionary each call, but the CultureInfo values are the shared instances, so
            // changes to them affect the whole application.
            return new Dictionary<string, CultureInfo>()
            {
                { ArmenianCultureName, AM_Culture },
                { RussianCultureName, RU_Culture },
                { EnglishCultureName, EN_Culture }
            };
        }

        /// <summary>
        /// Gets or sets the application's current language. 
        /// Setting this property updates the current thread's culture and UI culture accordingly.
        /// </summary>
        public static Language Language
        {
            get
            {
                // Read from the UI culture only; a current culture set separately does not change
                // the reported language.
                if (CultureInfo.CurrentUICulture.Name == EnglishCultureName)
                    return Language.English;
                if (CultureInfo.CurrentUICulture.Name == RussianCultureName)
                    return Language.Russian;
                return Language.Armenian;
            }
            set
            {
                if (value == Language.English)
                {
                    Thread.CurrentThread.CurrentCulture = EN_Culture;
                    Thread.CurrentThread.CurrentUICulture = EN_Culture;
                    // Default thread cultures are set too so threads started later use the same
                    // language.
                    CultureInfo.DefaultThreadCurrentCulture = EN_Culture;
                    CultureInfo.DefaultThreadCurrentUICulture = EN_Culture;
                }
                else if (value == Language.Russian)
                {
                    Thread.CurrentThread.CurrentCulture = RU_Culture;
                    Thread.CurrentThread.CurrentUICulture = RU_Culture;
                    CultureInfo.DefaultThreadCurrentCulture = RU_Culture;
                    CultureInfo.DefaultThreadCurrentUICulture = RU_Culture;
                }
                else // Default to Armenian
                {
                    Thread.CurrentThread.CurrentCulture = AM_Culture;
                    Thread.CurrentThread.CurrentUICulture = AM_Culture;
                    CultureInfo.DefaultThreadCurrentCulture = AM_Culture;
                    CultureInfo.DefaultThreadCurrentUICulture = AM_Culture;
                }
            }
        }

        /// <summary>
        /// Checks whether the current UI culture is English.
        /// </summary>
        public static bool IsEnglish => Language == Language.English;

        /// <summary>
        /// Checks whether the current UI culture is Armenian.
        /// </summary>
        public static bool IsArmenian => Language == Language.Armenian;

        /// <summary>
        /// Checks whether the current UI culture is Russian.
        /// </summary>
        public static bool IsRussian => Language == Language.Russian;

        /// <summary>
        /// Gets the culture name of the current UI culture.
        /// </summary>
        public static string CurrentUICultureName
        {
            // Equals the culture Name for these predefined cultures, for example "hy-AM".
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get => CultureInfo.CurrentUICulture.TextInfo.CultureName;
        }
    }

    /// <summary>
    /// Represents an empty parameter type (no parameters).
    /// </summary>
    public sealed class NoParam
    {
    }

    /// <summary>
    /// Represents an empty result type (no result value).
    /// </summary>
    public sealed class NoResult
    {
    }

    /// <summary>
    /// Represents an empty columns placeholder type.
    /// </summary>
    public sealed class NoColumns { }
}
