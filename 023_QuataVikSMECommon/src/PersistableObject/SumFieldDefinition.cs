/*
 * Sum field with fixed Length 16 and Precision 2, the same total the by-parameter variant gives
 * when the precision is 2.
 */
namespace QuataVik.SME.Common.PersistableObject;

public class SumFieldDefinition : NumberFieldDefinition
{
	public SumFieldDefinition(
		string name,
		Func<string> captionDelegate,
		bool isRequired = false,
		bool isNonNegative = true,
		bool logChanges = true,
		Func<string>? logCaptionDelegate = null,
		string publicApiProperty = "")
		: base(name, captionDelegate, 16, 2, isNonNegative, isRequired, null, logChanges, logCaptionDelegate)
	{ }
}
