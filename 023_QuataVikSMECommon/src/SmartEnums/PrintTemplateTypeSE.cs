
/*
 * Three template kinds keyed by the letters "D", "T" and "U". They use the base constructor
 * without a caption delegate and carry no provider attribute.
 */
namespace QuataVik.SME.Common.SmartEnums;

public class PrintTemplateTypeSE : ASSmartEnum<PrintTemplateTypeSE, string>
{
    private PrintTemplateTypeSE(string name, string value) : base(name, value)
    {
    }

    public static readonly PrintTemplateTypeSE Doc = new(nameof(Doc), "D");
    public static readonly PrintTemplateTypeSE OnlineReport = new(nameof(OnlineReport), "T");
    public static readonly PrintTemplateTypeSE User = new(nameof(User), "U");
}
