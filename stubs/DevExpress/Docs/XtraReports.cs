// Stand-in for DevExpress.XtraReports, DevExpress.Drawing and the printing system of DevExpress.XtraPrinting
// (not served): the report object the print templates fill (bands, labels, data source) and the printing
// classes the template service calls. No report layout is read, nothing is rendered or printed: loading a
// layout, exporting and printing throw NotSupportedException; the bands and labels the code adds are kept.
using System.ComponentModel;
using DevExpress.Drawing;
using DevExpress.XtraPrinting;

namespace DevExpress.Drawing
{
    [Flags]
    public enum DXFontStyle { Regular = 0, Bold = 1 }

    /// <summary>A font the program names; nothing is drawn, so the stand-in keeps none of it.</summary>
    public class DXFont
    {
        public DXFont(string name, float size, DXFontStyle style = DXFontStyle.Regular) { }
        public static implicit operator DXFont(System.Drawing.Font font) => font == null ? null : new DXFont(font.Name, font.Size, (DXFontStyle)(int)font.Style);
    }
}

namespace DevExpress.Drawing.Printing
{
    public enum DXPaperKind { Custom, A4 }
}

namespace DevExpress.Export
{
    public enum ExportType { DataAware }
}

namespace DevExpress.XtraPrinting
{
    public enum TextAlignment
    {
        TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, BottomLeft, BottomRight,
        TopJustify
    }

    [Flags]
    public enum BorderSide { Left = 1, Top = 2, Right = 4, Bottom = 8, All = Left | Top | Right | Bottom }

    public enum BorderDashStyle { Dot }

    public enum PageInfo { DateTime }

    /// <summary>Space inside a control's borders; nothing is laid out, so the stand-in keeps none of it.</summary>
    public readonly struct PaddingInfo
    {
        public PaddingInfo(int left, int right, int top, int bottom, float dpi = 100f) { }
        public PaddingInfo(int all, float dpi = 100f) : this(all, all, all, all, dpi) { }
    }

    public class XlsxExportOptionsEx : XlsxExportOptions
    {
        public DevExpress.Export.ExportType ExportType { get; set; }
    }

    public class BookmarkNode
    {
        public string Text { get; set; }
    }

    /// <summary>The pages a report builds; the stand-in builds none, so it holds only bookmarks the code adds.</summary>
    public class PrintingDocument
    {
        public List<BookmarkNode> BookmarkNodes { get; } = new List<BookmarkNode>();
    }

    public class DocxExportOptions
    {
        public bool TableLayout { get; set; }
        public bool KeepRowHeight { get; set; }
    }

    /// <summary>Page margins in hundredths of an inch.</summary>
    public class PageMarginsF
    {
        public float Left { get; set; } = 100;
        public float Right { get; set; } = 100;
        public float Top { get; set; } = 100;
        public float Bottom { get; set; } = 100;
    }

    public class XtraPageSettingsBase
    {
        public string PrinterName { get; set; }
        public DevExpress.Drawing.Printing.DXPaperKind PaperKind { get; set; } = DevExpress.Drawing.Printing.DXPaperKind.A4;
        public bool Landscape { get; set; }
        public PageMarginsF Margins { get; } = new PageMarginsF();

        /// <summary>The paper's size in hundredths of an inch (A4, the one paper kind the program sets), turned for
        /// landscape.</summary>
        private System.Drawing.SizeF PageSize => Landscape ? new(1169f, 827f) : new(827f, 1169f);

        /// <summary>The page less its margins, in hundredths of an inch.</summary>
        public System.Drawing.SizeF UsablePageSize =>
            new(PageSize.Width - Margins.Left - Margins.Right, PageSize.Height - Margins.Top - Margins.Bottom);

        /// <summary>The usable page at 96 pixels an inch.</summary>
        public System.Drawing.SizeF UsablePageSizeInPixels => new(UsablePageSize.Width * 0.96f, UsablePageSize.Height * 0.96f);

        public void RestoreFromXml(string fileName) => throw StandIn.NotSupported("page settings files");
    }

    /// <summary>The printing system a document is printed through; there is no printer behind it.</summary>
    public class PrintingSystemBase : IDisposable
    {
        public bool ShowMarginsWarning { get; set; } = true;
        public bool ShowPrintStatusDialog { get; set; } = true;
        public XtraPageSettingsBase PageSettings { get; } = new XtraPageSettingsBase();
        public PrintingDocument Document { get; } = new PrintingDocument();
        public void Dispose() { }
    }

