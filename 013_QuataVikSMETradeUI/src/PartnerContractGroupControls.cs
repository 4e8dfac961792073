/*
 * Builds and drives a linked partner group, partner, contract, amount, remainder and contract
 * currency block inside a layout group, either on a document window or on a dialog window. The
 * constructor picks the owner, and then the matching ConstructUI or ConstructDlgUI must be called.
 * Choosing a group narrows the partner filter. Choosing a partner loads its cache row and rebuilds
 * the contract list. Each contract change refreshes the contract currency, the partner amount and
 * the remainder, then raises ContractCodeEditValueChanged. The handlers share the cached partner
 * row and the option flags stored at construction.
 */
#region Using Directives

using System;
using System.Windows;
using System.Windows.Controls;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Constants;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.PersistableObject;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Services;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.LayoutControl;
using PartnersFilter = QuataVik.SME.Trade.UI.DropDown.PartnersFilter;
using Contracts = QuataVik.SME.Trade.UI.DropDown.Contracts;
using CommonResources = QuataVik.SME.Common.Resources;

#endregion

namespace QuataVik.SME.Trade.UI;

/// <summary>
/// Handlers branch on isOwnerDocWindow: the document form picks a default contract, keeps the
/// currency locked and enables remainder refresh only when a contract is set, while the dialog form
/// does none of these.
/// </summary>
public class PartnerContractGroupControls : UserControl {
	public delegate void PartnerCodeEditValueChangedEventHandler(object sender, EditValueChangedEventArgs e);

	public delegate void ContractCodeEditValueChangedEventHandler(object sender, EventArgs e);

	public delegate void PartnerCodeEditAdditionalValueChangedEventHandler(object sender, EventArgs e);

	/// <summary>
	/// Raised after PartnerEditValueChanged has updated the contract, with this control as sender;
	/// PartnerCodeEditAdditionalValueChanged instead passes on the original sender.
	/// </summary>
	public event PartnerCodeEditValueChangedEventHandler PartnerCodeEditValueChanged;
	public event PartnerCodeEditAdditionalValueChangedEventHandler PartnerCodeEditAdditionalValueChanged;
	/// <summary>
	/// Raised at the end of every ContractEditValueChanged run, whether or not a contract is set.
	/// </summary>
	public event ContractCodeEditValueChangedEventHandler ContractCodeEditValueChanged;

	#region Constructors

	/// <summary>
	/// Only one owner is assigned: ConstructUI builds through ownerDocWindow and ConstructDlgUI
	/// through ownerDlgWindow, so each must follow the matching constructor.
	/// </summary>
	private readonly IPOWindow ownerDocWindow;
	private readonly DialogWindow ownerDlgWindow;
	private readonly bool isOwnerDocWindow = true;

	protected internal PartnerContractGroupControls(IPOWindow docWindow) => ownerDocWindow = docWindow;
	protected internal PartnerContractGroupControls(DialogWindow dlgWindow) {
		ownerDlgWindow = dlgWindow;
		isOwnerDocWindow = false;
	}

	#endregion

	#region Controls

	/// <summary>
	/// Public so the owning window can read and bind the partner, contract and amount values
	/// directly.
	/// </summary>
	public DropDownControl PartnerGroup;
	public DropDownControl PartnerCode;
	public DropDownControl Contract;
	public PopupCalcEditExt SummaPart;
	public PopupCalcEditExt SummaPartDebt;
	public DropDownControl ContractCurrCode;
	private Button _partDebt;

	/// <summary>
	/// Document-level controls passed into ConstructUI; CalculatePartSumma reads date, currency and
	/// amounts from them.
	/// </summary>
	private DateEditControl _date;
	private DropDownControl _currCode;
	private PopupCalcEditExt _summa;
	private PopupCalcEditExt _summaNCC;

	//Параметры фильтра партнера
	private bool _isFilterBySuppliers;
	private bool _isFilterByCustomers;
	private bool _isVisibleSummaPart;
	private bool _showOnlyBonusContracts;
	private bool _isShowSummaDebtControl;
	private bool _isShowOnlyCurCodeNCC;

	//Параметры подключения к серверу дискма
	private bool _connectTob2bquatavikb2bServerforBonusBalance;

