/*
 * Holds the serial settings of an electronic scale as strings in one lazily created shared
 * instance. The settings come from the ElScale subkey under the application's current-user
 * registry key, with fixed defaults when that subkey does not exist. StoreSettings writes them
 * back under the same value names, and GetParity turns the stored parity text into a Parity value.
 */
using System;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.HelpClasses;
using QuataVik.SME.Trade.Common;
using Microsoft.Win32;
using System.IO.Ports;

namespace QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
public class ElScaleInfo
{
    private static ElScaleInfo _instance;
    public string ElScaleType;
    public string COMPort;
    public string BaudRate;
    public string Parity;
    public string StopBits;
    public string DataBits;
    
    public static ElScaleInfo GetInstance()
    {
      // The registry is read only once, on the first call. Later calls return the same object,
      // carrying whatever values callers have assigned since.
      if (_instance == null)
      {
        _instance = new ElScaleInfo();
      }
      return _instance;
    }
    private ElScaleInfo()
    {
      using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Settings.RegistryKey + "\\ElScale", true))
      {
        if (key == null)
        {
          // An empty scale type means no scale is configured; ScaleConnector.CanInitialize refuses
          // to build a port in that case.
          ElScaleType = string.Empty;
          COMPort = "COM1";
          BaudRate = "9600";
          Parity = "";
          StopBits = "1";
          DataBits = "8";
        }
        else
        {
          // A single missing value becomes an empty string, because Convert.ToString returns
          // string.Empty for null.
          ElScaleType = Convert.ToString(key.GetValue("ElScaleType"));
          COMPort = Convert.ToString(key.GetValue("COMPort"));
          BaudRate = Convert.ToString(key.GetValue("Baud Rate"));
          Parity = Convert.ToString(key.GetValue("Parity"));
          StopBits = Convert.ToString(key.GetValue("Stop Bits"));
          DataBits = Convert.ToString(key.GetValue("Data Bits"));
        }
      }
    }
    
    internal void StoreSettings()
    {
      // CreateSubKey opens the subkey if it exists and creates it otherwise.
      using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Settings.RegistryKey + "\\ElScale"))
      {
        if (key != null)
        {
          key.SetValue("ElScaleType", ElScaleType);
          key.SetValue("COMPort", COMPort);
          key.SetValue("Baud Rate", BaudRate);
          key.SetValue("Parity", Parity);
          key.SetValue("Stop Bits", StopBits);
          key.SetValue("Data Bits", DataBits);
        }
      }
    }

    public Parity GetParity()
    {
      // Empty or unrecognised parity text falls back to None.
      if(ParitiesSE.TryFromValue(Parity, out var parity))
      {
        return parity.Parity;
      }
      return ParitiesSE.None.Parity;
    }
}
