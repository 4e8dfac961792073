/*
 * Holds the piece-item code settings (prefix, code length, precision and unit) in one lazily
 * created shared instance. They are read once from the Piece Item registry subkey, with defaults
 * of 26, 5, 0 and 001 when the subkey does not exist. StoreSettings writes them back under the
 * same value names.
 */
using System;
using System.Windows;
using QuataVik.SME.Core.UI.HelpClasses;
using QuataVik.SME.Core.UI;
using Microsoft.Win32;

namespace QuataVik.SME.Trade.UI.CustomUIElements.UserControls;

public class PieceItemInfo : WeightOrPieceItem
{
    private static PieceItemInfo _instance;

    public static PieceItemInfo GetInstance()
    {
      if (_instance == null)
      {
        _instance = new PieceItemInfo();
      }
      return _instance;
    }
    private PieceItemInfo()
    {
      // The subkey is opened read-only here; StoreSettings uses CreateSubKey to write.
      using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Settings.RegistryKey + "\\Piece Item", false))
      {
        if (key == null)
        {
          Prefix = "26";
          CodeLength = 5;
          Precision = 0;
          Unit = "001";
        }
        else
        {
          Prefix = Convert.ToString(key.GetValue("Piece Item Prefix"));
          // A single missing value becomes 0 for the numeric settings and an empty string for the
          // text ones, because Convert returns those for null.
          CodeLength = Convert.ToInt16(key.GetValue("Piece Item Code Length"));
          Precision = Convert.ToInt16(key.GetValue("Piece Item Precision"));
          Unit = Convert.ToString(key.GetValue("Piece Item Unit"));
        }
      }
    }

    /// <summary>
    /// Values are written under the same names the constructor reads, so a stored setting is picked
    /// up by the next process that creates the instance.
    /// </summary>
    public override void StoreSettings()
    {
      using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Settings.RegistryKey + "\\Piece Item"))
      {
        if (key != null)
        {
          key.SetValue("Piece Item Prefix", Prefix);
          key.SetValue("Piece Item Code Length", CodeLength);
          key.SetValue("Piece Item Precision", Precision);
          key.SetValue("Piece Item Unit", Unit);
        }
      }
    }
}
