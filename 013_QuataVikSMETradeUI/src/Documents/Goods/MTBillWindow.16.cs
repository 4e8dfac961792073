/*
 * Handles the bonus and payment side of a sales bill window. BonusUse checks the buyer, may
 * recalculate automatic discounts, and works out how much of the total bonus can pay. It then
 * shows a BonusUseDialog and spreads the chosen bonus over the bill rows in proportion to their
 * sums. CalcBonuses fills each row's AccumulatedBonus by one of three accumulation methods and
 * returns a total. The paid-sum helpers combine the cash, credit, bonus, card and prepayment
 * fields; PaymentIsInProcess, built on them, locks editing controls, and the row-info methods push
 * the current row to an info panel and a pole display through the dispatcher.
 */
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Client.Routes;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using System;
using System.Linq;
using System.Windows;
using ASException = QuataVik.SME.Core.UI.ASException;
using Resources = QuataVik.SME.Trade.Common.Resources;
using Settings = QuataVik.SME.Core.UI.Settings;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
	public partial class MTBillWindow : MTInvoiceBaseWindow<QuataVik.SME.Trade.Common.Models.Documents.MTBill>
	{
		/// <summary>
		/// Lets the user choose a bonus sum to pay with and writes it into _summaPayByBonus and
		/// each row's UsedBonus. UpdateChangeOrPaySum and RowInfoChange are then called so the
		/// other totals and displays follow.
		/// </summary>
		private void BonusUse()
		{
			// A missing or invalid buyer stops the method with an exception only while the bill is
			// still editable. After the check is printed, the dialog opens without a buyer check.
			bool flag = string.IsNullOrWhiteSpace(this._partner.Code) || !this._partner.DoValidate();
			if (flag)
			{
				bool flag2 = !this._readOnlyAfterCheckPrint;
				if (flag2)
				{
					ControlsHelper.SetFocus(this._partner, true);
					throw new ASException(TradeResources.CreditSaleBuyer);
				}
			}
			// Automatic discounts are recalculated before reading _summa, so the limits below use
			// the discounted total, but only while no payment has started.
			bool flag3 = this._paramUseDiscount && this._anyAutoDiscountModeIsEnabled && !this.PaymentIsInProcess();
			if (flag3)
			{
				this.CalculateDiscountAuto();
			}
			// This is the part still unpaid by cash, card and prepayment; credit is not
			// subtracted. Example: total 10000, cash 3000, card 2000 gives 5000.
			decimal num = this._summa.Value - this._summaCash.Value - this._summaPlCard.Value - this._summaPrePayment.Value;
			bool flag4 = this._currCode.Code != "AMD";
			decimal num2;
			if (flag4)
			{
				// For a currency other than AMD, the rate for that currency on the bill date
				// converts the change amount with Rate / Base.
				ExchangeRate exchangeRates = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(this._currCode.Code, this._date.EditValue.Value);
				bool flag5 = num > 0m;
				if (flag5)
				{
					bool flag6 = this._summaPayByBonus.Value != 0m;
					if (flag6)
					{
						// An existing bonus payment is offered again as the suggestion instead of
						// being recomputed.
						num2 = this._summaPayByBonus.Value;
					}
					else
					{
						// Example: change 10 at Rate 480 and Base 1 gives 4800.00.
						num2 = (this._summaChange.Value * exchangeRates.Rate / exchangeRates.Base).RoundAs(2);
					}
				}
				else
				{
					num2 = 0m;
				}
			}
			else
			{
				bool flag7 = num > 0m;
				if (flag7)
				{
					bool flag8 = this._summaPayByBonus.Value != 0m;
					if (flag8)
					{
						num2 = this._summaPayByBonus.Value;
					}
					else
					{
						// In AMD the suggestion is the change minus the bonus already being added
						// (_sumAddBonus).
						num2 = this._summaChange.Value - this._sumAddBonus;
					}
				}
				else
				{
					num2 = 0m;
				}
			}
			BonusUseDialog bonusUseDialog;
			bool readOnlyAfterCheckPrint = this._readOnlyAfterCheckPrint;
			if (readOnlyAfterCheckPrint)
			{
				// A read-only bill passes the current bonus sum as the limit and false for the
				// discount-server flag, so the dialog only shows what was used.
				bonusUseDialog = new BonusUseDialog(this, this._summaPayByBonus.Value, this._summa.Value, this._partner.Code, this._contract, this._readOnlyAfterCheckPrint, false, this._bonusUseMaxPercent);
			}
			else
			{
				// Below 100 percent, the limit is that percent of the total; otherwise it is the
				// suggestion computed above. Example: total 5000 at 20 percent gives 1000.00.
				decimal maxAllowBonusSumm = (this._bonusUseMaxPercent < 100m) ? (this._summa.Value * this._bonusUseMaxPercent / 100m).RoundAs(2) : num2;
				bonusUseDialog = new BonusUseDialog(this, maxAllowBonusSumm, this._summa.Value, this._partner.Code, this._contract, this._readOnlyAfterCheckPrint, this._connectTob2bquatavikDiscountServer, this._bonusUseMaxPercent);
			}
			// A cancelled dialog returns false and leaves all fields and rows unchanged.
			bool flag9 = bonusUseDialog.ShowDialog().Value;
			if (flag9)
			{
				decimal usedBonusSumm = bonusUseDialog.UsedBonusSumm;
				bool flag10 = usedBonusSumm != 0m;
				if (flag10)
				{
					decimal summa = this._summa.Value;
					decimal num3 = 0m;
					// Spreads the used bonus over live, non-gift rows by their share of the total.
					// Example: rows 600 and 400 of a 1000 total with 100 used get 60 and 40.
					foreach (MTBillWindow.MTBillSpecificationRow mtbillSpecificationRow in this._mtBillList)
					{
						bool flag11 = !mtbillSpecificationRow.IsDeleted && !mtbillSpecificationRow.IsGift && summa != 0m;
						if (flag11)
						{
							mtbillSpecificationRow.UsedBonus = (mtbillSpecificationRow.Summa / summa * usedBonusSumm).RoundAs(2);
							bool noCalcBonusesWhenUseBonus = this._noCalcBonusesWhenUseBonus;
							if (noCalcBonusesWhenUseBonus)
							{
								// When _noCalcBonusesWhenUseBonus is set, rows that pay by bonus
								// earn no new bonus.
								mtbillSpecificationRow.AccumulatedBonus = 0m;
							}
							num3 += mtbillSpecificationRow.UsedBonus;
						}
					}
					// Rounding leftovers go to the last live, non-gift row, searched from the end.
					// Example: three equal rows with 100 used get 33.33 each, and the last one
					// gets the extra 0.01.
					decimal num4 = usedBonusSumm - num3;
					bool flag12 = num4 != 0m && this.CalcMTBillListRowCount(false) > 0;
					if (flag12)
					{
						for (int i = this._mtBillList.Count - 1; i >= 0; i--)
						{
							bool flag13 = !this._mtBillList[i].IsDeleted && !this._mtBillList[i].IsGift;
							if (flag13)
							{
								this._mtBillList[i].UsedBonus += num4;
								break;
							}
						}
					}
					((LayoutItemWithRequired)this._summaPayByBonus.Parent).Visibility = Visibility.Visible;
				}
				else
				{
					// A zero bonus clears UsedBonus on every row, including deleted and gift rows,
					// and hides the bonus-payment field.
					foreach (MTBillWindow.MTBillSpecificationRow mtbillSpecificationRow2 in this._mtBillList)
					{
						mtbillSpecificationRow2.UsedBonus = 0m;
					}
					((LayoutItemWithRequired)this._summaPayByBonus.Parent).Visibility = Visibility.Collapsed;
				}
				// The field is set only after the rows are updated, so the sum recalculation sees
				// consistent data.
				this._summaPayByBonus.Value = usedBonusSumm;
				this.UpdateChangeOrPaySum();
				// RowInfoChange is raised for the grid's current row so the info panel and pole
				// display show its new values.
				MTBillWindow.MTBillSpecificationRow mtbillSpecificationRow3 = (MTBillWindow.MTBillSpecificationRow)this._mtBillGrid.Grid.CurrentItem;
				bool flag14 = this.RowInfoChange != null;
				if (flag14)
				{
					this.RowInfoChange(mtbillSpecificationRow3);
				}
			}
		}

		/// <summary>
		/// Fills AccumulatedBonus on the rows according to _bonusAccumulationMethod and returns a
		/// bonus total. Any other method value leaves the rows as they are and returns 0.
		/// </summary>
		private decimal CalcBonuses(decimal saleSum = 0m)
		{
			decimal num = 0m;
			string bonusAccumulationMethod = this._bonusAccumulationMethod;
			// Method "1" takes the rate per item from the material cache. In percent mode the
			// bonus is a percent of the row sum; otherwise it is quantity times the item's points.
			// Example: sum 2500 at 4 gives 100.00, and quantity 3 at 1.5 points gives 4.50.
			if (bonusAccumulationMethod == "1")
			{
				foreach (MTBillWindow.MTBillSpecificationRow itemRow in from r in this._mtBillList
					where !r.IsDeleted && !r.IsGift
					select r)
				{
					MaterialCacheRow item = TradeSettings.TradeCacheService.Material.GetItem(itemRow.ItemCode, false);
					// Rows whose item is not in the cache are skipped; their previous bonus stays
					// and is not counted.
					if (item != null)
					{
						// A discounted row earns bonus only when _calcBonusForDiscountedItems is
						// set, and an item flagged IgnoreBonus never does.
						bool allowBonus = this._calcBonusForDiscountedItems || itemRow.Discount == 0m;
						if (item.IgnoreBonus)
						{
							allowBonus = false;
						}
						if (allowBonus)
						{
							bool byPercent = this._bonusType == BonusTypeSE.ByPercent.Value;
							if (byPercent)
							{
								itemRow.AccumulatedBonus = (itemRow.Summa * item.Bonus / 100m).RoundAs(2);
							}
							else
							{
								itemRow.AccumulatedBonus = (itemRow.Quantity * item.Point).RoundAs(2);
							}
							num += itemRow.AccumulatedBonus;
						}
						else
						{
							// For an excluded row, its old bonus is taken off the running total
							// before the row is reset to zero.
							num -= itemRow.AccumulatedBonus;
							itemRow.AccumulatedBonus = 0m;
						}
					}
				}
				return num;
			}
			// Method "2" asks the server for a scale value, based on saleSum when it is positive
			// and otherwise on the bill total.
			if (bonusAccumulationMethod == "2")
			{
				decimal num4 = 0m;
				CommonServicesRoutes commonServices = TradeSettings.CreateTradeClient().CommonServices;
				string bonusType = this._bonusType;
				decimal num5 = (saleSum > 0m) ? saleSum : this._summa.Value;
				num = commonServices.CalculateBonusByScale(bonusType, num5);
				// A result of -1 means no scale applies; rows are left untouched and -1 is
				// returned.
				bool flag = num != -1m;
				if (flag)
				{
					foreach (MTBillWindow.MTBillSpecificationRow mtbillSpecificationRow in from r in this._mtBillList
						where !r.IsDeleted && !r.IsGift
						select r)
					{
						bool calculated = false;
						bool flag2 = this._calcBonusForDiscountedItems || mtbillSpecificationRow.Discount == 0m;
						if (flag2)
						{
							bool flag3 = !TradeSettings.TradeCacheService.Material.IsBonusIgnoredForItem(mtbillSpecificationRow.ItemCode);
							if (flag3)
							{
								bool flag4 = this._bonusType == BonusTypeSE.ByPercent.Value;
								if (flag4)
								{
									// In percent mode each row gets the scale value as a percent
									// of its sum.
									mtbillSpecificationRow.AccumulatedBonus = (mtbillSpecificationRow.Summa * num / 100m).RoundAs(2);
								}
								else
								{
									// In points mode the scale value is split by share of the
									// total. Example: a row of 300 in a 1200 bill with 40 points
									// gets 10.00.
									mtbillSpecificationRow.AccumulatedBonus = (mtbillSpecificationRow.Summa / this._summa.Value * num).RoundAs(2);
								}
								num4 += mtbillSpecificationRow.AccumulatedBonus;
								calculated = true;
							}
						}
						if (!calculated)
						{
							bool flag5 = this._bonusType == BonusTypeSE.ByPercent.Value;
							if (flag5)
							{
								mtbillSpecificationRow.AccumulatedBonus = 0m;
							}
							else
							{
								num4 -= mtbillSpecificationRow.AccumulatedBonus;
								mtbillSpecificationRow.AccumulatedBonus = 0m;
							}
						}
						bool flag6 = this._bonusType != BonusTypeSE.ByPercent.Value;
						if (flag6)
						{
							decimal num6 = num - num4;
							bool flag7 = num6 != 0m && this._mtBillList.Count > 0;
							if (flag7)
							{
								for (int i = 0; i <= this._mtBillList.Count - 1; i++)
								{
									bool flag8 = !this._mtBillList[i].IsDeleted && !this._mtBillList[i].IsGift && this._mtBillList[i].AccumulatedBonus > 0m;
									if (flag8)
									{
										this._mtBillList[this._mtBillList.Count - 1].AccumulatedBonus += num6;
									}
								}
							}
						}
					}
					// The returned total is re-summed from the live, non-gift rows, so it matches
					// what the rows hold.
					num = (from r in this._mtBillList
						where !r.IsDeleted && !r.IsGift
						select r).Sum((MTBillWindow.MTBillSpecificationRow r) => r.AccumulatedBonus);
				}
				return num;
			}
			if (!(bonusAccumulationMethod == "3"))
			{
				return num;
			}
			// Method "3" uses the contract's value (_partContractBonusPercentOrPoint). In percent
			// mode it is a percent of each row sum. Example: a row of 2000 at 5 gives 100.00.
			bool alternateCalc = this._bonusType == BonusTypeSE.ByPercent.Value;
			if (alternateCalc)
			{
				foreach (MTBillWindow.MTBillSpecificationRow mtbillSpecificationRow2 in from r in this._mtBillList
					where !r.IsDeleted && !r.IsGift
					select r)
				{
					bool flag9 = this._calcBonusForDiscountedItems || mtbillSpecificationRow2.Discount == 0m;
					bool flag10 = TradeSettings.TradeCacheService.Material.IsBonusIgnoredForItem(mtbillSpecificationRow2.ItemCode);
					if (flag10)
					{
						flag9 = false;
					}
					bool flag11 = flag9;
					if (flag11)
					{
						mtbillSpecificationRow2.AccumulatedBonus = (mtbillSpecificationRow2.Summa * this._partContractBonusPercentOrPoint / 100m).RoundAs(2);
						num += mtbillSpecificationRow2.AccumulatedBonus;
					}
					else
					{
						num -= mtbillSpecificationRow2.AccumulatedBonus;
						mtbillSpecificationRow2.AccumulatedBonus = 0m;
					}
				}
				return num;
			}
			// In points mode the contract's points are split across all rows by their share of the
			// total, including deleted and gift rows. A zero total leaves every row untouched.
			bool flag12 = this._partContractBonusPercentOrPoint != 0m;
			if (flag12)
			{
				decimal num7 = 0m;
				decimal num8 = 0m;
				decimal num9 = this._summa.Value;
				foreach (MTBillWindow.MTBillSpecificationRow mtbillSpecificationRow3 in this._mtBillList)
				{
					bool flag13 = this._calcBonusForDiscountedItems || mtbillSpecificationRow3.Discount == 0m;
					bool flag14 = TradeSettings.TradeCacheService.Material.IsBonusIgnoredForItem(mtbillSpecificationRow3.ItemCode);
					if (flag14)
					{
						flag13 = false;
					}
					bool flag15 = flag13;
					if (flag15)
					{
						bool flag16 = num9 != 0m;
						if (flag16)
						{
							mtbillSpecificationRow3.AccumulatedBonus = (mtbillSpecificationRow3.Summa / num9 * this._partContractBonusPercentOrPoint).RoundAs(2);
							num8 += mtbillSpecificationRow3.AccumulatedBonus;
						}
					}
					else
					{
						bool flag17 = num9 != 0m;
						if (flag17)
						{
							num -= mtbillSpecificationRow3.AccumulatedBonus;
							mtbillSpecificationRow3.AccumulatedBonus = 0m;
						}
					}
				}
				// The rounding remainder is added to the last live, non-gift row that already has
				// a positive bonus, searched from the end.
				num7 = this._partContractBonusPercentOrPoint - num8;
				bool flag18 = num7 != 0m && this.CalcMTBillListRowCount(false) > 0;
				if (flag18)
				{
					for (int j = this._mtBillList.Count - 1; j >= 0; j--)
					{
						bool flag19 = !this._mtBillList[j].IsDeleted && !this._mtBillList[j].IsGift && this._mtBillList[j].AccumulatedBonus > 0m;
						if (flag19)
						{
							this._mtBillList[j].AccumulatedBonus += num7;
							break;
						}
					}
				}
			}
			return num;
		}

		/// <summary>
		/// Enables or disables editing controls depending on whether a payment has started. With
		/// OnlyGridButtons set, only the toolbar buttons change; the grid, its columns and the
		/// header fields are left alone. Optional controls are null-checked first.
		/// </summary>
		private void AutoCalcDiscountAdjustControlsAccessibility(bool OnlyGridButtons = false)
		{
			bool flag = this.PaymentIsInProcess();
			this._increase.IsEnabled = !flag;
			this._decrease.IsEnabled = !flag;
			bool flag2 = this._weight != null;
			if (flag2)
			{
				this._weight.IsEnabled = !flag;
			}
			bool flag3 = this._complect != null;
			if (flag3)
			{
				this._complect.IsEnabled = !flag;
			}
			bool flag4 = this._discount != null;
			if (flag4)
			{
				this._discount.IsEnabled = !flag;
			}
			bool flag5 = this._calcBonus != null;
			if (flag5)
			{
				this._calcBonus.IsEnabled = !flag;
			}
			bool flag6 = this._complect != null;
			if (flag6)
			{
				this._complect.IsEnabled = !flag;
			}
			bool flag7 = this._prices != null;
			if (flag7)
			{
				this._prices.IsEnabled = !flag;
			}
			bool flag8 = this._filteredSearch != null;
			if (flag8)
			{
				this._filteredSearch.IsEnabled = !flag;
			}
			bool flag9 = this._mtFavorites != null;
			if (flag9)
			{
				this._mtFavorites.IsEnabled = !flag;
			}
			bool flag10 = this._substituteItems != null;
			if (flag10)
			{
				this._substituteItems.IsEnabled = !flag;
			}
			bool flag11 = this._eMarkReceipt != null;
			if (flag11)
			{
				this._eMarkReceipt.IsEnabled = !flag;
			}
			bool flag12 = this._actualQuantitiesCheck != null;
			if (flag12)
			{
				this._actualQuantitiesCheck.IsEnabled = !flag;
			}
			bool flag13 = OnlyGridButtons;
			if (!flag13)
			{
				// Adding, editing and duplicating rows also need _isAllowChangeGoodRowInBill;
				// deleting and moving rows depend only on payment.
				this._mtBillGrid.AllowAdd = (!flag && this._isAllowChangeGoodRowInBill);
				this._mtBillGrid.AllowEdit = (!flag && this._isAllowChangeGoodRowInBill);
				this._mtBillGrid.AllowDuplicate = (!flag && this._isAllowChangeGoodRowInBill);
				this._mtBillGrid.AllowDelete = !flag;
				this._mtBillGrid.AllowMoveUp = !flag;
				this._mtBillGrid.AllowMoveDown = !flag;
				// The discount, discount price and sum columns are excluded, so their ReadOnly
				// state is left as set elsewhere.
				foreach (GridColumn gridColumn in from item in this._mtBillGrid.Grid.Columns
					where item != this._discountCol && item != this._discountPriceCol && item != this._summaCol
					select item)
				{
					gridColumn.ReadOnly = (flag || !this._isAllowChangeGoodRowInBill);
				}
				this._date.IsReadOnly = (flag || !this._allowChangeDate);
				this._storage.IsReadOnly = (flag || !this._isAllowChangeStorageInBill);
				this._cashDesk.IsReadOnly = (flag || !this._isAllowChangeCashInBill);
				// The buyer also stays locked once an ECR check number has been entered.
				this._partner.IsReadOnly = (flag || !this._isAllowChangeBuyerInBill || !string.IsNullOrWhiteSpace(this._ecrCheckNum.Text));
				this._salesConsultant.IsReadOnly = (flag || !this._isAllowChangeSaleConsultantInBill);
				this._owner.IsReadOnly = flag;
				this._barCodeEnter.IsEnabled = !flag;
				this._codeEnter.IsEnabled = !flag;
				this._mtListLikeName.IsEnabled = !flag;
				this._qtyEnter.IsEnabled = !flag;
				bool flag14 = this._salePrice != null;
				if (flag14)
				{
					this._salePrice.IsEnabled = !flag;
				}
			}
		}

		/// <summary>
		/// Any positive paid amount counts as a payment in progress.
		/// </summary>
		private bool PaymentIsInProcess()
		{
			return this.PaidSum() > 0m;
		}

		private bool IsUnderpaid()
		{
			return this._summa.Value > this.PaidSum();
		}

		private decimal PaidSum()
		{
			// The added bonus is subtracted here. Example: cash 5000, bonus 200 and added bonus
			// 100 give 5100.
			return this._summaCash.Value + this._summaCredit.Value + this._summaPayByBonus.Value + this._summaPlCard.Value - this._sumAddBonus + this._summaPrePayment.Value;
		}

		/// <summary>
		/// Each remaining-sum helper subtracts every payment kind except its own from the total and
		/// floors the result at zero. Example: total 1000, cash 300, bonus 100 leaves 600 for
		/// credit; an overpaid bill gives 0.
		/// </summary>
		private decimal RemainSumForCreditPayment()
		{
			decimal num = this._summa.Value - this._summaCash.Value - this._summaPayByBonus.Value - this._summaPlCard.Value - this._summaPrePayment.Value;
			bool flag = num > 0m;
			decimal result;
			if (flag)
			{
				result = num;
			}
			else
			{
				result = 0m;
			}
			return result;
		}

		private decimal RemainSumForCardPayment()
		{
			decimal num = this._summa.Value - this._summaCash.Value - this._summaPayByBonus.Value - this._summaCredit.Value - this._summaPrePayment.Value;
			bool flag = num > 0m;
			decimal result;
			if (flag)
			{
				result = num;
			}
			else
			{
				result = 0m;
			}
			return result;
		}

		private decimal RemainSumForCashPayment()
		{
			// For cash, the added bonus is added back, mirroring its subtraction in PaidSum.
			decimal num = this._summa.Value - this._summaCredit.Value - this._summaPayByBonus.Value - this._summaPlCard.Value + this._sumAddBonus - this._summaPrePayment.Value;
			bool flag = num > 0m;
			decimal result;
			if (flag)
			{
				result = num;
			}
			else
			{
				result = 0m;
			}
			return result;
		}

		private decimal RemainSumForPrePayment()
		{
			decimal num = this._summa.Value - this._summaCash.Value - this._summaPayByBonus.Value - this._summaPlCard.Value - this._summaCredit.Value;
			bool flag = num > 0m;
			decimal result;
			if (flag)
			{
				result = num;
			}
			else
			{
				result = 0m;
			}
			return result;
		}

		private void OnRowInfoChange(MTBillWindow.MTBillSpecificationRow row)
		{
			// Does nothing when neither the info panel nor the pole display is turned on.
			bool flag = !this._isShowInfoPanel && !this._isShowPoleDisplay;
			if (!flag)
			{
				this.ChangeRowInfo(row);
			}
		}

		/// <summary>
		/// A null row clears the panel and the pole display and shows the bill totals if any rows
		/// remain. A real row is queued on the dispatcher for both outputs, so the updates run
		/// after the current UI work.
		/// </summary>
		private void ChangeRowInfo(MTBillWindow.MTBillSpecificationRow row = null)
		{
			bool flag = row == null;
			if (flag)
			{
				bool isShowInfoPanel = this._isShowInfoPanel;
				if (isShowInfoPanel)
				{
					base.Dispatcher.BeginInvoke(new MTBillWindow.DelegateClearInfoPanel(this.CleanInfoPanel), new object[0]);
				}
				bool flag2 = this._isShowPoleDisplay && TradeSettings.PoleDisplay != null;
				if (flag2)
				{
					// The argument passed is whether the partner code is blank.
					this.ClearPoleDisplay(string.IsNullOrWhiteSpace(this._partCode));
					bool flag3 = this.CalcMTBillListRowCount(false) != 0;
					if (flag3)
					{
						this.SetTotalInfoToPoleDisplay();
					}
				}
			}
			else
			{
				bool isShowInfoPanel2 = this._isShowInfoPanel;
				if (isShowInfoPanel2)
				{
					base.Dispatcher.BeginInvoke(new MTBillWindow.DelegateSetRowInfoToInfoPanel(this.SetRowInfoToPanel), new object[]
					{
						row
					});
				}
				bool flag4 = this._isShowPoleDisplay && TradeSettings.PoleDisplay != null;
				if (flag4)
				{
					base.Dispatcher.BeginInvoke(new MTBillWindow.DelegateSetRowInfoToPoleDisplay(TradeSettings.PoleDisplay.SetRowInfo), new object[]
					{
						row
					});
				}
			}
		}

		/// <summary>
		/// Fills the info panel for one row. IsChanged is saved first and restored at the end, so
		/// filling the panel does not mark the document as modified. Failures go to
		/// Settings.ErrorHandler.
		/// </summary>
		private void SetRowInfoToPanel(MTBillWindow.MTBillSpecificationRow row)
		{
			try
			{
				bool flag = string.IsNullOrWhiteSpace(row.ItemName);
				if (flag)
				{
					this.CleanInfoPanel();
				}
				else
				{
					short decimalDigits = 2;
					this._isChanged = base.IsChanged;
					// The line amount is quantity times the discounted price, rounded to 2
					// decimals.
					decimal num = (row.Quantity * row.DiscountPrice).RoundAs(2);
					this._infoItemName.Text = row.ItemName;
					// Whole numbers are shown without decimals; otherwise quantity shows 3
					// decimals and price and amount show 2. Example: 1.5 x 1200 = 1800 shows the
					// quantity with 3 decimals and the price and amount with none.
					this._infoFormula.Text = string.Format("{0} {1} x {2} = {3}", new object[]
					{
						row.Quantity.CurrencyFormat(16, (short)((row.Quantity == decimal.Floor(row.Quantity)) ? 0 : 3)),
						row.UnitBrief,
						row.DiscountPrice.CurrencyFormat(16, (short)((row.DiscountPrice == decimal.Floor(row.DiscountPrice)) ? 0 : decimalDigits)),
						num.CurrencyFormat(16, (short)((num == decimal.Floor(num)) ? 0 : decimalDigits))
					});
					// The substitution hint and its image group are shown or hidden only when
					// substitutes are enabled; otherwise they keep their last state.
					bool enableSubstituteItems = Settings.ParametersService.EnableSubstituteItems();
					if (enableSubstituteItems)
					{
						bool hasSubstitution = TradeSettings.TradeCacheService.Material.HasSubstitution(row.ItemCode);
						if (hasSubstitution)
						{
							this._substitutionInfo.Text = TradeResources.SubstitutionsExists;
							((LayoutGroup)this._hintImage.Parent).Visibility = Visibility.Visible;
						}
						else
						{
							this._substitutionInfo.Text = "";
							((LayoutGroup)this._hintImage.Parent).Visibility = Visibility.Collapsed;
						}
					}
					bool flag2 = this._isShowStorageAvailabilityOnInfoPanel || this._isShowWholeAvailabilityOnInfoPanel;
					if (flag2)
					{
						// Stock availability is not requested for offline documents.
						bool flag3 = !base.IsOfflineDoc;
						if (flag3)
						{
							this.SetAvailabilityInfoToPanel(row);
						}
					}
					this.SetDescriptionInfoPanel(row);
					bool isShowItemPictureOnInfoPanel = this._isShowItemPictureOnInfoPanel;
					if (isShowItemPictureOnInfoPanel)
					{
						MaterialCacheRow.QntUnitRow qntUnit = TradeSettings.TradeCacheService.Material.GetQntUnit(row.ItemID, row.UnitCode, false);
						bool flag4 = qntUnit != null && qntUnit.ImageGUID != null;
						if (flag4)
						{
							byte[] array;
							// Images are cached in _images by GUID, so each picture is fetched
							// from the service only once per window.
							bool flag5 = !this._images.TryGetValue(qntUnit.ImageGUID.Value, out array);
							if (flag5)
							{
								array = Settings.ImagesService.GetItemImage(ImageItemTypeSE.Materials.Value, qntUnit.ImageGUID.ToString());
								this._images.Add(qntUnit.ImageGUID.Value, array);
							}
							this._itemImage.EditValue = array;
							this._itemImage.UpdateLayout();
						}
					}
					base.IsChanged = this._isChanged;
				}
			}
			catch (Exception e)
			{
				Settings.ErrorHandler(e, true);
			}
		}

		/// <summary>
		/// Shows stock for goods-type rows after clearing the old values. The storage balance uses
		/// the row's storage, while the whole balance passes an empty storage.
		/// </summary>
		private void SetAvailabilityInfoToPanel(MTBillWindow.MTBillSpecificationRow row)
		{
			this._infoDisplayControls.ClearInfoAvailability();
			bool flag = row.ItemType == GoodsTypesSE.Good.Value;
			if (flag)
			{
				bool isShowStorageAvailabilityOnInfoPanel = this._isShowStorageAvailabilityOnInfoPanel;
				if (isShowStorageAvailabilityOnInfoPanel)
				{
					this._infoDisplayControls.SetAccBalance(MaterialHelpers.GetGoodRemains(row.UpdateRemainsOnInfoPanel, row.ItemID, row.UnitCode, ref this._availabilityByGoodId, row.Storage), true);
					this._infoDisplayControls.SetAccUnitBrief(row.UnitBrief);
				}
				bool isShowWholeAvailabilityOnInfoPanel = this._isShowWholeAvailabilityOnInfoPanel;
				if (isShowWholeAvailabilityOnInfoPanel)
				{
					this._infoDisplayControls.SetWholeBalance(MaterialHelpers.GetGoodRemains(row.UpdateRemainsOnInfoPanel, row.ItemID, row.UnitCode, ref this._availabilityByGoodId, ""), true);
					this._infoDisplayControls.SetWholeUnitBrief(row.UnitBrief);
				}
			}
			// UpdateRemainsOnInfoPanel is passed to GetGoodRemains and then reset to false for any
			// row, goods or not.
			row.UpdateRemainsOnInfoPanel = false;
		}

		private void SetDescriptionInfoPanel(MTBillWindow.MTBillSpecificationRow row)
		{
			// When the parameter is off, the description text is left as it is.
			bool flag = Settings.ParametersService.ShowDescriptionOnInfoPanel();
			if (flag)
			{
				MaterialCacheRow item = TradeSettings.TradeCacheService.Material.GetItem(row.ItemCode, false);
				this._infoDescription.Text = ((item == null) ? "" : item.Description);
			}
		}

		/// <summary>
		/// Clears the panel texts, availability and image. The substitution, description and image
		/// controls are null-checked because they may not exist.
		/// </summary>
		private void CleanInfoPanel()
		{
			this._infoItemName.Text = "";
			this._infoFormula.Text = "";
			bool flag = this._substitutionInfo != null;
			if (flag)
			{
				this._substitutionInfo.Text = "";
			}
			this._infoDisplayControls.ClearInfoAvailability();
			bool flag2 = this._infoDescription != null;
			if (flag2)
			{
				this._infoDescription.Text = "";
			}
			bool flag3 = this._itemImage != null;
			if (flag3)
			{
				this._itemImage.EditValue = null;
				this._itemImage.UpdateLayout();
			}
		}
	}
}
