using System.Windows.Data;

namespace QuataVik.SME.Core.UI.Converters;

/// <summary>
/// Enables a grouping or sorting command while the bound count (GroupedColumns.Count,
/// SortInfo.Count) is above zero.
/// </summary>
public class GroupedToEnabled : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        return value is int count && count > 0;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
