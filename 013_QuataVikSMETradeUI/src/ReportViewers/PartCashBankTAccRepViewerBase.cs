/*
 * Builds and shows a T-account report for a partner, a bonus account, a bank account or a cash
 * desk, chosen by the accounting type passed to the constructor. The constructor registers the
 * report parameters, and the typed properties read and write them through the _parameters store.
 * ShowDialog opens the nested TAccountDialog, which fills its controls from those parameters or
 * from defaults and writes them back when the user confirms. BeforeShowReport then defines the
 * table columns and calls TAccountForOneAccount once per account. That method renders header
 * lines, opening balances, the movement rows with optional daily balances, and the turnover and
 * closing rows, all from the _reportResult dictionary.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Report;
using QuataVik.SME.Trade.Common.Models.ASReport;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.Data.Reports;
using QuataVik.SME.Trade.UI.DataView;
using DropDowns = QuataVik.SME.Core.UI.DropDowns;
using CCst = QuataVik.SME.Trade.Common.CommonConst;
using CommonResources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.ReportViewers;

/// <summary>
/// Свод счета партнера
/// </summary>
public class PartCashBankTAccRepViewerBase : AsReport
{
    /// <summary>
    /// Cell style for the per-day balance rows: currency formatting, bold and italic, so these rows
    /// stand out from the bold-only totals rows.
    /// </summary>
    private class ShowDailyRemsCurrencyRepRowCell : AsRepRowCell
    {
        public ShowDailyRemsCurrencyRepRowCell()
        {
            ValueStyle = AsRepColStyle.CurrencyStyle;
            FontStyle = System.Windows.FontStyles.Italic;
            FontWeight = System.Windows.FontWeights.Bold;
        }
    }
    
    /// <summary>
    /// Cell style for the opening balance, turnover and closing balance rows: currency formatting
    /// in bold.
    /// </summary>
    private class SimpleCurrencyRepRowCell : AsRepRowCell
    {
        public SimpleCurrencyRepRowCell()
        {
            ValueStyle = AsRepColStyle.CurrencyStyle;
            FontWeight = System.Windows.FontWeights.Bold;
        }
    }

    /// <summary>
    /// Parameter dialog for the owning viewer. Controls are created only for the current mode, so a
    /// field can stay unassigned. _accountCode and _currCode exist only for cash/bank without
    /// selected rows, with _currCode only for cash. _partnerContractContainer exists only for
    /// partner/bonus without selected rows. _partCode exists only outside partner/bonus mode, and
    /// _reportCurrType only outside bonus mode. Every later read of a control is guarded by the
    /// same conditions that created it.
    /// </summary>
    private class TAccountDialog : TradeDialogWindow
    {

        #region Контролы
        
        PartCashBankTAccRepViewerBase _tAccountRepViewer;
        PartnerContractGroupControls _partnerContractContainer;
        
        private DropDownControl? _accountCode;
        private DateEditControl _dateBegin;
        private DateEditControl _dateEnd;
        private DropDownControl _partCode;
        private DropDownControl _currCode;
        private DropDownControl _reportCurrType;
        private CheckEditExt _showDailyRems;
        private CheckEditExt _groupByContract;
        #endregion
        public TAccountDialog(PartCashBankTAccRepViewerBase repViewer)
        {
            _tAccountRepViewer = repViewer;
        }

        /// <summary>
        /// Builds the controls for the viewer's mode and shows the window modally. When
        /// useParamValues is true, each control starts from the viewer's current parameter;
        /// otherwise it starts from a default such as the hosting period or an empty code. Returns
        /// true only after OK, once every created control has been copied back into the viewer's
        /// parameters; on cancel nothing is written and it returns false.
        /// </summary>
        internal bool MyShowDialog(bool useParamValues, bool isRefreshMode)
        {
            // Cash and any type not listed here fall through to the cash-desk caption.
            if (_tAccountRepViewer.AccType == CCst.AccountingsTypes.Part)
                Caption = TradeResources.PartnerCard;    
            else if (_tAccountRepViewer.AccType == CCst.AccountingsTypes.Bonus)
                Caption = TradeResources.BonusTAccount;
            else if ( _tAccountRepViewer.AccType == CCst.AccountingsTypes.Bank)
                Caption = TradeResources.BankTAccount;
            else
                Caption = TradeResources.CashDeskTAccount;

            Name = _tAccountRepViewer.Name;
            HelpId = _tAccountRepViewer.HelpId;
            LayoutGroupExt _dialogLayout = AddHorizontalLayoutGroup(null);
            
            // The store-values button is left out when the dialog only refreshes an existing
            // report.
            if (!isRefreshMode)
                AddStoreValuesButton(_dialogLayout);
            bool _isShowFromTurns = _tAccountRepViewer._isShowFromTurns;
            // Both date controls receive the negated _isShowFromTurns flag, which the
            // ShowFromTurns setter supplies.
            _dateBegin = AddDateControl(_dialogLayout, nameof(_tAccountRepViewer.DateBegin), CommonResources.DatePeriod, false, true, !_isShowFromTurns, CommonResources.DatePeriodBegin);
            _dateBegin.EditValue = useParamValues ? _tAccountRepViewer.DateBegin : Settings.HostingEnvironment.DateBegin;
            _dateEnd = AddDateControl(_dialogLayout, nameof(_tAccountRepViewer.DateEnd), "", false, true, !_isShowFromTurns, CommonResources.DatePeriodEnd);
            _dateEnd.EditValue = useParamValues ? _tAccountRepViewer.DateEnd : Settings.HostingEnvironment.DateEnd;
            AddSpecialDateButton(_dialogLayout, _dateBegin, _dateEnd);
            
            // Account selection appears only for cash and bank reports that are not built from
            // pre-selected rows, because selected rows carry their own account codes.
            if (!_tAccountRepViewer._isByPartner && !_tAccountRepViewer._isByBonus && !_tAccountRepViewer.IsForSelectedRows)
            {
                if (_tAccountRepViewer.AccType == CCst.AccountingsTypes.Cash)
                {
                    // Cash mode gets a separate currency drop-down. ParametersDialogValidation
                    // reads it to check that a currency is present.
                    _accountCode = AddDropDownControl(nameof(_tAccountRepViewer.AccountCode), CommonResources.Cash, new DropDown.Cashes(false), true, false, !useParamValues);
                    _accountCode.Code = useParamValues ? _tAccountRepViewer.AccountCode : string.Empty;
                    _currCode = AddDropDownControl(nameof(_tAccountRepViewer.CurrCode), CommonResources.Curr, new DropDowns.Currency(true, false), false, false, !useParamValues);
                    _currCode.Code = useParamValues ? _tAccountRepViewer.CurrCode : string.Empty;
                }
                else 
                {
                    // Bank mode has no currency control. After OK the currency is taken from the
                    // chosen bank account's cache entry.
                    _accountCode = AddDropDownControl(nameof(_tAccountRepViewer.AccountCode), CommonResources.Account, new DropDown.AccountInBanks(), true, false, !useParamValues);
                    _accountCode.Code = useParamValues ? _tAccountRepViewer.AccountCode : string.Empty;
                }
            }
            // Partner and bonus modes use the shared partner/contract group. With selected rows
            // the group is skipped, since each row names its own partner and contract.
            if (_tAccountRepViewer._isByPartner || _tAccountRepViewer._isByBonus)
            {
                if (!_tAccountRepViewer.IsForSelectedRows)
                {
                    LayoutGroupExt _dialogLayoutVert = AddVerticalLayoutGroup(null);
                    _partnerContractContainer = AddPartnerContractGroupControls();
                    _partnerContractContainer.ConstructDlgUI(_dialogLayoutVert,
                                                      !useParamValues,
                                                       "",
                                                      false,
                                                      false,
                                                      _tAccountRepViewer._isByPartner,
                                                      false,
                                                      "",
                                                      "",
                                                      _tAccountRepViewer._isByBonus ? true : false,
                                                      false,
                                                      false,
                                                      "",
                                                      false);
                                          
                    // The partner is required, because TAccountForOneAccount looks up this
                    // partner's contracts in the cache.
                    _partnerContractContainer.PartnerCode.IsRequired = true;
                    if (useParamValues)
                    {
                        _partnerContractContainer.PartnerGroup.Code = _tAccountRepViewer.PartnerGroup;
                        _partnerContractContainer.PartnerCode.Code = _tAccountRepViewer.PartnerCode;
                        _partnerContractContainer.Contract.Code = _tAccountRepViewer.ContractCode;
                        if (_tAccountRepViewer._isByPartner)
                        {
                            // Only partner mode keeps a contract currency. Bonus mode has no
                            // CurrCode parameter at all.
                            _partnerContractContainer.ContractCurrCode.Code = _tAccountRepViewer.CurrCode;
                        }
                    }
                    
                }
            }
            AddLine();
            // Bonus mode has no ReportCurrTypes parameter, so the report-currency drop-down is
            // created only outside it. The default is the NC-only value.
            if (!_tAccountRepViewer._isByBonus)
            {
                _reportCurrType = AddDropDownControl(nameof(_tAccountRepViewer.ReportCurrTypes), CommonResources.ReportCurr,
                    new DropDowns.SmartEnum(typeof(ReportCurrTypesSE)), true, false, !useParamValues);
                _reportCurrType.Code = useParamValues ? _tAccountRepViewer.ReportCurrTypes : ReportCurrTypesSE.NCOnly.Value;
            }

            // Cash and bank reports can optionally be narrowed to one partner.
            // TAccountForOneAccount then adds a partner header line.
            if (!_tAccountRepViewer._isByBonus && !_tAccountRepViewer._isByPartner)
            {
                _partCode = AddDropDownControl(nameof(_tAccountRepViewer.PartnerCode), CommonResources.Partner, new DropDown.PartnersFilter(), false, false, !useParamValues);
                _partCode.Code = useParamValues ? _tAccountRepViewer.PartnerCode : string.Empty;
            }

            _showDailyRems = AddBooleanControl(nameof(_tAccountRepViewer.ShowDailyRems), TradeResources.MTTAccDlgShowDailyRem, true);
            // The same boolean reads "group by contract" in partner/bonus mode and "group by
            // partner" otherwise. The report switches between contract and partner columns in the
            // same way.
            _groupByContract = AddBooleanControl(nameof(_tAccountRepViewer.GroupByContract), _tAccountRepViewer._isByBonus || _tAccountRepViewer._isByPartner ? TradeResources.GroupByContract : TradeResources.GroupByPartner, true);
            _showDailyRems.IsChecked = useParamValues ? _tAccountRepViewer.ShowDailyRems : (bool?)false;
            _showDailyRems.EditValueChanged += ShowDailyRems_EditValueChanged;
            _groupByContract.IsChecked = useParamValues ? _tAccountRepViewer.GroupByContract : (bool?)false;
            _groupByContract.EditValueChanged += GroupByContract_EditValueChanged;
            // In refresh mode, each checkbox starts read-only when the other is checked. After
            // that the two EditValueChanged handlers keep this mutual lock up to date.
            _showDailyRems.IsReadOnly = isRefreshMode && _groupByContract.IsChecked.Value;
            _groupByContract.IsReadOnly = isRefreshMode && _showDailyRems.IsChecked.Value;
            
            // The validation handler is attached before ShowDialog, so it runs when the user
            // confirms.
            WindowValidation += ParametersDialogValidation;

            // ShowDialog returns a nullable bool. Only true, meaning OK, copies the control values
            // back. Dates are copied first because every mode has them.
            if (ShowDialog().Value)
            {
                _tAccountRepViewer.DateBegin = _dateBegin.EditValue.Value;
                _tAccountRepViewer.DateEnd = _dateEnd.EditValue.Value;
                if (_tAccountRepViewer._isByBonus || _tAccountRepViewer._isByPartner)
                {
                    if (!_tAccountRepViewer.IsForSelectedRows)
                    {
                        _tAccountRepViewer.PartnerGroup = _partnerContractContainer.PartnerGroup.Code;
                        _tAccountRepViewer.PartnerCode = _partnerContractContainer.PartnerCode.Code;
                        _tAccountRepViewer.ContractCode = _partnerContractContainer.Contract.Code;
                        if (_tAccountRepViewer._isByPartner)
                        {
                            _tAccountRepViewer.CurrCode = _partnerContractContainer.ContractCurrCode.Code;
                        }
                    }
                }
                // Guarded like the control's creation: _reportCurrType is never built in bonus
                // mode.
                if (!_tAccountRepViewer._isByBonus)
                {
                    _tAccountRepViewer.ReportCurrTypes = _reportCurrType.Code;
                }
                _tAccountRepViewer.ShowDailyRems = _showDailyRems.IsChecked.Value;
                _tAccountRepViewer.GroupByContract = _groupByContract.IsChecked.Value;

                // Account codes and currencies are written only in cash/bank mode without selected
                // rows, the only case where _accountCode exists.
                if (!_tAccountRepViewer._isByBonus && !_tAccountRepViewer._isByPartner)
                {
                    if (!_tAccountRepViewer.IsForSelectedRows)
                    {
                        _tAccountRepViewer.AccountCode = _accountCode.Code;
                        if (_tAccountRepViewer.AccType == CCst.AccountingsTypes.Cash)
                        {
                            _tAccountRepViewer.AccountCode = _accountCode.Code;
                            _tAccountRepViewer.CurrCode = _currCode.Code;
                        }
                        else
                        {
                            // The bank currency comes from the account-in-bank cache. An unknown
                            // or empty account code leaves CurrCode empty, and
                            // TAccountForOneAccount then adds no currency header line and applies
                            // no currency filter.
                            var accInBank = TradeSettings.TradeCacheService.AccountInBank.GetItem(_accountCode.Code);
                            if (accInBank != null)
                            {
                                _tAccountRepViewer.CurrCode = accInBank.Curr;
                            }
                            else
                            {
                                _tAccountRepViewer.CurrCode = string.Empty;
                            }
                        }
                    }
                }
                // _partCode exists in exactly this mode, so the partner filter is stored only
                // here.
                if (!_tAccountRepViewer._isByBonus && !_tAccountRepViewer._isByPartner )
                {
                    _tAccountRepViewer.PartnerCode = _partCode.Code;
                }
				return true;
            }
            return false;
        }

        /// <summary>
        /// Runs on confirmation. First it checks the period order, then sets args.isValid from the
        /// end date's actualness check. An empty currency raises ASException instead of only
        /// marking the arguments invalid.
        /// </summary>
        private void ParametersDialogValidation(DialogWindow dialog, DialogWindowValidationArgs args)
        {
            ValidationService.ValidateWrongPeriod(_dateBegin.EditValue.Value.ToDateTime(), _dateEnd.EditValue.Value.ToDateTime(), true);
            args.isValid = TradeDataViewParametersDialogWindow.CheckPeriodForActualness(_dateEnd.EditValue.Value);
            // A currency is demanded whenever foreign-currency columns will be shown. Bonus has no
            // currency, selected rows bring their own, and bank takes its currency from the
            // account. The _isByBonus test comes first because _reportCurrType is null in bonus
            // mode.
            if (!_tAccountRepViewer._isByBonus && !_tAccountRepViewer.IsForSelectedRows && _reportCurrType.Code != ReportCurrTypesSE.NCOnly.Value && _tAccountRepViewer.AccType != CCst.AccountingsTypes.Bank)
            {
                string tmpCurrCode;
                if (_tAccountRepViewer._isByPartner)
                {
                    tmpCurrCode = _partnerContractContainer.ContractCurrCode.Code;
                }
                else
                {
                    tmpCurrCode = _currCode.Code;
                }
                if (string.IsNullOrWhiteSpace(tmpCurrCode))
                {
                    throw new ASException(TradeResources.ValidateEmptyCurrCode);
                }
            }
        }
        /// <summary>
        /// Locks "show daily balances" while grouping is on. Convert.ToBoolean maps a null
        /// IsChecked to false, which unlocks it. Any exception goes to the shared error handler
        /// instead of escaping the UI event.
        /// </summary>
        private void GroupByContract_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            try
            {
                _showDailyRems.IsReadOnly = Convert.ToBoolean(_groupByContract.IsChecked);
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }
        /// <summary>
        /// Mirror of the grouping handler: while daily balances are on, grouping is locked.
        /// </summary>
        private void ShowDailyRems_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            try
            {
                _groupByContract.IsReadOnly = Convert.ToBoolean(_showDailyRems.IsChecked);
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }
    }
    

    private readonly Dictionary<string, string> _currenciesKeyValuesDict = [];

    protected CCst.AccountingsTypes ReportType;
    /// <summary>
    /// Rows rendered one section each when IsForSelectedRows is true. BeforeShowReport requires at
    /// least one row in that mode.
    /// </summary>
    protected List<AccRestRow> SelectedRows;
    private string _currCodeParameterCaption = "";
    /// <summary>
    /// Set only through the write-only ShowFromTurns property. The dialog reads it when it builds
    /// the date controls.
    /// </summary>
    bool _isShowFromTurns;
    




    /// <summary>
    /// Switches BeforeShowReport from one account built from the parameters to one section per
    /// entry in SelectedRows. The dialog also hides account and partner choices in this mode.
    /// </summary>
    protected bool IsForSelectedRows;

    #region Параметры

    protected string InnerCaption;
    protected string InnerName;
    protected CCst.AccountingsTypes AccType;

    /// <summary>
    /// Registers parameters in display order; which ones exist depends on the mode. Bonus mode
    /// never registers CurrCode or ReportCurrTypes, so reading those properties there fails. Every
    /// shown check of ReportCurrTypes therefore tests _isByBonus first. PartnerCode is registered
    /// before the contract in partner/bonus mode and after the currency type otherwise.
    /// </summary>
    public PartCashBankTAccRepViewerBase(CCst.AccountingsTypes accType)
    {
        AccType = accType;
        _isByPartner = AccType == CCst.AccountingsTypes.Part;
        _isByBonus = AccType == CCst.AccountingsTypes.Bonus;
        DialogSupported = true;

        // Dates default to the hosting environment period and are always required.
        AddParameter(nameof(DateBegin), Resources.DatePeriodBegin, Settings.HostingEnvironment.DateBegin, "dd/MM/yy", true, null);
        AddParameter(nameof(DateEnd), Resources.DatePeriodEnd, Settings.HostingEnvironment.DateEnd, "dd/MM/yy", true, null);
        // Only cash and bank reports have an account parameter; partner and bonus reports use the
        // contract in its place.
        if (!_isByPartner && !_isByBonus)
        {
            if (AccType == CCst.AccountingsTypes.Cash)
            {
                AddParameter(nameof(AccountCode), Resources.Cash, "", "", !IsForSelectedRows, null);
            }
            else
            {
                AddParameter(nameof(AccountCode), Resources.Account, "", "", !IsForSelectedRows, null);
            }
        }
        AddParameter(nameof(PartnerGroup), Resources.Group, "", "", false);

        if (_isByPartner || _isByBonus)
        {
            // The required flags use IsForSelectedRows as it stands when the constructor runs.
            AddParameter(nameof(PartnerCode), Resources.Partner, "", "", !IsForSelectedRows);
        }
        AddParameter(nameof(ContractCode), Resources.Contract, "", "", !IsForSelectedRows);

        // Bonus reports have no currency, so both currency parameters are omitted for them.
        if (!_isByBonus)
        {
            AddParameter(nameof(CurrCode), Resources.Curr, "", "", !IsForSelectedRows);
            AddParameter(nameof(ReportCurrTypes), Resources.ReportCurr, ReportCurrTypesSE.NCOnly.Value, "", true);
        }

        // In cash/bank mode the partner is an optional filter, but its required flag is true.
        if (!_isByPartner && !_isByBonus)
        {
            AddParameter(nameof(PartnerCode), Resources.Partner, "", "", true);
        }

        // Both flags default to false, giving a report with date and document columns and no daily
        // balance rows.
        AddParameter(nameof(ShowDailyRems), TradeResources.MTTAccDlgShowDailyRem, false, "", true);
        AddParameter(nameof(GroupByContract), _isByBonus || _isByPartner ? TradeResources.GroupByContract : TradeResources.GroupByPartner, false, "", true);

    }


    /// <summary>
    /// Write-only switch stored in _isShowFromTurns for the dialog's date controls.
    /// </summary>
    public bool ShowFromTurns
    {
        set
        {
            _isShowFromTurns = value;
        }
    }

    /// <summary>
    /// Заголовок подменю
    /// </summary>
    /// <returns></returns>
    public override string Caption()
    {
        // Appends the report's key code to InnerCaption: the partner code in partner/bonus mode,
        // otherwise the account code.
        if(_isByPartner || _isByBonus)
        {
            return InnerCaption + PartnerCode;
        }

        return InnerCaption + AccountCode;
    }

    /// <summary>
    /// Имя отчета
    /// </summary>
    public override string Name => InnerName;

    /// <summary>
    /// Доступно редактирование
    /// </summary>
    public override bool AllowEdit => AllowOperation && !GroupByContract;


    /// <summary>
    /// Доступен быстрый просмотр
    /// </summary>
    public override bool AllowView => !GroupByContract;

    /// <summary>
    /// Доступно удаление
    /// </summary>
    public override bool AllowDelete => AllowOperation && !GroupByContract;

    /// <summary>
    /// Доступно создание копии
    /// </summary>
    public override bool AllowCreateCopy => AllowOperation && !GroupByContract;

    /// <summary>
    /// Доступен предварительный просмотр
    /// </summary>
    public override bool AllowPreview => !GroupByContract;

    /// <summary>
    /// Доступна история документов
    /// </summary>
    public override bool AllowDocumentHistory => AllowOperation && !GroupByContract;

    /// <summary>
    /// Fixed by the constructor from AccType. Partner and bonus are mutually exclusive; when both
    /// are false the report is a cash or bank account.
    /// </summary>
    private readonly bool _isByPartner;
    private readonly bool _isByBonus;


    /// <summary>
    /// Дата начала
    /// </summary>
    public DateOnly DateBegin
    {
        // The stored value is unboxed to DateOnly, so a parameter holding any other type throws
        // InvalidCastException.
        get => (DateOnly)_parameters[nameof(DateBegin)].Value;
        set => _parameters[nameof(DateBegin)].Value = value;
    }

    /// <summary>
    /// Дата окончания
    /// </summary>
    public DateOnly DateEnd
    {
        get => (DateOnly)_parameters[nameof(DateEnd)].Value;
        set
        {
            _parameters[nameof(DateEnd)].Value = value;
        }
    }

    /// <summary>
    /// Группа партнера
    /// </summary>
    public string PartnerGroup
    {
        get => (string?)_parameters[nameof(PartnerGroup)].Value;
        set => _parameters[nameof(PartnerGroup)].Value = value;
    }

    /// <summary>
    /// Код партнера
    /// </summary>
    public string PartnerCode
    {
        get => (string?)_parameters[nameof(PartnerCode)].Value;
        set => _parameters[nameof(PartnerCode)].Value = value;
    }

    /// <summary>
    /// Счет (Касса,Расчетный счет)
    /// </summary>
    public string AccountCode
    {
        get => (string?)_parameters[nameof(AccountCode)].Value;
        set => _parameters[nameof(AccountCode)].Value = value;
    }
    
    /// <summary>
    /// Код договора
    /// </summary>
    public string ContractCode
    {
        get => (string?)_parameters[nameof(ContractCode)].Value;
        set => _parameters[nameof(ContractCode)].Value = value;
    }

    /// <summary>
    /// Тип отчетной валюты
    /// </summary>
    public string ReportCurrTypes
    {
        // Exists only outside bonus mode. It is compared with the NCOnly and FCOnly values; any
        // other value shows both currency column pairs.
        get => (string)_parameters[nameof(ReportCurrTypes)].Value;
        set => _parameters[nameof(ReportCurrTypes)].Value = value;
    }
    /// <summary>
    /// Валюта (для касс/расчетных счетов)
    /// </summary>
    public string CurrCode
    {
        get => (string?)_parameters[nameof(CurrCode)].Value;
        set => _parameters[nameof(CurrCode)].Value = value;
    }


    /// <summary>
    /// Группировать по договору
    /// </summary>
    public bool GroupByContract
    {
        get => (bool)_parameters[nameof(GroupByContract)].Value;
        set => _parameters[nameof(GroupByContract)].Value = value;
    }

    /// <summary>
    /// Показывать остатки на каждый день
    /// </summary>
    public bool ShowDailyRems
    {
        get => (bool)_parameters[nameof(ShowDailyRems)].Value;
        set => _parameters[nameof(ShowDailyRems)].Value = value;
    }

    protected PartCashBankBonusTAccRepParam _reportRequest { get; set; }

    /// <summary>
    /// Report data keyed per account. The key is the partner code plus the contract code in
    /// partner/bonus mode, and the account code alone otherwise. TAccountForOneAccount indexes it
    /// directly, so an entry for every key it is asked to render must exist before BeforeShowReport
    /// runs, or KeyNotFoundException is thrown.
    /// </summary>
    protected Dictionary<string, PartCashBankBonusTAccRepResult> _reportResult { get; set; }

    #endregion

    /// <summary>
    /// Обработчик события перед показом отчета
    /// </summary>
    public override bool BeforeShowReport()
    {
        // Rebuilds the whole panel: clears it, defines the single "HeadTable" table from the
        // current parameters, then renders one section per account. Columns are computed before
        // any row is added, because row values are positional and must match them.
        ReportPanel.ClearAll();

        _listOfRepColumnForAccountLeaf = GetListOfRepColumns();
        ReportPanel.AddTableDefinition(_listOfRepColumnNameLeaf, _listOfRepColumnForAccountLeaf);
        // With selected rows, each row's partner, account and currency drive one section, and an
        // empty selection is rejected with ASException. Cancellation is checked after each section
        // and ends the build early while still reporting success.
        if (IsForSelectedRows)
        {
            if (SelectedRows.Count == 0)
            {
                throw new ASException(TradeResources.AllAccountIsAccumulate);
            }
            foreach (var item in SelectedRows)
            {
                TAccountForOneAccount(true, item.PartnerCode, item.AccCode, item.CurrCode);
                if (IsCanceled)
                {
                    return true;
                }
                // The separator is skipped only for the last entry, found by reference comparison.
                // Each page break is labelled partner/account/currency, for example "P01/C7/USD".
                if (item != SelectedRows[SelectedRows.Count-1])
                {
                    ReportPanel.AddString("");
                    ReportPanel.AddPageBreak(item.PartnerCode+"/" + item.AccCode.Trim() + "/" + item.CurrCode.Trim());
                }
            }
        }
        else
        {
            // In partner/bonus mode the contract code takes the account argument, so the result
            // key becomes partner plus contract. Bonus always passes the literal "AMD" as its
            // currency because it has no CurrCode parameter.
            TAccountForOneAccount(false, PartnerCode, _isByPartner || _isByBonus ? ContractCode : AccountCode, _isByBonus ? "AMD" : CurrCode);
        }
        // Alternating row shading is used only for a single account without daily balance rows,
        // where every table row is a movement row.
        ReportPanel.EvenOddStyle = !ShowDailyRems && !IsForSelectedRows;
        return true;
    }

    /// <summary>
    /// Name of the one table definition that every header, row and total call targets.
    /// </summary>
    private const string _listOfRepColumnNameLeaf = "HeadTable";
    private List<AsRepColumn> _listOfRepColumnForAccountLeaf;
    /// <summary>
    /// Column order here must match the value order built for each row in TAccountForOneAccount.
    /// Ungrouped output has date, code, name, optional currency in/out pair, optional national
    /// in/out pair, document number, comment and operation type. Grouping drops the date and the
    /// last three columns.
    /// </summary>
    private List<AsRepColumn> GetListOfRepColumns()
    {
        List<AsRepColumn> result = [];
        AsRepColumn repColumn;

        if (!GroupByContract)
        {
            repColumn = new AsRepColumn(Resources.DateWord, 80) { ValuesStyle = AsRepColStyle.TextStyle, CaptionAlignment = System.Windows.TextAlignment.Left, DataAlignment = System.Windows.TextAlignment.Left };
            result.Add(repColumn);
        }
        // Partner mode captions the amounts as debt increase/decrease with currency. Other modes
        // show turnover in currency, in and out.
        var captionResources = _isByPartner ? TradeResources.DebtIncrease + Environment.NewLine + TradeResources.WithCurr : TradeResources.TurnInCurrency;
        var captionResources2 = _isByPartner ? TradeResources.DebtDecrease + Environment.NewLine + TradeResources.WithCurr : TradeResources.TurnInCurrencyOut;
        // The code column is 3.00 × 18 = 54 wide for contracts and 4.20 × 18 = 75.6 for partners.
        repColumn = new AsRepColumn(_isByPartner || _isByBonus ? Resources.Contract : Resources.Partner, (_isByPartner || _isByBonus ? 3.00 : 4.20) * 18);
        result.Add(repColumn);
        repColumn = new AsRepColumn(Resources.Name, 200);
        result.Add(repColumn);
        // The foreign-currency pair is omitted for bonus and for NC-only. The _isByBonus test
        // comes first because bonus has no ReportCurrTypes parameter.
        if (!_isByBonus && ReportCurrTypes != ReportCurrTypesSE.NCOnly.Value)
        {
            repColumn = new AsRepColumn(captionResources, 160) { ValuesStyle = AsRepColStyle.CurrencyStyle, CaptionAlignment = System.Windows.TextAlignment.Right, DataBorders = [BorderType.RightBorder] };
            result.Add(repColumn);
            repColumn = new AsRepColumn(captionResources2, 160) { ValuesStyle = AsRepColStyle.CurrencyStyle, CaptionAlignment = System.Windows.TextAlignment.Right, DataBorders = [BorderType.None] };
            result.Add(repColumn);
        }
        // The national-currency pair is shown for bonus, where it holds bonus points, and for any
        // currency type except FC-only.
        if (_isByBonus || ReportCurrTypes != ReportCurrTypesSE.FCOnly.Value)
        {
            var capResources = _isByPartner ? TradeResources.DebtIncrease + Environment.NewLine + TradeResources.WithAMD : (_isByBonus ? TradeResources.BonusPointsIn : TradeResources.TurnInAMDIn);
            var cap2Resources = _isByPartner ? TradeResources.DebtDecrease + Environment.NewLine + TradeResources.WithAMD : (_isByBonus ? TradeResources.BonusPointsOut: TradeResources.TurnInAMDOut);
            repColumn = new AsRepColumn(capResources, 160) { ValuesStyle = AsRepColStyle.CurrencyStyle, CaptionAlignment = System.Windows.TextAlignment.Right, DataBorders = [BorderType.RightBorder] };
            result.Add(repColumn);
            repColumn = new AsRepColumn(cap2Resources, 160) { ValuesStyle = AsRepColStyle.CurrencyStyle, CaptionAlignment = System.Windows.TextAlignment.Right, DataBorders = [BorderType.None] };
            result.Add(repColumn);
        }
        if (!GroupByContract)
        {
            repColumn = new AsRepColumn(Resources.DocNumber, 108);
            result.Add(repColumn);
            repColumn = new AsRepColumn(Resources.Comment, 150);
            result.Add(repColumn);
            repColumn = new AsRepColumn(TradeResources.MatRepOperationType, 150);
            result.Add(repColumn);
        }
        return result;
    }

    /// <summary>
    /// Построить T-счет по партнеру, счету, валюте
    /// </summary>
    private void TAccountForOneAccount(bool selectedRows, string partCode, string accountCode, string currCode)
    {
        // Renders one account section. It writes header lines, then an opening-balance row, the
        // column header, the movement rows with optional end-of-day balances, the turnover row and
        // the closing-balance row. When selectedRows is true, the header and footer lines are not
        // frozen, because several sections share one panel.
        List<AsRepRowCell> replistRowCell;
        AsRepRowCell repRowCell;
        List<object> listValuesObject;
        decimal _startRem, _remByDayCurr = 0;
        bool isInStartRem;
        DateOnly? _newBeginDate = null;
        decimal _remByDayNCC = 0;
        decimal _endRemCurr = 0, _endRemNCC;
        short _columnSpan = 1;
        Trade.Common.Models.Caches.PartnerCacheRow partCacheRow;
        Dictionary<string, string> contractNameDict = [];
        string keyValueForReportResault = string.Empty;
        // Must build the same key used to fill _reportResult. For example, partner "P01" with
        // contract "C7" gives "P01C7"; with no contract it gives just "P01".
        if (_isByBonus || _isByPartner)
        {
            keyValueForReportResault = partCode + accountCode;
        }
        else
        {
            keyValueForReportResault = accountCode;
        }
        #region Информация в заголовке
        // Contract captions are loaded from the partner cache for use in the header and rows.
        // Dictionary.Add throws on a repeated contract code.
        if (_isByBonus || _isByPartner)
        {
            contractNameDict.Clear();
            partCacheRow = TradeSettings.TradeCacheService.Partner.GetItem(partCode);
            foreach (var item in partCacheRow.Contracts)
            {
                contractNameDict.Add(item.Contract, item.Caption);
            }

            ShowStatus(Resources.Partner + " " + _reportResult[keyValueForReportResault].PartnerCode);
        }
        else
        {
            ShowStatus(Resources.Partner + " " + _reportResult[keyValueForReportResault].PartnerCode);
        }

        // In single mode two frozen header lines are counted up front. Each header line added
        // below adds one more, so three to five lines stay frozen.
        ReportPanel.UnmovableHeaderLinesCount = selectedRows ? 0 : 2;

        replistRowCell = [];
        repRowCell = new AsRepRowCell();
        repRowCell.ColumnSpan = _columnSpan;
        if (_isByPartner || _isByBonus)
        {
            // The title line holds the partner name and code, or the cash/bank name and code. Its
            // font is four points above the base size.
            repRowCell.Value = _reportResult[keyValueForReportResault].PartnerCaption.Trim() + Resources.ArmenianBut + _reportResult[keyValueForReportResault].PartnerCode.Trim();
        }
        else
        {
            repRowCell.Value = _reportResult[keyValueForReportResault].CashBankName.Trim() + Resources.ArmenianBut + _reportResult[keyValueForReportResault].CashBankCode.Trim();
        }
        repRowCell.Alignment = System.Windows.TextAlignment.Left;
        repRowCell.FontWeight = System.Windows.FontWeights.Bold;
        repRowCell.FontSize = Convert.ToInt32(Settings.GetFontSize(false)) + 4;
        replistRowCell.Add(repRowCell);
        ReportPanel.AddCells(replistRowCell);
        ReportPanel.UnmovableHeaderLinesCount += !selectedRows ? 1 : 0;

        // A second header line appears only when a contract was chosen (partner/bonus) or a
        // partner filter was given (cash/bank).
        if ((_isByPartner || _isByBonus) && !string.IsNullOrWhiteSpace(accountCode) ||
            (!_isByPartner && !_isByBonus && !string.IsNullOrWhiteSpace(partCode)))
        {
            replistRowCell = [];
            repRowCell = new AsRepRowCell();
            repRowCell.ColumnSpan = _columnSpan;
            if (_isByPartner || _isByBonus)
            {
                repRowCell.Value = Resources.Contract + Resources.ArmenianBut + accountCode.Trim() + " - " + (contractNameDict.ContainsKey(accountCode) ? contractNameDict[accountCode].Trim() : "");
            }
            else
            {
                // For cash/bank, the partner's caption and code from the cache overwrite those in
                // the result entry before they are printed.
                partCacheRow = TradeSettings.TradeCacheService.Partner.GetItem(partCode);
                if (partCacheRow != null)
                {
                    _reportResult[keyValueForReportResault].PartnerCaption = partCacheRow.Caption;
                    _reportResult[keyValueForReportResault].PartnerCode = partCacheRow.PartCode;
                }
                repRowCell.Value = Resources.Partner + Resources.ArmenianBut + _reportResult[keyValueForReportResault].PartnerCode.Trim() + " - " + _reportResult[keyValueForReportResault].PartnerCaption.Trim();
            }
            repRowCell.Alignment = System.Windows.TextAlignment.Left;
            repRowCell.FontWeight = System.Windows.FontWeights.Bold;
            repRowCell.FontSize = Convert.ToInt32(Settings.GetFontSize(false)) + 4;
            replistRowCell.Add(repRowCell);
            ReportPanel.AddCells(replistRowCell);
            ReportPanel.UnmovableHeaderLinesCount += !selectedRows ? 1 : 0;
        }

        // The currency line appears only when a currency code is present. The name comes from the
        // core currency cache unless _currenciesKeyValuesDict has an entry for that code.
        if (!_isByBonus && !string.IsNullOrWhiteSpace(currCode))
        {
            replistRowCell = [];
            repRowCell = new AsRepRowCell();
            repRowCell.ColumnSpan = _columnSpan;
            _currCodeParameterCaption = Settings.CoreCacheService.Currency.GetItem(currCode).Name;
            repRowCell.Value = currCode.Trim() + " (" + (_currenciesKeyValuesDict.ContainsKey(currCode) ? _currenciesKeyValuesDict[currCode] : _currCodeParameterCaption + ")");
            repRowCell.Alignment = System.Windows.TextAlignment.Left;
            repRowCell.FontWeight = System.Windows.FontWeights.Bold;
            repRowCell.FontSize = Convert.ToInt32(Settings.GetFontSize(false)) + 1;
            replistRowCell.Add(repRowCell);
            ReportPanel.AddCells(replistRowCell);
            ReportPanel.UnmovableHeaderLinesCount += !selectedRows ? 1 : 0;
        }
        #endregion

        #region Входящие остатки
        replistRowCell = [];
        repRowCell = new SimpleCurrencyRepRowCell();
        // The label spans the date column when present plus the code and name columns: 3 columns
        // ungrouped, 2 when grouped. The amounts then start under the first amount column.
        repRowCell.ColumnSpan = 2 + (!GroupByContract ? 1 : 0);
        repRowCell.Value = string.Format(Resources.RemInStartDay, DateBegin.ToDateTime().DateToSymbol(false, false));
        repRowCell.Alignment = System.Windows.TextAlignment.Right;
        replistRowCell.Add(repRowCell);

        // A balance is split by sign: positive or zero goes in the left (in) cell and negative
        // goes as its absolute value in the right (out) cell. For example, -250 leaves the left
        // cell empty and shows 250 on the right.
        if (!_isByBonus && ReportCurrTypes != ReportCurrTypesSE.NCOnly.Value)
        {
            _startRem = _reportResult[keyValueForReportResault].StartRemCurr;
            isInStartRem = true;
            if (_startRem < 0)
            {
                isInStartRem = false;
            }
            repRowCell = new SimpleCurrencyRepRowCell();
            repRowCell.Value = isInStartRem ? Math.Abs(_startRem) : "";
            repRowCell.Borders.Add(BorderType.TopBorder);
            replistRowCell.Add(repRowCell);
            repRowCell = new SimpleCurrencyRepRowCell();
            repRowCell.Value = isInStartRem ? "" : Math.Abs(_startRem);
            repRowCell.Borders.Add(BorderType.TopBorder);
            replistRowCell.Add(repRowCell);
        }
        // The national pair is shown for bonus or for any non-FC-only type. This matches the
        // column selection in GetListOfRepColumns.
        if (!_isByBonus && ReportCurrTypes != ReportCurrTypesSE.FCOnly.Value || _isByBonus)
        {
            _startRem = _reportResult[keyValueForReportResault].StartRemNCC;
            isInStartRem = true;
            if (_startRem < 0)
            {
                isInStartRem = false;
            }

            repRowCell = new SimpleCurrencyRepRowCell();
            repRowCell.Value = isInStartRem ? Math.Abs(_startRem) : "";
            repRowCell.Borders.Add(BorderType.TopBorder);
            replistRowCell.Add(repRowCell);
            repRowCell = new SimpleCurrencyRepRowCell();
            repRowCell.Value = isInStartRem ? "" : Math.Abs(_startRem);
            repRowCell.Borders.Add(BorderType.TopBorder);
            replistRowCell.Add(repRowCell);
        }
        // The opening-balance row is added before the column header, so it appears above the
        // captions.
        ReportPanel.AddTableSpanRow(_listOfRepColumnNameLeaf, replistRowCell, AsRepRowStyle.SubCaptionRow);
        ReportPanel.AddTableColumnsHeader(_listOfRepColumnNameLeaf);
        #endregion

        // An account without rows gets one blank line, followed directly by the turnover and
        // closing rows.
        if (_reportResult[keyValueForReportResault].TAccountRows == null || _reportResult[keyValueForReportResault].TAccountRows.Count == 0)
        {
            ReportPanel.AddString("");
        }
        else
        {
            // For cash/bank rows, partner names are filled from the partner cache. Rows whose
            // partner is missing from the cache keep their existing caption.
            if (!_isByBonus && !_isByPartner)
            {
                foreach (var item in _reportResult[keyValueForReportResault].TAccountRows)
                {
                    if (!string.IsNullOrWhiteSpace(item.PartnerCode))
                    {
                        partCacheRow = TradeSettings.TradeCacheService.Partner.GetItem(item.PartnerCode);
                        if (partCacheRow != null)
                        {
                            item.PartnerCaption = partCacheRow.Caption;
                        }
                    }
                }
            }

            // Running balances start from the opening balances, and the first row's date is the
            // first day whose end-of-day balance is pending.
            if (ShowDailyRems)
            {
                _newBeginDate = _reportResult[keyValueForReportResault].TAccountRows[0].OpDate;
                _remByDayCurr = _reportResult[keyValueForReportResault].StartRemCurr;
                _remByDayNCC = _reportResult[keyValueForReportResault].StartRemNCC;
            }

            foreach (PartCashBankBonusTAccRepResult.PartCashBankBonusTAccRow tAccRow in _reportResult[keyValueForReportResault].TAccountRows)
            {
                // A row is skipped if, ungrouped, its currency differs from a non-empty currCode.
                // It is also skipped if, in FC-only mode, it is an "RVL" operation with both
                // foreign amounts zero. Because && binds tighter than ||, the two tests are
                // independent. Skipped rows do not change the running balances.
                if (!GroupByContract && tAccRow.CurrCode != currCode && !string.IsNullOrWhiteSpace(currCode) ||
                    (!_isByBonus && ReportCurrTypes == ReportCurrTypesSE.FCOnly.Value && tAccRow.Op == "RVL"
                    && tAccRow.CurrSummIn == 0 && tAccRow.CurrSummOut == 0))
                {
                    continue;
                }

                if (ShowDailyRems)
                {
                    // A day's balance row is emitted when the first row of a later date arrives.
                    // For example, from an opening 100, rows of +50 and -20 on day 1 produce a
                    // "day 1: 130" row just before the first day-2 row.
                    if (_newBeginDate.HasValue && _newBeginDate.Value < tAccRow.OpDate)
                    {
                        replistRowCell = [];

                        repRowCell = new ShowDailyRemsCurrencyRepRowCell();
                        repRowCell.ColumnSpan = 3;
                        repRowCell.Value = string.Format(Resources.RemInEndDay, _newBeginDate.FormatDDMMYY());
                        replistRowCell.Add(repRowCell);

                        if (!_isByBonus && ReportCurrTypes != ReportCurrTypesSE.NCOnly.Value)
                        {
                            repRowCell = new ShowDailyRemsCurrencyRepRowCell();
                            repRowCell.Value = _remByDayCurr >= 0 ? _remByDayCurr : "";
                            replistRowCell.Add(repRowCell);
                            repRowCell = new ShowDailyRemsCurrencyRepRowCell();
                            repRowCell.Value = _remByDayCurr >= 0 ? "" : Math.Abs(_remByDayCurr);
                            replistRowCell.Add(repRowCell);
                        }

                        if (!_isByBonus && ReportCurrTypes != ReportCurrTypesSE.FCOnly.Value)
                        {
                            repRowCell = new ShowDailyRemsCurrencyRepRowCell();
                            repRowCell.Value = _remByDayNCC >= 0 ? _remByDayNCC : "";
                            replistRowCell.Add(repRowCell);
                            repRowCell = new ShowDailyRemsCurrencyRepRowCell();
                            repRowCell.Value = _remByDayNCC >= 0 ? "" : Math.Abs(_remByDayNCC);
                            replistRowCell.Add(repRowCell);
                        }

                        if (_isByBonus)
                        {
                            repRowCell = new ShowDailyRemsCurrencyRepRowCell();
                            repRowCell.Value = _remByDayNCC >= 0 ? _remByDayNCC : "";
                            replistRowCell.Add(repRowCell);
                            repRowCell = new ShowDailyRemsCurrencyRepRowCell();
                            repRowCell.Value = _remByDayNCC >= 0 ? "" : Math.Abs(_remByDayNCC);
                            replistRowCell.Add(repRowCell);
                        }

                        ReportPanel.AddTableSpanRow(_listOfRepColumnNameLeaf, replistRowCell, AsRepRowStyle.SubCaptionRow);
                        _newBeginDate = tAccRow.OpDate;
                    }

                    // The balance is updated after any day row, so each day row shows the total
                    // before the current row's day.
                    _remByDayCurr = _remByDayCurr + tAccRow.CurrSummIn - tAccRow.CurrSummOut;
                    _remByDayNCC = _remByDayNCC + tAccRow.SummIn - tAccRow.SummOut;
                }
                // здесь начинаем формировать каждую строку
                listValuesObject = [];

                // Values are added in the exact column order from GetListOfRepColumns, with the
                // date first only when ungrouped.
                if (!GroupByContract)
                {
                    listValuesObject.Add(tAccRow.OpDate.FormatDDMMYY());
                }

                if (_isByPartner || _isByBonus)
                {
                    listValuesObject.Add(tAccRow.ContractCode);
                    listValuesObject.Add(contractNameDict.ContainsKey(tAccRow.ContractCode) ? contractNameDict[tAccRow.ContractCode].Trim() : "");
                }
                else
                {
                    listValuesObject.Add(tAccRow.PartnerCode);
                    listValuesObject.Add(tAccRow.PartnerCaption);
                }

                // An in amount of zero shows as blank; the out cell is filled only when it is
                // non-zero. For example, in 0 and out 40 gives blank and 40.
                if (!_isByBonus && ReportCurrTypes != ReportCurrTypesSE.NCOnly.Value)
                {
                    if (tAccRow.CurrSummOut != 0)
                    {
                        listValuesObject.Add(tAccRow.CurrSummIn == 0 ? "" : tAccRow.CurrSummIn);
                        listValuesObject.Add(tAccRow.CurrSummOut);
                    }
                    else
                    {
                        listValuesObject.Add(tAccRow.CurrSummIn == 0 ? "" : tAccRow.CurrSummIn);
                        listValuesObject.Add("");
                    }
                }
                // The national pair follows the same blank-for-zero rule and the same
                // bonus/FC-only condition as its column.
                if (_isByBonus || ReportCurrTypes != ReportCurrTypesSE.FCOnly.Value)
                {
                    if (tAccRow.SummOut != 0)
                    {
                        listValuesObject.Add(tAccRow.SummIn == 0 ? "" : tAccRow.SummIn);
                        listValuesObject.Add(tAccRow.SummOut);
                    }
                    else
                    {
                        listValuesObject.Add(tAccRow.SummIn == 0 ? "" : tAccRow.SummIn);
                        listValuesObject.Add("");
                    }
                }
                if (!GroupByContract)
                {
                    listValuesObject.Add(tAccRow.DocNum);
                    listValuesObject.Add(tAccRow.Comment);
                    listValuesObject.Add(tAccRow.DocTypeCaption);
                }
                // The row object is stored with its values, which ties the displayed row to its
                // data row.
                ReportPanel.AddTableRow(_listOfRepColumnNameLeaf, listValuesObject, tAccRow);
            }
        }
        // The turnover and closing rows are the two frozen footer lines in single mode.
        ReportPanel.UnmovableFooterLinesCount = selectedRows ? 0 : 2;
        #region Обороты и исходящие остатки

        replistRowCell = [];
        repRowCell = new SimpleCurrencyRepRowCell();
        // The turnover row uses the totals from the result entry directly, not the sum of rendered
        // rows. Rows skipped by the currency filter therefore still count in these totals.
        repRowCell.ColumnSpan = 2 + (!GroupByContract ? 1 : 0);
        repRowCell.Value = Resources.TheTurn;
        repRowCell.Alignment = System.Windows.TextAlignment.Right;
        replistRowCell.Add(repRowCell);
        if (!_isByBonus && ReportCurrTypes != ReportCurrTypesSE.NCOnly.Value)
        {
            repRowCell = new SimpleCurrencyRepRowCell();
            repRowCell.Value = _reportResult[keyValueForReportResault].TurnOverInCurr;
            // The first border is a top border in both cases. The second is a bottom border for
            // selected-rows output and another top border otherwise.
            repRowCell.Borders.Add(selectedRows ? BorderType.TopBorder : BorderType.TopBorder);
            repRowCell.Borders.Add(selectedRows ? BorderType.BottomBorder : BorderType.TopBorder);
            replistRowCell.Add(repRowCell);

            repRowCell = new SimpleCurrencyRepRowCell();
            repRowCell.Value = _reportResult[keyValueForReportResault].TurnOverOutCurr;
            repRowCell.Borders.Add(selectedRows ? BorderType.TopBorder : BorderType.TopBorder);
            repRowCell.Borders.Add(selectedRows ? BorderType.BottomBorder : BorderType.TopBorder);
            replistRowCell.Add(repRowCell);
        }
        if (_isByBonus || ReportCurrTypes != ReportCurrTypesSE.FCOnly.Value)
        {
            repRowCell = new SimpleCurrencyRepRowCell();
            repRowCell.Value = _reportResult[keyValueForReportResault].TurnOverInNCC;
            repRowCell.Borders.Add(selectedRows ? BorderType.TopBorder : BorderType.TopBorder);
            repRowCell.Borders.Add(selectedRows ? BorderType.BottomBorder : BorderType.TopBorder);
            replistRowCell.Add(repRowCell);

            repRowCell = new SimpleCurrencyRepRowCell();
            repRowCell.Value = _reportResult[keyValueForReportResault].TurnOverOutNCC;
            repRowCell.Borders.Add(selectedRows ? BorderType.TopBorder : BorderType.TopBorder);
            repRowCell.Borders.Add(selectedRows ? BorderType.BottomBorder : BorderType.TopBorder);
            replistRowCell.Add(repRowCell);
        }
        ReportPanel.AddTableSpanRow(_listOfRepColumnNameLeaf, replistRowCell, AsRepRowStyle.SubCaptionRow);

        replistRowCell = [];
        repRowCell = new SimpleCurrencyRepRowCell();
        repRowCell.ColumnSpan = 2 + (!GroupByContract ? 1 : 0);
        // The closing balance uses the same sign split as the opening row: non-negative on the
        // left, negative as its absolute value on the right.
        repRowCell.Value = string.Format(Resources.RemInEndDay, DateEnd.ToDateTime().DateToSymbol(false, false));
        repRowCell.Alignment = System.Windows.TextAlignment.Right;
        replistRowCell.Add(repRowCell);
        if (!_isByBonus && ReportCurrTypes != ReportCurrTypesSE.NCOnly.Value)
        {
            _endRemCurr = _reportResult[keyValueForReportResault].EndRemCurr;
            isInStartRem = true;
            if (_endRemCurr < 0)
            {
                isInStartRem = false;
            }
            repRowCell = new SimpleCurrencyRepRowCell();
            repRowCell.Value = isInStartRem ? Math.Abs(_endRemCurr) : "";
            repRowCell.Borders.Add(selectedRows ? BorderType.TopBorder : BorderType.TopBorder);
            replistRowCell.Add(repRowCell);

            repRowCell = new SimpleCurrencyRepRowCell();
            repRowCell.Value = isInStartRem ? "" : Math.Abs(_endRemCurr);
            repRowCell.Borders.Add(selectedRows ? BorderType.TopBorder : BorderType.TopBorder);
            replistRowCell.Add(repRowCell);
        }
        if (_isByBonus || ReportCurrTypes != ReportCurrTypesSE.FCOnly.Value)
        {
            _endRemNCC = _reportResult[keyValueForReportResault].EndRemNCC;
            isInStartRem = true;
            if (_endRemNCC < 0)
            {
                isInStartRem = false;
            }

            repRowCell = new SimpleCurrencyRepRowCell();
            repRowCell.Value = isInStartRem ? Math.Abs(_endRemNCC) : "";
            repRowCell.Borders.Add(selectedRows ? BorderType.TopBorder : BorderType.TopBorder);
            replistRowCell.Add(repRowCell);

            repRowCell = new SimpleCurrencyRepRowCell();
            repRowCell.Value = isInStartRem ? "" : Math.Abs(_endRemNCC);
            repRowCell.Borders.Add(selectedRows ? BorderType.TopBorder : BorderType.TopBorder);
            replistRowCell.Add(repRowCell);
        }

        ReportPanel.AddTableSpanRow(_listOfRepColumnNameLeaf, replistRowCell, AsRepRowStyle.SubCaptionRow);


        #endregion
    }

    public override bool ShowDialog(bool useParamValues, bool isRefreshMode)
    {
        // Cash reports first require at least one available cash desk from the trade client;
        // otherwise ASException is raised and no dialog opens. Other types go straight to the
        // dialog, whose result is returned.
        if (AccType == CCst.AccountingsTypes.Cash && !TradeSettings.CreateTradeClient().CommonServices.ExistsAvailableCashDesk())
            throw new ASException(TradeResources.AccessToCashesDenied, 48);

        return new TAccountDialog(this).MyShowDialog(useParamValues, isRefreshMode);
    }

}
