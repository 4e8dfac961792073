/*
 * Merges a source document into a target, optionally with a page break. Files can be merged on
 * disk, or byte arrays can be merged into a returned stream, in sync or task-based form.
 */
using System.IO;
using System.Threading.Tasks;

namespace QuataVik.PrintTemplates
{
	public interface ITemplateMerger
	{
		void MergeFile(string targetFile, string sourceFile, bool insertPageBreak);
		Task MergeFileAsync(string targetFile, string sourceFile, bool insertPageBreak);
		Stream MergeFile(byte[] targetFile, byte[] sourceFile, bool insertPageBreak);
		Task<Stream> MergeFileAsync(byte[] targetFile, byte[] sourceFile, bool insertPageBreak);
	}
}
