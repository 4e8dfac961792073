
/*
 * An older set of six document kinds with codes "1" to "6" written inline rather than as
 * constants. Several names match TaxAccAndInvoiceDocsTypeSE but the codes differ: Excise is "2"
 * here and "3" there, and Services is "3" versus "2". A code from one set cannot be read as the
 * other, and B2BDoc has no counterpart.
 */
namespace QuataVik.SME.Common.SmartEnums;

[SmartEnumProviderSupport(2, "TaxInvoices")]
public class TaxAccAndInvoiceOldDocsTypeSE : ASSmartEnum<TaxAccAndInvoiceOldDocsTypeSE, string>
{
    public TaxAccAndInvoiceOldDocsTypeSE(string name, string value, Func<string> captionDelegate) : base(name, value, captionDelegate)
    {
    }

    public static readonly TaxAccAndInvoiceOldDocsTypeSE Goods = new(nameof(Goods), "1", () => Resources.TaxAccountOfGoods);
    public static readonly TaxAccAndInvoiceOldDocsTypeSE Excise = new(nameof(Excise), "2", () => Resources.TaxInvExcise);
    public static readonly TaxAccAndInvoiceOldDocsTypeSE Services = new(nameof(Services), "3", () => Resources.TaxAccountOfServices);
    public static readonly TaxAccAndInvoiceOldDocsTypeSE AccDocGoods = new(nameof(AccDocGoods), "4", () => Resources.AccDocGoods);
    public static readonly TaxAccAndInvoiceOldDocsTypeSE AccDocServices = new(nameof(AccDocServices), "5", () => Resources.AccDocServices);
    public static readonly TaxAccAndInvoiceOldDocsTypeSE B2BDoc = new(nameof(B2BDoc), "6", () => Resources.LogCommentImportedFromB2B);
}
