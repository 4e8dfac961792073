/*
 * Shared instance carrying the label printer name, read through RegistryHelper on the first
 * GetInstance call with an empty-string default, and written back the same way by StoreSettings.
 */
using QuataVik.SME.Core.UI.HelpClasses;

namespace QuataVik.SME.Trade.UI.CustomUIElements.UserControls
{
	public class LabelPrinterInfo
	{
		private static LabelPrinterInfo? _instance;

		public string LabelPrinterName;

		public static LabelPrinterInfo GetInstance()
		{
			if (_instance == null)
				_instance = new LabelPrinterInfo();
			return _instance;
		}

		private LabelPrinterInfo()
		{
			LabelPrinterName = RegistryHelper.ReadStringFromRegistry("Label Printer", "LabelPrinter", string.Empty);
		}

		public void StoreSettings()
		{
			RegistryHelper.StoreToRegistry("Label Printer", LabelPrinterName, "LabelPrinter");
		}
	}
}
