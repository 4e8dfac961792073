/*
 * Drives an abstract editor window for bank receipt and payment documents. It builds the controls,
 * reloads document data into them and links the currency, exchange rate, amount and SummNCC
 * fields, so that editing one recalculates the others. The operation type switches the form
 * between a partner and contract section ("1") and a second own bank account ("2"). A base
 * document can be picked, and its account, currency, rate, amounts and partner can then be copied
 * in. ConstructUI must run first because every handler reads the fields it assigns. The
 * _isAskQuestionConfirmSummChange flag mutes the recalculation question while account and
 * base-document values are set from code.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Constants;
using QuataVik.SME.Common.Documents;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Documents.Definition;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.PersistableObject;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using System;
using System.Collections.Generic;
using System.Windows;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI.Enums;
using System.Linq;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Client;
using System.Windows.Controls;
using System.Windows.Media;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Xpf.Ribbon;
using DevExpress.Xpf.Bars;
using System.ComponentModel;
using QuataVik.SME.Trade.Client;
using System.Data;
using DevExpress.Xpf.Editors;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using CommonResources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents
{
    /// <summary>
    /// Generic over the stored document type, which must derive from BankInOutBase and have a
    /// parameterless constructor. Subclasses supply the concrete receipt or payment document.
    /// </summary>
    public abstract class BankInOutWindow<T> : TradeDocumentWindow<T> where T: BankInOutBase, new()
    {
        /// <summary>
        /// Operation type selector: code "1" shows the partner and contract group, code "2" shows
        /// the second bank account instead.
        /// </summary>
        private DropDownControl _operType;
        /// <summary>
        /// Counterpart bank account used only in mode "2". It must differ from _accountCode and
        /// have the same currency.
        /// </summary>
        private DropDownControl _secondSettlAcc;
        private DropDownControl _accountCode;
        private DropDownCommentControl _baseDocumentControl;
        private DropDownControl _currCode;
        private ExchangeRateControl _currExChngRate;
        private PopupCalcEditExt _summa;
        private PopupCalcEditExt _summaNCC;
        /// <summary>
        /// Partner and contract section that shares the date, currency and both amount controls,
        /// and whose part sum is recalculated after amount edits in mode "1".
        /// </summary>
        private PartnerContractGroupControls _partnerContractContainer;
        private ComboBoxEditExt _comment;
        private DropDownControl _owner;

        public BankInOutWindow() { }

        public BankInOutWindow(T doc) : base(doc) { }

        /// <summary>
        /// Creates the controls in layout order and attaches their change handlers. _date,
        /// _currCode, _summa and _summaNCC must exist before the partner section is built, because
        /// they are passed into it. _secondSettlAcc is created only after _accountCode, so the
        /// account handler has to tolerate a null second account.
        /// </summary>
        protected override void ConstructUI()
        {
            base.ConstructUI();

            _operType = AddSmartEnumDropDownControl(null, Definition.Fields["OperType"]);
            _operType.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(OperType_EditValueChanged, this).Handler;

            _accountCode = AddDropDownControl(null, Definition.Fields["AccountInBankCode"], new AccountInBanks(false, ""), false, true, HorizontalAlignment.Stretch);
            _accountCode.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(AccountCode_EditValueChanged, this).Handler;

            LayoutGroupExt linerPanelComp1 = AddLayoutGroup();

            _date = AddDateControl(linerPanelComp1, Definition.Fields["DocDate"]);
            _date.Margin = new Thickness(0, 0, 10, 0);
            _date.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(Date_EditValueChanged, this).Handler;

            _docNum = AddButtonEditControl(linerPanelComp1, Definition.Fields["DocNum"], 1);
            _docNum.AllowMagicButton = true;
            _docNum.MagicToolTip = CommonResources.DocNextNumbers;
            _docNum.MagicClick += new SafeDocumentEventHandler<MagicClickEventArgs>(DocNum_MagicClick, this).Handler;
            _docNum.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(DocNum_EditValueChanged, this).Handler;

            LayoutGroupExt verticalLayoutGroup2 = AddLayoutGroup(null, LayoutGroupView.GroupBox, Orientation.Vertical);
            verticalLayoutGroup2.HorizontalAlignment = HorizontalAlignment.Stretch;
            // The base-document picker is a journal limited to the definition's base document
            // types. The journal's initial type is the first of these, padded to two digits (type
            // 1 becomes "01"). First() throws on an empty sequence, so the definition must list at
            // least one base type.
            var documentsJournal = new DocumentsJournal(this, ReportTypesSE.AllDocument, ((TradeDocDefinition)Definition).BaseDocTypes)
            {
                DocType = ((TradeDocDefinition)Definition).BaseDocTypes.First().ToString().PadLeft(2, '0'),
                DocState = DocumentStateSE.DraftOrProcessed.ValueUI,
            };
            _baseDocumentControl = AddDropDownCommentControl(verticalLayoutGroup2, CommonResources.BaseDoc, false, documentsJournal, 50,
                HorizontalAlignment.Stretch, "BaseDocumentControl");
            _baseDocumentControl.ShowClearButton = true;
            _baseDocumentControl.ShowSearchButton = true;
            _baseDocumentControl.IsTextEditable = false;
            _baseDocumentControl.ClickDropDown += new SafeDocumentEventHandler<DropDownControlEventArgs>(BaseDocumentControl_ClickDropDown, this).Handler;
            _baseDocumentControl.EditKeyValueChanged += new SafeDocumentEventHandler<EditKeyValueChangedEventArgs>(BaseDocumentControl_EditKeyValueChanged, this).Handler;
            _baseDocumentControl.BtnClearClicked += new SafeDocumentEventHandler<EditKeyValueChangedEventArgs>(BaseDocumentDelete_Click, this).Handler;
            _baseDocumentControl.BtnSearchClicked += new SafeDocumentEventHandler<EditKeyValueChangedEventArgs>(BaseDocumentSearch_Click, this).Handler;

            _currCode = AddDropDownControl(verticalLayoutGroup2, Definition.Fields["CurrCode"], new Currency(true, false, ""), false, true, HorizontalAlignment.Stretch);
            _currCode.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(CurrCode_EditValueChanged, this).Handler;
            // Currency cannot be edited or tabbed into here. It is filled from the chosen bank
            // account under Armenian localization, or from a base document.
            _currCode.IsTabStop = false;
            _currCode.IsEnabled = false;

            _summa = AddNumericControl(verticalLayoutGroup2, Definition.Fields["Summ"], true);
            _summa.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(Summa_EditValueChanged, this).Handler;

            _currExChngRate = AddExchangeRateControl(verticalLayoutGroup2, Definition.Fields["ExchangeRate"]);
            _currExChngRate.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(CurrExChngRate_EditValueChanged, this).Handler;

            _summaNCC = AddNumericControl(verticalLayoutGroup2, Definition.Fields["SummNCC"], true);
            _summaNCC.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(SummaNCC_EditValueChanged, this).Handler;

            LayoutGroupExt verticalLayoutGroup3 = AddLayoutGroup(null, LayoutGroupView.GroupBox, Orientation.Vertical);
            verticalLayoutGroup3.HorizontalAlignment = HorizontalAlignment.Stretch;
            // The partner group is handed the date, currency and both amount controls so its own
            // calculations can read them.
            _partnerContractContainer = AddPartnerContractGroupControls(verticalLayoutGroup3, (PartnerContractGroupDefinition)Definition.Fields["PartnerContractGroup"],
                _date, _currCode, _summa, _summaNCC, true, true, false, true, true);

            _secondSettlAcc = AddDropDownControl(verticalLayoutGroup3, Definition.Fields["SecondAcc"], new AccountInBanks(false, ""), false, true, HorizontalAlignment.Stretch);
            _secondSettlAcc.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(SecondSettlAcc_EditValueChanged, this).Handler;

            LayoutGroupExt verticalLayoutGroup4 = AddLayoutGroup(null, LayoutGroupView.GroupBox, Orientation.Vertical);
            verticalLayoutGroup4.HorizontalAlignment = HorizontalAlignment.Stretch;

            // The comment box offers the cached standard comment captions as choices.
            List<string> comments = TradeSettings.TradeCacheService.StandardComments.GetCaptionsList();
            _comment = AddComboBoxControl(verticalLayoutGroup4, Definition.Fields["Comment"], comments, HorizontalAlignment.Stretch);

            _owner = AddDropDownControl(verticalLayoutGroup4, Definition.Fields["Owner"], new UsersFilter(), false, true, HorizontalAlignment.Left);
            // The owner shows only a minimal-width code box with no comment text.
            _owner.CodeWidth = 12;
            _owner.ShowComment = false;
            _owner.InnerCodeEdit.Width = _owner.InnerCodeEdit.MinWidth;

            // For non-admin users, when the parameter denying access to other owners' documents is
            // on, the owner field is hidden. Its value is still set by OnNew and
            // LoadDataToControls.
            if (!Settings.LoginService.IsAdmin && Settings.ParametersService.DenyAccessToOtherOwnerDocs())
            {
                ((LayoutItemWithRequired)_owner.Parent).Visibility = Visibility.Collapsed;
            }
        }

        private void OperType_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            OperType_EditValueChanged();
        }

        /// <summary>
        /// Applies the layout for the current operation type. An empty code, or any code other than
        /// "1" or "2", leaves visibility as it is.
        /// </summary>
        private void OperType_EditValueChanged()
        {
            if (!string.IsNullOrWhiteSpace(_operType.Code))
            {
                if (_operType.Code == "1")
                {
                    // Partner mode: the second account is hidden, no longer required and cleared,
                    // so a hidden value is not kept on the document.
                    _partnerContractContainer.SetVisibility(Visibility.Visible);
                    ((LayoutItemWithRequired)_secondSettlAcc.Parent).Visibility = Visibility.Collapsed;
                    _secondSettlAcc.IsRequired = false;
                    _secondSettlAcc.Code = "";
                }
                else if (_operType.Code == "2")
                {
                    // Transfer mode: the partner section is hidden and its partner code cleared,
                    // while the second account becomes visible and required.
                    _partnerContractContainer.Visibility = Visibility.Collapsed;
                    _partnerContractContainer.SetVisibility(Visibility.Collapsed);
                    _partnerContractContainer.PartnerCode.Code = "";
                    ((LayoutItemWithRequired)_secondSettlAcc.Parent).Visibility = Visibility.Visible;
                    _secondSettlAcc.IsRequired = true;
                }
            }
        }

        /// <summary>
        /// Checks a newly chosen second account against the main account. If both are the same
        /// account, or their cached currencies differ, it warns and clears the second account.
        /// Clearing it re-enters this handler with an empty code, which the whitespace check
        /// ignores. A code not found in the cache is accepted without checks.
        /// </summary>
        private void SecondSettlAcc_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(_secondSettlAcc.Code))
            {
                AccountInBankCacheRow accountInBank2 = TradeSettings.TradeCacheService.AccountInBank.GetAccountInBankByCode(_secondSettlAcc.Code);
                if (accountInBank2 != null)
                {
                    if (_accountCode.Code == e.NewValue.ToString())
                    {
                        MessageBox.Show(TradeResources.SameAccounts, TradeResources.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
                        _secondSettlAcc.Code = "";
                    }
                    // The currency check runs only when the main account is set and found in the
                    // cache.
                    AccountInBankCacheRow accountInBank1 = default;
                    if (!string.IsNullOrWhiteSpace(_accountCode.Code))
                    {
                        accountInBank1 = TradeSettings.TradeCacheService.AccountInBank.GetAccountInBankByCode(_accountCode.Code);
                    }
                    if (accountInBank1 != null && accountInBank1.Curr != accountInBank2.Curr)
                    {
                        MessageBox.Show(TradeResources.DifferentCurrAccounts, TradeResources.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
                        _secondSettlAcc.Code = "";
                    }
                }
            }
        }

        /// <summary>
        /// Outside view mode, currency is always read-only. The rate and SummNCC are locked only
        /// for "AMD", where the rate is fixed at 1/1 and SummNCC mirrors the amount.
        /// </summary>
        protected override void SetControlsReadonly()
        {
            base.SetControlsReadonly();
            if (_viewMode == WindowViewMode.View)
                return;

            _currCode.IsReadOnly = true;
            _currExChngRate.IsReadOnly = _currCode.Code == "AMD";
            _summaNCC.IsReadOnly = !string.IsNullOrWhiteSpace(_currCode.Code) && _currCode.Code == "AMD";
        }

        private void SummaNCC_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            SummaNCC_EditValueChanged();
        }

        /// <summary>
        /// Derives the rate back from the two amounts when SummNCC changes: Rate = SummNCC / Summ *
        /// Base, rounded to 4 places. For example, Summ 100, SummNCC 48250 and Base 1 give Rate
        /// 482.5. A zero amount or zero base leaves the rate alone to avoid dividing by zero.
        /// </summary>
        private void SummaNCC_EditValueChanged()
        {
            if (_summa.Value != 0 && _currExChngRate.Base != 0)
            {
                _currExChngRate.Rate = (_summaNCC.Value / _summa.Value * _currExChngRate.Base).RoundAs(4);
                _currExChngRate.DoValidate();
            }
            ChangeSummaNCC();
        }

        /// <summary>
        /// Recomputes SummNCC from the amount, but only when the rate control validates. With no
        /// currency, "AMD" or an invalid currency, the rate and base become 1 and SummNCC copies
        /// the amount. Otherwise SummNCC = Summ * Rate / Base, rounded to 2 places: Summ 1000, Rate
        /// 5.25 and Base 100 give 52.50. The partner part sum is refreshed afterwards through
        /// ChangeSumma in every case.
        /// </summary>
        private void Summa_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (_currExChngRate.DoValidate())
            {
                if (string.IsNullOrWhiteSpace(_currCode.Code) || _currCode.Code == "AMD" || !_currCode.DoValidate())
                {
                    _currExChngRate.Rate = 1;
                    _currExChngRate.Base = 1;
                    _summaNCC.EditValue = _summa.EditValue;
                }
                else if (_currExChngRate.DoValidate() && _currExChngRate.Base != 0)
                {
                    _summaNCC.EditValue = (_summa.Value * _currExChngRate.Rate / _currExChngRate.Base).RoundAs(2);
                }
            }
            ChangeSumma();
        }

        /// <summary>
        /// A rate edit updates SummNCC with the same Summ * Rate / Base formula. It skips a zero
        /// amount and a zero base.
        /// </summary>
        private void CurrExChngRate_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (_currExChngRate.DoValidate())
            {
                if (_summa.Value != 0 && _currExChngRate.Base != 0)
                {
                    _summaNCC.EditValue = (_summa.Value * _currExChngRate.Rate / _currExChngRate.Base).RoundAs(2);
                }
            }
        }

        /// <summary>
        /// While false, a currency change skips the question about recalculating the amount. It is
        /// lowered around account and base-document values set from code in OnNew and
        /// CreateBasedOnDoc.
        /// </summary>
        private bool _isAskQuestionConfirmSummChange = true;
        /// <summary>
        /// Keeps SummNCC fixed across a currency change when the user agrees. SummNCC is captured
        /// before ChangedCurrCodeOrDate loads the new rate. The amount is then rebuilt as SummNCC *
        /// Base / Rate, rounded to 2 places: SummNCC 48250 at a new Rate 482.5 and Base 1 gives
        /// Summ 100.00. The question is asked only when the flag is on, the amount is non-zero and
        /// the currency is set and valid. The &amp;&amp; chain means the message box appears only
        /// after every earlier condition holds.
        /// </summary>
        private void CurrCode_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
                decimal summa = _summaNCC.Value;
                bool isAskQuestionConfirmSummChange = false;
                if (_isAskQuestionConfirmSummChange
                    && _summa.Value!=0
                    && !string.IsNullOrWhiteSpace(_currCode.Code)
                    && _currCode.DoValidate()
                    && MessageBox.Show(TradeResources.ConfirmSummChange, Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) == MessageBoxResult.Yes)
                {
                    isAskQuestionConfirmSummChange = true;
                }

                ChangedCurrCodeOrDate();
                if (isAskQuestionConfirmSummChange && _currExChngRate.Rate != 0)
                {
                    _summa.EditValue = (summa * _currExChngRate.Base / _currExChngRate.Rate).RoundAs(2);
                }
        }

        /// <summary>
        /// An invalid or empty date moves focus back to the date and shows the empty-date warning.
        /// </summary>
        private void Date_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (!_date.DoValidate() || !_date.EditValue.HasValue)
            {
                ControlsHelper.SetFocus(_date, true);
                MessageBox.Show(CommonResources.ValidateEmptyDate, Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Sets up a new or copied document. When the date still holds the default constant, or the
        /// window is copying, the date becomes the host's current date and the rate is reloaded for
        /// it. Otherwise the rate is derived from the amounts already present. The owner is always
        /// set to the logged-in user, and focus goes to the date.
        /// </summary>
        protected override void OnNew()
        {
            base.OnNew();
            if ( _date.EditValue == QuataVik.SME.Common.Constants.Common.DefaultDate|| _viewMode == WindowViewMode.Copy)
            {
                _date.EditValue = Settings.HostingEnvironment.CurrentDate;
                ChangedCurrCodeOrDate();
            }
            else
            {
                SummaNCC_EditValueChanged();
            }

            // Only a freshly created document gets mode "1" and a default settlement account. The
            // recalculation question is muted while the account is assigned, because the account
            // can change the currency.
            if (_viewMode == WindowViewMode.NewCreate)
            {
                _operType.Code = "1";
                if (string.IsNullOrWhiteSpace(_accountCode.Code))
                {
                    _isAskQuestionConfirmSummChange = false;
                    _accountCode.Code = TradeSettings.TradeCacheService.AccountInBank.GetDefaultSettlementAccount(false);
                    _isAskQuestionConfirmSummChange = true;
                    // If a base document is attached and the account's currency differs from the
                    // base document's currency, the default account is dropped so the user picks a
                    // matching one.
                    if (BaseDocument is not null && _currCode.Code != BaseDocument.CurrCode)
                    {
                        _accountCode.Code = string.Empty;
                    }
                }
            }
            _owner.Code = Settings.LoginService.UserName;
            _setFocusOnActivation = _date;
        }

        /// <summary>
        /// Offering a new document after saving is allowed only while the document carries no
        /// internet bank transaction key.
        /// </summary>
        protected override bool AllowNewAfterSave()
        {
            return (PO as BankInOutBase).IBKey == null;
        }

        /// <summary>
        /// After saving, the next document starts without a base document and with both amounts at
        /// zero.
        /// </summary>
        protected override void OnNewAfterSave()
        {
            base.OnNewAfterSave();
            _baseDocumentControl.KeyValue = Guid.Empty;
            _summa.EditValue = 0.0m;
            _summaNCC.EditValue = 0.0m;
        }

        /// <summary>
        /// Editing starts with focus on the document number. The partner debt remainder is
        /// recalculated.
        /// </summary>
        protected override void OnEdit()
        {
            base.OnEdit();
            _setFocusOnActivation = _docNum;
            if (_operType.Code == "1")
            {
                _partnerContractContainer.CalculatePartDebtRem(false);
            }
            _partnerContractContainer.CalculatePartDebtRem(false);
        }

        /// <summary>
        /// After the base class fills the controls, reapplies the operation-type layout and
        /// restores the base document. The _baseISN field is written directly rather than through
        /// BaseISN, so loading never asks whether to refill from the base. An unsaved document with
        /// a base, outside copy mode, is filled from that base at this point. The jump-to
        /// parameters are then refreshed for the loaded document.
        /// </summary>
        protected override void LoadDataToControls()
        {
            base.LoadDataToControls();
            OperType_EditValueChanged();
            _baseISN = (PO as TradeDocument).BaseISN;
            if (_baseISN == Guid.Empty)
                BaseDocument = null;
            else
                BaseDocument = (TradeDocument)Settings.DocumentService.Load(_baseISN, true, false);

            _owner.Code = (PO as TradeDocument).Owner;
            if (_baseISN != Guid.Empty && (PO as BankInOutBase).StoredInDb==false && _viewMode != WindowViewMode.Copy)
            {
                CreateBasedOnDoc();
            }
            _partnerContractContainer.ValueChangedForLoadDoc();
            // Jump-to parameters: the document type padded to two digits, a date range of the
            // document date alone, and the document's ISN as the row to select.
            _barButtonJumpTo.PropertyWithValues = new List<PropertyWithValue>(4)
                        {
                            new("DocTypeParam", PO.POType.ToString().PadLeft(2, '0')),
                            new("StartDate", ((Document)PO).DocDate.ToString()),
                            new("EndDate", ((Document)PO).DocDate.ToString()),
                            new("SelectedRowDocISN", PO.ISN.ToString()),
                        };
        }

        /// <summary>
        /// Writes the selected base document ISN into the document after the base class has filled
        /// the rest.
        /// </summary>
        protected override void FillDocument(StoreRequest sr)
        {
            base.FillDocument(sr);
            (PO as TradeDocument).BaseISN = BaseISN;
        }

        /// <summary>
        /// Validates the main account and, under Armenian localization, copies its cached currency
        /// into the currency control. The currency becomes empty when the account is empty or not
        /// found. The same-account check applies only when the document type is 4, while the
        /// currency check against the second account applies to every type. Either failure warns
        /// and clears the account.
        /// </summary>
        private void AccountCode_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            var curr = string.Empty;
            if (!string.IsNullOrWhiteSpace(_accountCode.Code))
            {
                AccountInBankCacheRow accountInBank1 = TradeSettings.TradeCacheService.AccountInBank.GetAccountInBankByCode(_accountCode.Code);
                if (accountInBank1 != null)
                {
                    curr = accountInBank1.Curr;
                    if (PO.POType == 4 && _secondSettlAcc != null && _secondSettlAcc.Code == e.NewValue.ToString())
                    {
                        MessageBox.Show(TradeResources.SameAccounts, TradeResources.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
                        _accountCode.Code = "";
                    }
                    AccountInBankCacheRow accountInBank2 = null;
                    // _secondSettlAcc is created later in ConstructUI, so it can still be null
                    // when this handler first runs.
                    if (_secondSettlAcc != null && !string.IsNullOrWhiteSpace(_secondSettlAcc.Code))
                    {
                        accountInBank2 = TradeSettings.TradeCacheService.AccountInBank.GetAccountInBankByCode(_secondSettlAcc.Code);
                    }
                    if (accountInBank2 != null && accountInBank2.Curr != accountInBank1.Curr)
                    {
                        MessageBox.Show(TradeResources.DifferentCurrAccounts, TradeResources.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
                        _accountCode.Code = "";
                    }
                }
            }

            if (Settings.Localization == Localizations.Armenia)
            {
                _currCode.Code = curr;
            }
            // Validation runs even outside Armenian localization, where the currency is left as it
            // was.
            _currCode.DoValidate();
        }


        /// <summary>
        /// Sets the rate for the current currency and date. No currency, "AMD" or an invalid
        /// currency gives a fixed 1/1 rate, a SummNCC copied from the amount, and locks on both.
        /// Otherwise the rate and base are fetched from the trade service for that date and both
        /// fields become editable. A failed fetch, or an invalid date raised as ASException, goes
        /// to the error handler and leaves the previous rate in place.
        /// </summary>
        private void ChangedCurrCodeOrDate()
        {
            if (string.IsNullOrWhiteSpace(_currCode.Code) || _currCode.Code == "AMD" || !_currCode.DoValidate())
            {
                _currExChngRate.IsReadOnly = true;
                _currExChngRate.Rate = 1;
                _currExChngRate.Base = 1;
                _summaNCC.EditValue = _summa.EditValue;
                _summaNCC.IsReadOnly = true;
            }
            else
            {
                try
                {
                    if (_date.DoValidate())
                    {
                        var exchangeRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code, _date.EditValue.Value);
                        _currExChngRate.Rate = exchangeRate.Rate;
                        _currExChngRate.Base = exchangeRate.Base;
                    }
                    else
                    {
                        throw new ASException(CommonResources.ValidateEmptyDate);
                    }
                }
                catch (Exception ex) { Settings.ErrorHandler(ex, true); }
                _summaNCC.IsReadOnly = false;
                _currExChngRate.IsReadOnly = false;
            }
            _currExChngRate.DoValidate();
        }



        /// <summary>
        /// Validates the amount and, in partner mode, has the partner section recalculate its part
        /// sum.
        /// </summary>
        private void ChangeSumma()
        {
            _summa.DoValidate();
            if (_operType.Code == "1")
            {
                _partnerContractContainer.CalculatePartSumma(0.0m);
            }
        }
        /// <summary>
        /// Same as ChangeSumma, but validates SummNCC.
        /// </summary>
        private void ChangeSummaNCC()
        {
            _summaNCC.DoValidate();
            if (_operType.Code == "1")
            {
                _partnerContractContainer.CalculatePartSumma(0.0m);
            }
        }

        /// <summary>
        /// The jump-to and both journal buttons follow the same enabled state as the base report
        /// buttons.
        /// </summary>
        protected override void SetReportBarButtonsEnable(bool isEnabled)
        {
            base.SetReportBarButtonsEnable(isEnabled);
            _barButtonJumpTo.IsEnabled = isEnabled;
            _barButtonPartnerOperationJournal.IsEnabled = isEnabled;
            _barButtonBankOperationJournal.IsEnabled = isEnabled;
        }
        /// <summary>
        /// After the base class handles it, asks the helper to create a child document of the
        /// requested type from this document's ISN.
        /// </summary>
        protected override void CreateChildDocument(short childDocType, T baseDoc)
        {
            base.CreateChildDocument(childDocType, baseDoc);
            CreateBasedOnDocHelper.CreateDocument((DocumentTypeSE)childDocType, PO.ISN, DVPID);
        }
        /// <summary>
        /// Opens the base-document journal as a dialog at the drop-down's position. Closing the
        /// dialog without a choice cancels the drop-down.
        /// </summary>
        private void BaseDocumentControl_ClickDropDown(object sender, DropDownControlEventArgs e)
        {
            var doc = ((DocumentsJournal)e.DataView);
            doc.DialogTop = e.Top;
            doc.DialogLeft = e.Left;
            if (!e.DataView.ShowDialog())
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// A null key is stored as Guid.Empty. Going through the BaseISN setter loads the document
        /// and may offer to refill from it.
        /// </summary>
        private void BaseDocumentControl_EditKeyValueChanged(object sender, EditKeyValueChangedEventArgs e)
        {
            BaseISN = e.KeyValue != null ? (Guid)e.KeyValue : Guid.Empty;
        }
        /// <summary>
        /// The clear button resets the key to empty and revalidates the control.
        /// </summary>
        private void BaseDocumentDelete_Click(object sender, EditKeyValueChangedEventArgs e)
        {
            _baseDocumentControl.KeyValue = Guid.Empty;
            _baseDocumentControl.DoValidate();
        }
        /// <summary>
        /// Opens the linked base document read-only. Nothing happens when no base is set.
        /// </summary>
        private void BaseDocumentSearch_Click(object sender, EditKeyValueChangedEventArgs e)
        {
            if (BaseISN != Guid.Empty)
                Settings.DocumentService.ShowWindow(BaseISN, WindowViewMode.View, -1);
        }

        private TradeDocument _baseDocument;
        /// <summary>
        /// Setting the base document also updates the picker's text with its description, or clears
        /// the text for null.
        /// </summary>
        private TradeDocument BaseDocument
        {
            set
            {
                _baseDocument = value;
                if (_baseDocument == null)
                {
                    _baseDocumentControl.Text = "";
                    return;
                }
                _baseDocumentControl.Text = DocumentHelpers.GetDocumentDescription(_baseDocument);
            }
            get => _baseDocument;
        }

        private Guid _baseISN = Guid.Empty;
        /// <summary>
        /// Reacts only when the ISN actually changes, so choosing the same base again neither
        /// reloads it nor asks again. An empty ISN clears the base. Any other ISN loads the
        /// document and asks whether to fill the form from it.
        /// </summary>
        private Guid BaseISN
        {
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
                        BaseDocument = (TradeDocument)Settings.DocumentService.Load(_baseISN, true, false);
                        if (MessageBox.Show(TradeResources.FillUsingBaseQ, Settings.ProgramName,
                            MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) == MessageBoxResult.Yes)
                        {
                            CreateBasedOnDoc();
                        }
                    }
                }
            }
            get => _baseISN;
        }

        /// <summary>
        /// Copies values from BaseDocument into the form, which must be non-null. The comment is
        /// taken first and may be replaced by a payment order's payment aim. The recalculation
        /// question is muted while the account is set. Type 4 and 5 bases supply an account only
        /// across directions: a type 5 base into a type 4 document, or a type 4 base into any other
        /// document. A type 8 base supplies the account matching its supplier settlement account,
        /// if it is cached.
        /// </summary>
        private void CreateBasedOnDoc()
        {
            _comment.EditValue = BaseDocument.Comment;
            _isAskQuestionConfirmSummChange = false;

            if (BaseDocument.POType != (short)DocumentTypeSE.MTBill)
            {
                if (BaseDocument.POType == 1)
                {
                    PayOrder payOrder = (PayOrder)BaseDocument;
                    _accountCode.Code = payOrder.AccountInBankCode;
                    _comment.EditValue = payOrder.PaymentAim;
                }
                else if (BaseDocument.POType == 4 || BaseDocument.POType == 5)
                {
                    if (PO.POType == 4)
                    {
                        if (BaseDocument.POType == 5)
                        {
                            BankOut bankOut = (BankOut)BaseDocument;
                            _accountCode.Code = bankOut.AccountInBankCode;
                        }
                    }
                    else if (BaseDocument.POType == 4)
                    {
                        BankIn bankIn = (BankIn)BaseDocument;
                        _accountCode.Code = bankIn.AccountInBankCode;
                    }
                }
                else if (BaseDocument.POType == 8)
                {
                    MTInvoice mtInvoice = (MTInvoice)BaseDocument;
                    if (!string.IsNullOrWhiteSpace(mtInvoice.SupplierSettlAcc))
                    {
                        AccountInBankCacheRow accountInBank1 = TradeSettings.TradeCacheService.AccountInBank.GetAccountInBankBySettlementAccount(mtInvoice.SupplierSettlAcc);
                        if (accountInBank1 != null)
                        {
                            _accountCode.Code = accountInBank1.Code;
                        }
                    }
                }
                _isAskQuestionConfirmSummChange = true;
                // Type 29 bases do not supply currency or rate, so the form keeps its own. Both
                // amounts are still copied.
                if (BaseDocument.POType != 29)
                {
                    _currCode.Code = BaseDocument.CurrCode;
                    _currExChngRate.Rate = BaseDocument.ExchangeRate.Rate;
                    _currExChngRate.Base = BaseDocument.ExchangeRate.Base;
                }
                _summaNCC.EditValue = BaseDocument.SummNCC;
                _summa.EditValue = BaseDocument.Summ;

                // The partner and contract are copied only in partner mode, since mode "2" hides
                // them.
                if (_operType.Code == "1")
                {
                    _partnerContractContainer.PartnerCode.Code = BaseDocument.PartnerContractGroup.PartnerCode;
                    _partnerContractContainer.Contract.Code = BaseDocument.PartnerContractGroup.ContractCode;
                }
            }
            else
            {
                // Bill bases are converted into "AMD" at the bill's rate: Summ = SummaCredit *
                // Rate / Base, rounded to 2 places. A credit of 100 at Rate 482.5 and Base 1 gives
                // 48250.00. SummNCC equals the amount, and the partner and contract are copied
                // regardless of mode. With a non-zero base, SummaCredit must have a value, because
                // .Value is read from the nullable product.
                var mtBill = (MTBill)BaseDocument;
                _isAskQuestionConfirmSummChange = true;
                _currCode.Code = "AMD";
                _currExChngRate.Rate = BaseDocument.ExchangeRate.Rate;
                _currExChngRate.Base = BaseDocument.ExchangeRate.Base;
                if (BaseDocument.ExchangeRate.Base != 0)
                {
                    _summa.EditValue = ((mtBill.SummaCredit * BaseDocument.ExchangeRate.Rate) / BaseDocument.ExchangeRate.Base).Value.RoundAs(2);
                }
                else
                {
                    _summa.EditValue = mtBill.SummaCredit;
                }
                _summaNCC.EditValue = _summa.EditValue;
                _partnerContractContainer.PartnerCode.Code = mtBill.PartnerContractGroup.PartnerCode;
                _partnerContractContainer.Contract.Code = mtBill.PartnerContractGroup.ContractCode;
            }
        }
        private ReportBarButtonItem _barButtonJumpTo;
        private ReportBarButtonItem _barButtonPartnerOperationJournal;
        private ReportBarButtonItem _barButtonBankOperationJournal;
        /// <summary>
        /// The sub-items are created up front because AddItemsToRibbon passes them by ref when
        /// adding buttons.
        /// </summary>
        private BarSubItem _barSubItemActions = new BarSubItem();
        private BarSubItem _barSubItemJournals = new BarSubItem();
        /// <summary>
        /// Reads _barButtonJumpTo and _barSubItemJournals, so AddItemsToRibbon must have run first
        /// or the jump-to button is still null.
        /// </summary>
        protected override void AddToolbarItems()
        {
            base.AddToolbarItems();
            Ribbon.ToolbarItemLinks.Add(_barButtonJumpTo.ConvertForToolbar("t_doc_JumpTo_16.svg"));
            Ribbon.ToolbarItemLinks.Add(_barSubItemJournals.ConvertForToolbar("t_report_16.svg"));
        }
        /// <summary>
        /// The action and report page groups are created first, because the buttons are added into
        /// those groups by ref.
        /// </summary>
        protected override void AddItemsToRibbon()
        {
            base.AddItemsToRibbon();
            CreateRibbonPageGroupActions();
            CreateRibbonPageGroupReports();

            _barButtonJumpTo = new ReportBarButtonItem(DataProviderTypeSE.AllDocumentsJournal.Value, false, CommonResources.JumpTo, null,
                "doc_JumpTo_16.svg", "doc_JumpTo_32.svg");
            _barButtonJumpTo.AddInBarSubItem(ref _ribbonPageGroupActions, ref _barSubItemActions);

            _barButtonPartnerOperationJournal = new ReportBarButtonItem(DataProviderTypeSE.PartOpJournal.Value, false, TradeResources.PartnerOp, null, "report_16.svg", "report_32.svg");
            _barButtonPartnerOperationJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);
            _barButtonBankOperationJournal = new ReportBarButtonItem(DataProviderTypeSE.BankOperations.Value, false, TradeResources.BankOp, null, "report_16.svg", "report_32.svg");
            _barButtonBankOperationJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);
        }
        /// <summary>
        /// Refreshes each report button's parameters from the current document. Jump-to matches
        /// LoadDataToControls. The partner journal also passes ShowLinks as bool text ("True").
        /// </summary>
        protected override void SetReportBarButtonsProperties()
        {
            base.SetReportBarButtonsProperties();
            _barButtonJumpTo.PropertyWithValues = new List<PropertyWithValue>(4)
                {
                    new("DocTypeParam", PO.POType.ToString().PadLeft(2, '0')),
                    new("StartDate", ((Document)PO).DocDate.ToString()),
                    new("EndDate", ((Document)PO).DocDate.ToString()),
                    new("SelectedRowDocISN", PO.ISN.ToString()),
                };
            _barButtonPartnerOperationJournal.PropertyWithValues = new List<PropertyWithValue>(3)
                {
                    new("DocISN", PO.ISN.ToString()),
                    new("AdditionalCaption", GetReportsAdditionalCaption()),
                    new PropertyWithValue("ShowLinks", true.ToString()),
                };

            _barButtonBankOperationJournal.PropertyWithValues = new List<PropertyWithValue>(2)
                {
                    new("DocISN", PO.ISN.ToString()),
                    new("AdditionalCaption", GetReportsAdditionalCaption()),
                };
        }

        /// <summary>
        /// For the internet bank transactions panel, the document's transaction key is fetched from
        /// the API once, when missing, and kept on the document before updating the panel. Every
        /// other panel goes to the base class.
        /// </summary>
        protected override void UpdateDataViewPanel(DataViewPanel dvp)
        {
            if (dvp.IdvName() == "InternetBank_Transactions")
            {
                if ((PO as BankInOutBase).IBKey == null)
                {
                    (PO as BankInOutBase).IBKey = Settings.CreateApiClient().InternetBank.GetIBTransactionKey(PO.ISN);
                }
                dvp.Update((PO as BankInOutBase).IBKey);
            }
            else
                base.UpdateDataViewPanel(dvp);
        }

        /// <summary>
        /// Maps field names to their controls, with the partner, contract and part-sum names
        /// resolving to controls inside the partner section. Names not listed, including the
        /// operation type, second account, rate and owner, return null.
        /// </summary>
        protected override Control ControlByName(string name)
        {
            switch (name)
            {
                case "Date": return _date;
                case "DocNum": return _docNum;
                case "AccountCode": return _accountCode;
                case "CurrCode": return _currCode;
                case "Summ": return _summa;
                case "SummNCC": return _summaNCC;
                case "PartnerCode": return _partnerContractContainer.PartnerCode;
                case "Contract": return _partnerContractContainer.Contract;
                case "SummaPart": return _partnerContractContainer.SummaPart;
                case "Comment": return _comment;
                default: return null;
            }
        }
    }
}
