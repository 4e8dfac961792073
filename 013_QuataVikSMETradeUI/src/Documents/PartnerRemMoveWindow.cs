/*
 * Edits a document that moves an amount between two partner contracts in one window. The sender
 * group has a sum, an exchange rate and a national-currency sum (NCC), and change handlers keep
 * these three in step. When the sender contract's currency changes, rates are fetched for the
 * document date and copied into both the rate control and the _exchangeRate field, which
 * PriceHelper uses for every sum conversion. _currCodeOldValue ties loading and editing together
 * so that only a real currency change triggers a rate refresh. Ribbon buttons are created in
 * AddItemsToRibbon and filled with the document's ISN and date when it loads.
 */
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Trade.Client.Routes;
using QuataVik.SME.Trade.Common.Helpers;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.PersistableObject;
using QuataVik.SME.Trade.Common.SmartEnums;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.LayoutControl;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Resources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents {

	/// <summary>
	/// Window for PartnerRemMove. The sender controls are bound to PartnerContractGroup and the
	/// receiver controls to CorrPartnerContractGroup.
	/// </summary>
	[DocumentWindow(27)]
	public class PartnerRemMoveWindow : TradeDocumentWindow<PartnerRemMove> {

		/// <summary>
		/// Default and minimum window sizes, in whatever units the base window uses.
		/// </summary>
		protected override double WidthValue { get { return 910; } }
		protected override double HeightValue { get { return 585; } }
		protected override double MinWidthValue { get { return 400; } }
		protected override double MinHeightValue { get { return 170; } }
		/// <summary>
		/// The sender (decrease) contract group. Only this group's contract-change event is wired,
		/// so rate and NCC logic follow the sender's currency alone.
		/// </summary>
		private PartnerContractGroupControls _decrease_PartnerContractContainer;
		private PartnerContractGroupControls _increase_PartnerContractContainer;
		/// <summary>
		/// Editable rate/base display. _exchangeRate below is the pair actually passed to
		/// PriceHelper, and it is written only in ChangedCurrCodeOrDate.
		/// </summary>
		private ExchangeRateControl _currExChngRate;
		private PopupCalcEditExt _summa;
		private Button _loadSumm;
		private PopupCalcEditExt _summaNCC;
		private ComboBoxEditExt _comment;
		private DropDownControl _owner;
		private PartnerCacheRow _partnerRow;
		private ReportBarButtonItem _barButtonJumpTo;
		private BarSubItem _barSubItemActions = new BarSubItem();
		private BarSubItem _barSubItemJournals = new BarSubItem();
		private ReportBarButtonItem _barButtonPartnerOperationJournal;
		/// <summary>
		/// Last seen sender currency code. It is captured after loading so that loading a document
		/// does not count as a currency change.
		/// </summary>
		string _currCodeOldValue = string.Empty;
		/// <summary>
		/// Gates the confirmation question on currency change. Its only assignment in this class is
		/// this initializer.
		/// </summary>
		bool _isAskQuestionConfirmSummChange = true;
		private ExchangeRate _exchangeRate = new ExchangeRate();

		public PartnerRemMoveWindow() { }

		public PartnerRemMoveWindow(PartnerRemMove doc)
			: base(doc) { }

		/// <summary>
		/// Lays out the date and number row, then the sender group (contract, sum with load button,
		/// rate, NCC sum), then the receiver group, comment and owner. Each handler is wrapped in
		/// SafeDocumentEventHandler bound to this window.
		/// </summary>
		protected override void ConstructUI() {
			base.ConstructUI();

			var layoutGroup1 = AddLayoutGroup(null);

			_date = AddDateControl(layoutGroup1, Definition.Fields["DocDate"]);
			_date.Margin = new Thickness(0, 0, 10, 0);
			_date.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(Date_EditValueChanged, this).Handler;

			_docNum = AddButtonEditControl(layoutGroup1, Definition.Fields["DocNum"], (short)1);
			_docNum.AllowMagicButton = true;
			_docNum.MagicToolTip = CommonResources.DocNextNumbers;
			_docNum.MagicClick += new SafeDocumentEventHandler<MagicClickEventArgs>(DocNum_MagicClick, this).Handler;
			_docNum.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(base.DocNum_EditValueChanged, this).Handler;

			var layoutGroupMain = AddLayoutGroup(null, LayoutGroupView.GroupBox, Orientation.Vertical);
			layoutGroupMain.HorizontalAlignment = HorizontalAlignment.Stretch;

			var layoutGroupSender = AddLayoutGroup(layoutGroupMain, LayoutGroupView.GroupBox, Orientation.Vertical, TradeResources.Sender);

			_decrease_PartnerContractContainer = AddPartnerContractGroupControls(layoutGroupSender, (PartnerContractGroupDefinition)Definition.Fields[nameof(PartnerRemMove.PartnerContractGroup)], _date, null, null, null, true, true, false, true, true);
			// Both partner and contract currency are mandatory for the sender, and the receiver
			// repeats this.
			_decrease_PartnerContractContainer.PartnerCode.IsRequired = true;
			_decrease_PartnerContractContainer.ContractCurrCode.IsRequired = true;
			_decrease_PartnerContractContainer.ContractCodeEditValueChanged += new SafeDocumentEventHandler<EventArgs>(ContractCodeEditValueChanged, this).Handler;

			var layoutGroupSumAndCurrency = AddLayoutGroup(layoutGroupSender);
			_summa = AddNumericControl(layoutGroupSumAndCurrency, Definition.Fields["Summ"]);
			_summa.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(Summa_EditValueChanged, this).Handler;

			_loadSumm = AddButton(layoutGroupSumAndCurrency, "fill_left_16.svg", "", "", CommonResources.ButtonLoad);
			_loadSumm.Click += new SafeDocumentEventHandler<RoutedEventArgs>(LoadSumm_Click, this).Handler;

			_currExChngRate = AddExchangeRateControl(layoutGroupSender, Definition.Fields[nameof(PartnerRemMove.ExchangeRate)]);
			_currExChngRate.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(CurrExChngRate_EditValueChanged, this).Handler;

			_summaNCC = AddNumericControl(layoutGroupSender, Definition.Fields[nameof(PartnerRemMove.SummNCC)]);
			_summaNCC.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(SummaNCC_EditValueChanged, this).Handler;

			var layoutGroupReceiver = AddLayoutGroup(layoutGroupMain, LayoutGroupView.GroupBox, Orientation.Vertical, TradeResources.Receiver);

			_increase_PartnerContractContainer = AddPartnerContractGroupControls(layoutGroupReceiver, (PartnerContractGroupDefinition)Definition.Fields[nameof(PartnerRemMove.CorrPartnerContractGroup)], _date, null, null, null, true, true, false, true, true);
			_increase_PartnerContractContainer.PartnerCode.IsRequired = true;
			_increase_PartnerContractContainer.ContractCurrCode.IsRequired = true;

			// The comment box is seeded with captions of the cached standard comments but remains
			// a combo box.
			_comment = AddComboBoxControl(layoutGroupMain, Definition.Fields["Comment"], TradeSettings.TradeCacheService.StandardComments.GetCaptionsList(), HorizontalAlignment.Stretch);

			_owner = AddDropDownControl(layoutGroupMain, Definition.Fields["Owner"], new UsersFilter());
			_owner.CodeWidth = 12;
			_owner.ShowComment = false;
			_owner.InnerCodeEdit.Width = _owner.InnerCodeEdit.MinWidth;
			// Non-admin users lose the owner field entirely when the parameters service denies
			// access to other owners' documents.
			if (!Settings.LoginService.IsAdmin && Settings.ParametersService.DenyAccessToOtherOwnerDocs())
				((LayoutItemWithRequired)_owner.Parent).Visibility = Visibility.Collapsed;
		}

		/// <summary>
		/// Fills the sum with the sender partner's current remainder on the selected contract. It
		/// resolves the partner code through the partner cache to get its Id, then calls the server
		/// and keeps only SummCurr. An empty code or a partner not found in the cache sets the sum
		/// to 0. Writing _summa also raises Summa_EditValueChanged, which recomputes NCC.
		/// </summary>
		private void LoadSumm_Click(object sender, RoutedEventArgs e) {
			if (!string.IsNullOrWhiteSpace(_decrease_PartnerContractContainer.PartnerCode.Code)) {
				_partnerRow = TradeSettings.TradeCacheService.Partner.GetItem(_decrease_PartnerContractContainer.PartnerCode.Code);
				if (_partnerRow != null) {
					SummCurrSummNccPair tt = TradeSettings.CreateTradeClient().CommonServices.GetCurrentPartnerRemByContract(_partnerRow.Id, _decrease_PartnerContractContainer.Contract.Code, "");
					_summa.EditValue = tt.SummCurr;
				} else
					_summa.EditValue = 0m;
			} else
				_summa.EditValue = 0m;
		}

		/// <summary>
		/// After a valid rate edit, recomputes NCC from the sum rounded to 2 decimals. It is
		/// skipped when the sum or base is 0, which leaves NCC unchanged.
		/// </summary>
		private void CurrExChngRate_EditValueChanged(object sender, EditValueChangedEventArgs e) {
			if (_currExChngRate.DoValidate()) {
				if (_summa.Value != 0 && _currExChngRate.Base != 0)
					_summaNCC.EditValue = QuataVik.SME.Trade.Common.Helpers.PriceHelper.GetSumNNC(_summa.Value, _exchangeRate, true, 2);
			}
		}

		/// <summary>
		/// Inverse direction: derives the rate from the NCC sum as NCC / sum * base, rounded to 4
		/// places. For example, with sum 100, NCC 48250 and base 1, the rate becomes 482.5. A zero
		/// sum or zero base skips the calculation so there is no division by zero.
		/// </summary>
		private void SummaNCC_EditValueChanged(object sender, EditValueChangedEventArgs e) {
			if (_summa.Value != 0 && _currExChngRate.Base != 0) {
				_currExChngRate.Rate = ((decimal)_summaNCC.EditValue / _summa.Value * _currExChngRate.Base).RoundAs(4);
				_currExChngRate.DoValidate();
			}
		}

		/// <summary>
		/// With an empty, "AMD" or invalid sender currency, the rate is forced to 1/1 and NCC
		/// mirrors the sum exactly. Otherwise NCC is converted through _exchangeRate.
		/// </summary>
		private void Summa_EditValueChanged(object sender, EditValueChangedEventArgs e) {
			if (_currExChngRate.DoValidate()) {
				if (string.IsNullOrWhiteSpace(_decrease_PartnerContractContainer.ContractCurrCode.Code) || _decrease_PartnerContractContainer.ContractCurrCode.Code == "AMD" || !_decrease_PartnerContractContainer.ContractCurrCode.DoValidate()) {
					_currExChngRate.Rate = 1;
					_currExChngRate.Base = 1;
					_summaNCC.EditValue = _summa.EditValue;
				} else {
					if (_currExChngRate.DoValidate() && _currExChngRate.Base != 0)
						_summaNCC.EditValue = QuataVik.SME.Trade.Common.Helpers.PriceHelper.GetSumNNC(_summa.Value, _exchangeRate, true, 2);
				}
			}
		}

		/// <summary>
		/// Only warns and refocuses on an empty or invalid date. It does not refetch exchange
		/// rates.
		/// </summary>
		private void Date_EditValueChanged(object sender, EditValueChangedEventArgs e) {
			if (!_date.DoValidate() || !_date.EditValue.HasValue) {
				ControlsHelper.SetFocus(_date, true);
				QuataVik.SME.Core.UI.MessageBox.Show(CommonResources.ValidateEmptyDate, Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
			}
		}

		/// <summary>
		/// New documents default to the host's current date, the logged-in user as owner and focus
		/// on the date.
		/// </summary>
		protected override void OnNew() {
			base.OnNew();
			_date.EditValue = Settings.HostingEnvironment.CurrentDate;
			_owner.Code = Settings.LoginService.UserName;
			_setFocusOnActivation = _date;
		}

		/// <summary>
		/// Opening an existing document focuses the number and recalculates both partners' debt
		/// remainders.
		/// </summary>
		protected override void OnEdit() {
			base.OnEdit();
			_setFocusOnActivation = _docNum;
			_decrease_PartnerContractContainer.CalculatePartDebtRem(false);
			_increase_PartnerContractContainer.CalculatePartDebtRem(false);
		}

		/// <summary>
		/// After save-and-new, the owner and both sums are reset, and the remainder displays are
		/// refreshed for the contracts still selected.
		/// </summary>
		protected override void OnNewAfterSave() {
			base.OnNewAfterSave();
			_owner.Code = Settings.LoginService.UserName;
			_summa.EditValue = 0m;
			_summaNCC.EditValue = 0m;
			_decrease_PartnerContractContainer.CalculatePartDebtRem(false);
			_increase_PartnerContractContainer.CalculatePartDebtRem(false);
		}

		/// <summary>
		/// In View mode the base read-only state stands. Otherwise the rate and NCC are locked
		/// whenever the sender currency is "AMD" or empty, the same case in which they are forced
		/// to 1/1 and a mirrored sum.
		/// </summary>
		protected override void SetControlsReadonly() {
			base.SetControlsReadonly();
			if (_viewMode == WindowViewMode.View)
				return;
			bool curIsAMD = _decrease_PartnerContractContainer.ContractCurrCode.Code == "AMD" || string.IsNullOrWhiteSpace(_decrease_PartnerContractContainer.ContractCurrCode.Code);
			_currExChngRate.IsReadOnly = curIsAMD;
			_summaNCC.IsReadOnly = curIsAMD;
		}

		/// <summary>
		/// The receiver's currency and contract are set explicitly from the PO after
		/// ValueChangedForLoadDoc. This method uses _barButtonJumpTo, so AddItemsToRibbon must have
		/// run first.
		/// </summary>
		protected override void LoadDataToControls() {
			base.LoadDataToControls();
			_decrease_PartnerContractContainer.ValueChangedForLoadDoc();
			_increase_PartnerContractContainer.ValueChangedForLoadDoc();
			_increase_PartnerContractContainer.ContractCurrCode.Code = PO.CorrCurrCode;
			_increase_PartnerContractContainer.Contract.Code = PO.CorrPartnerContractGroup.ContractCode;
			_currCodeOldValue = _decrease_PartnerContractContainer.ContractCurrCode.Code;


			// Jump-to targets the documents journal for this document type, limited to the single
			// day of DocDate, with this document preselected by ISN.
			_barButtonJumpTo.PropertyWithValues = new List<PropertyWithValue> {
				new PropertyWithValue("DocTypeParam", PO.POType.ToString()),
				new PropertyWithValue("StartDate", PO.DocDate.ToString()),
				new PropertyWithValue("EndDate", PO.DocDate.ToString()),
				new PropertyWithValue("SelectedRowDocISN", PO.ISN.ToString()),
			};
		}

		/// <summary>
		/// Reacts only when the contract change also changed the currency code. Switching to
		/// another contract in the same currency leaves the rates and sums alone.
		/// </summary>
		private void ContractCodeEditValueChanged(object sender, EventArgs e) {
			if (_currCodeOldValue != _decrease_PartnerContractContainer.ContractCurrCode.Code) {
				ContractCurrCode_EditValueChanged();
				_currCodeOldValue = _decrease_PartnerContractContainer.ContractCurrCode.Code;
			}
		}

		/// <summary>
		/// NCC is saved before ChangedCurrCodeOrDate runs, because that call may overwrite NCC with
		/// the sum. If the user confirms, the sum is recomputed from the saved NCC at the new rate,
		/// which keeps the national amount fixed. The question is only asked when there is a
		/// nonzero sum and the new currency is valid.
		/// </summary>
		private void ContractCurrCode_EditValueChanged() {
			decimal summNCC = _summaNCC.Value;
			bool isNeedCalcSumma = false;
			if (_isAskQuestionConfirmSummChange && _summa.Value != 0 && !string.IsNullOrWhiteSpace(_decrease_PartnerContractContainer.ContractCurrCode.Code) && _decrease_PartnerContractContainer.ContractCurrCode.DoValidate()) {
				if (QuataVik.SME.Core.UI.MessageBox.Show(TradeResources.ConfirmSummChange, Common.Resources.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) == MessageBoxResult.Yes) {
					isNeedCalcSumma = true;
				}
			}

			ChangedCurrCodeOrDate();
			if (isNeedCalcSumma && _currExChngRate.Rate != 0)
				_summa.Value = QuataVik.SME.Trade.Common.Helpers.PriceHelper.GetSumCurr(summNCC, _exchangeRate, true, 2);
		}

		/// <summary>
		/// National-like case (empty, "AMD" or invalid): rate and base become 1 in both the control
		/// and the field, NCC copies the sum, and both fields are locked. Otherwise rates for the
		/// currency on the document date are fetched from the server.
		/// </summary>
		private void ChangedCurrCodeOrDate() {
			if (string.IsNullOrWhiteSpace(_decrease_PartnerContractContainer.ContractCurrCode.Code) || _decrease_PartnerContractContainer.ContractCurrCode.Code == "AMD" || !_decrease_PartnerContractContainer.ContractCurrCode.DoValidate()) {
				_currExChngRate.IsReadOnly = true;
				_currExChngRate.Rate = 1;
				_currExChngRate.Base = 1;
				_exchangeRate.Rate = 1;
				_exchangeRate.Base = 1;
				_summaNCC.EditValue = _summa.EditValue;
				_summaNCC.IsReadOnly = true;
			} else {
				try {
					if (_date.DoValidate()) {
						var exchRates = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_decrease_PartnerContractContainer.ContractCurrCode.Code, _date.EditValue.Value);
						_currExChngRate.Rate = exchRates.Rate;
						_currExChngRate.Base = exchRates.Base;
						_exchangeRate.Rate = exchRates.Rate;
						_exchangeRate.Base = exchRates.Base;
					} else {
						// An invalid date is raised as an ASException so it goes through the same
						// error handler as a failed fetch. In either case the previous rates
						// remain, but the fields below are still unlocked.
						throw new ASException(CommonResources.ValidateEmptyDate);
					}
				} catch (Exception ex) {
					Settings.ErrorHandler(ex, true);
				}
				_summaNCC.IsReadOnly = false;
				_currExChngRate.IsReadOnly = false;
			}
			// Revalidates the rate control whichever branch ran, so its error state matches the
			// new values.
			_currExChngRate.DoValidate();
		}

		/// <summary>
		/// Puts the jump-to button and the journals submenu on the quick toolbar.
		/// </summary>
		protected override void AddToolbarItems() {
			base.AddToolbarItems();
			Ribbon.ToolbarItemLinks.Add(_barButtonJumpTo.ConvertForToolbar("t_doc_JumpTo_16.svg", true));

			Ribbon.ToolbarItemLinks.Add(_barSubItemJournals.ConvertForToolbar("t_report_16.svg", true));
		}

		/// <summary>
		/// Creates the jump-to and partner-operations buttons. Both are dereferenced later by
		/// LoadDataToControls, SetReportBarButtonsProperties and SetReportBarButtonsEnable.
		/// </summary>
		protected override void AddItemsToRibbon() {
			base.AddItemsToRibbon();
			CreateRibbonPageGroupActions();
			CreateRibbonPageGroupReports();

			BarSubItem _barSubItemActions = new();

			_barButtonJumpTo = new ReportBarButtonItem((short)DataProviderTypeSE.AllDocumentsJournal, false, CommonResources.JumpTo, null, "doc_JumpTo_16.svg", "doc_JumpTo_32.svg");
			_barButtonJumpTo.AddInBarSubItem(ref _ribbonPageGroupActions, ref _barSubItemActions);
			// The journals submenu has no caption and shows only its report icons.
			_barSubItemJournals.Content = "";
			_barSubItemJournals.Glyph = ImageService.GetImage("report_16.svg");
			_barSubItemJournals.LargeGlyph = ImageService.GetImage("report_32.svg");

			_barButtonPartnerOperationJournal = new ReportBarButtonItem(DataProviderTypeSE.PartOpJournal.Value, false, TradeResources.PartnerOp, null, "report_16.svg", "report_32.svg");
			_barButtonPartnerOperationJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);
		}

		/// <summary>
		/// Refreshes the report parameters from the current PO. The partner-operations journal is
		/// filtered to this document's ISN, with links shown and a caption from
		/// GetReportsAdditionalCaption.
		/// </summary>
		protected override void SetReportBarButtonsProperties() {
			base.SetReportBarButtonsProperties();
			_barButtonJumpTo.PropertyWithValues = new List<PropertyWithValue> {
				new PropertyWithValue("DocTypeParam", PO.POType.ToString()),
				new PropertyWithValue("StartDate", PO.DocDate.ToString()),
				new PropertyWithValue("EndDate", PO.DocDate.ToString()),
				new PropertyWithValue("SelectedRowDocISN", PO.ISN.ToString()),
			};

			_barButtonPartnerOperationJournal.PropertyWithValues = new List<PropertyWithValue> {
				new PropertyWithValue("DocISN", PO.ISN.ToString()),
				new PropertyWithValue("AdditionalCaption", GetReportsAdditionalCaption()),
				new PropertyWithValue("ShowLinks", true.ToString()),
			};
		}

		/// <summary>
		/// Both report buttons follow the base enabled state.
		/// </summary>
		protected override void SetReportBarButtonsEnable(bool isEnabled) {
			base.SetReportBarButtonsEnable(isEnabled);
			_barButtonJumpTo.IsEnabled = isEnabled;
			_barButtonPartnerOperationJournal.IsEnabled = isEnabled;
		}

		/// <summary>
		/// Printing is allowed, including for a new document that has not been saved yet.
		/// </summary>
		protected override bool AllowPrint() {
			return true;
		}

		protected override bool AllowPrintOnNew() {
			return true;
		}

		/// <summary>
		/// After the base fill, the sender and receiver currency codes are taken from the
		/// contract-group controls into CurrCode and CorrCurrCode.
		/// </summary>
		protected override void FillDocument(StoreRequest sr) {
			base.FillDocument(sr);
			PO.CurrCode = _decrease_PartnerContractContainer.ContractCurrCode.Code;
			PO.CorrCurrCode = _increase_PartnerContractContainer.ContractCurrCode.Code;
		}
	}
}
