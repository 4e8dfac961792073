/*
 * Adds Enter-to-advance to the popup color editor: pressing Enter moves keyboard focus to the next
 * element in tab order.
 */
using System.Windows.Input;
using DevExpress.Xpf.Editors;
using QuataVik.SME.Common.Extensions;

namespace QuataVik.SME.Core.UI.Controls;

public class PopupColorEditExt : PopupColorEdit
{
    public PopupColorEditExt()
    {
        KeyDown += new SafeEventHandler<KeyEventArgs>(PopupColorEditExt_KeyDown).Handler;
    }

    private void PopupColorEditExt_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Key == Key.Enter)
        {
            this.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
        }
    }
}
