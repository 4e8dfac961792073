/*
 * Copies the export directory value from the root of the legacy per-user registry tree into the
 * current settings through RegistryHelper. Nothing is written when the legacy key or the value is
 * missing.
 */
using System;
using System.Data.SqlTypes;
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.HelpClasses;
using QuataVik.SME.Core.UI.VersionManagement;
using Microsoft.Win32;

namespace QuataVik.SME.Trade.UI.UIVersionManagement;

public class UpgradeTo90008 : UpgradeTo
{
    public UpgradeTo90008()
    {
    }

    [Change(1)]
    public void Change1()
    {
        MoveExportDirectory();
    }

    private static void MoveExportDirectory()
    {
        try
        {
            using var key = Registry.CurrentUser.OpenSubKey(@"Software\Armenian Software\AS Trade 7\", false);
            if (key is null)
            {
                return;
            }

            var exportDirectory = Convert.ToString(key.GetValue("ExportDirectory"));
            // A missing value becomes an empty string, so this check stops a blank or whitespace
            // path from being written.
            if (!string.IsNullOrWhiteSpace(exportDirectory))
            {
                RegistryHelper.WriteExportDirectory(exportDirectory);
            }
        }
        catch
        {
        }
    }
}
