/*
 * Builds the sale screen's header, which shows a connection indicator and passes clicks on its
 * close button to whoever subscribes. The indicator is set once in the constructor from
 * Settings.IsOffline and Settings.IsDarkTheme. One colour pair is used offline and another online,
 * each with a dark-theme variant, along with an upper-cased resource caption and an SVG icon.
 * Because nothing here sets the indicator again, a later change of connection state does not show
 * until a new header is created. The close handler raises ButtonClick with the Exit command, and
 * the subscriber decides what Exit does.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.UI.Helpers;
using System.Windows;
using System.Windows.Controls;

namespace QuataVik.SME.Trade.UI.CustomUIElements.UserControls
{
       public partial class SamplePOSSaleHeaderUserControl : UserControl
       {
              #region Fields

              /// <summary>
              /// Handlers receive this control as sender and arguments carrying a
              /// SaleWindowHelper.ButtonCommands value.
              /// </summary>
              public delegate void ButtonClickEventHandler(object sender, SaleWindowHelper.ButtonClickEventArgs e);

              #endregion

              #region .Ctor

              public SamplePOSSaleHeaderUserControl()
              {
                     InitializeComponent();

                     // Settings is read only at this point, so the indicator shows the state as it
                     // was when the control was built.
                     if (Settings.IsOffline)
                     {
                            // BorderBrush and Background get the same colour, so the border is
                            // drawn as a single solid badge.
                            ConnectionIndicatorBorder.BorderBrush = Settings.IsDarkTheme ? (System.Windows.Media.SolidColorBrush)new System.Windows.Media.BrushConverter().ConvertFrom("#fb7376") : (System.Windows.Media.SolidColorBrush)new System.Windows.Media.BrushConverter().ConvertFrom("#dd0326");
                            ConnectionIndicatorBorder.Background = Settings.IsDarkTheme ? (System.Windows.Media.SolidColorBrush)new System.Windows.Media.BrushConverter().ConvertFrom("#fb7376") : (System.Windows.Media.SolidColorBrush)new System.Windows.Media.BrushConverter().ConvertFrom("#dd0326");
                            ConnectionIndicatorTextBlock.Text = SME.Common.Resources.Offline.ToUpper();
                            ConnectionIndicatorImage.Source = ImageService.GetImage("pos_disconnect_32.svg");

                     }
                     else
                     {
                            ConnectionIndicatorBorder.BorderBrush = Settings.IsDarkTheme ? (System.Windows.Media.SolidColorBrush)new System.Windows.Media.BrushConverter().ConvertFrom("#4fad77") : (System.Windows.Media.SolidColorBrush)new System.Windows.Media.BrushConverter().ConvertFrom("#217346");
                            ConnectionIndicatorBorder.Background = Settings.IsDarkTheme ? (System.Windows.Media.SolidColorBrush)new System.Windows.Media.BrushConverter().ConvertFrom("#4fad77") : (System.Windows.Media.SolidColorBrush)new System.Windows.Media.BrushConverter().ConvertFrom("#217346");
                            ConnectionIndicatorTextBlock.Text = SME.Common.Resources.Online.ToUpper();
                            ConnectionIndicatorImage.Source = ImageService.GetImage("pos_connect_32.svg");
                     }

                     // Font settings are applied last, after the indicator text and image are
                     // already set.
                     ASFontHelper.SetFontSettings(this);
              }

              #endregion
              #region Events

              public event ButtonClickEventHandler ButtonClick;

              #endregion

              #region EventHandlers

              private void CloseTitleButton_Click(object sender, RoutedEventArgs e)
              {
                     // With no subscribers the click is ignored; invoking the null delegate would
                     // throw a NullReferenceException.
                     if (ButtonClick != null)
                            ButtonClick(this, new SaleWindowHelper.ButtonClickEventArgs(SaleWindowHelper.ButtonCommands.Exit));
              }
              #endregion
       }
}
