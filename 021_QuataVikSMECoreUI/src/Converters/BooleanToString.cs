using System.Windows.Data;
using QuataVik.SME.Common.Extensions;

namespace QuataVik.SME.Core.UI.Converters;

/// <summary>
/// Prints a boolean cell of a card as Yes or No; an empty value prints nothing.
/// </summary>
public class BooleanToString : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        return value is bool flag ? flag.ToYesNo() : "";
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
