/*
 * Copies device and item-code settings from a legacy per-user registry tree into the current
 * settings objects during the upgrade. Change1 runs nine independent Move methods. Each one opens
 * its legacy subkey read-only under HKEY_CURRENT_USER and returns if it is absent. It copies
 * values only when the matching subkey under Settings.RegistryKey does not exist yet, so settings
 * already saved in the new location are left alone. Values are loaded into the object returned by
 * GetInstance and saved with StoreSettings, and each method swallows its own exceptions.
 */
using System;
using System.Data.SqlTypes;
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.VersionManagement;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.SmartEnums;
using Microsoft.Win32;
using CashierDisplayInfo = QuataVik.SME.Trade.UI.CustomUIElements.UserControls.CashierDisplayInfo;

namespace QuataVik.SME.Trade.UI.UIVersionManagement;

public class UpgradeTo90002 : UpgradeTo
{
    public UpgradeTo90002()
    {
    }

    /// <summary>
    /// The Move calls share no state, and each catches its own exceptions, so a failure for one
    /// device does not stop the later ones.
    /// </summary>
    [Change(1)]
    public void Change1()
    {
        MoveScannerInfo();
        MoveMCRInfo();
        MoveCheckPrinterInfo();
        MoveLabelPrinterInfo();
        MovePoleDisplayInfo();
        MoveElScaleInfo();
        MoveCashierDisplayInfo();
        MoveWeightItemInfo();
        MovePieceItemInfo();
    }

    private static void MoveScannerInfo()
    {
        try
        {
            // A missing legacy key makes OpenSubKey return null rather than throw, and the next
            // check turns that into a silent no-op.
            using var scannerSubKey = Registry.CurrentUser.OpenSubKey(@"Software\Armenian Software\AS Trade 7\Scanner\",
                false);
            if (scannerSubKey is null)
            {
                return;
            }

            // The new-location key acts as a marker. If it already exists, nothing is copied, so
            // settings saved there take precedence over the legacy values.
            using var scannerCoreSubKey = Registry.CurrentUser.OpenSubKey(
                QuataVik.SME.Core.UI.Settings.RegistryKey + @"\Scanner", false);
            if (scannerCoreSubKey is null)
            {
                var scannerInfo = ScannerInfo.GetInstance();
                // Convert.ToBoolean and Convert.ToString turn a missing value into false and an
                // empty string. A text value that is not True or False throws FormatException,
                // which is swallowed before StoreSettings runs. Properties already assigned on the
                // instance then keep their new values but are not saved.
                scannerInfo.ScannerOn = Convert.ToBoolean(scannerSubKey.GetValue("Scanner On"));
                scannerInfo.COMPort = Convert.ToString(scannerSubKey.GetValue("COMPort"));
                scannerInfo.BaudRate = Convert.ToString(scannerSubKey.GetValue("Baud Rate"));
                scannerInfo.Parity = Convert.ToString(scannerSubKey.GetValue("Parity"));
                scannerInfo.StopBits = Convert.ToString(scannerSubKey.GetValue("Stop Bits"));
                scannerInfo.DataBits = Convert.ToString(scannerSubKey.GetValue("Data Bits"));
                scannerInfo.StoreSettings();
            }
        }
        catch
        {
        }
    }

