/*
 * Three one-way converters that build their output only from the binding's ConverterParameter and
 * ignore the bound value. They return an image looked up by file name, the parameter text followed
 * by a colon and a space, or the parameter text followed by a space.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace QuataVik.SME.Trade.UI.Converters
{
	public class ImageByNameConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// The parameter must be set here, because ToString on a null parameter throws.
			return QuataVik.SME.Core.UI.ImageService.GetImage(parameter.ToString());
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}

	public class TextWithTwoDotsConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return $"{parameter}: ";
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}

	public class TextWithSpaceConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return $"{parameter} ";
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
