/*
 * Defines the two tax document kinds, each valued by casting the matching TaxDocType member to
 * short. The caption lambdas defer the Resources lookup until they are invoked.
 */
using Ardalis.SmartEnum;
using QuataVik.TaxService.Enums;

namespace QuataVik.SME.Common.SmartEnums
{
    [SmartEnumProviderSupport(1, "TaxDocTypes")]
    public class TaxDocTypeSE(
        string name,
        short value,
        Func<string> caption)
        : ASSmartEnum<TaxDocTypeSE, short>(name, value, caption)
    {
        public static readonly TaxDocTypeSE InvoiceDocs = new(
            nameof(InvoiceDocs),
            (short)TaxDocType.Invoice,
            () => Resources.TaxInvoices
        );

        public static readonly TaxDocTypeSE AccDocs = new(
            nameof(AccDocs),
            (short)TaxDocType.AccDoc,
            () => Resources.TaxAccDocs
        );
    }
}
