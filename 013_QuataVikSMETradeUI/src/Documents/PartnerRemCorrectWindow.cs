/*
 * Runs the edit window for a PartnerRemCorrect document: a date, a number, a partner/contract
 * group, an amount, an exchange rate, an amount in SummNCC, a comment and an owner. Three handlers
 * keep the amount, the rate and SummNCC in step. Editing the amount or the rate recomputes
 * SummNCC, and editing SummNCC works the rate back out. When the contract currency changes, the
 * rate for the document date is fetched from the trade service. An empty, invalid or "AMD"
 * currency pins the rate to 1/1, copies the amount into SummNCC and locks both fields. Ribbon and
 * toolbar buttons open the all-documents journal and the partner operation journal, using
 * parameters taken from the loaded document.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.LayoutControl;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Common;
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.PersistableObject;
using DevExpress.Xpf.Editors;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Helpers;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.PersistableObject;
using QuataVik.SME.Trade.Common.SmartEnums;
using static QuataVik.SME.Core.UI.Settings;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using Resources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents;

[DocumentWindow(6)]
public class PartnerRemCorrectWindow : TradeDocumentWindow<PartnerRemCorrect>
{
    #region UIElements

    private PartnerContractGroupControls _partnerContractContainer;
    private ExchangeRateControl _currExChngRate;
    private PopupCalcEditExt _summa;
    private PopupCalcEditExt _summaNCC;
    private ComboBoxEditExt _comment;
    private DropDownControl _owner;

    #endregion UIElements

    #region BarElements

    private ReportBarButtonItem _barButtonJumpTo;
    private ReportBarButtonItem _barButtonPartnerOperationJournal;
    private BarSubItem _barSubItemJournals = new();

    #endregion BarElements

    /// <summary>
    /// The last contract currency code that was acted on. It stops contract-group changes that
    /// leave the currency unchanged from fetching the rate again or repeating the confirmation
    /// prompt. Because it starts empty, the first non-empty code always triggers the currency
    /// handling.
    /// </summary>
    private string _currCodeOldValue = string.Empty;

    #region Constructors

    public PartnerRemCorrectWindow() : base()
    {
    }

    public PartnerRemCorrectWindow(PartnerRemCorrect doc) : base(doc)
    {
    }

    #endregion Constructors

    #region Overrides and event

    protected override double WidthValue => 630;

    protected override double HeightValue => 370;

    protected override double MinWidthValue => 400;

    protected override double MinHeightValue => 170;

    /// <summary>
    /// Each control is created and its handler wired here. Every handler is wrapped in
    /// SafeDocumentEventHandler bound to this window.
    /// </summary>
    protected override void ConstructUI()
    {
        base.ConstructUI();

        var layoutElement = AddLayoutGroup(null, LayoutGroupView.Group, Orientation.Horizontal);
        _date = AddDateControl(layoutElement, Definition.Fields["DocDate"], false, HorizontalAlignment.Left);
        _date.Margin = new Thickness(0, 0, 10, 0);
        _date.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(Date_EditValueChanged, this).Handler;

        _docNum = AddButtonEditControl(layoutElement, Definition.Fields["DocNum"], 1,  HorizontalAlignment.Left);
        _docNum.AllowMagicButton = true;
        _docNum.MagicToolTip = CommonResources.DocNextNumbers;
        _docNum.MagicClick += new SafeDocumentEventHandler<MagicClickEventArgs>(DocNum_MagicClick, this).Handler;
        _docNum.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(DocNum_EditValueChanged, this).Handler;

        var groupDoc = AddLayoutGroup(null, LayoutGroupView.GroupBox, Orientation.Vertical);
        groupDoc.HorizontalAlignment = HorizontalAlignment.Stretch;
        // Later code reads ContractCurrCode from this container, so both partner and currency must
        // be set before the rate logic can run.
        _partnerContractContainer = AddPartnerContractGroupControls(groupDoc, (PartnerContractGroupDefinition)
            Definition.Fields["PartnerContractGroup"], _date, null, null, null, true, true, false, true, true);
        _partnerContractContainer.PartnerCode.IsRequired = true;
        _partnerContractContainer.ContractCurrCode.IsRequired = true;
        _partnerContractContainer.ContractCodeEditValueChanged += new SafeDocumentEventHandler<EventArgs>(PartnerContractEditValueChanged, this).Handler; 

        _summa = AddNumericControl(groupDoc, Definition.Fields["Summ"], true);
        _summa.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(Summa_EditValueChanged, this).Handler;
        _currExChngRate = AddExchangeRateControl(groupDoc, Definition.Fields["ExchangeRate"]);
        _currExChngRate.EditValueChanged += new SafeDocumentEventHandler<RateEditValueChangedEventArgs>(CurrExChngRate_EditValueChanged, this).Handler;
        _summaNCC = AddNumericControl(groupDoc, Definition.Fields["SummNCC"], true);
        _summaNCC.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(SummaNCC_EditValueChanged, this).Handler;

        var statdCommentList = TradeSettings.TradeCacheService.StandardComments.GetCaptionsList();
        _comment = AddComboBoxControl(groupDoc, Definition.Fields["Comment"], statdCommentList, HorizontalAlignment.Stretch);
        _owner = AddDropDownControl(groupDoc, Definition.Fields["Owner"],
            new UsersFilter());
        _owner.CodeWidth = 12;
        _owner.ShowComment = false;
        _owner.InnerCodeEdit.Width = _owner.InnerCodeEdit.MinWidth;
        // For non-admin users, the owner is hidden when the parameter denies access to other
        // owners' documents. The whole parent layout item is collapsed, not just the drop-down.
        if (!LoginService.IsAdmin && ParametersService.DenyAccessToOtherOwnerDocs())
        {
            ((UIElement)_owner.Parent).Visibility = Visibility.Collapsed;
        }
    }

    private void Date_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        // Fires on an invalid date and also on a cleared one. Focus returns to the date before the
        // warning appears.
        if (!_date.DoValidate() || !_date.EditValue.HasValue)
        {
            ControlsHelper.SetFocus(_date, true);
            MessageBox.Show(CommonResources.ValidateEmptyDate, Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
        }
    }

    private void CurrExChngRate_EditValueChanged(object sender, RateEditValueChangedEventArgs e)
    {
        // Recomputes only for a non-zero amount and a non-zero base. A zero amount leaves SummNCC
        // as it is, and the base check avoids calling the conversion with an empty base.
        if (_currExChngRate.DoValidate() && _summa.Value != 0 && _currExChngRate.Base != 0)
        {
            _summaNCC.EditValue = QuataVik.SME.Trade.Common.Helpers.PriceHelper.GetSumNNC(_summa.Value, new ExchangeRate(_currExChngRate.Base, _currExChngRate.Rate), true, 2);
        }
    }

    private void SummaNCC_EditValueChanged(object sender, RoutedEventArgs e)
    {
        // Works the rate back from the entered SummNCC, rounded to four places. Example: amount
        // 100, SummNCC 40000, base 1 gives rate 40000 / 100 * 1 = 400. DoValidate then refreshes
        // the rate control's state.
        if (_summa.Value != 0 && _currExChngRate.Base != 0)
        {
            _currExChngRate.Rate = ((decimal)_summaNCC.EditValue / _summa.Value * _currExChngRate.Base).RoundAs(4);
            _currExChngRate.DoValidate();
        }
    }

    private void Summa_EditValueChanged(object sender, RoutedEventArgs e)
    {
        if (_currExChngRate.DoValidate())
        {
            // Empty, invalid or "AMD" currency means no conversion: rate and base become 1 and
            // SummNCC mirrors the amount. The return skips the conversion below.
            if (string.IsNullOrWhiteSpace(_partnerContractContainer.ContractCurrCode.Code) || _partnerContractContainer.ContractCurrCode.Code == "AMD"
                || !_partnerContractContainer.ContractCurrCode.DoValidate())
            {
                _currExChngRate.Rate = 1;
                _currExChngRate.Base = 1;
                _summaNCC.EditValue = _summa.EditValue;
                return;
            }

            if (_currExChngRate.DoValidate() && _currExChngRate.Base != 0)
            {
                _summaNCC.EditValue = QuataVik.SME.Trade.Common.Helpers.PriceHelper.GetSumNNC(_summa.Value,
                              new ExchangeRate(_currExChngRate.Base, _currExChngRate.Rate), true, 2);
            }
        }
    }

    protected override void OnNew()
    {
        base.OnNew();
        // New documents default to the host's current date and the logged-in user as owner. A
        // failed save then focuses the date.
        _date.EditValue =  (DateOnly)Settings.HostingEnvironment.CurrentDate;
        _owner.Code = LoginService.UserName;
        _setFocusAfterInvalidSave = _date;
    }

    protected override void OnNewAfterSave()
    {
        // A fresh PartnerRemCorrect is assigned before the base call, so the base reset works on
        // the new object rather than the saved one.
        PO = new PartnerRemCorrect();

        base.OnNewAfterSave();

        // Both sums are reset to zero after the base reset, and the owner is set back to the
        // current user.
        _summa.EditValue = 0m;
        _summaNCC.EditValue = 0m;
        _owner.Code = LoginService.UserName;
    }

    protected override void OnEdit()
    {
        base.OnEdit();
        _setFocusOnActivation = _docNum;
    }

    protected override void FillDocument(StoreRequest sr)
    {
        base.FillDocument(sr);
        // The currency lives in the contract group control, so it is copied into PO after the base
        // fill. LoadDataToControls does the reverse.
        PO.CurrCode = _partnerContractContainer.ContractCurrCode.Code;
    }

    protected override void LoadDataToControls()
    {
        base.LoadDataToControls();
        _partnerContractContainer.ContractCurrCode.Code = PO.CurrCode;
        // Called after the currency code is restored, so the container refreshes its dependent
        // state from the loaded values.
        _partnerContractContainer.ValueChangedForLoadDoc();
        // Uses _barButtonJumpTo, so AddItemsToRibbon must already have created it. The type is
        // padded to two digits, so 6 becomes "06". Start and end are both the document date, so
        // the journal opens on that one day with this document's row selected by ISN.
        _barButtonJumpTo.PropertyWithValues = new List<PropertyWithValue>(4)
        {
            new PropertyWithValue("DocTypeParam", PO.POType.ToString().PadLeft(2, '0')),
             new PropertyWithValue("StartDate", PO.DocDate.ToString()),
            new PropertyWithValue("EndDate", PO.DocDate.ToString()),
            new PropertyWithValue("SelectedRowDocISN", PO.ISN.ToString())
        };
    }

    protected override void SetControlsReadonly()
    {
        base.SetControlsReadonly();

        // In view mode, the read-only state set by the base is kept as it is.
        if (_viewMode == WindowViewMode.View)
        {
            return;
        }

        // Outside view mode, the rate and SummNCC can be edited only for a currency other than
        // "AMD". This matches the lock that ChangedCurrCodeOrDate applies.
        bool amdOrEmpty = _partnerContractContainer.ContractCurrCode.Code == "AMD" ||
                          string.IsNullOrWhiteSpace(_partnerContractContainer.ContractCurrCode.Code);

        _currExChngRate.IsReadOnly = amdOrEmpty;
        _summaNCC.IsReadOnly = amdOrEmpty;
    }

    protected override void AddToolbarItems()
    {
        base.AddToolbarItems();

        // The toolbar links are converted from items built in AddItemsToRibbon.
        // _barSubItemJournals is created when the field is declared, but _barButtonJumpTo exists
        // only after that method has run.
        Ribbon.ToolbarItemLinks.Add(_barButtonJumpTo.ConvertForToolbar("t_doc_JumpTo_16.svg", true));
        Ribbon.ToolbarItemLinks.Add(_barSubItemJournals.ConvertForToolbar("t_report_16.svg", true));
    }

    protected override void AddItemsToRibbon()
    {
        base.AddItemsToRibbon();

        CreateRibbonPageGroupActions();
        CreateRibbonPageGroupReports();

        var barSubItemJumpTo = new BarSubItem();
        // The jump-to button is placed in its own sub-item within the actions page group. It
        // targets the all-documents journal, and its parameters are filled later from PO.
        _barButtonJumpTo = new ReportBarButtonItem((short)DataProviderTypeSE.AllDocumentsJournal, false, CommonResources.JumpTo, null, "doc_JumpTo_16.svg", "doc_JumpTo_32.svg");
        _barButtonJumpTo.AddInBarSubItem(ref _ribbonPageGroupActions, ref barSubItemJumpTo);

        _barSubItemJournals.Content = CommonResources.Journals;
        _barSubItemJournals.Glyph = ImageService.GetImage("report_16.svg", false, null, default, true);
        _barSubItemJournals.LargeGlyph = ImageService.GetImage("report_32.svg", false, null, default, true);

        // The partner operation journal button goes into the shared Journals sub-item in the
        // reports page group.
        _barButtonPartnerOperationJournal = new ReportBarButtonItem(DataProviderTypeSE.PartOpJournal.Value, false, TradeResources.PartnerOp, null, "report_16.svg", "report_32.svg");
        _barButtonPartnerOperationJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);
    }

    protected override void SetReportBarButtonsProperties()
    {
        base.SetReportBarButtonsProperties();

        // Same parameter set as in LoadDataToControls, rebuilt here whenever the report buttons
        // are refreshed.
        _barButtonJumpTo.PropertyWithValues = new List<PropertyWithValue>(4)
        {
                new PropertyWithValue("DocTypeParam", PO.POType.ToString().PadLeft(2, '0')),
                new PropertyWithValue("StartDate", PO.DocDate.ToString()),
                new PropertyWithValue("EndDate", PO.DocDate.ToString()),
                new PropertyWithValue("SelectedRowDocISN", PO.ISN.ToString())
        };

        // ShowLinks is passed as the string "True". The journal is filtered by this document's
        // ISN.
        _barButtonPartnerOperationJournal.PropertyWithValues = new List<PropertyWithValue>(3)
        {
            new PropertyWithValue("DocISN", PO.ISN.ToString()),
            new PropertyWithValue("AdditionalCaption", GetReportsAdditionalCaption()),
            new PropertyWithValue("ShowLinks", true.ToString())
        };
    }

    protected override void SetReportBarButtonsEnable(bool isEnabled)
    {
        base.SetReportBarButtonsEnable(isEnabled);
        _barButtonJumpTo.IsEnabled = isEnabled;
        _barButtonPartnerOperationJournal.IsEnabled = isEnabled;
    }

    protected override bool AllowPrint() => true;

    protected override bool AllowPrintOnNew() => true;

    #endregion Overrides and event

    #region Private methods

    private void PartnerContractEditValueChanged(object sender, EventArgs e)
    {
        // Reacts only to a real change in currency code. The stored value is updated after the
        // handling runs.
        if (_currCodeOldValue != _partnerContractContainer.ContractCurrCode.Code)
        {
            ContractCurrCode_EditValueChanged();
            _currCodeOldValue = _partnerContractContainer.ContractCurrCode.Code;
        }
    }

    private void ContractCurrCode_EditValueChanged()
    {
        bool clearSum = false;

        // The user is asked only when there is a non-zero amount and a valid, non-empty currency.
        // The question defaults to Yes.
        if (_summa.Value != 0 && !string.IsNullOrWhiteSpace(_partnerContractContainer.ContractCurrCode.Code)
            && _partnerContractContainer.ContractCurrCode.DoValidate() &&
            MessageBox.Show(TradeResources.ConfirmSummChange, TradeResources.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) == MessageBoxResult.Yes)
        {
            clearSum = true;
        }

        // Runs whatever the answer is, so the rate and the field locks always follow the new
        // currency.
        ChangedCurrCodeOrDate();

        if (clearSum && _currExChngRate.Rate == 0)
        {
            _summa.Value = PriceHelper.GetSumCurr(_summaNCC.Value, new ExchangeRate(_currExChngRate.Base, _currExChngRate.Rate), true, 2);
        }
    }

    /// <summary>
    /// Shared by the currency change path. It either pins the rate for the home currency or loads
    /// the rate for the current date.
    /// </summary>
    private void ChangedCurrCodeOrDate()
    {
        if (string.IsNullOrWhiteSpace(_partnerContractContainer.ContractCurrCode.Code) || _partnerContractContainer.ContractCurrCode.Code == "AMD"
            || !_partnerContractContainer.ContractCurrCode.DoValidate())
        {
            // The same rule as in Summa_EditValueChanged and SetControlsReadonly, but this path
            // also locks the rate and SummNCC fields directly.
            _currExChngRate.IsReadOnly = true;
            _currExChngRate.Rate = 1;
            _currExChngRate.Base = 1;
            _summaNCC.EditValue = _summa.EditValue;
            _summaNCC.IsReadOnly = true;
            _currExChngRate.DoValidate();
            return;
        }

        try
        {
            if (_date.DoValidate())
            {
                // Fetches the rate and base for the contract currency on the document date. Only
                // the returned Rate and Base are copied into the control.
                var currExRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(
                                    _partnerContractContainer.ContractCurrCode.Code, (DateOnly)_date.EditValue!);

                _currExChngRate.Rate = currExRate.Rate;
                _currExChngRate.Base = currExRate.Base;
            }
            else
            {
                // Throwing inside the try sends the empty-date message through the same
                // Settings.ErrorHandler as a failed service call.
                throw new ASException(CommonResources.ValidateEmptyDate);
            }
        }
        catch (Exception ex)
        {
            Settings.ErrorHandler(ex, true);
        }

        // Reached after a failed fetch too. The rate and SummNCC are unlocked with whatever rate
        // the control held before, so the user can enter it by hand.
        _summaNCC.IsReadOnly = false;
        _currExChngRate.IsReadOnly = false;
        _currExChngRate.DoValidate();
    }

    #endregion Private methods
}
