/*
 * Renders a printable document with the DevExpress XtraReports engine. A layout is loaded from an
 * XML file path or a byte array, bound to the data source the DocumentPrintWrapper supplies,
 * built, and exported in the format OutputFileFormat names. The base class receives the wrapper's
 * substitution set, which TemplateSubstitution fills. A BeforePrint handler attached during
 * loading can add a generated-by label to the top margin and the current date to the bottom
 * margin. SaveToFile, GetStream and CreateReport all go through DoSubstitute, so a report is
 * always built before it is exported or returned.
 */
using System;
using System.ComponentModel;
using System.IO;
using QuataVik.PrintTemplates;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.SmartEnums;
using DevExpress.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace QuataVik.SME.Core.UI.Printing
{
    internal class XtraReportTemplateSubstitutor : TemplateSubstitutor
    {
        private readonly bool _printDate;
        private readonly bool _printASInfo;
        private DocumentPrintWrapper PrintWrapper { get; }
        private PrintTemplateFileFormatSE OutputFileFormat { get; }

        /// <summary>
        /// Created per instance; the constructor adds an open password only for PDF output with a
        /// non-blank password, and both PDF exports use these options.
        /// </summary>
        private PdfExportOptions PdfExportOptions { get; set; } = new PdfExportOptions();

        public XtraReportTemplateSubstitutor(DocumentPrintWrapper printWrapper,
            PrintTemplateFileFormatSE outputFileFormat, string outputPassword = "", bool printASInfo = false, bool printDate = false)
            : base(printWrapper.GetTemplateSubstitution().PrintTemplateSubstitution, false)
        {
            PrintWrapper = printWrapper;
            OutputFileFormat = outputFileFormat;
            _printASInfo = printASInfo;
            _printDate = printDate;
            
            if (OutputFileFormat == PrintTemplateFileFormatSE.PDF && !string.IsNullOrWhiteSpace(outputPassword))
            {
                PdfExportOptions.PasswordSecurityOptions.OpenPassword = outputPassword;
            }
        }

        /// <summary>
        /// The layout is read from file, and the export is written to that same path, replacing it.
        /// The format is matched by its string value: DOC and DOCM are written as DOCX, XLS and
        /// XLSM as XLSX, and PRNX saves the native document.
        /// </summary>
        public override void SaveToFile(string file)
        {
            using (var rep = new XtraReport())
            {
                DoSubstitute(rep, file);

                switch (OutputFileFormat.Value)
                {
                    case "PRNX":
                        rep.SaveDocument(file);
                        break;
                    case "PDF":
                        rep.ExportToPdf(file, PdfExportOptions);
                        break;
                    case "DOCX":
                    case "DOCM":
                    case "DOC":
                        // Table layout with kept row heights applies only here; GetStream exports
                        // DOCX with default options.
                        var docExportOptions = new DocxExportOptions()
                        {
                            TableLayout = true, KeepRowHeight = true
                        };
                        rep.ExportToDocx(file, docExportOptions);
                        break;
                    case "XLSX":
                    case "XLSM":
                    case "XLS":
                        rep.ExportToXlsx(file);
                        break;
                    default:
                        throw new Exception($"Wrong print mode - {OutputFileFormat}");
                }
            }
        }

        /// <summary>
        /// Builds the report from layout bytes and returns a new MemoryStream rewound to position
        /// 0. The caller owns the stream, and only the report is disposed here. In this method XML,
        /// not PRNX, selects the native document save.
        /// </summary>
        public override Stream GetStream(byte[] file)
        {
            using (var rep = new XtraReport())
            {
                DoSubstitute(rep, file);
                var stream = new MemoryStream();
                switch (OutputFileFormat.Value)
                {
                    case "XML":
                        rep.SaveDocument(stream);
                        break;
                    case "PDF":
                        rep.ExportToPdf(stream, PdfExportOptions);
                        break;
                    case "DOC":
                    case "DOCX":
                    case "DOCM":
                        rep.ExportToDocx(stream);
                        break;
                    case "XLS":
                    case "XLSX":
                    case "XLSM":
                        rep.ExportToXlsx(stream);
                        break;
                    
                    default:
                        throw new Exception($"Wrong print mode - {OutputFileFormat}");
                }

                stream.Seek(0, SeekOrigin.Begin);
                return stream;
            }
        }

        /// <summary>
        /// Returns a built report that is not disposed here, so the caller must dispose it.
        /// </summary>
        public XtraReport CreateReport(string file)
        {
            var rep = new XtraReport();
            DoSubstitute(rep, file);
            return rep;
        }

        private void DoSubstitute(XtraReport rep, string file)
        {
            rep.LoadLayoutFromXml(file);
            InnerSubstitute(rep);
        }

        public void DoSubstitute(XtraReport rep, byte[] fileData)
        {
            using (var ms = new MemoryStream(fileData))
            {
                rep.LoadLayoutFromXml(ms, false);
                InnerSubstitute(rep);
            }
        }

        /// <summary>
        /// The handler is attached before CreateDocument, which raises BeforePrint, so the extra
        /// labels become part of the generated pages. Clearing ScriptsSource drops any scripts in
        /// the loaded layout. InitXtraReportDataSource returns the bookmark and fills the data
        /// source through its ref argument.
        /// </summary>
        private void InnerSubstitute(XtraReport rep)
        {
            rep.BeforePrint += Rep_BeforePrint;

            object cs = null;
            rep.ScriptsSource = "";
            rep.Bookmark = PrintWrapper.InitXtraReportDataSource(ref cs);
            rep.DataSource = cs;
            rep.DisplayName = PrintWrapper.GetTemplate().Caption;
            rep.CreateDocument();
        }
        
        /// <summary>
        /// The two constructor flags decide which margin labels are added.
        /// </summary>
        private void Rep_BeforePrint(object sender, CancelEventArgs e)
        {
            var report = (XtraReport)sender;
            if (_printASInfo)
                PrintAsInfo(report.Bands.GetBandByType(typeof(TopMarginBand)));

            if (_printDate)
                PrintDate(report.Bands.GetBandByType(typeof(BottomMarginBand)));
        }

        /// <summary>
        /// Печать метки сформировано в системе АС
        /// </summary>
        private static void PrintAsInfo(Band reportBand)
        {
            // The label goes 5 units below the last control in the band's collection, or at 15 for
            // an empty band. Last means last added, not lowest on the page; the label starts at
            // left edge 0 and is 600 wide.
            float yPos;
            float xPos = 0;
            var bandControlsCount = reportBand.Controls.Count;
            if (bandControlsCount == 0)
            {
                yPos = 15;
            }
            else
            {
                var lastControl = reportBand.Controls[bandControlsCount - 1];
                yPos = lastControl.BottomF + 5;
            }

            var xrLabel = new XRLabel
            {
                Text = string.Format(Resources.PrintedByAsSystem, Settings.ProgramName)
            };
            xrLabel.Text += Resources.PrintedByAsSystemWebPage;
            xrLabel.TopF = yPos;
            xrLabel.Left = (int)Math.Round(xPos);
            xrLabel.Font = new DXFont("Tahoma", 8);
            xrLabel.WidthF = 600;
            reportBand.Controls.Add(xrLabel);
        }

        /// <summary>
        /// Печать даты подписи
        /// </summary>
        private static void PrintDate(Band reportBand)
        {
            // Shows today's date in the format used for document dates. No position is set, so the
            // label keeps its default location, with bottom-left text alignment.
            var xrLabel = new XRLabel
            {
                Text = DateTime.Now.FormatDDMMYY(),
                Font = new DXFont("Tahoma", 8),
                TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft
            };

            reportBand.Controls.Add(xrLabel);
        }
    }
}
