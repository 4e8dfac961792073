/*
 * Picks a localized message by language code. Language prefers an explicitly set value and
 * otherwise reads the current thread's UI culture name, so the same call can yield different texts
 * on different threads. Each Get method maps exactly "ru-RU" to Russian and "hy-AM" to Armenian.
 * Anything else, including "ru" or a different letter case, falls back to English.
 */
using System.Reflection;
using System.Threading;

namespace QuataVik.InternetBank.APIClient.Core.Resources
{
    internal static class Resources
    {
        /// <summary>
        /// Static, so a value set here applies to every thread; assigning null or an empty string
        /// returns to the thread culture.
        /// </summary>
        private static string language = string.Empty;

        internal static string Language
        {
            get
            {
                return string.IsNullOrEmpty(language) ?
                    Thread.CurrentThread.CurrentUICulture.Name :
                    language;
            }

            set
            {
                language = value;
            }
        }

        internal static string MsgAccessTokenIsEmpty => GetMsgAccessTokenIsEmpty(Language);

        internal static string MsgMustChangePassword => GetMsgMustChangePassword(Language);

        internal static string MustActivateSecurityProvider => GetMustActivateSecurityProvider(Language);

        internal static string GetMsgAccessTokenIsEmpty(string language)
        {
            return language switch
            {
                "ru-RU" => ConstantsRussian.MsgAccessTokenIsEmpty,
                "hy-AM" => ConstantsArmenian.MsgAccessTokenIsEmpty,
                _ => ConstantsEnglish.MsgAccessTokenIsEmpty,
            };
        }

        internal static string GetMsgMustChangePassword(string language)
        {
            return language switch
            {
                "ru-RU" => ConstantsRussian.MsgMustChangePassword,
                "hy-AM" => ConstantsArmenian.MsgMustChangePassword,
                _ => ConstantsEnglish.MsgMustChangePassword,
            };
        }

        internal static string GetMustActivateSecurityProvider(string language)
        {
            return language switch
            {
                "ru-RU" => ConstantsRussian.MustActivateSecurityProvider,
                "hy-AM" => ConstantsArmenian.MustActivateSecurityProvider,
                _ => ConstantsEnglish.MustActivateSecurityProvider,
            };
        }

        /// <summary>
        /// Finds the method named "Get" plus resourceName by reflection. For example,
        /// Get("MsgMustChangePassword", "hy-AM") calls GetMsgMustChangePassword("hy-AM").
        /// </summary>
        internal static string Get(string resourceName, string language = null)
        {
            if (string.IsNullOrEmpty(language))
            {
                language = Language;
            }

            var method = typeof(Resources).GetMethod("Get" + resourceName, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static);
            // An unknown resource name yields an empty string rather than an exception.
            if (method == null)
            {
                return string.Empty;
            }

            // The target method must take exactly one string parameter, because the language is
            // its only argument.
            return (string)method.Invoke(null, new object[] { language });
        }
    }
}
