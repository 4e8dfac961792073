// Stand-in for DevExpress.Xpf.Printing (not served): the document preview the program opens for a
// saved print document. It keeps the document source and page settings; it shows and prints nothing
// (printing throws NotSupportedException: there is no printer behind the stand-in).
using System.Windows.Controls;
using DevExpress.XtraPrinting;

namespace DevExpress.Xpf.Printing
{
    /// <summary>The document a preview shows, with its page settings and printing system.</summary>
    public class PreviewDocument
    {
        public PrintingSystemBase PrintingSystem { get; } = new PrintingSystemBase();
        public XtraPageSettingsBase PageSettings => PrintingSystem.PageSettings;
    }

    public class DocumentPreviewControl : Control
    {
        public object DocumentSource { get; set; }
        public PreviewDocument Document { get; } = new PreviewDocument();

        public void Print() => throw new NotSupportedException("DevExpress stand-in: printing is not available in this build.");
        public void PrintDirect(string printerName = null) => throw new NotSupportedException("DevExpress stand-in: printing is not available in this build.");
    }
}

namespace DevExpress.Xpf.Printing
{
    using System.Windows;

    public enum TargetType { None, Text, Panel, Image }

    /// <summary>How an element of a printed template is exported: attached values the stand-in keeps.</summary>
    public static class ExportSettings
    {
        public static readonly DependencyProperty TargetTypeProperty =
            DependencyProperty.RegisterAttached("TargetType", typeof(TargetType), typeof(ExportSettings));
        public static readonly DependencyProperty BorderThicknessProperty =
            DependencyProperty.RegisterAttached("BorderThickness", typeof(Thickness), typeof(ExportSettings));
        public static readonly DependencyProperty BorderColorProperty =
            DependencyProperty.RegisterAttached("BorderColor", typeof(System.Windows.Media.Color), typeof(ExportSettings));
    }

    /// <summary>Prints a control's content with header and footer templates. Nothing is rendered:
    /// export and preview throw NotSupportedException.</summary>
    public class PrintableControlLink
    {
        public PrintableControlLink(object printableControl) => PrintableControl = printableControl;
        public object PrintableControl { get; }
        public DataTemplate ReportHeaderTemplate { get; set; }
        public DataTemplate PageFooterTemplate { get; set; }
        public object ReportHeaderData { get; set; }
        public object PageHeaderData { get; set; }
        public object PageFooterData { get; set; }
        public bool Landscape { get; set; }
        public DevExpress.Drawing.Printing.DXPaperKind PaperKind { get; set; }

        public void ExportToPdf(string fileName) => throw new NotSupportedException("DevExpress stand-in: PDF export is not available in this build.");
        public void ShowPrintPreview(Window owner) => throw new NotSupportedException("DevExpress stand-in: print preview is not available in this build.");
    }

    public static class PrintHelper
    {
        public static void Print(object source) => throw new NotSupportedException("DevExpress stand-in: printing is not available in this build.");
    }
}

namespace DevExpress.Xpf.Printing
{
    using System.Windows;

    public class CreateAreaEventArgs : EventArgs
    {
        public CreateAreaEventArgs(int detailIndex) => DetailIndex = detailIndex;
        public int DetailIndex { get; }
        public object Data { get; set; }
    }

    /// <summary>A document built from a template per detail: CreateDocument asks CreateDetail for each detail's data.
    /// The stand-in lays out no pages; the preview dialog throws NotSupportedException.</summary>
    public class SimpleLink
    {
        public int DetailCount { get; set; }
        public DataTemplate DetailTemplate { get; set; }
        public bool Landscape { get => PrintingSystem.PageSettings.Landscape; set => PrintingSystem.PageSettings.Landscape = value; }
        public DevExpress.XtraPrinting.PrintingSystemBase PrintingSystem { get; } = new DevExpress.XtraPrinting.PrintingSystemBase();
        public List<object> DetailData { get; } = new List<object>();
        public event EventHandler<CreateAreaEventArgs> CreateDetail;

        public void CreateDocument(bool buildPagesInBackground = false)
        {
            DetailData.Clear();
            for (var i = 0; i < DetailCount; i++)
            {
                var args = new CreateAreaEventArgs(i);
                CreateDetail?.Invoke(this, args);
                DetailData.Add(args.Data);
            }
        }

        public void ShowPrintPreviewDialog(Window owner, string title) =>
            throw new NotSupportedException("DevExpress stand-in: print preview is not available in this build.");
    }

    /// <summary>A window holding a document preview.</summary>
    public class DocumentPreviewWindow : Window
    {
        public DocumentPreviewControl PreviewControl { get; } = new DocumentPreviewControl();

        public DocumentPreviewWindow() => Content = PreviewControl;
    }
}

namespace DevExpress.Xpf.Reports.UserDesigner
{
    /// <summary>The report designer; the stand-in has none to show.</summary>
    public class ReportDesigner : System.Windows.Controls.Control
    {
        public object DocumentSource { get; set; }

        public void ShowWindow(System.Windows.Window owner) =>
            throw new NotSupportedException("DevExpress stand-in: the report designer is not available in this build.");
    }
}
