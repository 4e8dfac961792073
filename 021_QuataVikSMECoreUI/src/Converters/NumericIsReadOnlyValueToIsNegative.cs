/*
 * Picks the foreground brush for a numeric editor from two bound values: the number in values[0]
 * and the read-only flag in values[1]. A negative decimal, int or short gets the error brush, in
 * its read-only or editable form. Any other value gets the plain read-only or foreground brush.
 */
using System.Globalization;
using System.Windows.Data;

namespace QuataVik.SME.Core.UI.Converters;

public class NumericIsReadOnlyValueToIsNegative : IMultiValueConverter
{
    public object Convert(object[] values, Type targetType,
        object parameter, CultureInfo culture)
    {
        if (values != null)
        {
            bool isReadOnly = false;
            // Indexing needs at least two items. A flag that is not a bool counts as editable.
            object item = values[1];// isReadOnly
            if (item is bool t)
            {
                isReadOnly = t;
            }
            item = values[0];//value
            // Only decimal, int and short are tested, so a negative long or double falls through
            // to the plain brush.
            if (item is decimal t1)
            {
                if (t1 < 0M)
                {
                    return isReadOnly ? Settings.ReadOnlyEditorErrorBrush : Settings.EditorErrorBrush;
                }
            }
            item = values[0];//value
            if (item is int t2)
            {
                if (t2 < 0)
                {
                    return isReadOnly ? Settings.ReadOnlyEditorErrorBrush : Settings.EditorErrorBrush;
                }
            }
            item = values[0];//value
            if (item is short t3)
            {
                if (t3 < 0)
                {
                    return isReadOnly ? Settings.ReadOnlyEditorErrorBrush : Settings.EditorErrorBrush;
                }
            }
            return isReadOnly ? Settings.ReadOnlyBrush : Settings.GetForegroundBrush();
        }
        // A null array gets the foreground brush whatever the read-only state.
        return Settings.GetForegroundBrush();
    }

    public object[] ConvertBack(object value, Type[] targetTypes,
        object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
