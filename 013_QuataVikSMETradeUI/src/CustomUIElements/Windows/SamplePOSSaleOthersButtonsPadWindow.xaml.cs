/*
 * Pop-up pad of extra sale actions. The constructor sets button visibility and enablement from
 * parameters and connection state. Each button handler closes the pad, then raises one of four
 * events carrying a SaleWindowHelper command for the owner to act on. Most commands go through
 * ButtonClick, while tax code, buyer search and last ECR check have their own events. When online,
 * the pad may also fetch and show the cash desk balance while it opens.
 */
using System;
using System.Windows;
using System.Windows.Input;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common;
using static QuataVik.SME.Trade.Common.CommonConst;
using QuataVik.SME.Trade.UI.Helpers;

namespace QuataVik.SME.Trade.UI.CustomUIElements.Windows
{
	public partial class SamplePOSSaleOthersButtonsPadWindow
	{
		/// <summary>
		/// Raised for the commands with no dedicated event; every handler here passes null as the
		/// numeric argument.
		/// </summary>
		public delegate void ButtonClickEventHandler(object sender, SaleWindowHelper.ButtonNumericClickEventArgs e);
		public event ButtonClickEventHandler? ButtonClick;

		public delegate void TaxCodeButtonClickEventHandler(object sender, SaleWindowHelper.ButtonClickEventArgs e);
		public event TaxCodeButtonClickEventHandler? TaxCodeButtonClick;

		public delegate void FindBuyerButtonClickEventHandler(object sender, SaleWindowHelper.ButtonClickEventArgs e);
		public event FindBuyerButtonClickEventHandler? FindBuyerButtonClick;

		public delegate void LastCheckECRButtonClickEventHandler(object sender, SaleWindowHelper.ButtonClickEventArgs e);
		public event LastCheckECRButtonClickEventHandler? LastCheckECRButtonClick;

		public SamplePOSSaleOthersButtonsPadWindow(Window ownerWindow)
		{
			// InitializeComponent must run first because the later steps set properties on the
			// controls it creates; fonts are applied last.
			InitializeComponent();
			Owner = ownerWindow;
			ConstructUI();
			SetConnectionDependedFields();
			ASFontHelper.SetFontSettings(this);
		}

		private void ConstructUI()
		{
			SetPlacesOfControls();
		}


		private void SetPlacesOfControls()
		{
			// The e-mark button shows only when marking is used and the parameter for showing its
			// button is on.
			if (!Settings.ParametersService.UseMarking() || !Settings.ParametersService.EMarkReceiptShowButton())
				EMarkReceiptButton.Visibility = Visibility.Collapsed;
			else
				EMarkReceiptButton.Visibility = Visibility.Visible;
		}

		private void SetConnectionDependedFields()
		{
			// Offline disables server-dependent buttons; the buyer search and tax code rule
			// further down applies in both states.
			if (Settings.IsOffline)
			{
				CashInButton.IsEnabled = false;
				CashOutButton.IsEnabled = false;
				NewBuyer.IsEnabled = false;
				SalesDocumentsHistoryButton.IsEnabled = false;
				EMarkReceiptButton.IsEnabled = false;
			}
			else
			{
				if (Settings.ParametersService.ShowCashDeskAmount())
				{
					// Reads the balance of the default cash account as of the server's current
					// date; this server call runs while the window is being built.
					var summCurrSummNccPair = TradeSettings.CreateTradeClient().CommonServices.GetAccRem(AccountingsTypes.Cash, Settings.ParametersService.DefaultCash(), -1, "AMD", TradeSettings.CreateTradeClient().CommonServices.GetServerDate().ToDateOnly());
					AvailableCash.Text = QuataVik.SME.Trade.Common.Resources.InCashDesk + " = ";
					AvailableCashAmount.Text = summCurrSummNccPair.SummNcc.CurrencyFormat() + " ";
					CurCode.Text = QuataVik.SME.Common.Resources.DramWordSmallLetter;
				}

				if (!Settings.ParametersService.AllowPOSCashInOut())
				{
					CashInButton.IsEnabled = false;
					CashOutButton.IsEnabled = false;
				}

				// Set both ways, so the parameter can also enable the button.
				NewBuyer.IsEnabled = Settings.ParametersService.AllowToRegisterNewBuyer();
			}
			if (!Settings.ParametersService.AllowPOSChooseBuyer())
			{
				FindBuyerButton.IsEnabled = false;
				TaxCodeButton.IsEnabled = false;
			}
		}
		
