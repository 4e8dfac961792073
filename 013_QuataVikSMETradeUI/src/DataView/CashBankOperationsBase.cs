/*
 * Shows a journal of cash-desk or bank-account operations as a data view with an editable
 * parameter dialog. The constructor registers named parameters, and the typed properties read and
 * write them by the same string keys. ApplyParametersToDataProvider copies them into the data
 * provider, and BeforeLoadData uses them to show, hide and total columns. The nested dialog fills
 * its controls from the view's values or from defaults, and ApplyParams writes them back. A
 * non-empty DocISN ties the view to one document: the caption uses AdditionalCaption, and the
 * dialog hides the period, skips its validation and leaves the view's dates unchanged.
 */
using System;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Helpers;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DropDown;
using Resources = QuataVik.SME.Common.Resources;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.DataView;

public class CashBankOperationsBase<R, P> : TradeDataView<CashBankOperationsDataProvider.DataRow, CashBankOperationsDataProvider.Param>
{
    /// <summary>
    /// Set once by the constructor; chooses between the cash-desk and bank-account variants of
    /// parameter captions, dialog caption, code drop-down and document-type list.
    /// </summary>
    private readonly bool _isCashDeskOp;

    /// <summary>
    /// Each name passed to AddParameter must match the key used by the matching property below and
    /// by the dialog control of that name. DocISN starts as Guid.Empty, so the view begins in
    /// period mode. ReportCurrTypes starts as "1", which in BeforeLoadData shows only the national
    /// sum columns.
    /// </summary>
    public CashBankOperationsBase(bool isCashDesk) : base()
    {
        _isCashDeskOp = isCashDesk;

        // Both dates start as null and are displayed with the dd/MM/yy format string.
        AddParameter("StartDate", Resources.DatePeriodBegin, null, "dd/MM/yy");
        AddParameter("EndDate", Resources.DatePeriodEnd, null, "dd/MM/yy");
        AddParameter("CashBankCode", _isCashDeskOp ? Resources.Cash : Resources.Account, string.Empty);
        AddParameter("CurrCode", Resources.Curr, string.Empty);
        AddParameter("ReportCurrTypes", Resources.ReportCurr, defaultValue: "1");
        AddParameter("ShowPartners", Resources.ShowPartners, false);
        AddParameter("PartnerCode", Resources.Partner, string.Empty);
        AddParameter("DocType", Resources.DocumentType, string.Empty);
        AddParameter("DocISN", Resources.DocumentISN, Guid.Empty);
        AddParameter("AdditionalCaption", Trade.Common.Resources.AdditionalCaption, string.Empty);
    }

    public override bool DialogSupported => true;

    /// <summary>
    /// Edit, delete and create-copy all follow AllowOperation, while preview and document history
    /// are always offered.
    /// </summary>
    public override bool AllowEdit => AllowOperation;

    public override bool AllowPreview => true;

    public override bool AllowDelete => AllowOperation;

    public override bool AllowCreateCopy => AllowOperation;

    public override bool AllowDocumentHistory => true;

    /// <summary>
    /// In period mode the caption appends both formatted dates to the base caption. In
    /// single-document mode it appends AdditionalCaption instead, which is set from outside because
    /// the dialog never edits it.
    /// </summary>
    public override string Caption
    {
        get
        {
            if (DocISN == Guid.Empty)
            {
                return base.Caption + " - " + StartDate.FormatDDMMYY() + " - " + EndDate.FormatDDMMYY();
            }
            else
            {
                return base.Caption + " - " + AdditionalCaption;
            }
        }
    }

    public override DataViewParametersDialogWindow CreateDialog(bool useParamValues, bool isRefreshMode)
    {
        return new DataViewDialog(this, useParamValues, isRefreshMode);
    }

