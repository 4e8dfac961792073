/*
 * Lets the user set how much prepayment is applied. Outside edit mode, it also lets the user
 * choose which partner and contract the prepayment comes from. The constructor stores the incoming
 * sums, the sale's buyer and contract, the earlier payer and the change cap, and then
 * InnerInitialize builds the controls from them. The fill buttons put either the remaining sum or
 * a debt-based amount into the sum field. Partner and contract changes refresh the contract and
 * the remainder shown in SummaPartDebt, and a scanned discount card can switch the payer. On
 * validation the entered sum and payer are copied to the public members.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Trade.Client.Routes;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Editors;
using System;
using System.Windows;
using System.Windows.Controls;

namespace QuataVik.SME.Trade.UI.CustomUIElements;

/// <summary>
/// Диалог "Погашение предоплаты"
/// </summary>
public partial class UsePrepaymentDialog : DialogWindow
{
	private PartnerContractGroupControls _buyerContainer;

	private PopupCalcEditExt _prePaymentSum;

	private readonly string _buyerCode;

	private readonly string _contractCode;

	private readonly bool _editMode;

	/// <summary>
	/// Value the plain fill button puts into the sum.
	/// </summary>
	private readonly decimal _remainSum;

	/// <summary>
	/// Cap for the debt fill, which takes the smaller of the negated debt and this value.
	/// </summary>
	private readonly decimal _summaChange;

	public decimal EnteredPrePaymentSum { get; set; }

	/// <summary>
	/// Empty means the payer is the sale's buyer; this holds the earlier choice on entry and the
	/// result after validation.
	/// </summary>
	public string PrepaymentPartnerCode = "";

	public string PrepaymentContractCode = "";

	/// <summary>
	/// Created only outside edit mode and null in edit mode, which OnScanner checks.
	/// </summary>
	private CheckEditExt _editPartner;

	public UsePrepaymentDialog(Window owner, decimal prePaymentSum, decimal remainSum, string buyerCode, string contractCode, bool editMode, string prepaymentPartner, string prepaymentContract, decimal summaChange)
		: base()
	{
		base.Owner = owner;
		EnteredPrePaymentSum = prePaymentSum;
		_remainSum = remainSum;
		_buyerCode = buyerCode;
		_contractCode = contractCode;
		PrepaymentPartnerCode = prepaymentPartner;
		PrepaymentContractCode = prepaymentContract;
		_editMode = editMode;
		_summaChange = summaChange;
		// Runs last because building the controls reads the fields set above.
		InnerInitialize();
	}

	/// <summary>
	/// Builds the sum with its fill buttons, the payer check box (not in edit mode) and the payer's
	/// partner and contract, which start from the earlier prepayment payer or the sale's buyer.
	/// </summary>
	private void InnerInitialize()
	{
		Caption = Trade.Common.Resources.UsePrePayment;
		WindowValidation += UsePrePaymentDialog_WindowValidation;

		var sumGroup = AddHorizontalLayoutGroup();
		_prePaymentSum = AddNumericControl(sumGroup, "PrePaymentSum", Trade.Common.Resources.PrePayment, 16, 2, true);
		_prePaymentSum.EditValue = EnteredPrePaymentSum;
		// A read-only sum also makes both fill buttons do nothing, since SumAutoFill checks the
		// same flag.
		_prePaymentSum.IsReadOnly = _editMode;
		var fillDebtItem = new BarButtonItem { Content = Trade.Common.Resources.DebtSum };
		fillDebtItem.ItemClick += new SafeEventHandler<ItemClickEventArgs>(FillDebtButton_ItemClick).Handler;
		var autoFill = AddSplitButton(sumGroup, "AutoFill", "fill_left_16.svg", SME.Common.Resources.ButtonLoad, popupItems: new[] { fillDebtItem });
		autoFill.Click += new SafeEventHandler<RoutedEventArgs>(AutoFillButton_Click).Handler;

		if (!_editMode)
		{
			_editPartner = AddBooleanControl("EditPartner", Trade.Common.Resources.EditPartner);
			_editPartner.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(EditPartner_EditValueChanged).Handler;
		}

		_buyerContainer = new PartnerContractGroupControls(this);
		_buyerContainer.ConstructDlgUI(AddVerticalLayoutGroup(), false, isFilterByCustomers: true, isShowSummaDebt: true);
		_buyerContainer.PartnerCodeEditValueChanged += PartnerCodeEditValueChanged;
		_buyerContainer.ContractCodeEditValueChanged += ContractCodeEditValueChanged;
		// An earlier payer takes precedence over the sale's buyer; blank payer codes fall back to
		// the buyer and its contract.
		_buyerContainer.PartnerCode.Code = string.IsNullOrWhiteSpace(PrepaymentPartnerCode) ? _buyerCode : PrepaymentPartnerCode;
		_buyerContainer.Contract.Code = string.IsNullOrWhiteSpace(PrepaymentContractCode) ? _contractCode : PrepaymentContractCode;
		// Partner and contract stay locked until the EditPartner box is ticked, so in edit mode
		// they can't be changed here.
		_buyerContainer.PartnerCode.IsReadOnly = true;
		_buyerContainer.Contract.IsReadOnly = true;

		SetFocusOnActivation = _prePaymentSum;
	}

	private void FillDebtButton_ItemClick(object sender, ItemClickEventArgs e)
	{
		SumAutoFill(fillDebt: true);
	}

	private void AutoFillButton_Click(object sender, RoutedEventArgs e)
	{
		SumAutoFill(fillDebt: false);
	}

	private void UsePrePaymentDialog_WindowValidation(object window, DialogWindowValidationArgs args)
	{
		EnteredPrePaymentSum = _prePaymentSum.Value;
		// Codes are compared trimmed. Buyer "P01 " with contract "C1" against entered "P01" and
		// "C1" counts as the same buyer, so both public codes become empty.
		bool isSameBuyer = _buyerCode.Trim() == _buyerContainer.PartnerCode.Code.Trim() && _contractCode.Trim() == _buyerContainer.Contract.Code.Trim();
		PrepaymentPartnerCode = (isSameBuyer ? "" : _buyerContainer.PartnerCode.Code);
		PrepaymentContractCode = (isSameBuyer ? "" : _buyerContainer.Contract.Code);
	}

	private void SumAutoFill(bool fillDebt)
	{
		if (!_prePaymentSum.IsReadOnly)
		{
			if (!fillDebt)
			{
				_prePaymentSum.EditValue = _remainSum;
			}
			else if (_buyerContainer.SummaPartDebt.Value != 0m)
			{
				// A positive debt value fills 0. A negative one fills its magnitude capped by
				// _summaChange, so debt -500 with _summaChange 300 gives min(500, 300) = 300. A
				// zero debt leaves the sum unchanged.
				_prePaymentSum.EditValue = ((_buyerContainer.SummaPartDebt.Value > 0m) ? 0m : Math.Min(0m - _buyerContainer.SummaPartDebt.Value, _summaChange));
			}
		}
	}

	private void EditPartner_EditValueChanged(object sender, EditValueChangedEventArgs e)
	{
		// When checked, both codes are unlocked and the partner becomes required, while the
		// contract is required only once a partner code exists. When unchecked or indeterminate,
		// both are relocked and the partner requirement is dropped, leaving Contract.IsRequired as
		// it was.
		if (_editPartner.IsChecked.HasValue)
		{
			if (_editPartner.IsChecked.Value)
			{
				_buyerContainer.PartnerCode.IsReadOnly = false;
				_buyerContainer.Contract.IsReadOnly = false;
				_buyerContainer.PartnerCode.IsRequired = true;
				if (string.IsNullOrWhiteSpace(_buyerContainer.PartnerCode.Code))
				{
					return;
				}
				_buyerContainer.Contract.IsRequired = true;
				return;
			}
		}
		_buyerContainer.PartnerCode.IsReadOnly = true;
		_buyerContainer.Contract.IsReadOnly = true;
		_buyerContainer.PartnerCode.IsRequired = false;
	}

	private void PartnerCodeEditValueChanged(object sender, EventArgs e)
	{
		// Acts only for a non-blank code that passes validation; an invalid non-blank code changes
		// nothing.
		if (!string.IsNullOrWhiteSpace(_buyerContainer.PartnerCode.Code) && _buyerContainer.PartnerCode.DoValidate())
		{
			_buyerContainer.Contract.IsRequired = true;
			PartnerCacheRow item = TradeSettings.TradeCacheService.Partner.GetItem(_buyerContainer.PartnerCode.Code);
			if (item != null)
			{
				// Picks the partner's default contract for "AMD"; when there is none, the contract
				// and debt are left as they were.
				PartnerCacheRow.ContractRow defaultContract = TradeSettings.TradeCacheService.Partner.GetDefaultContract(item, "AMD", false);
				if (defaultContract != null)
				{
					_buyerContainer.Contract.Code = defaultContract.Contract;
					_buyerContainer.Contract.IsEnabled = true;
					// The debt field gets the SummCurr of the remainder the trade service reports
					// for this partner and contract, which SumAutoFill later reads.
					SummCurrSummNccPair currentPartnerRemByContract = TradeSettings.CreateTradeClient().CommonServices.GetCurrentPartnerRemByContract(item.Id, _buyerContainer.Contract.Code, "");
					_buyerContainer.SummaPartDebt.EditValue = currentPartnerRemByContract.SummCurr;
					return;
				}
			}
		}
		else if (string.IsNullOrWhiteSpace(_buyerContainer.PartnerCode.Code))
		{
			// Clearing the partner lifts the contract requirement set above.
			_buyerContainer.Contract.IsRequired = false;
		}
	}

	private void ContractCodeEditValueChanged(object sender, EventArgs e)
	{
		if (!string.IsNullOrWhiteSpace(_buyerContainer.PartnerCode.Code) && _buyerContainer.PartnerCode.DoValidate())
		{
			PartnerCacheRow item = TradeSettings.TradeCacheService.Partner.GetItem(_buyerContainer.PartnerCode.Code);
			// Refreshes the debt only when the partner is in the cache and the contract code is
			// non-blank and valid.
			if (item != null && !string.IsNullOrWhiteSpace(_buyerContainer.Contract.Code) && _buyerContainer.Contract.DoValidate())
			{
				_buyerContainer.Contract.Code = _buyerContainer.Contract.Code;
				_buyerContainer.Contract.IsEnabled = true;
				SummCurrSummNccPair currentPartnerRemByContract = TradeSettings.CreateTradeClient().CommonServices.GetCurrentPartnerRemByContract(item.Id, _buyerContainer.Contract.Code, "");
				_buyerContainer.SummaPartDebt.EditValue = currentPartnerRemByContract.SummCurr;
			}
		}
		else if (string.IsNullOrWhiteSpace(_buyerContainer.PartnerCode.Code))
		{
			_buyerContainer.Contract.IsRequired = false;
		}
	}

	public override void OnScanner(string scannerData)
	{
		try
		{
			// Cards are ignored in edit mode, where the payer can't change.
			if (!_editMode && !string.IsNullOrWhiteSpace(scannerData))
			{
				MCRInfo instance = MCRInfo.GetInstance();
				if (instance.IsValidCard(scannerData))
				{
					if (!_editMode && _editPartner != null)
					{
						// Ticks the payer box as if the user had chosen to change the payer.
						_editPartner.IsChecked = true;
					}
					string cardNumber = instance.GetCardNumber(scannerData);
					PartnerCacheRow.ContractRow contractByDiscountCard = TradeSettings.TradeCacheService.Partner.GetContractByDiscountCard(cardNumber, out var partnerRow);
					// Codes are replaced only when the card belongs to a different partner and a
					// contract was found for it; the contract and its currency are set before the
					// partner code.
					if (partnerRow.PartCode.Trim() != _buyerContainer.PartnerCode.Code.Trim() && contractByDiscountCard != null)
					{
						_buyerContainer.Contract.Code = contractByDiscountCard.Contract;
						_buyerContainer.ContractCurrCode.Code = contractByDiscountCard.CurrCode;
						_buyerContainer.PartnerCode.Code = partnerRow.PartCode;
					}
				}
			}
		}
		catch (Exception ex)
		{
			// Any failure in reading the card or in the lookups goes to the shared error handler
			// instead of leaving the scanner callback.
			Settings.ErrorHandler(ex);
		}
	}
}
