// Stand-in for DevExpress.XtraPrinting (not served): the PDF export options the print templates set
// and the spreadsheet export options the trade screens pass to a grid export.
namespace DevExpress.XtraPrinting
{
    public class PdfExportOptions
    {
        public bool ConvertImagesToJpeg { get; set; }
        public PdfPasswordSecurityOptions PasswordSecurityOptions { get; } = new PdfPasswordSecurityOptions();
    }

    public class PdfPasswordSecurityOptions
    {
        public string OpenPassword { get; set; } = string.Empty;
    }

    public enum TextExportMode { Value, Text }

    public enum XlsxExportMode { SingleFile }

    public class XlsxExportOptions
    {
        public TextExportMode TextExportMode { get; set; }
        public XlsxExportMode ExportMode { get; set; }
        public string SheetName { get; set; }
        public bool ShowGridLines { get; set; }
        public bool RawDataMode { get; set; }
    }

    public class CsvExportOptions
    {
        public CsvExportOptions(string separator, System.Text.Encoding encoding) => (Separator, Encoding) = (separator, encoding);
        public string Separator { get; }
        public System.Text.Encoding Encoding { get; }
    }
}
