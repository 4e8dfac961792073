/*
 * Shows the sale window's header strip. The constructor colours a connection indicator and labels
 * it online or offline from the global settings. The close button raises ButtonClick with the Exit
 * command, so the host decides what closing does. The indicator is set once at construction, so a
 * later change of IsOffline or IsDarkTheme shows only in a newly built control.
 */
using QuataVik.SME.Core.UI.CustomWindowControls;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.UI.Helpers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using static QuataVik.SME.Core.UI.Settings;
using static QuataVik.SME.Trade.UI.Helpers.SaleWindowHelper;
using QuataVik.SME.Trade.Common.Helpers;
using QuataVik.SME.Common;
using QuataVik.SME.Trade.Common;

namespace QuataVik.SME.Trade.UI.CustomUIElements.UserControls
{
	
	public partial class SaleHeaderUserControl : UserControl
	{
		/// <summary>
		/// Subscribers receive the control as sender and a ButtonClickEventArgs that names the
		/// requested command.
		/// </summary>
		public delegate void ButtonClickEventHandler(object sender, ButtonClickEventArgs e);
		public event ButtonClickEventHandler ButtonClick;

		public SaleHeaderUserControl()
		{
			InitializeComponent();
			if (QuataVik.SME.Core.UI.Settings.IsOffline)
			{
				// Border and background get the same brush, one value per theme, so the indicator
				// shows as a filled block; the offline and online branches differ only in brush
				// values and caption text.
				ConnectionIndicatorBorder.BorderBrush = QuataVik.SME.Core.UI.Settings.IsDarkTheme ? (SolidColorBrush)new BrushConverter().ConvertFrom("#fb7376") : (SolidColorBrush)new BrushConverter().ConvertFrom("#dd0326");
				ConnectionIndicatorBorder.Background = QuataVik.SME.Core.UI.Settings.IsDarkTheme ? (SolidColorBrush)new BrushConverter().ConvertFrom("#fb7376") : (SolidColorBrush)new BrushConverter().ConvertFrom("#dd0326");
                    ConnectionIndicatorTextBlock.Text = SME.Common.Resources.Offline.ToUpper();
			}
			else
			{
				ConnectionIndicatorBorder.BorderBrush = QuataVik.SME.Core.UI.Settings.IsDarkTheme ? (SolidColorBrush)new BrushConverter().ConvertFrom("#4fad77") : (SolidColorBrush)new BrushConverter().ConvertFrom("#3E7337");
				ConnectionIndicatorBorder.Background = QuataVik.SME.Core.UI.Settings.IsDarkTheme ? (SolidColorBrush)new BrushConverter().ConvertFrom("#4fad77") : (SolidColorBrush)new BrushConverter().ConvertFrom("#3E7337");
                    ConnectionIndicatorTextBlock.Text = SME.Common.Resources.Online.ToUpper();
			}
				

			ASFontHelper.SetFontSettings(this);
		}

		private void CloseTitleButton_Click(object sender, RoutedEventArgs e)
		{			
			// With no subscriber, the null-conditional call does nothing and the click is ignored.
			ButtonClick?.Invoke(this, new ButtonClickEventArgs(ButtonCommands.Exit));
		}
	}
}
