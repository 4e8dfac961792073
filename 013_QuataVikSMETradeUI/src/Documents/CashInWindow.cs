/*
 * Provides the editing window for a cash-in document. ConstructUI builds the layout and attaches
 * the control handlers. LoadDataToControls and the OnNew, OnEdit and OnNewAfterSave overrides fill
 * the controls from PO, and FillDocument writes back the combo selections and base link that the
 * controls do not store themselves. The operation type decides which groups are visible and
 * required, while the amount, currency and rate handlers keep Summ, SummNCC and the exchange rate
 * consistent. F3 or the print button runs the cash-register flow: it checks and saves the
 * document, may charge an external POS terminal, prints the check, and then either records the
 * check number and payment id or cancels the card payment.
 */
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.LayoutControl;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using QuataVik.ECRConnector;
using static QuataVik.ECRConnector.Utilities;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Constants;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.Parameters;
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
using QuataVik.SME.Core.UI.Services;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Constants;
using QuataVik.SME.Trade.Common.Documents.Definition;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.PersistableObject;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.Models;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;

namespace QuataVik.SME.Trade.UI.Documents
{
	[DocumentWindow(2)]
	public class CashInWindow : TradeDocumentWindow<CashIn>
	{
		#region Variables

		/// <summary>
		/// Operation type selector. Its code ("1" to "4" in OpType_EditValueChanged) decides which
		/// groups are shown and required and which check caption the print button gets, and
		/// FromSettlementAcc is compared against it in SetControlsReadonly.
		/// </summary>
		private DropDownControl _opType;
		/// <summary>
		/// Receiving cash desk. Its code drives the next document number, the open cashier shift,
		/// the POS terminal list and the cash-register settings read by PrintCheck.
		/// </summary>
		private DropDownControl _cash;
		private TextEditExt _cashierShift;
		/// <summary>
		/// Check number returned by the cash register. Once it is non-empty, the print button is
		/// disabled by the op-type and load logic and the partner-TIN flag becomes read-only.
		/// </summary>
		private TextEditExt _ecrCheckNum;
		private Button _printECRCheck;

		/// <summary>
		/// Card payment groups. _paymentSystemLayout holds the payment id text and the status
		/// image, and OnNew hides it when the desk has no active terminal and no id exists yet.
		/// </summary>
		private LayoutGroup _paymentSystemLayout;
		private LayoutGroup _plasticCardLayout;
		private LayoutGroup _posLayout;
		private TextEditExt _nonCashPaymentId;
		private ImageEdit _paymentStatusImage;
		/// <summary>
		/// Backing field of PaymentAccepted. It only tracks what the window shows, while
		/// PO.PaymentAccepted is the stored value.
		/// </summary>
		private bool _paymentStatus;
		/// <summary>
		/// Terminals of the current cash desk as returned by GetPOSInfoByCashDesk. Each entry
		/// becomes one popup menu item of _cashDeskPOSTerminals.
		/// </summary>
		private IEnumerable<POSTerminalHelpers.POSAcquiringInfoAsListItem> _posTerminals;
		private PopupMenu _posTerminalsList;

		private DropDownCommentControl _baseDocumentControl;

		private DropDownControl _docOwner;
		private DropDownControl _currCode;
		private ExchangeRateControl _currExChngRate;
		private PopupCalcEditExt _summa;
		private PopupCalcEditExt _summaNCC;
		private InfoMessageControl _summaValueSpellInfo;
		private InfoMessageControl _summaNCCValueSpellInfo;
		private PartnerContractGroupControls _partnerContractContainer;
		private DropDownControl _cashOutDesk;
		private DropDownControl _employee;
		private DropDownControl _accountInBank;
		private TextEditExt _accountInBankCurr;
		/// <summary>
		/// Unit and cent names used to spell Summ in words. ChangedCurrCodeOrDate resets them to a
		/// single space, so a currency missing from the cache is spelled with blank unit names.
		/// </summary>
		private string _currCodeUnitCaption = " ";
		private string _currCodeCentCaption = " ";
		/// <summary>
		/// Guid.Empty means no base document. LoadDataToControls assigns the field directly, while
		/// user changes go through the BaseISN property, which loads the document and may prefill.
		/// </summary>
		private Guid _baseISN = Guid.Empty;
		/// <summary>
		/// Set to false around programmatic currency changes in CreateBasedOnDoc. This keeps
		/// CurrCode_EditValueChanged from asking the ConfirmSummChange question, and it is restored
		/// to true right after each assignment.
		/// </summary>
		private bool _isAskQuestionConfirmSummChange = true;
		/// <summary>
		/// Cash-register connection. ECRHelpers.InitECR receives it by ref in
		/// ECRPreliminaryChecksAndInitalization, and it is then passed to the print window.
		/// </summary>
		private ECR _ecr;
		/// <summary>
		/// Acquiring bank partner and contract for card payments. It shares the document date,
		/// currency and amounts with the main partner container, but its partner group row is
		/// collapsed.
		/// </summary>
		private PartnerContractGroupControls _bankAcquiringContainer;

		private ComboBoxEdit _nonCashPaymentMethods;
		private ComboBoxEdit _posTerminal;
		private DevExpress.Xpf.Core.DropDownButton _cashDeskPOSTerminals;
		private CheckEditExt _printPartnerTinOnCheck;
		private TextEditExt _payerName;
		private ComboBoxEditExt _payBase;
		private ComboBoxEditExt _payAppendix;
		private ComboBoxEditExt _comment;
		private TextEditExt _chiefaccountant;
		private TextEditExt _cashier;
		private TradeDocument _baseDocument;
		private ReportBarButtonItem _barButtonJumpTo;
		private ReportBarButtonItem _barButtonPartnerOperationJournal;
		private ReportBarButtonItem _barButtonCashOperationJournal;
		/// <summary>
		/// Created at field initialisation because AddItemsToRibbon passes them by ref to
		/// AddInBarSubItem.
		/// </summary>
		private BarSubItem _barSubItemActions = new BarSubItem();
		private BarSubItem _barSubItemJournals = new BarSubItem();
		/// <summary>
		/// Operation codes for which the print button may be enabled on load and after save.
		/// FromSettlementAcc is not among them.
		/// </summary>
		private static readonly string[] _printableOperations = {
			CashInOpTypesSE.FromPartner.Value,
			CashInOpTypesSE.ByPlCard.Value,
			CashInOpTypesSE.RevenueInput.Value
		};

		#endregion Variables

		#region Properties

		/// <summary>
		/// Default and minimum window sizes read by the base window.
		/// </summary>
		protected override double WidthValue => 790;
		protected override double HeightValue => 630;
		protected override double MinWidthValue => 590;
		protected override double MinHeightValue => 280;

		#endregion Properties
		public CashInWindow()
			: base()
		{
		}

		public CashInWindow(CashIn doc)
			: base(doc)
		{
		}

		#region Methods

