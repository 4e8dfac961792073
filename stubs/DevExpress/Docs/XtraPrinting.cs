// Stand-in for DevExpress.XtraPrinting (not served): the PDF export options the print templates set.
namespace DevExpress.XtraPrinting
{
    public class PdfExportOptions
    {
        public PdfPasswordSecurityOptions PasswordSecurityOptions { get; } = new PdfPasswordSecurityOptions();
    }

    public class PdfPasswordSecurityOptions
    {
        public string OpenPassword { get; set; } = string.Empty;
    }
}
