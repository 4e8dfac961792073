/*
 * Turns documents, document lists or printable elements into filled print templates and hands the
 * result to the user. Online paths build a substitution request and send it through the API
 * client, or, for long runs, through a data processing request whose result file is then
 * downloaded from the temporary file store. The returned bytes go to ShowPrintingFile, which
 * writes them to a temp file and prints, previews or shell-opens it. Offline paths load the
 * template locally, fill it with a substitutor chosen by template format and reuse the same
 * display step. Two static switches convert between print modes and file formats.
 */
using QuataVik.PrintTemplates;
using QuataVik.PrintTemplates.Interfaces;
using QuataVik.SME.Client;
using QuataVik.SME.Client.Models.TemplateSubstitution;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Exceptions;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Models.PrintableElements;
using QuataVik.SME.Common.Models.TemplateSubstitution;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.DPR;
using QuataVik.SME.Core.UI.Printing;
using QuataVik.SME.Core.UI.Report;
using DevExpress.Xpf.Printing;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;
using DevExpress.XtraRichEdit;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text.Json;
using System.Windows;
using DocumentSubstituteRequest = QuataVik.SME.Client.Models.TemplateSubstitution.DocumentSubstituteRequest;
using SelectedDocumentsSubstituteRequest = QuataVik.SME.Client.Models.TemplateSubstitution.SelectedDocumentsSubstituteRequest;

namespace QuataVik.SME.Core.UI.Services;

public partial class TemplateSubstitutionService : ITemplateSubstitutionService
{
    /// <summary>
    /// Calls Settings.CreateApiClient on every access; being virtual, a derived class can supply a
    /// different client.
    /// </summary>
    protected virtual ApiClient Client => Settings.CreateApiClient();

    /// <summary>
    /// Sends one document ISN with template name and format; the response carries the file, its
    /// format and page settings, which the single-document preview uses.
    /// </summary>
    public DocumentSubstituteResponseWithFile CreateAndReturnTemplate(Guid docIsn, string templateName, PrintTemplateFileFormatSE outputFileFormat, bool includePrintInfo = true)
    {
        // PrintInfo supplies the service-info and print-date flags; passing includePrintInfo false
        // clears both whatever PrintInfo holds.
        PrintInfo printInfo = new PrintInfo("");
        var declarationRequest = new DocumentSubstituteRequest
        {
            DocIsn = docIsn,
            TemplateName = templateName,
            OutputFileFormat = outputFileFormat,
            PrintASInfo = includePrintInfo && printInfo.PrintASInfo,
            PrintDate = includePrintInfo && printInfo.PrintDate,
        };
        return Client.TemplateSubstitution.CreateAndReturnTemplate(declarationRequest);
    }

    public SelectedDocumentsSubstituteResponseWithFile CreateAndReturnTemplate(List<Guid> docIsns, string templateName, PrintTemplateFileFormatSE outputFileFormat, bool includePrintInfo = true)
    {
        // One call covers the whole list, and the response carries per-document exceptions
        // alongside the combined file.
        PrintInfo printInfo = new PrintInfo("");
        var declarationRequest = new SelectedDocumentsSubstituteRequest
        {
            DocIsns = docIsns,
            TemplateName = templateName,
            OutputFileFormat = outputFileFormat,
            PrintASInfo = includePrintInfo && printInfo.PrintASInfo,
            PrintDate = includePrintInfo && printInfo.PrintDate,
        };
        return Client.TemplateSubstitution.CreateAndReturnTemplate(declarationRequest);
    }

    public DocumentSubstituteResponseWithFile CreateAndReturnTemplate(List<PrintableElement> printableElements, string templateName,
        PrintTemplateFileFormatSE outputFileFormat, bool includePrintInfo = true)
    {
        PrintInfo printInfo = new PrintInfo("");
        // Unlike the long-running variant, the elements travel as objects inside the request and
        // the call returns the file directly.
        var declarationRequest = new PrintableElementSubstituteRequestByModel
        {
            Elements = printableElements,
            TemplateName = templateName,
            OutputFileFormat = outputFileFormat,
            PrintASInfo = includePrintInfo && printInfo.PrintASInfo,
            PrintDate = includePrintInfo && printInfo.PrintDate,
        };
        return Client.TemplateSubstitution.CreateAndReturnTemplate(declarationRequest);
    }

