/*
 * Holds process-wide add-in state: the COM connector, host application, add-in path, working date
 * range, language, cultures and one HttpClient shared by all API clients. SetCultures reads the
 * language from the registry, builds both cultures, applies one, then derives the date range. The
 * culture and date fields stay unset until it runs.
 */
using Microsoft.Win32;
using System;
using System.Globalization;
using System.Net.Http;
using QuataVik.SME.Core.AddIn;

namespace QuataVik.SME.Trade.AddIn
{
    public static class TradeSettings
    {
        /// <summary>
        /// These defaults apply before the registry is read: language 1, which selects the Armenian
        /// culture, precision 2 and divider 1.
        /// </summary>
        static TradeSettings()
        {
            gLang = 1;
            gPrecision = 2;
            gDivider = 1;
            httpClient = new HttpClient();
        }

        /// <summary>
        /// ThisAddIn creates this when COM first asks for the automation object and returns the
        /// same instance on later requests.
        /// </summary>
        public static TradeExcelConnector Connector;
        public static Microsoft.Office.Interop.Excel.Application ExcelApplication;
        public static string AddInPath;
        public static string DateShortFormat;
        public static string DateLongFormat;
        public static DateTime gCurrentDate;
        public static DateTime gDateBegin;
        public static DateTime gDateEnd;
        public static int CalcMode;

        // Languages
        public static CultureInfo AM_Culture;
        public static CultureInfo EN_Culture;
        public static CultureInfo AR_Culture;
        public static CultureInfo GE_Culture;

        public static int gLang;
        public static int gPrecision;
        public static int gDivider;
        public static bool CalcAll;

        private static HttpClient httpClient;

        public static TradeAddInClient CreateApiClient()
        {
            // Reads Settings.ServiceAddress and Settings.Token on each call, so the next client
            // picks up a new token while every client reuses the one HttpClient.
            TradeAddInClient client = new TradeAddInClient(Settings.ServiceAddress, Settings.Token, httpClient);
            return client;
        }

        public static void SetCultures()
        {

            //get Language and kit parameters from Registry 
            RegistryKey rkey = Registry.CurrentUser.CreateSubKey(Settings.ExcelAddInRegistryKey);
            Registry.CurrentUser.CreateSubKey(Settings.RegistryKey);
            // The key is created if it was missing, so on a first run GetValueNames returns an
            // empty array and gLang falls back to 1.
            string[] names = rkey.GetValueNames();
            bool fl = false;
            if (names.Length != 0)
            {
                for (int i = 0; i < names.Length; i++)
                    if (names[i] == "Lang")
                    {
                        fl = true;
                        break;
                    }
            }
            if (fl)
            {
                int l;
                // Any stored value that parses as an integer is used as is. For example, "2" gives
                // gLang 2, which SetCurrentThreadCulture treats as English, as it does every value
                // except 1.
                if (int.TryParse(rkey.GetValue("Lang").ToString(), out l))
                {
                    gLang = l;
                }
                else
                {
                    gLang = 1;
                }
            }
            else
                gLang = 1;

            rkey.Close();

            // Armenian
            AM_Culture = new CultureInfo("HY-AM");
            AM_Culture.DateTimeFormat.DateSeparator = "/";
            AM_Culture.DateTimeFormat.ShortDatePattern = "dd/MM/yyyy";
            AM_Culture.DateTimeFormat.LongTimePattern = "H:mm:ss";
            AM_Culture.DateTimeFormat.ShortTimePattern = "H:mm";

            // English
            EN_Culture = new CultureInfo("");
            // An empty name gives the invariant culture; a new instance is writable, so it can
            // take the Armenian date and time patterns.
            EN_Culture.DateTimeFormat.ShortDatePattern = AM_Culture.DateTimeFormat.ShortDatePattern;
            EN_Culture.DateTimeFormat.LongTimePattern = AM_Culture.DateTimeFormat.LongTimePattern;
            EN_Culture.DateTimeFormat.ShortTimePattern = AM_Culture.DateTimeFormat.ShortTimePattern;

            // Must follow both culture assignments above, because it reads AM_Culture and
            // EN_Culture.
            SetCurrentThreadCulture();

            DateShortFormat = "dd/MM/yy";
            DateLongFormat = "dd/MM/yyyy";

            gCurrentDate = DateTime.Today;

            // Built from the calendar of the culture just applied, this gives the first day of the
            // current month. For example, on the 17th, gDateBegin is the 1st and gDateEnd is
            // today.
            gDateBegin = new DateTime(System.Threading.Thread.CurrentThread.CurrentCulture.Calendar.GetYear(gCurrentDate), System.Threading.Thread.CurrentThread.CurrentCulture.Calendar.GetMonth(gCurrentDate), 1);
            gDateEnd = gCurrentDate;
        }

        public static void SetCurrentThreadCulture()
        {
            try
            {
                System.Threading.Thread thrd = System.Threading.Thread.CurrentThread;
                if (gLang == 1)
                {
                    thrd.CurrentUICulture = AM_Culture;
                    thrd.CurrentCulture = AM_Culture;
                    // Setting the defaults as well makes threads started later use the same
                    // culture.
                    CultureInfo.DefaultThreadCurrentCulture = AM_Culture;
                    CultureInfo.DefaultThreadCurrentUICulture = AM_Culture;
                }
                else
                {
                    thrd.CurrentCulture = EN_Culture;
                    thrd.CurrentUICulture = EN_Culture;
                    CultureInfo.DefaultThreadCurrentCulture = EN_Culture;
                    CultureInfo.DefaultThreadCurrentUICulture = EN_Culture;
                }
            }
            catch (Exception ex)
            {
                // Rethrows as a plain Exception that carries only the original message.
                throw new Exception(ex.Message);
            }
        }

        public static bool IsConnected()
        {
            // Reflects the login flag, which ThisAddIn clears on shutdown.
            return Settings.IsLoggedIn;
        }

        /// <summary>
        /// Language 1 selects the localized name; any other value gives the English one.
        /// </summary>
        public static string ProgramName => gLang == 1 ?  "ՀԾ Առևտուր" : "AS Trade";
    }
}
