/*
 * Weight-item barcode settings as a shared instance: prefix, code length, precision and unit come
 * from the Weight Item registry subkey on the first GetInstance call, while the barcode parsing
 * lives in WeightOrPieceItem.
 */
using System;
using QuataVik.SME.Core.UI;
using Microsoft.Win32;

namespace QuataVik.SME.Trade.UI.CustomUIElements.UserControls
{
	public class WeightItemInfo : WeightOrPieceItem

	{
		private static WeightItemInfo? _instance;

		public static WeightItemInfo GetInstance()
		{
			if (_instance == null)
				_instance = new WeightItemInfo();
			return _instance;
		}

		private WeightItemInfo()
		{
			using (RegistryKey? reg = Registry.CurrentUser.OpenSubKey(Settings.RegistryKey + @"\Weight Item"))
			{
				if (reg == null)
				{
					Prefix = "28";
					CodeLength = 5;
					Precision = 3;
					Unit = "303";
					return;
				}
				Prefix = Convert.ToString(reg.GetValue("Weight Item Prefix"));
				// Missing numeric values convert to 0, so a zero code length or precision can
				// reach the barcode parsing.
				CodeLength = Convert.ToInt16(reg.GetValue("Weight Item Code Length"));
				Precision = Convert.ToInt16(reg.GetValue("Weight Item Precision"));
				Unit = Convert.ToString(reg.GetValue("Weight Item Unit"));
			}
		}

		public override void StoreSettings()
		{
			using (RegistryKey? reg = Registry.CurrentUser.CreateSubKey(Settings.RegistryKey + @"\Weight Item"))
			{
				if (reg != null)
				{
					reg.SetValue("Weight Item Prefix", Prefix);
					reg.SetValue("Weight Item Code Length", CodeLength);
					reg.SetValue("Weight Item Precision", Precision);
					reg.SetValue("Weight Item Unit", Unit);
				}
			}
		}
	}
}
