/*
 * Edits a CashOut document inside the TradeDocumentWindow framework and ties the on-screen
 * controls to the document object PO. ConstructUI builds the controls and connects their change
 * handlers. The operation-type handler then shows, hides, requires and clears field groups for
 * each operation code. The amount, the NCC amount and the exchange rate recompute one another, and
 * a base document picked from a journal can prefill most fields. OnNew or
 * OnEdit/LoadDataToControls move data into the controls, and FillDocument copies the combo
 * selections back into PO before a save. F3 prints an ECR check: a cash-out request for operation
 * "2", otherwise a return receipt that may be preceded by a POS terminal refund, after which the
 * check number is written back to the stored document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Constants;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Models;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.ECRConnector;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.UI.DropDown;
using DevExpress.Xpf.LayoutControl;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Trade.Common.PersistableObject;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.Documents.Definition;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using Resources = QuataVik.SME.Common.Resources;
using CommonResources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents
{
    /// <summary>
    /// The window works on PO, the CashOut being edited; some values, such as the POS terminal
    /// address, live only on PO and have no control of their own.
    /// </summary>
    [DocumentWindow(3)]
    public class CashOutWindow : TradeDocumentWindow<CashOut>
    {
        #region Временны переменные

        /// <summary>
        /// Unit and fractional-part captions that ChangeSumma passes to STOC to spell _summa in
        /// words. ChangedCurrCodeOrDate resets them to a single space and then sets them to the
        /// Dram/Luma captions or to the currency cache's names, and Summa_EditValueChanged also
        /// sets them for the no-currency case.
        /// </summary>
        private string _currCodeUnitCaption = " ";
        private string _currCodeCentCaption = " ";


        #endregion

        #region Private

        /// <summary>
        /// Operation codes for which OnNewAfterSave and LoadDataToControls enable the print button.
        /// OpType_EditValueChanged decides the button state by its own per-code rules.
        /// </summary>
        private static readonly string[] _printableOperations = new[]
        {
                CashOutOpTypesSE.ToPartner.Value,
                CashOutOpTypesSE.ByPlCard.Value,
                CashOutOpTypesSE.RevenueOutput.Value
            };

        /// <summary>
        /// Key of the chosen base document; Guid.Empty means there is none. LoadDataToControls
        /// writes this field directly so that the BaseISN setter's load-and-ask path does not run
        /// on load, and FillDocument copies it back to PO.BaseISN.
        /// </summary>
        private Guid _baseISN = Guid.Empty;
        /// <summary>
        /// CreateBasedOnDoc turns this off while it sets the currency, so that
        /// CurrCode_EditValueChanged neither asks about nor rescales the amount that is copied from
        /// the base document next.
        /// </summary>
        private bool _isAskQuestionConfirmSummChange = true;

        #endregion

        #region UI

        /// <summary>
        /// Основной layout
        /// </summary>
        private DropDownControl _opType;
        private DropDownControl _cashDesk;
        private TextEditExt _cashierShift;
        private DropDownControl _currCode;
        private ExchangeRateControl _currExChngRate;
        private PopupCalcEditExt _summa;
        private PopupCalcEditExt _summaNCC;
        private InfoMessageControl _summaValueSpellInfo;
        private InfoMessageControl _summaNCCValueSpellInfo;
        private PartnerContractGroupControls _partnerContractContainer;
        private DropDownControl _cashInDesk;
        private DropDownControl _employee;
        private DropDownControl _settlAcc;
        private TextEditExt _settlAccCurrCode;
        private TextEditExt _ecrReturnCheckNum;
        private Button _printECRCheck;
        /// <summary>
        /// Filled by ECRHelpers.InitECR through a ref parameter in
        /// ECRPreliminaryChecksAndInitalization. If it is still null afterwards, initialization is
        /// treated as failed and no check is printed.
        /// </summary>
        private ECR _ecr;
        private ComboBoxEditExt _posTerminalTypes;
        private DropDownButton _cashDeskPOSTerminals;
        private PartnerContractGroupControls _bankAcquiringContainer;
        private ComboBoxEditExt _nonCashPaymentMethods;
        /// <summary>
        /// Acquiring entries for the current cash desk, reloaded by SetPOSTerminalInfo and by the
        /// card-payment branch of OpType_EditValueChanged. Each entry becomes one item in
        /// _listOfPOSTerminals.
        /// </summary>
        private IEnumerable<POSTerminalHelpers.POSAcquiringInfoAsListItem> _posTerminals;
        private PopupMenu _listOfPOSTerminals;
        /// <summary>
        /// Both groups are visible only in the final else branch of OpType_EditValueChanged, for
        /// operation codes other than "1", "2" and "3".
        /// </summary>
        private LayoutGroup _lgPOS;
        private LayoutGroup _lgPlCard;

        /// <summary>
        /// Изменяемые layout-ы
        /// </summary>
        private TextEditExt _receiverName;
        private TextEditExt _nPassport;
        private ComboBoxEditExt _base;
        private ComboBoxEditExt _appendix;
        private ComboBoxEditExt _comment;
        private DropDownControl _owner;

        /// <summary>
        /// Дополнительные layout-ы
        /// </summary>
        private TextEditExt _chiefAccPost1;
        private TextEditExt _cashier;

        /// <summary>
        /// Элементы для перехода в другие документы
        /// </summary>
        private DropDownCommentControl _baseDocumentControl;
        /// <summary>
        /// Set only through the BaseDocument property so that the base-document text box stays in
        /// step. Code elsewhere casts it to CashIn when its POType is 2 or DocumentTypeSE.CashIn.
        /// </summary>
        private TradeDocument _baseDocument;

        /// <summary>
        /// Created in AddItemsToRibbon. Its report parameters are refreshed both by
        /// LoadDataToControls and by SetReportBarButtonsProperties.
        /// </summary>
        private ReportBarButtonItem _barButtonJumpTo;
        private ReportBarButtonItem _barButtonPartnerOperationJournal;
        private ReportBarButtonItem _barButtonCashOperationJournal;

        #endregion

        public CashOutWindow()
        {
        }

        /// <summary>
        /// Passes an existing document to the base window; the parameterless constructor leaves
        /// document setup to the base class.
        /// </summary>
        public CashOutWindow(CashOut doc) : base(doc)
        {
        }

        #region Свойства

        /// <summary>
        /// Fixed initial size and minimum size of the window, in WPF device-independent units.
        /// </summary>
        protected override double WidthValue
        {
            get { return 630; }
        }

        protected override double HeightValue
        {
            get { return 650; }
        }

        protected override double MinWidthValue { get { return 600; } }

        protected override double MinHeightValue { get { return 250; } }

        /// <summary>
        /// The setter mirrors the document in the read-only base-document box: an empty text for
        /// null, otherwise the description built by DocumentHelpers in DateNum mode.
        /// </summary>
        private TradeDocument BaseDocument
        {
            get
            {
                return _baseDocument;
            }

            set
            {
                _baseDocument = value;
                if (_baseDocument == null)
                {
                    _baseDocumentControl.Text = "";
                }
                else
                {
                    _baseDocumentControl.Text =
                        DocumentHelpers.GetDocumentDescription(_baseDocument, QuataVik.SME.Common.Constants.Common.DocumentDescriptionMode.DateNum);
                }
            }
        }
        /// <summary>
        /// The setter does nothing when the new key equals the current one, so picking the same
        /// document again neither reloads it nor asks again.
        /// </summary>
        private Guid BaseISN
        {
            get
            {
                return _baseISN;
            }
            set
            {
                if (_baseISN.CompareTo(value) != 0)
                {
                    _baseISN = value;
                    if (_baseISN == Guid.Empty)
                    {
                        BaseDocument = null;
                    }
                    else
                    {
                        // The loaded document is cast to TradeDocument, and the BaseDocument
                        // setter refreshes the box text before the question is asked.
                        BaseDocument = (TradeDocument)Settings.DocumentService.Load(_baseISN, true, false);
                        // Yes copies the currency, rate, amounts, partner and comment through
                        // CreateBasedOnDoc. No keeps the link to the base document but leaves the
                        // fields as they are.
                        if (MessageBox.Show(Common.Resources.FillUsingBaseQ, Settings.ProgramName,
                            MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) == MessageBoxResult.Yes)
                        {
                            CreateBasedOnDoc();
                        }
                    }
                }
            }
        }
        #endregion
        #region Методы
        /// <summary>
        /// Builds the whole form in display order. Most editors are bound to field definitions
        /// looked up by nameof(CashOut.X), and each change handler is attached through
        /// SafeDocumentEventHandler together with this window, subscribing its Handler member.
        /// </summary>
        protected override void ConstructUI()
        {
            base.ConstructUI();

            #region Основной layout
            // Опер.тип документа
            _opType = AddSmartEnumDropDownControl(null,
                Definition.Fields[nameof(CashOut.OpType)], false,
                true, HorizontalAlignment.Left, false);
            _opType.EditValueChanged += new SafeDocumentEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(OpType_EditValueChanged, this).Handler;

            // Касса выбытия
            _cashDesk = AddDropDownControl(null, Definition.Fields[nameof(CashOut.CashDesk)],
                new DropDown.Cashes(true, false), false, true, HorizontalAlignment.Stretch, false);
            _cashDesk.EditValueChanged += new SafeDocumentEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(CashDesk_EditValueChanged, this).Handler;
            // Номер кассовой смены кассы выбытия
            _cashierShift = AddStringControl(null,
                Definition.Fields[nameof(CashOut.CashierShiftNumber)], HorizontalAlignment.Left, false);

            // Date, number, ECR return check number and the print button share one horizontal row.
            LayoutGroupExt lgDate = AddLayoutGroup(null, LayoutGroupView.Group, Orientation.Horizontal);
            // Дата документа
            _date = AddDateControl(lgDate, Definition.Fields[nameof(CashOut.DocDate)], false,
                HorizontalAlignment.Left, false);
            _date.EditValueChanged += new SafeDocumentEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(Date_EditValueChanged, this).Handler;
            _date.Margin = new Thickness(0, 0, 10, 0);
            // Номер документа
            _docNum = AddButtonEditControl(lgDate, Definition.Fields[nameof(CashOut.DocNum)], 1,
                HorizontalAlignment.Left, false);
            // The number field gets a magic button whose tooltip offers the next document numbers.
            _docNum.MagicClick += new SafeDocumentEventHandler<MagicClickEventArgs>(DocNum_MagicClick, this).Handler;
            _docNum.EditValueChanged += new SafeDocumentEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(DocNum_EditValueChanged, this).Handler;
            _docNum.AllowMagicButton = true;
            _docNum.MagicToolTip = CommonResources.DocNextNumbers;
            _ecrReturnCheckNum = AddStringControl(lgDate, Definition.Fields[nameof(CashOut.ECRReturnCheckNum)],
                HorizontalAlignment.Left, false);
            // The caption starts as the prepayment-return text; OpType_EditValueChanged replaces
            // it for each operation. The same action is reachable with F3 through OnF3.
            _printECRCheck = AddButton(lgDate, null, $"{Common.Resources.PrintECRPrepaymentReturn} (F3)",
                null, $"{CommonResources.ECRCheck} (F3)", true, HorizontalAlignment.Left);
            _printECRCheck.Click += new SafeDocumentEventHandler<RoutedEventArgs>(BE_PrintECRCheck_Click, this).Handler;

            // Доп.layout. От кого/Кому, Валюта, На основании
            LayoutGroupExt lgPayerCurr = AddLayoutGroup(null, LayoutGroupView.GroupBox, Orientation.Vertical);
            lgPayerCurr.HorizontalAlignment = HorizontalAlignment.Stretch;

            // Основание для выдачи
            DocumentsJournal baseDocumentJournalTemp = new DocumentsJournal(this, ReportTypesSE.AllDocument,
                ((TradeDocDefinition)Definition).BaseDocTypes)
            {
                // Preselects the first allowed base type as a two-character code, so type 2
                // becomes "02". The state filter covers drafts and processed documents.
                DocType = ((TradeDocDefinition)Definition).BaseDocTypes.First().ToString().PadLeft(2, '0'),
                DocState = DocumentStateSE.DraftOrProcessed.ValueUI
            };
            // The base document can only be picked from this journal, cleared or opened, because
            // text typing is turned off below.
            _baseDocumentControl = AddDropDownCommentControl(lgPayerCurr, CommonResources.BaseDoc,
                false, baseDocumentJournalTemp, 50, HorizontalAlignment.Stretch,
                "BaseDocumentControl");
            _baseDocumentControl.ShowClearButton = true;
            _baseDocumentControl.ShowSearchButton = true;
            _baseDocumentControl.IsTextEditable = false;
            _baseDocumentControl.ClickDropDown += new SafeDocumentEventHandler<DropDownControlEventArgs>(BaseDocumentControl_ClickDropDown, this).Handler;
            _baseDocumentControl.EditKeyValueChanged += new SafeDocumentEventHandler<EditKeyValueChangedEventArgs>(BaseDocumentControl_EditKeyValueChanged, this).Handler;
            _baseDocumentControl.BtnClearClicked += new SafeDocumentEventHandler<EditKeyValueChangedEventArgs>(BaseDocumentDelete_Click, this).Handler;
            _baseDocumentControl.BtnSearchClicked += new SafeDocumentEventHandler<EditKeyValueChangedEventArgs>(BaseDocumentSearch_Click, this).Handler;
            // Валюта
            _currCode = AddDropDownControl(lgPayerCurr, Definition.Fields[nameof(CashOut.CurrCode)],
                new Currency(true, false, ""), false, true, HorizontalAlignment.Stretch, false);
            // A currency change fetches a new rate and may rescale the amount; see
            // CurrCode_EditValueChanged.
            _currCode.EditValueChanged += new SafeDocumentEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(CurrCode_EditValueChanged, this).Handler;
            // Курс
            _currExChngRate = AddExchangeRateControl(lgPayerCurr, Definition.Fields[nameof(CashOut.ExchangeRate)],
                HorizontalAlignment.Left, false);
            // Editing the rate recomputes the NCC amount from the amount.
            _currExChngRate.EditValueChanged += new SafeDocumentEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(CurrExChngRate_EditValueChanged, this).Handler;
            // Доп.Layout. Сумма
            LayoutGroupExt lgSumm = AddLayoutGroup(null, LayoutGroupView.GroupBox, Orientation.Horizontal, CommonResources.Summa);
            lgSumm.HorizontalAlignment = HorizontalAlignment.Stretch;
            // Сумма
            _summa = AddNumericControl(lgSumm, Definition.Fields[nameof(CashOut.Summ)], true,
                HorizontalAlignment.Left, "", false);
            // An amount change recomputes the NCC amount and refreshes the amount in words.
            _summa.EditValueChanged += new SafeDocumentEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(Summa_EditValueChanged, this).Handler;
            // Сумма прописью
            _summaValueSpellInfo = AddInfoMessageControl(lgSumm, "", "copy_16.svg",
                HorizontalAlignment.Left, VerticalAlignment.Center);
            // Info controls that show each amount spelled out; ChangeSumma and ChangeSummaNCC fill
            // their messages.
            _summaValueSpellInfo.MessageTitle = CommonResources.SummaInWords;
            // Сумма в НРВ
            _summaNCC = AddNumericControl(lgSumm, Definition.Fields[nameof(CashOut.SummNCC)],
                true, HorizontalAlignment.Left, "", false);
            // An NCC amount change recomputes the exchange rate instead of the amount.
            _summaNCC.EditValueChanged += new SafeDocumentEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(SummaNCC_EditValueChanged, this).Handler;
            // Сумма в НРВ прописью
            _summaNCCValueSpellInfo = AddInfoMessageControl(lgSumm, "", "copy_16.svg",
                HorizontalAlignment.Left, VerticalAlignment.Center);
            _summaNCCValueSpellInfo.MessageTitle = CommonResources.SummaInWords;
            // Контрагент/Договор
            LayoutGroupExt lgPartnerContract = AddLayoutGroup(null, LayoutGroupView.GroupBox, Orientation.Vertical);
            lgPartnerContract.HorizontalAlignment = HorizontalAlignment.Stretch;
            // The partner/contract group receives the date, currency and both amount controls,
            // which it uses when CalculatePartSumma and CalculatePartDebtRem run.
            _partnerContractContainer = AddPartnerContractGroupControls(lgPartnerContract,
                (PartnerContractGroupDefinition)Definition.Fields[nameof(CashOut.PartnerContractGroup)],
                _date, _currCode, _summa, _summaNCC, true, true);
            _partnerContractContainer.PartnerCodeEditValueChanged += new SafeDocumentEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(PartnerCodeEditValueChanged, this).Handler;
            _partnerContractContainer.PartnerCodeEditAdditionalValueChanged += new SafeDocumentEventHandler<EventArgs>(PartnerCode_EditAdditionalValueChanged, this).Handler;
            _partnerContractContainer.ContractCodeEditValueChanged += new SafeDocumentEventHandler<EventArgs>(ContractCodeEditValueChanged_EditAdditionalValueChanged, this).Handler;

            // Касса прихода
            _cashInDesk = AddDropDownControl(lgPartnerContract, Definition.Fields[nameof(CashOut.CashInDesk)],
                new DropDown.Cashes(true, false), false, true, HorizontalAlignment.Left, false);
            // The receiving cash desk is checked for user availability and must differ from the
            // source cash desk.
            _cashInDesk.EditValueChanged += new SafeDocumentEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(CashInDesk_EditValueChanged, this).Handler;
            // Сотрудник
            _employee = AddDropDownControl(lgPartnerContract, Definition.Fields[nameof(CashOut.Employee)],
                new DropDown.Employees(false), false, true, HorizontalAlignment.Left, false);
            // Picking an employee copies that employee's comment text into the receiver name.
            _employee.EditValueChanged += new SafeDocumentEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(Employee_EditValueChanged, this).Handler;
            // Счет/Валюта счета
            _settlAcc = AddDropDownControl(lgPartnerContract, Definition.Fields[nameof(CashOut.AccountInBankCode)],
                new DropDown.AccountInBanks(false), false, true, HorizontalAlignment.Left, false);
            _settlAcc.EditValueChanged += new SafeDocumentEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(SettlAcc_EditValueChanged, this).Handler;
            // Read-only display of the chosen settlement account's currency, at most 3 characters,
            // filled by SettlAcc_EditValueChanged and LoadDataToControls.
            _settlAccCurrCode = AddStringControl(lgPartnerContract, CommonResources.Curr, false,
                3, HorizontalAlignment.Left, "SettlAccCurrCode");


            // Collapsible card-payment group holding the acquiring partner/contract, the payment
            // method and the POS terminal row.
            _lgPlCard = AddLayoutGroup(null, LayoutGroupView.GroupBox, Orientation.Vertical,
                Common.Resources.PlasticCartPaymentDialog);
            _lgPlCard.HorizontalAlignment = HorizontalAlignment.Stretch;
            _lgPlCard.IsCollapsible = true;
            _bankAcquiringContainer = AddPartnerContractGroupControls(_lgPlCard,
                (PartnerContractGroupDefinition)Definition.Fields[nameof(CashOut.BankAcquiringPartnerGroup)],
                _date, _currCode, _summa, _summaNCC);
            ((LayoutItemWithRequired)_bankAcquiringContainer.PartnerGroup.Parent).Visibility = Visibility.Collapsed;
            ((LayoutItemWithRequired)_bankAcquiringContainer.PartnerGroup.Parent).Visibility = Visibility.Collapsed;
            // The payment-method combo shows the items from NonCashPaymentHelpers through the
            // PlasticCardTemplate resource, which also applies to the selected item; its text
            // cannot be typed.
            _nonCashPaymentMethods = AddComboBoxControl(_lgPlCard, Common.Resources.PlasticCart, 1,
                false, null, HorizontalAlignment.Left, "NonCashPaymentMethods");
            _nonCashPaymentMethods.ItemTemplate = (DataTemplate)(Application.Current.Resources["PlasticCardTemplate"]);
            _nonCashPaymentMethods.ItemsSource = NonCashPaymentHelpers.GetNonCashPayments(true);
            _nonCashPaymentMethods.IsTextEditable = false;
            _nonCashPaymentMethods.ApplyItemTemplateToSelectedItem = true;
            _nonCashPaymentMethods.Width = 197;
            _nonCashPaymentMethods.Height = 20;
            _lgPOS = AddLayoutGroup(_lgPlCard, LayoutGroupView.Group, Orientation.Horizontal);
            _lgPOS.HorizontalAlignment = HorizontalAlignment.Stretch;
            _posTerminalTypes = AddComboBoxControl(_lgPOS, Common.Resources.POSTerminal,
                15, false, null, HorizontalAlignment.Left, "POSTerminal");
            // Captions ordered by Value. CashDeskPOSTerminals_SelectionChanged and
            // SetPOSTerminalInfo set SelectedIndex from a numeric device code, so this order is
            // what links list positions to those codes.
            _posTerminalTypes.ItemsSource = POSTerminalTypesSE.List.OrderBy(x => x.Value).Select(x => x.Caption).ToList();

            // Drop-down button whose popup lists the cash desk's terminals; choosing one fills the
            // terminal type, payment method and acquiring partner/contract.
            _cashDeskPOSTerminals = AddDropDownButton(_lgPOS, "fill_left_16.svg",
                CommonResources.ButtonLoad, "", "", false, HorizontalAlignment.Left, 16, 16);
            _cashDeskPOSTerminals.Width = 100;
            _cashDeskPOSTerminals.Margin = new Thickness(18, 0, 0, 0);
            #endregion
            #region Доп.layout 1
            //Доп.layout 1. Изменяем названия на доп.layout 1
            LayoutGroupExt lgReceiverAddit = AddLayoutGroup(null, LayoutGroupView.GroupBox, Orientation.Vertical);
            // Receiver block: name, passport, base, appendix, comment and owner.
            lgReceiverAddit.HorizontalAlignment = HorizontalAlignment.Stretch;
            // От кого/Кому
            _receiverName = AddStringControl(lgReceiverAddit, Definition.Fields[nameof(CashOut.ReceiverName)],
                HorizontalAlignment.Stretch, false);
            _nPassport = AddStringControl(lgReceiverAddit, Definition.Fields[nameof(CashOut.NPassport)],
                HorizontalAlignment.Stretch, false);

            // Основание
            List<string> stdCommentsExes = TradeSettings.TradeCacheService.StandardComments.GetCaptionsList();
            // Base, Appendix and Comment all offer the same list of standard comment captions
            // taken from the trade cache.
            _base = AddComboBoxControl(lgReceiverAddit, Definition.Fields[nameof(CashOut.Base)],
                stdCommentsExes, HorizontalAlignment.Stretch, false);
            // Приложение
            _appendix = AddComboBoxControl(lgReceiverAddit, Definition.Fields[nameof(CashOut.Appendix)],
                stdCommentsExes, HorizontalAlignment.Stretch, false);

            // Комментарий
            _comment = AddComboBoxControl(lgReceiverAddit, Definition.Fields[nameof(CashOut.Comment)],
                stdCommentsExes, HorizontalAlignment.Stretch, false);

            // Ответственный
            _owner =
                AddDropDownControl(lgReceiverAddit, Definition.Fields[nameof(CashOut.Owner)],
                    new UsersFilter(),
                false, true, HorizontalAlignment.Left, false);
            _owner.CodeWidth = 12;
            _owner.ShowComment = false;
            _owner.InnerCodeEdit.Width = _owner.InnerCodeEdit.MinWidth;
            // Non-admin users do not see the owner field when the parameter denies access to other
            // owners' documents.
            if (!Settings.LoginService.IsAdmin && Settings.ParametersService.DenyAccessToOtherOwnerDocs())
                ((LayoutItemWithRequired)_owner.Parent).Visibility = Visibility.Collapsed;

            #endregion
            #region Доп.layout 2
            //Доп.layout 2. Изменяем названия на доп.layout 2
            LayoutGroupExt lgOthers = AddLayoutGroup(null, LayoutGroupView.GroupBox, Orientation.Vertical,
                CommonResources.Additional);
            // The Additional group starts collapsed. The chief accountant and cashier names are
            // filled from parameters, skipped by Tab, and made read-only in SetControlsReadonly.
            lgOthers.IsCollapsible = true;
            lgOthers.IsCollapsed = true;
            // Бух.2.
            _chiefAccPost1 = AddStringControl(lgOthers, CommonResources.ChAccPost1, false, 100,
                HorizontalAlignment.Stretch, "ChiefAccountant");
            _chiefAccPost1.IsTabStop = false;
            _chiefAccPost1.EditValue = Settings.ParametersService.ChiefAccountantName();
            // Кассир
            _cashier = AddStringControl(lgOthers, TradeResources.Cashier, false, 50,
                HorizontalAlignment.Stretch, "Cashier");
            _cashier.IsTabStop = false;
            _cashier.EditValue = Settings.ParametersService.CashierName();
            #endregion
        }
        /// <summary>
        /// Nothing is changed in View mode after the base call. Otherwise it locks the
        /// always-derived fields, then locks the editable ones once an ECR return check number
        /// exists, except for the operation coded ToSettlementAcc.
        /// </summary>
        protected override void SetControlsReadonly()
        {
            base.SetControlsReadonly();

            if (_viewMode == WindowViewMode.View)
            {
                return;
            }

            _ecrReturnCheckNum.IsReadOnly = true;
            _ecrReturnCheckNum.IsEnabled = false;

            _cashierShift.IsReadOnly = true;

            _settlAccCurrCode.IsReadOnly = true;

            _chiefAccPost1.IsReadOnly = true;

            _cashier.IsReadOnly = true;

            // Example: operation "1" with return check number "123" gives true, so the document
            // can no longer be edited after its check is printed. An empty check number gives
            // false.
            bool isReadOnly = _opType.Code != CashOutOpTypesSE.ToSettlementAcc.Value &&
                              !string.IsNullOrWhiteSpace(_ecrReturnCheckNum.Text);

            _opType.IsReadOnly = isReadOnly;
            _cashDesk.IsReadOnly = isReadOnly;
            _docNum.IsReadOnly = isReadOnly;
            _date.IsReadOnly = isReadOnly;
            _currCode.IsReadOnly = isReadOnly;
            // The rate and the NCC amount are also locked for AMD, because ChangedCurrCodeOrDate
            // keeps the rate at 1/1 there and the NCC amount equal to the amount.
            _currExChngRate.IsReadOnly = (_currCode.Code == "AMD" || isReadOnly);

            _baseDocumentControl.IsReadOnly = isReadOnly;
            _summa.IsReadOnly = isReadOnly;
            _summaNCC.IsReadOnly = (_currCode.Code == "AMD" || isReadOnly);
            // The partner group is locked by the check number alone, whatever the operation code.
            _partnerContractContainer.IsReadOnly = !string.IsNullOrWhiteSpace(_ecrReturnCheckNum.Text);
            _bankAcquiringContainer.IsReadOnly = isReadOnly;
            _nonCashPaymentMethods.IsReadOnly = isReadOnly;
            _cashDeskPOSTerminals.IsEnabled = isReadOnly;
            _posTerminalTypes.IsReadOnly = isReadOnly;
            _cashInDesk.IsReadOnly = isReadOnly;
            _settlAcc.IsReadOnly = isReadOnly;

            _employee.IsReadOnly = isReadOnly;
        }

        #region Обработка NEW/NEWAFTERSAVE/EDIT
        //формат обработки в порядке очередности
        protected override void OnNew()
        {
            ///Обязательно вызывать в начале метода
            base.OnNew();

            /// Вносим изменения
            if (_date.EditValue == QuataVik.SME.Common.Constants.Common.DefaultDate ||
                _viewMode == WindowViewMode.Copy)
            {
                // A new or copied document gets today's date from the hosting environment, and the
                // rate is fetched again for that date.
                _date.EditValue = Settings.HostingEnvironment.CurrentDate;

                ChangedCurrCodeOrDate();
            }
            else
            {
                // With a date already set, only the rate and the spelled NCC amount are recomputed
                // from the amounts on hand.
                SummaNCC_EditValueChanged();
            }
            // Default cash desk: the parameter value first, and if that is blank, the first cache
            // row flagged IsDefault; if neither exists the field stays empty.
            if (string.IsNullOrWhiteSpace(_cashDesk.Code))
            {
                _cashDesk.Code = Settings.ParametersService.DefaultCash();
                if (string.IsNullOrWhiteSpace(_cashDesk.Code))
                {
                    CashCacheRow defValue =
                      TradeSettings.TradeCacheService.Cash.GetList().FirstOrDefault(x => x.IsDefault);
                    if (defValue != null)
                        _cashDesk.Code = defValue.Code;
                }
            }
            // The current user becomes the owner of every new document.
            _owner.Code = Settings.LoginService.UserName;
            // Card defaults from the cash desk are skipped when the base is a CashIn, because
            // CreateBasedOnDoc copies them from that document instead.
            if (BaseDocument == null || BaseDocument.POType != (short)DocumentTypeSE.CashIn)
            {
                var payments = TradeSettings.TradeCacheService.Cash.GetNonCashInfoListByCashCode(_cashDesk.Code);
                // Only the first entry with Type 5 is used; its device, payment method, acquiring
                // partner/contract and terminal address are written to PO, not to the controls.
                var pOSInfo = payments?.FirstOrDefault(x => x.Type == 5);
                if (pOSInfo != null)
                {
                    PO.POSTerminalType = pOSInfo.Device;
                    PO.NonCashPaymentMethod = pOSInfo.ECRPaymentMethod;
                    PO.BankAcquiringPartnerGroup.PartnerCode = pOSInfo.Partner;
                    PO.BankAcquiringPartnerGroup.ContractCode = pOSInfo.Contract;
                    PO.POSTerminalAddress = pOSInfo.POSTerminalAddress;
                }
            }

            // On a new document the check can only be printed against a CashIn base document.
            _printECRCheck.IsEnabled = BaseDocument != null && BaseDocument.POType == (short)DocumentTypeSE.CashIn;

            // The date control takes focus when the window is activated.
            _setFocusOnActivation = _date;
        }

        protected override void OnNewAfterSave()
        {
            // Computed before the base call, from the operation code still shown on screen.
            _printECRCheck.IsEnabled = _opType.Code.InList(_printableOperations);

            base.OnNewAfterSave();

            // The return check number, base document and both amounts are cleared after the base
            // call so that the next document starts without them.
            _ecrReturnCheckNum.Text = "";
            BaseDocument = null;
            _summa.EditValue = 0m;
            _summaNCC.EditValue = 0m;
        }

        protected override void OnEdit()
        {
            ///Обязательно вызывать в начале метода
            base.OnEdit();
            // Controls are reloaded from PO after the base edit setup, and the number field takes
            // focus.
            LoadDataToControls();

            _setFocusOnActivation = _docNum;
            if (_opType.Code == "1")
            {
                // For operation "1" the partner's debt remainder is recalculated with the flag
                // false.
                _partnerContractContainer.CalculatePartDebtRem(false);
            }
        }

        /// <summary>
        /// Copies PO into the controls. Order matters: the base document is loaded first, then the
        /// combos, then the optional prefill, and last the operation-type layout, which reads the
        /// card fields just placed on PO.
        /// </summary>
        protected override void LoadDataToControls()
        {
            base.LoadDataToControls();

            // Written to the field rather than to BaseISN, so loading a saved document never asks
            // to refill it from its base.
            _baseISN = PO.BaseISN;

            if (_baseISN == Guid.Empty)
            {
                BaseDocument = null;
            }
            else
            {
                BaseDocument = (TradeDocument)Settings.DocumentService.Load(_baseISN, true, false);
            }



            // Printing is offered only when no return check exists yet and the operation is in
            // _printableOperations.
            _printECRCheck.IsEnabled = String.IsNullOrWhiteSpace(PO.ECRReturnCheckNum) && _opType.Code.InList(_printableOperations);
            // Stored codes are turned back into combo items: the terminal type through its
            // caption, and the payment method through its item when PO has a value.
            _posTerminalTypes.SelectedItem = POSTerminalHelpers.GetPOSTerminalTypeCaptionByCode(PO.POSTerminalType);
            if (PO.NonCashPaymentMethod != null)
            {
                _nonCashPaymentMethods.SelectedItem =
                    NonCashPaymentHelpers.GetPaymentItem((short)((short?)PO.NonCashPaymentMethod));
            }

            //Если документ создается на основе базового, то заполняем поля из базового документа 
            if (_baseISN != Guid.Empty && !PO.StoredInDb
                && _viewMode != WindowViewMode.Copy)
            {
                // Prefill runs only for an unsaved document opened with a base key, such as one
                // created from another document, and not in Copy mode. The shift number is
                // refreshed because the prefill can change the cash desk.
                CreateBasedOnDoc();
                SetCashierShiftNumber();
            }

            // Applies visibility and required flags for the loaded operation code; in the card
            // branch this also restores the card fields from PO.
            OpType_EditValueChanged();

            // Shows the currency of the saved settlement account; an account missing from the
            // cache leaves the field unchanged.
            if (!string.IsNullOrWhiteSpace(_settlAcc.Code))
            {
                AccountInBankCacheRow acc = TradeSettings.TradeCacheService.AccountInBank.GetItem(_settlAcc.Code);
                if (acc != null)
                {
                    _settlAccCurrCode.EditValue = acc.Curr;
                }
            }

            // Both partner groups refresh their dependent values from the loaded codes, and the
            // receiver name is then taken from the partner's comment.
            _partnerContractContainer.ValueChangedForLoadDoc();
            _bankAcquiringContainer.ValueChangedForLoadDoc();
            PartnerCodeEditValueChanged();
            // Добавляем Slave-отчет в навигатор
            _barButtonJumpTo.PropertyWithValues = new List<PropertyWithValue>
            {
                new PropertyWithValue("DocTypeParam", PO.POType.ToString().PadLeft(2, '0')),
                new PropertyWithValue("StartDate", PO.DocDate.ToString()),
                new PropertyWithValue("EndDate", PO.DocDate.ToString()),
                new PropertyWithValue("SelectedRowDocISN", PO.ISN.ToString())
            };
        }

        /// <summary>
        /// The base call fills PO from the bound controls; the unbound combos and the base key are
        /// copied afterwards.
        /// </summary>
        protected override void FillDocument(StoreRequest sr)
        {
            //Если в какие-то контролы нужно было вводить данные как текст, то перед заполнением ПО
            //переносим введенное значение в элемент управления

            base.FillDocument(sr);
            // The selected payment item's PaymentType becomes the stored method.
            PO.NonCashPaymentMethod = (short?)((NonCashPaymentHelpers.NonCashPaymentItem)_nonCashPaymentMethods.SelectedItem).PaymentType;
            // The terminal type is stored as the code looked up from the selected caption, or from
            // "" when nothing is selected.
            PO.POSTerminalType =
                POSTerminalHelpers.GetPOSTerminalTypeCodeByCaption(_posTerminalTypes.SelectedItem != null
                    ? _posTerminalTypes.SelectedItem.ToString()
                    : "");

            PO.BaseISN = _baseISN;
        }

        protected override void UpdateDataViewPanel(DataViewPanel dvp)
        {
            // The internet-bank panel needs a transaction key, fetched once through the API client
            // by document ISN and cached on PO.IBKey; later refreshes reuse it. Every other panel
            // goes to the base class.
            if (dvp.IdvName() == "InternetBank_Transactions")
            {
                if (PO.IBKey == null)
                {
                    PO.IBKey = Settings.CreateApiClient().InternetBank.GetIBTransactionKey(PO.ISN);
                }
                dvp.Update(PO.IBKey);
            }
            else
            {
                base.UpdateDataViewPanel(dvp);
            }
        }
        #endregion

        #region OpType
        private void OpType_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            OpType_EditValueChanged();
        }

        /// <summary>
        /// Does nothing while the code is blank. Each branch shows the groups its operation uses,
        /// sets the required flags, and clears the fields of the other operations so that stale
        /// values are not saved.
        /// </summary>
        private void OpType_EditValueChanged()
        {
            if (!string.IsNullOrWhiteSpace(_opType.Code))
            {
                // Partner operation: only the partner group is shown. The cash-in desk, employee,
                // settlement account and acquiring partner are cleared, and both card combos go
                // back to the first item.
                if (_opType.Code == "1")
                {
                    // The print button keeps the prepayment-return caption and is enabled only
                    // while no return check number exists.
                    _partnerContractContainer.SetVisibility(Visibility.Visible);
                    ((LayoutItemWithRequired)_cashInDesk.Parent).Visibility = Visibility.Collapsed;
                    ((LayoutItemWithRequired)_employee.Parent).Visibility = Visibility.Collapsed;
                    ((LayoutItemWithRequired)_settlAcc.Parent).Visibility = Visibility.Collapsed;
                    _lgPlCard.Visibility = Visibility.Collapsed;
                    _lgPOS.Visibility = Visibility.Collapsed;
                    ((LayoutItemWithRequired)_settlAccCurrCode.Parent).Visibility = Visibility.Collapsed;
                    _settlAccCurrCode.EditValue = "";
                    _bankAcquiringContainer.PartnerCode.IsRequired = false;
                    _bankAcquiringContainer.PartnerCode.Code = "";
                    _posTerminalTypes.SelectedIndex = 0;
                    _nonCashPaymentMethods.SelectedIndex = 0;
                    _printECRCheck.Content = $"{Common.Resources.PrintECRPrepaymentReturn} (F3)";
                    _printECRCheck.IsEnabled = string.IsNullOrWhiteSpace(_ecrReturnCheckNum.Text);
                    _cashInDesk.IsRequired = false;
                    _cashInDesk.Code = "";
                    _employee.Code = "";
                    _settlAcc.IsRequired = false;
                    _settlAcc.Code = "";
                }
                else if (_opType.Code == "2")
                {
                    // Cash desk transfer: the receiving desk is shown and required, the employee
                    // is shown, and the partner and settlement account are cleared. The print
                    // button switches to the cash-out caption.
                    _partnerContractContainer.SetVisibility(Visibility.Collapsed);
                    ((LayoutItemWithRequired)_cashInDesk.Parent).Visibility = Visibility.Visible;
                    ((LayoutItemWithRequired)_employee.Parent).Visibility = Visibility.Visible;
                    ((LayoutItemWithRequired)_settlAcc.Parent).Visibility = Visibility.Collapsed;
                    _lgPlCard.Visibility = Visibility.Collapsed;
                    _lgPOS.Visibility = Visibility.Collapsed;
                    ((LayoutItemWithRequired)_settlAccCurrCode.Parent).Visibility = Visibility.Collapsed;
                    _settlAccCurrCode.EditValue = "";
                    _bankAcquiringContainer.PartnerCode.IsRequired = false;
                    _bankAcquiringContainer.PartnerCode.Code = "";
                    _posTerminalTypes.SelectedIndex = 0;
                    _nonCashPaymentMethods.SelectedIndex = 0;
                    _printECRCheck.Content = $"{Common.Resources.PrintECRCashOut} (F3)";
                    _printECRCheck.IsEnabled = string.IsNullOrWhiteSpace(_ecrReturnCheckNum.Text);
                    _cashInDesk.IsRequired = true;
                    _partnerContractContainer.PartnerCode.Code = "";
                    _settlAcc.IsRequired = false;
                    _settlAcc.Code = "";
                }
                else if (_opType.Code == "3")
                {
                    // Settlement account operation: the account and its currency are shown and the
                    // account is required. The check button is disabled for this code.
                    _partnerContractContainer.SetVisibility(Visibility.Collapsed);
                    ((LayoutItemWithRequired)_cashInDesk.Parent).Visibility = Visibility.Collapsed;
                    ((LayoutItemWithRequired)_employee.Parent).Visibility = Visibility.Collapsed;
                    ((LayoutItemWithRequired)_settlAcc.Parent).Visibility = Visibility.Visible;
                    _lgPlCard.Visibility = Visibility.Collapsed;
                    _lgPOS.Visibility = Visibility.Collapsed;
                    ((LayoutItemWithRequired)_settlAccCurrCode.Parent).Visibility = Visibility.Visible;
                    _settlAccCurrCode.EditValue = "";
                    _bankAcquiringContainer.PartnerCode.IsRequired = false;
                    _bankAcquiringContainer.PartnerCode.Code = "";
                    _posTerminalTypes.SelectedIndex = 0;
                    _nonCashPaymentMethods.SelectedIndex = 0;
                    _printECRCheck.IsEnabled = false;
                    _cashInDesk.IsRequired = false;
                    _cashInDesk.Code = "";
                    _employee.Code = "";
                    _partnerContractContainer.PartnerCode.Code = "";
                    _settlAcc.IsRequired = true;
                }
                else
                {
                    // Any other code is treated as a card payment: the partner group and both card
                    // groups are shown, the card group is expanded, and the acquiring partner
                    // becomes required.
                    _partnerContractContainer.SetVisibility(Visibility.Visible);
                    ((LayoutItemWithRequired)_cashInDesk.Parent).Visibility = Visibility.Collapsed;
                    ((LayoutItemWithRequired)_employee.Parent).Visibility = Visibility.Collapsed;
                    ((LayoutItemWithRequired)_settlAcc.Parent).Visibility = Visibility.Collapsed;
                    _lgPlCard.Visibility = Visibility.Visible;
                    _lgPlCard.IsCollapsed = false;
                    _lgPOS.Visibility = Visibility.Visible;
                    // The terminal popup is built only when none exists yet; after a cash desk
                    // change it is rebuilt by SetPOSTerminalInfo instead.
                    if (_cashDeskPOSTerminals.PopupContent == null)
                    {
                        _posTerminals = POSTerminalHelpers.GetPOSInfoByCashDesk(_cashDesk.Code);
                        if (_posTerminals != null && _posTerminals.Any())
                        {
                            _listOfPOSTerminals = new PopupMenu();
                            foreach (var posTerminals in _posTerminals)
                            {
                                var item = new BarButtonItem { Content = posTerminals };
                                item.ItemClick += CashDeskPOSTerminals_SelectionChanged;
                                _listOfPOSTerminals.Items.Add(item);
                            }

                            // With terminals the button is enabled and shows one menu item per
                            // entry; with none it is disabled and has no popup.
                            _cashDeskPOSTerminals.IsEnabled = true;
                            _cashDeskPOSTerminals.PopupContent = _listOfPOSTerminals;
                        }
                        else
                        {
                            _cashDeskPOSTerminals.IsEnabled = false;
                            _cashDeskPOSTerminals.PopupContent = null;
                        }
                    }
                    ((LayoutItemWithRequired)_settlAccCurrCode.Parent).Visibility = Visibility.Collapsed;
                    _settlAccCurrCode.EditValue = "";
                    _cashInDesk.IsRequired = false;
                    _cashInDesk.Code = "";
                    _employee.Code = "";
                    _settlAcc.IsRequired = false;
                    _settlAcc.Code = "";
                    // Card fields are restored from PO rather than reset, so values set by OnNew,
                    // LoadDataToControls or CreateBasedOnDoc survive this switch.
                    if (PO.NonCashPaymentMethod.HasValue)
                    {
                        _nonCashPaymentMethods.SelectedItem = NonCashPaymentHelpers.GetPaymentItem(PO.NonCashPaymentMethod.Value);
                    }
                    _posTerminalTypes.SelectedItem =
                        POSTerminalHelpers.GetPOSTerminalTypeCaptionByCode(PO.POSTerminalType);
                    _bankAcquiringContainer.PartnerCode.Code = PO.BankAcquiringPartnerGroup.PartnerCode;
                    _bankAcquiringContainer.Contract.Code = PO.BankAcquiringPartnerGroup.ContractCode;
                    _bankAcquiringContainer.PartnerCode.IsRequired = true;
                    _printECRCheck.Content = $"{Common.Resources.PrintECRPrepaymentReturn} (F3)";
                    _printECRCheck.IsEnabled = string.IsNullOrWhiteSpace(_ecrReturnCheckNum.Text);
                }
            }
        }
        /// <summary>
        /// Applies one terminal from the popup; clicks on items whose content has a different type
        /// are ignored.
        /// </summary>
        private void CashDeskPOSTerminals_SelectionChanged(object sender, ItemClickEventArgs e)
        {
            if (((BarButtonItem)sender).Content is POSTerminalHelpers.POSAcquiringInfoAsListItem posaiali)
            {
                // The first choice after the terminal combo was disabled enables it and resets the
                // payment method before it is overwritten below.
                if (!_posTerminalTypes.IsEnabled)
                {
                    _posTerminalTypes.IsEnabled = true;
                    _nonCashPaymentMethods.SelectedIndex = 0;
                }
                // The device code is used as a list index, e.g. device "2" selects the third
                // caption of the Value-ordered list built in ConstructUI.
                _posTerminalTypes.SelectedIndex = Convert.ToInt32(posaiali.Device);
                _nonCashPaymentMethods.SelectedItem =
                    NonCashPaymentHelpers.GetPaymentItem(posaiali.NonCashPaymentMethod);
                _bankAcquiringContainer.Contract.Code = posaiali.Contract;
                _bankAcquiringContainer.PartnerCode.Code = posaiali.Partner;
                // The terminal address has no control and goes straight onto PO, where
                // RefundPOSTerminalIfChosen reads it.
                PO.POSTerminalAddress = posaiali.POSTerminalAddress;
            }
        }
        #endregion OpType
        #region Сотрудник
        private void Employee_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(_employee.Code))
            {
                // A blank employee code leaves the receiver name as it is.
                _receiverName.EditValue = _employee.Comment.Trim();
            }
        }

        #endregion Сотрудник
        #region Расчетный счет
        private void SettlAcc_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(_settlAcc.Code))
            {
                // The account is looked up with the second argument false; an account not found
                // leaves both fields unchanged.
                AccountInBankCacheRow acc = TradeSettings.TradeCacheService.AccountInBank.GetItem(_settlAcc.Code, false);
                if (acc != null)
                {
                    //Проверка расчетного счета на валюту
                    if (acc.Curr != _currCode.Code)
                    {
                        // A document may not use an account in another currency: the user is
                        // warned and the account code is cleared.
                        MessageBox.Show(QuataVik.SME.Trade.Common.Resources.DocCurrDifferSettAccCurr, Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
                        _settlAcc.Code = "";
                    }
                    _settlAccCurrCode.EditValue = acc.Curr;
                }
            }
            else
            {
                // Clearing the account also clears its currency display.
                _settlAccCurrCode.EditValue = string.Empty;
            }
        }

        #endregion Расчетный счет
        /// <summary>
        /// Если другая касса, то его нужно выбрать
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CashInDesk_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            // Runs only for a non-blank value that exists in the cash cache. The server decides
            // whether the current user may use that cash desk.
            if (!string.IsNullOrWhiteSpace(e.NewValue.ToString()) &&
                    TradeSettings.TradeCacheService.Cash.GetItem(_cashInDesk.Code) != null)
            {
                if (!TradeSettings.CreateTradeClient().CommonServices.IsCashDeskAvailable(Convert.ToString(e.NewValue)))
                {
                    // The event is marked handled and the old value restored, so an unavailable
                    // cash desk can never stay selected.
                    e.Handled = true;
                    _cashInDesk.Code = Convert.ToString(e.OldValue);
                    MessageBox.Show(string.Format(QuataVik.SME.Trade.Common.Resources.CashDeskNotAvailForUser,
                        Settings.LoginService.UserName, Convert.ToString(e.NewValue)),
                        Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                else if (_cashDesk.Code == e.NewValue.ToString())
                {
                    // The receiving cash desk must differ from the source cash desk; the same code
                    // is rejected and cleared.
                    MessageBox.Show(QuataVik.SME.Trade.Common.Resources.CashInErrSameCashDesks, Settings.ProgramName, MessageBoxButton.OK,
                            MessageBoxImage.Warning);
                    _cashInDesk.Code = "";
                }
            }
        }
        /// <summary>
        /// Applies the same availability and same-desk checks as the receiving desk, then refreshes
        /// data that depend on the cash desk.
        /// </summary>
        private void CashDesk_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(_cashDesk.Code) &&
                    TradeSettings.TradeCacheService.Cash.GetItem(_cashDesk.Code) != null)
            {
                if (!TradeSettings.CreateTradeClient().CommonServices.IsCashDeskAvailable(Convert.ToString(e.NewValue)))
                {
                    e.Handled = true;
                    _cashDesk.Code = Convert.ToString(e.OldValue);
                    MessageBox.Show(string.Format(QuataVik.SME.Trade.Common.Resources.CashDeskNotAvailForUser,
                        Settings.LoginService.UserName, e.NewValue.ToString()),
                        Common.Resources.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                else if (_cashInDesk.Code == e.NewValue.ToString())
                {
                    MessageBox.Show(Common.Resources.CashInErrSameCashDesks, Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
                    _cashDesk.Code = "";
                }
            }

            // POS terminal data are reloaded only for operation "4" and only when the code really
            // changed.
            if (Convert.ToString(e.NewValue) != Convert.ToString(e.OldValue) && _opType.Code == "4")
            {
                SetPOSTerminalInfo();
            }

            // Both steps run for every change, including a rejected one: the open shift number is
            // fetched again and a new document number is suggested.
            SetCashierShiftNumber();

            SetNextDocumentNumber();
        }
        /// <summary>
        /// Gives the base class the cash desk code as the value that document numbering relates to.
        /// </summary>
        protected override string NextDocNumberRelatedInfo() => _cashDesk.Code;
        /// <summary>
        /// Rebuilds the terminal popup for the current cash desk and fills the card fields from its
        /// first Type 5 entry. When no such data exist, every card field goes back to index 0,
        /// empty codes and an empty address.
        /// </summary>
        private void SetPOSTerminalInfo()
        {
            var payments = TradeSettings.TradeCacheService.Cash.GetNonCashInfoListByCashCode(_cashDesk.Code);
            if (payments != null)
            {
                _posTerminals = POSTerminalHelpers.GetPOSInfoByCashDesk(_cashDesk.Code);
                if (_posTerminals != null && _posTerminals.Any())
                {
                    _cashDeskPOSTerminals.IsEnabled = true;
                    _listOfPOSTerminals = new PopupMenu();
                    foreach (var posTerminals in _posTerminals)
                    {
                        var item = new BarButtonItem { Content = posTerminals };
                        item.ItemClick += CashDeskPOSTerminals_SelectionChanged;
                        _listOfPOSTerminals.Items.Add(item);
                    }
                    _cashDeskPOSTerminals.PopupContent = _listOfPOSTerminals;
                }
                else
                {
                    _cashDeskPOSTerminals.PopupContent = null;
                    _cashDeskPOSTerminals.IsEnabled = false;
                }

                // Works like the defaults in OnNew, but writes to the controls so that the user
                // sees the values at once.
                var temp = payments.FirstOrDefault(x => x.Type == 5);
                if (temp != null)
                {
                    _posTerminalTypes.SelectedIndex = Convert.ToInt32(temp.Device);
                    _nonCashPaymentMethods.SelectedItem = NonCashPaymentHelpers.GetPaymentItem((short)((short?)(temp.ECRPaymentMethod)));
                    _bankAcquiringContainer.PartnerCode.Code = temp.Partner;
                    _bankAcquiringContainer.Contract.Code = temp.Contract;
                    PO.POSTerminalAddress = temp.POSTerminalAddress;
                }
                else
                {
                    // Convert.ToInt32("0") is simply 0, the first terminal caption.
                    _posTerminalTypes.SelectedIndex = Convert.ToInt32("0");
                    _bankAcquiringContainer.PartnerCode.Code = "";
                    _bankAcquiringContainer.Contract.Code = "";
                    _nonCashPaymentMethods.SelectedIndex = 0;
                    PO.POSTerminalAddress = "";
                }

            }
            else
            {
                _cashDeskPOSTerminals.PopupContent = null;
                _cashDeskPOSTerminals.IsEnabled = false;
                _posTerminalTypes.SelectedIndex = Convert.ToInt32("0");
                _bankAcquiringContainer.PartnerCode.Code = "";
                _bankAcquiringContainer.Contract.Code = "";
                _nonCashPaymentMethods.SelectedIndex = 0;
                PO.POSTerminalAddress = "";
            }
        }
        #region Валюта документа

        /// <summary>
        /// 1. Проверка на базовый документ
        /// 2. Запрос на изменение суммы
        /// 3. Вычисление сумм НВ, Партнер, Расч
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CurrCode_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            // The NCC amount is captured before the new rate is fetched, so it can be kept if the
            // user agrees to rescale.
            decimal curAmountNrv = _summaNCC.Value;

            bool isNeedToChange = false;
            // The question is asked only when allowed by _isAskQuestionConfirmSummChange, with a
            // non-zero amount and a valid, non-empty currency code. MessageBox.Show is the last
            // operand, so it is never shown when any earlier check fails.
            if (_isAskQuestionConfirmSummChange &&
                _summa.Value != 0 && !string.IsNullOrWhiteSpace(_currCode.Code) &&
                _currCode.DoValidate() &&
                MessageBox.Show(Common.Resources.ConfirmSummChange, Settings.ProgramName,
                    MessageBoxButton.YesNo, MessageBoxImage.Question,
                    MessageBoxResult.Yes) == MessageBoxResult.Yes)
            {
                isNeedToChange = true;
            }

            // Fetches the rate for the new currency, or resets it to 1/1 for AMD or no currency.
            ChangedCurrCodeOrDate();

            if (isNeedToChange && _currExChngRate.Rate != 0)
            {
                // Yes keeps the NCC amount and recomputes the amount, e.g. NCC 40000 at rate 400
                // per base 1 gives 40000*1/400 = 100.00. A zero rate skips the division.
                _summa.EditValue = (curAmountNrv * _currExChngRate.Base / _currExChngRate.Rate).RoundAs(2);
            }

        }

        /// <summary>
        /// 1. Валюта документа
        /// </summary>
        private void ChangedCurrCodeOrDate()
        {
            // Captions fall back to a single space, which STOC receives when the currency is not
            // found in the cache.
            _currCodeUnitCaption = " ";
            _currCodeCentCaption = " ";

            // With no currency, AMD or an invalid code, the rate is fixed at 1/1 and read-only,
            // the NCC amount is copied from the amount and locked, and the Dram/Luma captions are
            // used.
            if (string.IsNullOrWhiteSpace(_currCode.Code) || _currCode.Code == "AMD"
                || !_currCode.DoValidate())
            {
                _currExChngRate.IsReadOnly = true;
                _currExChngRate.Rate = 1;
                _currExChngRate.Base = 1;
                _currCodeUnitCaption = Common.Resources.Dram;
                _currCodeCentCaption = Common.Resources.Luma;
                //Сумма NRV устанавливается равной сумме бух.
                _summaNCC.EditValue = _summa.EditValue;
                _summaNCC.IsReadOnly = true;
            }
            else
            {

                // The rate comes from the server for the currency and the document date. An
                // invalid date raises ASException, which ErrorHandler reports; the previous rate
                // then stays in place.
                try
                {
                    if (_date.DoValidate())
                    {
                        ExchangeRate exchangeRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code, _date.EditValue.Value);
                        _currExChngRate.Rate = exchangeRate.Rate;
                        _currExChngRate.Base = exchangeRate.Base;
                    }
                    else
                    {
                        throw new ASException(CommonResources.ValidateEmptyDate);
                    }

                }
                catch (Exception ex)
                {
                    Settings.ErrorHandler(ex, true);
                }

                // For any other currency the rate and the NCC amount become editable, and the unit
                // and fractional captions come from the currency cache when the code is found
                // there.
                _summaNCC.IsReadOnly = false;
                _currExChngRate.IsReadOnly = false;
                CurrenciesCacheRow curr = Settings.CoreCacheService.Currency.GetItem(_currCode.Code);
                if (curr != null)
                {
                    _currCodeUnitCaption = curr.UnitName;
                    _currCodeCentCaption = curr.CentName;
                }
            }

            // Validated last so that the rate control shows its state after either branch.
            _currExChngRate.DoValidate();
        }
        #endregion Валюта документа
        #region Дата
        private void Date_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            // An invalid or empty date takes focus and shows a warning. The rate is not fetched
            // again here; ChangedCurrCodeOrDate does that on a currency change or a new document.
            if (!_date.DoValidate() || !_date.EditValue.HasValue)
            {
                ControlsHelper.SetFocus(_date);
                MessageBox.Show(CommonResources.ValidateEmptyDate, Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        #endregion Дата
        #region Обработка сумм
        /// <summary>
        /// Derives the NCC amount from the amount only while the rate validates, then refreshes the
        /// amount in words and the partner amount even when the rate is invalid.
        /// </summary>
        private void Summa_EditValueChanged(object sender, RoutedEventArgs e)
        {
            //1. Изменение суммы документа
            //   Если валюта документа не указана и если курс не введен, то сумма бух и НВ суммы равны
            //   Если валюта введена и курс тоже, то считаем сумма ncc, т.е. сумму бух * на курс валюты
            //2. Сумма прописью

            if (_currExChngRate.DoValidate())
            {
                // Without a foreign currency the rate is forced to 1/1 and the NCC amount simply
                // equals the amount.
                if (string.IsNullOrWhiteSpace(_currCode.Code) || _currCode.Code == "AMD" ||
                    !_currCode.DoValidate())
                {
                    _currExChngRate.Rate = 1;
                    _currExChngRate.Base = 1;
                    _currCodeUnitCaption = Common.Resources.Dram;
                    _currCodeCentCaption = Common.Resources.Luma;
                    _summaNCC.EditValue = _summa.EditValue;
                }
                else if (_currExChngRate.DoValidate() && _currExChngRate.Base != 0)
                {
                    // NCC amount = amount * Rate / Base, rounded to 2 places, e.g. 100 * 520 / 100
                    // = 520.00 for a rate quoted per 100 units. A zero base skips the calculation.
                    _summaNCC.EditValue = (_summa.Value *
                                           _currExChngRate.Rate /
                                           _currExChngRate.Base).RoundAs(2);
                }
            }

            ChangeSumma();
        }

        private void SummaNCC_EditValueChanged(object sender, RoutedEventArgs e)
        {
            SummaNCC_EditValueChanged();
        }
        /// <summary>
        /// Works backwards from the two amounts: Rate = NCC amount / amount * Base, rounded to 4
        /// places, e.g. 41000 / 100 * 1 = 410.0000. With a zero amount or zero base the rate is
        /// left as it is.
        /// </summary>
        private void SummaNCC_EditValueChanged()
        {
            //Формулы:
            //  Курс = Сумма НВС / Сумма бух
            if (_summa.Value != 0 && _currExChngRate.Base != 0)
            {
                _currExChngRate.Rate = (Convert.ToDecimal(_summaNCC.EditValue) / _summa.Value * _currExChngRate.Base).RoundAs(4);
                _currExChngRate.DoValidate();
            }
            // The NCC amount is spelled out and the partner amount recalculated in both cases.
            ChangeSummaNCC();
        }

        private void CurrExChngRate_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            // Recomputes the NCC amount as amount * Rate / Base, rounded to 2 places, only for a
            // valid rate, a non-zero amount and a non-zero base; the amount itself never changes
            // here.
            if (_currExChngRate.DoValidate() && _summa.Value != 0 && _currExChngRate.Base != 0)
            {
                _summaNCC.EditValue = (_summa.Value * _currExChngRate.Rate / _currExChngRate.Base).RoundAs(2);
            }
        }

        /// <summary>
        /// 1. Сумма документа в прописном виде
        /// 2. Пересчет контрагента
        /// </summary>
        private void ChangeSumma()
        {
            // An invalid amount clears the spelled text instead of spelling a bad value; the
            // captions are those set by the currency handlers.
            _summaValueSpellInfo.Message = _summa.DoValidate() ? Convert.ToDecimal(_summa.EditValue).STOC(_currCodeUnitCaption, _currCodeCentCaption) : "";
            _summa.DoValidate();
            //Расчет Сумма в валюте контрагента
            _partnerContractContainer.CalculatePartSumma();
        }

        /// <summary>
        /// 1. Сумма документа в НВ прописном виде
        /// 2. Пересчет контрагента
        /// </summary>
        private void ChangeSummaNCC()
        {
            // The NCC amount is always spelled with the Dram/Luma captions, whatever the document
            // currency.
            _summaNCCValueSpellInfo.Message = _summaNCC.DoValidate() ? Convert.ToDecimal(_summaNCC.EditValue).STOC(Common.Resources.Dram, Common.Resources.Luma) : "";
            _summaNCC.DoValidate();
            //Расчет Сумма в валюте контрагента
            _partnerContractContainer.CalculatePartSumma();
        }
        #endregion Обработка сумм
        #region Методы общие

        private void SetCashierShiftNumber()
        {
            if (!string.IsNullOrWhiteSpace(_cashDesk.Code))
            {
                // Asks the server for the open shift of the cash desk; a blank cash desk clears
                // the field.
                _cashierShift.Text = TradeSettings.CreateTradeClient().CommonServices.GetOpenCashierShiftNumberByCashDesk(_cashDesk.Code);
            }
            else
            {
                _cashierShift.Text = "";
            }
        }
        #endregion Методы общие
        #region Контрагент/Договор
        private void PartnerCodeEditValueChanged(object sender, RoutedEventArgs e)
        {
            PartnerCodeEditValueChanged();
        }

        private void PartnerCode_EditAdditionalValueChanged(object sender, EventArgs e)
        {
            PartnerCodeEditValueChanged();
        }

        /// <summary>
        /// Sets the partner amount by contract currency: no currency gives 0 and read-only, a
        /// non-AMD currency makes it editable, and AMD copies the NCC amount and locks it.
        /// </summary>
        private void ContractCodeEditValueChanged_EditAdditionalValueChanged(object sender, EventArgs e)
        {
            if (_partnerContractContainer.ContractCurrCode.Code == "")
            {
                _partnerContractContainer.SummaPart.Value = 0m;
                _partnerContractContainer.SummaPart.IsReadOnly = true;
            }
            else if (_partnerContractContainer.ContractCurrCode.Code != "AMD")
            {
                _partnerContractContainer.SummaPart.IsReadOnly = false;
            }
            else
            {
                _partnerContractContainer.SummaPart.Value = _summaNCC.Value;
                _partnerContractContainer.SummaPart.IsReadOnly = true;
            }
        }

        /// <summary>
        /// Both partner events end here. A non-empty, valid partner code copies the partner's
        /// trimmed comment into the receiver name; otherwise the name is kept.
        /// </summary>
        private void PartnerCodeEditValueChanged()
        {
            if (!string.IsNullOrWhiteSpace(_partnerContractContainer.PartnerCode.Code)
                && _partnerContractContainer.PartnerCode.DoValidate())
            {
                _receiverName.EditValue = _partnerContractContainer.PartnerCode.Comment.Trim();
                _receiverName.DoValidate();
            }
        }
        #endregion Контрагент/Договор
        private void BaseDocumentControl_ClickDropDown(object sender, DropDownControlEventArgs e)
        {
            // Opens the journal dialog at the position the control reports, and cancels the
            // drop-down when the dialog returns false.
            DocumentsJournal journal = (DocumentsJournal)e.DataView;
            journal.DialogTop = e.Top;
            journal.DialogLeft = e.Left;
            if (!e.DataView.ShowDialog())
                e.Cancel = true;
        }

        private void BaseDocumentControl_EditKeyValueChanged(object sender, EditKeyValueChangedEventArgs e)
        {
            // A null key clears the base. Any other key goes through the BaseISN setter, which
            // loads the document and may prefill the form.
            BaseISN = e.KeyValue != null ? (Guid)e.KeyValue : Guid.Empty;
            // Printing is enabled only when the chosen base has POType 2, the type the code casts
            // to CashIn.
            _printECRCheck.IsEnabled = BaseDocument != null && BaseDocument.POType == 2;
        }

        private void BaseDocumentDelete_Click(object sender, EditKeyValueChangedEventArgs e)
        {
            // Clears the key back to Guid.Empty and revalidates the control.
            _baseDocumentControl.KeyValue = Guid.Empty;
            _baseDocumentControl.DoValidate();
        }

        private void BaseDocumentSearch_Click(object sender, EditKeyValueChangedEventArgs e)
        {
            if (BaseISN != Guid.Empty)
            {
                // Opens the base document in its own window in View mode; nothing happens when
                // there is no base.
                Settings.DocumentService.ShowWindow(BaseISN, WindowViewMode.View, -1);
            }
        }

        /// <summary>
        /// Copies the base document's values into the controls. BaseDocument must not be null here.
        /// Currency comes first so that the rate and amounts set after it are not overwritten by
        /// the currency handler.
        /// </summary>
        private void CreateBasedOnDoc()
        {
            // The amount question is turned off only around the currency assignment and turned
            // back on at once.
            _isAskQuestionConfirmSummChange = false;
            //Валюта
            _currCode.Code = BaseDocument.CurrCode;
            _isAskQuestionConfirmSummChange = true;
            //Курс
            _currExChngRate.Rate = BaseDocument.ExchangeRate.Rate;
            // The base rate replaces whatever ChangedCurrCodeOrDate fetched, so the amounts match
            // the base document.
            _currExChngRate.Base = BaseDocument.ExchangeRate.Base;
            //Суммы
            _summa.EditValue = BaseDocument.Summ;
            // The amount is set before the NCC amount; the NCC amount from the base is applied
            // last, so the base's own pair is what remains.
            _summaNCC.EditValue = BaseDocument.SummNCC;

            //Контрагент/Договор
            if (_opType.Code == "1" ||
                _opType.Code == "4")
            {
                // Only operations "1" and "4" show the partner group, so only they take the
                // partner and contract; the receiver name then follows the partner.
                _partnerContractContainer.PartnerCode.Code =
                    BaseDocument.PartnerContractGroup.PartnerCode;
                _partnerContractContainer.Contract.Code = BaseDocument.PartnerContractGroup.ContractCode;
                _partnerContractContainer.ValueChangedForLoadDoc();

                PartnerCodeEditValueChanged();
            }
            //Комментарий
            _comment.EditValue = BaseDocument.Comment;

            // A POType 2 base is cast to CashIn, and its cash desk, payer name, base, appendix and
            // card data are copied as well.
            if (BaseDocument.POType == 2)
            {
                CashIn cashIn = (CashIn)BaseDocument;
                _cashDesk.Code = cashIn.CashDesk;
                _receiverName.EditValue = cashIn.PayerName;
                _base.EditValue = cashIn.Base;
                _appendix.EditValue = cashIn.Appendix;
                PO.BankAcquiringPartnerGroup.PartnerCode = cashIn.BankAcquiringPartnerGroup.PartnerCode;
                PO.BankAcquiringPartnerGroup.ContractCode = cashIn.BankAcquiringPartnerGroup.ContractCode;
                PO.NonCashPaymentMethod = cashIn.NonCashPaymentMethod.Value;
                PO.POSTerminalType = cashIn.POSTerminalType;
                // The operation code is set last, so its handler's card branch reads the acquiring
                // partner, payment method and terminal type just placed on PO.
                _opType.Code = cashIn.OpType;
            }
        }
        #region Функции реализующии интерфейс ISupportReportSingleDocument

        /// <summary>
        /// Признак показа элемента кнопки "Просмотр/печать" на панели сервиса
        /// </summary>
        protected override bool AllowPrint()
        {
            // Printing is offered both for saved documents and for new ones.
            return true;
        }
        protected override bool AllowPrintOnNew()
        {
            return true;
        }

        #endregion Функции реализующии интерфейс ISupportReportSingleDocument
        #region FastReport
        private void BE_PrintECRCheck_Click(object sender, RoutedEventArgs e)
        {
            OnF3();
        }
        protected override void OnF3()
        {
            // Does nothing unless the print button is enabled, so F3 follows the same enabling
            // rules as the button. Errors from printing are reported through ErrorHandler.
            if (!_printECRCheck.IsEnabled)
            {
                return;
            }

            try
            {
                PrintCheck();
            }
            catch (Exception exc)
            {
                Settings.ErrorHandler(exc, true);
            }
        }

        private void PrintCheck()
        {
            // A cash desk missing from the cache gives null here, which
            // ECRPreliminaryChecksAndInitalization rejects.
            var cashRow = TradeSettings.TradeCacheService.Cash.GetItem(_cashDesk.Code);
            ECRPrintCheckWindow ecrp;
            // Operation "2" prints a cash-out check with no base document and no terminal refund.
            if (_opType.Code == "2")
            {
                if (!ECRPreliminaryChecksAndInitalization(cashRow))
                {
                    return;
                }

                ecrp = new ECRPrintCheckWindow(this, _ecr, cashRow.ECROperator, cashRow.ECROperatorPassword,
                    cashRow.ShowECRTracking, CreateCashOutRequest(cashRow.ECROperator),
                    ECRPrintCheckWindow.ECRCheckType.CashInOut);
            }
            else
            {
                // Every other operation prints a return receipt. The checks demand a CRN either
                // from the CashIn base or from the cash desk.
                if (!ECRPreliminaryChecksAndInitalization(cashRow, true, BaseDocument != null ? ((CashIn)BaseDocument).ECRCRN : ""))
                {
                    return;
                }

                // A card refund, when one applies, runs before the receipt so that its RRN and
                // terminal id can go into the return request.
                PosTerminalResponse posTerminalResponse = RefundPOSTerminalIfChosen();

                // Both arguments of the print template name are 3.
                string templateCode = Core.UI.Helpers.PrintTemplateHelper.CombinePrintTemplateName(3, 3);
                //Вывод чека
                ecrp = new ECRPrintCheckWindow(this, _ecr, cashRow.ECROperator, cashRow.ECROperatorPassword,
                    cashRow.ShowECRTracking, CreateReturnRequest(cashRow, posTerminalResponse),
                    ECRPrintCheckWindow.ECRCheckType.Return,
                    (window, response) => ECRHelpers.PrintOnOtherPrinter(window, response, cashRow, PO, templateCode),
                    (checkNumber, errorMessage) =>
                    {
                        // Callback from the print window: it stores the check number or error on
                        // the server through ECRHelpers, keeps the new TS on PO, and shows the
                        // number.
                        var fieldsToUpdate = new List<PropertyWithValue>
                        {
                            new PropertyWithValue(nameof(CashOut.ECRReturnCheckNum), checkNumber)
                        };
                        PO.TS = ECRHelpers.ChangeDocECRCheckInfo(checkNumber, errorMessage, POISN(), fieldsToUpdate, PO.TS);
                        _ecrReturnCheckNum.Text = checkNumber;
                        PO.ECRReturnCheckNum = checkNumber;
                    });


            }
            // After a successful print the check number is saved, the form reloaded and the fields
            // locked.
            if (ecrp.Succeeded)
            {
                UpdateDocAndWindowAfterCheckPrint(ecrp.CheckNumber);
            }
        }

        private PosTerminalResponse RefundPOSTerminalIfChosen()
        {
            // Returns null when no refund was made: no CashIn base, a refund already accepted, or
            // a terminal type other than "2" or "4".
            PosTerminalResponse posTerminalResponse = null;
            if (BaseDocument == null || BaseDocument.POType != (short)DocumentTypeSE.CashIn
                || PO.PaymentRefundAccepted)
            {
                return posTerminalResponse;
            }

            var baseDoc = (CashIn)BaseDocument;
            if (!baseDoc.POSTerminalType.InList("2", "4"))
            {
                return posTerminalResponse;
            }

            // Keeps the text after the first colon when there is one, e.g. "ref: 123" gives "123".
            // Otherwise the whole trimmed id is used, and an empty id becomes "".
            string paymentId = string.IsNullOrWhiteSpace(baseDoc.PaymentId) ? "" :
                baseDoc.PaymentId.Contains(':') ? baseDoc.PaymentId.Split(':')[1].Trim() : baseDoc.PaymentId.Trim();


            // Terminal type "2" refunds through Arcus2Helpers with the base's terminal id, the NCC
            // amount and the base amount; type "4" refunds through TorviLiaHelper with the payment
            // id and PO's terminal address.
            if (baseDoc.POSTerminalType == "2")
            {
                posTerminalResponse =
                    Arcus2Helpers.CheckAndRefund(baseDoc.POSTerminalID, _summaNCC.Value, baseDoc.Summ.Value,
                        paymentId);
            }

            if (baseDoc.POSTerminalType == "4")
            {
                posTerminalResponse = TorviLiaHelper.Refund(paymentId, PO.POSTerminalAddress, _summaNCC.Value);
            }

            // The acceptance flag is stored once either call has returned, so a later print retry
            // returns at the PaymentRefundAccepted check above instead of refunding twice.
            UpdatePaymentStatus();

            return posTerminalResponse;

        }

        /// <summary>
        /// Sets PaymentRefundAccepted on PO and writes only that field to the server, logged as a
        /// refund. The new TS replaces PO's; the form is then reloaded and marked unchanged. Errors
        /// are reported, not rethrown.
        /// </summary>
        private void UpdatePaymentStatus()
        {
            try
            {
                PO.PaymentRefundAccepted = true;

                List<PropertyWithValue> x = new List<PropertyWithValue>
                {
                    new PropertyWithValue(nameof(PO.PaymentRefundAccepted), PO.PaymentRefundAccepted.ToString())
                };
                // Grids, validation, access checks and entry regeneration are switched off in the
                // request, so only the one field is stored.
                PO.TS = Settings.DocumentService.EditFields(PO.ISN, x,
                    new StoreRequest
                    {
                        IsDataChanged = true,
                        LogComment = CommonResources.IsRefunded,
                        WithoutGrids = true,
                        WithoutValidation = true,
                        WithoutAccessCheck = true,
                        RegenerateEntries = false,
                    });

                LoadDataToControls();
                IsChanged = false;
                base.UpdateDataViewPanel(DVPID);
            }
            catch (Exception exc)
            {
                Settings.ErrorHandler(exc, true);
            }
        }
        /// <summary>
        /// Returns false after telling the user, or throws ASException for a wrong date, an unknown
        /// cash desk or a missing CRN. Order matters: the document is saved before the base check
        /// number is checked and the ECR is initialized.
        /// </summary>
        private bool ECRPreliminaryChecksAndInitalization(CashCacheRow cashRow, bool prepaymentCheck = false,
            string baseDocECRCRN = "")
        {
            // Operations "1" and "4" need a CashIn base document. Operation "2" passes without
            // one, and any other code is always refused here.
            if ((_opType.Code != "1" && _opType.Code != "4")
                || (BaseDocument == null || BaseDocument.POType != (short)DocumentTypeSE.CashIn))
            {
                if (_opType.Code != "2")
                {
                    MessageBox.Show(CommonResources.BaseDocNeedsForECRC, Common.Resources.ProgramName, MessageBoxButton.OK, MessageBoxImage.Information);
                    return false;
                }
            }

            // Checks can be printed only for documents dated on the server's current date.
            if (_date.EditValue != TradeSettings.CreateTradeClient().CommonServices.GetServerDate().ToDateOnly())
            {
                throw new ASException(CommonResources.DocDateNotCurrent);
            }

            if (cashRow == null)
            {
                throw new ASException(String.Format(Common.Resources.NotInKassa, _cashDesk.Code.Trim()));
            }

            // For a return, a CRN must come from the base document or, failing that, from the cash
            // desk.
            if (prepaymentCheck && string.IsNullOrWhiteSpace(baseDocECRCRN) && string.IsNullOrWhiteSpace(cashRow.ECRCrn))
            {
                throw new ASException(string.Format(CommonResources.FieldIsEmpty, CommonResources.ECRCrn));
            }

            // The cash desk needs an ECR operator and password, and the operator must be numeric
            // because CreateCashOutRequest parses it as an int.
            if (string.IsNullOrWhiteSpace(cashRow.ECROperator)
                || string.IsNullOrWhiteSpace(cashRow.ECROperatorPassword))
            {
                MessageBox.Show(string.Format(Common.Resources.ValidateECROperatorOrECROperatorPin, _cashDesk.Code),
                    CommonResources.ECRReturnCheck, MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }

            if (!cashRow.ECROperator.IsNumeric())
            {
                MessageBox.Show(CommonResources.ECRInitFailed, CommonResources.ECRReturnCheck, MessageBoxButton.OK,
                    MessageBoxImage.Information);
                return false;
            }


            // A deleted document cannot be printed.
            if (State == (byte)DocumentStateSE.Deleted)
            {
                MessageBox.Show(CommonResources.MustBeSaveDocBeforePrintECRCheck, CommonResources.ECRReturnCheck, MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }

            // A new, changed or draft document is saved first, and printing stops if that save
            // fails, so the check always matches a stored document.
            if (!StoredInDb ||
                (StoredInDb && IsChanged) ||
                State == (byte)DocumentStateSE.Draft)
            {
                if (!SaveDocument(false))
                {
                    return false;
                }
            }

            // For operation "1" the base CashIn must carry a real ECR check number: empty or the
            // literal "XXXXXXXX" is refused.
            if (_opType.Code == "1")
            {
                var baseDoc = (CashIn)BaseDocument;
                if (string.IsNullOrWhiteSpace(baseDoc.ECRCheckNum) || baseDoc.ECRCheckNum == "XXXXXXXX")
                {
                    MessageBox.Show(CommonResources.ValidateEmptyECRNumForBaseDoc, Common.Resources.ProgramName, MessageBoxButton.OK, MessageBoxImage.Information);
                    return false;
                }
            }

            // The ECR is initialized for the cash desk stored on PO, which the save above has just
            // written.
            ECRHelpers.InitECR(ref _ecr, PO.CashDesk);
            if (_ecr == null)
            {
                MessageBox.Show(CommonResources.ECRInitFailed, CommonResources.ECRReturnCheck, MessageBoxButton.OK,
                    MessageBoxImage.Information);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds the return receipt request. The CRN comes from the base first, then from the
        /// base's own cash desk if that differs from the current one, and last from the current
        /// cash desk.
        /// </summary>
        private QuataVik.ECRConnector.Utilities.PrintReturnReceiptRequest CreateReturnRequest(CashCacheRow cashRow,
            PosTerminalResponse posTerminalResponse)
        {
            CashIn baseDoc = (CashIn)BaseDocument;
            QuataVik.ECRConnector.Utilities.PrintReturnReceiptRequest printRequest = new ECRConnector.Utilities.PrintReturnReceiptRequest();

            if (string.IsNullOrWhiteSpace(baseDoc.ECRCRN))
            {
                if (!string.IsNullOrWhiteSpace(baseDoc.CashDesk) &&
                    cashRow.Code.Trim() != baseDoc.CashDesk.Trim())
                {
                    CashCacheRow baseDocCash =
                        TradeSettings.TradeCacheService.Cash.GetItem(baseDoc.CashDesk);

                    // When the base's cash desk is missing from the cache, the current cash desk's
                    // CRN is used.
                    printRequest.crn =
                        baseDocCash == null ? cashRow.ECRCrn : baseDocCash.ECRCrn;
                }
                else
                {
                    printRequest.crn = cashRow.ECRCrn;
                }
            }
            else
            {
                printRequest.crn = baseDoc.ECRCRN;
            }

            // A non-numeric base check number leaves the ticket id at 0, because TryParse's result
            // is ignored.
            int.TryParse(baseDoc.ECRCheckNum, out int checkNumOfBaseDoc);
            printRequest.returnTicketId = checkNumOfBaseDoc;
            // A base with operation "4" returns the whole NCC amount by card, otherwise all of it
            // in cash; e.g. 5000 gives card 5000 / cash 0, or card 0 / cash 5000.
            printRequest.cardAmountForReturn = baseDoc.OpType == "4" ? _summaNCC.Value : 0;
            printRequest.cashAmountForReturn = _summaNCC.Value - printRequest.cardAmountForReturn;

            // Terminal data are attached only when the refund returned an RRN; the terminal id is
            // added when it is present too.
            if (posTerminalResponse != null && !string.IsNullOrWhiteSpace(posTerminalResponse.RRN))
            {
                printRequest.rrn = posTerminalResponse.RRN;
                if (!string.IsNullOrWhiteSpace(posTerminalResponse.TerminalId))
                {
                    printRequest.terminalId = posTerminalResponse.TerminalId;
                }
            }

            return printRequest;
        }

        /// <summary>
        /// Builds a cash-out request for operation "2": the NCC amount as a double, isCashIn false,
        /// the operator as the cashier id, and the comment text as the description.
        /// </summary>
        private QuataVik.ECRConnector.Utilities.PrintCashInOutRequest CreateCashOutRequest(string ecrOperator)
        {
            QuataVik.ECRConnector.Utilities.PrintCashInOutRequest printRequest = new ECRConnector.Utilities.PrintCashInOutRequest();
            printRequest.amount = (double)_summaNCC.Value;
            printRequest.isCashIn = false;
            // int.Parse can throw here, but ECRPreliminaryChecksAndInitalization has already
            // refused non-numeric operators.
            printRequest.cashierId = int.Parse(ecrOperator);
            printRequest.description = _comment.Text;
            return printRequest;
        }

        /// <summary>
        /// Stores the printed check number on the control, on PO and on the server, then reloads
        /// the form and relocks it. Exceptions go back to OnF3, which reports them.
        /// </summary>
        private void UpdateDocAndWindowAfterCheckPrint(string checkNumber)
        {
            try
            {
                _ecrReturnCheckNum.Text = checkNumber;
                PO.ECRReturnCheckNum = checkNumber;
                var fieldsToUpdate = new List<PropertyWithValue>
                {
                    new PropertyWithValue(nameof(CashOut.ECRReturnCheckNum), PO.ECRReturnCheckNum)
                };
                // The returned TS replaces PO's own so that later saves use the stored version.
                PO.TS = ECRHelpers.ChangeDocECRCheckInfo(checkNumber, string.Empty, POISN(), fieldsToUpdate, PO.TS);
                LoadDataToControls();
                IsChanged = false;
                // Runs after the number is stored, so the non-empty check number locks the
                // editable fields.
                SetControlsReadonly();
                base.UpdateDataViewPanel(DVPID);
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion FastReport
        #region AddToolbarItems
        /// <summary>
        /// Puts the jump-to button and the journals menu, both created in AddItemsToRibbon, on the
        /// quick toolbar.
        /// </summary>
        protected override void AddToolbarItems()
        {
            base.AddToolbarItems();
            Ribbon.ToolbarItemLinks.Add(_barButtonJumpTo.ConvertForToolbar("t_doc_JumpTo_16.svg", true));
            Ribbon.ToolbarItemLinks.Add(_barSubItemJournals.ConvertForToolbar("t_report_16.svg", true));

        }
        #endregion AddToolbarItems
        #region AddItemsToRibbon
        /// <summary>
        /// Menu holders created with the window; AddInBarSubItem receives them by ref.
        /// </summary>
        BarSubItem _barSubItemActions = new BarSubItem();
        BarSubItem _barSubItemJournals = new BarSubItem();
        protected override void AddItemsToRibbon()
        {
            base.AddItemsToRibbon();
            // The action and report groups are created before any button is added to them.
            CreateRibbonPageGroupActions();
            CreateRibbonPageGroupReports();

            // Jump-to opens the all-documents journal; its filter parameters are set in
            // SetReportBarButtonsProperties and LoadDataToControls.
            _barButtonJumpTo = new ReportBarButtonItem(DataProviderTypeSE.AllDocumentsJournal.Value, false,
                QuataVik.SME.Common.Resources.JumpTo, null, "doc_JumpTo_16.svg", "doc_JumpTo_32.svg");
            _barButtonJumpTo.AddInBarSubItem(ref _ribbonPageGroupActions, ref _barSubItemActions);

            // The journals menu has no text, only icons; it holds the partner-operation and
            // cash-operation journals.
            _barSubItemJournals.Content = "";
            _barSubItemJournals.Glyph = ImageService.GetImage("report_16.svg");
            _barSubItemJournals.LargeGlyph = ImageService.GetImage("report_32.svg");

            _barButtonPartnerOperationJournal = new ReportBarButtonItem(DataProviderTypeSE.PartOpJournal.Value, false,
                Common.Resources.PartnerOp, null, "report_16.svg", "report_32.svg");
            _barButtonPartnerOperationJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);

            _barButtonCashOperationJournal = new ReportBarButtonItem(DataProviderTypeSE.CashOperations.Value, false,
                Common.Resources.KassaOp, null, "report_16.svg", "report_32.svg");
            _barButtonCashOperationJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);

        }

        #endregion AddItemsToRibbon
        #region Панели документа
        /// <summary>
        /// Позволяет задать кнопкам панели отчетов необходимые значения свойств PropertyWithValues и AdditionalCaption
        /// </summary>
        /// <remarks>Метод вызывается для PO, после вызова метода LoadDataToControls</remarks>
        protected override void SetReportBarButtonsProperties()
        {
            base.SetReportBarButtonsProperties();
            // Jump-to opens the journal filtered to this document's type, padded to two
            // characters, and to its date for both bounds, with this document's row selected.
            _barButtonJumpTo.PropertyWithValues = new List<PropertyWithValue>
            {
                new PropertyWithValue("DocTypeParam", PO.POType.ToString().PadLeft(2, '0')),
                new PropertyWithValue("StartDate", PO.DocDate.ToString()),
                new PropertyWithValue("EndDate", PO.DocDate.ToString()),
                new PropertyWithValue("SelectedRowDocISN", PO.ISN.ToString())
            };

            // Both journals are filtered by this document's ISN and share the same extra caption;
            // only the partner journal gets ShowLinks.
            _barButtonPartnerOperationJournal.PropertyWithValues = new List<PropertyWithValue>
            {
                new PropertyWithValue("DocISN", PO.ISN.ToString()),
                new PropertyWithValue("AdditionalCaption", GetReportsAdditionalCaption()),
                new PropertyWithValue("ShowLinks", true.ToString())
            };

            _barButtonCashOperationJournal.PropertyWithValues = new List<PropertyWithValue>
            {
                new PropertyWithValue("DocISN", PO.ISN.ToString()),
                new PropertyWithValue("AdditionalCaption", GetReportsAdditionalCaption())
            };
        }
        protected override void CreateChildDocument(short childDocType, CashOut baseDoc)
        {
            base.CreateChildDocument(childDocType, baseDoc);
            // For child type 2 a new document based on this one's ISN is also created through
            // CreateBasedOnDocHelper.
            if (childDocType == 2)
            {
                CreateBasedOnDocHelper.CreateDocument((DocumentTypeSE)childDocType, PO.ISN, DVPID);
            }
        }
        /// <summary>
        /// The three buttons of this window follow the base class's enabled state.
        /// </summary>
        protected override void SetReportBarButtonsEnable(bool isEnabled)
        {
            base.SetReportBarButtonsEnable(isEnabled);
            _barButtonJumpTo.IsEnabled = isEnabled;
            _barButtonPartnerOperationJournal.IsEnabled = isEnabled;
            _barButtonCashOperationJournal.IsEnabled = isEnabled;
        }

        #endregion Панели документа
        #region Выделение контролов
        protected override Control ControlByName(string name)
        {
            // Maps a field name to its editor; any name not listed returns null.
            switch (name)
            {
                case "Date":
                    return _date;
                case nameof(CashOut.DocNum):
                    return _docNum;
                case nameof(CashOut.CashDesk):
                    return _cashDesk;
                case nameof(CashOut.CurrCode):
                    return _currCode;
                case nameof(CashOut.Summ):
                    return _summa;
                case nameof(CashOut.SummNCC):
                    return _summaNCC;
                case "PartnerCode":
                    return _partnerContractContainer.PartnerCode;
                case "Contract":
                    return _partnerContractContainer.Contract;
                case "SummaPart":
                    return _partnerContractContainer.SummaPart;
                case nameof(CashOut.AccountInBankCode):
                    return _settlAcc;
                // "PayerName" maps to the receiver name box, and "Date" to the date control.
                case "PayerName":
                    return _receiverName;
                case nameof(CashOut.NPassport):
                    return _nPassport;
                case nameof(CashOut.Base):
                    return _base;
                case nameof(CashOut.Appendix):
                    return _appendix;
                case nameof(CashOut.Comment):
                    return _comment;
                default:
                    return null;
            }
        }
        #endregion Выделение контролов
    }
    #endregion Методы
}
