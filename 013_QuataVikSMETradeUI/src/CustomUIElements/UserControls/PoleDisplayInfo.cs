using System;
using System.Windows;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.HelpClasses;
using Microsoft.Win32;

namespace QuataVik.SME.Trade.UI.CustomUIElements.UserControls;

/// <summary>
/// Holds the customer display settings in one lazily created shared instance: header visibility and
/// text, target monitor, image flags and background image. They are read once from the PoleDisplay
/// registry subkey, and StoreSettings writes them back under the same value names. When the subkey
/// does not exist, the header and image default to shown, the header text is taken from the company
/// name, and the monitor is left at its initial values.
/// </summary>
public class PoleDisplayInfo
{
        public bool ShowHeader { get; set; }
        public string HeaderText { get; set; }
        /// <summary>
        /// Created up front so the constructor can assign the monitor name and device without a
        /// null check.
        /// </summary>
        public DeviceSettings.MonitorRow Monitor { get; set; } = new();

        public bool ShowImage { get; set; }

        public string BackgroundImage { get; set; }
        public bool ShowBackgroundImage { get; set; }

        /// <summary>
        /// Created by the first GetInstance call; every later call returns the same object.
        /// </summary>
        private static PoleDisplayInfo _instance;

        public static PoleDisplayInfo GetInstance()
        {
            if (_instance == null)
            {
                _instance = new PoleDisplayInfo();
            }
            return _instance;
        }

        private PoleDisplayInfo()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Settings.RegistryKey + "\\PoleDisplay", false))
            {
                if (key == null)
                {
                    ShowHeader = true;
                    HeaderText = Settings.ParametersService.CompanyName();
                    ShowImage = true;
                    ShowBackgroundImage = false;
                    BackgroundImage = string.Empty;
                }
                else
                {
                    // A single missing text value becomes an empty string.
                    Monitor.Name = Convert.ToString(key.GetValue("Monitor"));
                    Monitor.DisplayDevice = Convert.ToString(key.GetValue("DisplayDevice"));
                    // Flags written by StoreSettings are stored as the text True or False, which
                    // Convert.ToBoolean parses back. A single missing flag reads as false, even
                    // though the defaults used when the whole subkey is absent are true.
                    ShowHeader = Convert.ToBoolean(key.GetValue("ShowHeader"));
                    HeaderText = Convert.ToString(key.GetValue("HeaderText"));
                    ShowImage = Convert.ToBoolean(key.GetValue("ShowImage"));
                    BackgroundImage = Convert.ToString(key.GetValue("BackgroundImage"));
                    ShowBackgroundImage = Convert.ToBoolean(key.GetValue("ShowBackgroundImage"));
                }
            }
        }

        public void StoreSettings()
        {
            // CreateSubKey opens the subkey if it exists and creates it otherwise.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Settings.RegistryKey + "\\PoleDisplay"))
            {
                if (key != null)
                {
                    key.SetValue("Monitor", Monitor.Name);
                    key.SetValue("DisplayDevice", Monitor.DisplayDevice);
                    key.SetValue("ShowHeader", ShowHeader);
                    key.SetValue("HeaderText", HeaderText);
                    key.SetValue("ShowImage", ShowImage);
                    key.SetValue("BackgroundImage", BackgroundImage);
                    key.SetValue("ShowBackgroundImage", ShowBackgroundImage);
                }
            }
        }
}