    /// <summary>
    /// Some columns are always hidden: BaseISN, OpCode, DocType, PartId, DbCr, Summ and CurrSumm.
    /// The rest are shown or totalled from the current parameter values, so this must run after
    /// they are set.
    /// </summary>
    public override void BeforeLoadData(DataViewPanel dvp)
    {
        base.BeforeLoadData(dvp);

        dvp.Set_ColumnVisible("BaseISN", false);
        dvp.Set_ColumnVisible("OpCode", false);
        dvp.Set_ColumnVisible("DocType", false);
        dvp.Set_ColumnVisible("PartId", false);
        dvp.Set_ColumnVisible("DbCr", false);
        dvp.Set_ColumnVisible("Summ", false);
        dvp.Set_ColumnVisible("CurrSumm", false);

        // For example, "1" gives needCurr false and needNational true, so only SummIn and SummOut
        // show. "2" shows only the currency columns, and any other value shows both pairs.
        var needCurr = ReportCurrTypes != "1";

        dvp.Set_ColumnVisible("CurrSummIn", needCurr);
        dvp.Set_ColumnVisible("CurrSummOut", needCurr);

        var needNational = ReportCurrTypes != "2";

        dvp.Set_ColumnVisible("SummIn", needNational);
        dvp.Set_ColumnVisible("SummOut", needNational);

        // Footer totals for the currency columns appear only when a currency code is chosen.
        // National totals are always on.
        var haveCurr = !string.IsNullOrWhiteSpace(CurrCode);

        dvp.Set_ColumnFooterSum("CurrSummIn", haveCurr);
        dvp.Set_ColumnFooterSum("CurrSummOut", haveCurr);

        dvp.Set_ColumnVisible("PartCode", ShowPartners);
        dvp.Set_ColumnVisible("PartName", ShowPartners);
        dvp.Set_ColumnVisible("PartnerGroup", ShowPartners);
        dvp.Set_ColumnVisible("ContractName", ShowPartners);
        // The tax code column needs both the ShowPartners parameter and the global
        // ShowPartnerTaxCode setting.
        dvp.Set_ColumnVisible("TaxCode", ShowPartners && Settings.ParametersService.ShowPartnerTaxCode());

        dvp.Set_ColumnFooterSum("SummIn", true);
        dvp.Set_ColumnFooterSum("SummOut", true);
        dvp.Set_ColumnFooterSum("CurrSummIn", !string.IsNullOrWhiteSpace(CurrCode));
        dvp.Set_ColumnFooterSum("CurrSummOut", !string.IsNullOrWhiteSpace(CurrCode));

        // Date ascending is only a default, so a sort the user has already applied survives a
        // reload.
        if (!dvp.IsSorted)
            dvp.Set_ColumnSortOrder("Date", DevExpress.Data.ColumnSortOrder.Ascending);
    }

    /// <summary>
    /// Copies every parameter except AdditionalCaption, which only feeds Caption and is not sent to
    /// the provider.
    /// </summary>
    protected override void ApplyParametersToDataProvider()
    {
        ParametersProvider.StartDate = StartDate;
        ParametersProvider.EndDate = EndDate;
        ParametersProvider.CashBankCode = CashBankCode;
        ParametersProvider.CurrCode = CurrCode;
        ParametersProvider.ReportCurrTypes = ReportCurrTypes;
        ParametersProvider.ShowPartners = ShowPartners;
        ParametersProvider.PartnerCode = PartnerCode;
        ParametersProvider.DocType = DocType;
        ParametersProvider.DocISN = DocISN;
    }


    /// <summary>
    /// Each property casts the stored parameter object to its declared type, so the value written
    /// under that key must be of that type.
    /// </summary>
    public DateOnly? StartDate
    {
        get { return (DateOnly?)Parameters["StartDate"].Value; }
        set { Parameters["StartDate"].Value = value; }
    }

    public DateOnly? EndDate
    {
        get { return (DateOnly?)Parameters["EndDate"].Value; }
        set { Parameters["EndDate"].Value = value; }
    }

    public string CashBankCode
    {
        get { return (string)Parameters["CashBankCode"].Value; }
        set { Parameters["CashBankCode"].Value = value; }
    }

    public string CurrCode
    {
        get { return (string)Parameters["CurrCode"].Value; }
        set { Parameters["CurrCode"].Value = value; }
    }

    public string ReportCurrTypes
    {
        get { return (string)Parameters["ReportCurrTypes"].Value; }
        set { Parameters["ReportCurrTypes"].Value = value; }
    }

    public bool ShowPartners
    {
        get { return (bool)Parameters["ShowPartners"].Value; }
        set { Parameters["ShowPartners"].Value = value; }
    }

    public string PartnerCode
    {
        get { return (string)Parameters["PartnerCode"].Value; }
        set { Parameters["PartnerCode"].Value = value; }
    }
    
