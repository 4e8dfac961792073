/*
 * Copies the font family and size from Settings onto a WPF UserControl or Window, or a DevExpress
 * DocumentPanel or LayoutPanel, reading them at call time, so later settings changes reach an
 * element only if it is called again.
 */
using QuataVik.SME.Client;
using DevExpress.Xpf.Docking;
using System.Windows.Controls;
using Window = System.Windows.Window;

namespace QuataVik.SME.Core.UI.Helpers;

public static class ASFontHelper
{
    public static void SetFontSettings(this UserControl userControl)
    {
        userControl.FontFamily = Settings.FontFamily;
        userControl.FontSize   = Settings.GetFontSize();
    }

    public static void SetFontSettings(this Window window)
    {
        window.FontFamily = Settings.FontFamily;
        window.FontSize   = Settings.GetFontSize();
    }

    /// <summary>
    /// Unlike the two above, this is not an extension method; call it as
    /// ASFontHelper.SetFontSettings(panel).
    /// </summary>
    public static void SetFontSettings(DocumentPanel documentPanel)
    {
        documentPanel.FontFamily = Settings.FontFamily;
        documentPanel.FontSize   = Settings.GetFontSize();
    }

    public static void SetFontSettings(LayoutPanel layoutPanel)
    {
        layoutPanel.FontFamily = Settings.FontFamily;
        layoutPanel.FontSize   = Settings.GetFontSize();
    }
}