	//Кэш активного партнера
	private PartnerCacheRow _partnerCacheRow;
	/// <summary>
	/// Guards every use of ContractCurrCode in ContractEditValueChanged; it is cleared when the
	/// dialog is built without a currency control.
	/// </summary>
	private bool _isExistContractCurrCodeControl = true;
	private bool _isContractCodeRequired = true;

	//Фильтры партнера и договора
	private PartnersFilter partnersFilter;
	private Contracts contractsDropDown;

	#endregion Controls

	#region ConstructUI

	/// <summary>
	/// Copies the option flags into fields before creating controls, because the handlers read
	/// those fields later. Each control name is dataItemName plus the member name, so one window
	/// can host several groups under different prefixes.
	/// </summary>
	protected internal void ConstructUI(LayoutGroup lgPartCont,
		DateEditControl docDateControl,
		DropDownControl docCurrCodeControl,
		PopupCalcEditExt docSummaControl,
		PopupCalcEditExt docSummaNCCControl = null,
		string partnerCaption = "",
		bool isFilterBySuppliers = false,
		bool isFilterByCustomers = false,
		bool isVisibleSummaPart = true,
		bool showOnlyBonusContracts = false,
		string contractCaption = "",
		bool isShowContractCurrCode = true,
		bool isShowSummaDebt = true,
		bool showOnlyCurCodeNCC = false,
		bool isContractRequired = true,
		bool allowPartnerAdditionalButtons = true,
		string dataItemName = "") {
		//Устанавливаем параметры контролов контрагента
		_date = docDateControl;
		_currCode = docCurrCodeControl;
		_summa = docSummaControl;
		_summaNCC = docSummaNCCControl;

		//Параметры фильтра контрагента
		_isFilterBySuppliers = isFilterBySuppliers;
		_isFilterByCustomers = isFilterByCustomers;
		_isVisibleSummaPart = isVisibleSummaPart;
		_isExistContractCurrCodeControl = isShowContractCurrCode;
		_isShowSummaDebtControl = isShowSummaDebt;
		_showOnlyBonusContracts = showOnlyBonusContracts;
		_isShowOnlyCurCodeNCC = showOnlyCurCodeNCC;

		_isContractCodeRequired = isContractRequired;


		//Группа контрагента для документа
		PartnerGroup = ownerDocWindow.AddDropDownControl(lgPartCont,
			CommonResources.Group,
			false,
			new PartnerGroups(""),
			false,
			HorizontalAlignment.Stretch,
			"",
			dataItemName + nameof(PartnerGroup));
		PartnerGroup.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(PartnerGroup_EditValueChanged, ownerDocWindow).Handler;

		//Контрагент для документа
		partnersFilter = new PartnersFilter(PartnersFilter.ShowPartnersModeType.CodeCaption, "",
			_isFilterBySuppliers, _isFilterByCustomers);
		partnerCaption = string.IsNullOrWhiteSpace(partnerCaption) ? CommonResources.Partner : partnerCaption;
		PartnerCode = ownerDocWindow.AddDropDownControl(lgPartCont,
			partnerCaption,
			false,
			partnersFilter,
			allowPartnerAdditionalButtons,
			HorizontalAlignment.Stretch,
			"",
			dataItemName + nameof(PartnerCode));
		PartnerCode.EditAdditionalValueChanged += new SafeDocumentEventHandler<EventArgs>(PartnerCode_EditAdditionalValueChanged, ownerDocWindow).Handler;
		PartnerCode.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(PartnerCode_EditValueChanged, ownerDocWindow).Handler;
		PartnerCode.ClickDropDown += new SafeDocumentEventHandler<DropDownControlEventArgs>(PartnerCode_ClickDropDown, ownerDocWindow).Handler;


		//Контракт для документа
		contractCaption = string.IsNullOrWhiteSpace(contractCaption) ? CommonResources.Contract : contractCaption;
		// With _isShowOnlyCurCodeNCC the contract list is limited to the currency code "AMD";
		// until a partner is chosen no partner code is given.
		contractsDropDown = new Contracts("",
			_isShowOnlyCurCodeNCC ? "AMD" : "", false, _isFilterBySuppliers,
			_isFilterByCustomers, false, _showOnlyBonusContracts);
		Contract = ownerDocWindow.AddDropDownControl(lgPartCont,
			contractCaption,
			false,
			contractsDropDown,
			false,
			HorizontalAlignment.Stretch,
			"",
			dataItemName + nameof(Contract));
		Contract.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(Contract_EditValueChanged, ownerDocWindow).Handler;
		// The contract stays locked until PartnerEditValueChanged finds a valid partner in the
		// cache.
		Contract.IsReadOnly = true;
		Contract.IsEnabled = false;

		//Сумма для документа
		if (_isVisibleSummaPart) {
			SummaPart = ownerDocWindow.AddNumericControl(lgPartCont,
				CommonResources.Summa,
				false,
				16,
				2,
				true,
				true,
				HorizontalAlignment.Left,
				"",
				null,
				dataItemName + nameof(SummaPart));
			SummaPart.IsReadOnly = true;
			SummaPart.IsTabStop = false;
		}

		// Holds the horizontal row for the remainder and refresh button; it stays null when that
		// row is not built.
		LayoutGroup lgCur = null;

		//Остаток партнера по договору для документа
		if (_isShowSummaDebtControl) {
			lgCur = ownerDocWindow.AddLayoutGroup(lgPartCont, DevExpress.Xpf.LayoutControl.LayoutGroupView.Group, System.Windows.Controls.Orientation.Horizontal);
			lgCur.HorizontalAlignment = HorizontalAlignment.Stretch;

			SummaPartDebt = ownerDocWindow.AddNumericControl(lgCur,
				Trade.Common.Resources.PartnerRem,
				false,
				16,
				2,
				true,
				true,
				HorizontalAlignment.Left,
				"",
				null,
				dataItemName + nameof(SummaPartDebt));
			SummaPartDebt.IsReadOnly = true;
			SummaPartDebt.IsTabStop = false;

			_partDebt = ownerDocWindow.AddButton(lgCur,
				"refresh_32.svg",
				null,
				null,
				CommonResources.Refresh,
				false,
				HorizontalAlignment.Left,
				dataItemName + "PartDebtRefresh");
			// Disabled at start; ContractEditValueChanged enables it once both a partner row and a
			// contract code are present.
			_partDebt.IsEnabled = false;
			_partDebt.IsTabStop = false;
			_partDebt.Click += new SafeDocumentEventHandler<RoutedEventArgs>(PartDebt_Click, ownerDocWindow).Handler;
		}

		//Валюта договора для документа
		if (_isExistContractCurrCodeControl) {
			// With no document currency control the currency goes into the main group, otherwise
			// into the remainder row next to the refresh button.
			ContractCurrCode = ownerDocWindow.AddDropDownControl(_currCode == null ? lgPartCont : lgCur,
				CommonResources.Curr,
				false,
				new Currency(),
				false,
				HorizontalAlignment.Left,
				"",
				dataItemName + nameof(ContractCurrCode));
			ContractCurrCode.IsReadOnly = true;
			ContractCurrCode.IsTabStop = false;
			ContractCurrCode.IsEnabled = false;
		}
	}

