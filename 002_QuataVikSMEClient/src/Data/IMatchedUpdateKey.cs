/*
 * Lets a row report whether a given key object identifies it.
 */
namespace QuataVik.SME.Client.Data;

public interface IMatchedUpdateKey
{
	bool Matched(object key);
}
