/*
 * Base class for template substitutors. It holds the substitution data and the Check flag and
 * gives default I/O members for derived classes to override. It also offers validation that
 * reports placeholders which substitution left untouched. ValidateAtomic and ValidateGrid both
 * pass CheckSubstitutionElement a marker, a regex tail and a resource message, and the check does
 * work only when Check is true.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using QuataVik.PrintTemplates.Interfaces;
using Resources = Quatavik.PrintTemplates2.Resources.Resource;

namespace QuataVik.PrintTemplates
{
    /// <inheritdoc />
    public abstract class TemplateSubstitutor : ITemplateSubstitutor
    {
        protected TemplateSubstitutor(IPrintTemplateSubstitution printTemplateSubstitution,
            bool check = false)
        {
            PrintTemplateSubstitution = printTemplateSubstitution;
            Check = check;
        }

        public IPrintTemplateSubstitution PrintTemplateSubstitution { get; }

        public bool Check { get; }

        /// <summary>
        /// This default does nothing, while the other I/O members throw NotSupportedException, so a
        /// subclass that does not override SaveToFile writes no file and reports no error.
        /// </summary>
        public virtual void SaveToFile(string file)
        {
        }

        public virtual Stream GetStream(byte[] file)
        {
            throw new NotSupportedException();
        }

        public virtual Task<Stream> GetStreamAsync(byte[] file)
        {
            throw new NotSupportedException();
        }

        public virtual Task SaveToFileAsync(string file)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws InvalidTemplateException for the first token that still appears in target and was
        /// also present in source, which means no substitution replaced it. The regex is the marker
        /// followed by pattern, matched case-insensitively, and specificCheck, when given, must
        /// also return true for the token.
        /// </summary>
        private void CheckSubstitutionElement(string source,
            string target,
            string atomic,
            Func<string, bool> specificCheck = null,
            string exception = "",
            string pattern = "")
        {
            // The Contains test skips all regex work when the marker is absent from the result.
            if (Check && target.Contains(atomic))
            {
                var checkRegex =
                    new Regex(atomic + pattern, RegexOptions.Singleline | RegexOptions.IgnoreCase);
                var matches = checkRegex.Matches(target);
                if (matches != null && matches.Count > 0)
                {
                    foreach (var match in matches.Cast<Match>())
                    {
                        if (match?.Value != null &&
                            !string.IsNullOrWhiteSpace(match.Value) &&
                            source.Contains(match.Value))
                        {
                            if (specificCheck == null || specificCheck(match.Value))
                            {
                                // The message gets the token without its first character, which is
                                // the marker when the marker is one character long: "#Customer"
                                // reports "Customer", and "%Orders.Total" reports "Orders.Total".
                                var exString = exception;
                                var v = match.Value;
                                throw new InvalidTemplateException(string.Format(exString,
                                    v.Substring(1, v.Length - 1)));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks for the marker, "#" by default, followed by word characters.
        /// </summary>
        protected void ValidateAtomic(string source,
            string target,
            Func<string, bool> specificCheck = null,
            string atomic = "#")
        {
            CheckSubstitutionElement(source,
                target,
                atomic,
                specificCheck,
                Resources.InvalidSubstitutionElement,
                "\\w+");
        }

        /// <summary>
        /// Looks for "%" followed by two runs of word characters joined by a dot, the grid.column
        /// form.
        /// </summary>
        protected void ValidateGrid(string source, string target, Func<string, bool> specificCheck = null)
        {
            CheckSubstitutionElement(source,
                target,
                "%",
                specificCheck,
                Resources.InvalidGridSubstitution,
                @"\w+\.\w+\b");
        }
    }
}
