/*
 * Loads a template document from a path or byte array into a DevExpress RichEditDocumentServer,
 * lets a subclass fill its placeholders inside a BeginUpdate/EndUpdate bracket, and then either
 * saves it in the output format or exports it to PDF. The constructor resolves the formats once,
 * and every later call reads them. The merge methods append one document to another, optionally
 * after a page break, and save the result with OutputDocumentFormat. SubstituteTable is a helper
 * for subclasses: it grows a template table row into one row per grid record and replaces the
 * "%Grid.Column" markers in each row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using QuataVik.PrintTemplates;
using DevExpress.XtraPrinting;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;

namespace Quatavik.PrintTemplates2
{
    public abstract class DocTemplateSubstitutorBase : TemplateSubstitutor, ITemplateMerger
    {
        private DocumentFormat InputDocumentFormat { get; set; }
        private DocumentFormat OutputDocumentFormat { get; set; }
        /// <summary>
        /// When true, output goes through ExportToPdf with PdfExportOptions, and the constructor
        /// never assigns OutputDocumentFormat.
        /// </summary>
        private bool ExportToPdf { get; set; }
        /// <summary>
        /// Created when the object is built so the constructor can set the open password on it.
        /// </summary>
        private PdfExportOptions PdfExportOptions { get; set; } = new PdfExportOptions();
        protected bool Protect { get; set; }
                       
        public DocTemplateSubstitutorBase(
            IPrintTemplateSubstitution printTemplateSubstitution,
            string inputFormat,
            string outputFormat = "",
            string outputPassword = "",
            bool protect = false,
            bool check = false
        ) : base(printTemplateSubstitution, check)
        {
            // GetFormat throws for any code other than DOCM, DOCX, TEXT, DOC or DOT, so "PDF" is
            // accepted only as an output format and is checked separately below.
            InputDocumentFormat = GetFormat(inputFormat);
            Protect = protect;
            if (outputFormat == "PDF")
            {
                ExportToPdf = true;

                // A null, empty or whitespace password leaves the exported PDF without an open
                // password.
                if (!string.IsNullOrWhiteSpace(outputPassword))
                {
                    PdfExportOptions.PasswordSecurityOptions.OpenPassword = outputPassword;
                }
            }
            else
            {
                // An empty output format saves in the input's format. For example, inputFormat
                // "DOC" with outputFormat "" saves as Doc.
                OutputDocumentFormat = string.IsNullOrWhiteSpace(outputFormat) ? InputDocumentFormat : GetFormat(outputFormat);
            }
        }

        /// <summary>
        /// The same path is read as the template and then written as the result, so the template
        /// file is overwritten.
        /// </summary>
        public override void SaveToFile(string file)
        {
            using (RichEditDocumentServer srv = new RichEditDocumentServer())
            {
                DoSubstitute(srv, file);
                if (ExportToPdf)
                {
                    srv.ExportToPdf(file, PdfExportOptions);
                }
                else
                {
                    srv.SaveDocument(file, OutputDocumentFormat);
                }
            }
        }

        public override Stream GetStream(byte[] file)
        {
            using (RichEditDocumentServer srv = new RichEditDocumentServer())
            {
                DoSubstitute(srv, file);
                Stream output;
                if (ExportToPdf)
                {
                    output = new MemoryStream();
                    srv.ExportToPdf(output, PdfExportOptions);
                    // Rewinds so callers read from the start. The other branch needs no rewind
                    // because a MemoryStream built over an array starts at position 0.
                    output.Seek(0, SeekOrigin.Begin);
                }
                else
                {
                    output = new MemoryStream(srv.SaveDocument(OutputDocumentFormat));
                }

                // The stream holds its own buffer, so it stays usable after the server is
                // disposed.
                return output;
            }
        }
        public override async Task SaveToFileAsync(string file)
        {
            using (RichEditDocumentServer srv = new RichEditDocumentServer())
            {
                // Loading and substitution run synchronously; only the save or export is awaited.
                DoSubstitute(srv, file);
                if (ExportToPdf)
                {
                    await srv.ExportToPdfAsync(file, PdfExportOptions);
                }
                else
                {
                    await srv.SaveDocumentAsync(file, OutputDocumentFormat);
                }
            }
        }
        public override async Task<Stream> GetStreamAsync(byte[] file)
        {
            using (RichEditDocumentServer srv = new RichEditDocumentServer())
            {
                DoSubstitute(srv, file);
                Stream output;
                if (ExportToPdf)
                {
                    output = new MemoryStream();
                    await srv.ExportToPdfAsync(output, PdfExportOptions);
                    output.Seek(0, SeekOrigin.Begin);
                }
                else
                {                    
                    byte[] bytes = await srv.SaveDocumentAsync(OutputDocumentFormat);
                    output = new MemoryStream(bytes);
                }
                return output;
            }
        }
        private void DoSubstitute(RichEditDocumentServer srv, string file)
        {
            srv.LoadDocument(file, InputDocumentFormat);
            InnerDoSubstitute(srv);
        }

        private void DoSubstitute(RichEditDocumentServer srv, byte[] file)
        {
            srv.LoadDocument(file, InputDocumentFormat);
            InnerDoSubstitute(srv);
        }
        private void InnerDoSubstitute(RichEditDocumentServer srv)
        {
            try
            {
                // The finally block runs EndUpdate even when the subclass throws, so every
                // BeginUpdate is matched.
                srv.BeginUpdate();
                InnerSubstitute(srv);
            }
            finally
            {
                srv.EndUpdate();
            }
        }

        /// <summary>
        /// Subclasses replace placeholders in the loaded document here; the calling methods load
        /// the document before this call and save it afterwards.
        /// </summary>
        private protected abstract void InnerSubstitute(RichEditDocumentServer srv);

        public void MergeFile(string targetFile, string sourceFile, bool insertPageBreak)
        {
            using (RichEditDocumentServer srv = new RichEditDocumentServer())
            {
                srv.LoadDocument(targetFile, InputDocumentFormat);
                if (insertPageBreak)
                {
                    // The form-feed character acts as a page break in the rich-edit model, so the
                    // appended content starts on a new page.
                    srv.Document.AppendText(new string('\f', 1));
                }
                srv.Document.AppendDocumentContent(sourceFile);
                // Overwrites the target file with the merged document.
                srv.SaveDocument(targetFile, OutputDocumentFormat);
            }
        }
        public async Task MergeFileAsync(string targetFile, string sourceFile, bool insertPageBreak)
        {
            using (RichEditDocumentServer srv = new RichEditDocumentServer())
            {
                srv.LoadDocument(targetFile, InputDocumentFormat);
                if (insertPageBreak)
                {
                    srv.Document.AppendText(new string('\f', 1));
                }
                srv.Document.AppendDocumentContent(sourceFile);
                await srv.SaveDocumentAsync(targetFile, OutputDocumentFormat);
            }
        }
        public Stream MergeFile(byte[] targetFile, byte[] sourceFile, bool insertPageBreak)
        {
            using (RichEditDocumentServer srv = new RichEditDocumentServer())
            {
                srv.LoadDocument(targetFile, InputDocumentFormat);
                if (insertPageBreak)
                {
                    srv.Document.AppendText(new string('\f', 1));
                }
                // The source bytes are read into the document by AppendDocumentContent; the
                // returned stream wraps a new array from SaveDocument.
                using (MemoryStream stream = new MemoryStream(sourceFile))
                {
                    srv.Document.AppendDocumentContent(stream);

                    return new MemoryStream(srv.SaveDocument(OutputDocumentFormat));
                }
            }
        }
        public async Task<Stream> MergeFileAsync(byte[] targetFile, byte[] sourceFile, bool insertPageBreak)
        {
            using (RichEditDocumentServer srv = new RichEditDocumentServer())
            {
                srv.LoadDocument(targetFile, InputDocumentFormat);
                if (insertPageBreak)
                {
                    srv.Document.AppendText(new string('\f', 1));
                }
                using (MemoryStream stream = new MemoryStream(sourceFile))
                {
                    srv.Document.AppendDocumentContent(stream);

                    return new MemoryStream(await srv.SaveDocumentAsync(OutputDocumentFormat));
                }
            }
        }
        

        /// <summary>
        /// Matching is exact and case-sensitive, so "docx" throws an exception naming the rejected
        /// code.
        /// </summary>
        private DocumentFormat GetFormat(string format) =>
            format switch
            {
                "DOCM" => DocumentFormat.Docm,
                "DOCX" => DocumentFormat.OpenXml,
                "TEXT" => DocumentFormat.PlainText,
                "DOC" => DocumentFormat.Doc,
                "DOT" => DocumentFormat.Dot,
                _ => throw new Exception($"{format} format is not supported")
            };

        /// <summary>
        /// The row that contains the start of documentRange is the template row. For RowCount N,
        /// the method inserts N-1 rows below it, copies the template cells into each new row and
        /// fills that row from grid record i. The template row is filled with record 0 last,
        /// because the copies must be taken while it still holds the markers. For example, with N=3
        /// and template row 2, new rows 3 and 4 get records 1 and 2, then row 2 gets record 0.
        /// </summary>
        private protected bool SubstituteTable(IPrintTemplateSubstitutionGrid grid, Table table, Document doc, DocumentRange documentRange)
        {
            // found the row index where the range is
            int firstRowNumber = -1;
            foreach (TableRow row in table.Rows)
            {
                if (row.Range.Contains(documentRange.Start))
                {
                    firstRowNumber = row.Index;
                    break;
                }
            }
            // duplicate to the first row, the template rows as many as the grid.RowCount
            if (firstRowNumber != -1)
            {
                if (grid.RowCount > 0)
                {
                    List<GridColumn> cols = grid.GetSortedByLengthColums();
                    // Each insert goes after the previous copy, so the rows stay in grid order.
                    for (int i = 1; i < grid.RowCount; i++)
                    {
                        table.Rows.InsertAfter(firstRowNumber + i - 1);
                        foreach (TableCell cell in table.Rows[firstRowNumber].Cells)
                        {
                            // Copies the template cell's content to the start of the matching cell
                            // in the newly inserted row.
                            doc.InsertDocumentContent(table[firstRowNumber + i, cell.Index].ContentRange.Start, table[firstRowNumber, cell.Index].ContentRange);
                        }
                        SubstituteRowsReplace(doc, grid, cols, i, table.Rows[firstRowNumber + i].Range);
                    }
                    SubstituteRowsReplace(doc, grid, cols, 0, table.Rows[firstRowNumber].Range);
                }
                else
                {
                    // With no grid rows, the template row is kept and its markers are erased
                    // across the whole table.
                    ClearRow(doc, table, grid);
                }
            }
            // The result is always false, whether or not a row was found.
            return false;
        }

        private void SubstituteRowsReplace(Document doc, IPrintTemplateSubstitutionGrid grid, List<GridColumn> cols, int gridRowIndex, DocumentRange range)
        {
            foreach (GridColumn col in cols)
            {
                // The order of cols matters because a marker such as "%G.Name" is a prefix of
                // "%G.NameFull". Replacing the shorter one first would break the longer marker.
                string target = "%" + grid.Name + "." + col.Name;
                // A null value becomes an empty string, so the marker is still removed.
                string replacer = grid.GetValueConsideringFormatter(gridRowIndex, col.Name)?.ToString() ?? string.Empty;
                // The search is limited to the given row's range, so other rows keep their markers
                // for their own record.
                doc.ReplaceAll(target, replacer, SearchOptions.None, range);
            }
        }
        
        private void ClearRow(Document doc, Table table, IPrintTemplateSubstitutionGrid grid)
        {
            // Longer names must be substituted first. 
            List<GridColumn> cols = grid.GetSortedByLengthColums();
            // find all the grid keys and replace by "".

            foreach (GridColumn col in cols)
            {
                string target = "%" + grid.Name + "." + col.Name;
                // The search covers the whole table, not only the template row, and collects all
                // matches before any of them is replaced.
                DocumentRange[] foundRanges = doc.FindAll(target, SearchOptions.None, table.Range);
                foreach (DocumentRange foundRange in foundRanges)
                {
                    doc.Replace(foundRange, "");
                }
            }
        }
    }
}