    public (PrintTemplateFileFormatSE FileFormat, byte[] File) CreateAndReturnTemplateLongExecute(List<PrintableElement> printableElements, string templateName,
        PrintTemplateFileFormatSE outputFileFormat, bool includePrintInfo = true)
    {
        PrintInfo printInfo = new PrintInfo("");
        var returnValue = new PrintableElementSubstituteRequest
        {
            OutputFileFormat = outputFileFormat,
            TemplateName = templateName,
            JSONElements = new List<string>(),
            PrintASInfo = includePrintInfo && printInfo.PrintASInfo,
            PrintDate = includePrintInfo && printInfo.PrintDate,
        };
        // Each element becomes a separate JSON string, serialized with the options of the client's
        // template substitution route.
        foreach (var item in printableElements)
        {
            returnValue.JSONElements.Add(JsonSerializer.Serialize(item, Client.TemplateSubstitution.Options));
        }
        // The handler's second result part is a path in the temporary file store, not the file
        // content.
        string newFilePath = DataProcessingRequestHelper.ExecuteThroughHandler<PrintableElementSubstituteRequest, string>(
            Common.Enums.DPRType.Other,
            "TemplateSubstitution",
            returnValue,
            true,
            1,
            0).SecondPart;
        // The format is recovered from the returned path's extension through
        // ExtensionToTemplateFormat, and the bytes are then downloaded from the temporary file
        // store.
        return (Path.GetExtension(newFilePath).ExtensionToTemplateFormat(), Client.TempFS.Download(newFilePath));
    }

    /// <summary>
    /// Printing, preview, saving and XML modes all map to PRNX; any other mode throws.
    /// </summary>
    public static PrintTemplateFileFormatSE ConvertPrintModeToFileFormat(PrintMode mode)
    {
        // Example: ExportToWord gives DOCX, while PrintPreview gives PRNX, which ShowPrintingFile
        // later opens in the preview window.
        return mode switch
        {
            PrintMode.ExportToExcel => PrintTemplateFileFormatSE.XLSX,
            PrintMode.ExportToWord => PrintTemplateFileFormatSE.DOCX,
            PrintMode.ExportToPdf => PrintTemplateFileFormatSE.PDF,
            PrintMode.XML => PrintTemplateFileFormatSE.PRNX,
            PrintMode.Print => PrintTemplateFileFormatSE.PRNX,
            PrintMode.PrintPreview => PrintTemplateFileFormatSE.PRNX,
            PrintMode.PrintDirect => PrintTemplateFileFormatSE.PRNX,
            PrintMode.Save => PrintTemplateFileFormatSE.PRNX,
            _ => throw new RESTException(Resources.InvalidFileFormat),
        };
    }

    public static PrintMode ConvertFileFormatToPrintMode(PrintTemplateFileFormatSE fileFormat)
    {
        // Matches on the format's string value, so several Office extensions collapse into one
        // mode, e.g. XLSM becomes ExportToExcel; PRNX has no case and throws, so this is not the
        // inverse of ConvertPrintModeToFileFormat for print modes.
        return fileFormat.Value switch
        {
            "XLSX" => PrintMode.ExportToExcel,
            "XLS" => PrintMode.ExportToExcel,
            "XLSM" => PrintMode.ExportToExcel,
            "DOC" => PrintMode.ExportToWord,
            "DOCX" => PrintMode.ExportToWord,
            "DOCM" => PrintMode.ExportToWord,
            "PDF" => PrintMode.ExportToPdf,
            "XML" => PrintMode.XML,
            _ => throw new RESTException(Resources.InvalidFileFormat),
        };
    }