    public string DocType
    {
        get { return (string)Parameters["DocType"].Value; }
        set { Parameters["DocType"].Value = value; }
    }

    public Guid DocISN
    {
        get { return (Guid)Parameters["DocISN"].Value; }
        set { Parameters["DocISN"].Value = value; }
    }

    public string AdditionalCaption
    {
        get { return (string)Parameters["AdditionalCaption"].Value; }
        set { Parameters["AdditionalCaption"].Value = value; }
    }


    /// <summary>
    /// Edits the owning view's parameters: the constructor seeds the controls, DialogValidation
    /// checks them, and ApplyParams copies them back into the view.
    /// </summary>
    private class DataViewDialog : TradeDataViewParametersDialogWindow
    {
        private readonly CashBankOperationsBase<R, P> _dataView;
        
        private readonly DateEditControl _startDate;
        private readonly DateEditControl _endDate;
        private readonly DropDownControl _cashBankCode;
        private readonly DropDownControl _currCode;
        private readonly DropDownControl _repCurrType;
        private readonly CheckEditExt _showPartners;
        private readonly DropDownControl _partner;
        private readonly MultiSelectDropDownControl _docTypes;

        /// <summary>
        /// With useParamValues the controls start from the view's current values; otherwise they
        /// start from defaults such as the hosting environment's period and an empty code. In
        /// refresh mode the store-values button is not added.
        /// </summary>
        public DataViewDialog(CashBankOperationsBase<R, P> dataView, bool useParamValues, bool isRefreshMode) : base(dataView)
        {
            _dataView = dataView;
            
            Caption = dataView._isCashDeskOp ? Trade.Common.Resources.KassaOpJournal : Trade.Common.Resources.BankOpJournal;

            var mainControl = AddVerticalLayoutGroup();
            var periodGroup = AddHorizontalLayoutGroup(mainControl);

            if (!isRefreshMode)
            {
                AddStoreValuesButton(periodGroup);
            }

            _startDate = AddDateControl(periodGroup, "StartDate", CommonResources.DatePeriod, isRequired: false, captionForStoreValue: CommonResources.DatePeriodBegin);
            _startDate.EditValue = useParamValues ? dataView.StartDate : Settings.HostingEnvironment.DateBegin;
            _endDate = AddDateControl(periodGroup, "EndDate", string.Empty, false, true, !useParamValues, CommonResources.DatePeriodEnd);
            _endDate.EditValue = useParamValues ? dataView.EndDate : Settings.HostingEnvironment.DateEnd;

            AddSpecialDateButton(periodGroup, _startDate, _endDate);
            
            // In single-document mode the date controls' parents are collapsed, hiding the whole
            // period row, and the dates stop being required.
            if (dataView.DocISN != Guid.Empty)
            {
                _startDate.IsRequired = false;
                ((System.Windows.UIElement)_startDate.Parent).Visibility = System.Windows.Visibility.Collapsed;
                _endDate.IsRequired = false;
                ((System.Windows.UIElement)_endDate.Parent).Visibility = System.Windows.Visibility.Collapsed;
            }

            if (_dataView._isCashDeskOp)
            {
                _cashBankCode = AddDropDownControl(mainControl, "CashBankCode", CommonResources.Cash, new DropDown.Cashes());
            }
            else
            {
                _cashBankCode = AddDropDownControl(mainControl, "CashBankCode", CommonResources.Account, new DropDown.AccountInBanks());
                // The handler is attached only for bank accounts, where choosing an account drives
                // the currency control.
                _cashBankCode.EditValueChanged += new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(AccInBankCode_EditValueChanged).Handler;
            }

            _currCode = AddDropDownControl(mainControl, "CurrCode", CommonResources.Curr, new Currency());

            // The currency is assigned before the cash/bank code. If assigning the account raises
            // its change handler, the account's own currency then replaces this value and locks
            // the control.
            _currCode.Code = useParamValues ? dataView.CurrCode : string.Empty;
            _cashBankCode.Code = useParamValues ? dataView.CashBankCode : string.Empty;

            AddLine();

            _repCurrType = AddDropDownControl("ReportCurrTypes", CommonResources.ReportCurr, new SmartEnum(typeof(ReportCurrTypesSE)));
            // Without useParamValues this matches the constructor's default of "1".
            _repCurrType.Code = useParamValues ? dataView.ReportCurrTypes : "1"; 

            if (_dataView._isCashDeskOp)
            {
                // Offers only the document types that belong to the cash-document report type; the
                // bank branch uses the bank-document type.
                _docTypes = AddMultiSelectDropDownControl("DocType", CommonResources.DocumentType, 
                    new DocumentType(CommonHelpers.GetDocumentTypesByReportType(ReportTypesSE.CashDocument)));
            }
            else
            {
                _docTypes = AddMultiSelectDropDownControl("DocType", CommonResources.DocumentType,
                    new DocumentType(CommonHelpers.GetDocumentTypesByReportType(ReportTypesSE.BankDocument)));
            }

            // The multi-select keeps its selection as a single string, which is stored unchanged
            // in the DocType parameter.
            _docTypes.SelectedString = useParamValues ? dataView.DocType : string.Empty;

            _showPartners = AddBooleanControl("ShowPartners", CommonResources.ShowPartners);

            _showPartners.EditValueChanged += new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(ShowPartners_EditValueChanged).Handler;

            _partner = AddDropDownControl("PartnerCode", CommonResources.Partner, 
                new PartnersFilter(PartnersFilter.ShowPartnersModeType.CodeCaption));

            _partner.Code = useParamValues ? dataView.PartnerCode : string.Empty;
    
            // The state handler is called directly so the partner control's read-only state
            // matches the initial checkbox. When the box starts unchecked, this also clears a
            // partner code that was loaded just above.
            _showPartners.IsChecked = useParamValues ? dataView.ShowPartners : false;
            ShowPartners_EditValueChanged();
        }

