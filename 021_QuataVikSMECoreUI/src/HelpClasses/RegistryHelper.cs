/*
 * Keeps per-user UI settings in HKEY_CURRENT_USER under Settings.RegistryKey: window size and
 * state per named subkey, the last export and import directories, and typed values stored in the
 * root key or in a subkey. The window overloads that take a source name open or create that subkey
 * and pass it to the RegistryKey overloads, which do the actual reading and writing. Every window
 * method catches exceptions and reports success as a bool. Scalars are written as strings and
 * converted back on read, dictionaries as JSON text, and string arrays as MultiString values.
 * Readers fall back to the supplied default when the key or value is absent.
 */
using System.Text.Json;
using Microsoft.Win32;
using System.Windows;
using System.Collections.Generic;
using System.IO;
namespace QuataVik.SME.Core.UI.HelpClasses;

public static class RegistryHelper
{
    /// <summary>
    /// Text of WindowState.Normal (value 0), used when no WindowState value is stored, so
    /// Enum.TryParse then yields Normal.
    /// </summary>
    const string _windowDefaultValue = "0";
    /// <summary>
    /// Value names in the root settings key for the last used directories; ReadDirectory reads them
    /// and WriteExportDirectory and WriteImportDirectory write them.
    /// </summary>
    const string _exportDirectoryName = "ExportDirectory";
    const string _importDirectoryName = "ImportDirectory";

    /// <summary>
    /// Opens the source subkey read-only. A missing subkey gives null, which the RegistryKey
    /// overload turns into false, and any exception thrown while opening also yields false.
    /// </summary>
    public static bool RestoreWindowMainSettings(Window window, string source, double defaultWidth = 0, double defaultHeight = 0, bool restoreState = true)
    {
        try
        {
            using var key = Registry.CurrentUser.OpenSubKey(Settings.RegistryKey + "\\" + source, false);
            return RestoreWindowMainSettings(window, key, defaultWidth, defaultHeight, restoreState);
        }
        catch
        {
        }
        return false;
    }

    public static bool RestoreWindowMainSettings(Window window, RegistryKey? registryKey, double defaultWidth = 0, double defaultHeight = 0, bool restoreState = true)
    {
        try
        {
            if (registryKey != null)
            {
                // State is restored before size so that the Normal check below sees the restored
                // state; when restoreState is false, the window's current state decides whether
                // size is applied.
                if (restoreState &&
                    Enum.TryParse(typeof(WindowState), registryKey.GetValue("WindowState", _windowDefaultValue).ToString(), out var temp))
                {
                    window.WindowState = (WindowState)temp;
                }
                // Size is applied only to a Normal window, matching StoreWindowMainSettings, which
                // writes size only in that state. A missing value falls back to defaultWidth or
                // defaultHeight, and that default is then applied as it is, 0 included.
                if (window.WindowState == WindowState.Normal)
                {
                    if (double.TryParse(registryKey.GetValue("Width", defaultWidth).ToString(), out var width))
                    {
                        window.Width = width;
                    }
                    if (double.TryParse(registryKey.GetValue("Height", defaultHeight).ToString(), out var height))
                    {
                        window.Height = height;
                    }
                }
                // True only means the key existed, even if none of its values could be parsed.
                return true;
            }
        }
        catch
        {
        }
        return false;
    }

    public static bool StoreWindowMainSettings(Window window, string source, bool writeState = true)
    {
        try
        {
            // CreateSubKey opens the subkey for writing and creates it first if it is absent.
            using (RegistryKey? key = Registry.CurrentUser.CreateSubKey(Settings.RegistryKey + "\\" + source))
            {
                return StoreWindowMainSettings(window, key, writeState);
            };
        }
        catch
        {
        }
        return false;
    }

    public static bool StoreWindowMainSettings(Window window, RegistryKey? registryKey, bool writeState = true)
    {
        try
        {
            if (registryKey != null && window != null)
            {
                // Skipping size while the window is Maximized or Minimized keeps the size last
                // saved in the Normal state.
                if (window.WindowState == WindowState.Normal)
                {
                    registryKey.SetValue("Width", window.Width);
                    registryKey.SetValue("Height", window.Height);
                }
                if (writeState)
                {
                    // A boxed enum is not an int, so SetValue stores it as its name string, e.g.
                    // "Maximized", and Enum.TryParse in the restore path reads that name back.
                    registryKey.SetValue("WindowState", window.WindowState);
                }
                // True once both key and window are present, even when nothing was written because
                // the window is not Normal and writeState is false.
                return true;
            }
        }
        catch
        {
        }
        return false;
    }

