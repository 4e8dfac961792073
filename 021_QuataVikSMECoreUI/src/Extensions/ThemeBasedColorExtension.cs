/*
 * XAML markup extensions that return a light or dark value, as a Brush or as a Color, picked from
 * Settings.IsDarkTheme when the markup is evaluated. A later theme change does not update values
 * already given out.
 */
using System;
using System.Windows.Markup;
using System.Windows.Media;

namespace QuataVik.SME.Core.UI.Extensions
{
    public class ThemeBasedColorExtension : MarkupExtension
    {
		/// <summary>
		/// Both strings are converted here, so a malformed color string fails when the markup is
		/// parsed, not when the value is asked for.
		/// </summary>
		public ThemeBasedColorExtension(string lightThemeColor, string darkThemeColor)
		{
			LightThemeColor = (Brush)new BrushConverter().ConvertFromString(lightThemeColor);
			DarkThemeColor = (Brush)new BrushConverter().ConvertFromString(darkThemeColor);
		}

		public Brush LightThemeColor { get; set; }
		public Brush DarkThemeColor { get; set; }

		public override object ProvideValue(IServiceProvider serviceProvider)
		{
			if (Settings.IsDarkTheme)
			{
				return DarkThemeColor;
			}
			return LightThemeColor;
		}
	}

	public class ThemeBasedNotBrushedColorExtension : MarkupExtension
	{
		public ThemeBasedNotBrushedColorExtension(string lightThemeColor, string darkThemeColor)
		{
			LightThemeColor = (Color)ColorConverter.ConvertFromString(lightThemeColor);
			DarkThemeColor = (Color)ColorConverter.ConvertFromString(darkThemeColor);
		}

		public Color LightThemeColor { get; set; }
		public Color DarkThemeColor { get; set; }

		public override object ProvideValue(IServiceProvider serviceProvider)
		{
			if (Settings.IsDarkTheme)
			{
				return DarkThemeColor;
			}
			return LightThemeColor;
		}
	}
}
