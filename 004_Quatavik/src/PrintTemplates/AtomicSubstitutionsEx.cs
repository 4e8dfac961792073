/*
 * Substitution set typed on object, so Add and Value take any value.
 */
namespace QuataVik.PrintTemplates
{
    public sealed class AtomicSubstitutionsEx : AtomicSubstitutions<object> { }
}
