/*
 * Keeps the add-in's process-wide state in static members: the system type, login data for the
 * current database, a lazily fetched access token, the culture, a temp folder and values from a
 * JSON config file. SystemType must be set first, because RegistryKey depends on it and both the
 * culture lookup and InitData read under that key. InitData then finds the config file and loads
 * the login-mode and cloud-address settings through GetConfigValue. Token stays empty until
 * ServiceAddress, DatabaseId and either PrilaLorB2CToken or IdToken are set; its first read
 * authenticates and caches the result.
 */
using QuataVik.SME.Core.AddIn.Client.Models;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Text.Json;
using System.Text.RegularExpressions;

namespace QuataVik.SME.Core.AddIn
{
    public static class Settings
    {
        /// <summary>
        /// Backing field for B2BCloudBaseAddress; InitData may set it to null, which the getter
        /// then replaces with its built-in default.
        /// </summary>
        private static string b2bCloudBaseAddress;

        /// <summary>
        /// Values are explicit and not in declaration order, so a stored short maps to a member by
        /// these numbers, not by position.
        /// </summary>
        public enum SystemTypes : short
        {
            Accountant = 1,
            Trade = 3,
            BookKeeper = 2,
            MarketPlace = 5,
            SalesManagement = 6,
            InternetTradeAdmin = 7
        }

        public enum Localizations : short
        {
            Armenia = 1,
            Georgia = 2
        }
        public static SystemTypes SystemType { get; set; }

        public static string ServiceAddress { get; set; }

        public static string IdToken { get; set; }

        public static string UserName { get; set; }

        public static string Database { get; set; }

        public static int DatabaseId { get; set; }


        public static bool IsLoggedIn { get; set; }

        public static bool DemoMode { get; set; }

        public static string PrilaLorB2CToken { get; set; }

        public static Version AppVersion => Assembly.GetExecutingAssembly().GetName().Version;
        public static string AppVersionString => $"{AppVersion?.Major}.{AppVersion?.Minor}.{AppVersion?.Build}";

        public static string ConfigFileFullName { get; set; }

        public static bool PrilaLorLogin { get; set; }

        public static string PrilaLorLoginBaseURL { get; set; }

        /// <summary>
        /// Starts as Armenia; the setter is private and nothing in this class assigns it.
        /// </summary>
        public static Localizations Localization { get; private set; } = Localizations.Armenia;

        public static string RegistryKey
        {
            get
            {
                var rk = "Software\\Sample Vendor\\";
                // Only Trade, Accountant and SalesManagement add a product subkey; any other
                // system type yields the bare base path with its trailing backslash.
                switch (SystemType)
                {
                    case SystemTypes.Trade:
                        rk += "AS Trade 9";
                        break;
                    case SystemTypes.Accountant:
                        rk += "AS Accountant 9";
                        break;
                    case SystemTypes.SalesManagement:
                        rk += "AS SalesManagement 9";
                        break;
                }
                return rk;
            }
        }
        public static string ExcelAddInRegistryKey => RegistryKey + "\\ExcelAddIn";

        public static string B2BCloudBaseAddress
        {
            get
            {
                // A blank value, whether never loaded or null from InitData, is replaced by the
                // built-in default and cached, so later reads return it directly.
                if (string.IsNullOrWhiteSpace(b2bCloudBaseAddress))
                {
                    b2bCloudBaseAddress = "https://cloud.vendor.example/";
                }

                return b2bCloudBaseAddress;
            }
        }

        private const string _configFilePathRegKey = "ConfigFilePath";

        /// <summary>
        /// Name of the registry value that holds the culture; assigned in the static constructor.
        /// </summary>
        public static string CultureRegistryKey;
        public static string CultureName;

        static Settings()
        {
            CultureRegistryKey = "Culture";
            // Static field initializers run before this body, so tempPath already holds the
            // relative folder chain from its declaration and is prefixed once with the system temp
            // path, e.g. C:\Temp\ gives C:\Temp\AS\SOHO\Office\9\.
            tempPath = Path.GetTempPath() + tempPath + Path.DirectorySeparatorChar;

        }

        /// <summary>
        /// Returns the cached culture unless it is blank or getFromRegistry is true, in which case
        /// it rereads the value under RegistryKey. A missing key or blank value falls back to
        /// "hy-AM", which is cached too, so a registry value written later is seen only when
        /// getFromRegistry is set.
        /// </summary>
        public static string GetCurrentCultureName(bool getFromRegistry = false)
        {
            if (string.IsNullOrWhiteSpace(CultureName) | getFromRegistry)
            {
                using (var ck = Registry.CurrentUser.OpenSubKey(RegistryKey))
                {
                    if (ck == null)
                    {
                        CultureName = "hy-AM";
                        return CultureName;
                    }

                    CultureName = (string)ck.GetValue(CultureRegistryKey, "");
                    if (string.IsNullOrWhiteSpace(CultureName))
                    {
                        CultureName = "hy-AM";
                    }
                }
            }

            return CultureName;
        }

        private static int? processId;
        /// <summary>
        /// Reads the id once, disposing the Process object used for it, and returns the cached
        /// value afterwards.
        /// </summary>
        public static int ProcessId()
        {
            if (!processId.HasValue)
            {
                using (var p = Process.GetCurrentProcess())
                {
                    processId = p.Id;

                }
            }
            return processId.Value;
        }

        private static string token;
        public static string Token
        {
            get
            {
                // If authentication produced nothing, the empty string stays and the next read
                // tries again; exceptions from the authentication call reach the caller.
                if (string.IsNullOrWhiteSpace(token))
                {
                    GetToken();
                }

                return token;
            }
        }