    public static void DeleteWindowsSettings()
    {
        // Passing false for throwOnMissingSubKey makes absent subkeys no error, so repeated calls
        // succeed; values stored directly in the root key, such as the directories, are left
        // alone.
        Registry.CurrentUser.DeleteSubKeyTree(Settings.RegistryKey + "\\DialogWindow", false);
        Registry.CurrentUser.DeleteSubKeyTree(Settings.RegistryKey + "\\DocumentWindow", false);
        Registry.CurrentUser.DeleteSubKeyTree(Settings.RegistryKey + "\\DocumentAttachment", false);
        Registry.CurrentUser.DeleteSubKeyTree(Settings.RegistryKey + "\\UserReportWindow", false);
        Registry.CurrentUser.DeleteSubKeyTree(Settings.RegistryKey + "\\ImportWindow", false);
        Registry.CurrentUser.DeleteSubKeyTree(Settings.RegistryKey + "\\NavigatorDesignerWindow", false);
        Registry.CurrentUser.DeleteSubKeyTree(Settings.RegistryKey + "\\AccessManagementWindow", false);
    }

    public static string ReadExportDirectory(string? defaultDirectory = null)
    {
        return ReadDirectory(_exportDirectoryName, defaultDirectory);
    }

    public static void WriteExportDirectory(string exportDirectory)
    {
        using RegistryKey? key = Registry.CurrentUser.CreateSubKey(Settings.RegistryKey);
        if (key != null)
        {
            key.SetValue(_exportDirectoryName, exportDirectory);
        }
    }

    public static string ReadImportDirectory(string? defaultDirectory = null)
    {
        return ReadDirectory(_importDirectoryName, defaultDirectory);
    }

    public static void WriteImportDirectory(string importDirectory)
    {
        using RegistryKey? key = Registry.CurrentUser.CreateSubKey(Settings.RegistryKey);
        if (key != null)
        {
            key.SetValue(_importDirectoryName, importDirectory);
        }
    }

    static string ReadDirectory(string registryName, string? defaultDirectory = null)
    {
        using RegistryKey? key = Registry.CurrentUser.OpenSubKey(Settings.RegistryKey, false);
        // A null default becomes the process's current directory at the time of the call.
        if (defaultDirectory == null)
        {
            defaultDirectory = Directory.GetCurrentDirectory();
        }
        if (key != null)
        {
            // The stored path is returned only if it still exists as a directory. Otherwise, or
            // when the root key is missing, the default is returned without checking that it
            // exists.
            var directory = (string)key.GetValue(registryName, defaultDirectory);
            if (Directory.Exists(directory))
            {
                return directory;
            }
        }
        return defaultDirectory;
    }
    
    /// <summary>
    /// Stores value as its string form, so the typed readers below must convert it back; a blank
    /// subKeyName targets the root settings key. E.g. true is stored as "True", which
    /// ReadBoolFromRegistry turns back into true with Convert.ToBoolean.
    /// </summary>
    public static void StoreToRegistry(string key, object value, string subKeyName = "")
    {
        var registryKey = Settings.RegistryKey;
        if (!string.IsNullOrWhiteSpace(subKeyName))
        {
            registryKey = registryKey + "\\" + subKeyName;
        }
        
        using var key2 = Registry.CurrentUser.CreateSubKey(registryKey);
        if (key2 != null)
        {
            key2.SetValue(key, Convert.ToString(value));
        }
    }
    
    public static void StoreToRegistry(string key, Dictionary<string, string> value, string subKeyName = "")
    {
        var registryKey = Settings.RegistryKey;
        if (!string.IsNullOrWhiteSpace(subKeyName))
        {
            registryKey = registryKey + "\\" + subKeyName;
        }
        
        using var key2 = Registry.CurrentUser.CreateSubKey(registryKey);
        if (key2 != null)
        {
            // The dictionary is kept as JSON text, which ReadDictionaryFromRegistry parses back.
            key2.SetValue(key, JsonSerializer.Serialize(value));
        }
    }
    
