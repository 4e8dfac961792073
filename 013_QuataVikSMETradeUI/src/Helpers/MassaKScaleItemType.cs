/*
 * Item kind codes for Massa-K scales, numbered from 0, unlike ScaleItemType, which starts at 1.
 */
namespace QuataVik.SME.Trade.UI.Helpers
{
	public enum MassaKScaleItemType
	{
		Weight = 0, // Կշռովի
		Piece = 1 // Հատովի
	}
}
