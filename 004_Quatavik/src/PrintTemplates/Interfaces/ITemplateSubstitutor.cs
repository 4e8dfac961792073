/*
 * Applies the exposed substitutions to a template, either returning a stream from template bytes
 * or saving the result to a file.
 */
using System.IO;
using System.Threading.Tasks;

namespace QuataVik.PrintTemplates.Interfaces
{
	public interface ITemplateSubstitutor
	{
		IPrintTemplateSubstitution PrintTemplateSubstitution { get; }
		Stream GetStream(byte[] file);
		Task<Stream> GetStreamAsync(byte[] file);
		void SaveToFile(string file);
		Task SaveToFileAsync(string file);
	}
}
