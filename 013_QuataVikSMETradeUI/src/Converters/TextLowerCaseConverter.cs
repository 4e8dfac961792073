/*
 * Returns the ConverterParameter in lower case and ignores the bound value; a null parameter
 * becomes an empty string.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace QuataVik.SME.Trade.UI.Converters
{
	public class TextLowerCaseConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return $"{parameter}".ToLower();
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