	#endregion

	/// <summary>
	/// Lets the owner swap the document amount or currency control after construction;
	/// CalculatePartSumma uses whichever control is set at call time.
	/// </summary>
	protected internal PopupCalcEditExt DocSummaControl {
		set => _summa = value;
	}

	protected internal DropDownControl DocCurrCodeControl {
		set => _currCode = value;
	}

	/// <summary>
	/// Write-only. The contract currency is set read-only for either value.
	/// </summary>
	public bool IsReadOnly {
		set {
			PartnerGroup.IsReadOnly = value;
			PartnerCode.IsReadOnly = value;
			Contract.IsReadOnly = value;

			if (ContractCurrCode != null)
				ContractCurrCode.IsReadOnly = true;
		}
	}

	/// <summary>
	/// Casts the Parent of each of the seven controls to LayoutItemWithRequired, so it expects
	/// every optional control to have been created and hosted in such an item.
	/// </summary>
	public void SetVisibility(Visibility visibility) {
		((LayoutItemWithRequired)PartnerGroup.Parent).Visibility = visibility;
		((LayoutItemWithRequired)PartnerCode.Parent).Visibility = visibility;
		((LayoutItemWithRequired)Contract.Parent).Visibility = visibility;
		((LayoutItemWithRequired)SummaPart.Parent).Visibility = visibility;
		((LayoutItemWithRequired)SummaPartDebt.Parent).Visibility = visibility;
		((LayoutItemWithRequired)_partDebt.Parent).Visibility = visibility;
		((LayoutItemWithRequired)ContractCurrCode.Parent).Visibility = visibility;
	}


