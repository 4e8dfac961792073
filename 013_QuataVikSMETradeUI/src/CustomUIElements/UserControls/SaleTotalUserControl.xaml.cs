/*
 * Sets the localized captions of the sale totals panel and starts with three of its rows hidden;
 * this control writes no amounts itself.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Common;
using System.Windows;
using System.Windows.Controls;

namespace QuataVik.SME.Trade.UI.CustomUIElements.UserControls
{
    public partial class SaleTotalUserControl : UserControl
    {
        public SaleTotalUserControl()
        {
            InitializeComponent();

            TB_TotalCaption.Text = SME.Common.Resources.Total;
            TB_DiscountCaption.Text = SME.Trade.Common.Resources.DiscountShort;
            TB_CashCaption.Text = SME.Common.Resources.CashSum;
            TB_NoCashCaption.Text = SME.Common.Resources.PlCardSum;
            TB_FromBonusCaption.Text = SME.Trade.Common.Resources.PaidByBonus;
            TB_MustPayCaption.Text = SME.Trade.Common.Resources.ForPay;
            TB_FromPrepayCaption.Text = SME.Trade.Common.Resources.PrePayment;
            TB_CreditSaleCaption.Text = SME.Trade.Common.Resources.CreditSale;

            // Zero height collapses rows 3, 4 and 5 of the Totals grid but keeps their elements,
            // so giving a row a non-zero height shows it again; these indexes must match the row
            // order declared in the XAML.
            Totals.RowDefinitions[3].Height = new GridLength(0);
            Totals.RowDefinitions[4].Height = new GridLength(0);
            Totals.RowDefinitions[5].Height = new GridLength(0);

            ASFontHelper.SetFontSettings(this);
        }
    }
}
