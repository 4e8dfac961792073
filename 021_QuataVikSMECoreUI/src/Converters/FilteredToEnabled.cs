using System.Windows.Data;

namespace QuataVik.SME.Core.UI.Converters;

/// <summary>
/// Enables the clear-filter command while the grid's bound FilterString is not blank.
/// </summary>
public class FilteredToEnabled : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        return !string.IsNullOrWhiteSpace(value as string);
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
