/*
 * String-valued smart enum marked as a base partial and declaring no static instances. Instances
 * are built directly or copied from a DocumentTypeSE.
 */
using Ardalis.SmartEnum;
using QuataVik.SME.Common.Extensions;


namespace QuataVik.SME.Common.SmartEnums;

[SmartEnumProviderSupport(20, "DocumentTypes")]
[SmartEnumPartial(SmartEnumType.Base)]
public class PrintTemplateDocumentTypeSE : ASSmartEnum<PrintTemplateDocumentTypeSE, string>
{
    public PrintTemplateDocumentTypeSE(string name, string value, Func<string> caption) : base(name, value, caption)
    {
    }

    /// <summary>
    /// Keeps the name and caption delegate and left-pads the value's text with '0' to two
    /// characters. A value printing as "5" becomes "05", while "12" or "123" stay unchanged.
    /// </summary>
    public PrintTemplateDocumentTypeSE(DocumentTypeSE docType) : base(docType.Name, docType.Value.ToString().PadLeft(2, '0'), docType.FullCaptionDelegate)
    {
    }
}
