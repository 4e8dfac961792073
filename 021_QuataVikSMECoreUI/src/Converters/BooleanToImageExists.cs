using System.Globalization;
using System.Windows.Data;

namespace QuataVik.SME.Core.UI.Converters;

/// <summary>
/// Shows the image glyph in a view's ImageExists column for rows that have an image; no glyph
/// otherwise.
/// </summary>
public class BooleanToImageExists : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value is true ? ImageService.GetImage("image_16.svg") : null;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