    public static bool ReadBoolFromRegistry(string key, string subKeyName = "", bool defaultValue = false)
    {
        var registryKey = Settings.RegistryKey;
        if (!string.IsNullOrWhiteSpace(subKeyName))
        {
            registryKey = registryKey + "\\" + subKeyName;
        }
        
        using var key2 = Registry.CurrentUser.OpenSubKey(registryKey, false);

        if (key2 == null)
        {
            return defaultValue;
        }
        
        // A missing value name gives null and so defaultValue. A present value goes through
        // Convert.ToBoolean, which throws on text other than a boolean word.
        var value = key2.GetValue(key, null);
        
        if (value == null)
        {
            return defaultValue;
        }
        
        return Convert.ToBoolean(value);
    }
    
    public static string ReadStringFromRegistry(string key, string subKeyName = "", string defaultValue = "")
    {
        var registryKey = Settings.RegistryKey;
        if (!string.IsNullOrWhiteSpace(subKeyName))
        {
            registryKey = registryKey + "\\" + subKeyName;
        }
        
        using var key2 = Registry.CurrentUser.OpenSubKey(registryKey, false);

        if (key2 == null)
        {
            return defaultValue;
        }
        
        var value = key2.GetValue(key);
        
        if (value == null)
        {
            return defaultValue;
        }
        
        return Convert.ToString(value);
    }
    
    public static Dictionary<string, string> ReadDictionaryFromRegistry(string key, string subKeyName = "")
    {
        var registryKey = Settings.RegistryKey;
        if (!string.IsNullOrWhiteSpace(subKeyName))
        {
            registryKey = registryKey + "\\" + subKeyName;
        }
        
        using var key2 = Registry.CurrentUser.OpenSubKey(registryKey, false);

        if (key2 == null)
        {
            return new Dictionary<string, string>();
        }
        
        string? sValue = Convert.ToString(key2.GetValue(key));
        
        // A missing or blank value gives a new empty dictionary instead of null.
        if (string.IsNullOrWhiteSpace(sValue))
        {
            return new Dictionary<string, string>();
        }
        
        return JsonSerializer.Deserialize<Dictionary<string, string>>(sValue);
    }
    
    public static int ReadIntFromRegistry(string key, string subKeyName = "", int defaultValue = 0)
    {
        var registryKey = Settings.RegistryKey;
        if (!string.IsNullOrWhiteSpace(subKeyName))
        {
            registryKey = registryKey + "\\" + subKeyName;
        }
        
        using var key2 = Registry.CurrentUser.OpenSubKey(registryKey, false);

        if (key2 == null)
        {
            return defaultValue;
        }
        
        var value = key2.GetValue(key, null);
        
        if (value == null)
        {
            return defaultValue;
        }
        
        // Stored text is parsed by Convert.ToInt32 with the current culture; text that is not an
        // integer throws.
        return Convert.ToInt32(value);
    }
    
    
    public static double ReadDoubleFromRegistry(string key, string subKeyName = "", double defaultValue = 0)
    {
        var registryKey = Settings.RegistryKey;
        if (!string.IsNullOrWhiteSpace(subKeyName))
        {
            registryKey = registryKey + "\\" + subKeyName;
        }
        
        using var key2 = Registry.CurrentUser.OpenSubKey(registryKey, false);

        if (key2 == null)
        {
            return defaultValue;
        }
        
        var value = key2.GetValue(key);
        
        if (value == null)
        {
            return defaultValue;
        }
        
        return Convert.ToDouble(value);
    }
    
    public static void StoreStringArrayToRegistry(string key, string[] values, string subKeyName = "")
    {
        var registryKey = Settings.RegistryKey;
        if (!string.IsNullOrWhiteSpace(subKeyName))
        {
            registryKey = registryKey + "\\" + subKeyName;
        }
        
        using var key2 = Registry.CurrentUser.CreateSubKey(registryKey);
        if (key2 != null)
        {
            // MultiString keeps the array as a list of strings, which is the kind
            // ReadStringArrayFromRegistry checks for.
            key2.SetValue(key, values, RegistryValueKind.MultiString);
        }
    }
    
    public static string[] ReadStringArrayFromRegistry(string key, string subKeyName = "")
    {
        var registryKey = Settings.RegistryKey;
        if (!string.IsNullOrWhiteSpace(subKeyName))
        {
            registryKey = registryKey + "\\" + subKeyName;
        }
        
        using var key2 = Registry.CurrentUser.OpenSubKey(registryKey, false);

        if (key2 == null)
        {
            return Array.Empty<string>();
        }
        
        var value = key2.GetValue(key);
        
        // A value of any other kind, such as a plain string written by StoreToRegistry, is not a
        // string[] and yields an empty array.
        if (value == null || value is not string[])
        {
            return Array.Empty<string>();
        }
        
        return (string[])value;
    }
}