    public class PrintToolBase
    {
        public PrintToolBase(PrintingSystemBase printingSystem) { }
        public void Print() => throw StandIn.NotSupported("printing");
    }
}

namespace DevExpress.XtraPrintingLinks
{
    /// <summary>Links a printable component (such as a rich-text server) to a printing system.</summary>
    public class PrintableComponentLinkBase : IDisposable
    {
        public PrintableComponentLinkBase(PrintingSystemBase printingSystem) { }
        public object Component { get; set; }
        public void CreateDocument() => throw StandIn.NotSupported("building a printed document");
        public void Dispose() { }
    }
}

namespace DevExpress.XtraReports.UI
{
    public delegate void BeforePrintEventHandler(object sender, CancelEventArgs e);

    /// <summary>Page margins in hundredths of an inch.</summary>
    public class DXMargins
    {
        public DXMargins(int left, int right) => (Left, Right) = (left, right);
        public static implicit operator DXMargins(System.Drawing.Printing.Margins margins) =>
            margins == null ? null : new DXMargins(margins.Left, margins.Right);
        public int Left { get; set; }
        public int Right { get; set; }
    }

    /// <summary>A data binding of a control's property to a field of the report's data source.</summary>
    public class XRBinding
    {
        public XRBinding(string propertyName, object dataSource, string dataMember, string formatString = null) =>
            FormatString = formatString;
        public string FormatString { get; set; }
    }

    /// <summary>Named looks that the report's controls refer to.</summary>
    public class XRControlStyle
    {
        public string Name { get; set; }
        public DXFont Font { get; set; }
        public System.Drawing.Color BackColor { get; set; }
        public System.Drawing.Color BorderColor { get; set; }
        public BorderSide Borders { get; set; }
        public float BorderWidth { get; set; }
        public TextAlignment TextAlignment { get; set; }
    }

    public class XRControlStyleSheet : List<XRControlStyle> { }

    public abstract class XRControl : IDisposable
    {
        public string Name { get; set; }
        public System.Drawing.Color BackColor { get; set; }
        public System.Drawing.Color ForeColor { get; set; }
        public System.Drawing.Color BorderColor { get; set; }
        public BorderSide Borders { get; set; }
        public BorderDashStyle BorderDashStyle { get; set; }
        public float BorderWidth { get; set; }
        public PaddingInfo Padding { get; set; }
        public bool WordWrap { get; set; } = true;
        public List<XRBinding> DataBindings { get; } = new List<XRBinding>();
        public string Text { get; set; }
        public DXFont Font { get; set; }
        public TextAlignment TextAlignment { get; set; }
        public float TopF { get; set; }
        public float LeftF { get; set; }
        public float WidthF { get; set; }
        public float HeightF { get; set; }
        public int Left { get => (int)Math.Round(LeftF); set => LeftF = value; }
        public float BottomF => TopF + HeightF;
        public XRControlCollection Controls { get; } = new XRControlCollection();
        public object Tag { get; set; }
        public string Bookmark { get; set; }
        public System.Drawing.Size Size
        {
            get => new((int)Math.Round(WidthF), (int)Math.Round(HeightF));
            set => (WidthF, HeightF) = (value.Width, value.Height);
        }
        public event BeforePrintEventHandler BeforePrint;

        /// <summary>Raises BeforePrint for this control and those it holds, as building the document does.</summary>
        internal bool RaiseBeforePrint()
        {
            var args = new CancelEventArgs();
            BeforePrint?.Invoke(this, args);
            foreach (var child in Controls) child.RaiseBeforePrint();
            return !args.Cancel;
        }

        public void Dispose() { }
    }

    public class XRControlCollection : List<XRControl> { }

    public class XRLabel : XRControl
    {
        public float RightF => LeftF + WidthF;
    }

    public class XRPageInfo : XRControl
    {
        public string Format { get; set; }
        public PageInfo PageInfo { get; set; }
    }

    public class XRPageBreak : XRControl { }

    public class XRTableCell : XRControl
    {
        public float Weight { get; set; } = 1;
        public bool Multiline { get; set; }
        public string XlsxFormatString { get; set; }
    }

    public class XRTableCellCollection : List<XRTableCell> { }

    public class XRTableRow : XRControl
    {
        public XRTableCellCollection Cells { get; } = new XRTableCellCollection();
    }

    public class XRTableRowCollection : List<XRTableRow>
    {
        public XRTableRow LastRow => Count == 0 ? null : this[Count - 1];
    }

