/*
 * Template substitution pairing object-typed atomic values with the Ex grid substitutions.
 */
namespace QuataVik.PrintTemplates
{
    public sealed class PrintTemplateSubstitutionEx : PrintTemplateSubstitution<AtomicSubstitutionsEx, GridSubstitutionsEx>
    {
    }
}
