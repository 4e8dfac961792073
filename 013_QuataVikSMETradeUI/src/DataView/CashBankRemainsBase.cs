/*
 * Shows cash-desk or bank-account remains at a chosen date, with one class serving both modes
 * through a constructor flag. The constructor registers four parameters (date, code, currency and
 * report-currency type). A nested dialog edits them and writes them back in ApplyParams, and they
 * are copied into the data provider before loading. Before data loads, column visibility, footer
 * sums and default sort are set from those parameters. Context functions are added only when
 * permissions allow: one opens T-account reports for the selected rows, and in cash-desk mode
 * another creates a prefilled cash-out document from the focused row.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Enums;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.Data.Reports;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.ReportViewers.Cash_Bank;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.LayoutControl;
using System;
using System.Collections.Generic;
using Resources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.DataView;

public class CashBankRemainsBase<R, P> : TradeDataView<CashBankRemainsDataProvider.DataRow, CashBankRemainsDataProvider.Param>
{
    /// <summary>
    /// Fixed at construction, this flag picks the labels, the dialog's code drop-down source, the
    /// context functions offered and which report viewer opens.
    /// </summary>
    readonly bool _isCashDeskRems;

    public CashBankRemainsBase(bool isCashDeskRems = false)
    {
        _isCashDeskRems = isCashDeskRems;

        // Each key comes from nameof on a typed property below, and that property casts the stored
        // Value back. Each default must therefore match the property type: DateOnly for the date
        // and string for the other three.
        AddParameter(nameof(Date), Resources.DateWord, HostingEnvironment.CurrentDate, "dd/MM/yy", true);
        AddParameter(nameof(Code), isCashDeskRems ? Resources.Cash : Resources.Account, "", "", true);
        AddParameter(nameof(CurrCode), Resources.Curr, "", "", true);
        AddParameter(nameof(ReportCurrTypes), Resources.ReportCurr, "", "", true);
    }
    public override bool DialogSupported => true;
    public override string Caption => $"{base.Caption} - {Date.FormatDDMMYY()}";
    public override string GetDefaultFunction()
    {
        return "OpenTAccount";
    }

    public override void InitContextFunctions()
    {
        base.InitContextFunctions();

        // Cash-desk mode may add two functions, each behind its own permission check, while bank
        // mode adds only the T-account one.
        if (_isCashDeskRems)
        {
            if (UserAccessService.GetProviderPermission((short)10072).AllowView)
            {
                HostingEnvironment.CurrentViewPanel.AddContextFunction(
                  "ContextFunctions",
                  "OpenTAccount",
                  TradeResources.CashDeskTAccount,
                  OpenTAccount);
            }
            var documentPermisions = UserAccessService.GetDocumentPermission((short)DocumentTypeSE.CashOut);
            if (documentPermisions.AllowAdd)
            {
                HostingEnvironment.CurrentViewPanel.AddContextFunction(
                  "ContextFunctions",
                  "CreateNewCashOutDoc",
                  TradeResources.CloseCashBalance,
                  CreateNewCashOutDoc);
            }
        }
        else
        {
            if (UserAccessService.GetProviderPermission((short)DataProviderTypeSE.BankTAccount).AllowView)
            {
                HostingEnvironment.CurrentViewPanel.AddContextFunction(
                  "ContextFunctions",
                  "OpenTAccount",
                  TradeResources.BankTAccount,
                  OpenTAccount);
            }

        }
    }

    private void CreateNewCashOutDoc()
    {
        // The document is always created, dated and shown. Without a focused row only the date is
        // set. With a row, only positive remains are copied: RemCurr 150 with RemNCC -20 gives
        // Summ 150 and leaves SummNCC at its default.
        var newDoc = DocumentService.Create<CashOut>(DocumentTypeSE.CashOut);
        newDoc.DocDate = HostingEnvironment.CurrentDate;
        var row = (CashBankRemainsDataProvider.DataRow)HostingEnvironment.CurrentViewPanel.FocusedRow()!;
        if (row != null)
        {
            newDoc.OpType = CashOutOpTypesSE.RevenueOutput.Value;
            newDoc.CashDesk = row.Code;
            // The shift number is looked up through a new trade client, using the focused row's
            // cash-desk code.
            newDoc.CashierShiftNumber = TradeSettings.CreateTradeClient().CommonServices.GetOpenCashierShiftNumberByCashDesk(row.Code);
            newDoc.CurrCode = row.CurrCode;
            if (row.RemCurr > 0)
            {
                newDoc.Summ = Math.Abs(row.RemCurr);
            }
            if (row.RemNCC > 0)
            {
                newDoc.SummNCC = Math.Abs(row.RemNCC);
            }
            newDoc.ReceiverName = TradeResources.CloseCashBalance;
        }
        
        DocumentService.CreateWindow(newDoc).Show();
    }

    private void OpenTAccount()
    {
        // Builds one entry per selected or focused row, carrying only the account code and
        // currency. Two rows with the same code and currency give two entries.
        var AccRests = new List<AccRestRow>();
        foreach (CashBankRemainsDataProvider.DataRow row in HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<CashBankRemainsDataProvider.DataRow>())
        {            
            AccRestRow accRow = new()
            {
                AccCode = row.Code,
                CurrCode = row.CurrCode,
            };
            AccRests.Add(accRow);
        }

        // Both viewers take their period from the hosting environment's DateBegin and DateEnd, not
        // from this view's Date parameter. Only the report currency type comes from the view.
        if (_isCashDeskRems)
        {
            new CashTAccountReportViewer(AccRests)
            {
                ReportCurrTypes = ReportCurrTypes,
                DateBegin = HostingEnvironment.DateBegin,
                DateEnd = HostingEnvironment.DateEnd,
            }.Show(true, true);
        }
        else
        {
            new BankTAccountReportViewer(AccRests)
            {
                ReportCurrTypes = ReportCurrTypes,
                DateBegin = HostingEnvironment.DateBegin,
                DateEnd = HostingEnvironment.DateEnd,
            }.Show(true, true);
        }

    }

    public override DataViewParametersDialogWindow CreateDialog(bool useParamValues, bool isRefreshMode)
    {
        return new DataViewDialog(this, useParamValues, isRefreshMode);
    }

    /// <summary>
    /// With useParamValues the dialog starts from the view's current values and leaves the fields
    /// optional. Otherwise it starts from the current date, empty codes and report type "1", and
    /// marks the fields required.
    /// </summary>
    private class DataViewDialog : TradeDataViewParametersDialogWindow
    {
        private readonly CashBankRemainsBase<R, P> _dataView;
        private readonly DateEditControl _remDate;
        private readonly DropDownControl _accCode, _curr, _reportCurrTypes;

        public DataViewDialog(CashBankRemainsBase<R, P> dataView, bool useParamValues, bool isRefreshMode) : base(dataView)
        {
            _dataView = dataView;
            Caption = dataView._isCashDeskRems ? TradeResources.KassaRemains : TradeResources.BankRemains;

            LayoutGroupExt datesGroup = AddHorizontalLayoutGroup(null, LayoutGroupView.Group);
            // The store-values button is offered only when the dialog is not opened for a refresh.
            if (!isRefreshMode)
                AddStoreValuesButton(datesGroup);
            _remDate = AddDateControl(datesGroup, nameof(Date), CommonResources.DateWord, false, true, !useParamValues);
            _remDate.EditValue = useParamValues ? dataView.Date : HostingEnvironment.CurrentDate;
            AddSpecialDateButton(datesGroup, _remDate);
            if (dataView._isCashDeskRems)
            {
                _accCode = AddDropDownControl(
                nameof(Code),
                CommonResources.Cash,
                new DropDown.Cashes(),
                isRequired: !useParamValues);
            }
            else
            {
                _accCode = AddDropDownControl(
                nameof(Code),
                CommonResources.Account,
                new DropDown.AccountInBanks(false),
                isRequired: !useParamValues);
                // Only in bank mode does choosing an account drive the currency field, through the
                // handler below.
                _accCode.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(AccInBankCode_EditValueChanged).Handler;
            }

            _curr = AddDropDownControl(
                nameof(CurrCode),
                CommonResources.Curr,
                new Currency(),
                isRequired: !useParamValues);
            _curr.Code = useParamValues ? dataView.CurrCode : string.Empty;
            
            
            // The account code is assigned only after _curr exists, because the bank-mode handler
            // reads and writes _curr.
            _accCode.Code = useParamValues ? dataView.Code : string.Empty;

            AddLine();

            _reportCurrTypes = AddDropDownControl(
                nameof(ReportCurrTypes),
                CommonResources.ReportCurr,
                new SmartEnum(typeof(ReportCurrTypesSE)),
                true);
            // The default "1" means the RemCurr column is hidden on the next load; see
            // BeforeLoadData.
            _reportCurrTypes.Code = useParamValues ? dataView.ReportCurrTypes : "1";
        }

        /// <summary>
        /// A non-blank code found in the account cache copies its currency and locks the field. A
        /// non-blank code not found in the cache changes nothing, so an earlier lock and currency
        /// stay. A blank code unlocks and clears the currency.
        /// </summary>
        private void AccInBankCode_EditValueChanged(object sender, EditValueChangedEventArgs e) {
            if (!string.IsNullOrWhiteSpace(_accCode.Code))
            {
                var accInBankRow = TradeSettings.TradeCacheService.AccountInBank.GetItem(_accCode.Code);
                if (accInBankRow is not null)
                {
                    _curr.Code = accInBankRow.Curr;
                    _curr.IsReadOnly = true;
                    return;
                }
            }
            else
            {
                _curr.IsReadOnly = false;
                _curr.Code = string.Empty;
            }
        }

        protected override void DialogValidation(DialogWindowValidationArgs args)
        {
            try
            {
                // The date check sets validity first, and the base validation runs after it. Any
                // exception is passed to the error handler and marks the dialog invalid.
                args.isValid = CheckPeriodForActualness(_remDate.EditValue.Value);
                base.DialogValidation(args);
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
                args.isValid = false;
            }
        }

        public override void ApplyParams(bool useParamValues, bool isRefreshMode)
        {
            // Both arguments are ignored, and every control's current value is written back to the
            // view's parameters.
            _dataView.Date = _remDate.EditValue.Value;
            _dataView.Code = _accCode.Code;
            _dataView.CurrCode = _curr.Code;
            _dataView.ReportCurrTypes = _reportCurrTypes.Code;
        }
    }

    public override void BeforeLoadData(DataViewPanel dvp)
    {
        base.BeforeLoadData(dvp);

        // SettlAccountCode is hidden on every load, whatever the parameters.
        dvp.Set_ColumnVisible(nameof(CashBankRemainsDataProvider.DataRow.SettlAccountCode), false);

        // "1" hides RemCurr and "2" hides RemNCC, while any other value shows both columns.
        dvp.Set_ColumnVisible(nameof(CashBankRemainsDataProvider.DataRow.RemCurr), ReportCurrTypes != "1");
        dvp.Set_ColumnVisible(nameof(CashBankRemainsDataProvider.DataRow.RemNCC), ReportCurrTypes != "2");
        dvp.Set_ColumnFooterSum(nameof(CashBankRemainsDataProvider.DataRow.RemNCC), true);
        // RemNCC always shows a footer sum. RemCurr shows one only when a currency code other than
        // blank is set.
        dvp.Set_ColumnFooterSum(nameof(CashBankRemainsDataProvider.DataRow.RemCurr), !string.IsNullOrWhiteSpace(CurrCode));


        // The default order of code, then currency, applies only when no sort is already in place,
        // so a user's own sort survives reloads.
        if (!dvp.IsSorted)
        {
            dvp.Set_ColumnSortOrder(nameof(CashBankRemainsDataProvider.DataRow.Code), DevExpress.Data.ColumnSortOrder.Ascending);
            dvp.Set_ColumnSortOrder(nameof(CashBankRemainsDataProvider.DataRow.CurrCode), DevExpress.Data.ColumnSortOrder.Ascending);
        }
    }
    protected override void ApplyParametersToDataProvider()
    {
        // The provider sees only what is copied here, so a new parameter needs an entry here as
        // well as in the constructor.
        ParametersProvider.Date = Date;
        ParametersProvider.Code = Code;
        ParametersProvider.CurrCode = CurrCode;
        ParametersProvider.ReportCurrTypes = ReportCurrTypes;
    }

    public DateOnly Date
    {
        // Casts the stored object, so a value of another type stored under this key would throw on
        // read.
        get => (DateOnly)Parameters[nameof(Date)].Value;
        set => Parameters[nameof(Date)].Value = value;
    }
    public string Code
    {
        get => (string)Parameters[nameof(Code)].Value;
        set => Parameters[nameof(Code)].Value = value;
    }
    public string CurrCode
    {
        get => (string)Parameters[nameof(CurrCode)].Value;
        set => Parameters[nameof(CurrCode)].Value = value;
    }
    public string ReportCurrTypes
    {
        get => (string)Parameters[nameof(ReportCurrTypes)].Value;
        set => Parameters[nameof(ReportCurrTypes)].Value = value;
    }
}