		/// <summary>
		/// Setting this also swaps the status icon between the enabled and disabled check image, so
		/// it relies on ConstructUI having created _paymentStatusImage.
		/// </summary>
		private bool PaymentAccepted
		{
			get => _paymentStatus;
			set
			{
				_paymentStatus = value;
				if (value)
				{
					_paymentStatusImage.Source = ImageService.GetImage("check_20.svg");
				}
				else
				{
					_paymentStatusImage.Source = ImageService.GetImage("check_disable_20.svg");
				}
			}
		}
		/// <summary>
		/// Creates the controls in display order and attaches their handlers as each control is
		/// created. Values assigned later from OnNew, LoadDataToControls or other handlers can
		/// therefore trigger these handlers in turn. Most data controls are bound through
		/// Definition.Fields entries, while the chief accountant, cashier and account-currency
		/// fields are plain named text controls.
		/// </summary>
		protected override void ConstructUI()
		{
			base.ConstructUI();

			_opType = AddSmartEnumDropDownControl(null, Definition.Fields[nameof(CashIn.OpType)], false, true);
			_opType.EditValueChanged += OpType_EditValueChanged;

			_cash = AddDropDownControl(null, Definition.Fields[nameof(CashIn.CashDesk)], new Cashes(true), false, true);
			_cash.EditValueChanged += CashDesk_EditValueChanged;


			_cashierShift = AddStringControl(null, Definition.Fields[nameof(CashIn.CashierShiftNumber)]);
			// Date, document number, check number and print button share this one group.
			LayoutGroupExt layoutGroup = AddLayoutGroup(null);
			_date = AddDateControl(layoutGroup, Definition.Fields[nameof(CashIn.DocDate)], false);
			_date.Margin = new Thickness(0, 0, 10, 0);
			_date.EditValueChanged += Date_EditValueChanged;

			_docNum = AddButtonEditControl(layoutGroup, Definition.Fields[nameof(CashIn.DocNum)], 1);
			_docNum.AllowMagicButton = true;
			_docNum.MagicToolTip = SME.Common.Resources.DocNextNumbers;
			_docNum.MagicClick += DocNum_MagicClick;
			_docNum.EditValueChanged += DocNum_EditValueChanged;

			_ecrCheckNum = AddStringControl(layoutGroup, Definition.Fields[nameof(CashIn.ECRCheckNum)]);
			// The caption is replaced per operation type in OpType_EditValueChanged (prepayment or
			// cash-in check).
			_printECRCheck = AddButton(layoutGroup, "",
			$"{Trade.Common.Resources.PrintECRPrepayment} (F3)",
			"", $"{SME.Common.Resources.ECRCheck} (F3)");
			_printECRCheck.Click += PrintECRCheck_Click;

			LayoutGroupExt layoutGroup1 = AddLayoutGroup(null, LayoutGroupView.GroupBox, System.Windows.Controls.Orientation.Vertical);
			layoutGroup1.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;

			// Base-document picker backed by a documents journal limited to the definition's base
			// types and filtered to draft or processed documents. The text is not editable, so a
			// selection reaches the window only as a Guid key through EditKeyValueChanged.
			_baseDocumentControl = AddDropDownCommentControl(layoutGroup1, SME.Common.Resources.BaseDoc, false,
				new DocumentsJournal(this,
									  ReportTypesSE.AllDocument,
									  ((TradeDocDefinition)Definition).BaseDocTypes)
				{
					// The first allowed base type is zero-padded to two characters for the journal
					// filter; for example, type 7 becomes "07".
					DocType = ((TradeDocDefinition)Definition).BaseDocTypes.First().ToString().PadLeft(2, '0'),
					DocState = DocumentStateSE.DraftOrProcessed.ValueUI
				},
				50, HorizontalAlignment.Stretch, name: "BaseDocumentControl");
			_baseDocumentControl.ShowClearButton = true;
			_baseDocumentControl.ShowSearchButton = true;
			_baseDocumentControl.IsTextEditable = false;
			_baseDocumentControl.ClickDropDown += BaseDocumentControl_ClickDropDown;
			_baseDocumentControl.EditKeyValueChanged += BaseDocumentControl_EditKeyValueChanged;
			_baseDocumentControl.BtnClearClicked += BaseDocumentDelete_Click;
			_baseDocumentControl.BtnSearchClicked += BaseDocumentSearch_Click;

			_currCode = AddDropDownControl(layoutGroup1, Definition.Fields[nameof(CashIn.CurrCode)],
				new Core.UI.DropDowns.Currency(true), false, true, HorizontalAlignment.Stretch);
			_currCode.EditValueChanged += CurrCode_EditValueChanged;

			_currExChngRate = AddExchangeRateControl(layoutGroup1, Definition.Fields[nameof(CashIn.ExchangeRate)]);
			_currExChngRate.EditValueChanged += CurrExChngRate_EditValueChanged;

			LayoutGroupExt layoutGroupSumma = AddLayoutGroup(null, LayoutGroupView.GroupBox, System.Windows.Controls.Orientation.Horizontal, SME.Common.Resources.Summa);
			layoutGroupSumma.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;

			_summa = AddNumericControl(layoutGroupSumma, Definition.Fields[nameof(CashIn.Summ)], true);
			_summa.EditValueChanged += Summa_EditValueChanged;

			// The spelled-out amount is filled by ChangeSumma and ChangeSummaNCC. The icon
			// suggests that the text can be copied.
			_summaValueSpellInfo = AddInfoMessageControl(layoutGroupSumma, "", "copy_16.svg");
			_summaValueSpellInfo.MessageTitle = SME.Common.Resources.SummaInWords;

			_summaNCC = AddNumericControl(layoutGroupSumma, Definition.Fields[nameof(CashIn.SummNCC)], true);
			_summaNCC.EditValueChanged += SummaNCC_EditValueChanged;

			_summaNCCValueSpellInfo = AddInfoMessageControl(layoutGroupSumma, "", "copy_16.svg");
			_summaNCCValueSpellInfo.MessageTitle = SME.Common.Resources.SummaInWords;

			LayoutGroupExt layoutGroupPartner = AddLayoutGroup(null, LayoutGroupView.GroupBox, System.Windows.Controls.Orientation.Vertical);
			layoutGroupPartner.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;

			// The partner container receives the date, currency and both amount controls so it can
			// compute partner part sums and debt remainders itself.
			_partnerContractContainer = AddPartnerContractGroupControls(layoutGroupPartner,
				(PartnerContractGroupDefinition)Definition.Fields[nameof(CashIn.PartnerContractGroup)],
				 _date, _currCode, _summa, _summaNCC, true, true, false, true);
			_partnerContractContainer.PartnerCodeEditValueChanged += PartnerCodeEditValueChanged;
			_partnerContractContainer.PartnerCodeEditAdditionalValueChanged += PartnerCode_EditAdditionalValueChanged;
			_printPartnerTinOnCheck = AddBooleanControl(layoutGroupPartner, Definition.Fields[nameof(CashIn.PrintPartnerTinOnCheck)]);

			_cashOutDesk = AddDropDownControl(layoutGroupPartner, Definition.Fields[nameof(CashIn.CashOutDesk)], new Cashes(true), false, true);
			_cashOutDesk.EditValueChanged += CashOutDesk_EditValueChanged;

			_employee = AddDropDownControl(layoutGroupPartner, Definition.Fields[nameof(CashIn.Employee)], new Employees(), false, true);
			_employee.EditValueChanged += Employee_EditValueChanged;

			_accountInBank = AddDropDownControl(layoutGroupPartner, Definition.Fields[nameof(CashIn.AccountInBankCode)],
				new DropDown.AccountInBanks(), false, true);
			_accountInBank.EditValueChanged += AccountInBank_EditValueChanged;

			// Shows the selected bank account's currency, up to 3 characters long.
			// SetControlsReadonly locks it, and only AccountInBank_EditValueChanged and
			// LoadDataToControls write it.
			_accountInBankCurr = AddStringControl(layoutGroupPartner, SME.Common.Resources.Curr, false, 3, name: "AccountInBankCurr");

			_plasticCardLayout = AddLayoutGroup(null, LayoutGroupView.GroupBox, System.Windows.Controls.Orientation.Vertical, Trade.Common.Resources.PlasticCartPaymentDialog);
			_plasticCardLayout.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
			_plasticCardLayout.IsCollapsible = true;

			// Reuses the partner-contract control set for the acquiring bank. Only its partner and
			// contract lines stay visible, because the group row is collapsed right after
			// creation.
			_bankAcquiringContainer = AddPartnerContractGroupControls(
				_plasticCardLayout,
				(PartnerContractGroupDefinition)Definition.Fields[nameof(CashIn.BankAcquiringPartnerGroup)],
				_date, _currCode, _summa, _summaNCC, false, false, false, true);
			((LayoutItemWithRequired)_bankAcquiringContainer.PartnerGroup.Parent).Visibility = Visibility.Collapsed;

			_nonCashPaymentMethods = AddComboBoxControl(_plasticCardLayout,
				Trade.Common.Resources.PlasticCart, 6,
				false, null, HorizontalAlignment.Left, "NonCashPaymentMethods");
			_nonCashPaymentMethods.ItemTemplate = (DataTemplate)Application.Current.Resources["PlasticCardTemplate"];

			// FillDocument casts SelectedItem to NonCashPaymentItem and reads PaymentType, so an
			// item must be selected by the time the document is saved.
			_nonCashPaymentMethods.ItemsSource = NonCashPaymentHelpers.GetNonCashPayments(true);
			_nonCashPaymentMethods.IsTextEditable = false;
			_nonCashPaymentMethods.ApplyItemTemplateToSelectedItem = true;
			_nonCashPaymentMethods.Width = 197;
			_nonCashPaymentMethods.Height = 20;
			_posLayout = AddLayoutGroup(_plasticCardLayout, LayoutGroupView.Group, System.Windows.Controls.Orientation.Horizontal);
			_posLayout.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;

			_posTerminal = AddComboBoxControl(_posLayout, Trade.Common.Resources.POSTerminal, 15,
				false, null, HorizontalAlignment.Left, "POSTerminal");
			// Items are captions sorted by terminal type value. FillDocument maps the selected
			// caption back to a code, so the selection is stored by caption, not by index.
			_posTerminal.ItemsSource = POSTerminalTypesSE.List.OrderBy(x => x.Value).Select(x => x.Caption).ToList();

			// Drop-down button whose popup lists the cash desk's terminals. It is filled by
			// OpType_EditValueChanged on first use and rebuilt by SetPOSTerminalInfo.
			_cashDeskPOSTerminals = AddDropDownButton(_posLayout, "fill_left_16.svg", SME.Common.Resources.ButtonLoad,
				"", "", false, HorizontalAlignment.Left, 16, 16, null, true);
			_cashDeskPOSTerminals.Width = 100;
			_cashDeskPOSTerminals.Margin = new Thickness(18, 0, 0, 0);
			_paymentSystemLayout = AddLayoutGroup(_plasticCardLayout, LayoutGroupView.Group, System.Windows.Controls.Orientation.Horizontal);
			_nonCashPaymentId = AddStringControl(_paymentSystemLayout, Definition.Fields[nameof(CashIn.PaymentId)]);
			_nonCashPaymentId.Width = 223;
			_paymentStatusImage = AddImageControl(_paymentSystemLayout, 20, 20, VerticalAlignment.Center);

			LayoutGroupExt layoutGroupDocInfo = AddLayoutGroup(null, LayoutGroupView.GroupBox, System.Windows.Controls.Orientation.Vertical);
			layoutGroupDocInfo.HorizontalAlignment = HorizontalAlignment.Stretch;

			_payerName = AddStringControl(layoutGroupDocInfo, Definition.Fields[nameof(CashIn.PayerName)], HorizontalAlignment.Stretch);

			// One list of standard comment captions serves as the item source for the basis,
			// appendix and comment combos.
			List<string> payBaseDropDownItemSource = TradeSettings.TradeCacheService.StandardComments.GetCaptionsList();
			_payBase = AddComboBoxControl(layoutGroupDocInfo,
				Definition.Fields[nameof(CashIn.Base)], payBaseDropDownItemSource, HorizontalAlignment.Stretch);

			_payAppendix = AddComboBoxControl(layoutGroupDocInfo,
				Definition.Fields[nameof(CashIn.Appendix)], payBaseDropDownItemSource, HorizontalAlignment.Stretch);

			_comment = AddComboBoxControl(layoutGroupDocInfo,
				Definition.Fields[nameof(CashIn.Comment)], payBaseDropDownItemSource, HorizontalAlignment.Stretch);

			_docOwner = AddDropDownControl(layoutGroupDocInfo, Definition.Fields[nameof(CashIn.Owner)],
				new Core.UI.DropDowns.UsersFilter(), false, true, HorizontalAlignment.Left);
			_docOwner.CodeWidth = 12;
			_docOwner.ShowComment = false;
			_docOwner.InnerCodeEdit.Width = _docOwner.InnerCodeEdit.MinWidth;
			// The owner field is hidden for non-admin users when the parameter denies access to
			// other owners' documents.
			if (!TradeSettings.LoginService.IsAdmin && TradeSettings.ParametersService.DenyAccessToOtherOwnerDocs())
			{
				((LayoutItemWithRequired)_docOwner.Parent).Visibility = Visibility.Collapsed;
			}

			// Collapsed by default. LoadDataToControls fills both names from parameters, and
			// SetControlsReadonly locks them.
			LayoutGroupExt layoutGroupAdditional = AddLayoutGroup(null, LayoutGroupView.GroupBox, System.Windows.Controls.Orientation.Vertical, SME.Common.Resources.Additional);
			_chiefaccountant = AddStringControl(layoutGroupAdditional, SME.Common.Resources.ChAccPost1, false, 100, HorizontalAlignment.Stretch, name: "ChiefAccountant");
			_cashier = AddStringControl(layoutGroupAdditional, SME.Common.Resources.Cashier, false, 100, HorizontalAlignment.Stretch, name: "Cashier");
			layoutGroupAdditional.IsCollapsible = true;
			layoutGroupAdditional.IsCollapsed = true;
		}

		/// <summary>
		/// Runs after base.OnNew has filled a new or copied document. A document still carrying the
		/// default date, or any copy, gets today's date and a fresh rate lookup. Otherwise the rate
		/// is derived back from the loaded amounts. An empty cash desk is then defaulted, and POS
		/// acquiring defaults are copied from the desk into PO.
		/// </summary>
		protected override void OnNew()
		{
			base.OnNew();

			if (_date.EditValue == SME.Common.Constants.Common.DefaultDate || _viewMode == WindowViewMode.Copy)
			{
				_date.EditValue = HostingEnvironment.CurrentDate;
				ChangedCurrCodeOrDate();
			}
			else
			{
				// Re-derives the rate from the existing amounts. For example, Summ 100, SummNCC
				// 40000 and Base 1 give Rate 40000 / 100 * 1 = 400.0000.
				SummaNCC_EditValueChanged();
			}

			// Fallback chain for the desk: the parameter default first, then the first cached desk
			// flagged IsDefault, otherwise the field stays empty.
			if (string.IsNullOrWhiteSpace(_cash.Code))
			{
				_cash.Code = TradeSettings.ParametersService.DefaultCash();
				if (string.IsNullOrWhiteSpace(_cash.Code))
				{
					var cashRow =
						TradeSettings.TradeCacheService.Cash
							.GetList()
							.FirstOrDefault(x => x.IsDefault);
					if (cashRow != null)
					{
						_cash.Code = cashRow.Code;
					}
				}

				// Only evaluated when the desk was filled here. The payment id row shows if the
				// desk has an active terminal or a payment id already exists.
				if (!POSTerminalHelpers.IsActivePOSTerminal(_cash.Code) && string.IsNullOrWhiteSpace(_nonCashPaymentId.Text))
				{
					_paymentSystemLayout.Visibility = Visibility.Collapsed;
				}
				else
				{
					_paymentSystemLayout.Visibility = Visibility.Visible;
				}
			}

			// The first non-cash entry of the desk whose Type is 5 supplies the terminal type,
			// payment method and acquiring partner and contract. OnNewAfterSave additionally
			// copies the terminal id and address.
			if (TradeSettings.TradeCacheService.Cash.GetItem(_cash.Code) != null)
			{
				var nonCashInfo =
							 TradeSettings.TradeCacheService.Cash
								  .GetNonCashInfoListByCashCode(_cash.Code)
							 .FirstOrDefault(x => x.Type == 5);
				if (nonCashInfo != null)
				{
					PO.POSTerminalType = nonCashInfo.Device;
					PO.NonCashPaymentMethod = nonCashInfo.ECRPaymentMethod;
					PO.BankAcquiringPartnerGroup.PartnerCode = nonCashInfo.Partner;
					PO.BankAcquiringPartnerGroup.ContractCode = nonCashInfo.Contract;
				}
			}

			_setFocusOnActivation = _date;
		}

