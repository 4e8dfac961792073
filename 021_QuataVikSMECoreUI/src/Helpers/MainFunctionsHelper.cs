/*
 * Helpers for the UI shell: finding ribbon or bar manager buttons by name or caption, detecting
 * open IPOWindow windows, bringing the main window forward, probing two cloud endpoints, and
 * syncing company details to the cloud database. All of them read shared application state from
 * the static Settings and Application objects rather than taking it as arguments. The cloud sync
 * runs only outside local mode and only when the login record and the parameters service disagree.
 */
using QuataVik.SME.Client;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core.UI.PersistableObject;
using DevExpress.Xpf.Bars;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Windows;

namespace QuataVik.SME.Core.UI.Helpers
{
    public static class MainFunctionsHelper
    {
        public static BarButtonItemLink FindBarItemByNameInFavorites(string itmName)
        {
            // Only the first group of the favorites ribbon page is searched, and links that are
            // not button links are skipped.
            var items = Settings.HostingEnvironment.MainRibbonPanel.RibbonPageFavorites.Groups[0].ItemLinks.Cast<BarItemLink>();
            foreach (var i in items)
                if (i is BarButtonItemLink link && link.Item.Name == itmName)
                {
                    return link;
                }

            // Null means no match, so callers must check before using the link.
            return null;
        }

        public static BarButtonItem FindBarItemByName(BarManager barManager, string itmName)
        {
            foreach (var i in barManager.Items)
                if (i is BarButtonItem item && item.Name == itmName)
                {
                    return item;
                }

            return null;
        }

        public static BarButtonItem FindBarItemByContent(BarManager barManager, string itmName)
        {
            // Matches the item's caption text rather than its Name, and the first item in
            // collection order whose text equals itmName is returned.
            foreach (var i in barManager.Items)
                if (i is BarButtonItem item && item.Content.ToString() == itmName)
                {
                    return item;
                }

            return null;
        }

        public static bool CheckOpenWindows
        {
            get
            {
                // True as soon as any open window implements IPOWindow, whatever its visibility.
                return Application.Current.Windows.OfType<Window>().Any(w => w is IPOWindow);
            }
        }

        public static void Activator()
        {
            Application.Current.MainWindow.Activate();
            if (Application.Current.MainWindow.WindowState == WindowState.Minimized)
            {
                // A minimized main window is always restored as maximized, not to its earlier
                // size.
                Application.Current.MainWindow.WindowState = WindowState.Maximized;
            }
        }

        public static bool IsQuataVikCloudAvailable()
        {
            try
            {
                // Both requests run synchronously on the calling thread, one after the other, and
                // the result is true only if both return. GetStringAsync throws on network errors
                // and on non-success status codes.
                HttpClient httpClient = new HttpClient();
                // Проверяем доступность облачного клиента
                AsyncHelper.RunSync(
                    async () => await httpClient.GetStringAsync("https://cloud.example/api/7X/APIVersion"));
                // Проверяем доступность облачного сервера
                AsyncHelper.RunSync(
            async () => await httpClient.GetStringAsync("https://dbservices.example/cloudserver001/swagger/v1/swagger.json"));

                return true;
            }
            catch (System.Exception ex)
            {
                // Every exception becomes false, so the caller cannot tell which endpoint failed
                // or why.
                return false;
            }
        }

        public static void CheckCloudDatabaseProperties()
        {
            // Local installations return here and never contact the cloud.
            if (Settings.SystemType == Common.SystemTypes.Local) return;

            // An update is sent only when the tax code, company name or database version in the
            // login record differs from the current parameters.
            if (Settings.LoginService.TaxCode != Settings.ParametersService.TaxCode() ||
                Settings.LoginService.CompanyName != Settings.ParametersService.CompanyName() ||
                Settings.LoginService.DBVersion != Settings.ParametersService.DBVersionNew().ToString())
            {
                using (var cloudClient = Settings.CloudClient)
                {
                    // The token is set before the request so that the update call is
                    // authenticated.
                    cloudClient.Token = Settings.GetApplicationToken();
                    var cloudDatabaseUpdateRequest =
                        new Cloud.Client.PRIVIDEX.CloudDatabaseUpdateRequest
                        {
                            CompanyName = Settings.ParametersService.CompanyName(),
                            TaxCode = Settings.ParametersService.TaxCode(),
                            Version = Settings.ParametersService.DBVersionNew().ToString()
                        };

                    // Sends the current parameter values for the database identified by the
                    // login's DatabaseId. The client is disposed when the using block ends.
                    cloudClient.PRIVIDEX.UpdateCloudDatabase(Settings.LoginService.DatabaseId, cloudDatabaseUpdateRequest);
                }
            }
        }
    }
}
