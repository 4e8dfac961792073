/*
 * Takes either a prepayment amount or a discount card through one editor, TE_Code, and shows the
 * matched partner's card and current balance. On OK, numeric input becomes the amount and the
 * dialog closes with DialogResult true; non-numeric input the card reader accepts is looked up as
 * a card instead. ReadMagneticCard resolves a card to a partner and contract through the trade
 * cache. Setting PartnerContractCacheRow triggers FillParnerCardInfo, which also reads
 * PartnerCacheRow, so the partner must be assigned first. Every OK or card attempt ends by
 * clearing TE_Code.
 */
#region

using System.Windows;
using System.Windows.Media;

using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.Helpers;

using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;

#endregion

namespace QuataVik.SME.Trade.UI.CustomUIElements.Windows;

public partial class FromPrePaymentTouchWindow : ThemedWindow
{
	private decimal _amount;
	private Trade.Common.Models.Caches.PartnerCacheRow? _partnerCacheRow;
	private Trade.Common.Models.Caches.PartnerCacheRow.ContractRow? _partnerContractRow;

	/// <summary>
	/// Lets the caller preset the amount; the setter also writes it into TE_Code and focuses it. OK
	/// stores its parsed value in the field directly and skips this.
	/// </summary>
	public decimal Amount
	{
		get => _amount;
		set
		{
			_amount = value;
			TE_Code.Text = _amount.ToString();
			TE_Code.Focus();
		}
	}

	/// <summary>
	/// Every assignment, including null, refreshes the card display.
	/// </summary>
	public Trade.Common.Models.Caches.PartnerCacheRow.ContractRow? PartnerContractCacheRow
	{
		get => _partnerContractRow;
		set
		{
			_partnerContractRow = value;
			FillParnerCardInfo();
		}
	}

	/// <summary>
	/// Plain storage with no refresh. It must be assigned before PartnerContractCacheRow, or the
	/// display shows the previous partner.
	/// </summary>
	public Trade.Common.Models.Caches.PartnerCacheRow? PartnerCacheRow
	{
		get => _partnerCacheRow;
		set => _partnerCacheRow = value;
	}

	#region Constructor

	public FromPrePaymentTouchWindow(Window owner)
	{
		InitializeComponent();
		Owner = owner;
		TE_Code.Focus();
		ASFontHelper.SetFontSettings(this);
	}

	#endregion Constructor

	#region Button handlers

	private void OKButton_Click(object sender, RoutedEventArgs e)
	{
		try
		{
			var str = TE_Code.Text.Trim();
			// Non-numeric text is first offered to the card reader info. If it is accepted as a
			// card, it is looked up and the dialog stays open; anything else raises IsNotNumeric.
			if (!str.IsNumeric())
			{
				if (MCRInfo.GetInstance().IsValidCard(str))
				{
					ReadMagneticCard(str);
					return;
				}

				throw new ASException(Trade.Common.Resources.IsNotNumeric);
			}

			// Assigned to the field rather than Amount, so TE_Code is not refilled just before the
			// finally block clears it.
			_amount = Convert.ToDecimal(str);
			DialogResult = true;
			Close();
		}
		catch (Exception ex)
		{
			Settings.ErrorHandler(ex, true);
		}
		finally
		{
			// Runs on every path, including after Close and after a card lookup, so the editor
			// never keeps the typed code.
			TE_Code.Text = "";
			TE_Code.Focus();
		}
	}

	private void ExitButton_Click(object sender, RoutedEventArgs e)
	{
		Close();
	}

	private void CardButton_Click(object? sender, RoutedEventArgs e)
	{
		try
		{
			// Passing ByPrefixSuffix as false uses the typed text itself as the card number,
			// skipping the reader's validity check.
			ReadMagneticCard(TE_Code.Text.Trim(), false);
		}
		catch (Exception ex)
		{
			Settings.ErrorHandler(ex, true);
		}
		finally
		{
			TE_Code.Text = "";
			TE_Code.Focus();
		}
	}

	private void ClearCardButton_Click(object? sender, RoutedEventArgs e)
	{
		// Only the contract is cleared and PartnerCacheRow keeps its value. The display still
		// blanks, because either row being null resets it.
		PartnerContractCacheRow = null;
	}

	#endregion Button handlers