	#region ConstructDlgUI

	/// <summary>
	/// Dialog variant: storeValue is passed to each control, and no SummaPart is created.
	/// _isVisibleSummaPart keeps its false default, so CalculatePartSumma returns at once here.
	/// </summary>
	protected internal void ConstructDlgUI(LayoutGroup lgPartCont, bool storeValue = true,
		string partnerCaption = "", bool isFilterBySuppliers = false, bool isFilterByCustomers = false,
		bool isShowContractCurrCode = true, bool isShowSummaDebt = false,
		string contractCaption = "",
		string summaDebtCaption = "", bool showOnlyBonusContracts = false,
		bool showOnlyCurCodeNCC = false, bool connectTob2bQuatavikDiscountServerforBonusSum = false,
		string namePrefix = "",
		bool showRefreshButtonCaption = false,
		bool allowadditionalButtons = false) {
		_isFilterBySuppliers = isFilterBySuppliers;
		_isFilterByCustomers = isFilterByCustomers;
		_isShowSummaDebtControl = isShowSummaDebt;
		_showOnlyBonusContracts = showOnlyBonusContracts;
		_isShowOnlyCurCodeNCC = showOnlyCurCodeNCC;

		_connectTob2bquatavikb2bServerforBonusBalance = connectTob2bQuatavikDiscountServerforBonusSum;

		//Устанавливаем Caption для контролов
		partnerCaption = string.IsNullOrWhiteSpace(partnerCaption) ? CommonResources.Partner : partnerCaption;
		contractCaption = string.IsNullOrWhiteSpace(contractCaption) ? CommonResources.Contract : contractCaption;
		summaDebtCaption = string.IsNullOrWhiteSpace(summaDebtCaption)
			? Trade.Common.Resources.PartnerRem
			: summaDebtCaption;

		//Группа контрагента для диалога
		PartnerGroup = ownerDlgWindow.AddDropDownControl(lgPartCont,
			namePrefix + nameof(PartnerGroup),
			CommonResources.Group,
			new PartnerGroups(""), false, false, storeValue);
		PartnerGroup.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(PartnerGroup_EditValueChanged).Handler;

		//Контрагент для диалога
		partnersFilter = new PartnersFilter(PartnersFilter.ShowPartnersModeType.CodeCaption, "",
			_isFilterBySuppliers, _isFilterByCustomers);
		PartnerCode = ownerDlgWindow.AddDropDownControl(lgPartCont,
			namePrefix + nameof(PartnerCode),
			partnerCaption,
			partnersFilter, false, allowadditionalButtons, storeValue);
		PartnerCode.EditAdditionalValueChanged += new SafeEventHandler<EventArgs>(PartnerCode_EditAdditionalValueChanged).Handler;
		PartnerCode.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(PartnerCode_EditValueChanged).Handler;
		PartnerCode.ClickDropDown += new SafeEventHandler<DropDownControlEventArgs>(PartnerCode_ClickDropDown).Handler;

		//Контракт для диалога
		contractsDropDown = new Contracts("",
			_isShowOnlyCurCodeNCC ? "AMD" : "", false, _isFilterBySuppliers,
			_isFilterByCustomers, false, _showOnlyBonusContracts);
		Contract = ownerDlgWindow.AddDropDownControl(lgPartCont,
			namePrefix + nameof(Contract),
			contractCaption,
			contractsDropDown, false, false, storeValue);
		Contract.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(Contract_EditValueChanged).Handler;
		Contract.IsReadOnly = true;
		Contract.IsEnabled = false;

		//Валюта договора для диалога
		if (isShowContractCurrCode)
			ContractCurrCode = ownerDlgWindow.AddDropDownControl(lgPartCont,
				namePrefix + "CurrCode",
				CommonResources.Curr,
				new Currency(), false, false, storeValue);
		else
			_isExistContractCurrCodeControl = false;

		if (_isShowSummaDebtControl) {
			//Группа для отображения остатка
			var lgCur = ownerDlgWindow.AddHorizontalLayoutGroup(lgPartCont);
			lgCur.HorizontalAlignment = HorizontalAlignment.Stretch;

			//Остаток партнера по договору
			SummaPartDebt = ownerDlgWindow.AddNumericControl(lgCur,
				namePrefix + "SummaDebt",
				summaDebtCaption,
				16,
				2,
				storeValue,
				true,
				true);
			SummaPartDebt.IsReadOnly = true;
			SummaPartDebt.IsTabStop = false;

			//Кнопка обновления остатка
			_partDebt = ownerDlgWindow.AddButton(lgCur,
				namePrefix + "Refresh",
				"refresh_32.svg",
				showRefreshButtonCaption ? CommonResources.Refresh : "",
				"",
				CommonResources.Refresh);
			// Unlike the document form, the refresh button is usable from the start, so
			// CalculatePartDebtRem is not blocked by the button state here.
			_partDebt.IsEnabled = true;
			_partDebt.IsTabStop = true;
			_partDebt.Click += new SafeEventHandler<RoutedEventArgs>(PartDebt_Click).Handler;

			// The note tells the user the bonus balance comes from the discount server, matching
			// the branch taken in CalculatePartDebtRem.
			if (_connectTob2bquatavikb2bServerforBonusBalance) {
				var label = new Label();
				var textBlock = new TextBlock {
					Text = Trade.Common.Resources.IsConnectedTob2bquatavikDiscountServer,
					TextWrapping = TextWrapping.Wrap,
					Foreground = ColorsAS.Foreground.BlueBrush
				};
				label.Content = textBlock;
				ownerDlgWindow.AddControl(lgCur, namePrefix + "ConnectTob2bquatavikDiscountServer", "", label);
			}
		}
	}

