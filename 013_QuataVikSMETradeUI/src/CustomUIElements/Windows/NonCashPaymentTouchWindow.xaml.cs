/*
 * A touch dialog that collects a bank-card payment amount and lets the user pick one of the POS
 * terminals set up for the default cash desk. The constructor takes the amount, payment type,
 * payment method and acquiring partner and contract from the caller. It labels the terminal
 * buttons from the cash desk's NonCashInfoDict entries 5 to 8 and shows the partner caption with
 * the terminal type. Pressing a terminal button replaces the acquiring data and payment type with
 * the chosen entry's values. Confirming parses the sum field into Amount and closes the dialog
 * with DialogResult true, after which the caller reads the public properties.
 */
using static QuataVik.SME.Common.Constants.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Constants;
using QuataVik.SME.Core.UI.CustomWindowControls;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.UI.Helpers;
using static QuataVik.SME.Trade.UI.Helpers.SaleWindowHelper;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

namespace QuataVik.SME.Trade.UI.CustomUIElements.Windows;

public partial class NonCashPaymentTouchWindow
{
    /// <summary>
    /// These values are set by the constructor, replaced when a terminal button is pressed, and
    /// normalised on confirm; the caller reads them after the dialog closes.
    /// </summary>
    public NonCashPaymentTypeForSaleWindow NonCashPaymentType { get; private set; }
    public short NonCashPaymentMethod { get; private set; }
    public string AcquaringContract { get; private set; }
    public string AcquaringPartner { get; private set; }
    public decimal Amount { get; private set; }
    /// <summary>
    /// Only a terminal button whose partner is found in the cache sets these two fields; otherwise
    /// they keep their initial or previous values.
    /// </summary>
    public string POSTerminalID { get; set; } = "";
    public string POSTerminalAddress { get; set; } = "";
    
    /// <summary>
    /// Holds the default cash desk code, read once in the constructor; the constructor,
    /// OnPOSTerminalButtonPress and SetAcquiringInfo all look up the cash cache row with it.
    /// </summary>
    private string _cashDesk = "";
    public NonCashPaymentTouchWindow(Window windowOwner, bool isSaleDocument, decimal amount, short nonCashPaymentMethod, NonCashPaymentTypeForSaleWindow nonCashPaymentTypeForSaleWindow, string bankAcquiringPartner, string bankAcquiringContract)
    {
        InitializeComponent();
        Owner = windowOwner;
        Amount = amount;
        // This must run before the cash lookup below, which uses _cashDesk as its key.
        _cashDesk = Settings.ParametersService.DefaultCash();
        this.NonCashPaymentType = nonCashPaymentTypeForSaleWindow;
        this.NonCashPaymentMethod = nonCashPaymentMethod;
        this.AcquaringContract = bankAcquiringContract;
        this.AcquaringPartner = bankAcquiringPartner;
        // decimal.ToString() uses the current culture, matching the current-culture
        // decimal.TryParse used when the field is read back.
        SumPopupCalcEdit.Text = amount.ToString();

        var cash = TradeSettings.TradeCacheService.Cash.GetItem(_cashDesk, false);
        if(cash != null)
        {
            Common.Models.Caches.CashCacheRow.NonCashInfo nonCashInfo = null;

            // Keys 5, 6, 7 and 8 correspond to POS1–POS4 and to the BankCardWithPOS1–4 button
            // names handled in OnPOSTerminalButtonPress; a missing key leaves that caption
            // unchanged.
            if (cash.NonCashInfoDict.TryGetValue(5, out nonCashInfo))
            {
                POS1Caption.Text = nonCashInfo.Caption;
                nonCashInfo = null;
            }
            if (cash.NonCashInfoDict.TryGetValue(6, out nonCashInfo))
            {
                POS2Caption.Text = nonCashInfo.Caption;
                nonCashInfo = null;
            }
            if (cash.NonCashInfoDict.TryGetValue(7, out nonCashInfo))
            {
                POS3Caption.Text = nonCashInfo.Caption;
                nonCashInfo = null;
            }
            if (cash.NonCashInfoDict.TryGetValue(8, out nonCashInfo))
            {
                POS4Caption.Text = nonCashInfo.Caption;
                nonCashInfo = null;
            }
        }

        // If the caller's partner code is not in the cache, both the acquiring label and the
        // terminal label are cleared below.
        var partner = TradeSettings.TradeCacheService.Partner.GetItem(AcquaringPartner, false);
        string posTerminalType = "";

        // The codes "1", "2" and "4" match the Device codes handled in OnPOSTerminalButtonPress;
        // any other type, including BankCardWithNoPOS, leaves posTerminalType empty, so no
        // bracketed suffix is added.
        switch (NonCashPaymentType)
        {
            case NonCashPaymentTypeForSaleWindow.BankCardWithECRPOS:
                posTerminalType = POSTerminalHelpers.GetPOSTerminalTypeCaptionByCode("1");
                break;
            case NonCashPaymentTypeForSaleWindow.BankCardWithIngenicoPOS:
                posTerminalType = POSTerminalHelpers.GetPOSTerminalTypeCaptionByCode("2");
                break;
            case NonCashPaymentTypeForSaleWindow.BankCardWithFeitianPOS:
                posTerminalType = POSTerminalHelpers.GetPOSTerminalTypeCaptionByCode("4");
                break;
        }


        if (partner != null)
        {
            POSTerminal.Text = Common.Resources.POSTerminal;
            AcquaringInfo.Text = partner.Caption;
            if (!string.IsNullOrWhiteSpace(posTerminalType))
                AcquaringInfo.Text += " (" + posTerminalType + ")";
        }
        else
        {
            AcquaringInfo.Text = "";
            POSTerminal.Text = "";
        }

        SumPopupCalcEdit.Focus();
        ASFontHelper.SetFontSettings(this);
    }

