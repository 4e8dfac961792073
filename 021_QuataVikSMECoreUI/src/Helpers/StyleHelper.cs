/*
 * Builds a WPF style for grid RowControl rows that sets their text bold when the row is Selected,
 * Focused or FocusedAndSelected. It uses three triggers with the same setter.
 */
using DevExpress.Xpf.Grid;
using System.Windows;
using System.Windows.Documents;

namespace QuataVik.SME.Core.UI.Helpers;

public static class StyleHelper
{
    /// <summary>
    /// Строка таблицы при выделении
    /// </summary>
    public static Style GetTableRowWithSelectionStyle()
    {
        // Each call returns a new Style instance. Rows in any other selection state keep their
        // inherited font weight.
        var style = new Style(typeof(RowControl));
        var trigger1 = new Trigger()
        {
            Property = RowControl.SelectionStateProperty,
            Value = SelectionState.Selected
        };
        // Each trigger needs its own setter, since one trigger matches only one SelectionState
        // value.
        trigger1.Setters.Add(new Setter(TextElement.FontWeightProperty, FontWeights.Bold));
        style.Triggers.Add(trigger1);
        var trigger2 = new Trigger()
        {
            Property = RowControl.SelectionStateProperty,
            Value = SelectionState.Focused
        };
        trigger2.Setters.Add(new Setter(TextElement.FontWeightProperty, FontWeights.Bold));
        style.Triggers.Add(trigger2);
        var trigger3 = new Trigger()
        {
            Property = RowControl.SelectionStateProperty,
            Value = SelectionState.FocusedAndSelected
        };
        trigger3.Setters.Add(new Setter(TextElement.FontWeightProperty, FontWeights.Bold));
        style.Triggers.Add(trigger3);
        return style;
    }
}
