/*
 * General scale item kind with weight as 1 and piece as 2, so its values differ from the 0-based
 * Massa-K codes.
 */
namespace QuataVik.SME.Trade.UI.Helpers
{
	public enum ScaleItemType
	{
		Weight = 1,
		Piece = 2
	}
}
