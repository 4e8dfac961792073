/*
 * Saves the current POS receipt and resets the window for the next one. InnerSave checks the
 * cashier shift and builds one of three documents: a sale, a return against a base document, or a
 * return from a customer. It then runs BeforeStore's bonus and receivables checks and stores the
 * document, either locally when offline or through the document service. When the partner's
 * contract is a bonus card, it also posts bonus movements to the discount server and writes the
 * returned transaction ISN back onto the stored document. NewAfterStore pauses autosave, clears
 * partner, payment, total and bonus state, shows a change or card reminder from the old totals,
 * and restarts autosave. FillMTBillDocument either creates a new sale or reloads the deferred one
 * named by _deferredISN.
 */
#region namespace

using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.Documents.Base;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.Services;
using QuataVik.SME.Trade.UI.SmartEnums;
using DevExpress.Xpf.Editors;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

using DateOnly = System.DateOnly;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using QuataVik.SME.Core.UI.SmartEnums;
using QuataVik.SME.Trade.Common.Parameters;

#endregion namespace

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
	public partial class SaleWindow : BasePOSSaleWindow, IScanable, IMagneticCardReadable
	{
		#region Methods

		#region InnerSave

		/// <summary>
		/// Returns the stored document, or null when the shift is closed or BeforeStore declines
		/// the save. Exceptions from BeforeStore, such as the bonus-limit ASException, are not
		/// caught here and reach the caller.
		/// </summary>
		private TradeDocument InnerSave(StoreRequest sr)
		{
			#region Check CashierShift is Open

			if (!ValidateIsCashierShiftOpen())
			{
				return null;
			}
			#endregion Check CashierShift is Open

			TradeDocument doc;
			if (_docIsSale)
			{
				doc = FillMTBillDocument();

			}
			else
			{
				// A return with no base document becomes a return from customer, which takes the
				// requested state from sr. A return with a base document is built as a return
				// against that bill.
				if (_baseDocISN == Guid.Empty)
				{
					doc = FillRetFromCustomerDocument(sr.State);
				}
				else
				{
					doc = FillMTBillReturnDocument();
				}
			}



			// Checks run before the grid is validated and before anything is stored, so a declined
			// receivables prompt leaves nothing written.
			if (BeforeStore(sr, doc.ISN, out bool checkLimitAnswerYes))
			{
				ValidateGrid();

				// Only a sale carries the flag; it is true when the cashier accepted a
				// receivables-limit overrun or when the contract does not control receivables.
				if (_docIsSale)
				{
					((MTBill)doc).IsCheckLimitAnswerYes = checkLimitAnswerYes;
				}

				sr.DocNumOfferSource = _docNumOfferSource;
				// Offline, the document goes to the local database marked NotSent and is returned
				// as built. No discount-server transaction is recorded on this path.
				if (Settings.IsOffline)
				{
					Settings.LocalDBDocumentService.Store(doc, sr, doc.StoredInDb, LocalDBDocumentSyncStateSE.NotSent);
				}
				else
				{
					// StoreAndLoad replaces doc with the reloaded copy, so the discount request
					// below uses the stored ISN, number and sum. A POType matching none of the
					// three branches leaves doc as built.
					if (doc.POType == DocumentTypeSE.MTBill.Value)
					{
						doc = Settings.DocumentService.StoreAndLoad((MTBill)doc, sr);
					}
					else if (doc.POType == DocumentTypeSE.MTBillReturn.Value)
					{
						doc = Settings.DocumentService.StoreAndLoad((MTBillReturn)doc, sr);
					}
					else if (doc.POType == DocumentTypeSE.MTReturnFromCustomer.Value)
					{
						doc = Settings.DocumentService.StoreAndLoad((MTReturnFromCustomer)doc, sr);
					}

					var contractRow = TradeSettings.TradeCacheService.Partner.GetContract(doc.PartnerID, _contract, false);
					// A bonus transaction is recorded only for a real partner (not -1) whose
					// contract is a bonus card with a card number, when the discount-server
					// connection is enabled and the document is neither draft nor deleted.
					if (doc.PartnerID != -1 && contractRow is { IsBonusCard: true } && !string.IsNullOrWhiteSpace(contractRow.DiscountCard)
						&& _connectTob2bquatavikDiscountServer
						&& doc.State != DocumentStateSE.Draft.Value && doc.State != DocumentStateSE.Deleted.Value)
					{
						var req = new QuataVik.Cloud.Client.Discount.CardTransactionRequest()
						{
							CardNumber = contractRow.DiscountCard,
							DocInfo = new QuataVik.Cloud.Client.Discount.CardTransactionRequestDocInfo()
							{
								ISN = doc.ISN,
								Type = _docIsSale == true ? QuataVik.Cloud.Client.Discount.DocType.MTBill : QuataVik.Cloud.Client.Discount.DocType.MTBillReturn,
								Date = doc.DocDate.ToDateTime(),
								Number = doc.DocNum,
								Amount = doc.Summ.Value,
								CashCode = doc.CashDesk,
								ShiftNumber = doc.CashierShiftNumber,
								User = Settings.LoginService.UserName
							},
							Rows = new List<QuataVik.Cloud.Client.Discount.CardTransactionRow>()
						};

						// Bonus amounts are read back from the on-screen text boxes, so they must
						// still hold this receipt's values when InnerSave runs; NewAfterStore
						// zeroes them later.
						if (_docIsSale)
						{
							// For a sale, accumulated and added bonuses are each posted as
							// separate positive Accumulate rows. Bonus spent is posted as a
							// negative Use row, e.g. 50 paid by bonus gives Amount -50. Zero
							// amounts add no row.
							if (Convert.ToDecimal(BonusInfo.TB_AccumulatedBonus.Text) != 0)
							{
								req.Rows.Add(new QuataVik.Cloud.Client.Discount.CardTransactionRow()
								{
									Op = QuataVik.Cloud.Client.Discount.OpType.Accumulate,
									Amount = Convert.ToDecimal(BonusInfo.TB_AccumulatedBonus.Text)
								});
							}
							if (Convert.ToDecimal(BonusInfo.TB_AddedBonus.Text) != 0)
							{
								req.Rows.Add(new QuataVik.Cloud.Client.Discount.CardTransactionRow()
								{
									Op = QuataVik.Cloud.Client.Discount.OpType.Accumulate,
									Amount = Convert.ToDecimal(BonusInfo.TB_AddedBonus.Text)
								});
							}

							if (Convert.ToDecimal(TotalInfo.TB_FromBonus.Text) != 0)
							{
								req.Rows.Add(new QuataVik.Cloud.Client.Discount.CardTransactionRow()
								{
									Op = QuataVik.Cloud.Client.Discount.OpType.Use,
									Amount = Convert.ToDecimal(TotalInfo.TB_FromBonus.Text) * -1M
								});
							}
						}
						else
						{
							// For a return the signs flip: accumulated bonus is taken back as a
							// negative Accumulate row, and bonus that was spent is given back as a
							// positive Use row. Added bonus is not posted for returns.
							if (Convert.ToDecimal(BonusInfo.TB_AccumulatedBonus.Text) != 0)
							{
								req.Rows.Add(new QuataVik.Cloud.Client.Discount.CardTransactionRow()
								{
									Op = QuataVik.Cloud.Client.Discount.OpType.Accumulate,
									Amount = Convert.ToDecimal(BonusInfo.TB_AccumulatedBonus.Text) * -1M
								});
							}
							if (Convert.ToDecimal(TotalInfo.TB_FromBonus.Text) != 0)
							{
								req.Rows.Add(new QuataVik.Cloud.Client.Discount.CardTransactionRow()
								{
									Op = QuataVik.Cloud.Client.Discount.OpType.Use,
									Amount = Convert.ToDecimal(TotalInfo.TB_FromBonus.Text)
								});
							}
						}
						// When the service returns null, the document keeps no TransactionISN and
						// is returned as stored.
						var transaction = Services.DiscountServerService.RecordDiscountServerTransaction(req);
						if (transaction != null)
						{
							doc.TransactionISN = transaction.ISN;
							var propsWithValues = new List<PropertyWithValue>
							{
								new ("TransactionISN", doc.TransactionISN.ToString())
							};

							// The log comment is set on sr before EditFields so the field edit is
							// logged with the transaction ISN.
							sr.LogComment = $"{Common.Resources.RecordInDiscountServer} - {doc.TransactionISN}";

							// doc.TS is replaced with the value EditFields returns, so the
							// returned document reflects the edit rather than the earlier
							// StoreAndLoad.
							doc.TS = Settings.DocumentService.EditFields(doc.ISN, propsWithValues, sr, null);
						}
					}
				}

				return doc;
			}

			return null;
		}

		#endregion InnerSave

		#region NewAfterStore

		/// <summary>
		/// isDeferClick skips the change/card reminder and just clears the message area.
		/// </summary>
		private void NewAfterStore(bool isDeferClick = false)
		{
			// Autosave is stopped and its saved copy removed before the fields are cleared, and it
			// is restarted only at the very end.
			StopAutoSaveTimer();
			DeleteAutoSavedDocument();

			_docIsSale = true;
			_docType = DocumentTypeSE.MTBill;
			_isDeferred = false;
			_priceListType = Settings.ParametersService.DefaultMTCheckPriceType();
			// An unknown price type leaves the rounding string empty.
			_priceListTypeRoundDgr = TradeSettings.TradeCacheService.PriceType.GetItem(_priceListType)?.Round ?? "";

			_temporaryDiscountSumm = 0;

			SaleHeader.TB_SaleNumCaption.Text = Common.Resources.SaleNumber + " ";
			SaleHeader.TB_SaleNumCaption.Foreground = Settings.IsDarkTheme
				? (SolidColorBrush)new BrushConverter().ConvertFrom("#4fad77")
				: (SolidColorBrush)new BrushConverter().ConvertFrom("#3E7337");
			SaleHeader.TB_SaleNum.Foreground = SaleHeader.TB_SaleNumCaption.Foreground;

			SaleHeader.TB_BaseDoc.Text = "";

			// _ecrCRN changes only if the default cash row is found. Non-cash payment data is
			// cleared only when a default cash is configured.
			if (!string.IsNullOrWhiteSpace(_defaultCash))
			{
				var cashRow = TradeSettings.TradeCacheService.Cash.GetItem(_defaultCash);
				if (cashRow != null)
				{
					_ecrCRN = cashRow.ECRCrn;
				}

				ClearNonCashPayment();
			}

			if (TouchMode == POSScreenModesSE.TouchScreen)
			{
				_saleTouchModeButtonsPadUserControl.ButtonReturnCaption.Text = Common.Resources.ReturnWord;
			}
			else if (TouchMode == POSScreenModesSE.TouchScreenWithFavorites)
			{
				_saleTouchModeWithFavoritesButtonsPadUserControl.ButtonReturnCaption.Text = Common.Resources.ReturnWord;
			}

			if (TouchMode == POSScreenModesSE.TouchScreen)
			{
				_saleTouchModeButtonsPadUserControl.ButtonCardCaption.Text = Common.Resources.Buyers;
				_saleTouchModeButtonsPadUserControl.ButtonCardCaption.Foreground = _saleTouchModeButtonsPadUserControl.ButtonCash.Foreground;

				_saleTouchModeButtonsPadUserControl.ButtonCardCaption1.Text = Common.Resources.Card;
				_saleTouchModeButtonsPadUserControl.ButtonCardCaption1.Foreground = _saleTouchModeButtonsPadUserControl.ButtonCash.Foreground;
			}
			else if (TouchMode == POSScreenModesSE.TouchScreenWithFavorites)
			{
				_saleTouchModeWithFavoritesButtonsPadUserControl.ButtonCardCaption.Text = Common.Resources.Buyers;
				_saleTouchModeWithFavoritesButtonsPadUserControl.ButtonCardCaption.Foreground = _saleTouchModeWithFavoritesButtonsPadUserControl.ButtonCash.Foreground;

				_saleTouchModeWithFavoritesButtonsPadUserControl.ButtonCardCaption1.Text = Common.Resources.Card;
				_saleTouchModeWithFavoritesButtonsPadUserControl.ButtonCardCaption1.Foreground = _saleTouchModeWithFavoritesButtonsPadUserControl.ButtonCash.Foreground;
			}

			MaterialInfo.BE_Discount.Visibility = Visibility.Collapsed;
			MaterialInfo.BE_QtyMinus.Visibility = Visibility.Collapsed;
			MaterialInfo.BE_QtyPlus.Visibility = Visibility.Collapsed;

			CodeTextEdit.Text = "";

			_realText = "";
			SetNextDocumentNumber();

			string returnCashText = "";

			// When the non-cash method code is one of 5–9, a non-cash amount does not trigger the
			// card reminder below.
			bool isTerminalPaymentCheckMethod = _nonCashPaymentMethod.InList(5, 6, 7, 8, 9);

			// The reminder is worked out from the finished receipt's totals, so this block must
			// run before those totals are zeroed further down.
			if (!isDeferClick)
			{
				var currencyTextParam = new CurrencyDataProvider.Param
				{
					Currency = _currCode
				};
				var unitName = Settings.CoreCacheService.Currency.GetItem(_currCode).UnitName;

				// Cases: with cash paid and no non-cash amount (or a 5–9 method), a nonzero
				// MustPay is shown as change to return. With cash plus a non-cash amount, the
				// reminder is card only when MustPay is 0, otherwise change and card. With no
				// cash, a non-cash amount asks only for the card.
				if (Convert.ToDecimal(TotalInfo.TB_Cash.Text) != ((decimal)0).RoundAs(2))
				{
					if (Convert.ToDecimal(TotalInfo.TB_NoCash.Text) == ((decimal)0).RoundAs(2) || isTerminalPaymentCheckMethod)
					{
						if (Convert.ToDecimal(TotalInfo.TB_MustPay.Text) != ((decimal)0).RoundAs(2))
						{
							MaterialInfo.TB_GoodName.Text = $"{Common.Resources.ReturnBuyerChange} {TotalInfo.TB_MustPay.Text} {unitName}";
							returnCashText = $"{Environment.NewLine} {Common.Resources.DontForgetYourChange} {TotalInfo.TB_MustPay.Text} {unitName}";
						}
					}
					else if (Convert.ToDecimal(TotalInfo.TB_NoCash.Text) != ((decimal)0).RoundAs(2) && !isTerminalPaymentCheckMethod)
					{
						if (Convert.ToDecimal(TotalInfo.TB_MustPay.Text) == ((decimal)0).RoundAs(2))
						{
							MaterialInfo.TB_GoodName.Text = $"{Common.Resources.ReturnBuyerCard}";
							MaterialInfo.TB_GoodRowDetail.Text = " ";
							returnCashText = $"{Environment.NewLine} {Common.Resources.DontForgetYourCard}";
						}
						else
						{
							MaterialInfo.TB_GoodName.Text = $"{Common.Resources.ReturnBuyerChangeAndCard} {TotalInfo.TB_MustPay.Text} {unitName} ";
							returnCashText = $"{Environment.NewLine} {Common.Resources.DontForgetYourChangeAndCard} {TotalInfo.TB_MustPay.Text} {unitName} ";
						}
					}
				}
				else if (Convert.ToDecimal(TotalInfo.TB_NoCash.Text) != ((decimal)0).RoundAs(2) && !isTerminalPaymentCheckMethod)
				{
					MaterialInfo.TB_GoodName.Text = $"{Common.Resources.ReturnBuyerCard}";
					MaterialInfo.TB_GoodRowDetail.Text = " ";
					returnCashText = $"{Environment.NewLine} {Common.Resources.DontForgetYourCard}";
				}

				// A non-empty reminder is shown in red (a softer red in the dark theme); otherwise
				// the name and detail lines are blanked.
				if (!string.IsNullOrWhiteSpace(returnCashText))
				{
					MaterialInfo.TB_GoodName.Foreground = Settings.IsDarkTheme
						? (SolidColorBrush)new BrushConverter().ConvertFrom("#fb7376")
						: Brushes.Red;
				}
				else
				{
					MaterialInfo.TB_GoodName.Text = "";
					MaterialInfo.TB_GoodRowDetail.Text = "";
				}
			}
			else
			{
				MaterialInfo.TB_GoodName.Text = "";
				MaterialInfo.TB_GoodRowDetail.Text = "";
			}

			MaterialInfo.TB_GoodName.HorizontalAlignment = HorizontalAlignment.Left;
			// The row detail line always ends up empty, even in the card-reminder cases that set
			// it to a space above.
			MaterialInfo.TB_GoodRowDetail.Text = "";
			MaterialInfo.TB_GoodCode.Text = "";
			MaterialInfo.TB_GoodRemInfo.Text = "";
			MaterialInfo.TB_GoodRemInfo.Background = MaterialInfo.TB_GoodName.Background;

			BonusInfo.TB_CardNumber.Text = "";
			BonusInfo.TB_CardHolderName.Text = "";
			BonusInfo.TB_Bonus.Text = 0M.CurrencyFormat();
			BonusInfo.TB_AccumulatedBonus.Text = 0M.CurrencyFormat();
			BonusInfo.TB_AddedBonus.Text = 0M.CurrencyFormat();
			BonusInfo.TB_DiscountPercent.Text = 0M.CurrencyFormat(6, 2);

			TotalInfo.TB_Discount.Text = 0M.CurrencyFormat();
			TotalInfo.TB_Total.Text = 0M.CurrencyFormat();
			TotalInfo.TB_Cash.Text = 0M.CurrencyFormat();
			TotalInfo.TB_MustPay.Text = 0M.CurrencyFormat();
			TotalInfo.TB_NoCash.Text = 0M.CurrencyFormat();
			TotalInfo.TB_FromPrePay.Text = 0M.CurrencyFormat();
			TotalInfo.TB_CreditSale.Text = 0M.CurrencyFormat();
			TotalInfo.TB_FromBonus.Text = 0M.CurrencyFormat();

			TotalInfo.TB_FromBonusCaption.Text = Common.Resources.PaidByBonus;
			TotalInfo.TB_MustPayCaption.Text = Common.Resources.ForPay;
			TotalInfo.TB_MustPayCaption.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom(Settings.IsDarkTheme ? "#fb7376" : "#dd0326");
			TotalInfo.TB_MustPay.Foreground = TotalInfo.TB_MustPayCaption.Foreground;
			TotalInfo.TotalFill.Fill = Settings.IsDarkTheme ? (SolidColorBrush)new BrushConverter().ConvertFrom("#49504b") : (SolidColorBrush)new BrushConverter().ConvertFrom("#def0e0");


			// Payment visibility is recomputed only after every total is back to zero.
			SetPaymentsVisibility();

			StatusBar.TB_QTY.Text = 0M.CurrencyFormat(13, 3);


			// Partner, contract, prepayment, deferred and base-document state is reset here. The
			// next InnerSave therefore builds a new sale with no partner, because _deferredISN is
			// empty and _partnerID is -1.
			_sumFromRound = 0;
			_partnerTaxCode = null;
			_ecrCheckNum = "";
			_prePaymentECRCheckNum = "";
			_contract = "";
			_partnerID = -1;
			_partnerCode = "";
			_prepaymentPartnerCode = "";
			_prepaymentContractCode = "";

			_isBonusCard = false;
			_partContractBonusPercentOrPoint = 0;
			_deferredISN = Guid.Empty;
			_baseDocISN = Guid.Empty;

			_nonCashPaymentId = "";

			_paymentAccepted = false;

			SetStatusBar_SaleConsultant(null);
			ModifySaleConsultantCardButtonText(_saleConsultantCode);

			// Row numbering restarts from 0 along with the cleared rows list.
			_maxRowID = 0;
			_materialsRowsList.Clear();

			_discountsCalculator.Log?.Clear();

			SetBuyerInfoToPoleDisplay();
			// The pole display receives the same reminder text, so the customer sees the change or
			// card prompt too.
			InitPoleDisplay(returnCashText);
			CodeTextEdit.Focus();
			StartAutoSaveTimer();
		}

		#endregion NewAfterStore

		#region BeforeStore

		/// <summary>
		/// Returns false when the cashier declines a limit overrun, or when overruns are not
		/// allowed. Throws ASException when too much of the total is paid by bonus. Drafts,
		/// returns, and sales without a partner code and contract always pass.
		/// </summary>
		private bool BeforeStore(StoreRequest sr, Guid isn, out bool checkLimitAnswerYes)
		{
			checkLimitAnswerYes = false;

			if (_docIsSale && sr.State != DocumentStateSE.Draft.Value)
			{
				if (!string.IsNullOrWhiteSpace(_partnerCode) && !string.IsNullOrWhiteSpace(_contract))
				{
					var contractRow = TradeSettings.TradeCacheService.Partner.GetContract(_partnerID, _contract);
					if (contractRow != null)
					{
						// Bonus share is FromBonus × 100 / Total rounded to 2 places. For example,
						// 30 of 100 gives 30.00; with a 20% maximum this throws, and the message
						// quotes 100 × 20 / 100 = 20 as the allowed amount. The check is skipped
						// when the maximum is 100 or more.
						if (contractRow.IsBonusCard && Settings.ParametersService.BonusUseMaxPercent() < 100)
						{
							if ((Convert.ToDecimal(TotalInfo.TB_FromBonus.Text) * 100 / Convert.ToDecimal(TotalInfo.TB_Total.Text)).RoundAs(2) >
								Settings.ParametersService.BonusUseMaxPercent())
							{
								throw new ASException(string.Format(Common.Resources.UsedMaxBonusValidate,
									((Convert.ToDecimal(TotalInfo.TB_Total.Text) * Settings.ParametersService.BonusUseMaxPercent()) / 100)
									.RoundAs()));
							}
						}
						// The receivables check runs only when something is sold on credit or
						// taken from prepayment.
						if (Convert.ToDecimal(TotalInfo.TB_CreditSale.Text) + Convert.ToDecimal(TotalInfo.TB_FromPrePay.Text) > 0)
						{
							// Offline, the limit cannot be checked and the save is allowed with
							// checkLimitAnswerYes left false.
							if (Settings.IsOffline)
							{
								return true;
							}

							if (contractRow.ControlReceivables)
							{
								var remByCont = TradeSettings.CreateTradeClient().CommonServices.GetCurrentPartnerRemByContract(_partnerID, contractRow.Contract, "", isn);
								// The partner's current balance, excluding this document's ISN,
								// plus credit plus prepayment is compared with the limit. For
								// example, 800 + 150 + 100 = 1050 against a limit of 1000 exceeds
								// it.
								if ((remByCont.SummCurr + Convert.ToDecimal(TotalInfo.TB_CreditSale.Text) +
								     Convert.ToDecimal(TotalInfo.TB_FromPrePay.Text)).RoundAs() > contractRow.ReceivablesLimit)
								{
									if (Settings.ParametersService.AllowExceedDebtLimit())
									{
										// No is the default button, so dismissing the prompt
										// cancels the save.
										if (MessageBox.Show(string.Format(Common.Resources.ReceivablesConfirmExceed, contractRow.Contract),
											    Common.Resources.ProgramName,
											    MessageBoxButton.YesNo, MessageBoxImage.Question,
											    MessageBoxResult.No) == MessageBoxResult.No)
										{
											return false;
										}

										checkLimitAnswerYes = true;
									}
									else
									{
										MessageBox.Show(string.Format(Common.Resources.ReceivablesExceedDenied, _contract),
											Common.Resources.ProgramName,
											MessageBoxButton.OK, MessageBoxImage.Error);
										return false;
									}
								}
							}
							else
							{
								// A contract without receivables control is treated as if the
								// overrun were confirmed.
								checkLimitAnswerYes = true;
							}
						}
					}
				}
			}
			return true;
		}

		#endregion BeforeStore

		#region FillMTBillDocument

		/// <summary>
		/// An empty _deferredISN means a fresh sale; otherwise the deferred sale is reloaded from
		/// the local database offline or from the server online.
		/// </summary>
		private MTBill FillMTBillDocument()
		{
			MTBill document;
			if (Settings.IsOffline)
			{
				document = _deferredISN == Guid.Empty
					? OfflineModeHelper.CreateOfflineModeMTBillDocument()
					: Settings.LocalDBDocumentService.Load<MTBill>(_deferredISN);
			}
			else
			{
				document = _deferredISN == Guid.Empty
					? Settings.DocumentService.Create<MTBill>((short)DocumentTypeSE.MTBill)
					: Settings.DocumentService.Load<MTBill>(_deferredISN, (short)DocumentTypeSE.MTBill, true, false);
			}
			// Both new and reloaded documents pass through the same common-field fill, so current
			// screen data overwrites what was loaded.
			return FillMTBillDocumentCommonFields(document);
		}

		#endregion FillMTBillDocument
		#endregion Methods
	}
}
