/*
 * Sum field in parameter mode: 14 integer digits plus the precision looked up from
 * SumPrecisionDigitsCount. Unlike PriceFieldByParamDefinition, non-negativity is a caller option
 * that defaults to true.
 */
namespace QuataVik.SME.Common.PersistableObject;

using QuataVik.SME.Common.Parameters;

public class SumFieldByParamDefinition : NumberFieldDefinition
{
	public SumFieldByParamDefinition(
		string name,
		Func<string> captionDelegate,
		bool isRequired = false,
		bool isNonNegative = true,
		bool logChanges = true,
		Func<string>? logCaptionDelegate = null,
		string publicApiProperty = "")
		: base(name, captionDelegate, 14, Definitions.SumPrecisionDigitsCount, isNonNegative, isRequired, null, logChanges, logCaptionDelegate)
	{ }
}
