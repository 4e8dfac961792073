using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Collections.Generic;

namespace QuataVik.EMarkReceiptClient.Configuration
{
    public enum Language
    {
        Armenian = 1,
        Russian = 2,
        English = 3
    }

    public static class LanguageService
    {
        /// <summary>
        /// These exact names are compared against culture names elsewhere, so any other culture
        /// falls through to Armenian.
        /// </summary>
        public const string ArmenianCultureName = "hy-AM";
        public const string RussianCultureName = "ru-RU";
        public const string EnglishCultureName = "en-US";

        public const string CultureRegKey = "Culture";

        public static readonly CultureInfo AM_Culture;
        public static readonly CultureInfo RU_Culture;
        public static readonly CultureInfo EN_Culture;

        /// <summary>
        /// Formats are adjusted once at type load and then shared. CreateSpecificCulture returns
        /// writable instances; these are assigned to the current culture, so changing them later
        /// affects every thread that uses them.
        /// </summary>
        static LanguageService()
        {
            // === Armenian Culture ===
            AM_Culture = CultureInfo.CreateSpecificCulture(ArmenianCultureName);
            var amFormat = AM_Culture.DateTimeFormat;
            // Armenian and Russian share day/month/year dates, 24-hour times, a "." decimal point
            // and a "," group separator, e.g. 1,234.50 and 05/03/2024 9:07:00.
            amFormat.DateSeparator = "/";
            amFormat.ShortDatePattern = "dd/MM/yyyy";
            amFormat.LongTimePattern = "H:mm:ss";
            amFormat.ShortTimePattern = "H:mm";

            var amNumberFormat = AM_Culture.NumberFormat;
            amNumberFormat.CurrencyDecimalSeparator = ".";
            amNumberFormat.PercentDecimalSeparator = ".";
            amNumberFormat.NumberDecimalSeparator = ".";
            amNumberFormat.CurrencyGroupSeparator = ",";
            amNumberFormat.PercentGroupSeparator = ",";
            amNumberFormat.NumberGroupSeparator = ",";

            // === Russian Culture ===
            RU_Culture = CultureInfo.CreateSpecificCulture(RussianCultureName);
            var ruFormat = RU_Culture.DateTimeFormat;
            ruFormat.DateSeparator = "/";
            ruFormat.ShortDatePattern = "dd/MM/yyyy";
            ruFormat.LongTimePattern = "H:mm:ss";
            ruFormat.ShortTimePattern = "H:mm";

            var ruNumberFormat = RU_Culture.NumberFormat;
            ruNumberFormat.CurrencyDecimalSeparator = ".";
            ruNumberFormat.PercentDecimalSeparator = ".";
            ruNumberFormat.NumberDecimalSeparator = ".";
            ruNumberFormat.CurrencyGroupSeparator = ",";
            ruNumberFormat.PercentGroupSeparator = ",";
            ruNumberFormat.NumberGroupSeparator = ",";

            // === English Culture ===
            EN_Culture = CultureInfo.CreateSpecificCulture(EnglishCultureName);
            var enFormat = EN_Culture.DateTimeFormat;
            // English copies only the Armenian date and time patterns and keeps the en-US
            // separators. Since en-US already uses "/" and ".", the output matches the other two.
            enFormat.ShortDatePattern = AM_Culture.DateTimeFormat.ShortDatePattern;
            enFormat.LongTimePattern = AM_Culture.DateTimeFormat.LongTimePattern;
            enFormat.ShortTimePattern = AM_Culture.DateTimeFormat.ShortTimePattern;
        }

        /// <summary>
        /// Restores the application's culture settings based on the provided culture name.
        /// </summary>
        /// <remarks>This method updates the current culture and UI culture to match the specified
        /// culture name.  Supported culture names must be one of the predefined application-specific culture
        /// identifiers:  English (<see cref="EnglishCultureName"/>), Russian (<see cref="RussianCultureName"/>), or
        /// Armenian (<see cref="ArmenianCultureName"/>).  If an unsupported culture name is provided, the method
        /// defaults to Armenian culture.</remarks>
        /// <param name="cultureName">The name of the culture to restore.  This must be one of the supported culture names: 
        /// <see cref="EnglishCultureName"/>, <see cref="RussianCultureName"/>, or <see cref="ArmenianCultureName"/>.</param>
        public static void RestoreCulture(string cultureName)
        {
            // Any name other than the English or Russian constant, null included, sets Armenian.
            // Only the calling thread's culture changes.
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
                CultureInfo.CurrentCulture = AM_Culture;
                CultureInfo.CurrentUICulture = AM_Culture;
            }
        }

        /// <summary>
        /// Retrieves a dictionary of supported cultures, mapping culture names to their corresponding <see
        /// cref="CultureInfo"/> objects.
        /// </summary>
        /// <remarks>The returned dictionary includes cultures with names as defined by constants in
        /// the class, such as Armenian, Russian, and English. These cultures can be used for localization and
        /// cultural-specific operations.</remarks>
        /// <returns>A dictionary where the keys are culture names as strings, and the values are <see cref="CultureInfo"/>
        /// instances representing the cultures. The dictionary includes the following supported cultures: Armenian
        /// (<see cref="ArmenianCultureName"/>), Russian (<see cref="RussianCultureName"/>), and English (<see
        /// cref="EnglishCultureName"/>).</returns>
        public static Dictionary<string, CultureInfo> GetSupportedCultures()
        {
            // A new dictionary is built on every call, so callers may change it without affecting
            // the others; the CultureInfo values are shared.
            var dictionary = new Dictionary<string, CultureInfo>
            {
                { ArmenianCultureName, AM_Culture },
                { RussianCultureName, RU_Culture },
                { EnglishCultureName, EN_Culture }
            };
            return dictionary;
        }

        /// <summary>
        /// Gets the language based on the current UI culture.
        /// </summary>
        public static Language Language
        {
            get
            {
                // Only an exact UI culture name counts, so a culture such as "en-GB" reads as
                // Armenian.
                if (CultureInfo.CurrentUICulture.Name == EnglishCultureName)
                    return Language.English;

                if (CultureInfo.CurrentUICulture.Name == RussianCultureName)
                    return Language.Russian;

                return Language.Armenian;
            }
            // The setter also changes the default culture for threads created later, unlike
            // RestoreCulture, which affects only the calling thread.
            set
            {
                if (value == Language.English)
                {
                    Thread.CurrentThread.CurrentCulture = EN_Culture;
                    Thread.CurrentThread.CurrentUICulture = EN_Culture;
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
        /// Convenience checks if the current language is English.
        /// </summary>
        public static bool IsEnglish => Language == Language.English;

        /// <summary>
        /// Convenience checks if the current language is Armenian.
        /// </summary>
        public static bool IsArmenian => Language == Language.Armenian;

        /// <summary>
        /// Convenience checks if the current language is Russian.
        /// </summary>
        public static bool IsRussian => Language == Language.Russian;

        /// <summary>
        /// Returns the name of the current culture.
        /// </summary>
        public static string CurrentUICultureName
        {
            // Returns the TextInfo culture name, which can differ from CultureInfo.Name for some
            // cultures.
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get => CultureInfo.CurrentUICulture.TextInfo.CultureName;
        }
    }
}
