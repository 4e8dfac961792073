/*
 * Exports and previews print output for document ISNs or PrintableElement values, one at a time or
 * in lists. Optional arguments cover template name, printer name, copy count and print info. The
 * list overloads add insertPageBreaks, which defaults to true, and all except
 * PrintPreviewLongExecute take an EnumerateErrorsReportViewer. For offline printing, a
 * DocumentPrintWrapper is built from an element and a cached template row, and
 * CreateAndReturnTemplateOffline then produces file bytes with their format.
 */
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Models.PrintableElements;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Printing;
using QuataVik.SME.Core.UI.Report;

namespace QuataVik.SME.Core.UI.Services;
public interface ITemplateSubstitutionService
{
    /// <summary>
    /// Вернет путь к файлу, куда был экспортирован печатный шаблон
    /// </summary>
    string Export(Guid docIsn, PrintMode mode, string templateName = null, bool includePrintInfo = true);
    /// <summary>
    /// In the preview overloads count defaults to 1, includePrintInfo to true and fileNamePrephix
    /// to an empty string.
    /// </summary>
    void PrintPreview(Guid docIsn, PrintMode mode, string templateName = null, string printerName = null, int count = 1, bool includePrintInfo = true, string fileNamePrephix = "");
    void PrintPreview(List<Guid> docIsn, PrintMode mode, string templateName = null, bool insertPageBreaks = true, string printerName = null, EnumerateErrorsReportViewer errorRepViewer = null, int count = 1, bool includePrintInfo = true, string fileNamePrephix = "");
    void PrintPreview(PrintableElement printableElement, PrintMode mode, string templateName = null, string printerName = null, int count = 1, bool includePrintInfo = true, string fileNamePrephix = "");
    void PrintPreview(List<PrintableElement> printableElements, PrintMode mode, string templateName = null, bool insertPageBreaks = true, string printerName = null, EnumerateErrorsReportViewer errorRepViewer = null, int count = 1, bool includePrintInfo = true, string fileNamePrephix = "");
    void PrintPreviewLongExecute(PrintableElement printableElement, PrintMode mode, string templateName = null, string printerName = null, int count = 1, bool includePrintInfo = true, string fileNamePrephix = "");
    void PrintPreviewLongExecute(List<PrintableElement> printableElements, PrintMode mode, string templateName = null, bool insertPageBreaks = true, string printerName = null, int count = 1, bool includePrintInfo = true, string fileNamePrephix = "");

    //PrintOffline
    void PrintPreviewOffline(PrintableElement printableElement, PrintMode mode, string templateName = null, string printerName = null, int count = 1, bool includePrintInfo = true, string fileNamePrephix = "");
    (PrintTemplateFileFormatSE FileFormat, byte[] File) CreateAndReturnTemplateOffline(DocumentPrintWrapper printWrapper, PrintTemplateFileFormatSE outputFileFormat, bool printASInfo, bool printDate);
    /// <summary>
    /// The wrapper returned here is the type that CreateAndReturnTemplateOffline takes as its first
    /// argument.
    /// </summary>
    DocumentPrintWrapper GetDocumentPrintWrapperOffline(PrintableElement printableElement, TemplatesCacheRow template);
}
