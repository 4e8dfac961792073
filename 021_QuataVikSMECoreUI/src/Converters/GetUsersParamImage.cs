using System.Globalization;
using System.Windows.Data;

namespace QuataVik.SME.Core.UI.Converters;

/// <summary>
/// The users glyph of a UsersParamButton (the button is the converter parameter).
/// </summary>
public class GetUsersParamImage : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return parameter is Controls.UsersParamButton ? ImageService.GetImage("user_16.svg") : null;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