	#endregion ConstructDlgUI


	#region Обработчики события

	/// <summary>
	/// A null group value passes through the string cast as null.
	/// </summary>
	private void PartnerGroup_EditValueChanged(object sender, EditValueChangedEventArgs e) {
		partnersFilter.PartType = (string)e.NewValue;
	}

	/// <summary>
	/// Builds a separate filter, not the field, limited to the group code only when the group
	/// validates. It opens a modal browser at the event position, writes the chosen row's value
	/// into PartnerCode when the browser returns true, and sets Cancel whether or not a row was
	/// chosen.
	/// </summary>
	private void PartnerCode_ClickDropDown(object sender, DropDownControlEventArgs e) {
		var partnersFilter = new PartnersFilter(PartnersFilter.ShowPartnersModeType.CodeCaption,
			PartnerGroup.DoValidate() ? PartnerGroup.Code : "",
			_isFilterBySuppliers, _isFilterByCustomers);

		var modalBrowser = new ModalBrowser(partnersFilter, false, true) {
			LookUpValue = PartnerCode.Code,
			Owner = e.Owner,
			Left = e.Left,
			Top = e.Top
		};

		if (modalBrowser.Show())
			PartnerCode.Code = partnersFilter.ValueMember(modalBrowser.SelectedRowIndex);

		e.Cancel = true;
	}

	//Вызывается при нажатии на '...' контрола Партнера
	private void PartnerCode_EditAdditionalValueChanged(object sender, EventArgs e) {
		ContractEditValueChanged();
		PartnerCodeEditAdditionalValueChanged?.Invoke(sender, e);
	}

	//Вызывается при выборе значения в контрол Партнера
	private void PartnerCode_EditValueChanged(object sender, EditValueChangedEventArgs e) {
		PartnerEditValueChanged();
		PartnerCodeEditValueChanged?.Invoke(this, e);
	}

