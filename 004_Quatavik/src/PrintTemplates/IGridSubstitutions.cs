/*
 * Keeps named substitution grids in a dictionary, and Add creates a grid under a name and returns
 * it so it can be filled.
 */
using System.Collections.Generic;

namespace QuataVik.PrintTemplates
{
	public interface IGridSubstitutions
	{
		Dictionary<string, IPrintTemplateSubstitutionGrid> Substitutions { get; }
		bool Contains(string name);
		int Count();
		IPrintTemplateSubstitutionGrid Value(string name);
		IPrintTemplateSubstitutionGrid Add(string name);
		internal void ConvertToArmenianUnicode();
	}
}
