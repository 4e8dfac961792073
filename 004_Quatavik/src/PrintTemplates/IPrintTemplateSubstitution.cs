/*
 * Groups the atomic, grid and image substitutions for one print template, and exposes an Armenian
 * Unicode conversion on the whole set.
 */
using static System.Net.Mime.MediaTypeNames;

namespace QuataVik.PrintTemplates
{
	public interface IPrintTemplateSubstitution
	{
		IAtomicSubstitutions AtomicSubstitutions { get; }
		IGridSubstitutions GridSubstitutions { get; }
		ImageSubstitutions ImageSubstitutions { get; }
		void ConvertToArmenianUnicode();
	}
}
