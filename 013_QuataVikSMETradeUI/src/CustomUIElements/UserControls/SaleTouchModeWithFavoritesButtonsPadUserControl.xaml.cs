/*
 * Turns taps on a touch-mode sale button pad into ButtonCommands values and raises them through
 * the ButtonClick event, leaving the owning sale window to act on each command. Each click handler
 * wraps its fixed command in a new ButtonClickEventArgs and sends this control as the sender. The
 * one exception is the nested numeric pad, whose events are passed on unchanged. The constructor
 * builds the XAML elements first, then sets captions and enabled states from
 * Settings.ParametersService, then applies the shared font settings.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.CustomWindowControls;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Parameters;
using static QuataVik.SME.Trade.UI.Helpers.SaleWindowHelper;
using SaleWindowHelper = QuataVik.SME.Trade.UI.Helpers.SaleWindowHelper;
using System.Windows;
using System.Windows.Controls;

namespace QuataVik.SME.Trade.UI.CustomUIElements.UserControls
{
    /// <summary>
    /// Interaction logic for SaleTouchModeWithFavoritesButtonsPadUserControl.xaml
    /// </summary>
    public partial class SaleTouchModeWithFavoritesButtonsPadUserControl : UserControl
    {
        public delegate void ButtonClickEventHandler(object sender, ButtonClickEventArgs e);

        /// <summary>
        /// Every handler raises this through a null-conditional call, so when nothing has
        /// subscribed a tap simply does nothing.
        /// </summary>
        public event ButtonClickEventHandler ButtonClick;

        public SaleTouchModeWithFavoritesButtonsPadUserControl()
        {
            InitializeComponent();

            // This must run after InitializeComponent, because the named buttons and captions it
            // sets exist only once the XAML has been loaded.
            SetDefaultValuesAndStates();

            ASFontHelper.SetFontSettings(this);
        }

        private void SetDefaultValuesAndStates()
        {
            // The Save caption switches to the save-and-print text when that parameter is on;
            // otherwise it shows the general document-processing text.
            ButtonSaveCaption.Text = (Settings.ParametersService.SaveAndPrintECR()) ? QuataVik.SME.Trade.Common.Resources.SaveAndPrintECR : QuataVik.SME.Common.Resources.SetDocProcess;
            // Each optional button stays visible but is disabled when its parameter returns false,
            // so the pad layout does not shift between configurations.
            ButtonNotCash.IsEnabled = Settings.ParametersService.MTBillPlCardPaymentShowButton();
            PrintECRCheckButton.IsEnabled = Settings.ParametersService.MTBillPrintECRCheckShowButton();
            ButtonReturn.IsEnabled = Settings.ParametersService.MTBillReturnBillShowButton();
            ButtonContinue.IsEnabled = Settings.ParametersService.POSContinueShowButton();
            ButtonDefer.IsEnabled = Settings.ParametersService.POSDeferSaleShowButton();
            ButtonCard.IsEnabled = Settings.ParametersService.POSPartnerCardShowButton();

            // A non-blank electronic scale type swaps the QTY caption for the quantity/weight
            // label; a null, empty or whitespace type keeps the caption defined in XAML.
            if (!string.IsNullOrWhiteSpace(ElScaleInfo.GetInstance().ElScaleType))
            {
                ButtonQTYCaption.Text = QuataVik.SME.Trade.Common.Resources.QuantityWeightShort;
            }
        }

        private void PrintECRCheckButton_Click(object sender, RoutedEventArgs e)
        {
            ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonClickEventArgs(ButtonCommands.PrintCheck));
        }

        private void ButtonReturn_Click(object sender, RoutedEventArgs e)
        {
            ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonClickEventArgs(ButtonCommands.Return));
        }

        private void ButtonDefer_Click(object sender, RoutedEventArgs e)
        {
            ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonClickEventArgs(ButtonCommands.Defer));
        }

        private void ButtonContinue_Click(object sender, RoutedEventArgs e)
        {
            ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonClickEventArgs(ButtonCommands.Continue));
        }

        private void ButtonCard_Click(object sender, RoutedEventArgs e)
        {
            ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonClickEventArgs(ButtonCommands.Card));
        }

        private void ButtonClearPayment_Click(object sender, RoutedEventArgs e)
        {
            ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonClickEventArgs(ButtonCommands.ClearPayment));
        }

        private void ButtonNotCash_Click(object sender, RoutedEventArgs e)
        {
            ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonClickEventArgs(ButtonCommands.NotCash));
        }

        private void ButtonCash_Click(object sender, RoutedEventArgs e)
        {
            ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonClickEventArgs(ButtonCommands.Cash));
        }

        private void ButtonSave_Click(object sender, RoutedEventArgs e)
        {
            ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonClickEventArgs(ButtonCommands.Save));
        }

        private void ButtonSelectMT_Click(object sender, RoutedEventArgs e)
        {
            ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonClickEventArgs(ButtonCommands.SelectMT));
        }
        private void ButtonOther_Click(object sender, RoutedEventArgs e)
        {
            ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonClickEventArgs(ButtonCommands.Other));
        }

        private void ButtonQTY_Click(object sender, RoutedEventArgs e)
        {
            ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonClickEventArgs(ButtonCommands.QTY));
        }

        /// <summary>
        /// Sender and arguments are passed on as received, so for these commands subscribers see
        /// the numeric pad as the sender rather than this control.
        /// </summary>
        private void NumericTouchPadButton_Click(object sender, SaleWindowHelper.ButtonClickEventArgs e)
        {
            ButtonClick?.Invoke(sender, e);
        }
    }
}