        /// <summary>
        /// PrilaLorLogin takes precedence and authenticates with PrilaLorB2CToken; otherwise
        /// IdToken is sent with the app version and demo flag. With neither, no request is made and
        /// the token becomes empty. A PrilaLor login also copies the returned user name into
        /// UserName before the access token is stored.
        /// </summary>
        private static void GetToken()
        {
            var client = new ApiClient(ServiceAddress, "", new HttpClient());
            AuthenticateResponse userLoginResponse = null;
            if (PrilaLorLogin)
            {
                userLoginResponse = client.Authentication.AuthenticateACS(PrilaLorB2CToken, DatabaseId);
            }
            else if (!string.IsNullOrWhiteSpace(IdToken))
            {
                userLoginResponse = client.Authentication.AuthenticateB2C(IdToken, DatabaseId, AppVersionString, DemoMode);
            }

            if (userLoginResponse != null)
            {
                if (PrilaLorLogin)
                {
                    SetUserInfoForPrilaLor(userLoginResponse);
                }

                token = userLoginResponse.AccessToken;
            }
            else
            {
                token = "";
            }
        }

        /// <summary>
        /// Drops only the token, so the next Token read authenticates again with the current login
        /// data.
        /// </summary>
        public static void ClearToken()
        {
            token = "";
        }
        /// <summary>
        /// Resets the connection and user fields and the token; SystemType, IsLoggedIn, DemoMode
        /// and the PrilaLor settings keep their values.
        /// </summary>
        public static void ClearLoginInfo()
        {
            Settings.ServiceAddress = "";
            Settings.IdToken = "";
            Settings.UserName = "";
            Settings.Database = "";
            Settings.DatabaseId = 0;
            Settings.token = "";
        }

        /// <summary>
        /// Must run after SystemType is set, because the config path is read under RegistryKey. A
        /// missing PrilaLorLogin setting gives false, while text that is not a boolean makes
        /// Convert.ToBoolean throw FormatException.
        /// </summary>
        public static void InitData()
        {
            ConfigFileFullName = GetConfigFileFullName();

            PrilaLorLogin = Convert.ToBoolean(GetConfigValue("PrilaLorLogin"));
            PrilaLorLoginBaseURL = GetConfigValue("PrilaLorLoginBaseURL") ?? "";
            b2bCloudBaseAddress = GetConfigValue("B2BCloudBaseAddress");
        }

        /// <summary>
        /// Reads the ConfigFilePath value under RegistryKey and returns the settings file path, or
        /// an empty string when the key or value is missing or blank.
        /// </summary>
        private static string GetConfigFileFullName()
        {
            string configFileFullName = null;
            using (RegistryKey ck = Registry.CurrentUser.OpenSubKey(RegistryKey))
            {
                if (ck != null)
                {
                    string configFilePath = (string)ck.GetValue(_configFilePathRegKey, "");
                    if (!string.IsNullOrWhiteSpace(configFilePath))
                    {
                        // A path containing "Debug" anywhere (case-sensitive) climbs three
                        // directories and uses the development file, e.g.
                        // C:\src\app\bin\Debug\net48 gives
                        // C:\src\app\appsettings.Development.json.
                        if (configFilePath.Contains("Debug"))
                        {
                            configFilePath = Directory.GetParent(configFilePath).FullName;
                            configFilePath = Directory.GetParent(configFilePath).FullName;
                            configFilePath = Directory.GetParent(configFilePath).FullName;
                            configFileFullName = Path.Combine(configFilePath, "appsettings.Development.json");
                        }
                        else
                        {
                            configFileFullName = Path.Combine(configFilePath, "appsettings.json");
                        }
                    }
                    else
                    {
                        configFileFullName = "";
                    }
                }
                else
                {
                    configFileFullName = "";
                }

            }

            return configFileFullName;
        }

        public static void SetUserInfoForPrilaLor(AuthenticateResponse userLoginResponse)
        {
            UserName = userLoginResponse.UserName;
        }

        private static string tempPath = "AS" + Path.DirectorySeparatorChar + "SOHO" + Path.DirectorySeparatorChar
                                                  + "Office" + Path.DirectorySeparatorChar + "9" + Path.DirectorySeparatorChar;

        /// <summary>
        /// Creates the folder on first use if it is missing; later calls only check that it exists.
        /// </summary>
        public static string GetTempPath()
        {
            if (!Directory.Exists(tempPath))
            {
                Directory.CreateDirectory(tempPath);
            }

            return tempPath;
        }

        /// <summary>
        /// Returns a top-level property of the config file as text, or null when the path is unset
        /// or the file is missing, the property is absent, or reading or parsing fails. Names match
        /// case-sensitively, and an object or array value comes back as its raw JSON text.
        /// </summary>
        public static string GetConfigValue(string settingName)
        {
            try
            {
                if (!File.Exists(ConfigFileFullName))
                {
                    return null;
                }

                // Lines whose first non-blank characters are // are blanked before parsing, since
                // JsonDocument.Parse rejects comments by default; a // comment after a value on
                // the same line is kept.
                using (var document =
                        JsonDocument.Parse(Regex.Replace(File.ReadAllText(ConfigFileFullName),
                                @"^\s*//.*$", "", RegexOptions.Multiline)))
                {
                    var value = document.RootElement;

                    if (value.TryGetProperty(settingName, out var jsonElement))
                    {
                        return jsonElement.ToString();
                    }
                }
            }
            catch (Exception)
            {

            }


            return null;
        }
    }
}
