/*
 * Substitutes placeholders in plain text templates. The text is decoded as UTF-8 or code page
 * 1252, and atomic "#code" placeholders are replaced across the whole text. Each line that
 * contains "%Table.Column" placeholders is then repeated once per record of its grid. Every entry
 * point resets ResultBuilder, runs InnerSubstitute and then reads the builder, so the result lives
 * in instance state between those steps. SaveToFile and SaveToFileAsync read the template from the
 * given path and write the result back to the same path.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using QuataVik.PrintTemplates.Interfaces;
using Resources = Quatavik.PrintTemplates2.Resources.Resource;

namespace QuataVik.PrintTemplates
{
    public class TextTemplateSubstitutor : TemplateSubstitutor, IContentProvider
    {
        private Encoding FileEncoding { get; set; }
        /// <summary>
        /// Matches a single "%Table.Column" placeholder, with named groups for both parts.
        /// </summary>
        protected readonly Regex TableRegEx = new(@"%(?<TableName>[\w]+)\.(?<ColumnName>[\w]+)", RegexOptions.Compiled);
        /// <summary>
        /// Multiline mode, and . does not cross \n, so a match covers one whole line containing
        /// placeholders but not its line break.
        /// </summary>
        protected readonly Regex TableRegExRow = new(@"^.*?(%(?<TableName>\w+)\.(?<ColumnName>\w+))+.*?$",
            RegexOptions.Multiline | RegexOptions.Compiled);

        private StringBuilder ResultBuilder { get; set; }

        public TextTemplateSubstitutor(IPrintTemplateSubstitution printTemplateSubstitution,
            bool isUnicode,
            bool check = false) : base(printTemplateSubstitution, check)
        {
            // Registering this provider makes code page 1252 available through
            // Encoding.GetEncoding on .NET Core and later; without it that call throws.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            FileEncoding = isUnicode ? Encoding.UTF8 : Encoding.GetEncoding(1252);
        }

        public override Stream GetStream(byte[] file)
        {
            DoSubstitute(file);
            return new MemoryStream(FileEncoding.GetBytes(ResultBuilder.ToString()));
        }

        /// <summary>
        /// The template is read from file, and the result overwrites that same file.
        /// </summary>
        public override void SaveToFile(string file)
        {
            DoSubstitute(file);
            File.WriteAllText(file, ResultBuilder.ToString(), FileEncoding);
        }

        public override async Task SaveToFileAsync(string file)
        {
            await DoSubstituteAsync(file);
            await File.WriteAllTextAsync(file, ResultBuilder.ToString(), FileEncoding);
        }

        /// <summary>
        /// Runs synchronously; the returned task is already completed and wraps the stream from
        /// GetStream.
        /// </summary>
        public override Task<Stream> GetStreamAsync(byte[] file)
        {
            DoSubstituteAsync(file);
            return Task.FromResult(GetStream(file));
        }

        private async Task DoSubstituteAsync(string file)
        {
            ResultBuilder = new StringBuilder();
            var fileContent = await File.ReadAllTextAsync(file, FileEncoding);
            InnerSubstitute(fileContent);
        }

        private Task DoSubstituteAsync(byte[] file)
        {
            DoSubstitute(file);
            return Task.CompletedTask;
        }

        private void DoSubstitute(byte[] file)
        {
            ResultBuilder = new StringBuilder();
            InnerSubstitute(FileEncoding.GetString(file));
        }

        private void DoSubstitute(string file)
        {
            ResultBuilder = new StringBuilder();
            InnerSubstitute(File.ReadAllText(file, FileEncoding));
        }

        public string GetContent(string file)
        {
            DoSubstitute(file);
            return ResultBuilder.ToString();
        }

        public string GetContent(byte[] file)
        {
            DoSubstitute(file);
            return ResultBuilder.ToString();
        }

        /// <summary>
        /// Atomics are replaced first, so values inserted for them become part of the text scanned
        /// for table lines. Text between table lines is copied unchanged, and each table line is
        /// replaced by its expanded rows.
        /// </summary>
        private void InnerSubstitute(string fileContent)
        {
            SubstituteAtomicsSharp(ref fileContent);
            var findStart = 0;
            string gridName;
            var matches = TableRegExRow.Matches(fileContent);
            foreach (Match match in matches.Cast<Match>())
            {
                // With repeated placeholders this group value is the last capture; SubstituteTable
                // rejects the line unless all its placeholders name the same grid.
                gridName = match.Groups["TableName"].Value;
                ResultBuilder.Append(fileContent.Substring(findStart, match.Index - findStart));
                SubstituteTable(PrintTemplateSubstitution.GridSubstitutions.Substitutions[gridName],
                    gridName,
                    match.Value);
                findStart = match.Index + match.Length;
            }

            // Copies whatever follows the last table line, or the whole text when there is none.
            ResultBuilder.Append(fileContent.Substring(findStart, fileContent.Length - findStart));
        }

        private void SubstituteAtomicsSharp(ref string fileContent)
        {
            // Each code is replaced everywhere by its value's ToString, in the order
            // GetSortedByLengthSubstitutions returns.
            var orderedSubstitutions = PrintTemplateSubstitution.AtomicSubstitutions.GetSortedByLengthSubstitutions();
            var sb = new StringBuilder(fileContent);
            foreach (var pair in orderedSubstitutions)
            {
                sb.Replace("#" + pair.Code, pair.Value.ToString());
            }

            var result = sb.ToString();
            // With Check on, a "#word" that is left in the result and was already in the original
            // text raises InvalidTemplateException.
            ValidateAtomic(fileContent, result);

            fileContent = result;
        }

        /// <summary>
        /// Writes one copy of the line per record and replaces each placeholder with the formatted
        /// value of its column, using empty text for null. Example: the line "%T.A = %T.B" with
        /// records (1, x) and (2, y) gives "1 = x" and "2 = y", each ended by Environment.NewLine.
        /// </summary>
        private void SubstituteTable(IPrintTemplateSubstitutionGrid grid,
            string gridName,
            string templateText)
        {
            var columnMatches = TableRegEx.Matches(templateText);
            if (columnMatches.Count == 0)
            {
                return;
            }
            // Every placeholder on the line must belong to gridName; otherwise the line is
            // reported as an invalid text template row.
            foreach (var m in columnMatches.Cast<Match>())
            {
                if (m.Groups["TableName"].Value != gridName)
                {
                    throw new InvalidTemplateException(string.Format(Resources.InvalidTextTemplateRow,
                        templateText));
                }
            }

            var findStart = 0;
            // With zero records the line's text is dropped; the break after it stays.
            for (int rowNumber = 0; rowNumber < grid.RowCount; rowNumber++)
            {
                foreach (var m in columnMatches.Cast<Match>())
                {
                    var columnName = m.Groups["ColumnName"].Value;
                    ResultBuilder.Append(templateText.Substring(findStart, m.Index - findStart));
                    ResultBuilder.Append(grid.GetValueConsideringFormatter(rowNumber, columnName)?.ToString() ?? string.Empty);
                    findStart = m.Index + m.Length;
                }

                // AppendLine ends each row with Environment.NewLine; the template line's own break
                // still follows the last row.
                ResultBuilder.AppendLine(templateText.Substring(findStart,
                    templateText.Length - findStart));
                // Reset so that the next record starts again from the beginning of the line.
                findStart = 0;
            }
        }
    }
}
