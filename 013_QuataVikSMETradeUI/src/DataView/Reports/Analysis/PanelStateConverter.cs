/*
 * Chooses the visibility of a panel's maximize, restore and hide buttons from two bound values,
 * whether the main panel is hidden and the bottom panel's numeric state, with the converter
 * parameter naming the button.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace QuataVik.SME.Trade.UI.DataView.Reports.Analysis
{
    public class PanelStateConverter : IMultiValueConverter
    {
        // Параметры converter'a указывают какую кнопку оборачивает converter maximize, restore, hide
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // values[0] and values[1] must be convertible to bool and int.
            bool mainPanelHidden = System.Convert.ToBoolean(values[0]);
            int bottomPanelState = System.Convert.ToInt32(values[1]);
            string btnName = System.Convert.ToString(parameter) ?? "";
            switch (btnName)
            {
                // With the main panel shown, Maximize is visible below state 3 and Restore only at
                // state 3, so exactly one shows; e.g. state 3 shows Restore only.
                case "Maximize":
                    if (mainPanelHidden)
                        return Visibility.Visible;
                    break;
                case "Restore":
                    if (mainPanelHidden)
                        return Visibility.Collapsed;
                    if (bottomPanelState == 3)
                        return Visibility.Visible;
                    return Visibility.Collapsed;
                case "Hide":
                    if (mainPanelHidden)
                        return Visibility.Collapsed;
                    else
                        return Visibility.Visible;
                // A missing or unknown parameter becomes "" and lands here, visible only while the
                // main panel is hidden.
                default:
                    if (mainPanelHidden)
                        return Visibility.Visible;
                    return Visibility.Collapsed;
            }
            if (bottomPanelState < 3)
                return Visibility.Visible;
            else
                return Visibility.Collapsed;
        }

        // Revert conversion is not supported
        public object[] ConvertBack(object value, Type[] targetTypes,
                         object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotFiniteNumberException();
        }
    }
}