    private static void MoveMCRInfo()
    {
        try
        {
            // Same pattern as the scanner move, with Prefix and Suffix copied in addition to the
            // serial port values.
            using var mcrSubKey = Registry.CurrentUser.OpenSubKey(@"Software\Armenian Software\AS Trade 7\MCR\", false);
            if (mcrSubKey is null)
            {
                return;
            }

            using var mcrCoreSubKey =
                Registry.CurrentUser.OpenSubKey(QuataVik.SME.Core.UI.Settings.RegistryKey + @"\MCR", false);
            if (mcrCoreSubKey is null)
            {
                var mcrInfo = MCRInfo.GetInstance();
                mcrInfo.MCROn = Convert.ToBoolean(mcrSubKey.GetValue("MCR On"));
                mcrInfo.COMPort = Convert.ToString(mcrSubKey.GetValue("COMPort"));
                mcrInfo.BaudRate = Convert.ToString(mcrSubKey.GetValue("Baud Rate"));
                mcrInfo.Parity = Convert.ToString(mcrSubKey.GetValue("Parity"));
                mcrInfo.StopBits = Convert.ToString(mcrSubKey.GetValue("Stop Bits"));
                mcrInfo.DataBits = Convert.ToString(mcrSubKey.GetValue("Data Bits"));
                mcrInfo.Prefix = Convert.ToString(mcrSubKey.GetValue("Prefix"));
                mcrInfo.Suffix = Convert.ToString(mcrSubKey.GetValue("Suffix"));
                mcrInfo.StoreSettings();
            }
        }
        catch
        {
        }
    }

    private static void MoveCheckPrinterInfo()
    {
        try
        {
            using var checkPrinterSubKey =
                Registry.CurrentUser.OpenSubKey(@"Software\Armenian Software\AS Trade 7\CheckPrinter\", false);
            if (checkPrinterSubKey is null)
            {
                return;
            }

            using var checkPrinterCoreSubKey = Registry.CurrentUser.OpenSubKey(
                QuataVik.SME.Core.UI.Settings.RegistryKey + @"\CheckPrinter", false);
            if (checkPrinterCoreSubKey is null)
            {
                var checkPrinterInfo = CheckPrinterInfo.GetInstance();
                checkPrinterInfo.CheckPrinterName = Convert.ToString(checkPrinterSubKey.GetValue("Check Printer"));
                // Convert.ToInt16 yields 0 for a missing value. A number outside -32768..32767
                // throws OverflowException, which ends this printer's move without storing
                // anything.
                checkPrinterInfo.FontLoadMode = Convert.ToInt16(checkPrinterSubKey.GetValue("Fonts"));
                checkPrinterInfo.StoreSettings();
            }
        }
        catch
        {
        }
    }

    private static void MoveLabelPrinterInfo()
    {
        try
        {
            using var labelPrinterSubKey =
                Registry.CurrentUser.OpenSubKey(@"Software\Armenian Software\AS Trade 7\LabelPrinter\", false);
            if (labelPrinterSubKey is null)
            {
                return;
            }

            // Unlike the other moves, this one tests the current LabelPrinterName instead of a
            // new-location subkey. The legacy name is copied only while the current name is null,
            // empty or whitespace.
            var labelPrinterInfo = LabelPrinterInfo.GetInstance();
            if (string.IsNullOrWhiteSpace(labelPrinterInfo.LabelPrinterName))
            {
                // A missing legacy value becomes an empty string. That empty string is stored and
                // still counts as blank on a later check.
                labelPrinterInfo.LabelPrinterName = Convert.ToString(labelPrinterSubKey.GetValue("Label Printer"));
                labelPrinterInfo.StoreSettings();
            }
        }
        catch
        {
        }
    }

    private static void MovePoleDisplayInfo()
    {
        try
        {
            using var poleDisplaySubKey =
                Registry.CurrentUser.OpenSubKey(@"Software\Armenian Software\AS Trade 7\PoleDisplay\", false);
            if (poleDisplaySubKey is null)
            {
                return;
            }

            using var polDisplayCoreSubKey = Registry.CurrentUser.OpenSubKey(
                QuataVik.SME.Core.UI.Settings.RegistryKey + @"\PoleDisplay", false);
            // Seven values are copied, two of them into the nested Monitor object. The three Show
            // flags become false when their values are missing.
            if (polDisplayCoreSubKey is null)
            {
                var poleDisplayInfo = PoleDisplayInfo.GetInstance();
                poleDisplayInfo.Monitor.Name = Convert.ToString(poleDisplaySubKey.GetValue("Monitor"));
                poleDisplayInfo.Monitor.DisplayDevice = Convert.ToString(poleDisplaySubKey.GetValue("DisplayDevice"));
                poleDisplayInfo.ShowHeader = Convert.ToBoolean(poleDisplaySubKey.GetValue("ShowHeader"));
                poleDisplayInfo.HeaderText = Convert.ToString(poleDisplaySubKey.GetValue("HeaderText"));
                poleDisplayInfo.ShowImage = Convert.ToBoolean(poleDisplaySubKey.GetValue("ShowImage"));
                poleDisplayInfo.BackgroundImage = Convert.ToString(poleDisplaySubKey.GetValue("BackgroundImage"));
                poleDisplayInfo.ShowBackgroundImage =
                    Convert.ToBoolean(poleDisplaySubKey.GetValue("ShowBackgroundImage"));
                poleDisplayInfo.StoreSettings();
            }
        }
        catch
        {
        }
    }

    private static void MoveElScaleInfo()
    {
        try
        {
            using var elscaleSubKey =
                Registry.CurrentUser.OpenSubKey(@"Software\Armenian Software\AS Trade 7\ElScale\", false);
            if (elscaleSubKey is null)
            {
                return;
            }

            using var elscaleCoreSubKey =
                Registry.CurrentUser.OpenSubKey(QuataVik.SME.Core.UI.Settings.RegistryKey + @"\ElScale", false);
            if (elscaleCoreSubKey is null)
            {
                // Copies the same serial port fields as the scanner move, plus ElScaleType read as
                // text.
                var elscaleInfo = ElScaleInfo.GetInstance();
                elscaleInfo.ElScaleType = Convert.ToString(elscaleSubKey.GetValue("ElScaleType"));
                elscaleInfo.COMPort = Convert.ToString(elscaleSubKey.GetValue("COMPort"));
                elscaleInfo.BaudRate = Convert.ToString(elscaleSubKey.GetValue("Baud Rate"));
                elscaleInfo.Parity = Convert.ToString(elscaleSubKey.GetValue("Parity"));
                elscaleInfo.StopBits = Convert.ToString(elscaleSubKey.GetValue("Stop Bits"));
                elscaleInfo.DataBits = Convert.ToString(elscaleSubKey.GetValue("Data Bits"));
                elscaleInfo.StoreSettings();
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// This is the only move that transforms a value instead of copying it directly.
    /// </summary>
    private static void MoveCashierDisplayInfo()
    {
        try
        {
            using var cashierDisplaySubKey =
                Registry.CurrentUser.OpenSubKey(@"Software\Armenian Software\AS Trade 7\CashierDisplay\", false);
            if (cashierDisplaySubKey is null)
            {
                return;
            }

            using var cashierDisplayCoreSubKey = Registry.CurrentUser.OpenSubKey(
                QuataVik.SME.Core.UI.Settings.RegistryKey + @"\CashierDisplay", false);
            if (cashierDisplayCoreSubKey is null)
            {
                var cashierDisplayInfo = CashierDisplayInfo.GetInstance();
                // Touch Mode is cast directly to string, so a non-string value such as a DWORD
                // throws InvalidCastException and skips this whole move. A missing value gives
                // null.
                var touchModeValue = (string)cashierDisplaySubKey.GetValue("Touch Mode");
                // Legacy boolean text is mapped onto screen mode codes: "False" becomes
                // SampleScreen ("4") and "True" becomes TouchScreen ("2"). The comparison is
                // case-sensitive, so "false" falls through to the last branch.
                if (touchModeValue == "False")
                {
                    cashierDisplayInfo.TouchMode = POSScreenModesSE.SampleScreen.Value;
                }
                else if (touchModeValue == "True")
                {
                    cashierDisplayInfo.TouchMode = POSScreenModesSE.TouchScreen.Value;
                }
                else
                {
                    // Any other text, for example a mode code such as "3", is kept unchanged, and
                    // a missing value stores null.
                    cashierDisplayInfo.TouchMode = touchModeValue;
                }

                cashierDisplayInfo.Resolution = Convert.ToString(cashierDisplaySubKey.GetValue("Resolution"));
                cashierDisplayInfo.Resolution ??= "Full screen";
                cashierDisplayInfo.StoreSettings();
            }
        }
        catch
        {
        }
    }

    private static void MoveWeightItemInfo()
    {
        try
        {
            using var weightItemSubKey =
                Registry.CurrentUser.OpenSubKey(@"Software\Armenian Software\AS Trade 7\Weight Item\", false);
            if (weightItemSubKey is null)
            {
                return;
            }

            using var weightItemCoreSubKey =
                Registry.CurrentUser.OpenSubKey(QuataVik.SME.Core.UI.Settings.RegistryKey + @"\Weight Item", false);
            if (weightItemCoreSubKey is null)
            {
                var weightItemInfo = WeightItemInfo.GetInstance();
                weightItemInfo.Prefix = Convert.ToString(weightItemSubKey.GetValue("Weight Item Prefix"));
                // Code length and precision are read as 16-bit integers. A missing value gives 0,
                // and text that is not a whole number throws, which skips the store.
                weightItemInfo.CodeLength = Convert.ToInt16(weightItemSubKey.GetValue("Weight Item Code Length"));
                weightItemInfo.Precision = Convert.ToInt16(weightItemSubKey.GetValue("Weight Item Precision"));
                weightItemInfo.Unit = Convert.ToString(weightItemSubKey.GetValue("Weight Item Unit"));
                weightItemInfo.StoreSettings();
            }
        }
        catch
        {
        }
    }

    private static void MovePieceItemInfo()
    {
        try
        {
            using var pieceItemSubKey =
                Registry.CurrentUser.OpenSubKey(@"Software\Armenian Software\AS Trade 7\Piece Item\", false);
            if (pieceItemSubKey is null)
            {
                return;
            }

            using var pieceItemCoreSubKey =
                Registry.CurrentUser.OpenSubKey(QuataVik.SME.Core.UI.Settings.RegistryKey + @"\Piece Item", false);
            if (pieceItemCoreSubKey is null)
            {
                // Mirrors the weight-item move field for field, reading value names that begin
                // with Piece Item instead of Weight Item.
                var pieceItemInfo = PieceItemInfo.GetInstance();
                pieceItemInfo.Prefix = Convert.ToString(pieceItemSubKey.GetValue("Piece Item Prefix"));
                pieceItemInfo.CodeLength = Convert.ToInt16(pieceItemSubKey.GetValue("Piece Item Code Length"));
                pieceItemInfo.Precision = Convert.ToInt16(pieceItemSubKey.GetValue("Piece Item Precision"));
                pieceItemInfo.Unit = Convert.ToString(pieceItemSubKey.GetValue("Piece Item Unit"));
                pieceItemInfo.StoreSettings();
            }
        }
        catch
        {
        }
    }
}
