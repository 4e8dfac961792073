/*
 * Handles the payment panel of a sale. Each button handler reads an amount from CodeTextEdit, a
 * dialog or the totals text boxes, writes a formatted amount into one payment box, and then calls
 * UpdateChangeOrPaySum and SetPaymentsVisibility to redraw the balance and the optional rows. The
 * totals text boxes are the shared state: GetPaidSum parses them back with Convert.ToDecimal on
 * every call, so every amount written there must stay parseable. The non-cash choice is kept in
 * private fields that the card handler fills and ClearNonCashPayment resets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.UI.CustomUIElements.Windows;
using QuataVik.SME.Trade.UI.SmartEnums;
using NonCashPaymentTypeForSaleWindow = QuataVik.SME.Common.Constants.Common.NonCashPaymentTypeForSaleWindow;
using DevExpress.Xpf.Grid;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
	/// <summary>
	/// Interaction logic the for SaleWindow.xaml
	/// </summary>

	public partial class SaleWindow
	{
		/// <summary>
		/// Opens the prepayment dialog for the saved prepayment partner and contract, or for the
		/// document's own partner and contract when no prepayment partner is saved yet; a saved
		/// partner with no saved contract uses that partner's default contract.
		/// </summary>
		private void OnFromPrePaymentButtonClick()
		{
			try
			{
				FromPrePaymentTouchWindow frmFromPrePayment;
				if (string.IsNullOrWhiteSpace(_prepaymentPartnerCode))
				{
					frmFromPrePayment = new FromPrePaymentTouchWindow(this)
					{
						PartnerCacheRow = TradeSettings.TradeCacheService.Partner.GetItem(_partnerCode, false),
						PartnerContractCacheRow = TradeSettings.TradeCacheService.Partner.GetContract(_partnerID, _contract, false)
					};
				}
				else
				{
					var partnerCacheRow = TradeSettings.TradeCacheService.Partner.GetItem(_prepaymentPartnerCode, false);
					if (string.IsNullOrWhiteSpace(_prepaymentContractCode))
					{
						// The default contract is dereferenced directly, so a null result throws
						// and is reported by the catch below.
						var bankAcquairingPartnerContract = TradeSettings.TradeCacheService.Partner.GetDefaultContract(partnerCacheRow, null, false);
						frmFromPrePayment = new FromPrePaymentTouchWindow(this)
						{
							PartnerCacheRow = partnerCacheRow,
							PartnerContractCacheRow = TradeSettings.TradeCacheService.Partner.GetContract(((CacheRowBaseWithIdName<string>)partnerCacheRow).Id, bankAcquairingPartnerContract.Contract, false)
						};
					}
					else
					{
						frmFromPrePayment = new FromPrePaymentTouchWindow(this)
						{
							PartnerCacheRow = partnerCacheRow,
							PartnerContractCacheRow = TradeSettings.TradeCacheService.Partner.GetContract(((CacheRowBaseWithIdName<string>)partnerCacheRow).Id, _prepaymentContractCode, false)
						};
					}

				}
				// With an empty (zero) prepay box, the dialog is prefilled with what is still
				// owed: total 100, paid 30 gives paidSum -70 and Amount 70; when nothing is owed,
				// Amount is left at the dialog's own value.
				var dec = Convert.ToDecimal(TotalInfo.TB_FromPrePay.Text.Trim());
				if (dec == decimal.Zero)
				{
					var paidSum = GetPaidSum() - Convert.ToDecimal(TotalInfo.TB_Total.Text);
					if (paidSum < 0)
					{
						frmFromPrePayment.Amount = -paidSum;
					}
				}
				else
				{
					frmFromPrePayment.Amount = dec;
				}
				if (frmFromPrePayment.ShowDialog().Value)
				{
					// A null contract on return clears both saved codes, so the next opening falls
					// back to the document's partner.
					if (frmFromPrePayment.PartnerContractCacheRow == null)
					{
						_prepaymentPartnerCode = "";
						_prepaymentContractCode = "";
					}
					else
					{
						_prepaymentPartnerCode = frmFromPrePayment.PartnerCacheRow.PartCode;
						_prepaymentContractCode = frmFromPrePayment.PartnerContractCacheRow.Contract;
					}
					TotalInfo.TB_FromPrePay.Text = frmFromPrePayment.Amount.CurrencyFormat();
					UpdateChangeOrPaySum();
					CodeTextEdit.Focus();
					SetPaymentsVisibility();
				}
			}
			catch (Exception ex)
			{
				Settings.ErrorHandler(ex, true);
			}
		}
		/// <summary>
		/// Requires a buyer. With an empty code, a zero credit box and an unpaid balance, the whole
		/// balance goes on credit; otherwise the typed number, which must be non-negative, replaces
		/// the credit amount.
		/// </summary>
		private void OnCreditSaleButtonClick()
		{
			try
			{
				if (_partnerID <= 0 || string.IsNullOrWhiteSpace(_partnerCode))
				{
					throw new ASException(Common.Resources.CreditSaleBuyer);
				}

				var paidSum = GetPaidSum() - Convert.ToDecimal(TotalInfo.TB_Total.Text);
				if (string.IsNullOrWhiteSpace(CodeTextEdit.Text) && Convert.ToDecimal(TotalInfo.TB_CreditSale.Text) == decimal.Zero && paidSum < 0)
				{
					// TB_MustPay holds the absolute balance only as of the last
					// UpdateChangeOrPaySum call, which every handler runs after it changes an
					// amount.
					TotalInfo.TB_CreditSale.Text = Convert.ToDecimal(TotalInfo.TB_MustPay.Text).CurrencyFormat();
				}
				else
				{
					if (!CodeTextEdit.Text.Trim().IsNumeric())
					{
						throw new ASException(Common.Resources.IsNotNumeric);
					}
					if (Convert.ToDecimal(CodeTextEdit.Text.Trim()) < decimal.Zero)
					{
						throw new ASException(Common.Resources.IncrementSumma);
					}

					TotalInfo.TB_CreditSale.Text = Convert.ToDecimal(CodeTextEdit.Text).CurrencyFormat();
				}
				UpdateChangeOrPaySum();
				CodeTextEdit.Focus();
				SetPaymentsVisibility();
			}
			catch (Exception ex)
			{
				Settings.ErrorHandler(ex, true);
			}
			finally
			{
				// Runs even after a validation error, so a rejected entry does not carry over to
				// the next button.
				CodeTextEdit.Text = "";
				_realText = "";
			}
		}
		/// <summary>
		/// Resets all payment amounts and the non-cash selection. The bonus amount is kept only for
		/// a return that has a base document, the case where OnUseBonuseButtonClick refuses bonus
		/// changes.
		/// </summary>
		private void OnClearPaymentButtonClick()
		{
			try
			{
				TotalInfo.TB_Cash.Text = 0M.CurrencyFormat();
				TotalInfo.TB_NoCash.Text = 0M.CurrencyFormat();
				TotalInfo.TB_FromPrePay.Text = 0M.CurrencyFormat();
				TotalInfo.TB_CreditSale.Text = 0M.CurrencyFormat();
				if (_docIsSale || (!_docIsSale && _baseDocISN == Guid.Empty))
				{
					TotalInfo.TB_FromBonus.Text = 0M.CurrencyFormat();
				}
				_nonCashPaymentId = "";
				_paymentAccepted = false;
				// Also resets the non-cash caption, because the method drops back to 0.
				ClearNonCashPayment();
				if (_docIsSale)
				{
					// Per-row used bonus is removed only for sales, matching the reset of the
					// bonus box above.
					RemoveUsedBonusFromRows();
				}
				UpdateChangeOrPaySum();
				SetPaymentsVisibility();
			}
			catch (Exception ex)
			{
				Settings.ErrorHandler(ex, true);
			}
		}


		/// <summary>
		/// Clearing _nonCashPaymentMethodSelected makes the next card click take the acquiring
		/// settings from the default cash register again.
		/// </summary>
		private void ClearNonCashPayment()
		{
			_nonCashPaymentMethodSelected = false;
			_bankAcquiringPartner = "";
			_bankAcquiringContract = "";
			_posTerminalType = "";
			_posTerminalID = "";
			_posTerminalAddress = "";
			_nonCashPaymentMethodForECRPOS = 0;
			_nonCashPaymentMethod = 0;

			ChangeTotalInfoNOCashCaption();
		}

		/// <summary>
		/// Fills the non-cash amount, either directly or through NonCashPaymentTouchWindow, and
		/// keeps the chosen acquiring partner, contract and terminal in fields.
		/// </summary>
		private void OnPlCardPaymentButtonClick()
		{
			try
			{
				var paidSum = GetPaidSum() - Convert.ToDecimal(TotalInfo.TB_Total.Text);
				decimal sum;
				// When no card amount exists yet and money is still owed, the proposed amount is
				// the whole balance; otherwise it is the current card amount.
				if (Convert.ToDecimal(TotalInfo.TB_NoCash.Text) == decimal.Zero && paidSum < 0)
				{
					sum = Convert.ToDecimal(TotalInfo.TB_MustPay.Text);
				}
				else
				{
					sum = Convert.ToDecimal(TotalInfo.TB_NoCash.Text);
				}
				var cashCacheRow = TradeSettings.TradeCacheService.Cash.GetItem(_defaultCash, false);
				var nonCashInfoList = new List<CashCacheRow.NonCashInfo>();
				// Only before a method has been chosen: entries of the default cash register that
				// have a partner are collected, and the first of them becomes the current
				// acquiring selection.
				if (!_nonCashPaymentMethodSelected)
				{

					var acquairingDevice = cashCacheRow.NonCashInfoList.FirstOrDefault(p => !string.IsNullOrWhiteSpace(p.Partner));
					nonCashInfoList = cashCacheRow.NonCashInfoList.Where(p => !string.IsNullOrWhiteSpace(p.Partner)).ToList();
					if (acquairingDevice != null)
					{
						_bankAcquiringPartner = acquairingDevice.Partner;
						_bankAcquiringContract = acquairingDevice.Contract;
						_posTerminalType = acquairingDevice.Device;
						_posTerminalID = acquairingDevice.POSTerminalID;
						_posTerminalAddress = acquairingDevice.POSTerminalAddress;
						// Chained assignment: both method fields get the device's ECR payment
						// method.
						_nonCashPaymentMethodForECRPOS =
						_nonCashPaymentMethod = acquairingDevice.ECRPaymentMethod;
						_nonCashPaymentId = "";
						_paymentAccepted = false;
					}
				}
				// Turns the stored terminal code into the dialog's payment type; any code other
				// than the four listed leaves None.
				var nonCashPaymentType = NonCashPaymentTypeForSaleWindow.None;
				switch (_posTerminalType)
				{
					case "0":
						nonCashPaymentType = NonCashPaymentTypeForSaleWindow.BankCardWithNoPOS;
						break;
					case "1":
						nonCashPaymentType = NonCashPaymentTypeForSaleWindow.BankCardWithECRPOS;
						break;
					case "2":
						nonCashPaymentType = NonCashPaymentTypeForSaleWindow.BankCardWithIngenicoPOS;
						break;
					case "4":
						nonCashPaymentType = NonCashPaymentTypeForSaleWindow.BankCardWithFeitianPOS;
						break;
				}

				// The dialog is skipped only when exactly one acquiring entry was found on this
				// click and a balance remains. After a method has been selected the list stays
				// empty, so its count is 0 and the dialog is always shown.
				if (nonCashInfoList.Count != 1 || paidSum == decimal.Zero)
				{
					var frmPlCardAcquaring = new NonCashPaymentTouchWindow(this, _docIsSale, sum, _nonCashPaymentMethod, nonCashPaymentType, _bankAcquiringPartner, _bankAcquiringContract) { POSTerminalID = _posTerminalID, POSTerminalAddress = _posTerminalAddress };
					if (frmPlCardAcquaring.ShowDialog().Value)
					{
						TotalInfo.TB_NoCash.Text = frmPlCardAcquaring.Amount.CurrencyFormat();
						nonCashPaymentType = frmPlCardAcquaring.NonCashPaymentType;

						// Stores the dialog's type back as a terminal code; None and any unlisted
						// type are stored as "0".
						switch (nonCashPaymentType)
						{
							case NonCashPaymentTypeForSaleWindow.BankCardWithIngenicoPOS:
								{
									_posTerminalType = "2";
									break;
								}
							case NonCashPaymentTypeForSaleWindow.BankCardWithFeitianPOS:
								{
									_posTerminalType = "4";
									break;
								}
							case NonCashPaymentTypeForSaleWindow.BankCardWithECRPOS:
								{ 
									_posTerminalType = "1";
									break;
								}
							default:
								{ 
									_posTerminalType = "0";
									break;
								}
						}
						_bankAcquiringPartner = frmPlCardAcquaring.AcquaringPartner;
						_bankAcquiringContract = frmPlCardAcquaring.AcquaringContract;
						_posTerminalID = frmPlCardAcquaring.POSTerminalID;
						_posTerminalAddress = frmPlCardAcquaring.POSTerminalAddress;
						_nonCashPaymentMethod = frmPlCardAcquaring.NonCashPaymentMethod;
						_nonCashPaymentId = "";
						_paymentAccepted = false;
						// From now on later clicks skip the automatic pick from the cash register
						// and reopen the dialog with these values.
						_nonCashPaymentMethodSelected = true;
						ChangeTotalInfoNOCashCaption();
					}
				}
				else
				{
					// Direct path: the proposed amount is written without a dialog, and
					// _nonCashPaymentMethodSelected stays false.
					TotalInfo.TB_NoCash.Text = sum.CurrencyFormat();
					ChangeTotalInfoNOCashCaption();
				}
				CodeTextEdit.Focus();
				UpdateChangeOrPaySum();
				SetPaymentsVisibility();
			}
			catch (Exception ex)
			{
				Settings.ErrorHandler(ex, true);
			}
			finally
			{
				CodeTextEdit.Text = "";
				_realText = "";
			}
		}
		/// <summary>
		/// Method codes 5 to 9 get fixed captions; 0 and every other code fall back to the resource
		/// caption.
		/// </summary>
		private void ChangeTotalInfoNOCashCaption()
		{
			switch (_nonCashPaymentMethod)
			{
				case 5:
					TotalInfo.TB_NoCashCaption.Text = "PayX";
					break;
				case 6:
					TotalInfo.TB_NoCashCaption.Text = "Idram";
					break;
				case 8:
					TotalInfo.TB_NoCashCaption.Text = "EasyPay";
					break;
				case 7:
					TotalInfo.TB_NoCashCaption.Text = "InecoPay";
					break;
				case 9:
					TotalInfo.TB_NoCashCaption.Text = "Telcell";
					break;
				default:
					TotalInfo.TB_NoCashCaption.Text = SME.Common.Resources.PlCardSum;
					break;
			}
		}
		/// <summary>
		/// Total paid so far: cash plus every other payment box.
		/// </summary>
		private decimal GetPaidSum()
		{
			return Convert.ToDecimal(TotalInfo.TB_Cash.Text) + GetWithoutCashPaidSum();
		}
		/// <summary>
		/// Added bonus is subtracted: cash 100 with 5 added bonus gives a paid sum of 95.
		/// </summary>
		private decimal GetWithoutCashPaidSum()
		{
			return Convert.ToDecimal(TotalInfo.TB_FromBonus.Text) +
				   Convert.ToDecimal(TotalInfo.TB_NoCash.Text) +
				   Convert.ToDecimal(TotalInfo.TB_FromPrePay.Text) +
				   Convert.ToDecimal(TotalInfo.TB_CreditSale.Text) -
				   Convert.ToDecimal(BonusInfo.TB_AddedBonus.Text);
		}


		/// <summary>
		/// paidSum is paid minus total: negative means still owed, positive means change. Total 100
		/// and cash 120 give 20 shown as change; cash 80 gives 20 shown as due. TB_MustPay always
		/// shows the absolute value.
		/// </summary>
		private void UpdateChangeOrPaySum()
		{
			var paidSum = GetPaidSum() - Convert.ToDecimal(TotalInfo.TB_Total.Text);
			TotalInfo.TB_MustPay.Text = Math.Abs(paidSum).CurrencyFormat();
			SetTotalInfoToPoleDisplay();
			if (paidSum < 0)
			{
				TotalInfo.TB_MustPayCaption.Text = Common.Resources.ForPay;
                // Colour depends on the theme; due and change use different colours.
                TotalInfo.TB_MustPayCaption.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom(Settings.IsDarkTheme ? "#fb7376" : "#dd0326");
                TotalInfo.TB_MustPay.Foreground = TotalInfo.TB_MustPayCaption.Foreground;
			}
			else if (paidSum > 0)
			{
				TotalInfo.TB_MustPayCaption.Text = Common.Resources.SummaChange;
                TotalInfo.TB_MustPayCaption.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom(Settings.IsDarkTheme ? "#4fad77" : "#3E7337");
                TotalInfo.TB_MustPay.Foreground = TotalInfo.TB_MustPayCaption.Foreground;
            }
			else
			{
				// An exact payment reuses the cash box colour for a neutral look.
				TotalInfo.TB_MustPayCaption.Text = Common.Resources.SummaChange;
				TotalInfo.TB_MustPayCaption.Foreground = TotalInfo.TB_Cash.Foreground;
				TotalInfo.TB_MustPay.Foreground = TotalInfo.TB_Cash.Foreground;
			}
		}


		/// <summary>
		/// Rows 3, 4 and 5 of the Totals grid hold bonus, prepayment and credit; each is collapsed
		/// when its amount is zero. The font is 16 with at most one of them shown, 14 with two and
		/// 12 with three. The indices must match the row order of the Totals grid.
		/// </summary>
		private void SetPaymentsVisibility()
		{
			var fontSize = 16D;
			short count = 0;

			if (Convert.ToDecimal(TotalInfo.TB_FromBonus.Text.Trim()) == 0)
			{
				TotalInfo.Totals.RowDefinitions[3].Height = new GridLength(0);
			}
			else
			{
				count = (short)(count + 1);
				TotalInfo.Totals.RowDefinitions[3].Height = new GridLength(1, GridUnitType.Star);
			}

			if (Convert.ToDecimal(TotalInfo.TB_FromPrePay.Text.Trim()) == 0)
			{
				TotalInfo.Totals.RowDefinitions[4].Height = new GridLength(0);
			}
			else
			{
				count = (short)(count + 1);
				TotalInfo.Totals.RowDefinitions[4].Height = new GridLength(1, GridUnitType.Star);
			}

			if (Convert.ToDecimal(TotalInfo.TB_CreditSale.Text.Trim()) == 0)
			{
				TotalInfo.Totals.RowDefinitions[5].Height = new GridLength(0);
			}
			else
			{
				count = (short)(count + 1);
				TotalInfo.Totals.RowDefinitions[5].Height = new GridLength(1, GridUnitType.Star);
			}

			if (count == 3)
			{
				fontSize = 12D;
			}
			else if (count == 2)
			{
				fontSize = 14D;
			}

			TotalInfo.TB_DiscountCaption.FontSize = fontSize;
			TotalInfo.TB_CashCaption.FontSize = fontSize;
			TotalInfo.TB_NoCashCaption.FontSize = fontSize;
			TotalInfo.TB_MustPayCaption.FontSize = fontSize;
			TotalInfo.TB_FromBonusCaption.FontSize = fontSize;
			TotalInfo.TB_FromPrepayCaption.FontSize = fontSize;
			TotalInfo.TB_CreditSaleCaption.FontSize = fontSize;
		}
		/// <summary>
		/// Rejects returns that have a base document, documents with no buyer and contracts without
		/// a bonus card; a typed amount must be a non-negative number no larger than the remaining
		/// bonus.
		/// </summary>
		private void OnUseBonuseButtonClick()
		{
			try
			{
				if (!_docIsSale && _baseDocISN != Guid.Empty)
				{
					throw new ASException(Common.Resources.NotAllowChangeBonusForReturn);
				}
				if (_partnerID <= 0)
				{
					throw new ASException(Common.Resources.CreditSaleBuyer);
				}

				if (!_isBonusCard)
				{
					throw new ASException(string.Format(Common.Resources.ContractIsNotBonusCard, _partnerCode, _contract), "PartRemList");
				}

				decimal UseBonuce;
				if (!string.IsNullOrWhiteSpace(CodeTextEdit.Text))
				{
					string str = CodeTextEdit.Text.Trim();
					if (!str.IsNumeric())
					{
						throw new ASException(Common.Resources.IsNotNumeric);
					}
					if (Convert.ToDecimal(str) < 0)
					{
						throw new ASException(string.Format(Common.Resources.IncrementSumma, 0));
					}
					if (Convert.ToDecimal(str) > _currentBonusRemain)
					{
						throw new ASException(Common.Resources.UsedBonusValidate);
					}
				}

				decimal dec;
				UseBonuce = 0;
				// With no typed amount and a percent limit below 100, total 250 at 20 percent
				// gives 50; at 100 percent or more the whole due balance is proposed. A typed
				// amount is cut by the same percent: 80 at 50 percent gives 40. The result is then
				// capped by the remaining bonus.
				if (string.IsNullOrWhiteSpace(CodeTextEdit.Text))
				{
					if (Settings.ParametersService.BonusUseMaxPercent() < 100)
					{
						dec = (Convert.ToDecimal(TotalInfo.TB_Total.Text) * Settings.ParametersService.BonusUseMaxPercent() / 100).RoundAs(2);
					}
					else
					{
						dec = Convert.ToDecimal(TotalInfo.TB_MustPay.Text);
					}
				}
				else
				{
					var text = CodeTextEdit.Text.Trim();
					if (Settings.ParametersService.BonusUseMaxPercent() < 100)
					{
						dec = (Convert.ToDecimal(text) * Settings.ParametersService.BonusUseMaxPercent() / 100).RoundAs(2);
					}
					else
					{
						dec = Convert.ToDecimal(text);
					}
				}
				TotalInfo.TB_FromBonus.Text = Math.Min(dec, _currentBonusRemain).CurrencyFormat();
				// Parsed back from the formatted text, so the rows share exactly the amount that
				// is shown.
				var bonusSum = Convert.ToDecimal(TotalInfo.TB_FromBonus.Text);
				var totalSum = Convert.ToDecimal(TotalInfo.TB_Total.Text);
				decimal sum = 0.00M;
				UseBonuce = 0.00M;
				// Spreads the bonus over live, non-gift rows in proportion to their sum, rounded
				// to 2 places: total 100, rows 60 and 40, bonus 10 give 6 and 4. A zero total
				// skips the spread.
				foreach (SaleRow saleRow in _materialsRowsList)
				{
					if (!saleRow.IsDeleted && !saleRow.IsGift && totalSum != decimal.Zero)
					{
						saleRow.UsedBonus = ((saleRow.Summa / totalSum) * bonusSum).RoundAs(2);
						// With this setting a sale paid partly by bonus earns no new bonus, both
						// per row and in the shown total.
						if (Settings.ParametersService.NoCalcBonusesWhenRePay())
						{
							saleRow.AccumulatedBonus = 0.00M;
						}
						sum += saleRow.UsedBonus;
					}
				}
				if (Settings.ParametersService.NoCalcBonusesWhenRePay())
				{
					GridControl.RefreshData();
					BonusInfo.TB_AccumulatedBonus.Text = 0M.CurrencyFormat();
				}
				// The rounding remainder goes to the last live, non-gift row: rows 30, 30 and 30
				// with bonus 10 get 3.33 each, and the leftover 0.01 makes the last one 3.34.
				UseBonuce = bonusSum - sum;
				if (UseBonuce != decimal.Zero)
				{
					if (CalcMTBillListRowCount(false) > 0)
					{
						for (var i = _materialsRowsList.Count - 1; i >= 0; i--)
						{
							if (!_materialsRowsList[i].IsDeleted && !_materialsRowsList[i].IsGift)
							{
								_materialsRowsList[i].UsedBonus += UseBonuce;
								break;
							}
						}
					}
				}
				UpdateChangeOrPaySum();
				CodeTextEdit.Focus();
				SetPaymentsVisibility();
				SetBuyerInfoToPoleDisplay();
			}
			catch (Exception ex)
			{
				Settings.ErrorHandler(ex, true);
			}
			finally
			{
				CodeTextEdit.Text = "";
				_realText = "";
			}
		}
		/// <summary>
		/// Same guards as bonus use; a typed non-negative number becomes the added bonus, which
		/// GetWithoutCashPaidSum subtracts from the paid sum.
		/// </summary>
		private void OnAddBonuseButtonClick()
		{
			try
			{
				if (!_docIsSale && _baseDocISN != Guid.Empty)
				{
					throw new ASException(Common.Resources.NotAllowChangeBonusForReturn);
				}
				if (_partnerID <= 0)
				{
					throw new ASException(Common.Resources.CreditSaleBuyer);
				}

				if (!_isBonusCard)
				{
					throw new ASException(string.Format(Common.Resources.ContractIsNotBonusCard, _partnerCode, _contract), "PartRemList");
				}

				if (!CodeTextEdit.Text.Trim().IsNumeric())
				{
					throw new ASException(Common.Resources.IsNotNumeric);
				}

				if (Convert.ToDecimal(CodeTextEdit.Text.Trim()) < decimal.Zero)
				{
					throw new ASException(string.Format(Common.Resources.IncrementSumma, 0));
				}
				BonusInfo.TB_AddedBonus.Text = Convert.ToDecimal(CodeTextEdit.Text.Trim()).CurrencyFormat();
				UpdateChangeOrPaySum();
				// No SetPaymentsVisibility call: the added bonus is not one of the three optional
				// rows.
				CodeTextEdit.Focus();
			}
			catch (Exception ex)
			{
				Settings.ErrorHandler(ex, true);
			}
			finally
			{
				CodeTextEdit.Text = "";
				_realText = "";
			}
		}
		/// <summary>
		/// Edits the focused, non-deleted row in SaleDiscountsEditWindow, in touch layout unless
		/// the screen mode is Keyboard. Only a confirmed dialog copies back the discount percent,
		/// the discount sum and the discounted sum, but the refresh and the recalculation of row,
		/// document and quantity run either way.
		/// </summary>
		private void OnDiscountButtonClick()
		{
			var row = (SaleRow)GridControl.GetFocusedRow();
			if (row != null && !row.IsDeleted)
			{
				var discountEditWindow = new SaleDiscountsEditWindow(this, row, false, TouchMode != POSScreenModesSE.Keyboard.Value,
																	 _priceListTypeRoundDgr, Convert.ToDateTime(StatusBar.TB_Time.Text), _currCode);
				if (discountEditWindow.ShowDialog().Value)
				{
					row.Discount = discountEditWindow.DiscountPercent;
					row.DiscountSumma = discountEditWindow.DiscountSumm;
					row.Summa = discountEditWindow.DiscountedSumm;
				}
				GridControl.RefreshData();
				UpdateChangeOrPaySum();
				if (_materialsRowsList.Count == 0)
				{
					RowInfoChangedEvent?.Invoke(null);
				}
				CalculateSaleRowSummaAndDiscountSumma(row, true, true);
				CalculateDocumentSumma();
				SetStatusBar_Quantity();
			}
		}
	}
}
