/*
 * Byte kinds None 0, Simple 1 and Complex 2; the default is None.
 */
namespace QuataVik.SME.Common.Enums;

public enum POExtendableType : byte
{
	None = 0,
	Simple = 1,
	Complex = 2
}