		/// <summary>
		/// In View mode the base settings are kept as they are. Otherwise, most editing fields are
		/// locked when the operation is not FromSettlementAcc and the print button is disabled. For
		/// example, a card operation whose check is already printed has the button disabled, so
		/// isReadOnly is true. A settlement-account operation stays editable regardless.
		/// </summary>
		protected override void SetControlsReadonly()
		{
			base.SetControlsReadonly();
			if (_viewMode == WindowViewMode.View)
			{
				return;
			}

			_accountInBankCurr.IsReadOnly = true;
			// The TIN flag is editable only for card operations that have no check yet.
			_printPartnerTinOnCheck.IsReadOnly = !string.IsNullOrWhiteSpace(_ecrCheckNum.Text) || _opType.Code != CashInOpTypesSE.ByPlCard.Value;
			// The partner can no longer be changed once a check exists that carried the partner's
			// TIN.
			_partnerContractContainer.IsReadOnly = !string.IsNullOrWhiteSpace(_ecrCheckNum.Text) && _printPartnerTinOnCheck.IsChecked.Value;
			_cashierShift.IsReadOnly = true;
			_ecrCheckNum.IsReadOnly = true;
			_nonCashPaymentId.IsReadOnly = true;
			bool isReadOnly = _opType.Code != CashInOpTypesSE.FromSettlementAcc.Value && !_printECRCheck.IsEnabled;
			_opType.IsReadOnly = isReadOnly;
			_cash.IsReadOnly = isReadOnly;
			_docNum.IsReadOnly = isReadOnly;
			_date.IsReadOnly = isReadOnly;
			_currCode.IsReadOnly = isReadOnly;
			// For national currency the rate is fixed at 1/1 and SummNCC mirrors Summ, so both
			// fields are locked even when editing is otherwise allowed.
			_currExChngRate.IsReadOnly = _currCode.Code == QuataVik.SME.Common.Constants.Common.NCC || isReadOnly;
			_baseDocumentControl.IsReadOnly = isReadOnly;
			_summa.IsReadOnly = isReadOnly;
			_summaNCC.IsReadOnly = _currCode.Code == QuataVik.SME.Common.Constants.Common.NCC || isReadOnly;
			_bankAcquiringContainer.IsReadOnly = isReadOnly;
			_nonCashPaymentMethods.IsReadOnly = isReadOnly;
			_cashDeskPOSTerminals.IsEnabled = isReadOnly;
			_posTerminal.IsReadOnly = isReadOnly;
			_cashOutDesk.IsReadOnly = isReadOnly;
			_accountInBank.IsReadOnly = isReadOnly;
			_employee.IsReadOnly = isReadOnly;
			_chiefaccountant.IsReadOnly = true;
			_cashier.IsReadOnly = true;
		}

		/// <summary>
		/// A new document after save is offered only when no internet-bank transaction key has been
		/// attached to this one.
		/// </summary>
		protected override bool AllowNewAfterSave() => PO.IBKey == null;

		/// <summary>
		/// Prepares the window for the next document after a save. Print availability is set from
		/// the operation type before base runs. The owner becomes the current user, POS defaults
		/// including terminal id and address are copied from the desk, and the check number,
		/// payment id, TIN flag, base link and both amounts are cleared.
		/// </summary>
		protected override void OnNewAfterSave()
		{
			_printECRCheck.IsEnabled = _opType.Code.InList(_printableOperations);
			base.OnNewAfterSave();
			_docOwner.Code = TradeSettings.LoginService.UserName;
			if (TradeSettings.TradeCacheService.Cash.GetItem(_cash.Code) != null)
			{
				var nonCashInfo =
							TradeSettings.TradeCacheService.Cash
								 .GetNonCashInfoListByCashCode(_cash.Code)
							.FirstOrDefault(x => x.Type == 5);
				if (nonCashInfo != null)
				{
					PO.POSTerminalType = nonCashInfo.Device;
					PO.NonCashPaymentMethod = nonCashInfo.ECRPaymentMethod;
					PO.BankAcquiringPartnerGroup.PartnerCode = nonCashInfo.Partner;
					PO.BankAcquiringPartnerGroup.ContractCode = nonCashInfo.Contract;
					PO.POSTerminalID = nonCashInfo.POSTerminalID;
					PO.POSTerminalAddress = nonCashInfo.POSTerminalAddress;
				}
			}
			_nonCashPaymentId.Text = "";
			PaymentAccepted = false;
			_ecrCheckNum.Text = "";
			_printPartnerTinOnCheck.IsChecked = false;
			// Setting an empty key goes through BaseDocumentControl_EditKeyValueChanged to the
			// BaseISN setter, which then clears BaseDocument.
			_baseDocumentControl.KeyValue = Guid.Empty;
			_summa.EditValue = 0m;
			_summaNCC.EditValue = 0m;
		}

		/// <summary>
		/// The document number gets focus. Partner-based operations also recompute the partner debt
		/// remainder for the loaded partner.
		/// </summary>
		protected override void OnEdit()
		{
			base.OnEdit();
			_setFocusOnActivation = _docNum;
			if (_opType.Code == CashInOpTypesSE.FromPartner || _opType.Code == CashInOpTypesSE.ByPlCard)
			{
				_partnerContractContainer.CalculatePartDebtRem(false);
			}
		}

		/// <summary>
		/// F3 is ignored while printing is disabled. Any exception from PrintCheck, including the
		/// ASException thrown by the preliminary checks, is routed to Settings.ErrorHandler instead
		/// of propagating.
		/// </summary>
		protected override void OnF3()
		{
			if (_printECRCheck.IsEnabled)
			{
				try
				{
					PrintCheck();
				}
				catch (Exception ex)
				{
					Settings.ErrorHandler(ex);
				}
			}
		}

		private void PrintECRCheck_Click(object sender, RoutedEventArgs e)
		{
			OnF3();
		}

		/// <summary>
		/// Blank data and View mode are ignored. The card must pass MCRInfo validation, and the
		/// extracted number is looked up as a partner discount card. A match sets the partner and
		/// refreshes the payer name, while an invalid or unknown card raises an ASException that
		/// ErrorHandler reports.
		/// </summary>
		public override void OnMagneticCardReader(string cardData)
		{
			if (string.IsNullOrWhiteSpace(cardData) || _viewMode == WindowViewMode.View)
			{
				return;
			}

			try
			{
				if (MCRInfo.GetInstance().IsValidCard(cardData))
				{
					string cardNumber = MCRInfo.GetInstance().GetCardNumber(cardData);
					if (TradeSettings.TradeCacheService.Partner.GetContractByDiscountCard(cardNumber, out PartnerCacheRow partnerRow) != null)
					{
						_partnerContractContainer.PartnerCode.Code = partnerRow.PartCode;
						PartnerCodeEditValueChanged();
					}
					else
					{
						throw new ASException(string.Format(Trade.Common.Resources.ValidCardNotExist, cardData));
					}
				}
				else
				{
					throw new ASException(Trade.Common.Resources.InvalidCardCode);
				}
			}
			catch (Exception ex)
			{
				Settings.ErrorHandler(ex);
			}
		}

		/// <summary>
		/// Two scanner modes chosen by a parameter. In the new mode the raw scan is checked against
		/// the configured prefixes and an optional length, then looked up directly as a discount
		/// card. Otherwise the magnetic-card path is used on the extracted number. Each failure
		/// becomes an ASException reported by ErrorHandler.
		/// </summary>
		public override void OnScanner(string scannerData)
		{
			if (string.IsNullOrWhiteSpace(scannerData) || _viewMode == WindowViewMode.View)
			{
				return;
			}

			try
			{
				if (TradeSettings.ParametersService.UsePartnerEmployeeSearchNewMode())
				{
					if (DocumentHelpers.IsValidPartnerEmployeeCardCode(scannerData,
							TradeSettings.ParametersService.PartnerEmployeeCardCodePrefixes(), TradeSettings.ParametersService.UsePartnerCardLenght(),
							TradeSettings.ParametersService.PartnerCardLenght()))
					{
						if (TradeSettings.TradeCacheService.Partner.GetContractByDiscountCard(scannerData, out PartnerCacheRow partnerRow) != null)
						{
							_partnerContractContainer.PartnerCode.Code = partnerRow.PartCode;
							PartnerCodeEditValueChanged();
						}
						else
						{
							throw new ASException(string.Format(Trade.Common.Resources.ValidCardNotExist, scannerData));
						}
					}
					else
					{
						throw new ASException(Trade.Common.Resources.InvalidCardCode);
					}
				}

				else if (MCRInfo.GetInstance().IsValidCard(scannerData))
				{
					string cardNumber = MCRInfo.GetInstance().GetCardNumber(scannerData);
					if (TradeSettings.TradeCacheService.Partner.GetContractByDiscountCard(cardNumber, out PartnerCacheRow partnerRow) != null)
					{
						_partnerContractContainer.PartnerCode.Code = partnerRow.PartCode;
						PartnerCodeEditValueChanged();
					}
					else
					{
						throw new ASException(string.Format(Trade.Common.Resources.ValidCardNotExist, cardNumber));
					}
				}
				else
				{
					throw new ASException(Trade.Common.Resources.InvalidCardCode);
				}
			}
			catch (Exception ex)
			{
				Settings.ErrorHandler(ex);
			}
		}

		/// <summary>
		/// Order matters here. Base fills the bound controls first; then the base document is
		/// loaded; then print availability is computed from the stored check number.
		/// OpType_EditValueChanged then reapplies visibility and can override print availability
		/// and clear fields that belong to other operation types. PrintCheck and UpdatePaymentId
		/// also call this method to refresh the window after saving.
		/// </summary>
		protected override void LoadDataToControls()
		{
			base.LoadDataToControls();

			// The field is assigned directly so that loading neither asks the fill question nor
			// loads the base document through the property setter.
			_baseISN = PO.BaseISN;

			if (_baseISN == Guid.Empty)
			{
				BaseDocument = null;
			}
			else
			{
				BaseDocument = (TradeDocument)Settings.DocumentService.Load(_baseISN);
			}

			// Printing is possible only when no check number is stored and the operation is in
			// _printableOperations.
			_printECRCheck.IsEnabled = string.IsNullOrWhiteSpace(PO.ECRCheckNum)
									  && _opType.Code.InList(_printableOperations);

			if (PO.NonCashPaymentMethod.HasValue)
			{
				_nonCashPaymentMethods.SelectedItem = NonCashPaymentHelpers.GetPaymentItem(PO.NonCashPaymentMethod.Value);
			}

			_posTerminal.SelectedItem = POSTerminalHelpers.GetPOSTerminalTypeCaptionByCode(PO.POSTerminalType);
			_partnerContractContainer.ValueChangedForLoadDoc();
			_bankAcquiringContainer.ValueChangedForLoadDoc();

			// Prefilling from the base happens only for a new, unsaved, non-copy document that
			// already carries a base key.
			if ((_baseISN != Guid.Empty) && !PO.StoredInDb && _viewMode != WindowViewMode.Copy)
			{
				CreateBasedOnDoc();
			}

			OpType_EditValueChanged();

			if (!string.IsNullOrWhiteSpace(_accountInBank.Code))
			{
				AccountInBankCacheRow accountInBankRow = TradeSettings.TradeCacheService.AccountInBank.GetItem(_accountInBank.Code);
				if (accountInBankRow != null)
				{
					_accountInBankCurr.EditValue = accountInBankRow.Curr;
				}
			}

			_chiefaccountant.Text = TradeSettings.ParametersService.ChiefAccountantName();
			_cashier.Text = TradeSettings.ParametersService.CashierName();
			// Same parameters as in SetReportBarButtonsProperties. The journal opens on the
			// document's own day with its row selected; for example, POType 2 becomes "02".
			_barButtonJumpTo.PropertyWithValues = new List<PropertyWithValue>(4)
			{
				new ("DocTypeParam", PO.POType.ToString().PadLeft(2, '0')),
				new ("StartDate", PO.DocDate.ToString()),
				new ("EndDate", PO.DocDate.ToString()),
				new ("SelectedRowDocISN", PO.ISN.ToString()),
			};
		}

