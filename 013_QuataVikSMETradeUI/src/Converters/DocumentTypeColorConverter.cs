/*
 * Picks a brush for a document type: a bill gets one colour, the three return types share another,
 * and any other type gets a fallback, each chosen by the dark-theme setting. The converter is
 * one-way, since ConvertBack throws.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.Common.SmartEnums;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace QuataVik.SME.Trade.UI.Converters
{
	public class DocumentTypeColorConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// System.Convert.ToInt16 accepts boxed numbers or numeric strings; a null value
			// becomes 0 and reaches the last branch, while a non-numeric string throws.
			var documentTypeValue = System.Convert.ToInt16(value);

			if (documentTypeValue == DocumentTypeSE.MTBill.Value)
			{
				return Settings.IsDarkTheme ? (SolidColorBrush)new BrushConverter().ConvertFrom("#4fad77") : (SolidColorBrush)new BrushConverter().ConvertFrom("#3E7337");
			}
			else if (documentTypeValue == DocumentTypeSE.MTBillReturn.Value ||
				documentTypeValue == DocumentTypeSE.MTReturnFromCustomer.Value ||
				documentTypeValue == DocumentTypeSE.MTReturnToSupplier.Value)
			{
				return Settings.IsDarkTheme ? (SolidColorBrush)new BrushConverter().ConvertFrom("#fb7376") : (SolidColorBrush)new BrushConverter().ConvertFrom("#dd0326");
			}
			else
			{
				return Settings.IsDarkTheme ? (SolidColorBrush)new BrushConverter().ConvertFrom("#000000") : (SolidColorBrush)new BrushConverter().ConvertFrom("#000000");
			}
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
