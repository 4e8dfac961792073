using System.Windows.Data;

namespace QuataVik.SME.Core.UI.Converters;

/// <summary>
/// Dims what stands beside a disabled editor: true (enabled) gives full opacity, anything else
/// half, as DialogWindow binds the chart-kind images to the combo box's IsEnabled.
/// </summary>
public class BooleanToOpacity : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        return value is true ? 1.0 : 0.5;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
