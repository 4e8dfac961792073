/*
 * Fills a DevExpress rich-text template in place. InnerSubstitute receives a
 * RichEditDocumentServer, optionally protects the document, and then replaces atomic markers, grid
 * tables and image markers, in that order. Atomic values are written for three marker prefixes,
 * '#', '^' and '$'. Each of these passes covers the body and the text boxes of shapes, and the '#'
 * pass also covers headers and footers of type Odd. Tables are matched to grids by a '%'-prefixed
 * grid name and handed to the base class's SubstituteTable. Each pass keeps the document text from
 * before it ran and hands it, with the text after, to ValidateAtomic or ValidateGrid.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Quatavik.PrintTemplates2;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.API.Native.Implementation;

namespace QuataVik.PrintTemplates;

    public class DocTemplateSubstitutor : DocTemplateSubstitutorBase
    {
        public DocTemplateSubstitutor(IPrintTemplateSubstitution printTemplateSubstitution, string inputFormat, 
                                        string outputFormat = "", string outputPassword = "", bool protect = false, bool check = false) :
                                        base(printTemplateSubstitution, inputFormat, outputFormat, outputPassword, protect, check) { }

        #region [ Methods ]

        /// <summary>
        /// The order matters: atomic values go in before tables are scanned, and image markers are
        /// handled last. A '#' marker that names an image is left alone by the atomic '#' pass's
        /// validation and is only removed here in SubstituteImages.
        /// </summary>
        private protected override void InnerSubstitute(RichEditDocumentServer srv)
        {
            Document doc = srv.Document;
            if (base.Protect)
            {
                // The password is a fresh random GUID string that this method does not keep.
                // AllowComments protection is applied before any substitution runs.
                doc.Protect(Guid.NewGuid().ToString(), DocumentProtectionType.AllowComments);
            }
            #region [ Atomic Substitutions ]
            // The '#' pass comes first and matches anywhere in the text. The '^' and '$' passes
            // that follow match whole words only in the body.
            SubstituteAtomicsSharp(doc);
            SubstituteAtomicsCircumflex(doc);
            SubstituteAtomicsDollars(doc);
            #endregion

            #region [ Grid Substitutions ]
            DevExpress.XtraRichEdit.API.Native.TableCollection tables = doc.Tables;
            if (tables != null)
            {
                // This is the text before any table substitution, which ValidateGrid compares with
                // the text after.
                string docText = doc.Text;
                // ToList takes a snapshot, so the loop walks a fixed list while the document is
                // edited. IsValid then skips tables that no longer hold. Cast throws
                // InvalidCastException if any table is not a NativeTable.
                foreach (NativeTable table in tables.ToList().Cast<NativeTable>())
                {
                    if (table.IsValid)
                    {
                        foreach (var substitutionGrid in base.PrintTemplateSubstitution.GridSubstitutions.Substitutions.Values)
                        {
                            // A grid is found in a table by "%Name", then any one character, then
                            // word characters, matched case-insensitively and searched only within
                            // the table's range. For example, grid "Items" matches "%Items.Price".
                            string word = '%' + substitutionGrid.Name;
                            DocumentRange[] foundFoods = doc.FindAll(new Regex(word + ".\\w+\\b", RegexOptions.Singleline | RegexOptions.IgnoreCase),
                                                                        table.Range);
                            if (foundFoods.Length != 0)
                            {
                                // Only the first match in the table is passed on. A table with no
                                // match for a grid is left unchanged for that grid.
                                SubstituteTable(substitutionGrid, table, doc, foundFoods[0]);
                            }
                        }
                    }

                }
                // The third argument is null here, while the '#' atomic pass supplies a filter at
                // this position.
                ValidateGrid(docText, doc.Text, null);
            }
            #endregion

            #region [ Image Substitutions ]
            SubstituteImages(doc);
            #endregion
        }

        /// <summary>
        /// Replaces "#Code" markers in the body, shape text boxes and Odd headers and footers,
        /// without the whole-word restriction. This means "#Code" inside a longer token is replaced
        /// too. The order of codes comes from GetSortedByLengthSubstitutions.
        /// </summary>
        private void SubstituteAtomicsSharp(Document doc)
        {
            string docText = doc.Text;
            foreach (var value in base.PrintTemplateSubstitution.AtomicSubstitutions.GetSortedByLengthSubstitutions())
            {
                string replacement = value.Value.ToString();
                string word = '#' + value.Code;
                foreach (var item in doc.FindAll(word, SearchOptions.None))
                {
                    doc.Replace(item, replacement);
                }
                SubstituteAtomicsInShapes(doc.Shapes, word, replacement);
                // Header and footer edits must sit between BeginUpdate and EndUpdate with the same
                // SubDocument. Only the Odd header and footer type is searched.
                foreach (var section in doc.Sections)
                {
                    if (section.HasHeader(HeaderFooterType.Odd))
                    {
                        SubDocument header = section.BeginUpdateHeader(HeaderFooterType.Odd);
                        foreach (var item in header.FindAll(word, SearchOptions.None))
                        {
                            header.Replace(item, replacement);
                        }
                        section.EndUpdateHeader(header);
                    }
                    if (section.HasFooter(HeaderFooterType.Odd))
                    {
                        SubDocument footer = section.BeginUpdateFooter(HeaderFooterType.Odd);
                        foreach (var item in footer.FindAll(word, SearchOptions.None))
                        {
                            footer.Replace(item, replacement);
                        }
                        section.EndUpdateFooter(footer);
                    }
                }
            }
            // Leftover '#' tokens whose text after the '#' is a registered image name are excluded
            // from validation. For example, "#Logo" remains for SubstituteImages when "Logo" is an
            // image substitution.
            ValidateAtomic(docText, doc.Text, (val) => !base.PrintTemplateSubstitution.ImageSubstitutions.Contains(val.Substring(1, val.Length - 1)), "#");
        }

        private void SubstituteAtomicsCircumflex(Document doc)
        {
            SubstituteAtomics(doc, "^");
        }

        private void SubstituteAtomicsDollars(Document doc)
        {
            SubstituteAtomics(doc, "$");
        }

        /// <summary>
        /// Each "#Name" whole-word match is deleted. When the image has bytes, the picture is
        /// inserted where the marker was, with its size set from Width and Height. Images are taken
        /// in the order GetSortedByLengthSubstitutions returns, which puts the longest name first.
        /// </summary>
        private void SubstituteImages(Document doc)
        {
            foreach (var imageSub in PrintTemplateSubstitution.ImageSubstitutions.GetSortedByLengthSubstitutions())
            {
                string word = '#' + imageSub.Name;
                foreach (var range in doc.FindAll(word, SearchOptions.WholeWord, doc.Range))
                {
                    // The start position is read before Delete so the image can be inserted at the
                    // marker's old place.
                    DocumentPosition start = range.Start;
                    doc.Delete(range);
                    // With File null the marker is simply removed and nothing is inserted.
                    if (imageSub.File != null)
                    {
                        using (MemoryStream ms = new MemoryStream(imageSub.File))
                        {
                            DocumentImageSource img = DocumentImageSource.FromStream(ms);
                            doc.Images.Insert(start, img).Size = new System.Drawing.SizeF((float)imageSub.Width, (float)imageSub.Height);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shared by the '^' and '$' passes, which differ from the '#' pass. Body matches must be
        /// whole words, headers and footers are not searched, and an empty value removes text
        /// instead of replacing it.
        /// </summary>
        private void SubstituteAtomics(Document doc, string atomic)
        {
            string docText = doc.Text;
            foreach (var value in base.PrintTemplateSubstitution.AtomicSubstitutions.GetSortedByLengthSubstitutions())
            {
                string replacement = value.Value.ToString();
                string word = atomic + value.Code;
                // Shape text boxes are handled first, with SearchOptions.None, before the
                // whole-word body search.
                SubstituteAtomicsInShapes(doc.Shapes, word, replacement);
                foreach (var item in doc.FindAll(word, SearchOptions.WholeWord))
                {
                    // A null, empty or whitespace value deletes the whole paragraph that holds the
                    // marker. For example, "^Notes" with an empty value removes its line from the
                    // body.
                    if (string.IsNullOrWhiteSpace(replacement))
                    {
                        Paragraph para = doc.Paragraphs.Get(item.Start);
                        doc.Delete(para.Range);
                    }
                    else
                    {
                        doc.Replace(item, replacement);
                    }
                }
            }
            ValidateAtomic(docText, doc.Text, null, atomic);
        }

        /// <summary>
        /// Only shapes whose ShapeFormat is non-null and whose text box has text are searched.
        /// Every match in the text box document is replaced without the whole-word restriction.
        /// </summary>
        private void SubstituteAtomicsInShapes(ShapeCollection shapes, string word, string value)
        {
            foreach (var shape in shapes)
            {
                if (shape.ShapeFormat != null)
                {
                    DrawingObject dob = shape as DrawingObject;
                    var formShape = dob.ShapeFormat;
                    if (formShape.HasText)
                    {
                        SubDocument doc = formShape.TextBox.Document;
                        foreach (var item in doc.FindAll(word, SearchOptions.None))
                        {
                            doc.Replace(item, value);
                        }
                    }
                }
            }
        }

        #endregion
    }
