/*
 * Shows the name of the invoice row assigned to it and raises `ButtonClick` with a `Discount`,
 * `QtyPlus` or `QtyMinus` command when the matching button is pressed. The control changes nothing
 * on the row itself; it only reports the command to its subscriber.
 */
using System.Windows;
using System.Windows.Controls;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.UI.Helpers;

namespace QuataVik.SME.Trade.UI.CustomUIElements.UserControls
{
    /// <summary>
    /// Interaction logic for SaleGoodUserControl.xaml
    /// </summary>
    public partial class SaleGoodUserControl : UserControl
    {
        /// <summary>
        /// Stays null until the `MTInvoiceSpecificationRow` setter is called.
        /// </summary>
        private MTInvoiceBase.MTInvoiceSpecificationRow _mTInvoiceSpecificationRow;

        public delegate void ButtonClickEventHandler(object sender, SaleWindowHelper.ButtonClickEventArgs e);
        public event ButtonClickEventHandler ButtonClick;

        public SaleGoodUserControl()
        {
            InitializeComponent();
            DiscountName.Text = QuataVik.SME.Trade.Common.Resources.Discount + " (%, ∑)";
            // The `NullText` values show while the name and detail boxes are empty, for example
            // before any row has been assigned.
            TB_GoodName.NullText = QuataVik.SME.Trade.Common.Resources.ValidateEmptyMtList;
            TB_GoodRowDetail.NullText = QuataVik.SME.Trade.Common.Resources.POSGoodRowDetail_NullText;
            ASFontHelper.SetFontSettings(this);
        }

        public MTInvoiceBase.MTInvoiceSpecificationRow MTInvoiceSpecificationRow
        {
            get { return _mTInvoiceSpecificationRow; }
            // The value must not be null, because `FullName` is read straight away. The name box
            // is filled only at assignment, so a later change to `FullName` on the same row does
            // not show until the row is assigned again.
            set
            {
                _mTInvoiceSpecificationRow = value;
                TB_GoodName.Text = _mTInvoiceSpecificationRow.FullName;
            }
        }

		private void BE_Discount_Click(object sender, RoutedEventArgs e)
        {
            // All three buttons send a bare command with no row data, so the subscriber has to
            // read the current row through the property.
            ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonClickEventArgs(SaleWindowHelper.ButtonCommands.Discount));
        }

        private void BE_QtyPlus_Click(object sender, RoutedEventArgs e)
        {
            ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonClickEventArgs(SaleWindowHelper.ButtonCommands.QtyPlus));
        }

        private void BE_QtyMinus_Click(object sender, RoutedEventArgs e)
        {
            ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonClickEventArgs(SaleWindowHelper.ButtonCommands.QtyMinus));
        }
    }
}