    private void ExitButton_Click(object sender, RoutedEventArgs e)
    {
        DialogResult = false;
    }

    private void POSTerminal_Click(object sender, RoutedEventArgs e)
    {
        OnPOSTerminalButtonPress(sender);
    }

    private void OKButton_Click(object sender, RoutedEventArgs e)
    {
        this.OnConfirmButtonPress();
    }

    /// <summary>
    /// C clears the field and BackSpace removes its last character; every other command is cast to
    /// ButtonNumericClickEventArgs, and its text is forwarded to the sum field with the argument 2.
    /// </summary>
    private void NumericTouchPadControlButton_Click(object sender, ButtonClickEventArgs e)
    {
        if (e.ButtonCommand == ButtonCommands.C)
        {
            this.ReleaseCButton();
            return;
        }
        if (e.ButtonCommand == ButtonCommands.BackSpace)
        {
            this.ReleaseBackButton();
            return;
        }
        Helpers.UIHelper.ForwardSymbolFromPadToTextEditPanel(this.SumPopupCalcEdit, ((ButtonNumericClickEventArgs)e).ButtonText, 2);
    }

    /// <summary>
    /// Selects the terminal, then confirms. OnConfirmButtonPress throws ASException when the sum
    /// text is not numeric.
    /// </summary>
    private void POSTerminal_DoubleClick(object sender, MouseButtonEventArgs e)
    {
        OnPOSTerminalButtonPress(sender);
        OnConfirmButtonPress();
    }

