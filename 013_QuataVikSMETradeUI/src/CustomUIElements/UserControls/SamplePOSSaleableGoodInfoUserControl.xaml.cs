/*
 * Shows the name of one invoice specification row and raises ButtonClick with the Discount,
 * QtyPlus, QtyMinus or QTY command when the matching button is tapped. The control only displays
 * the row it is given and never changes it, so any discount or quantity change is left to whoever
 * handles the event.
 */
using QuataVik.SME.Core.UI.Helpers;
using static QuataVik.SME.Trade.Common.Models.Documents.MTInvoiceBase;
using static QuataVik.SME.Trade.UI.Helpers.SaleWindowHelper;
using SaleWindowHelper = QuataVik.SME.Trade.UI.Helpers.SaleWindowHelper;
using System.Windows;
using System.Windows.Controls;

namespace QuataVik.SME.Trade.UI.CustomUIElements.UserControls
{
    /// <summary>
    /// Interaction logic for SamplePOSSaleableGoodInfoUserControl.xaml
    /// </summary>
    public partial class SamplePOSSaleableGoodInfoUserControl : UserControl
    {
        public delegate void ButtonClickEventHandler(
            object sender,
            SaleWindowHelper.ButtonClickEventArgs e);

        public event ButtonClickEventHandler ButtonClick;

        /// <summary>
        /// Backing field for MTInvoiceSpecificationRow; it stays null until the property is first
        /// assigned.
        /// </summary>
        private MTInvoiceSpecificationRow _mTInvoiceSpecificationRow;

        public SamplePOSSaleableGoodInfoUserControl()
        {
            InitializeComponent();

            // The discount label is built from the localized resource text followed by a fixed
            // suffix for percent and sum.
            DiscountName.Text = QuataVik.SME.Trade.Common.Resources.Discount + " (%, ∑)";

            ASFontHelper.SetFontSettings(this);
        }

        public MTInvoiceSpecificationRow MTInvoiceSpecificationRow
        {
            get { return _mTInvoiceSpecificationRow; }
            // Assigning the row copies its FullName into TB_GoodName once, so the value must not
            // be null, and later changes to that row's name are not shown until it is assigned
            // again.
            set
            {
                _mTInvoiceSpecificationRow = value;

                TB_GoodName.Text = _mTInvoiceSpecificationRow.FullName;
            }
        }

        /// <summary>
        /// Every button handler sends this control as the sender with a fixed command, and nothing
        /// happens when ButtonClick has no subscribers.
        /// </summary>
        private void BE_Discount_Click(object sender, RoutedEventArgs e)
        {
            ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonClickEventArgs(ButtonCommands.Discount));
        }

        private void BE_QtyPlus_Click(object sender, RoutedEventArgs e)
        {
            ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonClickEventArgs(ButtonCommands.QtyPlus));
        }

        private void BE_QtyMinus_Click(object sender, RoutedEventArgs e)
        {
            ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonClickEventArgs(ButtonCommands.QtyMinus));
        }

        private void ButtonQTY_Click(object sender, RoutedEventArgs e)
        {
            ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonClickEventArgs(ButtonCommands.QTY));
        }
    }
}
