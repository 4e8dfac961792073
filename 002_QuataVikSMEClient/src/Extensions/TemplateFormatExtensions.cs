using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Common.Extensions;

/// <summary>
/// Reads a print template's file format from a file extension, as the template routes name their
/// files ("abc.prnx" is PRNX).
/// </summary>
public static class TemplateFormatExtensions
{
    public static PrintTemplateFileFormatSE ExtensionToTemplateFormat(this string extension)
    {
        return PrintTemplateFileFormatSE.FromValue(extension.TrimStart('.').ToUpperInvariant());
    }
}
