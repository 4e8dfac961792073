/*
 * String substitution set whose Add removes XML-restricted characters with StringConverter before
 * storing the value.
 */
using QuataVik.PrintTemplates.Text;

namespace QuataVik.PrintTemplates
{
    public sealed class AtomicSubstitutions : AtomicSubstitutions<string>
    {
        public override void Add(string code, string value)
        {
            base.Add(code, StringConverter.RemoveXMLRestrictedCharacters(value));
        }
    }
}
