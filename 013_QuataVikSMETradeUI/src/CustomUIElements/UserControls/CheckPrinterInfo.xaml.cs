/*
 * Keeps the check printer name and font load mode as one shared instance, read from the
 * CheckPrinter registry subkey on the first GetInstance call and saved by StoreSettings.
 */
using QuataVik.SME.Core.UI;
using Microsoft.Win32;
using System;

namespace QuataVik.SME.Trade.UI.CustomUIElements.UserControls
{
	public class CheckPrinterInfo
	{
		private static CheckPrinterInfo? _instance;

		public string? CheckPrinterName;
		public short FontLoadMode;

		public static CheckPrinterInfo GetInstance()
		{
			if (_instance == null)
				_instance = new CheckPrinterInfo();
			return _instance;
		}

		private CheckPrinterInfo()
		{
			using (RegistryKey? reg = Registry.CurrentUser.OpenSubKey(Settings.RegistryKey + @"\CheckPrinter"))
			{
				if (reg == null)
				{
					CheckPrinterName = string.Empty;
					FontLoadMode = 1;
					return;
				}
				CheckPrinterName = Convert.ToString(reg.GetValue("Check Printer"));
				// A missing Fonts value converts to 0, not the 1 used when the whole subkey is
				// absent.
				FontLoadMode = Convert.ToInt16(reg.GetValue("Fonts"));
			}
		}

		public void StoreSettings()
		{
			using (RegistryKey? reg = Registry.CurrentUser.CreateSubKey(Settings.RegistryKey + @"\CheckPrinter"))
			{
				if (reg != null)
				{
					reg.SetValue("Check Printer", CheckPrinterName);
					reg.SetValue("Fonts", FontLoadMode);
				}
			}
		}
	}
}
