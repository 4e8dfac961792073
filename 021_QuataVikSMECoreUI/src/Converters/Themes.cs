/*
 * Two converters pick button background brushes from the global Settings and ignore the bound
 * value, the target type and the parameter. The metro-button converter uses a fixed color only for
 * Wellness and Restaurant in the dark theme, and the application brush in every other case. The
 * checked-button converter returns a fixed color for Wellness and Diler and a shared default
 * otherwise. Each call builds a new brush.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace QuataVik.SME.Core.UI.Converters
{
    public class SystemSpecificMetroButtonBackgroundColor : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            System.Windows.Media.Brush br;
            // The result depends only on Settings.SystemType and Settings.IsDarkTheme, so the
            // brush is only chosen again when the binding re-runs the converter.
            switch (Settings.SystemType)
            {
                case QuataVik.SME.Common.SystemTypes.Wellness:
                    // In the dark theme the brush is an opaque fixed RGB color; in the light theme
                    // it is the application brush.
                    br = Settings.IsDarkTheme ? 
                            new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 89, 173, 119)) : Settings.GetApplicationBrush();
                    break;
                case QuataVik.SME.Common.SystemTypes.Restaurant:
                    br = Settings.IsDarkTheme ?
                            new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 128, 195, 250)) : Settings.GetApplicationBrush();
                    break;
                // Diler behaves the same as the default case, using the application brush in both
                // themes.
                case QuataVik.SME.Common.SystemTypes.Diler:
                    br = Settings.GetApplicationBrush();
                    break;
                default:
                    br = Settings.GetApplicationBrush();
                    break;
            }

            return br;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

    }
    /// <summary>
    /// Colors are kept as hex strings and parsed by ColorConverter on every call; six-digit values
    /// are fully opaque.
    /// </summary>
    public class SystemSpecificCheckedButtonBackgroundColor : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (Settings.SystemType)
            {
                case QuataVik.SME.Common.SystemTypes.Wellness:
                    return new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#3e7337")));
                case QuataVik.SME.Common.SystemTypes.Diler:
                    return new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#F58021")));
                default:
                    // Restaurant and any other system type not listed share this default color.
                    return new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#296ec6")));
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

    }
}
