/*
 * A string-valued smart enum declaring no members here; its public constructor lets other code
 * create instances with a name, a value and a deferred caption.
 */
namespace QuataVik.SME.Common.SmartEnums;

/// <summary>
/// Օնլայն փաստաթղթի տեսակը
/// </summary>
[SmartEnumProviderSupport(20,"DocumentTypes")]
[SmartEnumPartial(SmartEnumType.Base)]
public class OnlineReportTemplateTypeSE : ASSmartEnum<OnlineReportTemplateTypeSE, string>
{
    public OnlineReportTemplateTypeSE(string name, string value, Func<string> caption) : base(name, value, caption)
    {
    }
}
