/*
 * A WPF button pad for the touch sale window that turns each button press into one ButtonClick
 * event carrying a SaleWindowHelper.ButtonCommands value. The constructor builds the XAML tree,
 * sets captions and enabled states from Settings.ParametersService, enables the bonus button by
 * connection state, and then applies font settings. Click handlers do no sale work themselves:
 * they raise the event and leave the action to subscribers. Presses from the embedded numeric pad
 * are passed through unchanged.
 */
using System.Windows;
using System.Windows.Controls;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.CustomWindowControls;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.UI.Helpers;

namespace QuataVik.SME.Trade.UI.CustomUIElements.UserControls;

public partial class SaleTouchModeWithFavoritesAltModeButtonsPadUserControl : UserControl
{
    /// <summary>
    /// Subscribers tell buttons apart by the command in the event args rather than by the sender,
    /// so one handler can serve the whole pad.
    /// </summary>
    public delegate void ButtonClickEventHandler(object sender, SaleWindowHelper.ButtonClickEventArgs e);
    
    
    /// <summary>
    /// Raised with the null-conditional operator, so a press with no subscriber does nothing.
    /// </summary>
    public event ButtonClickEventHandler ButtonClick;

    public SaleTouchModeWithFavoritesAltModeButtonsPadUserControl()
    {
        InitializeComponent();
        // Must follow InitializeComponent, because the named buttons it sets exist only after the
        // XAML tree has been built.
        SetDefaultValuesAndStates();
        SetConnectionDependedFields();
        ASFontHelper.SetFontSettings(this);
    }

    private void SetDefaultValuesAndStates()
    {
        // True shows the save-and-print caption from Trade resources, and false shows the common
        // document-processing caption.
        ButtonSaveCaption.Text = ParametersExtensions.SaveAndPrintECR(Settings.ParametersService)
            ? Trade.Common.Resources.SaveAndPrintECR
            : SME.Common.Resources.SetDocProcess;
        // Parameters switched off leave these buttons visible but disabled, since only IsEnabled
        // is set.
        ButtonFromPrePay.IsEnabled = ParametersExtensions.MTBillUsePrePaymentShowButton(Settings.ParametersService);
        ButtonCreditSale.IsEnabled = ParametersExtensions.MTBillCreditShowButton(Settings.ParametersService);
        // Printing is enabled only when both parameters are true, so either one being false
        // disables it.
        PrintButton.IsEnabled = ParametersExtensions.AllowPrintMTCheck(Settings.ParametersService) && ParametersExtensions.MTBillPrintBillShowButton(Settings.ParametersService);
        ButtonContinue.IsEnabled = ParametersExtensions.POSContinueShowButton(Settings.ParametersService);
        ButtonDefer.IsEnabled = ParametersExtensions.POSDeferSaleShowButton(Settings.ParametersService);
    }

    private void SetConnectionDependedFields()
    {
        // The bonus button's state is set once, here at construction.
        if (Settings.IsOffline)
        {
            ButtonUseBonus.IsEnabled = false;
        }
        else
        {
            ButtonUseBonus.IsEnabled = true;
        }
    }

    #region Events

    private void ButtonUseBonus_Click(object sender, RoutedEventArgs e)
    {
        // The connection is checked again when the button is pressed, and offline this throws
        // ASException instead of raising ButtonClick.
        if (Settings.IsOffline)
        {
            throw new ASException(SME.Common.Resources.InvalidOperationForBrokenConnection);
        }

        ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonClickEventArgs(SaleWindowHelper.ButtonCommands.UseBonus));
    }

    private void PrintButton_Click(object sender, RoutedEventArgs e)
    {
        // This button sends PrintWithCount, not a plain print command.
        ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonClickEventArgs(SaleWindowHelper.ButtonCommands.PrintWithCount));
    }

    private void ButtonDefer_Click(object sender, RoutedEventArgs e)
    {
        ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonClickEventArgs(SaleWindowHelper.ButtonCommands.Defer));
    }

    private void ButtonContinue_Click(object sender, RoutedEventArgs e)
    {
        ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonClickEventArgs(SaleWindowHelper.ButtonCommands.Continue));
    }

    private void ButtonAddToBonus_Click(object sender, RoutedEventArgs e)
    {
        ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonClickEventArgs(SaleWindowHelper.ButtonCommands.AddToBonus));
    }

    private void ButtonCode_Click(object sender, RoutedEventArgs e)
    {
        ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonClickEventArgs(SaleWindowHelper.ButtonCommands.Code));
    }
    private void ButtonClearPayment_Click(object sender, RoutedEventArgs e)
    {
        ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonClickEventArgs(SaleWindowHelper.ButtonCommands.ClearPayment));
    }

    private void ButtonSave_Click(object sender, RoutedEventArgs e)
    {
        ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonClickEventArgs(SaleWindowHelper.ButtonCommands.Save));
    }

    private void ButtonFromPrePay_Click(object sender, RoutedEventArgs e)
    {
        ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonClickEventArgs(SaleWindowHelper.ButtonCommands.FromPrePay));
    }

    private void ButtonOther_Click(object sender, RoutedEventArgs e)
    {
        ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonClickEventArgs(SaleWindowHelper.ButtonCommands.Other));
    }

    private void ButtonCreditSale_Click(object sender, RoutedEventArgs e)
    {
        ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonClickEventArgs(SaleWindowHelper.ButtonCommands.CreditSale));
    }

    private void ButtonBarCode_Click(object sender, RoutedEventArgs e)
    {
        ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonClickEventArgs(SaleWindowHelper.ButtonCommands.BarCode));
    }

    private void NumericTouchPadButton_Click(object sender, SaleWindowHelper.ButtonClickEventArgs e)
    {
        // The numeric pad's original sender and args are forwarded as they are, so subscribers see
        // the inner pad as the sender rather than this control.
        ButtonClick?.Invoke(sender, e);
    }

    #endregion
}
