/*
 * Produces the text shown in a grid's total-summary cell from the summary data DevExpress passes
 * in. A null result on a Decimal or Integer unbound column is shown as 0. Non-count summaries use
 * the column's DisplayFormat when it is set, and otherwise become a plain string, empty for null.
 * Count summaries stay numeric.
 */
using DevExpress.Xpf.Grid;
using System;
using System.Globalization;
using System.Windows.Data;

namespace QuataVik.SME.Core.UI.Converters
{
    class SummaryToFormattedText : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var data = (GridTotalSummaryData)value;
            var result = data.Value;
            // On an empty grid a Decimal column's sum can be null; setting it to 0 lets a format
            // such as {0:N2} show 0.00 instead of nothing.
            if (result == null && (data.Column.UnboundType == DevExpress.Data.UnboundColumnType.Decimal || data.Column.UnboundType == DevExpress.Data.UnboundColumnType.Integer))
            {
                result = 0;
            }
            if (data.Item.SummaryType != DevExpress.Data.SummaryItemType.Count)
            {
                if (data.Column.EditSettings != null && !string.IsNullOrWhiteSpace(data.Column.EditSettings.DisplayFormat))
                {
                    // DisplayFormat is a composite format string, so {0:N2} applied to 1234.5
                    // gives 1,234.50 under an en-US culture.
                    result = string.Format(data.Column.EditSettings.DisplayFormat, result);
                }
                else
                {
                    if (result == null)
                    {
                        result="";
                    }
                    else
                    {
                        result=result.ToString();
                    }
                }
            }
            else
            {
                // Count summaries skip any column format, so a currency or decimal format is never
                // applied to a row count.
                result = (int)result;
            }
            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
