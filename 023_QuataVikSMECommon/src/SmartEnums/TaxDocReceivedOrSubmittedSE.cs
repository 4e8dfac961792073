
/*
 * Two-member smart enum for received ("1") and submitted ("2") documents, with captions from
 * Resources. It shares the TypeWord resource id with POTypeSE but uses string values rather than
 * short ones.
 */
namespace QuataVik.SME.Common.SmartEnums;

[SmartEnumProviderSupport(1, "TypeWord")]
public class TaxDocReceivedOrSubmittedSE : ASSmartEnum<TaxDocReceivedOrSubmittedSE, string>
{
    public TaxDocReceivedOrSubmittedSE(string name, string value, Func<string> captionDelegate) : base(name, value, captionDelegate)
    {
    }

    public static readonly TaxDocReceivedOrSubmittedSE Received = new(nameof(Received), "1", () => Resources.EInvoicingReceived);
    public static readonly TaxDocReceivedOrSubmittedSE Submitted = new(nameof(Submitted), "2", () => Resources.EInvoicingSubmitted);
}
