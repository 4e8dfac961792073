/*
 * Bonus account operation kinds; the eleven members take values zero to ten.
 */
namespace QuataVik.Cloud.Client.Discount
{
	/// <summary>Операция по бонусному счету</summary>
	public enum OpType
	{
		Accumulate,
		Accumulation,
		Add,
		Added,
		Correction,
		Debit,
		PayByBonus,
		RESTORECASH,
		Spend,
		Use,
		WITHDRAW
	}
}
