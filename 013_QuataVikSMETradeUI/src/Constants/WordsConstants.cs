/*
 * Struct that holds a single string constant for the word OK.
 */
namespace QuataVik.SME.Trade.UI.Constants
{
	public struct WordsConstants
	{
		public const string OK = "OK";
    }
}
