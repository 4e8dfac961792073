/*
 * Identifies which input is focused. None sits mid-list, so the members after it get implicit
 * values 7 and 8.
 */
namespace QuataVik.SME.Trade.UI.CustomUIElements.Windows
{
    public enum CurrentFocusedElement
	{
		Name,
		PhoneNumber,
		EmailAddress,
		DiscountCardCode,
		DiscountPercent,
		BonusPercent,
        None,
		Group,
		Birthday
	}
}
