/*
 * Describes a numeric field in one of two modes. In fixed mode, Length and Precision are given at
 * construction. In parameter mode, an integer-part length and a ParameterDefinition<int> are
 * given, and precision is looked up later through IParametersService. PrecisionDefinedInParam
 * tells which constructor ran. In fixed mode the parameter members stay unset; in parameter mode
 * Length and Precision stay 0, so callers must use LengthFromParam and PrecisionFromParam.
 */
namespace QuataVik.SME.Common.PersistableObject;

using QuataVik.SME.Common.Parameters;

public class NumberFieldDefinition : FieldDefinition
{
	protected ParameterDefinition<int>? _precisionParamDefinition;

	protected short _lenIntegerPart;

	public short Length { get; }

    public short Precision { get; }

	public bool IsNonNegative { get; }

    public Type? Type { get; }

	public bool PrecisionDefinedInParam { get; }

	/// <summary>
	/// Adds the integer part to the looked-up precision, for example 14 + 2 = 16. Convert.ToInt16
	/// throws if the sum exceeds the short range.
	/// </summary>
	public short LengthFromParam(IParametersService parametersService) => Convert.ToInt16(_lenIntegerPart + PrecisionFromParam(parametersService));

	/// <summary>
	/// Meant for parameter mode only; in fixed mode the definition field is null.
	/// </summary>
	public short PrecisionFromParam(IParametersService parametersService)
	{
		return (short)parametersService.GetCurrentUserIntegerParam(_precisionParamDefinition!);
	}

	public NumberFieldDefinition(string name, Func<string> captionDelegate, short length, short precision=0, bool isNonNegative=true, bool isRequired = false, Type? type=null, bool logChanges = true, Func<string>? logCaptionDelegate = null, string publicApiProperty = "")
        : base(name, captionDelegate, isRequired, logChanges, logCaptionDelegate)

    {
        Length = length;
        Precision = precision;
		IsNonNegative = isNonNegative;
		if (type != null)
		{
			Type = type;
		}
	}

	public NumberFieldDefinition(string name, Func<string> captionDelegate, short lenIntegerPart, ParameterDefinition<int>? precisionParamDefinition, bool isNonNegative = true, bool isRequired = false, Type? type = null, bool logChanges = true, Func<string>? logCaptionDelegate = null)
		: base(name, captionDelegate, isRequired, logChanges, logCaptionDelegate)
	{
		PrecisionDefinedInParam = true;
		_lenIntegerPart = lenIntegerPart;
		_precisionParamDefinition = precisionParamDefinition;
		IsNonNegative = isNonNegative;
		if (type != null)
		{
			Type = type;
		}
	}
}
