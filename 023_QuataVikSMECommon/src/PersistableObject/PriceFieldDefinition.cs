/*
 * Price field with fixed Length 16 and Precision 2, always non-negative. This equals what the
 * by-parameter variant gives when the precision is 2.
 */
namespace QuataVik.SME.Common.PersistableObject;

public class PriceFieldDefinition : NumberFieldDefinition
{
    public PriceFieldDefinition(
        string name,
        Func<string> captionDelegate,
        bool isRequired = false,
        bool logChanges = true,
        Func<string>? logCaptionDelegate = null,
        string publicApiProperty = "")
        : base(name, captionDelegate, 16, 2, true, isRequired, null, logChanges, logCaptionDelegate)
    { }
}