	/// <summary>
	/// A non-empty, valid partner unlocks the contract and loads the cache row. On a cache hit the
	/// contract list is rebuilt for that partner, ignoring the supplier and customer filters. In
	/// document mode the default contract is also selected. Otherwise the contract is reset and
	/// locked and the cached row is dropped.
	/// </summary>
	private void PartnerEditValueChanged() {
		var bContractChanged = true;

		if (!string.IsNullOrWhiteSpace(PartnerCode.Code) && PartnerCode.DoValidate()) {
			Contract.IsReadOnly = false;
			_partnerCacheRow = TradeSettings.TradeCacheService.Partner.GetItem(PartnerCode.Code, false);
			if (_partnerCacheRow != null) {
				Contract.DataView = new Contracts(_partnerCacheRow.PartCode,
					_isShowOnlyCurCodeNCC ? "AMD" : "",
					false, false, false, false, _showOnlyBonusContracts);

				if (isOwnerDocWindow) {
					Contract.IsRequired = _isContractCodeRequired;
					PartnerCacheRow.ContractRow drContract =
						TradeSettings.TradeCacheService.Partner.GetDefaultContract(_partnerCacheRow);
					if (drContract != null) {
						// Example: current code "C1 " and default "C1" are equal after trimming,
						// so bContractChanged becomes false. Contract_EditValueChanged ignores
						// equal values, so the direct call at the end is what refreshes currency
						// and sums.
						if (Contract.Code.Trim() == drContract.Contract.Trim())
							bContractChanged = false;

						Contract.Code = drContract.Contract;
						Contract.IsEnabled = true;
					}
				}
				else
					Contract.IsEnabled = true;
			}
		}
		else {
			// With no partner the list falls back to the supplier and customer filters, and
			// bonus-only filtering is not applied.
			Contract.DataView = new Contracts(string.Empty,
				_isShowOnlyCurCodeNCC ? "AMD" : "",
				false, _isFilterBySuppliers, _isFilterByCustomers, false, false);
			Contract.IsRequired = false;
			Contract.IsReadOnly = true;
			Contract.Code = "";
			Contract.IsEnabled = false;
			_partnerCacheRow = null;
		}

		Contract.DoValidate();

		if (!bContractChanged)
			ContractEditValueChanged();
	}

	/// <summary>
	/// Reacts only when both old and new values are non-null and differ after trimming. A first
	/// selection from null, or "C1" to "C1 ", does not trigger it. PartnerEditValueChanged and
	/// ValueChangedForLoadDoc call ContractEditValueChanged directly for those cases.
	/// </summary>
	private void Contract_EditValueChanged(object sender, EditValueChangedEventArgs e) {
		if (e.NewValue != null & e.OldValue != null &&
		    e.NewValue.ToString().Trim() != e.OldValue.ToString().Trim())
			ContractEditValueChanged();
	}

	/// <summary>
	/// A set contract and cached partner fill the currency from the contract row. Otherwise the
	/// currency is cleared, and in dialog mode it becomes editable for manual entry. In both cases
	/// sums are recalculated and subscribers notified.
	/// </summary>
	private void ContractEditValueChanged() {
		if (!string.IsNullOrWhiteSpace(Contract.Code) && _partnerCacheRow != null) {
			PartnerCacheRow.ContractRow drContract =
				TradeSettings.TradeCacheService.Partner.GetContract(PartnerCode.Code, Contract.Code);
			if (drContract != null && _isExistContractCurrCodeControl) {
				ContractCurrCode.Code = drContract.CurrCode;
				if (!isOwnerDocWindow) {
					ContractCurrCode.IsReadOnly = true;
					ContractCurrCode.IsEnabled = false;
				}
			}

			if (isOwnerDocWindow && _isShowSummaDebtControl)
				_partDebt.IsEnabled = true;
		}
		else {
			if (_isExistContractCurrCodeControl)
				ContractCurrCode.Code = "";

			if (!isOwnerDocWindow) {
				if (_isExistContractCurrCodeControl) {
					ContractCurrCode.IsReadOnly = false;
					ContractCurrCode.IsEnabled = true;
				}
			}
			else if (_isShowSummaDebtControl) _partDebt.IsEnabled = false;
		}

		if (_isExistContractCurrCodeControl)
			ContractCurrCode.DoValidate();

		// Only the document form has SummaPart; the remainder is refreshed in either mode when its
		// row exists.
		if (isOwnerDocWindow) CalculatePartSumma();
		if (_isShowSummaDebtControl) CalculatePartDebtRem(_showOnlyBonusContracts);

		ContractCodeEditValueChanged?.Invoke(this, new EventArgs());
	}

	#endregion

	private void PartDebt_Click(object sender, RoutedEventArgs e) {
		CalculatePartDebtRem(_showOnlyBonusContracts);
	}

