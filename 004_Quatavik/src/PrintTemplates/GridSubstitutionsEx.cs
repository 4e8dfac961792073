/*
 * Grid substitution collection whose grids are PrintTemplateSubstitutionGridEx instances.
 */
namespace QuataVik.PrintTemplates
{
    public sealed class GridSubstitutionsEx : GridSubstitutions<PrintTemplateSubstitutionGridEx> { }
}
