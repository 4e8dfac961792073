/*
 * Two modes, Value 0 and Name 1; the default is Value.
 */
namespace QuataVik.SME.Common.SmartEnums;

public enum SmartEnumConverterMode
{
	Value,
	Name
}