	/// <summary>
	/// Converts the document amount into the contract currency through the trade service. The
	/// parameter SummaNCC is used only when no document NCC control exists.
	/// </summary>
	protected internal void CalculatePartSumma(decimal SummaNCC = 0) {
		if (_isVisibleSummaPart == false)
			return;

		// An empty or invalid contract currency resets the amount to 0.
		if (!string.IsNullOrWhiteSpace(ContractCurrCode.Code) && ContractCurrCode.DoValidate()) {
			DropDownControl currControl;
			// Without a document currency control, ContractCurrCode serves as both source and
			// target currency.
			if (_currCode != null)
				currControl = _currCode;
			else
				currControl = ContractCurrCode;


			if (!string.IsNullOrWhiteSpace(currControl.Code) && currControl.DoValidate() && _date.DoValidate())
				try {
					decimal summaNCC = 0;
					if (_summaNCC != null)
						summaNCC = _summaNCC.Value;
					else
						summaNCC = SummaNCC;

					// Example: no document amount control, no NCC control and SummaNCC = 150 set
					// the amount to 150 with no service call.
					if (_summa != null)
						SummaPart.EditValue = TradeSettings.CreateTradeClient().CommonServices.GetPartSummaByDocSumma(
							currControl.Code,
							_summa.Value,
							summaNCC,
							_date.EditValue.Value,
							ContractCurrCode.Code);
					else
						SummaPart.EditValue = summaNCC;
				}
				catch (Exception ex) {
					// Any service failure leaves the amount at 0 and reports the exception through
					// ErrorHandler.
					SummaPart.EditValue = 0;
					ErrorHandler(ex, true);
				}
			else {
				// An invalid document currency or date also falls back to the NCC amount, without
				// conversion.
				var summaNCC = _summaNCC != null ? _summaNCC.Value : SummaNCC;
				SummaPart.EditValue = summaNCC;
				return;
			}
		}
		else
			SummaPart.EditValue = 0;
	}

	/// <summary>
	/// Runs only while the refresh button is enabled and a partner row is cached; otherwise the
	/// remainder is 0.
	/// </summary>
	protected internal void CalculatePartDebtRem(bool bBonusContract = false) {
		if (_partDebt.IsEnabled && _partnerCacheRow != null) {
			decimal res = 0;

			// Bonus contracts read either the discount card balance of the contract, leaving 0
			// when the contract is not found, or the bonus remainder from the trade service by
			// partner id.
			if (bBonusContract) {
				if (_connectTob2bquatavikb2bServerforBonusBalance) {
					var drContract = TradeSettings.TradeCacheService.Partner.GetContract(_partnerCacheRow, Contract.Code);
					if (drContract != null)
						res = DiscountServerService.GetCardBalance(drContract.DiscountCard);
				}
				else
					res = TradeSettings.CreateTradeClient().CommonServices
						.GetBonusRemByPartnerAndContract(_partnerCacheRow.Id, Contract.Code);
			}
			else
			{
				// Without a contract code the ordinary remainder stays 0; otherwise the SummCurr
				// of the current remainder is shown.
				if (!string.IsNullOrWhiteSpace(Contract.Code))
					res = TradeSettings.CreateTradeClient().CommonServices
						.GetCurrentPartnerRemByContract(_partnerCacheRow.Id, Contract.Code, "").SummCurr;
			}

			SummaPartDebt.EditValue = res;
			return;
		}

		SummaPartDebt.EditValue = 0;
	}

	/// <summary>
	/// Restores state after a document is loaded: re-reads the partner row and unlocks and reloads
	/// the contract list without choosing a default, so the loaded contract code is kept. When the
	/// partner is not found, the contract controls keep their state and the cached row becomes
	/// null.
	/// </summary>
	protected internal void ValueChangedForLoadDoc() {
		_partnerCacheRow = TradeSettings.TradeCacheService.Partner.GetItem(PartnerCode.Code, false);
		if (_partnerCacheRow != null) {
			Contract.IsReadOnly = false;
			Contract.IsEnabled = true;
			Contract.IsRequired = _isContractCodeRequired;
			Contract.DataView = new Contracts(_partnerCacheRow.PartCode,
				_isShowOnlyCurCodeNCC ? "AMD" : "",
				false, false, false, false, _showOnlyBonusContracts);
		}

		// Called directly because loading may set the contract from null, which
		// Contract_EditValueChanged ignores.
		ContractEditValueChanged();
	}
}
