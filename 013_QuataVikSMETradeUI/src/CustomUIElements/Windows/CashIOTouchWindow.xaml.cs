/*
 * Touch window for entering a cash amount with an on-screen keypad. Keypad buttons edit the
 * CashAmount text. Print and OK both validate that text as a number, store it in Amount and close
 * with DialogResult true; they differ only in that OK sets Print to false first.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using DevExpress.Xpf.Core;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.UI.Helpers;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.CustomUIElements.Windows;

public partial class CashIOTouchWindow : ThemedWindow
{
    public decimal Amount { get; set; }
    /// <summary>
    /// Defaults to true; only OK clears it.
    /// </summary>
    public bool Print { get; set; } = true;

    public CashIOTouchWindow(Window owner)
    {
        InitializeComponent();
        Owner = owner;
        this.CashAmount.Focus();

        this.SetFontSettings();
    }

    private void ExitButton_Click(object sender, RoutedEventArgs e)
    {
        Close();
    }

    private void PrintButton_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            // Non-numeric input raises an ASException, which the catch passes to the error handler
            // while the window stays open.
            if (!this.CashAmount.Text.Trim().IsNumeric())
                throw new ASException(CommonResources.IsNotNumeric);

            // Convert.ToDecimal parses with the current culture's separators.
            Amount = Convert.ToDecimal(this.CashAmount.Text.Trim());

            DialogResult = true;
            Close();
        }
        catch (Exception ex)
        {
            QuataVik.SME.Core.UI.Settings.ErrorHandler(ex);
        }
        finally
        {
            // Runs on success and failure alike, so a rejected entry has to be typed again.
            this.CashAmount.Text = "";
            this.CashAmount.Focus();
        }
    }

    private void OKButton_Click(object sender, RoutedEventArgs e)
    {
        Print = false;
        // Shares validation and closing with the Print path.
        PrintButton_Click(sender, e);
    }

    #region SearchNumericTouchPadControl
    private void NumericTouchPadControlButton_Click(object sender, SaleWindowHelper.ButtonClickEventArgs e)
    {
        if (e.ButtonCommand == SaleWindowHelper.ButtonCommands.C)
        {
            ReleaseCButton();
            return;
        }
        if (e.ButtonCommand == SaleWindowHelper.ButtonCommands.BackSpace)
        {
            ReleaseBackButton();
            return;
        }

        // Only numeric keys append text; any other command does nothing here.
        if (e.ButtonCommand == SaleWindowHelper.ButtonCommands.Numeric)
            ForwardSymbolToSearchPanel((e as SaleWindowHelper.ButtonNumericClickEventArgs).ButtonText);

    }
    private void ReleaseCButton()
    {
        this.CashAmount.Focus();
        this.CashAmount.Text = "";
    }

    private void ReleaseBackButton()
    {
        if (this.CashAmount.Text.Length > 0)
        {
            string str = this.CashAmount.Text;
            this.CashAmount.Text = "";
            this.CashAmount.Focus();

            // Drops the last character: '12.5' becomes '12.'.
            this.CashAmount.Text = str.Left(str.Length - 1);
        }
    }

    private void ForwardSymbolToSearchPanel(string value)
    {
        string str = this.CashAmount.Text;
        this.CashAmount.Text = "";
        this.CashAmount.Focus();

        // The pressed key's text is appended to the end, so '12' plus '5' gives '125'.
        this.CashAmount.Text = str + value;
    }
    #endregion
}