        /// <summary>
        /// Checks run only in period mode; in single-document mode args is left as it is. Any
        /// exception from the period checks or the base validation goes to the error handler and
        /// marks the dialog invalid. The actualness check uses the end date.
        /// </summary>
        protected override void DialogValidation(DialogWindowValidationArgs args)
        {
            try
            {
                if (_dataView.DocISN == Guid.Empty)
                {
                    ValidationService.ValidateWrongPeriod(_startDate.EditValue, _endDate.EditValue);
                    args.isValid = CheckPeriodForActualness(_endDate.EditValue!.Value);

                    base.DialogValidation(args);
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
                args.isValid = false;
            }
        }

        /// <summary>
        /// A non-blank account is looked up in the trade cache. If found, its currency is copied
        /// into the currency control and locked; if not found, the currency is left as it was.
        /// Clearing the account unlocks the currency and empties it.
        /// </summary>
        private void AccInBankCode_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(_cashBankCode.Code))
            {
                var accInBank = TradeSettings.TradeCacheService.AccountInBank.GetItem(_cashBankCode.Code);
                if (accInBank is not null)
                {
                    _currCode.Code = accInBank.Curr;
                    _currCode.IsReadOnly = true;
                }
            }
            else
            {
                _currCode.IsReadOnly = false;
                _currCode.Code = string.Empty;
            }
        }

        private void ShowPartners_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            ShowPartners_EditValueChanged();
        }

        /// <summary>
        /// Unchecking makes the partner control read-only and clears its code, so no partner filter
        /// is sent while partners are not shown.
        /// </summary>
        private void ShowPartners_EditValueChanged()
        {
            _partner.IsReadOnly = !_showPartners.IsChecked!.Value;
            if (_partner.IsReadOnly)
            {
                _partner.Code = String.Empty;
            }
        }

        /// <summary>
        /// Dates are written back only in period mode, so a single-document view keeps its dates.
        /// DocISN and AdditionalCaption are never changed here, and every other control's value
        /// replaces the view's parameter.
        /// </summary>
        public override void ApplyParams(bool useParamValues, bool isRefreshMode)
        {
            if (_dataView.DocISN == Guid.Empty)
            {
                _dataView.StartDate = _startDate.EditValue!.Value;
                _dataView.EndDate = _endDate.EditValue!.Value;
            }

            _dataView.CashBankCode = _cashBankCode.Code;
            _dataView.CurrCode = _currCode.Code;
            _dataView.ReportCurrTypes = _repCurrType.Code;
            _dataView.ShowPartners = _showPartners.IsChecked!.Value;
            _dataView.PartnerCode = _partner.Code;
            _dataView.DocType = _docTypes.SelectedString;
        }
    }
}
