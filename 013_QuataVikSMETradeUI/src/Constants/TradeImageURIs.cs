/*
 * Image file names used by the trade UI, kept as compile-time constants: discount table and
 * keyboard switch icons, a bill background, a zoom icon, an application image and pictures of
 * scale models.
 */
namespace QuataVik.SME.Trade.UI.Constants
{
	public static class TradeImageURIs
	{
		public const string TableDiscount16 = "table_discount_16.svg";
		
		public const string TableDiscount32 = "table_discount_32.svg";

		public const string KeyboardSwitch1_32 = "keyboard_switch_1_32.svg";

		public const string KeyboardSwitch2_32 = "keyboard_switch_2_32.svg";

		public const string BillBackgroundAM = "Bill_Background_AM.svg";

		public const string ZoomIn = "zoom_in_staticColors.svg";

		public const string ASTrade128 = "ASTrade_128.png";
		
		public const string Scale_CAS_CL = "scale_CAS_CL.png";
		
		public const string Scale_DIGI_SM = "scale_DIGI_SM.png";

		public const string Scale_Massa_K = "scale_Massa-K.png";

		public const string Scale_Mertech_M = "scale_Mertech_M.png";

		public const string Scale_TM_A_1 = "scale_TM_A.png";

		/// <summary>
		/// Ends with a slash, so it can be put directly in front of a file name with no separator
		/// added.
		/// </summary>
		public const string ScalesFolder = "Scales/";
	}
}