    /// <summary>
    /// Generates the document's output and saves it to a temp file, returning that file's path.
    /// </summary>
    public string Export(Guid docIsn, PrintMode mode, string templateName = null, bool includePrintInfo = true)
    {
        // Unsupported modes throw here, before any request is made.
        PrintTemplateFileFormatSE outputFileFormat = ConvertPrintModeToFileFormat(mode);
        var returnValue = CreateAndReturnTemplate(docIsn, templateName, outputFileFormat, includePrintInfo);
        // An empty file yields null instead of a path, so callers must check the result.
        if (returnValue.File.Length != 0)
        {
            // The extension comes from the server-reported format, not from the requested mode.
            string fileName = Settings.GetTempFileName("." + returnValue.FileFormat);

            using (FileStream fs = File.Create(fileName))
            {
                fs.Write(returnValue.File);
                fs.Close();
            }

            return fileName;
        }
        return null;
    }

    public void PrintPreview(Guid docIsn, PrintMode mode, string templateName = null,
        string printerName = null, int count = 1, bool includePrintInfo = true, string fileNamePrephix = "")
    {
        PrintTemplateFileFormatSE fileFormat = ConvertPrintModeToFileFormat(mode);
        var returnValue = CreateAndReturnTemplate(docIsn, templateName, fileFormat, includePrintInfo);
        // Server page settings are passed along on this single-document path; the list overloads
        // pass null.
        ShowPrintingFile(returnValue.File, returnValue.FileFormat, mode, returnValue.PageSettings, printerName, count, fileNamePrephix);
    }

    public void PrintPreview(List<Guid> docIsns, PrintMode mode, string templateName = null,
        bool insertPageBreaks = true, string printerName = null, EnumerateErrorsReportViewer errorRepViewer = null,
        int count = 1, bool includePrintInfo = true, string fileNamePrephix = "")
    {
        // A one-item list is routed to the single-document overload, which keeps its page settings
        // but collects no per-document errors.
        if (docIsns.Count == 1)
        {
            PrintPreview(docIsns[0], mode, templateName, printerName, count, includePrintInfo, fileNamePrephix);
            return;
        }

        PrintTemplateFileFormatSE outputFileFormat = ConvertPrintModeToFileFormat(mode);
        var returnValue = CreateAndReturnTemplate(docIsns, templateName, outputFileFormat, includePrintInfo);

        // Each failure is added to the viewer together with the ISN of the document it came from.
        if (errorRepViewer != null && returnValue.Exceptions != null)
        {
            foreach (var exception in returnValue.Exceptions)
            {
                errorRepViewer.AddError(exception.Exception.Message, exception.DocISN);
            }
        }

        // A blank format skips display entirely.
        if (!string.IsNullOrWhiteSpace(returnValue.FileFormat))
        {
            ShowPrintingFile(returnValue.File, returnValue.FileFormat, mode, null, printerName, count, fileNamePrephix);
        }
    }

    public void PrintPreview(PrintableElement printableElement, PrintMode mode, string templateName = null,
        string printerName = null, int count = 1, bool includePrintInfo = true, string fileNamePrephix = "")
    {
        // Offline mode fills the template locally instead of calling the server; in this branch
        // service info and print date are switched off.
        if (Settings.IsOffline)
        {
            PrintPreviewOffline(printableElement, mode, templateName, printerName, count, false, fileNamePrephix);
            return;
        }

        var outputFileFormat = ConvertPrintModeToFileFormat(mode);
        // The element is wrapped in a one-item collection to reuse the list-based request.
        var returnValue = CreateAndReturnTemplate([printableElement], templateName, outputFileFormat, includePrintInfo);

        if (!string.IsNullOrWhiteSpace(returnValue.FileFormat))
        {
            ShowPrintingFile(returnValue.File, returnValue.FileFormat, mode, returnValue.PageSettings, printerName, count, fileNamePrephix);
        }
    }

