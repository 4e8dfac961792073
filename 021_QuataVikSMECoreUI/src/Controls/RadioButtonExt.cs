/*
 * A radio button that moves focus to the next control when Enter is pressed, and exposes its
 * parent's visibility as its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace QuataVik.SME.Core.UI.Controls;

public class RadioButtonExt : RadioButton
{
    public RadioButtonExt()
    {
        KeyDown += RadioButton_KeyDown;
    }

    private void RadioButton_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Key == Key.Enter) MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
    }

    /// <summary>
    /// The parent must be a Control, or the cast fails.
    /// </summary>
    public Visibility ControlVisibility
    {
        get => ((Control)Parent).Visibility;
        set => ((Control)Parent).Visibility = value;
    }
}
