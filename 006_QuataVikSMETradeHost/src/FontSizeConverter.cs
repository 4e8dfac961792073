using System.Globalization;
using System.Windows.Data;
using QuataVik.SME.Core.UI;

namespace QuataVik.SME.Trade.Host;

/// <summary>
/// Gives the main window the font size chosen in the options; the binding has no path, so the
/// bound value itself is not used.
/// </summary>
public class FontSizeConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => Settings.GetFontSize();

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
}