    public void PrintPreview(List<PrintableElement> printableElements, PrintMode mode, string templateName = null,
        bool insertPageBreaks = true, string printerName = null, EnumerateErrorsReportViewer errorRepViewer = null,
        int count = 1, bool includePrintInfo = true, string fileNamePrephix = "")
    {
        // Offline handling lives in the single-element overload, so a one-item list also gets it,
        // while longer lists always go to the server.
        if (printableElements.Count == 1)
        {
            PrintPreview(printableElements[0], mode, templateName, printerName, count, includePrintInfo, fileNamePrephix);
            return;
        }

        PrintTemplateFileFormatSE outputFileFormat = ConvertPrintModeToFileFormat(mode);
        var returnValue = CreateAndReturnTemplate(printableElements, templateName, outputFileFormat, includePrintInfo);

        if (errorRepViewer != null && returnValue.Exceptions != null)
        {
            foreach (var exception in returnValue.Exceptions)
            {
                // Unlike the document-ISN overload, errors here carry only a message.
                errorRepViewer.AddError(exception.Message);
            }
        }

        if (!string.IsNullOrWhiteSpace(returnValue.FileFormat))
        {
            ShowPrintingFile(returnValue.File, returnValue.FileFormat, mode, null, printerName, count, fileNamePrephix);
        }
    }

    public void PrintPreviewLongExecute(PrintableElement printableElement, PrintMode mode, string templateName = null,
        string printerName = null, int count = 1, bool includePrintInfo = true, string fileNamePrephix = "")
    {
        // Named arguments leave insertPageBreaks at its default.
        PrintPreviewLongExecute([printableElement], mode, templateName,
            printerName: printerName, count: count, includePrintInfo: includePrintInfo, fileNamePrephix: fileNamePrephix);
    }

    public void PrintPreviewLongExecute(List<PrintableElement> printableElements, PrintMode mode, string templateName = null,
        bool insertPageBreaks = true, string printerName = null,
        int count = 1, bool includePrintInfo = true, string fileNamePrephix = "")
    {
        // Runs through the data processing handler instead of a direct API call; no page settings
        // come back, so null is passed on.
        PrintTemplateFileFormatSE outputFileFormat = ConvertPrintModeToFileFormat(mode);
        var returnValue = CreateAndReturnTemplateLongExecute(printableElements, templateName, outputFileFormat, includePrintInfo);
        ShowPrintingFile(returnValue.File, returnValue.FileFormat, mode, null, printerName, count, fileNamePrephix);
    }

