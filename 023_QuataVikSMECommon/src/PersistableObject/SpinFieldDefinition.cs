/*
 * Numeric field with fixed Length 16 and Precision 2, plus MinValue and MaxValue bounds that
 * default to 0 and 2. Unlike the other number fields, it allows negatives unless isNonNegative is
 * set.
 */
namespace QuataVik.SME.Common.PersistableObject;

public class SpinFieldDefinition : NumberFieldDefinition
{
	public decimal MinValue { get; }

	public decimal MaxValue { get; }

	public SpinFieldDefinition(
		string name,
		Func<string> captionDelegate,
		bool isRequired = false,
		decimal minValue = 0,
		decimal maxValue = 2,
		bool isNonNegative = false,
		Type? type = null,
		bool logChanges = true,
		Func<string>? logCaptionDelegate = null)
		: base(name, captionDelegate, 16, 2, isNonNegative, isRequired, type, logChanges, logCaptionDelegate)
	{ 
		MinValue = minValue;
		MaxValue = maxValue;
	}
}
