
/*
 * Lists ten document kinds with string codes in two groups, "1" to "5" and "11" to "15", which
 * fits the value length 2 in the provider attribute. Each code is also a public constant for
 * compile-time use such as case labels. Captions are read from Resources when requested.
 */
namespace QuataVik.SME.Common.SmartEnums;

[SmartEnumProviderSupport(2, "TaxAccType")]
public class TaxAccAndInvoiceDocsTypeSE : ASSmartEnum<TaxAccAndInvoiceDocsTypeSE, string>
{
    public const string GoodsConst = "1";
    public const string ServicesConst = "2";
    public const string ExciseConst = "3";
    public const string LeasingConst = "4";
    public const string VatReturnConst = "5";
    /// <summary>
    /// The second group's codes are two-character strings. Compared as strings, "11" sorts before
    /// "2", so ordering by value is not numeric order.
    /// </summary>
    public const string AccDocGoodsConst = "11";
    public const string AccDocServicesConst = "12";
    public const string AccDocTransportationConst = "13";
    public const string AccDocExportEEUConst = "14";
    public const string AccDocTraceableGConst = "15";

    public TaxAccAndInvoiceDocsTypeSE(string name, string value, Func<string> captionDelegate) : base(name, value, captionDelegate)
    {
    }

    public static readonly TaxAccAndInvoiceDocsTypeSE Goods = new(nameof(Goods), GoodsConst, () => Resources.TaxInvDocGoods);
    public static readonly TaxAccAndInvoiceDocsTypeSE Services = new(nameof(Services), ServicesConst, () => Resources.TaxInvDocService);
    public static readonly TaxAccAndInvoiceDocsTypeSE Excise = new(nameof(Excise), ExciseConst, () => Resources.TaxInvExcise);
    public static readonly TaxAccAndInvoiceDocsTypeSE Leasing = new(nameof(Leasing), LeasingConst, () => Resources.EInvTypeLeasing);
    public static readonly TaxAccAndInvoiceDocsTypeSE VatReturn = new(nameof(VatReturn), VatReturnConst, () => Resources.EInvTypeVatRerutn);
    /// <summary>
    /// Field order differs from code order here: AccDocExportEEU ("14") and AccDocTraceableG ("15")
    /// are declared before AccDocTransportation ("13"). Declaration order says nothing about codes.
    /// </summary>
    public static readonly TaxAccAndInvoiceDocsTypeSE AccDocGoods = new(nameof(AccDocGoods), AccDocGoodsConst, () => Resources.AccDocGoods);
    public static readonly TaxAccAndInvoiceDocsTypeSE AccDocServices = new(nameof(AccDocServices), AccDocServicesConst, () => Resources.AccDocServices);
    public static readonly TaxAccAndInvoiceDocsTypeSE AccDocExportEEU = new(nameof(AccDocExportEEU), AccDocExportEEUConst, () => Resources.AccDocExportEEU);
    public static readonly TaxAccAndInvoiceDocsTypeSE AccDocTraceableG = new(nameof(AccDocTraceableG), AccDocTraceableGConst, () => Resources.AccDocTraceableG);
    public static readonly TaxAccAndInvoiceDocsTypeSE AccDocTransportation = new(nameof(AccDocTransportation), AccDocTransportationConst, () => Resources.AccDocTransportation);
}
