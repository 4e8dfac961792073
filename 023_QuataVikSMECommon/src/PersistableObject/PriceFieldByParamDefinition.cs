/*
 * Price field in parameter mode: 14 integer digits, precision from SumPrecisionDigitsCount, and
 * always non-negative, so a precision of 2 gives length 16.
 */
namespace QuataVik.SME.Common.PersistableObject;

using QuataVik.SME.Common.Parameters;

public class PriceFieldByParamDefinition : NumberFieldDefinition
{
	public PriceFieldByParamDefinition(
		string name,
		Func<string> captionDelegate,
		bool isRequired = false,
		bool logChanges = true,
		Func<string>? logCaptionDelegate = null)
		: base(name, captionDelegate, 14, Definitions.SumPrecisionDigitsCount, true, isRequired, null, logChanges, logCaptionDelegate)
	{ }
}
