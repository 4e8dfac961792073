/*
 * Gives the caption prefix for a DevExpress grid summary: empty for sums, localized labels for
 * average, count, max and min, and the raw enum name for anything else.
 */
using System.Globalization;
using System.Windows.Data;
using DevExpress.Data;
using DevExpress.Xpf.Grid;
using Resources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Core.UI.Converters;

internal class SummaryTypeTyText : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // A value of another type makes the cast throw, and null fails when SummaryType is read.
        GridSummaryItem item = (GridSummaryItem)value;
        if (item.SummaryType == SummaryItemType.Sum)
        {
            return "";
        }

        switch (item.SummaryType)
        {
            case SummaryItemType.Average:
                return Resources.SummaryAvg;
            case SummaryItemType.Count:
                return Resources.SummaryCnt;
            case SummaryItemType.Max:
                return Resources.SummaryMax;
            case SummaryItemType.Min:
                return Resources.SummaryMin;
            default:
                // Summary types with no label, such as Custom, show their enum name untranslated.
                return item.SummaryType.ToString();
        }
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
