
/*
 * Closed set of eleven template file formats whose values are upper-case extension strings of at
 * most four characters, matching the length 4 in the provider attribute. The private constructor
 * stops other code from adding formats. Captions do not identify a format: REPX and XML share one
 * resource caption, and the Word and Excel members share fixed text within each group.
 */
namespace QuataVik.SME.Common.SmartEnums;

[SmartEnumProviderSupport(4, "FileFormat")]
public class PrintTemplateFileFormatSE : ASSmartEnum<PrintTemplateFileFormatSE, string>
{
    /// <summary>
    /// Constants mirror the member values for compile-time use. A new format longer than four
    /// characters would exceed the recorded value length.
    /// </summary>
    public const string REPXConst = "REPX";
    public const string XMLConst = "XML";
    public const string DOCConst = "DOC";
    public const string DOCXConst = "DOCX";
    public const string DOCMConst = "DOCM";
    public const string XLSConst = "XLS";
    public const string XLSXConst = "XLSX";
    public const string XLSMConst = "XLSM";
    public const string XSDConst = "XSD";
    public const string PDFConst = "PDF";
    public const string PRNXConst = "PRNX";

    private PrintTemplateFileFormatSE(string name, string value, Func<string> captionDelegate) : base(name, value, captionDelegate)
    {
    }

    public static readonly PrintTemplateFileFormatSE REPX = new(nameof(REPX), REPXConst, ()=>Resources.InnerPrintTemplate);
    public static readonly PrintTemplateFileFormatSE XML = new(nameof(XML), XMLConst, ()=> Resources.InnerPrintTemplate);
    /// <summary>
    /// From here on, captions are literal strings rather than Resources lookups, so they read the
    /// same whatever Resources returns.
    /// </summary>
    public static readonly PrintTemplateFileFormatSE DOC = new(nameof(DOC), DOCConst, () => "Word Document");
    public static readonly PrintTemplateFileFormatSE DOCX = new(nameof(DOCX), DOCXConst, () => "Word Document");
    public static readonly PrintTemplateFileFormatSE DOCM = new(nameof(DOCM), DOCMConst, () => "Word Document");
    public static readonly PrintTemplateFileFormatSE XLS = new(nameof(XLS), XLSConst, () => "Excel Worksheet");
    public static readonly PrintTemplateFileFormatSE XLSX = new(nameof(XLSX), XLSXConst, () => "Excel Worksheet");
    public static readonly PrintTemplateFileFormatSE XLSM = new(nameof(XLSM), XLSMConst, () => "Excel Worksheet");
    public static readonly PrintTemplateFileFormatSE XSD = new(nameof(XSD), XSDConst, () => "XSD Schema");
    public static readonly PrintTemplateFileFormatSE PDF = new(nameof(PDF), PDFConst, () => "Pdf document");
    public static readonly PrintTemplateFileFormatSE PRNX = new(nameof(PRNX), PRNXConst, () => "Prnx document");

}
