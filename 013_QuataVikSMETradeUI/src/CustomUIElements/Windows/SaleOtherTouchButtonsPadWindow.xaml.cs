/*
 * A touch pad window that offers extra sale actions: cash in and out, sales history, new or found
 * buyer, marking receipt, ECR prepayment and its return, tax code and last ECR check. The
 * constructor enables, disables or hides buttons from Settings.IsOffline and parameter-service
 * flags, and when online it may ask the server for the cash desk balance. A click handler that
 * passes its offline check closes the window and then raises one of four events with a
 * ButtonCommands value, so the subscribing owner performs the action. Enter is marked handled and
 * sets DialogResult to false.
 */
using System;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using System.Windows;
using QuataVik.SME.Core.UI.CustomWindowControls;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.UI.Helpers;
using System.Windows.Input;
using DevExpress.Xpf.Core;

using static QuataVik.SME.Trade.UI.Helpers.SaleWindowHelper;

using CommonResources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.CustomUIElements.Windows
{
	/// <summary>
	/// Interaction logic for SaleOtherTouchButtonsPadWindow.xaml
	/// </summary>
	public partial class SaleOtherTouchButtonsPadWindow : ThemedWindow
	{
		public SaleOtherTouchButtonsPadWindow(Window ownerWindow)
		{
			InitializeComponent();
			Owner = ownerWindow;
			// Runs after InitializeComponent because it reads and changes the named controls; any
			// server or parameter failure inside it is not caught here and escapes the
			// constructor.
			SetConnectionDependedFields();

			ASFontHelper.SetFontSettings(this);
		}

		/// <summary>
		/// Offline, every server-dependent button is disabled; online, each one depends on its own
		/// parameter flag. The buyer and marking checks at the end run in both modes.
		/// </summary>
		private void SetConnectionDependedFields()
		{
			// Если нет соединения с сервером,
			// то не даем возможность выполнения операций, требующих подключения к серверу
			if (Settings.IsOffline)
			{
				CashInButton.IsEnabled = false;
				CashOutButton.IsEnabled = false;
				SalesDocumentsHistoryButton.IsEnabled = false;
				NewBuyer.IsEnabled = false;
				EMarkReceiptButton.IsEnabled = false;
				PrePayECRButton.IsEnabled = false;
				PrePayReturnECRButton.IsEnabled = false;
			}
			else
			{
				if (Settings.ParametersService.ShowCashDeskAmount())
				{
					// Makes two server calls through separate trade clients, one for the server
					// date and one for the cash account remainder in "AMD" for the default cash
					// desk on that date.
					var summCurrSummNccPair = TradeSettings.CreateTradeClient().CommonServices.GetAccRem(CommonConst.AccountingsTypes.Cash, Settings.ParametersService.DefaultCash(), -1, "AMD", TradeSettings.CreateTradeClient().CommonServices.GetServerDate().ToDateOnly());
					AvailableCash.Text = $"{TradeResources.InCashDesk} = ";
					// Only the SummNcc part of the returned pair is shown, formatted as currency
					// and followed by the dram word.
					AvailableCashAmount.Text = $"{summCurrSummNccPair.SummNcc.CurrencyFormat()} ";
					CurCode.Text = CommonResources.DramWordSmallLetter;
				}

				if (!Settings.ParametersService.AllowPOSCashInOut())
				{
					CashInButton.IsEnabled = false;
					CashOutButton.IsEnabled = false;
				}

				// Assigned directly, so the flag can disable the button and also leave it enabled.
				NewBuyer.IsEnabled = Settings.ParametersService.AllowToRegisterNewBuyer();

				if (!Settings.ParametersService.AllowPOSPrePaymentECRCheck())
				{
					PrePayECRButton.IsEnabled = false;
					PrePayReturnECRButton.IsEnabled = false;
				}
			}

			// FindBuyer and TaxCode need no server, so their handlers skip the offline check and
			// only this flag controls them.
			if (!Settings.ParametersService.AllowPOSChooseBuyer())
			{
				FindBuyerButton.IsEnabled = false;
				TaxCodeButton.IsEnabled = false;
			}

			// Collapsed rather than disabled, so the button takes no layout space; offline it was
			// already disabled above and is hidden here as well.
			if (!Settings.ParametersService.UseMarking() || !Settings.ParametersService.EMarkReceiptShowButton())
			{
				EMarkReceiptButton.Visibility = Visibility.Collapsed;
			}
		}

		/// <summary>
		/// Shared by the six server-related buttons; each sends its own command with a null second
		/// argument.
		/// </summary>
		public delegate void ButtonClickEventHandler(object sender, ButtonNumericClickEventArgs e);

		public event ButtonClickEventHandler ButtonClick;

		private void NewBuyer_Click(object sender, RoutedEventArgs e)
		{
			if (Settings.IsOffline)
			{
				// Repeats the disabled state as a guard, so an offline click raises ASException
				// and neither closes the window nor raises the event.
				throw new ASException(CommonResources.InvalidOperationForBrokenConnection);
			}

			// The window closes before the event fires, so the subscriber acts on the command with
			// the pad already closed.
			Close();
			ButtonClick?.Invoke(this, new ButtonNumericClickEventArgs(ButtonCommands.NewBuyer, null));
		}

		private void EMarkReceiptButton_Click(object sender, RoutedEventArgs e)
		{
			if (Settings.IsOffline)
			{
				throw new ASException(CommonResources.InvalidOperationForBrokenConnection);
			}

			Close();
			ButtonClick?.Invoke(this, new ButtonNumericClickEventArgs(ButtonCommands.EMarkReceipt, null));
		}

		/// <summary>
		/// Has no offline guard and relies on the button being disabled offline.
		/// </summary>
		private void SalesDocumentsHistoryButton_Click(object sender, RoutedEventArgs e)
		{
			Close();
			ButtonClick?.Invoke(this, new ButtonNumericClickEventArgs(ButtonCommands.SalesDocumentsHistory, null));
		}

		private void PrePayECRButton_Click(object sender, RoutedEventArgs e)
		{
			if (Settings.IsOffline)
			{
				throw new ASException(CommonResources.InvalidOperationForBrokenConnection);
			}

			Close();
			ButtonClick?.Invoke(this, new ButtonNumericClickEventArgs(ButtonCommands.PrePayECR, null));
		}

		private void CashInButton_Click(object sender, RoutedEventArgs e)
		{
			if (Settings.IsOffline)
			{
				throw new ASException(CommonResources.InvalidOperationForBrokenConnection);
			}

			Close();
			ButtonClick?.Invoke(this, new ButtonNumericClickEventArgs(ButtonCommands.CashIn, null));
		}

		private void CashOutButton_Click(object sender, RoutedEventArgs e)
		{
			if (Settings.IsOffline)
			{
				throw new ASException(CommonResources.InvalidOperationForBrokenConnection);
			}

			Close();
			ButtonClick?.Invoke(this, new ButtonNumericClickEventArgs(ButtonCommands.CashOut, null));
		}

		private void PrePayReturnECRButton_Click(object sender, RoutedEventArgs e)
		{
			if (Settings.IsOffline)
			{
				throw new ASException(CommonResources.InvalidOperationForBrokenConnection);
			}

			Close();
			ButtonClick?.Invoke(this, new ButtonNumericClickEventArgs(ButtonCommands.PrePayRetECR, null));
		}


		/// <summary>
		/// Tax code, find buyer and last ECR check each use their own event with
		/// ButtonClickEventArgs, so a subscriber must attach to all three separately.
		/// </summary>
		public delegate void TaxCodeButtonClickEventHandler(object sender, ButtonClickEventArgs e);

		public event TaxCodeButtonClickEventHandler TaxCodeButtonClick;

		private void TaxCodeButton_Click(object sender, RoutedEventArgs e)
		{
			Close();
			TaxCodeButtonClick?.Invoke(this, new ButtonClickEventArgs(ButtonCommands.TaxCode));
		}


		public delegate void FindBuyerButtonClickEventHandler(object sender, ButtonClickEventArgs e);

		public event FindBuyerButtonClickEventHandler FindBuyerButtonClick;

		private void FindBuyerButton_Click(object sender, RoutedEventArgs e)
		{
			Close();
			FindBuyerButtonClick?.Invoke(this, new ButtonClickEventArgs(ButtonCommands.FindBuyer));
		}

		public delegate void LastCheckECRButtonClickEventHandler(object sender, ButtonClickEventArgs e);

		public event LastCheckECRButtonClickEventHandler LastCheckECRButtonClick;

		/// <summary>
		/// No offline check and no parameter flag controls this button.
		/// </summary>
		private void LastECRCheckButton_Click(object sender, RoutedEventArgs e)
		{
			Close();
			LastCheckECRButtonClick?.Invoke(this, new ButtonClickEventArgs(ButtonCommands.LastECRCheck));
		}

		private void SaleOtherTouchButtonsPadWindow_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				if (e.Key == Key.Enter)
				{
					// Чтобы исключить повторные нажатия, при обработке в родительской форме,
					// устанавливаем DialogResult равным false.
					DialogResult = false;
					e.Handled = true;
				}
			}
			catch (Exception exception)
			{
				Settings.ErrorHandler(exception);
			}
		}

	}
}
