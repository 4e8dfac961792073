/*
 * Upgrade step whose one change removes the stored UI version values from the current user's
 * registry key.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.VersionManagement;
using Microsoft.Win32;

namespace QuataVik.SME.Trade.UI.UIVersionManagement
{
    public class UpgradeTo90200 : UpgradeTo
    {
        public UpgradeTo90200() : base()
        {
            ;
        }
        [Change(number: 1)]
        public void DeleteOldRegistryKeysForVersion()
        {
            string KeyName = Settings.RegistryKey;

            // CreateSubKey opens the key, or creates it if it is absent, with the write access
            // that DeleteValue needs.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyName))
            {
                if (key.GetValue("UIVersion") != null)
                {
                    // Both values are removed together, and only when UIVersion exists.
                    key.DeleteValue("UIVersion");
                    key.DeleteValue("UIVersionChangeNum");
                }
            }
        }

        
    }
}
