/*
 * Fills a DevExpress rich-text document from a print-template substitution set, in a fixed order.
 * First it replaces atomic markers in three passes, for #name, ^name and $name, and checks after
 * each pass that its markers are gone. Next it hands each table holding a %grid.column marker to
 * SubstituteTable and compares the text before and after tables through ValidateGrid. Last it
 * swaps the #name tokens that are still left for images. ReplaceAtomic does the token work for the
 * body, headers, footers and text boxes alike, because each of these is handled as a SubDocument.
 */
using QuataVik.PrintTemplates;
using Quatavik.PrintTemplates2;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.API.Native.Implementation;
using DevExpress.XtraRichEdit.Export;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace QuataVik.PrintTemplates
{
    public partial class DocTemplateSubstitutorEx : DocTemplateSubstitutorBase
    {
        /// <summary>
        /// Keeps no state of its own; every argument, including the protection and check flags used
        /// later, goes to the base.
        /// </summary>
        public DocTemplateSubstitutorEx(IPrintTemplateSubstitution printTemplateSubstitution, string inputFormat, string outputFormat = "", string outputPassword = "", bool protect = false, bool check = false) : base(printTemplateSubstitution, inputFormat, outputFormat, outputPassword, protect, check)
        {
        }

        /// <summary>
        /// Переменные подстановки  #переменная
        /// </summary>
        [GeneratedRegex(@"#\w+", RegexOptions.Compiled)]
        private static partial Regex SharpRegex();

        /// <summary>
        /// Переменные подстановки $переменная
        /// </summary>
        [GeneratedRegex(@"\$\w+", RegexOptions.Compiled)]
        private static partial Regex DollarRegex();

        /// <summary>
        /// Переменные подстановки ^переменная
        /// </summary>
        [GeneratedRegex(@"\^\w+", RegexOptions.Compiled)]
        private static partial Regex CircumflexRegex();

        /// <summary>
        /// Переменные подстановки после табличной подстановки %grid.column 
        /// </summary>
        [GeneratedRegex(@"%\w+\.\w+\b", RegexOptions.Compiled | RegexOptions.Singleline)]
        private static partial Regex TableRegex();

        /// <summary>
        /// Выполнение подстановки
        /// </summary>
        /// <exception cref="InvalidTemplateException"></exception>
        private protected override void InnerSubstitute(RichEditDocumentServer srv)
        {
            var document = srv.Document;
            // A new random GUID is used as the protection password and is not kept here, so the
            // document is left open to comments only.
            if (Protect)
                document.Protect(Guid.NewGuid().ToString(), DocumentProtectionType.AllowComments);

            // The list is fetched once and shared by all three atomic passes.
            var atomics = PrintTemplateSubstitution.AtomicSubstitutions.GetSortedByLengthSubstitutions();

            // The passes run in the order #, ^, $, and each validates only the markers with its
            // own prefix.
            this.SubstituteAtomicsSharp(document, atomics);
            this.SubstituteAtomicsCircumflex(document, atomics);
            this.SubstituteAtomicsDollars(document, atomics);

            #region Подстановка таблиц

            var tables = document.Tables;
            if (tables != null)
            {
                // The text is captured before any table changes so that ValidateGrid can compare
                // it with the result.
                var savedDocText = document.Text;
                // The loop runs over a list copy of the collection, because SubstituteTable may
                // change the document's tables while the loop runs.
                foreach (NativeTable nativeTable in tables.ToList().Cast<NativeTable>())
                {
                    if (nativeTable.IsValid)
                    {
                        // The search covers only this table's range, so markers in other tables or
                        // in body text are ignored.
                        var results = document.FindAll(TableRegex(), nativeTable.Range);
                        if (results is not null && results.Length != 0)
                        {
                            // Only the first %grid.column match in the table decides which grids
                            // apply to it.
                            var range = results[0];
                            var resultText = document.GetText(range);
                            foreach (IPrintTemplateSubstitutionGrid printTemplateSubstitutionGrid in this.PrintTemplateSubstitution.GridSubstitutions.Substitutions.Values)
                            {
                                // The trailing dot keeps one grid name from matching a longer one:
                                // "%Goods.Price" contains "%Goods." but not "%Good.".
                                if (resultText.Contains($"%{printTemplateSubstitutionGrid.Name}.", StringComparison.InvariantCultureIgnoreCase))
                                    this.SubstituteTable(printTemplateSubstitutionGrid, nativeTable, document, range);
                            }
                        }
                    }
                }
                this.ValidateGrid(savedDocText, document.Text, null);
            }

            #endregion

            // Images come last, so the #name tokens that the atomic pass left for images are still
            // present to be found.
            SubstituteImages(document);
        }

        /// <summary>
        /// Подстановка значений для атомиков #имя
        /// </summary>
        /// <exception cref="InvalidTemplateException"></exception>
        private void SubstituteAtomicsSharp(Document document, List<AtomicSubstitution> atomics)
        {
            // This snapshot is taken before any replacement and is later compared with the result
            // by ValidateAtomic.
            var docValue = document.Text;
            var regex = SharpRegex();
            foreach (Section section in document.Sections)
            {
                // Primary headers and footers are separate sub-documents, so each one is edited
                // between its own BeginUpdate and EndUpdate calls.
                if (section.HasHeader(HeaderFooterType.Primary))
                {
                    var header = section.BeginUpdateHeader(HeaderFooterType.Primary);
                    // For '#', the check is a substring test, so an atomic matches whenever its
                    // marker appears anywhere inside the found token, ignoring case.
                    this.ReplaceAtomic(header, atomics, regex, "#", (text, sharpWord) => text.Contains(sharpWord, StringComparison.InvariantCultureIgnoreCase));
                    section.EndUpdateHeader(header);
                }
                if (section.HasFooter(HeaderFooterType.Primary))
                {
                    var footer = section.BeginUpdateFooter(HeaderFooterType.Primary);
                    this.ReplaceAtomic(footer, atomics, regex, "#", (text, sharpWord) => text.Contains(sharpWord, StringComparison.InvariantCultureIgnoreCase));
                    section.EndUpdateFooter(footer);
                }
            }
            // The main body is processed after the headers and footers, and the text boxes in
            // shapes after that.
            this.ReplaceAtomic(document, atomics, regex, "#", (text, sharpWord) => text.Contains(sharpWord, StringComparison.InvariantCultureIgnoreCase));
            this.ReplaceAtomicInShapes(document.Shapes, atomics, regex, "#", (text, sharpWord) => text.Contains(sharpWord, StringComparison.InvariantCultureIgnoreCase));

            // The predicate returns false for a leftover token whose name after '#' is an image
            // substitution, because SubstituteImages replaces those later.
            this.ValidateAtomic(docValue, document.Text, val => !this.PrintTemplateSubstitution.ImageSubstitutions.Contains(val[1..]), "#");
        }

        /// <summary>
        /// Подстановка значений для атомиков ^имя
        /// </summary>
        private void SubstituteAtomicsCircumflex(Document document, List<AtomicSubstitution> atomics)
        {
            var docValue = document.Text;
            // For '^' and '$', the whole token must equal the marker, ignoring case: "^Date"
            // matches code DATE, but "^DateX" does not.
            this.ReplaceAtomic(document, atomics, CircumflexRegex(), "^", (text, circumflexWord) => text.Equals(circumflexWord, StringComparison.InvariantCultureIgnoreCase));
            this.ReplaceAtomicInShapes(document.Shapes, atomics, CircumflexRegex(), "^", (text, circumflexWord) => text.Equals(circumflexWord, StringComparison.InvariantCultureIgnoreCase));

            this.ValidateAtomic(docValue, document.Text, null, "^");
        }

        /// <summary>
        /// Подстановка значений для атомиков $имя
        /// </summary>
        private void SubstituteAtomicsDollars(Document document, List<AtomicSubstitution> atomics)
        {
            var docValue = document.Text;
            this.ReplaceAtomic(document, atomics, DollarRegex(), "$", (text, dollarWord) => text.Equals(dollarWord, StringComparison.InvariantCultureIgnoreCase));
            this.ReplaceAtomicInShapes(document.Shapes, atomics, DollarRegex(), "$", (text, dollarWord) => text.Equals(dollarWord, StringComparison.InvariantCultureIgnoreCase));

            this.ValidateAtomic(docValue, document.Text, null, "$");
        }

        /// <summary>
        /// Замена изображений
        /// </summary>
        private void SubstituteImages(Document doc)
        {
            // Image tokens are found with the same #word pattern that the atomic pass used.
            var imageSubstitutions = this.PrintTemplateSubstitution.ImageSubstitutions.GetSortedByLengthSubstitutions();

            foreach (var range in doc.FindAll(SharpRegex()))
            {
                var resultText = doc.GetText(range);
                foreach (PrintTemplateSubstitutionImage tempSubImage in imageSubstitutions)
                {
                    if (resultText.Equals($"#{tempSubImage.Name}", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // The start position is saved before the token is deleted, so the image
                        // goes exactly where the token stood.
                        DocumentPosition pos = range.Start;
                        doc.Delete(range);
                        // With no file bytes, the token is just removed and nothing is inserted.
                        if (tempSubImage.File == null)
                            break;
                        using var stream = new MemoryStream(tempSubImage.File);
                        var source = DocumentImageSource.FromStream(stream);
                        // The image size comes from the substitution's Width and Height, cast to
                        // float.
                        doc.Images.Insert(pos, source).Size = new SizeF((float)tempSubImage.Width, (float)tempSubImage.Height);
                        // After the first image that matches, the search stops and moves to the
                        // next token.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// For each regex match, the method takes the match's plain text and applies every atomic
        /// whose check passes, replacing its marker (prefix plus Code) with Value.ToString(),
        /// ignoring case. It then writes the text back over the range, even when nothing in it
        /// changed.
        /// </summary>
        private void ReplaceAtomic(SubDocument document, List<AtomicSubstitution> atomics, Regex regex, string atomic, Func<string, string, bool> check)
        {
            var results = document.FindAll(regex);
            // Bullets and numbering are left out of the export, so list labels do not end up in
            // the text that is written back.
            PlainTextDocumentExporterOptions exportOptions = new PlainTextDocumentExporterOptions { ExportBulletsAndNumbering = false };
            foreach (var range in results)
            {
                var resultText = document.GetText(range, exportOptions);
                foreach (AtomicSubstitution atomicSubstitution in atomics)
                {
                    var currentAtomic = atomic + atomicSubstitution.Code;
                    var testAtomicSubstitution = atomicSubstitution.Value.ToString();
                    if (check(resultText, currentAtomic))
                        resultText = resultText.Replace(currentAtomic, testAtomicSubstitution, StringComparison.InvariantCultureIgnoreCase);
                }
                document.Replace(range, resultText);
            }
        }

        /// <summary>
        /// Only shapes that have a format and hold text are visited, and each text box's document
        /// goes through ReplaceAtomic with the same arguments.
        /// </summary>
        private void ReplaceAtomicInShapes(ShapeCollection shapes, List<AtomicSubstitution> atomics, Regex regex, string atomic, Func<string, string, bool> check)
        {
            foreach (Shape shape in shapes)
            {
                if (shape.ShapeFormat != null && shape.ShapeFormat.HasText)
                {
                    this.ReplaceAtomic(shape.ShapeFormat.TextBox.Document, atomics, regex, atomic, check);
                }
            }
        }
    }
}
