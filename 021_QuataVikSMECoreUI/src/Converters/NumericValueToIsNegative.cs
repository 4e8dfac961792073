/*
 * Flags negative numbers for a single binding. The result is the error brush when the target is a
 * Brush, otherwise a bool.
 */
using System.Windows.Data;
using System.Windows.Media;

namespace QuataVik.SME.Core.UI.Converters;

public class NumericValueToIsNegative : IValueConverter
{
    public object Convert(object value, Type targetType,
        object parameter, System.Globalization.CultureInfo culture)
    {
        try
        {

            // TryParse on the text uses the current culture, so "-1,5" counts as negative only
            // where the comma is the decimal separator. Null, unparsable text and any exception
            // all give the non-negative result.
            if (value != null && Double.TryParse(value.ToString(), out double d))
            {
                if (d < 0)
                {
                    return targetType == typeof(Brush) ? Settings.EditorErrorBrush : true;
                }
                return targetType == typeof(Brush) ? Settings.GetForegroundBrush() : false;
            }
            else
            {
                return targetType == typeof(Brush) ? Settings.GetForegroundBrush() : false;
            }
        }
        catch (Exception)
        {
            return targetType == typeof(Brush) ? Settings.GetForegroundBrush() : false;
        }
    }

    public object ConvertBack(object value, Type targetType,
        object parameter, System.Globalization.CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
