/*
 * Sets up the payment pad's cash and non-cash buttons in one of two layouts and forwards their
 * clicks as Cash or NotCash commands. The constructor chooses the layout once. The QR layout is
 * used only when ParametersService allows QR-code sales and the view mode equals
 * POSScreenModesSE.SampleScreen.Value; every other case gets the plain layout. Each layout swaps
 * which button of each pair is shown, realigns the info grids and moves the sum borders between
 * grid rows. In each layout, only the visible non-cash button is enabled or disabled by
 * MTBillPlCardPaymentShowButton.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.SmartEnums;
using System.Windows;
using System.Windows.Controls;
using QuataVik.SME.Core.UI.Helpers;

namespace QuataVik.SME.Trade.UI.CustomUIElements.UserControls
{
       public partial class SamplePOSSalePaymentMehtodsPadUserControl : UserControl
       {
              #region Fields

              public delegate void ButtonClickEventHandler(object sender, SaleWindowHelper.ButtonClickEventArgs e);

              #endregion

              #region .Ctor

              /// <summary>
              /// posViewMode is only compared for equality with
              /// POSScreenModesSE.SampleScreen.Value; any other string, including null, selects the
              /// plain layout.
              /// </summary>
              public SamplePOSSalePaymentMehtodsPadUserControl(string posViewMode)
              {
                     InitializeComponent();
                     SetPaymentMethodsGrid(posViewMode);
                     ASFontHelper.SetFontSettings(this);
              }

              #endregion
              #region Events

              public event ButtonClickEventHandler ButtonClick;

              #endregion

              #region EventHandlers

              private void SetPaymentMethodsGrid(string posViewMode)
              {
                     // Both conditions must hold; for example, QR sales allowed in a different
                     // screen mode still give plain buttons.
                     if (Settings.ParametersService.AllowSaleWithQRCodes() && posViewMode == POSScreenModesSE.SampleScreen.Value) // qr code buttons
                     {
                            // Collapsed removes the plain buttons from layout, so they take no
                            // space next to the QR buttons.
                            CashButton.Visibility = Visibility.Collapsed;
                            CashQRButton.Visibility = Visibility.Visible;
                            CashQRButtonCaption.Visibility = Visibility.Visible;
                            NonCashButton.Visibility = Visibility.Collapsed;
                            NonCashQRButton.Visibility = Visibility.Visible;
                            NonCashQRButtonCaption.Visibility = Visibility.Visible;

                            CashInfoGrid.VerticalAlignment = VerticalAlignment.Center;

                            NonCashInfoGrid.VerticalAlignment = VerticalAlignment.Center;

                            // In this layout each sum border shrinks to the single row 3 and sits
                            // at its top, below the centred info grids.
                            Grid.SetRow(CashSummTextBorder, 3);
                            Grid.SetRowSpan(CashSummTextBorder, 1);
                            CashSummTextBorder.VerticalAlignment = VerticalAlignment.Top;
                            Grid.SetRow(NonCashSummTextBorder, 3);
                            Grid.SetRowSpan(NonCashSummTextBorder, 1);
                            NonCashSummTextBorder.VerticalAlignment = VerticalAlignment.Top;

                            // Only the QR non-cash button's enabled state is set here; the
                            // collapsed plain NonCashButton keeps whatever state it already had.
                            NonCashQRButton.IsEnabled = Settings.ParametersService.MTBillPlCardPaymentShowButton();
                     }
                     else // simple buttons
                     {
                            CashButton.Visibility = Visibility.Visible;
                            CashQRButton.Visibility = Visibility.Collapsed;
                            // QR captions are Hidden rather than Collapsed, so they still reserve
                            // their space in the grid.
                            CashQRButtonCaption.Visibility = Visibility.Hidden;
                            NonCashButton.Visibility = Visibility.Visible;
                            NonCashQRButton.Visibility = Visibility.Collapsed;
                            NonCashQRButtonCaption.Visibility = Visibility.Hidden;

                            CashInfoGrid.VerticalAlignment = VerticalAlignment.Bottom;

                            NonCashInfoGrid.VerticalAlignment = VerticalAlignment.Top;

                            // Row 0 with a span of 4 makes each sum border cover rows 0 through 3
                            // and stretch over the whole column.
                            Grid.SetRow(CashSummTextBorder, 0);
                            Grid.SetRowSpan(CashSummTextBorder, 4);
                            CashSummTextBorder.VerticalAlignment = VerticalAlignment.Stretch;
                            Grid.SetRow(NonCashSummTextBorder, 0);
                            Grid.SetRowSpan(NonCashSummTextBorder, 4);
                            NonCashSummTextBorder.VerticalAlignment = VerticalAlignment.Stretch;

                            // The same parameter that gates the QR non-cash button gates the plain
                            // one in this layout.
                            NonCashButton.IsEnabled = Settings.ParametersService.MTBillPlCardPaymentShowButton();
                     }
              }
              /// <summary>
              /// Raises NotCash for subscribers; with none, the click has no effect.
              /// </summary>
              private void ButtonNotCash_Click(object sender, RoutedEventArgs e)
              {
                     if (ButtonClick != null)
                            ButtonClick(this, new SaleWindowHelper.ButtonClickEventArgs(SaleWindowHelper.ButtonCommands.NotCash));
              }
              /// <summary>
              /// Raises Cash for subscribers; with none, the click has no effect.
              /// </summary>
              private void ButtonCash_Click(object sender, RoutedEventArgs e)
              {
                     if (ButtonClick != null)
                            ButtonClick(this, new SaleWindowHelper.ButtonClickEventArgs(SaleWindowHelper.ButtonCommands.Cash));
              }
              #endregion
       }
}
