// Stand-in for DevExpress.XtraRichEdit (not served): the rich-text document server and document
// model that 004's Word templates call. It reads and writes no document format and renders nothing:
// loading, saving and PDF export throw NotSupportedException.
using System.Drawing;
using System.Text.RegularExpressions;
using DevExpress.XtraPrinting;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Export;

namespace DevExpress.XtraRichEdit
{
    public enum DocumentFormat { PlainText, OpenXml, Doc, Docm, Dot }

    public class RichEditDocumentServer : IDisposable
    {
        public Document Document { get; } = new Document();

        public bool LoadDocument(string fileName) => throw StandIn.NotSupported("loading a document");
        public bool LoadDocument(string fileName, DocumentFormat format) => throw StandIn.NotSupported("loading a " + format + " document");
        public bool LoadDocument(byte[] buffer, DocumentFormat format) => throw StandIn.NotSupported("loading a " + format + " document");
        /// <summary>False: the stand-in has no printer.</summary>
        public bool IsPrintingAvailable => false;
        public void SaveDocument(string fileName, DocumentFormat format) => throw StandIn.NotSupported("saving a " + format + " document");
        public byte[] SaveDocument(DocumentFormat format) => throw StandIn.NotSupported("saving a " + format + " document");
        public Task SaveDocumentAsync(string fileName, DocumentFormat format) => throw StandIn.NotSupported("saving a " + format + " document");
        public Task<byte[]> SaveDocumentAsync(DocumentFormat format) => throw StandIn.NotSupported("saving a " + format + " document");
        public void ExportToPdf(string fileName, PdfExportOptions options) => throw StandIn.NotSupported("PDF export");
        public void ExportToPdf(Stream stream, PdfExportOptions options) => throw StandIn.NotSupported("PDF export");
        public Task ExportToPdfAsync(string fileName, PdfExportOptions options) => throw StandIn.NotSupported("PDF export");
        public Task ExportToPdfAsync(Stream stream, PdfExportOptions options) => throw StandIn.NotSupported("PDF export");
        /// <summary>
        /// BeginUpdate and EndUpdate do nothing here. In DevExpress they bracket a batch of changes
        /// and hold back updates until the closing call.
        /// </summary>
        public void BeginUpdate() { }
        public void EndUpdate() { }
        public void Dispose() { }
    }
}

namespace DevExpress.XtraRichEdit.Export
{
    public class PlainTextDocumentExporterOptions
    {
        public bool ExportBulletsAndNumbering { get; set; } = true;
    }
}

namespace DevExpress.XtraRichEdit.API.Native
{
    [Flags]
    public enum SearchOptions { None = 0, WholeWord = 2 }

    public enum HeaderFooterType { Primary, Odd = Primary }

    public enum DocumentProtectionType { None, AllowComments }

    public class DocumentPosition { }

    public class DocumentRange
    {
        public DocumentPosition Start { get; } = new DocumentPosition();
        public bool Contains(DocumentPosition position) => throw StandIn.NotSupported("the document model");
    }

    /// <summary>A part of a document with its own text: the body, a header, a footer or a text box.</summary>
    public class SubDocument
    {
        public DocumentRange Range { get; } = new DocumentRange();
        public string Text => throw StandIn.NotSupported("the document model");
        public DocumentRange[] FindAll(string text, SearchOptions options) => throw StandIn.NotSupported("the document model");
        public DocumentRange[] FindAll(string text, SearchOptions options, DocumentRange range) => throw StandIn.NotSupported("the document model");
        public DocumentRange[] FindAll(Regex regex) => throw StandIn.NotSupported("the document model");
        public DocumentRange[] FindAll(Regex regex, DocumentRange range) => throw StandIn.NotSupported("the document model");
        public void Replace(DocumentRange range, string text) => throw StandIn.NotSupported("the document model");
        public int ReplaceAll(string find, string replace, SearchOptions options, DocumentRange range) => throw StandIn.NotSupported("the document model");
        public void Delete(DocumentRange range) => throw StandIn.NotSupported("the document model");
        public string GetText(DocumentRange range) => throw StandIn.NotSupported("the document model");
        public string GetText(DocumentRange range, PlainTextDocumentExporterOptions options) => throw StandIn.NotSupported("the document model");
        /// <summary>
        /// Paragraphs starts as an empty list here. A DevExpress document always has at least one
        /// paragraph, so code that takes the first or last paragraph fails here with
        /// ArgumentOutOfRangeException.
        /// </summary>
        public ParagraphCollection Paragraphs { get; } = new ParagraphCollection();
        public DocumentImageCollection Images { get; } = new DocumentImageCollection();
        public ShapeCollection Shapes { get; } = new ShapeCollection();
        public TableCollection Tables { get; } = new TableCollection();
        public DocumentRange AppendText(string text) => throw StandIn.NotSupported("the document model");
        public DocumentRange InsertDocumentContent(DocumentPosition position, DocumentRange source) => throw StandIn.NotSupported("the document model");
    }

