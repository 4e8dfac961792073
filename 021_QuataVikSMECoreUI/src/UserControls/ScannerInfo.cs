/*
 * Holds one shared set of serial scanner settings for the current user, loaded from the Scanner
 * subkey under Settings.RegistryKey on first use and written back on request. GetInstance creates
 * the object once and then keeps returning it, so edits to its public fields stay visible to every
 * caller until StoreSettings persists them.
 */
using System;

namespace QuataVik.SME.Core.UI.UserControls;

public class ScannerInfo
{
    private static ScannerInfo _instance;
    public bool ScannerOn;
    public string COMPort;
    public string BaudRate;
    public string Parity;
    public string StopBits;
    public string DataBits;

    public static ScannerInfo GetInstance()
    {
        if (_instance == null)
            _instance = new ScannerInfo();
        return _instance;
    }

    private ScannerInfo()
    {
        // When the subkey is missing, the fields get fixed defaults. When the subkey exists but a
        // value is absent, GetValue yields null, which Convert turns into false or an empty
        // string.
        using var Key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(Settings.RegistryKey + "\\Scanner", true);
        if (Key == null)
        {
            ScannerOn = false;
            COMPort = "COM1";
            BaudRate = "9600";
            Parity = "";
            StopBits = "1";
            DataBits = "8";
        }
        else
        {
            ScannerOn = Convert.ToBoolean(Key.GetValue("Scanner On"));
            COMPort = Convert.ToString(Key.GetValue("COMPort"));
            BaudRate = Convert.ToString(Key.GetValue("Baud Rate"));
            Parity = Convert.ToString(Key.GetValue("Parity"));
            StopBits = Convert.ToString(Key.GetValue("Stop Bits"));
            DataBits = Convert.ToString(Key.GetValue("Data Bits"));
        }
    }

    public void StoreSettings()
    {
        using var Key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Settings.RegistryKey + "\\Scanner");
        if (Key != null)
        {
            Key.SetValue("Scanner On", ScannerOn);
            Key.SetValue("COMPort", COMPort);
            Key.SetValue("Baud Rate", BaudRate);
            Key.SetValue("Parity", Parity);
            Key.SetValue("Stop Bits", StopBits);
            Key.SetValue("Data Bits", DataBits);
        }
    }

    /// <summary>
    /// Maps the stored Parity text through ParitiesSE and falls back to its None entry whenever the
    /// lookup fails.
    /// </summary>
    public System.IO.Ports.Parity GetParity()
    {
        return QuataVik.SME.Common.SmartEnums.ParitiesSE.TryFromValue(Parity, out var parity)
            ? parity.Parity
            : QuataVik.SME.Common.SmartEnums.ParitiesSE.None.Parity;
    }
}
