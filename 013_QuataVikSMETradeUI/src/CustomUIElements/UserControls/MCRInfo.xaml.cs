/*
 * Holds serial port settings and the prefix and suffix that frame card data as one shared
 * instance. It is loaded from the MCR registry subkey on the first GetInstance call and saved by
 * StoreSettings. IsValidCard should pass before GetCardNumber is called, because GetCardNumber
 * strips the framing without checking it.
 */
using System;
using System.IO.Ports;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;

namespace QuataVik.SME.Trade.UI.CustomUIElements.UserControls
{
	using Ardalis.SmartEnum;
	using QuataVik.SME.Common.Extensions;
	using Microsoft.Win32;

	public class MCRInfo
	{
		private static MCRInfo? _instance;

		public bool MCROn;
		public string? COMPort;
		public string? BaudRate;
		public string? Parity;
		public string? StopBits;
		public string? DataBits;
		public string? Prefix;
		public string? Suffix;

		public static MCRInfo GetInstance()
		{
			if (_instance == null)
				_instance = new MCRInfo();
			return _instance;
		}

		private MCRInfo()
		{
			using (RegistryKey? reg = Registry.CurrentUser.OpenSubKey(Settings.RegistryKey + @"\MCR", true))
			{
				if (reg == null)
				{
					MCROn = false;
					COMPort = "COM1";
					BaudRate = "9600";
					Parity = "";
					StopBits = "1";
					DataBits = "8";
					Prefix = ";";
					Suffix = "?";
					return;
				}

				MCROn = Convert.ToBoolean(reg.GetValue("MCR On"));
				COMPort = Convert.ToString(reg.GetValue("COMPort"));
				BaudRate = Convert.ToString(reg.GetValue("Baud Rate"));
				Parity = Convert.ToString(reg.GetValue("Parity"));
				StopBits = Convert.ToString(reg.GetValue("Stop Bits"));
				DataBits = Convert.ToString(reg.GetValue("Data Bits"));
				Prefix = Convert.ToString(reg.GetValue("Prefix"));
				Suffix = Convert.ToString(reg.GetValue("Suffix"));
			}
		}

		internal void StoreSettings()
		{
			using (RegistryKey? reg = Registry.CurrentUser.CreateSubKey(Settings.RegistryKey + @"\MCR"))
			{
				if (reg != null)
				{
					// Trimmed before saving so the stored and in-memory framing have the lengths
					// the card checks use.
					Prefix = Prefix?.Trim();
					Suffix = Suffix?.Trim();

					reg.SetValue("MCR On", MCROn);
					reg.SetValue("COMPort", COMPort);
					reg.SetValue("Baud Rate", BaudRate);
					reg.SetValue("Parity", Parity);
					reg.SetValue("Stop Bits", StopBits);
					reg.SetValue("Data Bits", DataBits);
					reg.SetValue("Prefix", Prefix);
					reg.SetValue("Suffix", Suffix);
				}
			}
		}

		public Parity GetParity()
		{
			if (SmartEnum<ParitiesSE, string>.TryFromValue(Parity, out var aParity))
				return aParity.Parity;
			// Text that matches no ParitiesSE value falls back to None.
			return ParitiesSE.None.Parity;
		}

		/// <summary>
		/// A null Prefix or Suffix makes the lifted length sum null, so the first comparison is
		/// false and the ! dereferences are never reached. For ";1234?" framed by ';' and '?',
		/// length 6 ≥ 3, the prefix is read at position 1 and the suffix at position 6.
		/// </summary>
		public bool IsValidCard(string cardData) =>
			cardData.Length >= Prefix?.Length + Suffix?.Length + 1 &&
			cardData.Mid(1, Prefix!.Length) == Prefix &&
			cardData.Mid(cardData.Length - Suffix!.Length + 1, Suffix.Length) == Suffix;

		public string GetCardNumber(string cardData)
		{
			// For ";1234?", 6 − 1 − 1 = 4 characters are taken from position 2.
			int cardNumberLength = cardData.Length - Suffix!.Length - Prefix!.Length;
			return cardData.Mid(Prefix.Length + 1, cardNumberLength);
		}
	}
}