    private void NonCashPaymentTouchWindow_KeyDown(object sender, KeyEventArgs e)
    {
        try
        {
            if (HotKeys.Single.Escape.Matches(this, e))
            {
                DialogResult = false;
                e.Handled = true;
                return;
            }

            // With a POS type, Enter re-parses the amount, and a parse error is only reported, so
            // the dialog still closes with true. With BankCardWithNoPOS, Amount is forced to 0.
            // Unlike OnConfirmButtonPress, this path does not clear the partner or contract when
            // the amount is zero.
            if (HotKeys.Single.Enter.Matches(this, e))
            {
                if (NonCashPaymentType != NonCashPaymentTypeForSaleWindow.BankCardWithNoPOS)
                    this.ValidateAmount();
                else
                    Amount = 0;
                e.Handled = true;
                DialogResult = true;
                return;
            }

            // Ctrl+Enter uses the full confirm path; an ASException it throws is caught and
            // reported by the handler below.
            if(HotKeys.WithModifier.Control_Enter.Matches(this, e))
            {
                e.Handled = true;
                this.OnConfirmButtonPress();
                return;
            }

        }
        catch (Exception ex)
        {
            Settings.ErrorHandler(ex, true);
        }
    }

    /// <summary>
    /// For example, with an ECR type, text "12.50" sets Amount to 12.50 and DialogResult to true.
    /// Text "0" switches the type to BankCardWithNoPOS and clears the partner and contract. Text
    /// "abc" sets Amount to 0 (the TryParse default) and throws, so DialogResult is not set.
    /// </summary>
    private void OnConfirmButtonPress()
    {
        if (!decimal.TryParse(SumPopupCalcEdit.Text.Trim(), out decimal resultAmount))
        {
            Amount = resultAmount;
            throw new ASException(Common.Resources.IsNotNumeric);
        }

        Amount = resultAmount;

        if (Amount == 0 || NonCashPaymentType == NonCashPaymentTypeForSaleWindow.BankCardWithNoPOS)
        {
            NonCashPaymentType = NonCashPaymentTypeForSaleWindow.BankCardWithNoPOS;
            AcquaringContract = "";
            AcquaringPartner = "";
            Amount = 0;
        }

        DialogResult = true;
    }

    private void OnPOSTerminalButtonPress(object sender)
    {
        // A direct cast: sender must be a CWCSimpleButton, and only the names BankCardWithPOS1 to
        // BankCardWithPOS4 select an entry.
        CWCSimpleButton button = (CWCSimpleButton)sender;
        var cash = TradeSettings.TradeCacheService.Cash.GetItem(_cashDesk, false);
        
        if (button != null && cash != null)
        {
            // terminalType starts at "0". An unknown button name, a missing entry or an uncached
            // partner therefore ends in BankCardWithNoPOS, and NonCashPaymentMethod and
            // POSTerminalID keep their previous values.
            string terminalType = "0";
            string partner = "";
            Common.Models.Caches.CashCacheRow.NonCashInfo nonCashInfo = null;

            switch (button.Name)
            {
                case "BankCardWithPOS1":
                    cash.NonCashInfoDict.TryGetValue(5, out nonCashInfo); break;
                case "BankCardWithPOS2":
                    cash.NonCashInfoDict.TryGetValue(6, out nonCashInfo); break;
                case "BankCardWithPOS3":
                    cash.NonCashInfoDict.TryGetValue(7, out nonCashInfo); break;
                case "BankCardWithPOS4":
                    cash.NonCashInfoDict.TryGetValue(8, out nonCashInfo); break;
            }

            if (nonCashInfo != null)
            {
                var _part = TradeSettings.TradeCacheService.Partner.GetItem(nonCashInfo.Partner, false);
                if (_part != null)
                {
                    partner = _part.Caption;
                    AcquaringPartner = _part.PartCode;
                    AcquaringContract = nonCashInfo.Contract;
                    terminalType = nonCashInfo.Device;
                    NonCashPaymentMethod = nonCashInfo.ECRPaymentMethod;
                    POSTerminalID = nonCashInfo.POSTerminalID;
                    POSTerminalAddress = nonCashInfo.POSTerminalAddress;
                }
                else
                {
                    AcquaringPartner = "";
                    AcquaringContract = "";
                }
            }

            // Device codes other than 0, 1, 2 and 4 leave NonCashPaymentType as it was.
            switch (terminalType)
            {
                case "0":
                    NonCashPaymentType = NonCashPaymentTypeForSaleWindow.BankCardWithNoPOS;
                    break;
                case "1":
                    NonCashPaymentType = NonCashPaymentTypeForSaleWindow.BankCardWithECRPOS;
                    break;
                case "2":
                    NonCashPaymentType = NonCashPaymentTypeForSaleWindow.BankCardWithIngenicoPOS;
                    break;
                case "4":
                    NonCashPaymentType = NonCashPaymentTypeForSaleWindow.BankCardWithFeitianPOS;
                    break;
            }

            // An empty partner caption, from a missing entry or an uncached partner, clears both
            // labels.
            if (!string.IsNullOrWhiteSpace(partner))
            {
                POSTerminal.Text = Common.Resources.POSTerminal;
                AcquaringInfo.Text = partner;
                if (terminalType != "0")
                    AcquaringInfo.Text += " (" + POSTerminalHelpers.GetPOSTerminalTypeCaptionByCode(terminalType) + ")";
            }
            else
            {
                AcquaringInfo.Text = "";
                POSTerminal.Text = "";
            }
        }

        // This runs even when the cash row is missing, so the amount is always refreshed from the
        // field; a parse error is reported, not thrown.
        ValidateAmount();
    }