    public class Document : SubDocument
    {
        /// <summary>
        /// Sections starts as an empty list and nothing adds to it. A DevExpress document always
        /// has at least one section, so Sections[0] throws ArgumentOutOfRangeException here where
        /// the library would return the first section.
        /// </summary>
        public SectionCollection Sections { get; } = new SectionCollection();
        public void Protect(string password, DocumentProtectionType type) => throw StandIn.NotSupported("document protection");
        public DocumentRange AppendDocumentContent(string fileName) => throw StandIn.NotSupported("the document model");
        public DocumentRange AppendDocumentContent(Stream stream) => throw StandIn.NotSupported("the document model");
    }

    public class Section
    {
        public bool HasHeader(HeaderFooterType type) => throw StandIn.NotSupported("headers");
        public bool HasFooter(HeaderFooterType type) => throw StandIn.NotSupported("footers");
        public SubDocument BeginUpdateHeader(HeaderFooterType type) => throw StandIn.NotSupported("headers");
        public void EndUpdateHeader(SubDocument header) => throw StandIn.NotSupported("headers");
        public SubDocument BeginUpdateFooter(HeaderFooterType type) => throw StandIn.NotSupported("footers");
        public void EndUpdateFooter(SubDocument footer) => throw StandIn.NotSupported("footers");
    }

    public class SectionCollection : List<Section> { }

    public class Paragraph
    {
        public DocumentRange Range { get; } = new DocumentRange();
    }

    public class ParagraphCollection : List<Paragraph>
    {
        public Paragraph Get(DocumentPosition position) => throw StandIn.NotSupported("the document model");
    }

    public class DocumentImageSource
    {
        private DocumentImageSource() { }
        public static DocumentImageSource FromStream(Stream stream) => throw StandIn.NotSupported("images");
    }

    public class DocumentImage
    {
        public SizeF Size { get; set; }
    }

    public class DocumentImageCollection : List<DocumentImage>
    {
        public DocumentImage Insert(DocumentPosition position, DocumentImageSource source) => throw StandIn.NotSupported("images");
    }

    public class TextBox
    {
        public SubDocument Document { get; } = new SubDocument();
    }

    public class ShapeFormat
    {
        public bool HasText { get; set; }
        public TextBox TextBox { get; } = new TextBox();
    }

    public class DrawingObject
    {
        public ShapeFormat ShapeFormat { get; set; }
    }

    public class Shape : DrawingObject { }

    public class ShapeCollection : List<Shape> { }

    public class TableCell
    {
        public int Index { get; set; }
        public DocumentRange ContentRange { get; } = new DocumentRange();
    }

    public class TableRow
    {
        public int Index { get; set; }
        public DocumentRange Range { get; } = new DocumentRange();
        public List<TableCell> Cells { get; } = new List<TableCell>();
    }

    public class TableRowCollection : List<TableRow>
    {
        public TableRow InsertAfter(int rowIndex) => throw StandIn.NotSupported("the document model");
    }

    public class Table
    {
        public DocumentRange Range { get; } = new DocumentRange();
        public TableRowCollection Rows { get; } = new TableRowCollection();
        public TableCell this[int row, int column] => Rows[row].Cells[column];
    }

    public class TableCollection : List<Table> { }
}

namespace DevExpress.XtraRichEdit.API.Native.Implementation
{
    public class NativeTable : Table
    {
        public bool IsValid { get; set; } = true;
    }
}
