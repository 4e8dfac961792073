/*
 * A themed window base that opens help for the window's HelpId when F1 is pressed, whichever child
 * control has focus.
 */
using System;
using System.Windows.Input;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Common;

namespace QuataVik.SME.Core.UI.OtherWindows;

public class BaseThemedWindow : ThemedWindow
{
    public string HelpId { get; set; }
    public BaseThemedWindow()
    {
        ConstructUI();
    }

    void ConstructUI()  
    {
        AddEvents();
    }

    void AddEvents()
    {
        // The handler is wrapped in SafeEventHandler before it is attached to the tunnelling
        // PreviewKeyDown event.
        PreviewKeyDown += new KeyEventHandler(new SafeEventHandler<KeyEventArgs>(BaseThemedWindow_PreviewKeyDown).Handler);
    }

    void BaseThemedWindow_PreviewKeyDown(object sender, KeyEventArgs e)
    {
        try
        {
            if (e.Key == Key.F1)
            {
                // Marking F1 handled in the preview phase keeps the focused control from also
                // receiving the key.
                e.Handled = true;
                Settings.HostingEnvironment.ShowHelp(HelpId);
            }
        }
        catch (Exception exception)
        {
            // Errors from showing help go to the shared error handler instead of escaping the key
            // event.
            Settings.ErrorHandler(exception, true);
        }
    }
}
