/*
 * Upgrade step with two changes. The first resets a keyboard or missing POS screen mode to the
 * sample screen under the CashierDisplay registry key. The second applies the shared Windows 11
 * theme step.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.VersionManagement;
using QuataVik.SME.Trade.UI.SmartEnums;
using Microsoft.Win32;

namespace QuataVik.SME.Trade.UI.UIVersionManagement
{
    public class UpgradeTo90228 : UpgradeTo
    {
        public UpgradeTo90228() : base()
        {
            ;
        }

        [Change(number: 1)]
        public void TemporaryDeletePOSKeyboardModeFromUI()
        {
            string KeyName = Settings.RegistryKey + @"\CashierDisplay";
            const string ScreenType = "Touch Mode";
            using RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyName, true);
            if (key != null)
            {
                var screenMode = key.GetValue(ScreenType) as string;
                // A missing value is treated like keyboard mode, and any other stored mode is
                // kept.
                if (screenMode == null || screenMode == POSScreenModesSE.Keyboard.Value)
                {
                    key.SetValue(ScreenType, POSScreenModesSE.SampleScreen.Value);
                }
            }
        }

        [Change(number: 2)]
        public void AddWin11Theme()
        {
            UpgradeTo.AddWin11ThemeBase();
        }
    }
}
