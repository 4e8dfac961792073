/*
 * Shows a touch-friendly template picker that also lets the user choose how many copies to print.
 * It extends the generic grid dialog by adding a copy-count label, a plus button and a minus
 * button to the right-hand button panel, and keeps the count as text in a TextBlock. When the
 * selection is confirmed, the base class records the focused row and closes the dialog.
 * ButtonClick is then raised with that row's Name and the parsed count.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.CustomWindowControls;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.UI.Helpers;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI
{
    public class PrintTemplateTouchGridControl : TouchGridControl<QuataVik.SME.Core.UI.DropDownsData.TemplateDataProvider.DataRow>
    {
        private CWCSimpleButton _qtyPlusButton;
        private CWCSimpleButton _qtyMinusButton;
        /// <summary>
        /// Holds the copy count as text. It starts at "1", and the click handlers and ProcessOK
        /// parse it back as a 16-bit integer each time.
        /// </summary>
        private TextBlock _printCountTextBlock;

        public event ButtonClickEventHandler ButtonClick;

        /// <summary>
        /// The generic base constructor calls InitializeComponent, so the override below runs
        /// before this empty body. The fixed name string becomes both the window Name and the
        /// registry subkey where sizes are saved.
        /// </summary>
        public PrintTemplateTouchGridControl(Window windowOwner, Template dropDownView) : base(windowOwner, dropDownView, "PrintTeplateSelectTouchDialog")
        {
        }

        /// <summary>
        /// The base layout must be built first because ButtonsPanelGrid and EmptyRow are created
        /// there. Giving EmptyRow a height of 30 opens a gap between these extra controls and the
        /// Exit button in row 8.
        /// </summary>
        protected override void InitializeComponent()
        {
            base.InitializeComponent();
            AddPrintCount();
            AddButtonQtyPlus();
            AddButtonQtyMinus();
            EmptyRow.Height = new GridLength(30);
        }

        private void AddPrintCount()
        {
            var textBlock = new TextBlock {Text = TradeResources.PrintCopies, FontSize = 14, Margin = new Thickness(5, 10, 5, 0)};
            Grid.SetColumn(textBlock, 1);
            Grid.SetRow(textBlock, 1);
            ButtonsPanelGrid.Children.Add(textBlock);

            // Shares column 1, row 1 with the label. The 80-pixel left margin places the number
            // beside the label text instead of on top of it.
            _printCountTextBlock = new TextBlock { Text = "1", FontSize = 14, Margin = new Thickness(80, 10, 5, 0)};
            Grid.SetColumn(_printCountTextBlock, 1);
            Grid.SetRow(_printCountTextBlock, 1);
            ButtonsPanelGrid.Children.Add(_printCountTextBlock);

        }

        private void AddButtonQtyPlus()
        {
            _qtyPlusButton = new CWCSimpleButton
            {
                Name = "QtyPlusButton",
                Height = 40,
                Margin = new Thickness(5, 10, 5, 0),
                UseLayoutRounding = true,
                Content = TradeResources.QtyPlus
            };
            _qtyPlusButton.Click += QtyPlusButton_Click;

            Grid.SetColumn(_qtyPlusButton, 1);
            Grid.SetRow(_qtyPlusButton, 2);
            ButtonsPanelGrid.Children.Add(_qtyPlusButton);
        }

        private void AddButtonQtyMinus()
        {
            _qtyMinusButton = new CWCSimpleButton
            {
                Name = "QtyMinusButton",
                Height = 40,
                Margin = new Thickness(5, 10, 5, 0),
                UseLayoutRounding = true,
                Content = TradeResources.QtyMinus
            };
            _qtyMinusButton.Click += QtyMinusButton_Click;

            Grid.SetColumn(_qtyMinusButton, 1);
            Grid.SetRow(_qtyMinusButton, 3);
            ButtonsPanelGrid.Children.Add(_qtyMinusButton);
        }

        private void QtyPlusButton_Click(object sender, RoutedEventArgs e)
        {
            // Parses the current text and writes back one more, so "5" becomes "6".
            _printCountTextBlock.Text = (Convert.ToInt16(_printCountTextBlock.Text) + 1).ToString();
        }

        private void QtyMinusButton_Click(object sender, RoutedEventArgs e)
        {
            var curValue =  Convert.ToInt16(_printCountTextBlock.Text);
            // Keeps the count at 1 or more: at "1" the click does nothing, and "3" becomes "2".
            if (curValue > 1) _printCountTextBlock.Text = (curValue - 1).ToString();
        }

        protected override void ProcessOK()
        {
            try
            {
                // Runs first so that SelectedRow holds the focused row before the event reads its
                // Name. An exception from either step goes to the shared error handler and is not
                // propagated.
                base.ProcessOK();
                ButtonClick?.Invoke(this, new SaleWindowHelper.PrintButtonClickEventArgs(SelectedRow.Name, Convert.ToInt16(_printCountTextBlock.Text)));
            }
            catch (Exception ex)
            {
                QuataVik.SME.Core.UI.Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// Subscribers receive the chosen template's Name and the copy count through
        /// PrintButtonClickEventArgs.
        /// </summary>
        public delegate void ButtonClickEventHandler(object sender, SaleWindowHelper.PrintButtonClickEventArgs e);

    }
}
