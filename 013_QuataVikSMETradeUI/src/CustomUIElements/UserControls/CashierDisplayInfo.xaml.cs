/*
 * Holds the cashier display's touch mode and resolution as one shared instance. It is loaded from
 * the CashierDisplay registry subkey under Settings.RegistryKey on the first GetInstance call and
 * written back by StoreSettings. Width and Height are worked out from Resolution on each read.
 */
using System;
using Ardalis.SmartEnum;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.UI.SmartEnums;
using Microsoft.Win32;

namespace QuataVik.SME.Trade.UI.CustomUIElements.UserControls
{

	public class CashierDisplayInfo
	{
		private static CashierDisplayInfo? _instance;

		public string? Resolution { get; set; }

		public string? TouchMode { get; set; }

		public bool FullScreen
		{
			// Only the exact text "Full screen" counts; a null Resolution gives false.
			get { return Resolution?.Equals("Full screen") ?? false; }
		}

		public double Width
		{
			// Parses the part before 'x', so "1024x768" gives 1024; full screen reports 0 for both
			// dimensions.
			get { return FullScreen ? 0 : double.Parse(Resolution!.Split('x')[0]); }
		}

		public double Height
		{
			get { return FullScreen ? 0 : double.Parse(Resolution!.Split('x')[1]); }
		}

		public static CashierDisplayInfo GetInstance()
		{
			if (_instance == null)
				_instance = new CashierDisplayInfo();
			return _instance;
		}

		private CashierDisplayInfo()
		{
			using (RegistryKey? reg = Registry.CurrentUser.OpenSubKey(Settings.RegistryKey + @"\CashierDisplay"))
			{
				if (reg == null)
					TouchMode = POSScreenModesSE.SampleScreen.Value;
				else
				{
					// Stored "False" and "True" map to the Keyboard and TouchScreen values; any
					// other string is kept as it is.
					if ((string)reg.GetValue("Touch Mode") == "False")
					{
						TouchMode = POSScreenModesSE.Keyboard.Value;
					}
					else if ((string)reg.GetValue("Touch Mode") == "True")
					{
						TouchMode = POSScreenModesSE.TouchScreen.Value;
					}
					else
						TouchMode = (string)reg.GetValue("Touch Mode");
					Resolution = Convert.ToString(reg.GetValue("Resolution"));
				}
				if (Resolution == null)
					Resolution = "Full screen";
			}
		}

		public void StoreSettings()
		{
			using (RegistryKey? reg = Registry.CurrentUser.CreateSubKey(Settings.RegistryKey + @"\CashierDisplay"))
			{
				if (reg != null)
				{
					reg.SetValue("Touch Mode", TouchMode);
					reg.SetValue("Resolution", Resolution);
				}
			}
		}
	}
}
