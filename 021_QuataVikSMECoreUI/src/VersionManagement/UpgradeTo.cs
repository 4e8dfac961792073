/*
 * Writes ApplicationThemeSE.Office as the ApplicationTheme value under Settings.RegistryKey, but
 * only when that key exists and Settings.ApplicationTheme() returns blank text.
 */
using QuataVik.SME.Core.UI.SmartEnums;
using Microsoft.Win32;

#nullable enable

namespace QuataVik.SME.Core.UI.VersionManagement;

public abstract class UpgradeTo
{
    public static void AddWin11ThemeBase()
    {
        using var settings = Registry.CurrentUser.OpenSubKey(Settings.RegistryKey, true);
        if (settings != null)
        {
            if (string.IsNullOrWhiteSpace(Settings.ApplicationTheme()))
            {
                settings.SetValue("ApplicationTheme", ApplicationThemeSE.Office);
            }
        }
    }
}
