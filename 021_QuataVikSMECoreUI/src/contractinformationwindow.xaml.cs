/*
 * Fills a contract information window from the login service and the constructor arguments, then
 * handles its two buttons. The pay-order button runs a delegate supplied by the caller and closes
 * the window only if the window is no longer active. The payment-details button opens a report
 * viewer and always closes the window.
 */
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI.CustomWindowControls;
using QuataVik.SME.Core.UI.Helpers;
using System;
using System.Windows;
namespace QuataVik.SME.Core.UI;
/// <summary>
/// Interaction logic for ContractInformationWindow.xaml
/// </summary>
public partial class ContractInformationWindow
{
    #region Constructor
    /// <summary>
    /// Shows the licence key, contract expiry date, days left and renewal amount; the pay-order
    /// button appears only for the Quatavik and Server system types.
    /// </summary>
    public ContractInformationWindow(int dayRemains, decimal nextPayAmount,ContractInformationWindowDelegate createPayOrderDelegate =null)
    {
        InitializeComponent();
        // The hosting environment becomes the owner window of this dialog.
        Owner = Settings.HostingEnvironment;
        // The tool-window style is applied only when the Windows 11 theme is off.
        if (!Settings.IsWin11Theme)
        {
            WindowStyle = WindowStyle.ToolWindow;
        }
        TBLicense.Text = Settings.LoginService.Key;
        // A null expiration date leaves the field empty; otherwise the date is converted to
        // DateOnly and formatted as day, month, year.
        TBExpirationDate.Text = Settings.LoginService.ContractExpirationDate!=null? ((DateOnly)Settings.LoginService.ContractExpirationDate.ToDateOnly()).FormatDDMMYY() : "";
        // The amount is formatted with CurrencyFormat(16, 2) and followed by a space and the
        // currency word from resources.
        TBReNewalAmount.Text = nextPayAmount.CurrencyFormat(16, 2) + " " + Common.Resources.DramWordSmallLetter;
        TBDays.Text = dayRemains.ToString();
        ASFontHelper.SetFontSettings(this);
        CreatePayOrderDelegate = createPayOrderDelegate;
        CreatePayOrdButton.Visibility = Settings.SystemType == Common.SystemTypes.QuataVik || Settings.SystemType == Common.SystemTypes.Server ? Visibility.Visible : Visibility.Collapsed;
    }

    #endregion



    #region Properties
    /// <summary>
    /// Set only in the constructor and may be null, which the click handler allows for by using
    /// ?.Invoke.
    /// </summary>
    public  ContractInformationWindowDelegate CreatePayOrderDelegate { get;  }
    #endregion
    #region Methods

    #endregion
    #region Events
    private void CreatePayOrdButton_Click(object sender, RoutedEventArgs e)
    {
        CreatePayOrderDelegate?.Invoke();
        e.Handled = true;
        // The window closes only if it lost activation while the delegate ran; otherwise it stays
        // open.
        if (!IsActive)
        {
            Close();
        }
    } 
    private void GetPaymentDetailsButton_Click(object sender, RoutedEventArgs e)
    {
        GetPaymentDetailsReportViewer getPaymentDetailsReportViewer = new GetPaymentDetailsReportViewer();
        // The viewer is shown non-modally, so this window closes right after it opens.
        getPaymentDetailsReportViewer.Show(false, true);
        e.Handled = true;
        Close();
    }
    #endregion
}