    /// <summary>
    /// Writes the bytes to a temp file named with the format's extension and optional prefix, then
    /// acts by mode: Print and PrintDirect print count copies, PrintPreview and XML open the
    /// preview window for PRNX, and anything else opens the file with the shell's default
    /// application.
    /// </summary>
    private static void ShowPrintingFile(
        byte[] fileContent,
        PrintTemplateFileFormatSE fileFormat,
        PrintMode mode,
        byte[] pageSettings = null,
        string printerName = null,
        int count = 1,
        string fileNamePrephix = "")
    {
        // Empty content does nothing at all: no file is written and nothing is shown.
        if (fileContent.Length != 0)
        {
            string fileName;
            if (string.IsNullOrWhiteSpace(fileNamePrephix))
            {
                fileName = Settings.GetTempFileName("." + fileFormat);
            }
            else
            {
                fileName = Settings.GetTempFileNameByPrephix(fileNamePrephix, "." + fileFormat);
            }
            using (FileStream fs = File.Create(fileName))
            {
                fs.Write(fileContent);
                fs.Close();
            }

            // Page settings go to a sibling file with .xml appended, e.g. report.prnx.xml; the
            // preview and direct-print calls get a flag telling them whether it was written.
            if (pageSettings != null)
            {
                using (FileStream fs = File.Create(fileName + ".xml"))
                {
                    fs.Write(pageSettings);
                    fs.Close();
                }
            }

            if (mode is PrintMode.Print or PrintMode.PrintDirect)
            {
                // The post-decrement loop runs count times: count 2 prints twice, count 0 prints
                // nothing.
                while (count-- != 0)
                {
                    // PRNX files go through PreviewWindow; only the PrintDirect route receives the
                    // printer name.
                    if (fileFormat == PrintTemplateFileFormatSE.PRNX)
                    {
                        if (mode is PrintMode.Print)
                        {
                            PreviewWindow.Print(fileName);
                        }
                        else
                        {
                            PreviewWindow.PrintDirect(fileName, printerName, pageSettings != null);
                        }
                    }
                    else
                    {
                        // Other formats are loaded into a rich-edit server and printed through a
                        // printable component link.
                        RichEditDocumentServer server = new RichEditDocumentServer();
                        // Without printing support the file is opened by its shell handler and the
                        // method returns at once, so later copies are not processed.
                        if (!server.IsPrintingAvailable)
                        {
                            Process.Start(new ProcessStartInfo
                            {
                                FileName = fileName,
                                UseShellExecute = true,
                            });
                            return;
                        }
                        server.LoadDocument(fileName);

                        using (PrintingSystemBase ps = new PrintingSystemBase())
                        {
                            using (PrintableComponentLinkBase link = new PrintableComponentLinkBase(ps))
                            {
                                link.Component = server;
                                // Margin warnings and the print status dialog are turned off so
                                // printing runs without prompts.
                                ps.ShowMarginsWarning = false;
                                ps.ShowPrintStatusDialog = false;
                                link.CreateDocument();

                                new PrintToolBase(ps).Print();
                            }
                        }
                    }
                }
            }
            else if (mode is PrintMode.PrintPreview or PrintMode.XML && fileFormat == PrintTemplateFileFormatSE.PRNX)
            {
                // Reached only for PrintPreview or XML with a PRNX file; a DOCX in PrintPreview
                // mode, for example, falls to the shell open below.
                var previewWindow = new PreviewWindow(null, fileName, printerName, pageSettings != null);
                previewWindow.Show();
            }
            else
            {
                // Covers exports and any preview of a non-PRNX file: the operating system's
                // default application opens it.
                Process.Start(new ProcessStartInfo
                {
                    FileName = fileName,
                    UseShellExecute = true,
                });
            }
        }
    }

    /// <summary>
    /// Создает печатную форму документа по шаблону, загруженному в офлайн-режиме.
    /// </summary>
    /// <param name="printWrapper">
    /// Параметры печати, предварительно заполненные в соответствии с получаемым шаблоном.
    /// Шаблон и источники данных извлекаются из printWrapper'а.
    /// </param>
    /// <param name="outputFileFormat">Формат, в котором выранивается результат</param>
    /// <returns>Формат и массив байтов печатной формы документа</returns>
    public (PrintTemplateFileFormatSE FileFormat, byte[] File) CreateAndReturnTemplateOffline(DocumentPrintWrapper printWrapper,
        PrintTemplateFileFormatSE outputFileFormat, bool printASInfo, bool printDate)
    {
        try
        {
            // A null wrapper returns a pair of nulls rather than throwing.
            if (printWrapper == null)
            {
                return (null, null);
            }
            // The template is found by the wrapper's template name and loaded from local storage
            // through the template service.
            var templateFileData = Settings.ServiceProvider.GetRequiredService<ITemplateService>().LoadTemplateFileOffline(printWrapper.GetTemplate().Name);

            // Output format rule: a non-XML template keeps its own format unless PDF was
            // requested, e.g. a DOCX template with PRNX requested yields DOCX, with PDF requested
            // yields PDF; an XML template keeps the requested format.
            if (templateFileData.FileFormat != PrintTemplateFileFormatSE.XML)
            {
                if (outputFileFormat != PrintTemplateFileFormatSE.PDF)
                    outputFileFormat = templateFileData.FileFormat;
            }
            // The raw template is written first to a temp file carrying the output extension; the
            // substitutor then saves over that same file, which is read back as the result.
            string fileName = Settings.GetTempFileName("." + outputFileFormat);

            using (FileStream fs = File.Create(fileName))
            {
                fs.Write(templateFileData.File);
                fs.Close();
            }

            var ts = InitTemplateSubstitutor(printWrapper, templateFileData.FileFormat, outputFileFormat, printASInfo, printDate);
            ts.SaveToFile(fileName);

            return (outputFileFormat, File.ReadAllBytes(fileName));
        }
        catch (InvalidTemplateException e)
        {
            // Template errors are rethrown as RESTException with the original kept as inner
            // exception.
            throw new RESTException(e.Message, e);
        }
    }

