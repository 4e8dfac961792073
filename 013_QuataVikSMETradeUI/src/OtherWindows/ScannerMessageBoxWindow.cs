/*
 * Yes/No message box that can also be answered by a scan: scanned data is cleaned of scanner
 * symbols, stored in ScannerData and the window closes.
 */
using System.Windows.Media;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Client;

namespace QuataVik.SME.Trade.UI.OtherWindows;

public class ScannerMessageBoxWindow : DialogWindow
{
    public override string OkButtonText => SME.Common.Resources.Yes;

    public override string CancelButtonText => SME.Common.Resources.No;

    public override ImageSource OkButtonImageSource =>
        ImageService.GetImage("accept_16.svg", false);

    public override ImageSource CancelButtonImageSource =>
        ImageService.GetImage("cancel_16.svg", false);

    public string ScannerData { get; set; }

    public ScannerMessageBoxWindow(string message, System.Windows.Window owner)
        : base(null)
    {
        Owner = owner;
        Caption = Settings.ProgramName;
        AddTextBlock(message, TextBlockImage.Information);
        // The No button gets initial focus.
        SetFocusOnActivation = _cancelButton;
    }

    public override void OnScanner(string scannerData)
    {
        // ScannerData stays unset when the window is closed with the buttons instead of a scan.
        ScannerData = MarkingHelper.CleanScannerSymbols(scannerData);
        Close();
    }
}
