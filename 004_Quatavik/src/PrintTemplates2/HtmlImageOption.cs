/*
 * Image output choices for HTML: None is -1, then relative path, absolute path and Base64.
 */
namespace Quatavik.PrintTemplates2
{
	public enum HtmlImageOption
	{
		None = -1,
		RelativePath = 0,
		AbsolutePath = 1,
		Base64 = 2
	}
}