    /// <summary>
    /// Метод инициализирует TemplateSubstitutor, используя переданные параметры. TS используется в CreateAndReturnTemplateOffline.
    /// </summary>
    /// <param name="printWrapper">Параметры печати, содержащие шаблон и источники данных, по которым будет идти подстановка.</param>
    /// <param name="inputFileFormat">Формат(расширение) шаблона.</param>
    /// <param name="printASInfo">Параметр отвечает за то, печатать ли служебную информацию</param>
    /// <param name="printDate">Параметр отвечает за то, печатать ли дату печати</param>
    private static ITemplateSubstitutor InitTemplateSubstitutor(DocumentPrintWrapper printWrapper, PrintTemplateFileFormatSE inputFileFormat, PrintTemplateFileFormatSE outputFileFormat, bool printASInfo = false, bool printDate = false)
    {
        // DOC, DOCX and spreadsheet substitutors take only this substitution data; the XML report
        // substitutor instead takes the whole wrapper plus the print-info flags.
        PrintTemplateSubstitution ps = printWrapper.GetTemplateSubstitution().PrintTemplateSubstitution;
        // Chosen by template format: DOC and DOCX share one substitutor that also gets the output
        // format, while macro and plain workbooks each have their own.
        ITemplateSubstitutor ts = inputFileFormat.ToString() switch
        {
            "DOC" => new DocTemplateSubstitutor(ps, inputFileFormat, outputFileFormat),
            "DOCX" => new DocTemplateSubstitutor(ps, inputFileFormat, outputFileFormat),
            "XLSM" => new SpreadsheetTemplateSubstitutorXlsm(ps, inputFileFormat),
            "XLSX" => new SpreadsheetTemplateSubstitutorXlsx(ps, inputFileFormat),
            "XML" => new XtraReportTemplateSubstitutor(printWrapper, outputFileFormat, "", printASInfo, printDate),
            _ => throw new RESTException(Resources.InvalidFileFormat),// Некорректный формат файла
        };

        return ts;
    }

    /// <summary>
    /// The element builds its own wrapper; a part whose elements do not do so overrides this.
    /// </summary>
    public virtual DocumentPrintWrapper GetDocumentPrintWrapperOffline(PrintableElement printableElement, TemplatesCacheRow template)
    {
        // The cast throws if the element does not implement IPrintable.
        return ((IPrintable)printableElement).GetDocumentPrintWrapper(template);
    }

    public void PrintPreviewOffline(PrintableElement printableElement, PrintMode mode, string templateName = null, string printerName = null, int count = 1, bool includePrintInfo = true, string fileNamePrephix = "")
    {
        PrintInfo printInfo = new PrintInfo("");
        PrintTemplateFileFormatSE fileFormat = ConvertPrintModeToFileFormat(mode);
        // The template row is read from the core cache by name and handed to the wrapper builder,
        // which a derived class may override.
        var printWrapper = GetDocumentPrintWrapperOffline(printableElement, Settings.CoreCacheService.Template.GetItem(templateName, false));
        var returnValue = CreateAndReturnTemplateOffline(printWrapper, fileFormat, includePrintInfo && printInfo.PrintASInfo, includePrintInfo && printInfo.PrintDate);
        // The offline result has no page settings, so none are written.
        ShowPrintingFile(returnValue.File, returnValue.FileFormat, mode, null, printerName, count, fileNamePrephix);
    }
}