		/// <summary>
		/// Writes back what the controls do not store themselves: the selected payment method, the
		/// terminal type code mapped from its caption (an empty caption when nothing is selected),
		/// and the base document key.
		/// </summary>
		protected override void FillDocument(StoreRequest sr)
		{
			base.FillDocument(sr);
			PO.NonCashPaymentMethod = ((NonCashPaymentHelpers.NonCashPaymentItem)_nonCashPaymentMethods.SelectedItem).PaymentType;
			PO.POSTerminalType = POSTerminalHelpers.GetPOSTerminalTypeCodeByCaption(_posTerminal.SelectedItem?.ToString() ?? "");
			PO.BaseISN = _baseISN;
		}

		/// <summary>
		/// Document numbering depends on the cash desk, which is why CashDesk_EditValueChanged also
		/// requests the next number.
		/// </summary>
		protected override string NextDocNumberRelatedInfo() => _cash.Code;

		#region Event handlers

		private void PartnerCodeEditValueChanged(object sender, EditValueChangedEventArgs e)
		{
			PartnerCodeEditValueChanged();
		}

		private void PartnerCode_EditAdditionalValueChanged(object sender, EventArgs e)
		{
			PartnerCodeEditValueChanged();
		}

		/// <summary>
		/// The payer name is taken from the partner control's Comment text, trimmed. This happens
		/// only when a partner code is entered and passes validation.
		/// </summary>
		private void PartnerCodeEditValueChanged()
		{
			if (!string.IsNullOrWhiteSpace(_partnerContractContainer.PartnerCode.Code) && _partnerContractContainer.PartnerCode.DoValidate())
			{
				_payerName.EditValue = _partnerContractContainer.PartnerCode.Comment.Trim();
				_payerName.DoValidate();
			}
		}

		/// <summary>
		/// Positions the journal dialog at the drop-down and cancels the selection when the dialog
		/// is not confirmed.
		/// </summary>
		private void BaseDocumentControl_ClickDropDown(object sender, DropDownControlEventArgs e)
		{
			var view = (DocumentsJournal)e.DataView;
			view.DialogTop = e.Top;
			view.DialogLeft = e.Left;
			if (!e.DataView.ShowDialog())
			{
				e.Cancel = true;
			}
		}

		private void BaseDocumentControl_EditKeyValueChanged(object sender, EditKeyValueChangedEventArgs e)
		{
			// A null key maps to Guid.Empty. Both cases go through the BaseISN setter.
			BaseISN = e.KeyValue != null ? (Guid)e.KeyValue : Guid.Empty;
		}

		/// <summary>
		/// Clearing the key triggers EditKeyValueChanged, which in turn resets BaseISN and the base
		/// document text.
		/// </summary>
		private void BaseDocumentDelete_Click(object sender, EditKeyValueChangedEventArgs e)
		{
			_baseDocumentControl.KeyValue = Guid.Empty;
			_baseDocumentControl.DoValidate();
		}

		/// <summary>
		/// Opens the linked base document read-only; nothing happens when no base is set.
		/// </summary>
		private void BaseDocumentSearch_Click(object sender, EditKeyValueChangedEventArgs e)
		{
			if (BaseISN != Guid.Empty)
			{
				Settings.DocumentService.ShowWindow(BaseISN, WindowViewMode.View, -1);
			}
		}

		/// <summary>
		/// BaseDoc is used to set filling data for new document in CreateBasedOnDoc.
		/// </summary>
		public TradeDocument BaseDocument
		{
			get => _baseDocument;
			set
			{
				_baseDocument = value;
				// Shows the base as a type, date and number description, or empty text when there
				// is no base.
				if (_baseDocument == null)
				{
					_baseDocumentControl.Text = "";
				}
				else
				{
					_baseDocumentControl.Text = DocumentHelpers.GetDocumentDescription(_baseDocument, SME.Common.Constants.Common.DocumentDescriptionMode.TypeDateNum, "");
				}
			}
		}

		/// <summary>
		/// Acts only when the key actually changes, so picking the same document again does
		/// nothing. A non-empty key loads the document and asks the FillUsingBaseQ question,
		/// defaulting to Yes, and only a Yes prefills the window.
		/// </summary>
		private Guid BaseISN
		{
			get => _baseISN;
			set
			{
				if (value.CompareTo(_baseISN) != 0)
				{
					_baseISN = value;
					if (_baseISN == Guid.Empty)
					{
						BaseDocument = null;
					}
					else
					{
						BaseDocument = (TradeDocument)Settings.DocumentService.Load(_baseISN);

						if (MessageBox.Show(Trade.Common.Resources.FillUsingBaseQ, Settings.ProgramName,
							 MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) == MessageBoxResult.Yes)
						{
							CreateBasedOnDoc();
						}
					}
				}
			}
		}

		/// <summary>
		/// Needs a loaded BaseDocument. It copies the rate and then sets the currency with the
		/// confirmation question suppressed; that currency change can fetch a new rate through
		/// ChangedCurrCodeOrDate. Setting SummNCC after Summ then makes SummaNCC_EditValueChanged
		/// derive the rate from the two amounts. After that come the payment basis, the partner,
		/// the comment and the type-specific fields.
		/// </summary>
		private void CreateBasedOnDoc()
		{
			//Курс
			_currExChngRate.Rate = BaseDocument.ExchangeRate.Rate;
			_currExChngRate.Base = BaseDocument.ExchangeRate.Base;


			if (BaseDocument.POType == DocumentTypeSE.MTBillConst)
			{
				var mtbill = (MTBill)BaseDocument;
				_isAskQuestionConfirmSummChange = false;
				_currCode.Code = QuataVik.SME.Common.Constants.Common.NCC;
				_isAskQuestionConfirmSummChange = true;
				// An MTBill is always converted to national currency. For example, SummaCredit
				// 100, Rate 400 and Base 1 give 40000.00, and a zero Base copies SummaCredit
				// unchanged.
				if (BaseDocument.ExchangeRate.Base != 0)
				{
					_summa.EditValue = (mtbill.SummaCredit.Value * BaseDocument.ExchangeRate.Rate /
											  BaseDocument.ExchangeRate.Base).RoundAs(2);
				}
				else
				{
					_summa.EditValue = mtbill.SummaCredit;
				}
				// In national currency both amounts are equal.
				_summaNCC.EditValue = _summa.EditValue;
			}
			else
			{
				_isAskQuestionConfirmSummChange = false;
				_currCode.Code = BaseDocument.CurrCode;
				_isAskQuestionConfirmSummChange = true;
				_summa.EditValue = BaseDocument.Summ;
				_summaNCC.EditValue = BaseDocument.SummNCC;
			}


			// Назначение платежа
			switch (BaseDocument.POType)
			{
				// The basis text is built as label, "N", number, date label and date in
				// FormatDDMMYY form. Base types not listed here leave the basis untouched.
				case DocumentTypeSE.MTBillConst:
					_payBase.EditValue = Trade.Common.Resources.DocMTBill + " N " + BaseDocument.DocNum.Trim() +
										 ", " + SME.Common.Resources.DateShort + " " +
										 BaseDocument.DocDate.FormatDDMMYY();
					break;

				case DocumentTypeSE.MTInvoiceConst:
					string invNumStr;
					// An invoice number, when present, replaces the "N" plus document number form.
					if (!string.IsNullOrWhiteSpace(BaseDocument.InvoiceNumber))
					{
						invNumStr = " " + BaseDocument.InvoiceNumber.Trim() + ", ";
					}
					else
					{
						invNumStr = " N " + BaseDocument.DocNum.Trim() + ", ";
					}
					_payBase.EditValue = SME.Common.Resources.DocInvoiceShort + invNumStr +
										 SME.Common.Resources.DateShort + " " +
										 BaseDocument.DocDate.FormatDDMMYY();
					break;

				case DocumentTypeSE.MTSaleRetailConst:
					_payBase.EditValue = SME.Common.Resources.DocInvoiceRetailShort +
										 " N " + BaseDocument.DocNum.Trim() + ", " +
										 SME.Common.Resources.DateShort + " " +
										 BaseDocument.DocDate.FormatDDMMYY();
					break;

				case DocumentTypeSE.InvoiceForPayConst:
					_payBase.EditValue = SME.Common.Resources.InvoiceForPay + " N " + BaseDocument.DocNum.Trim() + ", " +
										 SME.Common.Resources.DateShort + " " +
										 BaseDocument.DocDate.FormatDDMMYY();
					break;
			}

			//Корреспондент
			if (_opType.Code == CashInOpTypesSE.FromPartner.Value ||
				_opType.Code == CashInOpTypesSE.ByPlCard.Value)
			{
				// The partner and contract are copied only for partner and card operations, then
				// reloaded and the payer name refreshed.
				_partnerContractContainer.PartnerCode.Code = BaseDocument.PartnerContractGroup.PartnerCode;
				_partnerContractContainer.Contract.Code = BaseDocument.PartnerContractGroup.ContractCode;
				_partnerContractContainer.ValueChangedForLoadDoc();
				PartnerCodeEditValueChanged();
			}

			//Назначение документа
			_comment.EditValue = BaseDocument.Comment;
			// The comment defaults to the base comment. A PayOrder overrides it with its payment
			// aim and sets the payer from the receiver.
			if (BaseDocument.POType == DocumentTypeSE.PayOrdConst)
			{
				var payOrder = (PayOrder)BaseDocument;

				_payerName.EditValue = payOrder.ReceiverName;
				_comment.EditValue = payOrder.PaymentAim;
			}
			else if (BaseDocument.POType == DocumentTypeSE.CashOutConst)
			{
				// A CashOut base supplies the cash desk, payer and appendix, and forces the
				// operation to FromPartner. Changing _opType can then rerun
				// OpType_EditValueChanged, which resets the fields of the other operation types.
				var cashOut = (CashOut)BaseDocument;
				_cash.Code = cashOut.CashDesk;
				_payerName.EditValue = cashOut.ReceiverName;
				_payAppendix.EditValue = cashOut.Appendix;
				_opType.Code = CashInOpTypesSE.FromPartner.Value;
			}
			else if (BaseDocument.POType == DocumentTypeSE.InvoiceForPayConst)
			{
				// For InvoiceForPay the partner and rate are set again after the amounts and the
				// partner container is reloaded.
				var payableInvoice = (InvoiceForPay)BaseDocument;
				_partnerContractContainer.PartnerCode.Code = payableInvoice.PartnerContractGroup.PartnerCode;
				_currExChngRate.Rate = BaseDocument.ExchangeRate.Rate;
				_currExChngRate.Base = BaseDocument.ExchangeRate.Base;
				_partnerContractContainer.ValueChangedForLoadDoc();
			}
		}

