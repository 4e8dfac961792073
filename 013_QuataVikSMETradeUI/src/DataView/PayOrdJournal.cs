/*
 * Shows a journal of payment orders for a date range and an optional partner, and can send
 * selected orders to a bank. The constructor registers three parameters in the base Parameters
 * collection. The typed properties read and write those parameters, the nested dialog fills them,
 * and ApplyParametersToDataProvider copies them into the provider's Param object. ExportToBank
 * loads the full document behind every selected row and converts it to an IBPayment. It then
 * exports the payments through an internet bank session or as XML, writes an export log entry for
 * the documents that were exported, and refreshes those rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.HelpClasses;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.InternetBank;
using QuataVik.SME.Core.UI.Report;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DropDown;
using DevExpress.Data;
using DocumentTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentTypeSE;
using CommonResources = QuataVik.SME.Common.Resources;
using SubsystemTypesSE = QuataVik.SME.Trade.Common.SmartEnums.SubsystemTypesSE;
using DataProviderTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DataProviderTypeSE;

namespace QuataVik.SME.Trade.UI.DataView;

[DataView(DataProviderTypeSE.PaymentOrdersJournalConst)]
public class PayOrdJournal : DocumentDataView<PayOrdJournalDataProvider.DataRow, PayOrdJournalDataProvider.Param>
{
    #region ctor

    public PayOrdJournal()
    {
        // The provider must be assigned before FillColumnsFromDataProvider runs, because the
        // columns are built from it.
        DataProvider = new PayOrdJournalDataProvider(TradeSettings.CreateTradeClient());
        // The keys "StartDate", "EndDate" and "PartnerCode" must match the keys used by the
        // DateBegin, DateEnd and PartnerCode properties. The dates default to the hosting
        // environment's period and the partner defaults to an empty code.
        AddParameter("StartDate", Resources.DatePeriodBegin, HostingEnvironment.DateBegin, "dd/MM/yy");
        AddParameter("EndDate", Resources.DatePeriodEnd, HostingEnvironment.DateEnd, "dd/MM/yy");
        AddParameter("PartnerCode", Resources.Partner, "");
        FillColumnsFromDataProvider();
    }
    #endregion

    #region Virtual implementation

    public override string HelpId => "CashBank_Journals_PaymentOrders";
    /// <summary>
    /// Edit, delete and export depend on AllowOperation, while view, preview and history are always
    /// available.
    /// </summary>
    public override bool AllowEdit => AllowOperation;
    public override bool AllowView => true;
    public override bool AllowDelete => AllowOperation;
    public override bool AllowPreview => true;
    public override bool AllowDocumentHistory => true;
    public override bool DialogSupported => true;
    public override bool AllowExport => AllowOperation;
    public override string Caption
    {
        get
        {
            // Joins the resource text with both dates formatted by FormatDDMMYY, separated by " -
            // ".
            return Resources.PaymentOrders + " " + DateBegin.FormatDDMMYY() + " -  " + DateEnd.FormatDDMMYY();
        }
    }

    public override LoadIndication LoadingIndication => LoadIndication.Always;

    public override void InitContextFunctions()
    {
        // Export actions are offered only when operations are allowed and a row is focused, and
        // only to admins or to users with access to the cash-bank subsystem.
        if (AllowOperation && HostingEnvironment.CurrentViewPanel.FocusedRow() != null)
        {
            if (LoginService.IsAdmin || UserAccessService.IsSubsystemAccessible(SubsystemTypesSE.CashBankConst))
            {
                // Both entries sit in the same context group and differ only in the ExportType
                // passed to ExportToBank.
                HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", $"ExportToBankInternetBank",
                            Resources.SendToBank, () => ExportToBank(ExportType.InternetBank));
                HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", $"ExportToBankInternetBankPayOrderXML",
                            Resources.ExportXMLToIBankFormat, () => ExportToBank(ExportType.InternetBankPayOrderXML));
            }
        }
    }

    private void ExportToBank(ExportType exportType)
    {
        var ibPayments = new List<IBPayment>();

        List<PayOrdJournalDataProvider.DataRow> selectedItems = HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<PayOrdJournalDataProvider.DataRow>();

        // The payer-account check runs only for the internet bank route. That route later takes
        // the bank account and login from the first payment's payer account alone.
        if (exportType == ExportType.InternetBank)
        {
            var payerAccList = selectedItems.Select(p => p.PayerAcc).ToList();
            SettlementAccountHelper.CheckBelongToSameBank(payerAccList);
        }

        // If any selected row is already flagged as exported, the user is asked to confirm, with
        // No as the default. Any answer other than Yes cancels before any document is loaded.
        if (selectedItems.Exists(p => p.ExportedToBank) && QuataVik.SME.Core.UI.MessageBox.Show(Resources.DocumentAlreadySentToBank,
                Resources.SendToBank, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) != MessageBoxResult.Yes)
        {
            return;
        }

        try
        {
            // The finally block resets the cursor even when an exception is thrown or when the
            // empty-token return exits early.
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

            foreach (PayOrdJournalDataProvider.DataRow journalRow in selectedItems)
            {
                // Only the row's ISN is used here; the full PayOrder is loaded so it can be
                // converted.
                var payOrderDoc = DocumentService.Load<PayOrder>(journalRow.ISN, DocumentTypeSE.PayOrd.Value, false, false);
                ibPayments.Add(ConvertToIBPayment(payOrderDoc));
            }

            // Collects export errors while the export runs; it is shown at the end only when it
            // holds errors.
            var enumReport = new EnumerateErrorsReportViewer(Resources.CBExportErrorsCaption, "ExportToBankErrors");

            List<Guid> exportedIds = null;
            if (exportType == ExportType.InternetBank)
            {
                // Relies on the same-bank check above, because only the first payment's payer
                // account decides the banking mode and the login.
                var acc = TradeSettings.TradeCacheService.AccountInBank.GetAccountInBankBySettlementAccount(ibPayments[0].PayerAcc);
                if ((acc?.BankingModeCode ?? "") == BankingModesSE.InternetBank.Value)
                {
                    // A blank token ends the export without logging or refreshing anything.
                    var ibankJwt = InternetBankService.EnsureLoggedIn(ibPayments[0].PayerAcc);
                    if (string.IsNullOrWhiteSpace(ibankJwt))
                    {
                        return;
                    }
                    exportedIds = InternetBankHelper.ExportPaymentsToInternetBank(ibPayments, enumReport, QuataVik.Cloud.Client.PRIVIDEX.IBOperation.ExportPayments);
                }
                else
                {
                    // A payer account whose bank is not in internet bank mode stops the export
                    // with an error naming that account.
                    throw new ASException(string.Format(Resources.NoBankingMode, ibPayments[0].PayerAcc));
                }
            }
            else if (exportType == ExportType.InternetBankPayOrderXML)
            {
                exportedIds = InternetBankHelper.ExportToXMLForIBank(ibPayments, enumReport, exportType);
            }

            // The log comment stays empty for the internet bank route and is set only for the XML
            // export.
            var logComment = "";
            if (exportType == ExportType.InternetBankPayOrderXML)
            {
                logComment = Resources.ExportedXMLToIBankFormat;
            }

            foreach (PayOrdJournalDataProvider.DataRow journalRow in selectedItems)
            {
                // A null exportedIds means no filter, so every selected row is logged. A non-null
                // list limits logging to the ISNs it contains.
                if (exportedIds == null || exportedIds.Contains(journalRow.ISN))
                {
                    DocumentService.WriteLog(journalRow.ISN, journalRow.DocState, DocumentLogOpSE.ExportedToBank, logComment);
                }
            }

            var curDataViewPanel = HostingEnvironment.CurrentViewPanel;
            // Reloads the selected rows in the panel, using their ISN values as keys.
            curDataViewPanel.Update(selectedItems.Select(x => (object)x.ISN).ToList());

            // The cursor is reset before the error report opens so the report does not appear
            // under the wait cursor.
            System.Windows.Input.Mouse.OverrideCursor = null;

            if (enumReport.HasErrors)
            {
                enumReport.Show();
            }
        }
        finally
        {
            System.Windows.Input.Mouse.OverrideCursor = null;
        }
    }

    /// <summary>
    /// Copies document fields into an IBPayment. Summ and SummNCC must have values, because .Value
    /// on an empty nullable throws InvalidOperationException. Dashes are removed from both accounts
    /// and the tax code, so "123-456" becomes "123456".
    /// </summary>
    private IBPayment ConvertToIBPayment(PayOrder payOrderDoc)
    {
        var ibPayment = new IBPayment();

        ibPayment.Amount = payOrderDoc.Summ!.Value;
        ibPayment.AmountAMD = payOrderDoc.SummNCC!.Value;
        ibPayment.Currency = payOrderDoc.CurrCode;
        ibPayment.Details = payOrderDoc.PaymentAim;
        ibPayment.Date = payOrderDoc.DocDate.ToDateTime();
        ibPayment.DocId = payOrderDoc.ISN;
        ibPayment.DocState = payOrderDoc.State;
        ibPayment.DocType = payOrderDoc.POType;
        ibPayment.DocNum = payOrderDoc.DocNum;

        ibPayment.PayerAcc = payOrderDoc.PayerSettlAcc.Replace("-", "");
        ibPayment.PayerName = payOrderDoc.PayerName;

        ibPayment.PayerTaxCode = payOrderDoc.PayerTaxCode.Replace("-", "");

        ibPayment.ReceiverAcc = payOrderDoc.ReceiverSettlAcc.Replace("-", "");
        ibPayment.ReceiverLegalStatus = InternetBankHelper.ConvertReceiverLegalStatus(payOrderDoc.ReceiverLegalStatus);

        // With no partner code the document's receiver name is used. Otherwise the name comes from
        // the cached partner, preferring FullCaption and falling back to Caption when FullCaption
        // is blank.
        if (string.IsNullOrWhiteSpace(payOrderDoc.PartnerContractGroup.PartnerCode))
        {
            ibPayment.ReceiverName = payOrderDoc.ReceiverName;
        }
        else
        {
            var recCache = TradeSettings.TradeCacheService.Partner.GetItem(payOrderDoc.PartnerContractGroup.PartnerCode);
            ibPayment.ReceiverName = string.IsNullOrWhiteSpace(recCache.FullCaption) ? recCache.Caption : recCache.FullCaption;
        }
        return ibPayment;
    }

    public override DataViewParametersDialogWindow CreateDialog(bool useParamValues, bool isRefreshMode)
    {
        return new DataViewDialog(this, useParamValues, isRefreshMode);
    }

    #endregion

    #region Event methods

    /// <summary>
    /// Hides the ISN and DocState columns. The partner tax code column is shown according to the
    /// parameter setting. Rows are sorted ascending by date, then by document number.
    /// </summary>
    public override void BeforeLoadData(DataViewPanel dvp)
    {
        base.BeforeLoadData(dvp);
        dvp.Set_ColumnVisible(nameof(PayOrdJournalDataProvider.DataRow.ISN), false);
        dvp.Set_ColumnVisible(nameof(PayOrdJournalDataProvider.DataRow.DocState), false);
        dvp.Set_ColumnVisible(nameof(PayOrdJournalDataProvider.DataRow.PartTaxCode), ParametersService.ShowPartnerTaxCode());

        dvp.Set_ColumnSortOrder(nameof(PayOrdJournalDataProvider.DataRow.DocDate), ColumnSortOrder.Ascending);
        dvp.Set_ColumnSortOrder(nameof(PayOrdJournalDataProvider.DataRow.DocNum), ColumnSortOrder.Ascending);
    }

    /// <summary>
    /// The values are cast from the view's parameter properties into the provider's typed Param
    /// fields.
    /// </summary>
    protected override void ApplyParametersToDataProvider()
    {
        ParametersProvider.StartDate = (DateOnly)DateBegin;
        ParametersProvider.EndDate = (DateOnly)DateEnd;
        ParametersProvider.PartnerCode = (string)PartnerCode;
    }

    #endregion

    #region Parameters


    public DateOnly DateBegin
    {
        get
        {
            // The stored value is unboxed with a cast, so a null or non-DateOnly value throws
            // here.
            return (DateOnly)Parameters["StartDate"].Value!;
        }
        set
        {
            Parameters["StartDate"].Value = value;
        }
    }

    public DateOnly DateEnd
    {
        get
        {
            return (DateOnly)Parameters["EndDate"].Value!;
        }
        set
        {
            Parameters["EndDate"].Value = value;
        }
    }

    public string PartnerCode
    {
        get
        {
            return (string)Parameters["PartnerCode"].Value!;
        }
        set
        {
            Parameters["PartnerCode"].Value = value;
        }
    }

    #endregion
    #region DataViewDialog

    /// <summary>
    /// Parameter dialog that edits the period and the partner. It writes its values back to the
    /// owning view only through ApplyParams.
    /// </summary>
    private class DataViewDialog : DataViewParametersDialogWindow
    {
        private readonly PayOrdJournal _dataView;
        private DateEditControl _dateBegin;
        private DateEditControl _dateEnd;
        private DropDownControl _partner;

        public DataViewDialog(PayOrdJournal dataView, bool useParamValues, bool isRefreshMode)
            : base(dataView, null)
        {
            _dataView = dataView;

            Caption = CommonResources.PaymentOrders;

            var layout = AddHorizontalLayoutGroup(null, DevExpress.Xpf.LayoutControl.LayoutGroupView.Group, "", 4);
            // The store-values button is added only outside refresh mode.
            if (!isRefreshMode) AddStoreValuesButton(layout);
            _dateBegin = AddDateControl(layout, $"DateBegin", CommonResources.DatePeriod, false, true, !useParamValues, CommonResources.DatePeriodBegin);
            // With useParamValues the dialog starts from the view's current values; otherwise it
            // starts from the hosting environment's period and an empty partner.
            _dateBegin.EditValue = useParamValues ? _dataView.DateBegin : Settings.HostingEnvironment.DateBegin;

            _dateEnd = AddDateControl(layout, $"DateEnd", "", false, true, !useParamValues, CommonResources.DatePeriodEnd);
            _dateEnd.EditValue = useParamValues ? _dataView.DateEnd : Settings.HostingEnvironment.DateEnd;

            // One button is linked to both date controls.
            AddSpecialDateButton(layout, _dateBegin, _dateEnd);

            _partner = AddDropDownControl("PartnerCode", CommonResources.Partner, new PartnersFilter(), false, false, !useParamValues, true);
            _partner.Code = useParamValues ? _dataView.PartnerCode : "";
        }

        public override void ApplyParams(bool useParamValues, bool isRefreshMode)
        {
            // The method's arguments are ignored. The control values are written through the
            // view's properties into its Parameters collection.
            _dataView.DateBegin = (DateOnly)_dateBegin.EditValue!;
            _dataView.DateEnd = (DateOnly)_dateEnd.EditValue!;
            _dataView.PartnerCode = _partner.Code!;
        }

        /// <summary>
        /// Errors from base validation or from the period check are passed to the error handler and
        /// mark the dialog invalid instead of propagating.
        /// </summary>
        protected override void DialogValidation(DialogWindowValidationArgs args)
        {
            try
            {
                base.DialogValidation(args);
                ValidationService.ValidateWrongPeriod(_dateBegin.EditValue, _dateEnd.EditValue);
            }
            catch (Exception ex)
            { Settings.ErrorHandler(ex); args.isValid = false; }
        }
    }

    #endregion

    #region AddDocument

    /// <summary>
    /// Creates a new payment order document. Any exception is reported through the error handler
    /// rather than rethrown.
    /// </summary>
    public override void Add()
    {
        try
        {
            AddDocument(DocumentTypeSE.PayOrd.Value);
        }
        catch (Exception ex)
        { Settings.ErrorHandler(ex); }
    }
    #endregion


}