		private void NewBuyer_Click(object sender, RoutedEventArgs e)
		{
			// NewBuyer is also disabled offline; this check still throws ASException if the
			// handler runs then.
			if (Settings.IsOffline)
				throw new ASException(QuataVik.SME.Common.Resources.InvalidOperationForBrokenConnection);
			// The pad closes before the event is raised, so subscribers act after it is dismissed;
			// every button handler here keeps this order.
			Close();
			ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonNumericClickEventArgs(SaleWindowHelper.ButtonCommands.NewBuyer, null));
		}

		private void EMarkReceiptButton_Click(object sender, RoutedEventArgs e)
		{
			if (Settings.IsOffline)
				throw new ASException(QuataVik.SME.Common.Resources.InvalidOperationForBrokenConnection);
			Close();
			ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonNumericClickEventArgs(SaleWindowHelper.ButtonCommands.EMarkReceipt, null));
		}

		private void SalesDocumentsHistoryButton_Click(object sender, RoutedEventArgs e)
		{
			Close();
			ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonNumericClickEventArgs(SaleWindowHelper.ButtonCommands.SalesDocumentsHistory, null));
		}

		private void PrePayECRButton_Click(object sender, RoutedEventArgs e)
		{
			// The prepayment buttons stay enabled offline, so this check is what blocks them
			// there.
			if (Settings.IsOffline)
				throw new ASException(QuataVik.SME.Common.Resources.InvalidOperationForBrokenConnection);
			Close();
			ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonNumericClickEventArgs(SaleWindowHelper.ButtonCommands.PrePayECR, null));
		}

		private void CashInButton_Click(object sender, RoutedEventArgs e)
		{
			if (Settings.IsOffline)
				throw new ASException(QuataVik.SME.Common.Resources.InvalidOperationForBrokenConnection);
			Close();
			ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonNumericClickEventArgs(SaleWindowHelper.ButtonCommands.CashIn, null));
		}

		private void CashOutButton_Click(object sender, RoutedEventArgs e)
		{
			if (Settings.IsOffline)
				throw new ASException(QuataVik.SME.Common.Resources.InvalidOperationForBrokenConnection);
			Close();
			ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonNumericClickEventArgs(SaleWindowHelper.ButtonCommands.CashOut, null));
		}

		private void PrePayReturnECRButton_Click(object sender, RoutedEventArgs e)
		{
			if (Settings.IsOffline)
				throw new ASException(QuataVik.SME.Common.Resources.InvalidOperationForBrokenConnection);

			Close();
			ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonNumericClickEventArgs(SaleWindowHelper.ButtonCommands.PrePayRetECR, null));
		}
		private void TaxCodeButton_Click(object sender, RoutedEventArgs e)
		{
			Close();
			TaxCodeButtonClick?.Invoke(this, new SaleWindowHelper.ButtonClickEventArgs(SaleWindowHelper.ButtonCommands.TaxCode));
		}

		private void FindBuyerButton_Click(object sender, RoutedEventArgs e)
		{
			Close();
			FindBuyerButtonClick?.Invoke(this, new SaleWindowHelper.ButtonClickEventArgs(SaleWindowHelper.ButtonCommands.FindBuyer));
		}

		private void LastECRCheckButton_Click(object sender, RoutedEventArgs e)
		{
			Close();
			LastCheckECRButtonClick?.Invoke(this, new SaleWindowHelper.ButtonClickEventArgs(SaleWindowHelper.ButtonCommands.LastECRCheck));
		}

		private void SaleOtherTouchButtonsPadWindow_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				if (e.Key == Key.Enter)
				{
					// Setting DialogResult closes a window shown with ShowDialog and makes
					// ShowDialog return false; on a window not shown modally WPF throws
					// InvalidOperationException, which the catch passes to Settings.ErrorHandler.
					DialogResult = false;
					e.Handled = true;
				}
			}
			catch (Exception error)
			{
				Settings.ErrorHandler(error);
			}
		}
	}
}
