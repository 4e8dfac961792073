/*
 * Turns a binding value into a brush. With parameter 1 it wraps the bound Color in a new
 * SolidColorBrush. Otherwise it ignores the value and returns one shared highlight brush, which is
 * built from the current DevExpress theme name and stored in
 * Settings.HostingEnvironment.gUserColor.
 */
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using DevExpress.Xpf.Core;

namespace QuataVik.SME.Core.UI.Converters;

public class ColorToBrushConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // A null parameter converts to 0, so it takes the shared-brush branch. A non-numeric
        // string makes this line throw.
        if (System.Convert.ToInt32(parameter) == 1)
        {
            return new SolidColorBrush((Color)value);
        }
        else
        {

            // This converter sets the brush only while it is null, so a later theme change keeps
            // the earlier colour until something resets it.
            if (Settings.HostingEnvironment.gUserColor == null)
            {
                // Dark is checked first, so a theme name containing both "Dark" and "Black" gets
                // DarkRed.
                if (ApplicationThemeHelper.ApplicationThemeName.Contains("Dark"))
                {
                    Settings.HostingEnvironment.gUserColor = new SolidColorBrush(Colors.DarkRed);
                }
                else if (ApplicationThemeHelper.ApplicationThemeName.Contains("Black") ||
                         ApplicationThemeHelper.ApplicationThemeName == "Office2010Silver")
                {
                    Settings.HostingEnvironment.gUserColor = new SolidColorBrush(Colors.Orange);
                }
                else
                {
                    Settings.HostingEnvironment.gUserColor = new SolidColorBrush(Colors.Yellow);
                }
            }

            return Settings.HostingEnvironment.gUserColor;
        }
    }
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
