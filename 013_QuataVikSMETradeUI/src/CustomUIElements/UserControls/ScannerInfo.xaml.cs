/*
 * Holds the scanner's serial port settings as one shared instance, read from the Scanner registry
 * subkey on the first GetInstance call and written back by StoreSettings. GetParity converts the
 * stored parity text for use with System.IO.Ports.
 */
using System;
using System.IO.Ports;
using Ardalis.SmartEnum;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using Microsoft.Win32;

namespace QuataVik.SME.Trade.UI.CustomUIElements.UserControls
{
	public class ScannerInfo
	{
		private static ScannerInfo? _instance;

		public bool ScannerOn;
		public string? COMPort;
		public string? BaudRate;
		public string? Parity;
		public string? StopBits;
		public string? DataBits;

		public static ScannerInfo GetInstance()
		{
			if (_instance == null)
				_instance = new ScannerInfo();
			return _instance;
		}

		private ScannerInfo()
		{
			using (RegistryKey? reg = Registry.CurrentUser.OpenSubKey(Settings.RegistryKey + @"\Scanner", true))
			{
				if (reg == null)
				{
					ScannerOn = false;
					COMPort = "COM1";
					BaudRate = "9600";
					Parity = "";
					StopBits = "1";
					DataBits = "8";
					return;
				}
				// Absent values convert to false for ScannerOn and to empty strings for the rest,
				// unlike the defaults used when the subkey itself is missing.
				ScannerOn = Convert.ToBoolean(reg.GetValue("Scanner On"));
				COMPort = Convert.ToString(reg.GetValue("COMPort"));
				BaudRate = Convert.ToString(reg.GetValue("Baud Rate"));
				Parity = Convert.ToString(reg.GetValue("Parity"));
				StopBits = Convert.ToString(reg.GetValue("Stop Bits"));
				DataBits = Convert.ToString(reg.GetValue("Data Bits"));
			}
		}

		internal void StoreSettings()
		{
			// CreateSubKey opens the subkey or creates it, so the first save also creates the key
			// the constructor reads.
			using (RegistryKey? reg = Registry.CurrentUser.CreateSubKey(Settings.RegistryKey + @"\Scanner"))
			{
				if (reg != null)
				{
					reg.SetValue("Scanner On", ScannerOn);
					reg.SetValue("COMPort", COMPort);
					reg.SetValue("Baud Rate", BaudRate);
					reg.SetValue("Parity", Parity);
					reg.SetValue("Stop Bits", StopBits);
					reg.SetValue("Data Bits", DataBits);
				}
			}
		}

		public Parity GetParity()
		{
			if (SmartEnum<ParitiesSE, string>.TryFromValue(Parity, out var aParity))
				return aParity.Parity;
			// Text matching no ParitiesSE value gives None.
			return ParitiesSE.None.Parity;
		}
	}

}