		protected override bool AllowPrint() => true;

		/// <summary>
		/// Printing is allowed even before the document is first saved.
		/// </summary>
		protected override bool AllowPrintOnNew() => true;

		protected override void AddToolbarItems()
		{
			base.AddToolbarItems();

			Ribbon.ToolbarItemLinks.Add(_barButtonJumpTo.ConvertForToolbar("t_doc_JumpTo_16.svg"));
			Ribbon.ToolbarItemLinks.Add(_barSubItemJournals.ConvertForToolbar("t_report_16.svg"));
		}

		/// <summary>
		/// The base and the two CreateRibbonPageGroup calls run first because the buttons below are
		/// added by ref into _ribbonPageGroupActions and _ribbonPageGroupReports.
		/// </summary>
		protected override void AddItemsToRibbon()
		{
			base.AddItemsToRibbon();

			CreateRibbonPageGroupActions();
			CreateRibbonPageGroupReports();

			_barButtonJumpTo = new ReportBarButtonItem(DataProviderTypeSE.AllDocumentsJournal.Value,
													   false, SME.Common.Resources.JumpTo, null,
													   "doc_JumpTo_16.svg", "doc_JumpTo_32.svg");
			_barButtonJumpTo.AddInBarSubItem(ref _ribbonPageGroupActions, ref _barSubItemActions);

			_barSubItemJournals.Content = "";
			_barSubItemJournals.Glyph = ImageService.GetImage("report_16.svg");
			_barSubItemJournals.LargeGlyph = ImageService.GetImage("report_32.svg");
			_barButtonPartnerOperationJournal = new ReportBarButtonItem(
											DataProviderTypeSE.PartOpJournal.Value,
											false, Trade.Common.Resources.PartnerOp, null,
											"report_16.svg", "report_32.svg");
			_barButtonPartnerOperationJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);