	private void NumericTouchPadButton_Click(object? sender, SaleWindowHelper.ButtonClickEventArgs e)
	{
		// Unlike the search windows, this pad also handles BackSpace; other commands are ignored.
		switch (e.ButtonCommand)
		{
			case SaleWindowHelper.ButtonCommands.C: ReleaseCButton(); break;
			case SaleWindowHelper.ButtonCommands.BackSpace: ReleaseBackSpaceButton(); break;
			case SaleWindowHelper.ButtonCommands.Numeric:
				{
					{
						var val = ((SaleWindowHelper.ButtonNumericClickEventArgs)e).ButtonText;
						ForwardSymbolToSearchPanel(val);
					}

					break;
				}
		}
	}

	private void PrintPrePaymentTouchWindow_KeyDown(object? sender, System.Windows.Input.KeyEventArgs e)
	{
		try
		{
			if (Core.UI.Constants.HotKeys.Single.Escape.Matches(this, e))
			{
				DialogResult = false;
				e.Handled = true;
				return;
			}
		}
		catch (Exception ex)
		{
			Settings.ErrorHandler(ex, true);
		}
	}

	#region Private methods

	private void ReleaseBackSpaceButton()
	{
		if (TE_Code.Text.Length > 0)
		{
			var val = TE_Code.Text;
			TE_Code.Text = "";
			TE_Code.Focus();
			TE_Code.Text = val.Left(val.Length - 1);
		}
	}

	private void ReleaseCButton()
	{
		TE_Code.Focus();
		TE_Code.Text = "";
	}

	private void ForwardSymbolToSearchPanel(string value)
	{
		var val = TE_Code.Text;
		TE_Code.Text = "";
		TE_Code.Focus();
		TE_Code.Text = val + value;
	}

	private void FillParnerCardInfo()
	{
		try
		{
			// With either row missing, the display resets to an empty card, a zero balance and the
			// theme's default text brush.
			if (PartnerContractCacheRow == null || PartnerCacheRow == null)
			{
				TB_CardNumber.Text = "";
				TB_CardHolderName.Text = "";
				TB_PartSumma.Text = decimal.Zero.CurrencyFormat();
				TB_PartSumma.Foreground = Settings.IsDarkTheme ? Brushes.White : Brushes.Black;
			}
			else
			{
				TB_CardNumber.Text = PartnerContractCacheRow.DiscountCard.Trim();
				TB_CardHolderName.Text = PartnerCacheRow.Caption + " (" + PartnerContractCacheRow.Caption + ")";
				// The balance is fetched from the trade service on each refresh, for this partner,
				// contract and currency.
				var getCurrentPartnerRemByContract = TradeSettings.CreateTradeClient().CommonServices.GetCurrentPartnerRemByContract(PartnerCacheRow.Id, PartnerContractCacheRow.Contract, PartnerContractCacheRow.CurrCode);
				TB_PartSumma.Text = getCurrentPartnerRemByContract.SummCurr.CurrencyFormat();
				// A negative balance, such as -150, gets a theme-dependent warning colour; zero
				// and positive balances use the default brush.
				if (getCurrentPartnerRemByContract.SummCurr < decimal.Zero)
				{
					//#fb7376
					//#dd0326
					TB_PartSumma.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom(Settings.IsDarkTheme ? "#fb7376" : "#dd0326")!;
				}
				else
				{
					TB_PartSumma.Foreground = Settings.IsDarkTheme ? Brushes.White : Brushes.Black;
				}
			}
		}
		catch
		{
		}
	}

	private void ReadMagneticCard(string cardData, bool ByPrefixSuffix = true)
	{
		try
		{
			// Blank or whitespace input does nothing, leaving the current partner and contract in
			// place.
			if (!string.IsNullOrWhiteSpace(cardData))
			{
				string str;
				if (!ByPrefixSuffix)
					str = cardData;
				else if (MCRInfo.GetInstance().IsValidCard(cardData))
					str = MCRInfo.GetInstance().GetCardNumber(cardData);
				else
					throw new ASException(Trade.Common.Resources.InvalidCardCode);
				// The partner comes back through the out parameter and is assigned before the
				// contract, so the contract setter's refresh sees both.
				var contractByDiscountCard = TradeSettings.TradeCacheService.Partner.GetContractByDiscountCard(str, out var partner);
				PartnerCacheRow = partner;
				PartnerContractCacheRow = contractByDiscountCard;
			}
		}
		catch (Exception ex)
		{
			// Lookup errors, including InvalidCardCode, are reported here, so the OK and card
			// handlers never receive them.
			Settings.ErrorHandler(ex, true);
		}
	}

	#endregion Private methods
}
