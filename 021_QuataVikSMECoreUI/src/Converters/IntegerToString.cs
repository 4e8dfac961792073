using System.Windows.Data;

namespace QuataVik.SME.Core.UI.Converters;

/// <summary>
/// Shows a column's one-based sort position in its header; -1 (not sorted) shows nothing.
/// </summary>
public class IntegerToString : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        return value is int number && number > 0 ? number.ToString(culture) : "";
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        return int.TryParse(value as string, System.Globalization.NumberStyles.Integer, culture, out int number) ? number : -1;
    }
}
