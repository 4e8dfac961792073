/*
 * Drives the editing window for a payment order, where the user picks a payer bank account,
 * currency and exchange rate, amounts in the document currency and in the national currency, a
 * receiver partner and account, and an optional base document. ConstructUI builds the controls and
 * wires their change handlers, and those handlers keep related fields in step. The payer account
 * sets the currency, the currency sets the rate, and the rate and the two amounts recompute one
 * another. The base-document picker can copy the amount, partner, contract and comment from a
 * loaded trade document. FillDocument and BeforeStore write the window state back to the PayOrder
 * and check the receiver account key before any non-draft save.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using DevExpress.Xpf.Bars;
using System.Diagnostics.CodeAnalysis;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.LayoutControl;
using System.Windows;
using System.Windows.Controls;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Trade.Common.PersistableObject;
using QuataVik.SME.Common.Constants;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Common;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core.UI.HelpClasses;
using LayoutGroup = DevExpress.Xpf.LayoutControl.LayoutGroup;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using Resources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;
using ReceiverLegalStatusTypeSE = QuataVik.SME.Common.SmartEnums.ReceiverLegalStatusTypeSE;
using CommonResources = QuataVik.SME.Common.Resources;
namespace QuataVik.SME.Trade.UI.Documents;

[DocumentWindow(1)]
public class PayOrderWindow : TradeDocumentWindow<PayOrder>
{
    /// <summary>
    /// Default and minimum window sizes that the base window class reads through these overrides.
    /// </summary>
    protected override double WidthValue => 790;
    protected override double HeightValue => 630;
    protected override double MinWidthValue => 590;
    protected override double MinHeightValue => 280;

    public PayOrderWindow()
    { }

    public PayOrderWindow(PayOrder doc)
        : base(doc)
    { }

    /// <summary>
    /// Picker for the optional base document; its text is kept in step by the BaseDocument setter.
    /// </summary>
    private DropDownCommentControl _baseDocumentControl;
    private DropDownControl _docOwner;
    private TextEditExt _payerName;
    private TextEditExt _payerTaxCode;
    private TextEdit _payerBankCaption;
    private DropDownControl _payerSettlAcc;
    private DropDownControl _currCode;
    private ExchangeRateControl _currExChngRate;
    private PopupCalcEditExt _summa;
    private PopupCalcEditExt _summaNCC;
    private InfoMessageControl _summaValueSpellInfo;
    private InfoMessageControl _summaNCCValueSpellInfo;
    private PartnerContractGroupControls _partnerContractContainer;
    private TextEditExt _receiverName;
    private TextEditExt _receiverTaxCode;
    private DropDownControl _receiverLegalStatus;
    private TextEdit _receiverBankCaption;
    private DropDownControl _receiverSettlAcc;
    private ComboBoxEditExt _paymentAim;
    /// <summary>
    /// Shared empty-partner data view for the receiver account picker; PartnerCodeEditValueChanged
    /// restores it when no valid partner is chosen.
    /// </summary>
    private PartnerAccountInBank _partnerAccountInBank;

    /// <summary>
    /// Unit and cent captions passed to STOC when the document-currency amount is spelled out;
    /// ChangedCurrCodeOrDate and Summa_EditValueChanged refill them.
    /// </summary>
    private string _currCodeUnitCaption = " ";
    private string _currCodeCentCaption = " ";
    /// <summary>
    /// Code of the payer's account-in-bank row, set by PayerSettlAcc_EditValueChanged and written
    /// to PO.AccountInBankCode in FillDocument.
    /// </summary>
    private string _docAccountInBankCode = "";

    /// <summary>
    /// Backing field of BaseISN; LoadDataToControls writes it directly so that loading a document
    /// does not raise the fill-from-base question.
    /// </summary>
    private Guid _baseISN = Guid.Empty;
    /// <summary>
    /// While false, CurrCode_EditValueChanged skips the question about converting the amount; OnNew
    /// clears it while it sets the default payer account, because that handler changes the currency
    /// code.
    /// </summary>
    private bool _isAskQuestionConfirmSummChange = true;
    private TradeDocument _baseDocument;
    /// <summary>
    /// Setting this also refreshes the base-document control text, using DocumentHelpers'
    /// description, or clears the text when null.
    /// </summary>
    public TradeDocument BaseDocument
    {
        get { return _baseDocument; }
        set
        {
            _baseDocument = value;
            if (_baseDocument == null)
            {
                _baseDocumentControl.Text = "";
            }
            else
            {
                _baseDocumentControl.Text = DocumentHelpers.GetDocumentDescription(_baseDocument);
            }
        }
    }

    /// <summary>
    /// When set, the window does not offer a new document after saving, and UpdateDataViewPanel
    /// refreshes only these IDs in the panel.
    /// </summary>
    public List<object> ImpTransIDUpdateList { [ExcludeFromCodeCoverage] get; [ExcludeFromCodeCoverage] set; }
    #region UI

    protected override void ConstructUI()
    {
        base.ConstructUI();

        // The first group holds the date and number; later groups hold payer and currency,
        // amounts, receiver, and aim with owner.
        var topGroup1 = AddLayoutGroup(null);

        _date = AddDateControl(topGroup1, Definition.Fields["DocDate"]);
        _date.Margin = new Thickness(0, 0, 10, 0);
        // Date changes only raise a warning when the date is empty or invalid; the rate is fetched
        // again only when the currency changes.
        _date.EditValueChanged += Date_EditValueChanged;

        _docNum = AddButtonEditControl(topGroup1, Definition.Fields["DocNum"]);
        _docNum.AllowMagicButton = true;
        _docNum.MagicToolTip = CommonResources.DocNextNumbers;
        _docNum.MagicClick += DocNum_MagicClick;
        _docNum.EditValueChanged += DocNum_EditValueChanged;

        var topGroup2 = AddLayoutGroup(null, orientation: Orientation.Vertical);
        topGroup2.HorizontalAlignment = HorizontalAlignment.Stretch;

        // Journal used as the base-document picker, opened on the first allowed base document type
        // and filtered to draft-or-processed state.
        DocumentsJournal dpesds = new DocumentsJournal(this, ReportTypesSE.AllDocument, Definition.BaseDocTypes, false)
        {
            DocType = Definition.BaseDocTypes.First().ToString(),
            DocState = DocumentStateSE.DraftOrProcessed.ValueUI
        };

        _baseDocumentControl = AddDropDownCommentControl(topGroup2, CommonResources.BaseDoc, false, dpesds, horizontalAlignment: HorizontalAlignment.Stretch);
        _baseDocumentControl.ShowClearButton = true;
        _baseDocumentControl.ShowSearchButton = true;
        // Text is not typed; the value comes only from the journal dialog through
        // EditKeyValueChanged.
        _baseDocumentControl.IsTextEditable = false;
        _baseDocumentControl.ClickDropDown += BaseDocumentControl_ClickDropDown;
        _baseDocumentControl.EditKeyValueChanged += BaseDocumentControl_EditKeyValueChanged;
        _baseDocumentControl.BtnClearClicked += BaseDocumentDelete_Click;
        _baseDocumentControl.BtnSearchClicked += BaseDocumentSearch_Click;

        _payerName = AddStringControl(topGroup2, Definition.Fields["PayerName"]);

        LayoutGroupExt group1 = AddLayoutGroup(topGroup2);
        group1.VerticalAlignment = VerticalAlignment.Top;
        group1.HorizontalAlignment = HorizontalAlignment.Stretch;

        _payerSettlAcc = AddDropDownControl(group1, Definition.Fields["PayerSettlAcc"], new AccountInBanks(), true);
        _payerSettlAcc.ShowComment = false;
        // Value checking is off, so codes not found in the list are accepted here; BeforeStore
        // checks the receiver account key instead.
        _payerSettlAcc.CheckValue = false;
        _payerSettlAcc.EditValueChanged += PayerSettlAcc_EditValueChanged;

        _payerBankCaption = AddStringControl(group1, TradeResources.Bank, false, 50);
        _payerBankCaption.IsTabStop = false;

        _payerTaxCode = AddStringControl(topGroup2, Definition.Fields["PayerTaxCode"]);

        _currCode = AddDropDownControl(topGroup2, Definition.Fields["CurrCode"], new Currency(), horizontalAlignment: HorizontalAlignment.Stretch);
        _currCode.EditValueChanged += CurrCode_EditValueChanged;

        _currExChngRate = AddExchangeRateControl(topGroup2, Definition.Fields["ExchangeRate"]);
        _currExChngRate.EditValueChanged += CurrExChngRate_EditValueChanged;

        var bottomGroup1 = AddLayoutGroup(null, orientation: Orientation.Horizontal, header: CommonResources.Summa);
        bottomGroup1.HorizontalAlignment = HorizontalAlignment.Stretch;

        _summa = AddNumericControl(bottomGroup1, Definition.Fields["Summ"], true);
        _summa.EditValueChanged += Summa_EditValueChanged;
        _summaValueSpellInfo = AddInfoMessageControl(bottomGroup1, "", "");
        _summaValueSpellInfo.MessageTitle = CommonResources.SummaInWords;

        _summaNCC = AddNumericControl(bottomGroup1, Definition.Fields["SummNCC"], true);
        _summaNCC.EditValueChanged += SummaNCC_EditValueChanged;
        _summaNCCValueSpellInfo = AddInfoMessageControl(bottomGroup1, "", "");
        _summaNCCValueSpellInfo.MessageTitle = CommonResources.SummaInWords;

        var bottomGroup2 = AddLayoutGroup(null, orientation: Orientation.Vertical);
        bottomGroup2.HorizontalAlignment = HorizontalAlignment.Stretch;

        // The partner/contract group gets the date, currency and both amount controls so it can
        // compute its own partner sums and debt remainders from them.
        _partnerContractContainer = AddPartnerContractGroupControls(bottomGroup2, (PartnerContractGroupDefinition)Definition.Fields["PartnerContractGroup"], _date, _currCode, _summa, _summaNCC);
        _partnerContractContainer.PartnerCodeEditValueChanged += PartnerCodeEditValueChanged;
        _partnerContractContainer.PartnerCodeEditAdditionalValueChanged += PartnerCode_EditAdditionalValueChanged;

        _receiverName = AddStringControl(bottomGroup2, Definition.Fields["ReceiverName"]);

        LayoutGroupExt group2 = AddLayoutGroup(bottomGroup2);
        group2.VerticalAlignment = VerticalAlignment.Top;
        group2.HorizontalAlignment = HorizontalAlignment.Stretch;

        // Starts with an empty partner code; PartnerCodeEditValueChanged swaps in a
        // partner-specific view when a valid partner is picked.
        _partnerAccountInBank = new PartnerAccountInBank("");
        _receiverSettlAcc = AddDropDownControl(group2, Definition.Fields["ReceiverSettlAcc"], _partnerAccountInBank);
        _receiverSettlAcc.ShowComment = false;
        _receiverSettlAcc.CheckValue = false;
        _receiverSettlAcc.EditValueChanged += ReceiverSettlAcc_EditValueChanged;

        _receiverBankCaption = AddStringControl(group2, TradeResources.Bank, false, 50);
        _receiverBankCaption.IsTabStop = false;

        _receiverTaxCode = AddStringControl(bottomGroup2, Definition.Fields["ReceiverTaxCode"]);
        // A receiver tax code change sets the legal status; see ReceiverTaxCodeEditValueChanged.
        _receiverTaxCode.EditValueChanged += ReceiverTaxCode_EditValueChanged;

        _receiverLegalStatus = AddSmartEnumDropDownControl(bottomGroup2, Definition.Fields["ReceiverLegalStatus"], horizontalAlignment: HorizontalAlignment.Stretch);

        var bottomGroup3 = AddLayoutGroup(null, orientation: Orientation.Vertical);
        bottomGroup3.HorizontalAlignment = HorizontalAlignment.Stretch;

        _paymentAim = AddComboBoxControl(bottomGroup3, Definition.Fields["PaymentAim"], TradeSettings.TradeCacheService.StandardComments.GetCaptionsList());

        _docOwner = AddDropDownControl(bottomGroup3, Definition.Fields["Owner"], new UsersFilter());
        _docOwner.CodeWidth = 12;
        _docOwner.ShowComment = false;
        _docOwner.InnerCodeEdit.Width = _docOwner.InnerCodeEdit.MinWidth;

        // A non-admin user who is denied access to other owners' documents does not see the owner
        // field at all.
        if (!Settings.LoginService.IsAdmin && QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.DenyAccessToOtherOwnerDocs(Settings.ParametersService))
        {
            ((LayoutItemWithRequired)_docOwner.Parent).Visibility = Visibility.Collapsed;
        }

        _payerSettlAcc.InnerCodeEdit.MaskType = MaskType.RegEx;
        // Limits account codes to 1 to N digits, where N is the data view's value member length; a
        // length of 16 gives the pattern \d{1,16}.
        _payerSettlAcc.InnerCodeEdit.Mask = "\\d{1,"+ _payerSettlAcc.DataView.ValueMemberLength() + "}";
        _payerSettlAcc.InnerCodeEdit.MaskShowPlaceHolders = false;
        _receiverSettlAcc.InnerCodeEdit.MaskType = MaskType.RegEx;
        _receiverSettlAcc.InnerCodeEdit.Mask = "\\d{1,"+ _receiverSettlAcc.DataView.ValueMemberLength() + "}";
        _receiverSettlAcc.InnerCodeEdit.MaskShowPlaceHolders = false;
    }

    #endregion

    #region Основные методы окна

    /// <summary>
    /// Fills defaults for a new document: today's date, the current user as owner, and the company
    /// name and tax code unless in wizard view.
    /// </summary>
    protected override void OnNew()
    {
        base.OnNew();

        _date.EditValue = Settings.HostingEnvironment.CurrentDate;
        _docOwner.Code = Settings.LoginService.UserName;
        if (_viewMode != WindowViewMode.WizardView)
        {
            _payerName.EditValue = ParametersExtensions.CompanyName(Settings.ParametersService);
            _payerTaxCode.EditValue = ParametersExtensions.TaxCode(Settings.ParametersService);
        }

        // Picks the default settlement account only when none is set yet; asking about amount
        // conversion is switched off meanwhile, since this assignment changes the currency.
        if (String.IsNullOrWhiteSpace(_payerSettlAcc.Code))
        {
            _isAskQuestionConfirmSummChange = false;
            _payerSettlAcc.Code = TradeSettings.TradeCacheService.AccountInBank.GetDefaultSettlementAccount(true);
            _isAskQuestionConfirmSummChange = true;
            // If a base document exists in a different currency than the one the default account
            // gave, the account is cleared again so the user picks a matching one.
            if (BaseDocument != null)
            {
                if (_currCode.Code != BaseDocument.CurrCode)
                {
                    _payerSettlAcc.Code = string.Empty;
                }
            }
        }
    }

    /// <summary>
    /// Returns true only when ImpTransIDUpdateList has not been set.
    /// </summary>
    protected override bool AllowNewAfterSave()
    {
        return ImpTransIDUpdateList == null;
    }

    [ExcludeFromCodeCoverage]
    protected override void OnNewAfterSave()
    {
        // A fresh PayOrder is assigned before the base reset, and the amounts and owner are set
        // again afterwards.
        PO = new PayOrder();
        base.OnNewAfterSave();

        _summa.EditValue = 0M;
        _summaNCC.EditValue = 0M;
        _docOwner.Code = Settings.LoginService.UserName;
    }

    protected override void OnEdit()
    {
        base.OnEdit();
        // Focus goes to the document number and the partner debt remainder is recomputed; the
        // false argument is passed as is to CalculatePartDebtRem.
        _setFocusOnActivation = _docNum;
        _partnerContractContainer.CalculatePartDebtRem(false);
    }

    protected override void LoadDataToControls()
    {
        base.LoadDataToControls();

        // Writes the field rather than the BaseISN property, so the fill-from-base question is not
        // asked on load.
        _baseISN = PO.BaseISN;
        if (_baseISN == Guid.Empty)
        {
            BaseDocument = null;
        }
        else
        {
            BaseDocument = (TradeDocument)Settings.DocumentService.Load(_baseISN, true, false);
        }

        // Only an unsaved document outside wizard view is filled from its base document; a stored
        // document keeps its own values.
        if (_baseISN != Guid.Empty && !PO.StoredInDb && _viewMode != WindowViewMode.WizardView)
        {
            CreateBasedOnDoc();
        }

        // With a partner, the group reloads its dependent data; without one, the receiver account
        // picker gets an empty partner view.
        if (!string.IsNullOrWhiteSpace(_partnerContractContainer.PartnerCode.Code))
        {
            _partnerContractContainer.ValueChangedForLoadDoc();
        }
        else
        {
            _receiverSettlAcc.DataView = new PartnerAccountInBank("");
        }
        ChangeBankCaption(_payerSettlAcc, _payerBankCaption);

        // Parameters for the jump-to report: the POType value padded to two characters (1 becomes
        // "01"), the document date as both start and end, and the document ISN to select.
        _barButtonJumpTo.PropertyWithValues = new List<PropertyWithValue>(4)
        {
            new ("DocTypeParam", PO.POType.ToString().PadLeft(2, '0')),
            new ("StartDate", PO.DocDate.ToString()),
            new ("EndDate", PO.DocDate.ToString()),
            new ("SelectedRowDocISN", PO.ISN.ToString())
        };
    }

    /// <summary>
    /// Copies the state the base class does not cover: the base document key and the payer's
    /// account-in-bank code.
    /// </summary>
    protected override void FillDocument(StoreRequest sr)
    {
        base.FillDocument(sr);

        PO.BaseISN = BaseISN;
        PO.AccountInBankCode = _docAccountInBankCode;
    }

    /// <summary>
    /// The payer account drives the bank caption, the document currency and the next document
    /// number.
    /// </summary>
    private void PayerSettlAcc_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        ChangeBankCaption(_payerSettlAcc, _payerBankCaption);

        string currCode = "";
        if (!string.IsNullOrWhiteSpace(_payerSettlAcc.Code))
        {
            // A found row supplies both the account-in-bank code and its currency; an unknown
            // account clears the code and leaves the currency empty.
            AccountInBankCacheRow accountInBankRow = TradeSettings.TradeCacheService.AccountInBank.GetAccountInBankBySettlementAccount(_payerSettlAcc.Code);
            if (accountInBankRow != null)
            {
                _docAccountInBankCode = accountInBankRow.Code;
                currCode = accountInBankRow.Curr;

                _payerBankCaption.Text = Settings.CoreCacheService.Bank.GetBankCaptionBySettlementAccount(_payerSettlAcc.Code, out string _);
            }
            else
            {
                _docAccountInBankCode = "";
            }
        }

        // Always overwrites the currency, so an empty or unknown payer account also clears it;
        // this raises CurrCode_EditValueChanged.
        _currCode.Code = currCode;
        _currCode.DoValidate();
        
        // Numbering depends on the payer account, which NextDocNumberRelatedInfo returns.
        SetNextDocumentNumber();
    }

    protected override string NextDocNumberRelatedInfo()
    {
        return _payerSettlAcc.Code;
    }

    private void ReceiverSettlAcc_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        ChangeBankCaption(_receiverSettlAcc, _receiverBankCaption);
    }

    /// <summary>
    /// Shared by the payer and receiver pickers: clears the caption, then fills it only when the
    /// account code is set and the bank cache returns a nonblank caption.
    /// </summary>
    private static void ChangeBankCaption(DropDownControl settlAccControl, TextEdit bankControl)
    {
        bankControl.EditValue = "";
        if (!String.IsNullOrWhiteSpace(settlAccControl.Code))
        {
            string bankCaption = Settings.CoreCacheService.Bank.GetBankCaptionBySettlementAccount(settlAccControl.Code, out var _);
            if (!string.IsNullOrWhiteSpace(bankCaption))
            {
                bankControl.EditValue = bankCaption;
            }
        }
        bankControl.DoValidate();
    }

    /// <summary>
    /// Keeps the old national-currency amount so the document amount can be recomputed at the new
    /// rate if the user agrees.
    /// </summary>
    private void CurrCode_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        decimal oldSumma = _summaNCC.Value;
        bool tryToConvert = false;
        // The question is asked only when enabled, the amount is nonzero, and the new currency
        // code is present and valid.
        if (_isAskQuestionConfirmSummChange && _summa.Value != 0 && !String.IsNullOrWhiteSpace(_currCode.Code) && _currCode.DoValidate())
        {
            if (MessageBox.Show(TradeResources.ConfirmSummChange,
                                Settings.ProgramName,
                                MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) ==
                MessageBoxResult.Yes)
            {
                tryToConvert = true;
            }
        }
        // Resets the rate and the amount-in-words captions for the new currency before any
        // conversion.
        ChangedCurrCodeOrDate();


        // Converts back from the national amount: an old value of 40000 with Rate 500 and Base 1
        // gives 80.00; a zero rate skips this to avoid dividing by zero.
        if (tryToConvert && _currExChngRate.Rate != 0)
        {
            _summa.EditValue = (oldSumma * _currExChngRate.Base / _currExChngRate.Rate).RoundAs(2);
        }
    }

    /// <summary>
    /// A blank, "AMD" or invalid currency gives a fixed read-only rate of 1 per 1, the Dram/Luma
    /// captions and a national amount equal to the document amount; any other currency fetches the
    /// rate for the document date.
    /// </summary>
    private void ChangedCurrCodeOrDate()
    {
        _currCodeUnitCaption = " ";
        _currCodeCentCaption = " ";
        if (string.IsNullOrWhiteSpace(_currCode.Code) || _currCode.Code == "AMD" || !_currCode.DoValidate())
        {
            _currExChngRate.IsReadOnly = true;
            _currExChngRate.Rate = 1;
            _currExChngRate.Base = 1;
            _currCodeUnitCaption = TradeResources.Dram;
            _currCodeCentCaption = TradeResources.Luma;
            _summaNCC.EditValue = _summa.EditValue;
            _summaNCC.IsReadOnly = true;
        }
        else
        {
            // An invalid date is thrown and caught at once so its message goes through the same
            // ErrorHandler as a failed rate request; the rate controls are unlocked either way.
            try
            {
                if (_date.DoValidate())
                {
                    ExchangeRate rate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code, _date.EditValue.Value);
                    _currExChngRate.Rate = rate.Rate;
                    _currExChngRate.Base = rate.Base;
                }
                else
                {
                    throw new ASException(CommonResources.ValidateEmptyDate);
                }
            }
            catch (Exception exception)
            {
                Settings.ErrorHandler(exception);
            }

            _summaNCC.IsReadOnly = false;
            _currExChngRate.IsReadOnly = false;
            // Captions come from the currency cache; a currency missing there keeps the
            // single-space captions set above.
            CurrenciesCacheRow cashCurrency = Settings.CoreCacheService.Currency.GetItem(_currCode.Code);
            if (cashCurrency is not null)
            {
                _currCodeUnitCaption = cashCurrency.UnitName;
                _currCodeCentCaption = cashCurrency.CentName;
            }
            
        }

        _currExChngRate.DoValidate();
    }

    /// <summary>
    /// After the base pass the derived fields stay read-only: bank captions and the currency, which
    /// follows the payer account; in print mode the base settings stand.
    /// </summary>
    protected override void SetControlsReadonly()
    {
        base.SetControlsReadonly();
        if (_viewMode == WindowViewMode.Print)
        {
            return;
        }
        _payerBankCaption.IsReadOnly = true;
        _currCode.IsReadOnly = true;
        _receiverBankCaption.IsReadOnly = true;
        // Rate and national amount are editable only for a currency other than "AMD".
        _currExChngRate.IsReadOnly = _currCode.Code == "AMD";
        _summaNCC.IsReadOnly = !String.IsNullOrWhiteSpace(_currCode.Code) && _currCode.Code == "AMD";
    }

    /// <summary>
    /// Only warns and moves focus to an empty or invalid date; the value is kept.
    /// </summary>
    private void Date_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        if (!_date.DoValidate() || !_date.EditValue.HasValue)
        {
            ControlsHelper.SetFocus(_date);
            MessageBox.Show(CommonResources.ValidateEmptyDate, Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
        }
    }

    /// <summary>
    /// Recomputes the national amount as amount × Rate ÷ Base rounded to 2 places, e.g. 100 at Rate
    /// 400 and Base 1 gives 40000.00; for blank, "AMD" or invalid currencies it copies the amount
    /// at 1 per 1.
    /// </summary>
    private void Summa_EditValueChanged(object sender, RoutedEventArgs e)
    {
        if (_currExChngRate.DoValidate())
        {
            if (string.IsNullOrWhiteSpace(_currCode.Code) || _currCode.Code == "AMD" || !_currCode.DoValidate())
            {
                _currExChngRate.Rate = 1;
                _currExChngRate.Base = 1;
                _currCodeUnitCaption = TradeResources.Dram;
                _currCodeCentCaption = TradeResources.Luma;
                _summaNCC.EditValue = _summa.EditValue;
            }
            else
            {
                if (_currExChngRate.DoValidate() && _currExChngRate.Base != 0)
                {
                    _summaNCC.EditValue = (_summa.Value * _currExChngRate.Rate / _currExChngRate.Base).RoundAs(2);
                }
            }
        }

        // The spelled-out amount and partner sums are refreshed even when the rate fails
        // validation.
        ChangeSumma();
    }

    /// <summary>
    /// An edited national amount changes the rate instead: Rate = national ÷ amount × Base rounded
    /// to 4 places, so 40000 over 80 with Base 1 gives 500.0000; a zero amount or base leaves the
    /// rate alone.
    /// </summary>
    private void SummaNCC_EditValueChanged(object sender, RoutedEventArgs e)
    {
        if (_summa.Value != 0 && _currExChngRate.Base != 0)
        {
            _currExChngRate.Rate = ((decimal) _summaNCC.EditValue / _summa.Value * _currExChngRate.Base).RoundAs(4);
            _currExChngRate.DoValidate();
        }

        ChangeSummaNCC();
    }

    /// <summary>
    /// A valid rate edit recomputes the national amount from the document amount with the same
    /// formula as Summa_EditValueChanged.
    /// </summary>
    private void CurrExChngRate_EditValueChanged(object sender, RateEditValueChangedEventArgs e)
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
    /// Spells out the amount in words with the current currency's unit and cent captions, or
    /// empties the text when the amount fails validation, then refreshes partner sums.
    /// </summary>
    private void ChangeSumma()
    {
        _summaValueSpellInfo.Message = !_summa.DoValidate()
            ? ""
            : ((decimal)_summa.EditValue).STOC(_currCodeUnitCaption, _currCodeCentCaption);
        _summa.DoValidate();
        _partnerContractContainer.CalculatePartSumma();
    }

    /// <summary>
    /// The national amount is always spelled out with the Dram and Luma captions, whatever the
    /// document currency.
    /// </summary>
    private void ChangeSummaNCC()
    {
        _summaNCCValueSpellInfo.Message = !_summaNCC.DoValidate()
            ? ""
            : ((decimal)_summaNCC.EditValue).STOC(TradeResources.Dram, TradeResources.Luma);
        _summaNCC.DoValidate();
        _partnerContractContainer.CalculatePartSumma();
    }

    /// <summary>
    /// After the base handling, only CashIn, BankIn and BankOut children are also created through
    /// CreateBasedOnDocHelper from this order's ISN.
    /// </summary>
    protected override void CreateChildDocument(short childDocType, PayOrder baseDoc)
    {
        base.CreateChildDocument(childDocType, baseDoc);
        var t = (DocumentTypeSE)childDocType;
        if (t == DocumentTypeSE.CashIn || t == DocumentTypeSE.BankIn || t == DocumentTypeSE.BankOut)
        {
            CreateBasedOnDocHelper.CreateDocument(t, PO.ISN, DVPID);
        }
    }

    /// <summary>
    /// A partner change refills the receiver fields first, then sets the legal status from the tax
    /// code they may have changed.
    /// </summary>
    private void PartnerCodeEditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        PartnerCodeEditValueChanged();
        ReceiverTaxCodeEditValueChanged();
    }

    private void PartnerCode_EditAdditionalValueChanged(object sender, System.EventArgs e)
    {
        PartnerCodeEditValueChanged();
    }

    private void ReceiverTaxCode_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        ReceiverTaxCodeEditValueChanged();
    }

    /// <summary>
    /// A valid partner fills receiver name, tax code, payment aim and default settlement account
    /// from the partner cache, and limits the account picker to that partner's accounts.
    /// </summary>
    private void PartnerCodeEditValueChanged()
    {
        if (!string.IsNullOrWhiteSpace(_partnerContractContainer.PartnerCode.Code) && _partnerContractContainer.PartnerCode.DoValidate())
        {
            var data = TradeSettings.TradeCacheService.Partner.GetItem(_partnerContractContainer.PartnerCode.Code);

            _receiverName.EditValue = data.Caption;
            _receiverName.DoValidate();
            _receiverTaxCode.EditValue = data.TaxCode;
            _receiverTaxCode.DoValidate();
            _paymentAim.EditValue = data.MainAIM;
            _paymentAim.DoValidate();
            _receiverSettlAcc.DataView = new PartnerAccountInBank(data.PartCode);
            _receiverSettlAcc.Code = data.SettlAcc;
        }
        else
        {
            // Without a valid partner the name and tax code are cleared, but the receiver account
            // code is not.
            _receiverSettlAcc.DataView = _partnerAccountInBank;
            _receiverName.EditValue = string.Empty;
            _receiverTaxCode.EditValue = string.Empty;
        }
    }

    /// <summary>
    /// A nonblank receiver tax code means LegalEntity; a blank one means FizEntity.
    /// </summary>
    private void ReceiverTaxCodeEditValueChanged()
    {
        if (!string.IsNullOrWhiteSpace(_receiverTaxCode.Text))
        {
            _receiverLegalStatus.Code = ReceiverLegalStatusTypeSE.LegalEntity.Value;
        }
        else
        {
            _receiverLegalStatus.Code = ReceiverLegalStatusTypeSE.FizEntity.Value;
        }
    }

    /// <summary>
    /// Opens the journal dialog at the drop-down position; closing it without a choice cancels the
    /// selection.
    /// </summary>
    private void BaseDocumentControl_ClickDropDown(object sender, DropDownControlEventArgs e)
    {
        var childDocsList = (DocumentsJournal)e.DataView;
        childDocsList.DialogTop = e.Top;
        childDocsList.DialogLeft = e.Left;
        if (!e.DataView.ShowDialog())
        {
            e.Cancel = true;
        }
    }

    private void BaseDocumentControl_EditKeyValueChanged(object sender, EditKeyValueChangedEventArgs e)
    {
        // A null key clears the base document; the BaseISN setter does the loading and asks
        // whether to fill from it.
        BaseISN = e.KeyValue is not null ? (Guid)e.KeyValue : Guid.Empty;
    }

    /// <summary>
    /// Clearing sets the key to Guid.Empty and validates the control again.
    /// </summary>
    private void BaseDocumentDelete_Click(object sender, EditKeyValueChangedEventArgs e)
    {
        _baseDocumentControl.KeyValue = Guid.Empty;
        _baseDocumentControl.DoValidate();
    }

    /// <summary>
    /// Opens the chosen base document in view mode; does nothing when none is set.
    /// </summary>
    private void BaseDocumentSearch_Click(object sender, EditKeyValueChangedEventArgs e)
    {
        if (BaseISN != Guid.Empty)
        {
            Settings.DocumentService.ShowWindow(BaseISN, WindowViewMode.View);
        }
    }

    /// <summary>
    /// Setting a new non-empty key loads the base trade document and asks whether to fill the
    /// window from it; setting the same key does nothing, and Guid.Empty clears BaseDocument.
    /// </summary>
    private Guid BaseISN
    {
        get { return _baseISN; }
        set
        {
            if (value.CompareTo(_baseISN) != 0)
            {
                _baseISN = value;
                if (_baseISN == Guid.Empty)
                {
                    BaseDocument = null;
                    return;
                }
                BaseDocument = (TradeDocument)Settings.DocumentService.Load(_baseISN, true, false);
                if (MessageBox.Show(TradeResources.FillUsingBaseQ,
                                    Settings.ProgramName,
                                    MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) ==
                    MessageBoxResult.Yes)
                {
                    CreateBasedOnDoc();
                }
            }
        }
    }

    /// <summary>
    /// Copies the base amount and works out the national amount at the current rate and base, e.g.
    /// 100 at 400 per 1 gives 40000.00.
    /// </summary>
    private void CreateBasedOnDoc()
    {
        _summa.EditValue = BaseDocument.Summ;
        _summaNCC.EditValue = (_summa.Value * _currExChngRate.Rate / _currExChngRate.Base).RoundAs(2);

        _partnerContractContainer.PartnerCode.Code = BaseDocument.PartnerContractGroup.PartnerCode;
        _partnerContractContainer.Contract.Code = BaseDocument.PartnerContractGroup.ContractCode;
        // Called directly so receiver fields follow the new partner; the payment aim is set after
        // it because the partner fill overwrites the aim with the partner's main aim.
        PartnerCodeEditValueChanged();
        _paymentAim.EditValue = BaseDocument.Comment;
    }
    #endregion

    #region Печать
    protected override bool AllowPrint()
    {
        return true;
    }

    protected override bool AllowPrintOnNew()
    {
        return true;
    }

    protected override void AddToolbarItems()
    {
        base.AddToolbarItems();

        // Puts the jump-to button, created in AddItemsToRibbon, on the toolbar as well.
        Ribbon.ToolbarItemLinks.Add(_barButtonJumpTo.ConvertForToolbar("t_doc_JumpTo_16.svg"));
    }

    protected override void AddItemsToRibbon()
    {
        base.AddItemsToRibbon();

        CreateRibbonPageGroupActions();

        BarSubItem barSubMenuOpenEditDocumentsList = new BarSubItem();

        // The jump-to button opens the all-documents journal report, with parameters set in
        // SetReportBarButtonsProperties and LoadDataToControls.
        _barButtonJumpTo = new ReportBarButtonItem((Int16)DataProviderTypeSE.AllDocumentsJournal, false, CommonResources.JumpTo, null, "doc_JumpTo_16.svg", "doc_JumpTo_32.svg");

        _barButtonJumpTo.AddInBarSubItem(ref _ribbonPageGroupActions, ref barSubMenuOpenEditDocumentsList);
    }

    protected override void SetReportBarButtonsProperties()
    {
        base.SetReportBarButtonsProperties();
        _barButtonJumpTo.PropertyWithValues = new List<PropertyWithValue>(4)
        {
            new ("DocTypeParam", PO.POType.ToString().PadLeft(2, '0')),
            new ("StartDate", PO.DocDate.ToString()),
            new ("EndDate", PO.DocDate.ToString()),
            new ("SelectedRowDocISN", PO.ISN.ToString())
        };
    }

    protected override void SetReportBarButtonsEnable(bool isEnabled)
    {
        base.SetReportBarButtonsEnable(isEnabled);
        _barButtonJumpTo.IsEnabled = isEnabled;
    }

    private ReportBarButtonItem _barButtonJumpTo;
    #endregion

    /// <summary>
    /// Draft saves skip the check; other states verify the receiver settlement account key and, on
    /// a mismatch, let the user save anyway or go back.
    /// </summary>
    protected override bool BeforeStore(StoreRequest sr)
    {
        if (sr.State != DocumentStateSE.Draft.Value)
        {
            // Dashes are removed before the key is computed, and both sides are compared with
            // trailing spaces trimmed.
            string payerSettlAcc = _receiverSettlAcc.Code.Replace("-", "");
            string settlAccKey = SettlementAccountHelper.GetSettlementAccountKey(payerSettlAcc);
            bool invalidSettlAccKey = payerSettlAcc.TrimEnd() != settlAccKey.TrimEnd();

            if (invalidSettlAccKey)
            {
                // For accounts matched by Is_HSBC_Account a mismatch is retried on the variant
                // account, and only that result counts.
                if (SettlementAccountHelper.Is_HSBC_Account(payerSettlAcc))
                {
                    // HSBC-ի դեպքում ստուգվում է նաև  6-ևորդ և 7-րդ ոչ թռուցանվակարգեր նիշերի փոխարինումից հետո ստացված գումարի տարբերակը

                    string replaced6And7HSBCAccount = SettlementAccountHelper.GetEating6And7SSymbolsHSBCAccount(payerSettlAcc);
                    settlAccKey = SettlementAccountHelper.GetSettlementAccountKey(replaced6And7HSBCAccount);
                    invalidSettlAccKey = replaced6And7HSBCAccount.TrimEnd() != settlAccKey.TrimEnd();

                }
                if (invalidSettlAccKey)
                {
                    MessageBoxResult res = MessageBox.Show(TradeResources.ValidateInvalidRecAccKey, Caption, MessageBoxButton.YesNo, MessageBoxImage.Question);
                    // Answering No moves focus to the receiver account and cancels the store; Yes
                    // saves with the key unchanged.
                    if (res == MessageBoxResult.No)
                    {
                        ControlsHelper.SetFocus(_receiverSettlAcc);
                        return false;
                    }
                }
            }
        }
        return true;
    }

    /// <summary>
    /// With an import ID list, each listed ID is updated in the panel instead of the default
    /// refresh.
    /// </summary>
    protected override void UpdateDataViewPanel(DataViewPanel dvp)
    {
        if (ImpTransIDUpdateList != null)
        {
            foreach (var id in ImpTransIDUpdateList)
            {
                dvp.Update(id);
            }
        }
        else
        {
            base.UpdateDataViewPanel(dvp);
        }
    }
}
