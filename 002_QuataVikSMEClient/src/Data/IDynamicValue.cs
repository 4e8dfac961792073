/*
 * Lets a caller read a value by name as an object without knowing the implementing type.
 */
namespace QuataVik.SME.Client.Data;

public interface IDynamicValue
{
	object GetDynamicValue(string name);
}
