/*
 * Fills the four caption text blocks from localized resource strings, adding " (" after the
 * discount label and ": " after the three bonus labels so each reads as a label before its value.
 */
using System.Windows.Controls;
using QuataVik.SME.Core.UI.Helpers;

namespace QuataVik.SME.Trade.UI.CustomUIElements.UserControls
{
    /// <summary>
	/// Interaction logic for SaleBonusInfoUserControl.xaml
	/// </summary>
	public partial class SaleBonusInfoUserControl : UserControl
	{
		public SaleBonusInfoUserControl()
		{
			InitializeComponent();
			TB_DiscountCaption.Text = Common.Resources.DiscountShort + " (";
	        TB_BonusCaption.Text= Common.Resources.AccumulatedBonusShort + ": ";
	        TB_AccumulatedBonusCaption.Text= Common.Resources.CalcBonusesShort + ": ";
	        TB_AddedBonusCaption.Text = Common.Resources.AddToBonusShort + ": ";
            ASFontHelper.SetFontSettings(this);
		}
	}
}
