/*
 * Picks the label shown before a tree-list summary value from the item's aggregate type. Sum and
 * Custom get no label. Average, Count, Max and Min get localized resource strings. Any other type
 * falls back to the enum member's name.
 */
using DevExpress.Xpf.Grid;
using System;
using System.Globalization;
using System.Windows.Data;

namespace QuataVik.SME.Core.UI.Converters
{
    class SummaryTypeTyTextTree : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var item = (TreeListSummaryItem)value;

            // Sum and Custom return an empty string and never reach the switch, so adding cases
            // for them there would have no effect.
            if (item.SummaryType == DevExpress.Data.SummaryItemType.Sum)
            {
                return string.Empty;
            }
            if (item.SummaryType == DevExpress.Data.SummaryItemType.Custom)
            {
                return string.Empty;
            }
            switch (item.SummaryType)
            {
                case DevExpress.Data.SummaryItemType.Average:
                    return Common.Resources.SummaryAvg;
                case DevExpress.Data.SummaryItemType.Count:
                    return Common.Resources.SummaryCnt;
                case DevExpress.Data.SummaryItemType.Max:
                    return Common.Resources.SummaryMax;
                case DevExpress.Data.SummaryItemType.Min:
                    return Common.Resources.SummaryMin;
                default:
                    // Types without a resource string, such as None, fall back to their enum name,
                    // giving "None".
                    return item.SummaryType.ToString();
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
