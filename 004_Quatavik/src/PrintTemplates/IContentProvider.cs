/*
 * Returns template content as a string, read from a path or bytes.
 */
namespace QuataVik.PrintTemplates
{
	public interface IContentProvider
	{
		string GetContent(string file);
		string GetContent(byte[] file);
	}
}
