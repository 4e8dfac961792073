using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace QuataVik.SME.Core.UI.Converters;

/// <summary>
/// Draws the day of the main window's CurrentDate as the dates button's glyph: "Large" gives the
/// 32-pixel glyph, anything else the 16-pixel one. A value that is no date gives no image.
/// </summary>
public class ConvertDateToImageSource : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is not DateOnly date)
            return null;

        double size = parameter as string == "Large" ? 32 : 16;
        var text = new FormattedText(date.Day.ToString(culture), culture, FlowDirection.LeftToRight,
            new Typeface("Segoe UI"), size * 0.6, Brushes.Black, 1.0);
        var drawing = new DrawingGroup();
        using (DrawingContext dc = drawing.Open())
        {
            dc.DrawRectangle(Brushes.White, new Pen(Brushes.Gray, 1), new Rect(0, 0, size, size));
            dc.DrawText(text, new Point((size - text.Width) / 2, (size - text.Height) / 2));
        }
        var image = new DrawingImage(drawing);
        image.Freeze();
        return image;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
