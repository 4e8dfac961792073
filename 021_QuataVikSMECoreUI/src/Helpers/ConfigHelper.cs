/*
 * Exposes configuration values from the IConfiguration in Settings.ServiceProvider as static
 * properties. Each property reads its key or section on first access and keeps the result in a
 * static field, so later configuration changes go unseen for the rest of the process. Flags fall
 * back to false when the key is missing or not a boolean. Section properties fall back to a
 * default-constructed object. Settings.ServiceProvider must be set before first use, because
 * GetRequiredService throws when IConfiguration cannot be resolved.
 */
using QuataVik.SME.Core.UI.InternetBank;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace QuataVik.SME.Core.UI.Helpers
{
    public class ConfigHelper
    {
        /// <summary>
        /// Null means not yet read for the flags and not yet built for the objects.
        /// </summary>
        private static bool? _callsRecordingIsAvailable;
        private static bool? _prilaLorLogin;
        private static string _prilaLorLoginBaseURL;
        private static string _baseUrl;
        private static bool? _qATestMode;
        private static bool? _eInvoicingConnectToTest;
        private static bool? _isPublicSector;
        private static IBDemoSettings _ibDemoSettings;
        private static AOBSettings _aobSettings;

        /// <summary>
        /// задейства възможността за записване на разговорите за даден обект (true/false)
        /// </summary>
        public static bool CallsRecordingIsAvailable
        {
            get
            {
                // The cache is filled after the first read whatever the outcome, so a missing key
                // is looked up only once.
                if (!_callsRecordingIsAvailable.HasValue)
                {
                    // bool.TryParse ignores case and surrounding whitespace; values such as "yes"
                    // or "1", and a missing key (null), all give false.
                    if (bool.TryParse(Settings.ServiceProvider.GetRequiredService<IConfiguration>()["CallsRecordingIsAvailable"], out var result))
                        _callsRecordingIsAvailable = result;
                    else
                        _callsRecordingIsAvailable = false;
                }

                return _callsRecordingIsAvailable.Value;
            }
        }

        public static bool PrilaLorLogin
        {
            get
            {
                if (!_prilaLorLogin.HasValue)
                {
                    if (bool.TryParse(Settings.ServiceProvider.GetRequiredService<IConfiguration>()["PrilaLorLogin"], out var result))
                        _prilaLorLogin = result;
                    else
                        _prilaLorLogin = false;
                }

                return _prilaLorLogin.Value;
            }
        }

        public static string PrilaLorLoginBaseURL
        {
            get
            {
                // A missing key leaves the cache null, so that case reads configuration again on
                // every access and keeps returning null.
                if (_prilaLorLoginBaseURL == null)
                {
                    _prilaLorLoginBaseURL = Settings.ServiceProvider.GetRequiredService<IConfiguration>()["PrilaLorLoginBaseURL"];
                }

                return _prilaLorLoginBaseURL;
            }
        }

        public static string BaseUrl
        {
            get
            {
                if (_baseUrl == null)
                {
                    // Configuration keys match case-insensitively, so a "BaseUrl" entry is found
                    // as well.
                    _baseUrl = Settings.ServiceProvider.GetRequiredService<IConfiguration>()["BaseURL"];
                }

                return _baseUrl;
            }
        }

        /// <summary>
        /// Defaults to false, so test mode has to be switched on explicitly in configuration.
        /// </summary>
        public static bool QATestMode
        {
            get
            {
                if (!_qATestMode.HasValue)
                {
                    if (bool.TryParse(Settings.ServiceProvider.GetRequiredService<IConfiguration>()["QATestMode"], out var result))
                        _qATestMode = result;
                    else
                        _qATestMode = false;
                }

                return _qATestMode.Value;
            }
        }

        /// <summary>
        /// насочване към тест обекта за e-фактури
        /// </summary>
        public static bool EInvoicingConnectToTest
        {
            get
            {
                if (!_eInvoicingConnectToTest.HasValue)
                {
                    if (bool.TryParse(Settings.ServiceProvider.GetRequiredService<IConfiguration>()["EInvoicingConnectToTest"], out var result))
                        _eInvoicingConnectToTest = result;
                    else
                        _eInvoicingConnectToTest = false;
                }

                return _eInvoicingConnectToTest.Value;
            }
        }

        public static bool IsPublicSector
        {
            get
            {
                if (!_isPublicSector.HasValue)
                {
                    if (bool.TryParse(Settings.ServiceProvider.GetRequiredService<IConfiguration>()["IsPublicSector"], out var result))
                        _isPublicSector = result;
                    else
                        _isPublicSector = false;
                }

                return _isPublicSector.Value;
            }
        }

        public static IBDemoSettings IBDemoSettings
        {
            get
            {
                if (_ibDemoSettings == null)
                {
                    var config = Settings.ServiceProvider.GetRequiredService<IConfiguration>();
                    // The object is created before the section check, so an absent section still
                    // yields a non-null instance with default values.
                    _ibDemoSettings = new IBDemoSettings();
                    var ibDemoSettingsSection = config.GetSection("IBDemoSettings");

                    if (ibDemoSettingsSection.Exists())
                    {
                        // Bind fills only properties whose keys appear in the section; the rest
                        // keep their constructor values.
                        ibDemoSettingsSection.Bind(_ibDemoSettings);
                    }
                }

                return _ibDemoSettings;
            }
        }

        public static AOBSettings AOBSettings
        {
            get
            {
                if (_aobSettings == null)
                {
                    var config = Settings.ServiceProvider.GetRequiredService<IConfiguration>();
                    _aobSettings = new AOBSettings();
                    var aobSettings = config.GetSection("AOBSettings");

                    // Exists is false for a section with neither a value nor children, and Bind is
                    // then skipped.
                    if (aobSettings.Exists())
                    {
                        aobSettings.Bind(_aobSettings);
                    }
                }

                return _aobSettings;
            }
        }
    }
}