			_barButtonCashOperationJournal = new ReportBarButtonItem(
											DataProviderTypeSE.CashOperations.Value,
											false, Trade.Common.Resources.KassaOp, null,
											"report_16.svg", "report_32.svg");
			_barButtonCashOperationJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);

		}

		/// <summary>
		/// Refreshes report parameters from PO. The journals are keyed by this document's ISN, and
		/// the partner journal additionally shows links.
		/// </summary>
		protected override void SetReportBarButtonsProperties()
		{
			base.SetReportBarButtonsProperties();
			_barButtonJumpTo.PropertyWithValues = new List<PropertyWithValue>(4)
			{
				new ("DocTypeParam", PO.POType.ToString().PadLeft(2, '0')),
				new ("StartDate", PO.DocDate.ToString()),
				new ("EndDate", PO.DocDate.ToString()),
				new ("SelectedRowDocISN", PO.ISN.ToString()),
			};
			_barButtonPartnerOperationJournal.PropertyWithValues = new List<PropertyWithValue>(3)
			{
				new ("DocISN", PO.ISN.ToString()),
				new ("AdditionalCaption", GetReportsAdditionalCaption()),
				new ("ShowLinks", bool.TrueString)
			};
			_barButtonCashOperationJournal.PropertyWithValues = new List<PropertyWithValue>(2)
			{
				new ("DocISN", PO.ISN.ToString()),
				new ("AdditionalCaption", GetReportsAdditionalCaption()),
			};
		}

		/// <summary>
		/// After base handling, the child document is created with this document's ISN as its base.
		/// </summary>
		protected override void CreateChildDocument(short childDocType, CashIn baseDoc)
		{
			base.CreateChildDocument(childDocType, baseDoc);

			CreateBasedOnDocHelper.CreateDocument((DocumentTypeSE)childDocType, PO.ISN, DVPID);
		}

		/// <summary>
		/// For the internet-bank panel the key is fetched from the server once and cached on PO.
		/// From then on AllowNewAfterSave returns false.
		/// </summary>
		protected override void UpdateDataViewPanel(DataViewPanel dvp)
		{
			if (dvp.IdvName() == "InternetBank_Transactions")
			{
				if (PO.IBKey is null)
				{
					PO.IBKey = Settings.CreateApiClient().InternetBank.GetIBTransactionKey(PO.ISN);
				}
				dvp.Update(PO.IBKey);
				return;
			}

			base.UpdateDataViewPanel(dvp);
		}

		protected override void SetReportBarButtonsEnable(bool isEnabled)
		{
			base.SetReportBarButtonsEnable(isEnabled);
			_barButtonJumpTo.IsEnabled = isEnabled;
			_barButtonPartnerOperationJournal.IsEnabled = isEnabled;
			_barButtonCashOperationJournal.IsEnabled = isEnabled;
		}
		#endregion

		private void OpType_EditValueChanged(object sender, EditValueChangedEventArgs e)
		{
			OpType_EditValueChanged();
		}

		/// <summary>
		/// Blank or unrecognised codes change nothing. Each case first sets visibility and then
		/// clears or resets the fields that belong to the other operation types, so switching type
		/// discards values entered for those fields. LoadDataToControls calls this after every
		/// load, so loaded values in hidden fields are cleared the same way.
		/// </summary>
		private void OpType_EditValueChanged()
		{
			if (!string.IsNullOrWhiteSpace(_opType.Code))
			{
				switch (_opType.Code)
				{
					// Partner operation: partner and TIN row are shown (TIN unchecked and locked),
					// card groups are hidden, acquiring data and terminal are reset, and the
					// prepayment caption is used.
					case "1":
						{
							//Уставока видимости контролов
							((LayoutItemWithRequired)_printPartnerTinOnCheck.Parent).Visibility = Visibility.Visible;
							_printPartnerTinOnCheck.IsChecked = false;
							_printPartnerTinOnCheck.IsReadOnly = true;
							_partnerContractContainer.SetVisibility(Visibility.Visible);
							((LayoutItemWithRequired)_cashOutDesk.Parent).Visibility = Visibility.Collapsed;
							((LayoutItemWithRequired)_employee.Parent).Visibility = Visibility.Collapsed;
							((LayoutItemWithRequired)_accountInBank.Parent).Visibility = Visibility.Collapsed;
							((LayoutItemWithRequired)_accountInBankCurr.Parent).Visibility = Visibility.Collapsed;
							_plasticCardLayout.Visibility = Visibility.Collapsed;
							_posLayout.Visibility = Visibility.Collapsed;
							//Обновление состояний контролов
							_accountInBankCurr.EditValue = "";
							_bankAcquiringContainer.PartnerCode.IsRequired = false;
							_bankAcquiringContainer.PartnerCode.Code = "";
							PO.POSTerminalID = "";
							PO.POSTerminalAddress = "";
							_posTerminal.SelectedIndex = 0;
							_nonCashPaymentMethods.SelectedIndex = 0;
							_printECRCheck.Content = $"{Trade.Common.Resources.PrintECRPrepayment} (F3)";
							_printECRCheck.IsEnabled = string.IsNullOrWhiteSpace(_ecrCheckNum.Text);
							_cashOutDesk.IsRequired = false;
							_cashOutDesk.Code = "";
							_employee.Code = "";
							_accountInBank.IsRequired = false;
							_accountInBank.Code = "";
						}
						break;

					// Cash-desk transfer style: the cash-out desk (required) and employee are
					// shown, the partner is cleared, and the cash-in check caption is used.
					case "2":
						{
							//Уставока видимости контролов
							((LayoutItemWithRequired)_printPartnerTinOnCheck.Parent).Visibility = Visibility.Collapsed;
							_printPartnerTinOnCheck.IsChecked = false;
							_printPartnerTinOnCheck.IsReadOnly = true;
							_partnerContractContainer.SetVisibility(Visibility.Collapsed);
							((LayoutItemWithRequired)_cashOutDesk.Parent).Visibility = Visibility.Visible;
							((LayoutItemWithRequired)_employee.Parent).Visibility = Visibility.Visible;
							((LayoutItemWithRequired)_accountInBank.Parent).Visibility = Visibility.Collapsed;
							_plasticCardLayout.Visibility = Visibility.Collapsed;
							_posLayout.Visibility = Visibility.Collapsed;
							((LayoutItemWithRequired)_accountInBankCurr.Parent).Visibility = Visibility.Collapsed;
							//Обновление состояний контролов
							_accountInBankCurr.EditValue = "";
							_bankAcquiringContainer.PartnerCode.IsRequired = false;
							_bankAcquiringContainer.PartnerCode.Code = "";
							PO.POSTerminalID = "";
							PO.POSTerminalAddress = "";
							_posTerminal.SelectedIndex = 0;
							_nonCashPaymentMethods.SelectedIndex = 0;
							_printECRCheck.Content = $"{Trade.Common.Resources.PrintECRCashIn} (F3)";
							_printECRCheck.IsEnabled = string.IsNullOrWhiteSpace(_ecrCheckNum.Text);
							_cashOutDesk.IsRequired = true;
							_partnerContractContainer.PartnerCode.Code = "";
							_accountInBank.IsRequired = false;
							_accountInBank.Code = "";
						}
						break;

					// Bank account operation: the account and its currency are shown and the
					// account is required. Printing is disabled regardless of the check number.
					case "3":
						{
							//Уставока видимости контролов
							((LayoutItemWithRequired)_printPartnerTinOnCheck.Parent).Visibility = Visibility.Collapsed;
							_printPartnerTinOnCheck.IsChecked = false;
							_printPartnerTinOnCheck.IsReadOnly = true;
							_partnerContractContainer.SetVisibility(Visibility.Collapsed);
							((LayoutItemWithRequired)_cashOutDesk.Parent).Visibility = Visibility.Collapsed;
							((LayoutItemWithRequired)_employee.Parent).Visibility = Visibility.Collapsed;
							((LayoutItemWithRequired)_accountInBank.Parent).Visibility = Visibility.Visible;
							_plasticCardLayout.Visibility = Visibility.Collapsed;
							_posLayout.Visibility = Visibility.Collapsed;
							((LayoutItemWithRequired)_accountInBankCurr.Parent).Visibility = Visibility.Visible;
							//Обновление состояний контролов
							_accountInBankCurr.EditValue = "";
							_bankAcquiringContainer.PartnerCode.IsRequired = false;
							_bankAcquiringContainer.PartnerCode.Code = "";
							PO.POSTerminalID = "";
							PO.POSTerminalAddress = "";
							_posTerminal.SelectedIndex = 0;
							_nonCashPaymentMethods.SelectedIndex = 0;
							_printECRCheck.IsEnabled = false;
							_cashOutDesk.IsRequired = false;
							_cashOutDesk.Code = "";
							_employee.Code = "";
							_partnerContractContainer.PartnerCode.Code = "";
							_accountInBank.IsRequired = true;
						}
						break;

					// Card operation: the card group is shown expanded, and the acquiring partner
					// is required and restored from PO together with the payment method and
					// terminal. The TIN flag stays editable until a check exists.
					case "4":
						{
							//Уставока видимости контролов
							((LayoutItemWithRequired)_printPartnerTinOnCheck.Parent).Visibility = Visibility.Visible;
							_partnerContractContainer.SetVisibility(Visibility.Visible);
							((LayoutItemWithRequired)_cashOutDesk.Parent).Visibility = Visibility.Collapsed;
							((LayoutItemWithRequired)_employee.Parent).Visibility = Visibility.Collapsed;
							((LayoutItemWithRequired)_accountInBank.Parent).Visibility = Visibility.Collapsed;
							((LayoutItemWithRequired)_accountInBankCurr.Parent).Visibility = Visibility.Collapsed;
							_plasticCardLayout.Visibility = Visibility.Visible;
							_plasticCardLayout.IsCollapsed = false;
							_posLayout.Visibility = Visibility.Visible;
							// The terminal popup is built only the first time. Later desk changes
							// rebuild it through SetPOSTerminalInfo.
							if (_cashDeskPOSTerminals.PopupContent == null)
							{
								_posTerminals = POSTerminalHelpers.GetPOSInfoByCashDesk(_cash.Code);
								if (_posTerminals != null && _posTerminals.Any())
								{
									_posTerminalsList = new PopupMenu();
									foreach (var posTerminal in _posTerminals)
									{
										var barItem = new BarButtonItem();
										barItem.Content = posTerminal;
										barItem.ItemClick += CashDeskPOSTerminals_SelectionChanged;
										_posTerminalsList.Items.Add(barItem);
									}
									_cashDeskPOSTerminals.IsEnabled = true;
									_cashDeskPOSTerminals.PopupContent = _posTerminalsList;
								}
								else
								{
									_cashDeskPOSTerminals.IsEnabled = false;
									_cashDeskPOSTerminals.PopupContent = null;
								}
							}
							((LayoutItemWithRequired)_accountInBank.Parent).Visibility = Visibility.Collapsed;
							//Обновление состояний контролов
							_accountInBankCurr.EditValue = "";
							_cashOutDesk.IsRequired = false;
							_cashOutDesk.Code = "";
							_employee.Code = "";
							_accountInBank.IsRequired = false;
							_accountInBank.Code = "";
							// Reads PO.NonCashPaymentMethod.Value, so this case expects the
							// payment method to be set on PO.
							_nonCashPaymentMethods.SelectedItem = NonCashPaymentHelpers.GetPaymentItem(PO.NonCashPaymentMethod.Value);
							_posTerminal.SelectedItem = POSTerminalHelpers.GetPOSTerminalTypeCaptionByCode(PO.POSTerminalType);
							_bankAcquiringContainer.PartnerCode.Code = PO.BankAcquiringPartnerGroup.PartnerCode;
							_bankAcquiringContainer.Contract.Code = PO.BankAcquiringPartnerGroup.ContractCode;
							_bankAcquiringContainer.PartnerCode.IsRequired = true;
							_printECRCheck.Content = $"{Trade.Common.Resources.PrintECRPrepayment} (F3)";
							_printECRCheck.IsEnabled = string.IsNullOrWhiteSpace(_ecrCheckNum.Text);
							_printPartnerTinOnCheck.IsReadOnly = !string.IsNullOrWhiteSpace(_ecrCheckNum.Text);
						}
						break;
				}
			}
		}
		/// <summary>
		/// For a known desk, the server is asked whether the current user may use it. A refused
		/// desk reverts to the old value and returns before the shift and number are refreshed. A
		/// desk equal to the cash-out desk is warned about and cleared. For card operations a real
		/// change reloads the terminals, and then the shift number and next document number are
		/// refreshed.
		/// </summary>
		private void CashDesk_EditValueChanged(object sender, EditValueChangedEventArgs e)
		{
			if (!string.IsNullOrWhiteSpace(_cash.Code) && TradeSettings.TradeCacheService.Cash.GetItem(_cash.Code) != null)
			{
				if (!TradeSettings.CreateTradeClient().CommonServices
						.IsCashDeskAvailable(Convert.ToString(e.NewValue), -1))
				{
					e.Handled = true;
					_cash.Code = Convert.ToString(e.OldValue);
					MessageBox.Show(string.Format(Trade.Common.Resources.CashDeskNotAvailForUser, TradeSettings.LoginService.UserName, e.NewValue),
						Trade.Common.Resources.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
					return;
				}

				if ((_cashOutDesk.Code == e.NewValue.ToString()))
				{
					MessageBox.Show(Trade.Common.Resources.CashInErrSameCashDesks,
						Trade.Common.Resources.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
					_cash.Code = "";
				}
			}

			if (Convert.ToString(e.NewValue) != Convert.ToString(e.OldValue) && _opType.Code == CashInOpTypesSE.ByPlCard.Value)
			{
				SetPOSTerminalInfo();
			}

			SetCashierShiftNumber();
			SetNextDocumentNumber();
		}

		/// <summary>
		/// Mirrors the receiving-desk check for the cash-out desk: an unavailable desk is reverted,
		/// and a desk equal to the receiving desk is cleared with a warning.
		/// </summary>
		private void CashOutDesk_EditValueChanged(object sender, EditValueChangedEventArgs e)
		{
			if (!string.IsNullOrWhiteSpace(e.NewValue.ToString()) && TradeSettings.TradeCacheService.Cash.GetItem(_cashOutDesk.Code) != null)
			{
				if (!TradeSettings.CreateTradeClient().CommonServices
						.IsCashDeskAvailable(e.NewValue.ToString(), -1))
				{
					e.Handled = true;
					_cashOutDesk.Code = e.OldValue.ToString();
					MessageBox.Show(string.Format(Trade.Common.Resources.CashDeskNotAvailForUser, TradeSettings.LoginService.UserName, e.NewValue),
						Trade.Common.Resources.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
					return;
				}

				if ((_cash.Code == e.NewValue.ToString()))
				{
					MessageBox.Show(Trade.Common.Resources.CashInErrSameCashDesks,
						Trade.Common.Resources.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
					_cashOutDesk.Code = "";
				}
			}

		}
		/// <summary>
		/// Only validates the date and refocuses it with a warning. The rate is not refreshed here.
		/// </summary>
		private void Date_EditValueChanged(object sender, EditValueChangedEventArgs e)
		{
			if (!_date.DoValidate() ||
			   !_date.EditValue.HasValue)
			{
				ControlsHelper.SetFocus(_date);
				MessageBox.Show(SME.Common.Resources.ValidateEmptyDate,
					Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
			}
		}

		/// <summary>
		/// The old SummNCC is captured before the rate changes. If the user confirms, the national
		/// amount is kept and Summ is converted back from it. For example, old SummNCC 40000, new
		/// Rate 400 and Base 1 give Summ = 40000 * 1 / 400 = 100.00. No question is asked when Summ
		/// is 0 or the flag is off, and a zero rate skips the conversion.
		/// </summary>
		private void CurrCode_EditValueChanged(object sender, EditValueChangedEventArgs e)
		{
			decimal oldSummaNCC = _summaNCC.Value;

			bool summaChanged = false;
			if (_isAskQuestionConfirmSummChange &&
				_summa.Value != 0 &&
				!string.IsNullOrWhiteSpace(_currCode.Code) && _currCode.DoValidate() &&
				MessageBox.Show(Trade.Common.Resources.ConfirmSummChange,
					Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question,
					MessageBoxResult.Yes) == MessageBoxResult.Yes)
			{
				summaChanged = true;
			}

			ChangedCurrCodeOrDate();

			if (summaChanged && _currExChngRate.Rate != 0)
			{
				_summa.EditValue = (oldSummaNCC * _currExChngRate.Base / _currExChngRate.Rate).RoundAs(2);
			}
		}

		/// <summary>
		/// The account currency must equal the document currency. On a mismatch the account is
		/// cleared after a warning, and the currency display is still set from the row afterwards.
		/// </summary>
		private void AccountInBank_EditValueChanged(object sender, EditValueChangedEventArgs e)
		{
			if (!string.IsNullOrWhiteSpace(_accountInBank.Code))
			{
				AccountInBankCacheRow accountInBankRow = TradeSettings.TradeCacheService.AccountInBank.GetItem(_accountInBank.Code);
				if (accountInBankRow != null)
				{
					if (accountInBankRow.Curr != _currCode.Code)
					{
						MessageBox.Show(Trade.Common.Resources.DocCurrDifferSettAccCurr,
							Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
						_accountInBank.Code = "";
					}
					_accountInBankCurr.EditValue = accountInBankRow.Curr;
				}
			}
			else
			{
				_accountInBankCurr.EditValue = "";
			}
		}

		/// <summary>
		/// The payer name follows the chosen employee's caption when the employee is in the cache.
		/// </summary>
		private void Employee_EditValueChanged(object sender, EditValueChangedEventArgs e)
		{
			if (!string.IsNullOrWhiteSpace(_employee.Code))
			{
				EmployeeCacheRow employeeRow = TradeSettings.TradeCacheService.Employee.GetItem(_employee.Code);
				if (employeeRow != null)
				{
					_payerName.EditValue = employeeRow.Caption;
				}
			}
		}

		/// <summary>
		/// National, empty or invalid currency forces Rate and Base to 1 and copies Summ to
		/// SummNCC. Otherwise SummNCC = Summ * Rate / Base rounded to 2 places; for example, Summ
		/// 25, Rate 480 and Base 100 give 120.00. Setting SummNCC then re-derives the rate in
		/// SummaNCC_EditValueChanged, which gives the same value up to 4-place rounding.
		/// </summary>
		private void Summa_EditValueChanged(object sender, RoutedEventArgs e)
		{
			if (_currExChngRate.DoValidate())
			{
				if (string.IsNullOrWhiteSpace(_currCode.Code) || _currCode.Code == QuataVik.SME.Common.Constants.Common.NCC || !_currCode.DoValidate())
				{
					_currExChngRate.Rate = 1;
					_currExChngRate.Base = 1;
					_currCodeUnitCaption = Trade.Common.Resources.Dram;
					_currCodeCentCaption = Trade.Common.Resources.Luma;
					_summaNCC.EditValue = _summa.EditValue;
				}
				else if (_currExChngRate.DoValidate() && _currExChngRate.Base != 0)
				{
					_summaNCC.EditValue = (_summa.Value * _currExChngRate.Rate / _currExChngRate.Base).RoundAs(2);
				}
			}
			ChangeSumma();
		}

		private void SummaNCC_EditValueChanged(object sender, RoutedEventArgs e)
		{
			SummaNCC_EditValueChanged();
		}

		/// <summary>
		/// Derives Rate = SummNCC / Summ * Base rounded to 4 places, leaving the rate alone when
		/// Summ or Base is 0. For example, SummNCC 120, Summ 25 and Base 100 give 480.0000. The
		/// cast expects SummNCC to hold a value.
		/// </summary>
		private void SummaNCC_EditValueChanged()
		{
			if (_summa.Value != 0 && _currExChngRate.Base != 0)
			{
				_currExChngRate.Rate =
					((decimal)_summaNCC.EditValue / _summa.Value * _currExChngRate.Base).RoundAs(4);
				_currExChngRate.DoValidate();
			}

			ChangeSummaNCC();
		}

		/// <summary>
		/// A rate edit recomputes SummNCC from Summ, and that in turn re-derives the rate from the
		/// rounded amounts.
		/// </summary>
		private void CurrExChngRate_EditValueChanged(object sender, EditValueChangedEventArgs e)
		{
			if (_currExChngRate.DoValidate() && _summa.Value != 0 && _currExChngRate.Base != 0)
			{
				_summaNCC.EditValue = (_summa.Value * _currExChngRate.Rate / _currExChngRate.Base).RoundAs(2);
			}
		}

		/// <summary>
		/// Applies the terminal picked from the popup: terminal type, acquiring partner and
		/// contract, payment method, and the terminal id and address on PO. A disabled terminal
		/// combo is first enabled and its method reset to the first item.
		/// </summary>
		private void CashDeskPOSTerminals_SelectionChanged(object sender, ItemClickEventArgs e)
		{
			var posInfo =
				(POSTerminalHelpers.POSAcquiringInfoAsListItem)((BarButtonItem)sender).Content;
			if (posInfo != null)
			{
				if (!_posTerminal.IsEnabled)
				{
					_posTerminal.IsEnabled = true;
					_nonCashPaymentMethods.SelectedIndex = 0;
				}
				_posTerminal.SelectedItem = POSTerminalHelpers.GetPOSTerminalTypeCaptionByCode(posInfo.Device);
				_bankAcquiringContainer.PartnerCode.Code = posInfo.Partner;
				_bankAcquiringContainer.Contract.Code = posInfo.Contract;
				_nonCashPaymentMethods.SelectedItem = NonCashPaymentHelpers.GetPaymentItem(posInfo.NonCashPaymentMethod);
				PO.POSTerminalID = posInfo.POSTerminalID;
				PO.POSTerminalAddress = posInfo.POSTerminalAddress;
			}
		}
		/// <summary>
		/// Captions are reset first so that a currency missing from the cache spells with blanks.
		/// National currency locks the rate at 1/1 and mirrors Summ into SummNCC. A foreign
		/// currency fetches the server rate for the date; errors are reported rather than thrown,
		/// leaving the previous rate, and the rate and SummNCC are unlocked either way.
		/// </summary>
		private void ChangedCurrCodeOrDate()
		{
			_currCodeUnitCaption = " ";
			_currCodeCentCaption = " ";
			if (string.IsNullOrWhiteSpace(_currCode.Code) || _currCode.Code == QuataVik.SME.Common.Constants.Common.NCC || !_currCode.DoValidate())
			{
				_currExChngRate.IsReadOnly = true;
				_currExChngRate.Rate = 1;
				_currExChngRate.Base = 1;
				_currCodeUnitCaption = Trade.Common.Resources.Dram;
				_currCodeCentCaption = Trade.Common.Resources.Luma;
				_summaNCC.EditValue = _summa.EditValue;
				_summaNCC.IsReadOnly = true;
			}
			else
			{
				try
				{
					if (_date.DoValidate())
					{
						var exchangeRate = TradeSettings.CreateTradeClient().CommonServices
														.GetExchangeRates(_currCode.Code, _date.EditValue.Value);
						_currExChngRate.Rate = exchangeRate.Rate;
						_currExChngRate.Base = exchangeRate.Base;
					}
					else
					{
						throw new ASException(SME.Common.Resources.ValidateEmptyDate);
					}
				}
				catch (Exception error)
				{
					Settings.ErrorHandler(error);
				}

				_summaNCC.IsReadOnly = false;
				_currExChngRate.IsReadOnly = false;

				var currRow = Settings.CoreCacheService.Currency.GetItem(_currCode.Code);
				if (currRow != null)
				{
					_currCodeUnitCaption = currRow.UnitName;
					_currCodeCentCaption = currRow.CentName;
				}
			}

			_currExChngRate.DoValidate();
		}

		/// <summary>
		/// Spells Summ in the current currency's unit names, or clears the text when invalid, then
		/// has the partner container recompute its part sums.
		/// </summary>
		private void ChangeSumma()
		{
			_summaValueSpellInfo.Message = _summa.DoValidate() ? ((decimal)_summa.EditValue).STOC(_currCodeUnitCaption, _currCodeCentCaption, false, false) : "";
			_summa.DoValidate();
			_partnerContractContainer.CalculatePartSumma(0M);
		}

		/// <summary>
		/// SummNCC is always spelled in national currency names, whatever the document currency.
		/// </summary>
		private void ChangeSummaNCC()
		{
			_summaNCCValueSpellInfo.Message = _summaNCC.DoValidate() ? ((decimal)_summaNCC.EditValue).STOC(Trade.Common.Resources.Dram, Trade.Common.Resources.Luma, false, false) : "";
			_summaNCC.DoValidate();
			_partnerContractContainer.CalculatePartSumma(0M);
		}

		#region Utils

		/// <summary>
		/// Wraps the image in its own nested group before delegating to the base helper.
		/// </summary>
		private ImageEdit AddImageControl(LayoutGroup container, double height, double width, VerticalAlignment verticalAlignment = VerticalAlignment.Top, HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, bool showBorder = false)
		{
			LayoutGroupExt group = AddLayoutGroup(container);

			return base.AddImageControl(group, height, width, false, showBorder, false,
				verticalAlignment: verticalAlignment, horizontalAlignment: horizontalAlignment, name: "Image");
		}

		#region ECR

		/// <summary>
		/// Runs the whole check flow. Checks and init come first; then an external terminal may be
		/// charged; then the check window runs. A revenue input prints a cash-in check, and every
		/// other operation prints a prepayment check with a callback that stores the check number
		/// or error on the document. Success records the check and the payment id, while failure
		/// cancels any card charge made beforehand.
		/// </summary>
		private void PrintCheck()
		{
			CashCacheRow cashRow = TradeSettings.TradeCacheService.Cash.GetItem(_cash.Code);
			if (!ECRPreliminaryChecksAndInitalization(cashRow))
			{
				return;
			}
			// IxvotraPay fills this when the purchase is made. The same value is needed later to
			// cancel that purchase, so it has to live across both calls.
			long poscrn = 0;
			// The card is charged before the check window opens, which is why a failed print must
			// cancel the charge.
			var posTerminalResponse = PayWithPOSTerminalIfChosen(ref poscrn);
			ECRPrintCheckWindow ecrPrintCheckWindow;
			if (_opType.Code == CashInOpTypesSE.RevenueInput.Value)
			{
				ecrPrintCheckWindow = new ECRPrintCheckWindow(
				this, _ecr, cashRow.ECROperator, cashRow.ECROperatorPassword,
				cashRow.ShowECRTracking, CreateCashInRequest(cashRow.ECROperator),
				ECRPrintCheckWindow.ECRCheckType.CashInOut);
			}
			else
			{
				string templateCode = PrintTemplateHelper.
					CombinePrintTemplateName((int)DocumentTypeSE.CashIn.Value,
											 3);
				var prePaymentRequest = CreatePrePaymentRequest(posTerminalResponse);
				ecrPrintCheckWindow = new ECRPrintCheckWindow(this, _ecr, cashRow.ECROperator, cashRow.ECROperatorPassword, cashRow.ShowECRTracking,
															  prePaymentRequest,
															  ECRPrintCheckWindow.ECRCheckType.PrePayment,
															  (window, response) => ECRHelpers.
															  PrintOnOtherPrinter(window, response, cashRow, PO, templateCode),
															  (checkNumber, errorMessage) =>
															  {
																  // Stores the check number or error message on the
																  // saved document and keeps the PO.TS value it
																  // returns, so later saves use the updated value.
																  var someInfo = new List<PropertyWithValue>(1)
																		 { new("ECRCheckNum",checkNumber) };
																  PO.TS = ECRHelpers.ChangeDocECRCheckInfo(
																	  checkNumber, errorMessage,
																	  POISN(),
																	  someInfo,
																	  PO.TS);
																  _ecrCheckNum.Text = checkNumber;
																  PO.ECRCheckNum = checkNumber;
															  });
			}



			if (ecrPrintCheckWindow.Succeeded)
			{
				UpdateDocAndWindowAfterCheckPrint(ecrPrintCheckWindow.CheckNumber, ecrPrintCheckWindow.ECRCrn);
				ConfirmPOSTerminalPaymentIfDone(posTerminalResponse);
			}
			else
			{
				CancelPOSTerminalPaymentIfDone(posTerminalResponse, poscrn);
			}
		}

		/// <summary>
		/// Persists the check number and CRN, then reloads the controls, which disables printing
		/// now that ECRCheckNum is set. It marks the window unchanged and reapplies read-only
		/// states, which depend on the print button reloaded just before. Finally it refreshes the
		/// data view panel.
		/// </summary>
		private void UpdateDocAndWindowAfterCheckPrint(string checkNumber, string ecrCRN)
		{
			_ecrCheckNum.Text = checkNumber;
			PO.ECRCheckNum = checkNumber;
			PO.ECRCRN = ecrCRN;
			var someInfo = new List<PropertyWithValue>(2)
									 { new("ECRCheckNum",PO.ECRCheckNum),
									   new("ECRCRN",PO.ECRCRN) };

			PO.TS = ECRHelpers.ChangeDocECRCheckInfo(checkNumber, "", POISN(), someInfo, PO.TS);
			LoadDataToControls();
			_printPartnerTinOnCheck.IsReadOnly = !string.IsNullOrWhiteSpace(PO.ECRCheckNum);
			IsChanged = false;
			SetControlsReadonly();
			UpdateDataViewPanel(DVPID);
		}

		/// <summary>
		/// Only Arcus2 and IxvotraPay are charged from here, and both charge the amount in national
		/// currency (SummNCC). For other terminal types, including ECRPOS, this returns null and
		/// the cash register handles the card.
		/// </summary>
		private PosTerminalResponse PayWithPOSTerminalIfChosen(ref long poscrn)
		{
			// Both external terminal types are charged with SummNCC. Only the IxvotraPay path
			// fills poscrn.
			if (PO.POSTerminalType == POSTerminalTypesSE.IngenicoACRUS.Value)
			{
				return Arcus2Helpers.CheckAndPurchase(PO.POSTerminalID, _summaNCC.Value);
			}
			else if (PO.POSTerminalType == POSTerminalTypesSE.FeitianIXVOTRA.Value)
			{
				return TorviLiaHelper.Purchase(out poscrn, PO.POSTerminalAddress, _summaNCC.Value);
			}
			return null;
		}

		/// <summary>
		/// The RRN is recorded as payment id only for the two external terminal types and only when
		/// the response carries one.
		/// </summary>
		private void ConfirmPOSTerminalPaymentIfDone(PosTerminalResponse posTerminalResponse)
		{
			if (posTerminalResponse == null || string.IsNullOrWhiteSpace(posTerminalResponse.RRN) ||
				PO.POSTerminalType != POSTerminalTypesSE.IngenicoACRUS.Value &&
				PO.POSTerminalType != POSTerminalTypesSE.FeitianIXVOTRA.Value)
			{
				return;
			}
			UpdatePaymentId(posTerminalResponse.RRN);
		}

		/// <summary>
		/// A payment without an RRN is treated as not made, so nothing is cancelled. Arcus2 cancels
		/// by terminal id, amount and RRN. IxvotraPay cancels by the poscrn it returned from
		/// Purchase.
		/// </summary>
		private void CancelPOSTerminalPaymentIfDone(PosTerminalResponse posTerminalResponse, long poscrn)
		{
			if (posTerminalResponse == null || string.IsNullOrWhiteSpace(posTerminalResponse.RRN))
			{
				return;
			}

			if (PO.POSTerminalType == POSTerminalTypesSE.IngenicoACRUS.Value)
			{
				Arcus2Helpers.Cancel(PO.POSTerminalID, _summaNCC.Value, posTerminalResponse.RRN);
				return;
			}
			else if (PO.POSTerminalType == POSTerminalTypesSE.FeitianIXVOTRA.Value)
			{
				TorviLiaHelper.Cancel(poscrn, PO.POSTerminalAddress);
				return;
			}

		}

		/// <summary>
		/// The stored id is prefixed with the terminal type's short caption when the code is known,
		/// for example "&lt;CaptionShort&gt;: &lt;RRN&gt;". The id and accepted flag are written
		/// with a minimal store request: no grids, no validation, no access check and no entry
		/// regeneration. The window is then reloaded and marked unchanged, and errors are reported
		/// rather than thrown.
		/// </summary>
		private void UpdatePaymentId(string paymentId)
		{
			try
			{
				string additionalStr = POSTerminalTypesSE.TryFromValue(PO.POSTerminalType, out POSTerminalTypesSE posTerminalType) ?
					posTerminalType.CaptionShort + ": " : "";

				_nonCashPaymentId.Text = additionalStr + paymentId;
				PaymentAccepted = true;
				PO.PaymentId = _nonCashPaymentId.Text;
				PO.PaymentAccepted = true;
				var someInfo = new List<PropertyWithValue>(2){
					new("PaymentId",PO.PaymentId),
					new("PaymentAccepted",PO.PaymentAccepted.ToString())
				};
				var sr = new StoreRequest
				{
					IsDataChanged = true
				};
				sr.LogComment = _nonCashPaymentId.Text;
				sr.WithoutGrids = true;
				sr.WithoutValidation = true;
				sr.WithoutAccessCheck = true;
				sr.RegenerateEntries = false;
				PO.TS = Settings.DocumentService.EditFields(PO.ISN, someInfo, sr);
				LoadDataToControls();
				IsChanged = false;
				UpdateDataViewPanel(DVPID);
			}
			catch (Exception ex) { Settings.ErrorHandler(ex); }
		}

		/// <summary>
		/// The cash-in check carries SummNCC as its amount, the numeric operator as cashier id and
		/// the comment text as description. Int32.Parse relies on the earlier IsNumeric check of
		/// the operator.
		/// </summary>
		private PrintCashInOutRequest CreateCashInRequest(string ecrOperator)
		{
			var printCashRequest = new PrintCashInOutRequest
			{
				amount = (double)_summaNCC.Value,
				isCashIn = true,
				cashierId = Int32.Parse(ecrOperator),
				description = _comment.Text
			};
			return printCashRequest;
		}

		/// <summary>
		/// SummNCC goes to the card amount for card operations and to the cash amount otherwise;
		/// for example, a card payment of 5000 gives paidAmountCard 5000 and paidAmount 0. The
		/// payment system is sent only for the ECRPOS terminal type, and useExtPOS is set for every
		/// other type.
		/// </summary>
		private PrintReceiptRequest CreatePrePaymentRequest(PosTerminalResponse posTerminalResponse)
		{
			decimal amount = 0;
			decimal amountCard = 0;
			if (_opType.Code == CashInOpTypesSE.ByPlCard.Value)
			{
				amountCard = _summaNCC.Value;
			}
			else
			{
				amount = _summaNCC.Value;
			}

			int? paymentSystem = null;
			if (PO.POSTerminalType == POSTerminalTypesSE.ECRPOS.Value)
			{
				paymentSystem = NonCashPaymentHelpers.GetECRPaymentSystem((SME.Common.Constants.Common.NonCashPaymentType)PO.NonCashPaymentMethod.Value);
			}

			var printCheckRequest = new PrintReceiptRequest
			{
				mode = 3,//Prepayment
				paidAmount = decimal.ToDouble(amount),
				partialAmount = 0,
				prePaymentAmount = 0,
				paidAmountCard = decimal.ToDouble(amountCard),
				PaymentSystem = paymentSystem,
				useExtPOS = PO.POSTerminalType != POSTerminalTypesSE.ECRPOS.Value,
				partnerTin = GetPartnerTin()
			};

			// The RRN and terminal id from an external terminal are attached only when that
			// terminal returned an RRN.
			if (posTerminalResponse != null && !string.IsNullOrWhiteSpace(posTerminalResponse.RRN))
			{
				printCheckRequest.rrn = posTerminalResponse.RRN;
				if (!string.IsNullOrWhiteSpace(posTerminalResponse.TerminalId))
				{
					printCheckRequest.terminalId = posTerminalResponse.TerminalId;
				}
			}
			return printCheckRequest;
		}

		/// <summary>
		/// Returns null when the TIN flag is off or unset, and an empty string when the partner is
		/// not in the cache.
		/// </summary>
		private string GetPartnerTin()
		{
			if (_printPartnerTinOnCheck.IsChecked == null || !_printPartnerTinOnCheck.IsChecked.Value)
			{
				return null;
			}
			string partnerTin = "";
			PartnerCacheRow partnerRow = TradeSettings.TradeCacheService.Partner.GetItem(_partnerContractContainer.PartnerCode.Code);
			if (partnerRow != null)
			{
				partnerTin = partnerRow.TaxCode;
			}
			return partnerTin;
		}

		/// <summary>
		/// Checks run in this order. A date different from the server date or an unknown desk
		/// throws. A missing or non-numeric operator and a deleted document show a message and
		/// return false. A new, changed or draft document is saved first, and a failed save aborts.
		/// Cash limits are then applied to partner operations, and finally the register is
		/// initialised.
		/// </summary>
		private bool ECRPreliminaryChecksAndInitalization(CashCacheRow cashRow)
		{
			if (_date.EditValue != TradeSettings.CreateTradeClient().CommonServices.GetServerDate().ToDateOnly())
			{
				throw new ASException(SME.Common.Resources.DocDateNotCurrent);
			}

			if (cashRow == null)
			{
				throw new ASException(string.Format(Trade.Common.Resources.NotInKassa, PO.CashDesk.Trim()));
			}

			if (string.IsNullOrWhiteSpace(cashRow.ECROperator) || string.IsNullOrWhiteSpace(cashRow.ECROperatorPassword))
			{
				MessageBox.Show(string.Format(Trade.Common.Resources.ValidateECROperatorOrECROperatorPin, _cash.Code), SME.Common.Resources.PrintECRCheck,
					MessageBoxButton.OK, MessageBoxImage.Information);
				return false;
			}

			if (!cashRow.ECROperator.IsNumeric())
			{
				MessageBox.Show(SME.Common.Resources.ECRInitFailed, SME.Common.Resources.PrintECRCheck,
					MessageBoxButton.OK, MessageBoxImage.Information);
				return false;
			}

			if (State == DocumentStateSE.Deleted.Value)
			{
				MessageBox.Show(SME.Common.Resources.MustBeSaveDocBeforePrintECRCheck, SME.Common.Resources.PrintECRCheck,
					MessageBoxButton.OK, MessageBoxImage.Information);
				return false;
			}

			if (!StoredInDb || IsChanged || State == DocumentStateSE.Draft.Value)
			{
				if (!SaveDocument(false))
				{
					return false;
				}
			}

			// OnlyNonCash rejects any non-zero SummNCC. WithLimit rejects a Summ above 300000M,
			// compared in document currency.
			if (_opType.Code == CashInOpTypesSE.FromPartner.Value)
			{
				if (cashRow.CashSummLimitType == SME.Common.SmartEnums.CashLimitsSE.OnlyNonCash.Value)
				{
					if (_summaNCC.Value != 0)
					{
						MessageBox.Show(SME.Common.Resources.PrePayOnlyNonCash, Trade.Common.Resources.ProgramName,
							MessageBoxButton.OK, MessageBoxImage.Error);
						return false;
					}
				}
				else if (cashRow.CashSummLimitType == SME.Common.SmartEnums.CashLimitsSE.WithLimit.Value)
				{
					if (_summa.Value > 300000M)
					{
						MessageBox.Show(SME.Common.Resources.PrePayOnlyNonCash,
							Trade.Common.Resources.ProgramName, MessageBoxButton.OK, MessageBoxImage.Error);
						return false;
					}
				}
			}

			// InitECR may create or replace _ecr through ref. A null result means initialisation
			// failed.
			ECRHelpers.InitECR(ref _ecr, _cash.Code);
			if (_ecr == null)
			{
				MessageBox.Show(SME.Common.Resources.ECRInitFailed, SME.Common.Resources.PrintECRCheck, MessageBoxButton.OK, MessageBoxImage.Information);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Rebuilds the terminal popup for the current desk and applies the desk's Type 5 non-cash
		/// entry as default. Without that entry, or when the desk has no non-cash list, the
		/// terminal, method and acquiring data are reset.
		/// </summary>
		private void SetPOSTerminalInfo()
		{
			var nonCashInfoItems =
									  TradeSettings.TradeCacheService.Cash
										   .GetNonCashInfoListByCashCode(_cash.Code);
			if (nonCashInfoItems != null)
			{
				_posTerminals = POSTerminalHelpers.GetPOSInfoByCashDesk(_cash.Code);
				if (_posTerminals != null && _posTerminals.Any())
				{
					_cashDeskPOSTerminals.IsEnabled = true;
					_posTerminalsList = new PopupMenu();
					foreach (var posTerminal in _posTerminals)
					{
						var barItem = new BarButtonItem();
						barItem.Content = posTerminal;
						barItem.ItemClick += CashDeskPOSTerminals_SelectionChanged;
						_posTerminalsList.Items.Add(barItem);
					}

					_cashDeskPOSTerminals.PopupContent = _posTerminalsList;
				}
				else
				{
					_cashDeskPOSTerminals.PopupContent = null;
					_cashDeskPOSTerminals.IsEnabled = false;
				}

				var nonCashInfo = nonCashInfoItems
					.FirstOrDefault(x => x.Type == 5);

				if (nonCashInfo != null)
				{
					_posTerminal.SelectedItem = POSTerminalHelpers.GetPOSTerminalTypeCaptionByCode(nonCashInfo.Device);
					_nonCashPaymentMethods.SelectedItem = NonCashPaymentHelpers.GetPaymentItem(nonCashInfo.ECRPaymentMethod);
					_bankAcquiringContainer.PartnerCode.Code = nonCashInfo.Partner;
					_bankAcquiringContainer.Contract.Code = nonCashInfo.Contract;
					PO.POSTerminalID = nonCashInfo.POSTerminalID;
					PO.POSTerminalAddress = nonCashInfo.POSTerminalAddress;
				}
				else
				{
					_posTerminal.SelectedIndex = Convert.ToInt32("0");
					_nonCashPaymentMethods.SelectedIndex = 0;
					_bankAcquiringContainer.PartnerCode.Code = "";
					_bankAcquiringContainer.Contract.Code = "";
					PO.POSTerminalID = "";
					PO.POSTerminalAddress = "";
				}
			}
			else
			{
				_cashDeskPOSTerminals.PopupContent = null;
				_cashDeskPOSTerminals.IsEnabled = false;
				_posTerminal.SelectedIndex = Convert.ToInt32("0");
				_bankAcquiringContainer.PartnerCode.Code = "";
				_bankAcquiringContainer.Contract.Code = "";
				_nonCashPaymentMethods.SelectedIndex = 0;
				PO.POSTerminalID = "";
				PO.POSTerminalAddress = "";
			}
		}
		#endregion
		#endregion

		#region cashier shiftNumber
		/// <summary>
		/// The open shift number is queried from the server for the current desk. An empty desk
		/// clears it.
		/// </summary>
		private void SetCashierShiftNumber()
		{
			if (!string.IsNullOrWhiteSpace(_cash.Code))
			{
				_cashierShift.Text = TradeSettings.CreateTradeClient().CommonServices
													 .GetOpenCashierShiftNumberByCashDesk(_cash.Code);
			}
			else
			{
				_cashierShift.Text = "";
			}
		}
		#endregion
		#endregion Methods
	}
}