    /// <summary>
    /// For example, text "125" becomes "12"; the field is emptied and focused before the shortened
    /// text is set. Empty text is left alone.
    /// </summary>
    private void ReleaseBackButton()
    {
        if (SumPopupCalcEdit.Text.Length > 0)
        {
            string text = SumPopupCalcEdit.Text;
            SumPopupCalcEdit.Text = "";
            SumPopupCalcEdit.Focus();
            SumPopupCalcEdit.Text = text.Left(text.Length - 1);
        }

    }

    private void ReleaseCButton()
    {
        SumPopupCalcEdit.Focus();
        SumPopupCalcEdit.Text = "";
    }

    /// <summary>
    /// This uses the same parsing as OnConfirmButtonPress, but catches the exception and reports it
    /// through ErrorHandler so the caller continues. On failure, Amount becomes 0.
    /// </summary>
    private void ValidateAmount()
    {
        try
        {
            if (!decimal.TryParse(SumPopupCalcEdit.Text.Trim(), out decimal resultAmount))
            {
                Amount = resultAmount;
                throw new ASException(Common.Resources.IsNotNumeric);
            }
            Amount = resultAmount;
        }
        catch (Exception ex)
        {
            Settings.ErrorHandler(ex, true);
        }
    }

    /// <summary>
    /// Takes the contract and partner from the cash desk's entry with key 0, or clears both when
    /// that entry or the cash row is missing. It then shows the partner caption without a terminal
    /// type and clears the terminal label; the nonCashType argument is not read.
    /// </summary>
    private void SetAcquiringInfo(NonCashPaymentTypeForSaleWindow nonCashType)
    {
        var Cash = TradeSettings.TradeCacheService.Cash.GetItem(_cashDesk, false);
        Common.Models.Caches.CashCacheRow.NonCashInfo nonCashInfo = null;

        if (Cash != null)
        {
            Cash.NonCashInfoDict.TryGetValue(0, out nonCashInfo);
            if (nonCashInfo != null)
            {
                AcquaringContract = nonCashInfo.Contract;
                AcquaringPartner = nonCashInfo.Partner;
            }
        }

        if (nonCashInfo == null)
        {
            AcquaringContract = "";
            AcquaringPartner = "";
        }

        var partner = TradeSettings.TradeCacheService.Partner.GetItem(AcquaringPartner, false);

        if (partner != null)
            AcquaringInfo.Text = partner.Caption;
        else
            AcquaringInfo.Text = "";

        POSTerminal.Text = "";
    }

}
