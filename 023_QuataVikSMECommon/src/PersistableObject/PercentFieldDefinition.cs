/*
 * Percent field with fixed Length 6 and Precision 2, non-negative by default, and with no explicit
 * Type.
 */
namespace QuataVik.SME.Common.PersistableObject;

public class PercentFieldDefinition : NumberFieldDefinition
{
	public PercentFieldDefinition(
        string name,
        Func<string> captionDelegate,
        bool isRequired = false,
		bool isNonNegative = true,
		bool logChanges = true,
        Func<string>? logCaptionDelegate = null,
        string publicApiProperty = "")
        : base(name, captionDelegate, 6, 2, isNonNegative, isRequired, null, logChanges, logCaptionDelegate)
    { }
}