    public class XRTable : XRControl
    {
        public XRTableRowCollection Rows { get; } = new XRTableRowCollection();
        public void BeginInit() { }
        public void EndInit() { }
    }

    public abstract class Band : XRControl
    {
        public bool Expanded { get; set; } = true;
        public int Height { get => (int)Math.Round(HeightF); set => HeightF = value; }
    }

    public class TopMarginBand : Band { }

    public class BottomMarginBand : Band { }

    public class DetailBand : Band { }

    public class PageHeaderBand : Band { }

    public class PageFooterBand : Band { }

    public class ReportHeaderBand : Band { }

    /// <summary>A band with its own data member and bands.</summary>
    public class DetailReportBand : Band
    {
        public BandCollection Bands { get; } = new BandCollection();
        public object DataSource { get; set; }
        public string DataMember { get; set; }
    }

    public class BandCollection : List<Band>
    {
        /// <summary>The report's band of the given type, or null when it has none.</summary>
        public Band GetBandByType(Type bandType) => this.FirstOrDefault(b => bandType.IsInstanceOfType(b));
    }

    /// <summary>A report read from a layout file and filled from its data source.</summary>
    public class XtraReport : XRControl, ISupportInitialize
    {
        /// <summary>The designer code brackets its set-up with these; the stand-in keeps no layout to defer.</summary>
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        /// <summary>The version of the designer that wrote the report's layout.</summary>
        public string Version { get; set; }
        public BandCollection Bands { get; } = new BandCollection();
        public object DataSource { get; set; }
        public string DisplayName { get; set; }
        public string ScriptsSource { get; set; }
        public PrintingSystemBase PrintingSystem { get; } = new PrintingSystemBase();
        public DXMargins Margins { get; set; } = new DXMargins(100, 100);
        public bool Landscape { get; set; }
        public int PageWidth { get; set; } = 827;
        public int PageHeight { get; set; } = 1169;
        public DevExpress.Drawing.Printing.DXPaperKind PaperKind { get; set; } = DevExpress.Drawing.Printing.DXPaperKind.A4;
        public XRControlStyleSheet StyleSheet { get; } = new XRControlStyleSheet();

        public void LoadLayoutFromXml(string fileName) => throw StandIn.NotSupported("report layouts");
        public void LoadLayoutFromXml(Stream stream, bool throwOnError) => throw StandIn.NotSupported("report layouts");

        /// <summary>Builds the document: raises BeforePrint on the report and its controls; the stand-in renders no pages.</summary>
        public void CreateDocument()
        {
            if (RaiseBeforePrint())
            {
                foreach (var band in Bands) band.RaiseBeforePrint();
            }
        }

        /// <summary>The value of a field of the current data row; the stand-in walks no rows, so there is none.</summary>
        public object GetCurrentColumnValue(string fieldName) => null;

        public void SaveDocument(string fileName) => throw StandIn.NotSupported("saving a report document");
        public void SaveDocument(Stream stream) => throw StandIn.NotSupported("saving a report document");
        public void ExportToPdf(string fileName, PdfExportOptions options = null) => throw StandIn.NotSupported("PDF export");
        public void ExportToPdf(Stream stream, PdfExportOptions options = null) => throw StandIn.NotSupported("PDF export");
        public void ExportToDocx(string fileName, DocxExportOptions options = null) => throw StandIn.NotSupported("DOCX export");
        public void ExportToDocx(Stream stream, DocxExportOptions options = null) => throw StandIn.NotSupported("DOCX export");
        public void ExportToCsv(string fileName, CsvExportOptions options = null) => throw StandIn.NotSupported("CSV export");
        public void ExportToXlsx(string fileName, XlsxExportOptions options = null) => throw StandIn.NotSupported("XLSX export");
        public void ExportToXlsx(Stream stream, XlsxExportOptions options = null) => throw StandIn.NotSupported("XLSX export");
    }
}

namespace DevExpress.XtraReports.Configuration
{
    public class StorageOptions
    {
        public string Extension { get; set; } = ".repx";
    }

    public class Settings
    {
        public static Settings Default { get; } = new Settings();
        public StorageOptions StorageOptions { get; } = new StorageOptions();
    }
}

namespace DevExpress.XtraReports
{
    public static class DeserializationSettings
    {
        /// <summary>Runs the action that loads a layout the program trusts.</summary>
        public static void InvokeTrusted(Action action) => action();
    }
}
