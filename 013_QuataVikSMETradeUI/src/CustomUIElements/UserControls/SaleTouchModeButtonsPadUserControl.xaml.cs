/*
 * A touch-mode button pad for the sale screen that turns each button press into one command raised
 * through the single ButtonClick event. The constructor reads the parameter service, the scale
 * info singleton and the offline flag once. It uses them to set captions and to enable or disable
 * buttons, then applies the font settings. Each click handler only raises ButtonClick with its own
 * ButtonCommands value. Clicks from the nested numeric pad are passed on unchanged. The host that
 * subscribes to ButtonClick does the actual sale work.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.CustomWindowControls;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.UI.Converters;
using QuataVik.SME.Trade.UI.Helpers;
using CommunityToolkit.Mvvm.Input;
using DevExpress.Xpf.Core;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using static QuataVik.SME.Trade.UI.Helpers.SaleWindowHelper;

namespace QuataVik.SME.Trade.UI.CustomUIElements.UserControls;

/// <summary>
/// Interaction logic for SaleTouchModeButtonsPadUserControl.xaml
/// </summary>
public partial class SaleTouchModeButtonsPadUserControl : UserControl
{
    /// <summary>
    /// Every button reports through this one delegate type, so a subscriber tells buttons apart by
    /// the command carried in ButtonClickEventArgs.
    /// </summary>
    public delegate void ButtonClickEventHandler(object sender, ButtonClickEventArgs e);
    /// <summary>
    /// With no subscriber, each ?.Invoke below does nothing, so clicks are silently dropped.
    /// </summary>
    public event ButtonClickEventHandler ButtonClick;

    #region Constructors

    public SaleTouchModeButtonsPadUserControl()
    {
        // Must run first, because the named buttons and captions used by the next two calls are
        // created here.
        InitializeComponent();
        // Parameters and connection state are read only at construction; later changes are not
        // reflected until a new pad is created.
        SetDefaultValuesAndStates();
        SetConnectionDependedFields();

        ASFontHelper.SetFontSettings(this);
    }

    /// <summary>
    /// Sets the captions and enabled states of the buttons
    /// depending on the parameters
    /// </summary>
    private void SetDefaultValuesAndStates()
    {
        // A non-blank scale type switches the QTY caption to the weight wording; a blank or
        // whitespace type leaves the caption from the XAML.
        if (!string.IsNullOrWhiteSpace(ElScaleInfo.GetInstance().ElScaleType))
        {
            ButtonQTYCaption.Text = QuataVik.SME.Trade.Common.Resources.QuantityWeightShort;
        }

        // When saving also prints to the ECR, the Save button says so; otherwise it shows the
        // plain document-processing caption.
        ButtonSaveCaption.Text = Settings.ParametersService.SaveAndPrintECR() ? QuataVik.SME.Trade.Common.Resources.SaveAndPrintECR : QuataVik.SME.Common.Resources.SetDocProcess;
        // Buttons switched off here stay visible but disabled, so their click handlers cannot fire
        // from the UI.
        ButtonNotCash.IsEnabled = Settings.ParametersService.MTBillPlCardPaymentShowButton();
        ButtonFromPrePay.IsEnabled = Settings.ParametersService.MTBillUsePrePaymentShowButton();
        ButtonCreditSale.IsEnabled = Settings.ParametersService.MTBillCreditShowButton();
        // Printing needs both the general print permission and the button's own visibility
        // parameter; either one being false disables it.
        PrintButton.IsEnabled = Settings.ParametersService.AllowPrintMTCheck() && Settings.ParametersService.MTBillPrintBillShowButton();
        PrintECRCheckButton.IsEnabled = Settings.ParametersService.MTBillPrintECRCheckShowButton();
        ButtonReturn.IsEnabled = Settings.ParametersService.MTBillReturnBillShowButton();
        ButtonMTFavorites.IsEnabled = Settings.ParametersService.MTBillFavoritesShowButton();
        ButtonContinue.IsEnabled = Settings.ParametersService.POSContinueShowButton();
        ButtonDefer.IsEnabled = Settings.ParametersService.POSDeferSaleShowButton();
        ButtonCard.IsEnabled = Settings.ParametersService.POSPartnerCardShowButton();
    }

    /// <summary>
    /// Sets enabled state of elements depending on whether the connection to the server is broken
    /// </summary>
    private void SetConnectionDependedFields()
    {
        // The bonus button depends on the server connection, so it is disabled while offline.
        if (Settings.IsOffline)
        {
            ButtonUseBonus.IsEnabled = false;
        }
        else
        {
            ButtonUseBonus.IsEnabled = true;
        }
    }

    #endregion

    #region EventHandlers

    #region Buttons Effects

    private void ButtonUseBonus_Click(object sender, RoutedEventArgs e)
    {
        // Checked again at click time because the enabled state was fixed at construction, while
        // the connection may have dropped since. An ASException is thrown and no command is
        // raised.
        if (Settings.IsOffline)
        {
            throw new ASException(QuataVik.SME.Common.Resources.InvalidOperationForBrokenConnection);
        }
        ButtonClick?.Invoke(this, new ButtonClickEventArgs(ButtonCommands.UseBonus));
    }

    private void ExitButton_Click(object sender, RoutedEventArgs e)
    {
        ButtonClick?.Invoke(this, new ButtonClickEventArgs(ButtonCommands.Exit));
    }

    private void PrintButton_Click(object sender, RoutedEventArgs e)
    {
        // The print button maps to PrintWithCount, not to a plain print command.
        ButtonClick?.Invoke(this, new ButtonClickEventArgs(ButtonCommands.PrintWithCount));
    }

    private void PrintECRCheckButton_Click(object sender, RoutedEventArgs e)
    {
        // The ECR check button raises PrintCheck, which is separate from the print button's
        // command.
        ButtonClick?.Invoke(this, new ButtonClickEventArgs(ButtonCommands.PrintCheck));
    }

    private void ButtonReturn_Click(object sender, RoutedEventArgs e)
    {
        ButtonClick?.Invoke(this, new ButtonClickEventArgs(ButtonCommands.Return));
    }

    private void ButtonDefer_Click(object sender, RoutedEventArgs e)
    {
        ButtonClick?.Invoke(this, new ButtonClickEventArgs(ButtonCommands.Defer));
    }

    private void ButtonContinue_Click(object sender, RoutedEventArgs e)
    {
        ButtonClick?.Invoke(this, new ButtonClickEventArgs(ButtonCommands.Continue));
    }

    private void ButtonCard_Click(object sender, RoutedEventArgs e)
    {
        ButtonClick?.Invoke(this, new ButtonClickEventArgs(ButtonCommands.Card));
    }
    private void ButtonAddToBonus_Click(object sender, RoutedEventArgs e)
    {
        ButtonClick?.Invoke(this, new ButtonClickEventArgs(ButtonCommands.AddToBonus));
    }

    private void ButtonCode_Click(object sender, RoutedEventArgs e)
    {
        ButtonClick?.Invoke(this, new ButtonClickEventArgs(ButtonCommands.Code));
    }

    private void ButtonBarCode_Click(object sender, RoutedEventArgs e)
    {
        ButtonClick?.Invoke(this, new ButtonClickEventArgs(ButtonCommands.BarCode));
    }

    private void ButtonQTY_Click(object sender, RoutedEventArgs e)
    {
        // The same QTY command is raised whether the caption shows quantity or weight.
        ButtonClick?.Invoke(this, new ButtonClickEventArgs(ButtonCommands.QTY));
    }
    private void ButtonPrice_Click(object sender, RoutedEventArgs e)
    {
        ButtonClick?.Invoke(this, new ButtonClickEventArgs(ButtonCommands.Price));
    }
    private void ButtonClearPayment_Click(object sender, RoutedEventArgs e)
    {
        ButtonClick?.Invoke(this, new ButtonClickEventArgs(ButtonCommands.ClearPayment));
    }

    private void ButtonNotCash_Click(object sender, RoutedEventArgs e)
    {
        ButtonClick?.Invoke(this, new ButtonClickEventArgs(ButtonCommands.NotCash));
    }

    private void ButtonCash_Click(object sender, RoutedEventArgs e)
    {
        ButtonClick?.Invoke(this, new ButtonClickEventArgs(ButtonCommands.Cash));
    }

    private void ButtonSave_Click(object sender, RoutedEventArgs e)
    {
        // Save raises one command; whether it also prints to the ECR is left to the subscriber,
        // matching the caption chosen at construction.
        ButtonClick?.Invoke(this, new ButtonClickEventArgs(ButtonCommands.Save));
    }

    private void ButtonMTFavorites_Click(object sender, RoutedEventArgs e)
    {
        ButtonClick?.Invoke(this, new ButtonClickEventArgs(ButtonCommands.MTFavorites));
    }

    private void ButtonSelectMT_Click(object sender, RoutedEventArgs e)
    {
        ButtonClick?.Invoke(this, new ButtonClickEventArgs(ButtonCommands.SelectMT));
    }

    private void ButtonFromPrePay_Click(object sender, RoutedEventArgs e)
    {
        ButtonClick?.Invoke(this, new ButtonClickEventArgs(ButtonCommands.FromPrePay));
    }

    private void ButtonOther_Click(object sender, RoutedEventArgs e)
    {
        ButtonClick?.Invoke(this, new ButtonClickEventArgs(ButtonCommands.Other));
    }

    private void ButtonCreditSale_Click(object sender, RoutedEventArgs e)
    {
        ButtonClick?.Invoke(this, new ButtonClickEventArgs(ButtonCommands.CreditSale));
    }

    private void ButtonSaleConsultant_click(object sender, RoutedEventArgs e)
    {
        // Raises SaleConsultant, which has no enable rule in the constructor, so it stays in its
        // XAML state.
        ButtonClick?.Invoke(this, new ButtonClickEventArgs(ButtonCommands.SaleConsultant));
    }

    #endregion Buttons Events

    #region NumericTouchPad Effects

    private void NumericTouchPad_ButtonClick(object sender, ButtonClickEventArgs e)
    {
        // The numeric pad's own sender and event args are forwarded, so subscribers see the
        // numeric pad rather than this control as the sender.
        ButtonClick?.Invoke(sender, e);
    }

    #endregion NumericTouchPad Effects

    #endregion EventHandlers
}
