/*
 * Serves as one configurable document journal view that several journals share, such as sales,
 * purchase, warehouse, cash, bank, receipt, tax-invoice and deleted-document journals, choosing
 * its behaviour from boolean flags and the report type it holds. Typed properties read and write
 * entries of the Parameters collection by key, and ApplyParametersToDataProvider copies to
 * ParametersProvider only the subset that fits the current journal, resolving partner, employee
 * and good codes through the trade cache first. BeforeLoadData then sets column visibility and a
 * default sort, and SelectByCondition focuses a preselected document once. CreateDialog, Add,
 * EditSelected and OnScanner branch on the same flags.
 */
using System.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Common.Extensions;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common.Helpers;
using QuataVik.SME.Trade.Common.Models.Caches;
using System.Windows;
using System.Windows.Controls;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Trade.UI.Helpers;
using System.Text;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using System.IO.Ports;
using DevExpress.Data;
using DevExpress.Xpf.Core;

namespace QuataVik.SME.Trade.UI.DataView;
public abstract partial class DocumentsJournal<R, P> : DocumentDataView<DocumentsJournalDataProvider.DataRow, DocumentsJournalDataProvider.Param>
{
    /// <summary>
    /// Flags are tested top to bottom and the first true one decides the help topic, so a view with
    /// both _isTaxInvoicesDocument and _isWarehouseDocuments set gets the tax-invoice topic. Bank
    /// documents are recognised by _reportType rather than by a flag, and any view matching nothing
    /// falls back to the purchase documents topic.
    /// </summary>
    public override string HelpId
    {
        get
        {
            if (_isTaxInvoicesDocument)
            {
                return "Sales_Journals_TaxInvoicesJournal";
            }
            else if (_isWarehouseDocuments)
            {
                return "Warehouse_Journals_WarehouseDocuments";
            }
            else if (_isPurchaseDocuments)
            {
                return "Purchases_Journals_PurchaseDocuments";
            }
            else if (_isDeletedDocJournal)
            {
                return "Admintools_DeletedDocs";
            }
            else if (_isTransportationDocuments)
            {
                return "Warehouse_Journals_WarehouseTransferDocuments";
            }
            else if (_isECRCheckDocuments)
            {
                return "Sales_Journals_ECR";
            }
            else if (_isCashDocsDataView)
            {
                return "Cashbank_Journals_CashDocuments";
            }
            else if(_reportType == ReportTypesSE.BankDocument)
            {
                return "Cashbank_Journals_BankDocuments";
            }
            else if(_isSaleDocsDataView)
            {
                return "Sales_Journals_SalesDocuments";
            }
            else if (_isPurchaseOrderDocs)
            {
                return "Purchases_Journals_SentOrdersJournal";
            }
            else if (_isSentInvoicesForPayment)
            {
                return "Sales_Journals_SubmittedTransferInvoices";
            }
            else if (_isReconciliationStatementDoc)
            {
                return "Purchases_Journals_ReconcillattionStatementsJournal";
            }
            else if (_isReceivedTaxInvoices)
            {
                return "Accounting_Journals_ReceivedTaxInvoices";
            }
            return "Purchases_Journals_Documents";
        }
    }

    public DateOnly? StartDate
    {
        // The cast unboxes the stored value, so a null entry yields null, while a value of any
        // type other than DateOnly throws InvalidCastException.
        get => (DateOnly?)Parameters["StartDate"].Value;
        set => Parameters["StartDate"].Value = value;
    }

    public DateOnly? EndDate
    {
        get => (DateOnly?)Parameters["EndDate"].Value;
        set => Parameters["EndDate"].Value = value;
    }

    public DateOnly? DelStartDate
    {
        get => (DateOnly?)Parameters["DelStartDate"].Value;
        set => Parameters["DelStartDate"].Value = value;
    }

    public DateOnly? DelEndDate
    {
        get => (DateOnly?)Parameters["DelEndDate"].Value;
        set => Parameters["DelEndDate"].Value = value;
    }

    public string DocTypeParam
    {
        // Convert.ToString turns a null parameter value into an empty string, so the string
        // filters read as empty rather than null when unset.
        get => Convert.ToString(Parameters["DocType"].Value);
        set => Parameters["DocType"].Value = value;
    }
    public string CurrCode
    {
        get => Convert.ToString(Parameters["CurrCode"].Value);
        set => Parameters["CurrCode"].Value = value;
    }

    public string PartnerCode
    {
        get => Convert.ToString(Parameters["PartnerCode"].Value);
        set => Parameters["PartnerCode"].Value = value;
    }

    public string GoodCode
    {
        get => Convert.ToString(Parameters["GoodCode"].Value);
        set => Parameters["GoodCode"].Value = value;
    }

    public string StorageCode
    {
        get => Convert.ToString(Parameters["StorageCode"].Value);
        set => Parameters["StorageCode"].Value = value;
    }

    public string CashCode
    {
        get => Convert.ToString(Parameters["CashCode"].Value);
        set => Parameters["CashCode"].Value = value;
    }

    public string EmplCode
    {
        get => Convert.ToString(Parameters["EmplCode"].Value);
        set => Parameters["EmplCode"].Value = value;
    }

    public string DocState
    {
        get => Convert.ToString(Parameters["DocState"].Value);
        set => Parameters["DocState"].Value = value;
    }

    public bool ShowPayments
    {
        // Convert.ToBoolean maps a null value to false, so an unset flag reads as off.
        get => Convert.ToBoolean(Parameters["ShowPayments"].Value);
        set => Parameters["ShowPayments"].Value = value;
    }

    public bool ShowOutSummsAsNegatives
    {
        get => Convert.ToBoolean(Parameters["ShowOutSummsAsNegatives"].Value);
        set => Parameters["ShowOutSummsAsNegatives"].Value = value;
    }

    public string DocOwner
    {
        get => Convert.ToString(Parameters["DocOwner"].Value);
        set => Parameters["DocOwner"].Value = value;
    }

    public Guid DocISN
    {
        // Unlike the nullable dates, this unboxes straight to Guid, so the parameter must hold a
        // Guid: a null value throws on read.
        get => (Guid)Parameters["DocISN"].Value;
        set => Parameters["DocISN"].Value = value;
    }

    public override string Name => _reportType.Name;

    /// <summary>
    /// Joins the report type caption with the start and end dates, each formatted by FormatDDMMYY
    /// and separated by " - ".
    /// </summary>
    public override string Caption => InnerCaption + " " + StartDate.FormatDDMMYY() + " - " + EndDate.FormatDDMMYY();
    private string InnerCaption => _reportType.Caption;
    public override LoadIndication LoadingIndication => LoadIndication.None;
    public override bool DialogSupported => true;
    public override bool AllowExport => AllowOperation;
    /// <summary>
    /// Group delete needs both AllowOperation and the group-delete setting, but the
    /// ConfigHelper.PrilaLorLogin login flag grants it on its own, bypassing both.
    /// </summary>
    public override bool AllowDeleteSelected => (AllowOperation && ParametersService.AllowGroupDelete()) || ConfigHelper.PrilaLorLogin;
    /// <summary>
    /// Editing is refused for received tax invoices; otherwise an admin may always edit, and other
    /// users only when access to other owners' documents is not denied.
    /// </summary>
    public override bool AllowEditSelected => AllowOperation && !_isReceivedTaxInvoices && (LoginService.IsAdmin || !ParametersService.DenyAccessToOtherOwnerDocs());
    public override bool AllowAdd => !_isDeletedDocJournal && !_isOnlineDocsDataView;

    public override bool AllowCreateCopy => !_isDeletedDocJournal && !_isReceivedTaxInvoices && AllowOperation;

    /// <summary>
    /// For receipt, online and cash views, access is checked before any dialog is built, and a
    /// failure throws ASException instead of returning a form. Cash views skip the storage check
    /// but, like the other two, still need at least one available cash desk.
    /// </summary>
    public override DataViewParametersDialogWindow CreateDialog(bool useParamValues, bool isRefreshMode)
    {
        if(_isECRCheckDocuments || _isOnlineDocsDataView || _isCashDocsDataView)
        {
        if (!_isCashDocsDataView && !TradeSettings.CreateTradeClient().CommonServices.ExistsAvailableStorage())
            {
                throw new ASException(string.Format(QuataVik.SME.Common.Resources.AccessToStoragesDenied, LoginService.UserName));
            }

            if (!TradeSettings.CreateTradeClient().CommonServices.ExistsAvailableCashDesk())
            {
                throw new ASException(Trade.Common.Resources.AccessToCashesDenied);
            }
        }

        DataViewDialog form = new DataViewDialog(this, useParamValues, isRefreshMode);
        return form;
    }

    protected override void ApplyParametersToDataProvider()
    {
         // Dates, report type and DocISN are copied for every journal kind; everything after this
         // depends on the flags.
         ParametersProvider.StartDate = StartDate;
         ParametersProvider.EndDate = EndDate;
         ParametersProvider.ReportType = _reportType;
         ParametersProvider.DocISN = DocISN;

        if (_isDeletedDocJournal)
        {
             ParametersProvider.DelStartDate = DelStartDate;
             ParametersProvider.DelEndDate = DelEndDate!;
        }

        // Received tax invoices bypass all the filter branches below and only get state "0" and
        // the negative-sums flag in the else branch.
        if (!_isReceivedTaxInvoices)
        {
            // Purchase orders, sent payment invoices and reconciliation statements never pass a
            // document type filter.
            if (!_isPurchaseOrderDocs && !_isSentInvoicesForPayment && !_isReconciliationStatementDoc)
            {
                 ParametersProvider.DocType = DocTypeParam;
            }
            // Transportation documents skip the partner, good, employee, currency, cash and
            // storage filters entirely.
            if (!_isTransportationDocuments)
            {
                if (!_isReconciliationStatementDoc)
                {
                    // Receipt and online views send payment, storage and negative-sum options, tax
                    // invoices send only the negative-sum option, and every other view sends
                    // currency instead.
                    if (_isECRCheckDocuments || _isOnlineDocsDataView)
                    {
                         ParametersProvider.ShowPayments = ShowPayments;
                         ParametersProvider.StorageCode = StorageCode;
                         ParametersProvider.ShowOutSummsAsNegatives = ShowOutSummsAsNegatives;
                    }
                    else if (_isTaxInvoicesDocument)
                    {
                         ParametersProvider.ShowOutSummsAsNegatives = ShowOutSummsAsNegatives;
                    }
                    else
                    {
                         ParametersProvider.CurrCode = CurrCode;
                    }

                    if (_isECRCheckDocuments || _isCashDocsDataView || _isOnlineDocsDataView)
                    {
                         ParametersProvider.CashCode = CashCode;
                    }

                    // The typed employee code is looked up in the cache and the cached
                    // EmployeeCode is sent; an unknown code, an empty entry or a sent-invoice view
                    // all send an empty code instead of the typed text.
                    if (!_isSentInvoicesForPayment && !string.IsNullOrWhiteSpace(EmplCode))
                    {
                        EmployeeCacheRow? employee = TradeSettings.TradeCacheService.Employee.GetItem(EmplCode, false);
                        if (employee != null)
                             ParametersProvider.EmplCode = employee.EmployeeCode;
                        else
                             ParametersProvider.EmplCode = string.Empty;
                    }
                    else
                         ParametersProvider.EmplCode = string.Empty;

                }
                // Same cache resolution for the partner: only a code found in the partner cache is
                // passed on, anything else becomes empty.
                if (!string.IsNullOrWhiteSpace(PartnerCode))
                {
                    PartnerCacheRow? partner = TradeSettings.TradeCacheService.Partner.GetItem(PartnerCode, false);
                    if (partner != null)
                         ParametersProvider.PartnerCode = partner.PartCode;
                    else
                         ParametersProvider.PartnerCode = string.Empty;
                }
                else
                    ParametersProvider.PartnerCode = string.Empty;

                // Goods filtering applies only when _isWithGoodsFilter is set, so in other views a
                // GoodCode left in Parameters is replaced by an empty code.
                if (_isWithGoodsFilter && !string.IsNullOrWhiteSpace(GoodCode))
                {
                    MaterialCacheRow? material = TradeSettings.TradeCacheService.Material.GetItem(GoodCode, false);
                    if (material != null)
                        ParametersProvider.GoodCode = material.MTCode;
                    else
                        ParametersProvider.GoodCode = string.Empty;
                }
                else
                    ParametersProvider.GoodCode = string.Empty;
            }
            // Ordinary views pass the chosen state, sent invoices and reconciliation statements
            // are fixed to "0", and the deleted-documents journal leaves DocState unassigned.
            if (!_isDeletedDocJournal && !_isSentInvoicesForPayment && !_isReconciliationStatementDoc)
            {
                 ParametersProvider.DocState = DocState;
            }
            else if(_isSentInvoicesForPayment || _isReconciliationStatementDoc)
            {
                 ParametersProvider.DocState = Convert.ToString("0");
            }
        }
        else
        {
             ParametersProvider.DocState = Convert.ToString("0");
             ParametersProvider.ShowOutSummsAsNegatives = ShowOutSummsAsNegatives;
        }

        if (!_isReceivedTaxInvoices)
        {
             ParametersProvider.DocOwner = DocOwner;
        }

        // This block runs last on purpose: for deferred documents it overrides any DocState set
        // above with the Draft value. CashCode and ShiftNumber are read straight from Parameters,
        // and ToString() on them throws if either value is null.
        if (_isDeferedDocuments)
        {
             ParametersProvider.DocState = DocumentStateSE.Draft.Value.ToString();
             ParametersProvider.CashCode = Parameters["CashCode"].Value.ToString()!;
             ParametersProvider.ShiftNumber = Parameters["ShiftNumber"].Value.ToString()!;
        }
    }

    /// <summary>
    /// Runs only on the first load with a preselected document; clearing _firstTimeLoad first stops
    /// later refreshes from jumping back to that row.
    /// </summary>
    protected override void SelectByCondition(DataViewPanel dvp)
    {
        if (_firstTimeLoad && SelectedRowDocISN != Guid.Empty)
        {
            _firstTimeLoad = false;
            // The ISN is passed as a criteria parameter rather than spliced into the text, and the
            // row is then selected and focused.
            dvp.SelectByCondition(DevExpress.Data.Filtering.CriteriaOperator.Parse("[ISN] = ?", SelectedRowDocISN), false);
            dvp.SetFocus();
        }
    }

    public override void BeforeLoadData(DataViewPanel dvp)
    {
        base.BeforeLoadData(dvp);
        dvp.Set_ColumnVisible("OrderNum", _isVisibleOrderNumColumn);
        dvp.Set_ColumnVisible("InvoiceNumber", _isPurchaseDocuments);
        // The seven payment columns (cash, bank, bonus, credit, QR id, QR accepted, prepay) appear
        // only in receipt or online views and only when ShowPayments is on.
        dvp.Set_ColumnVisible("SummaCash", (_isECRCheckDocuments || _isOnlineDocsDataView) && ShowPayments);
        dvp.Set_ColumnVisible("SummaBank", (_isECRCheckDocuments || _isOnlineDocsDataView) && ShowPayments);
        dvp.Set_ColumnVisible("SummaBonus", (_isECRCheckDocuments || _isOnlineDocsDataView) && ShowPayments);
        dvp.Set_ColumnVisible("SummaCredit", (_isECRCheckDocuments || _isOnlineDocsDataView) && ShowPayments);
        dvp.Set_ColumnVisible("QRPaymentID", (_isECRCheckDocuments || _isOnlineDocsDataView) && ShowPayments);
        dvp.Set_ColumnVisible("QRPaymentAccepted", (_isECRCheckDocuments || _isOnlineDocsDataView) && ShowPayments);
        dvp.Set_ColumnVisible("SummaPrePay", (_isECRCheckDocuments || _isOnlineDocsDataView) && ShowPayments);
        dvp.Set_ColumnVisible("SubmissionDate", _isReceivedTaxInvoices);
        dvp.Set_ColumnVisible("SupplyDate", _isReceivedTaxInvoices);
        dvp.Set_ColumnVisible("SerialAndNumber", _isReceivedTaxInvoices || _isTaxInvoicesDocument || _isTransportationDocuments);
        dvp.Set_ColumnVisible("SupplierTaxCode", _isReceivedTaxInvoices);
        dvp.Set_ColumnVisible("SupplierName", _isReceivedTaxInvoices);
        dvp.Set_ColumnVisible("TaxExportCaption", _isTaxInvoicesDocument || _isTransportationDocuments);
        dvp.Set_ColumnVisible("InvoiceDate", _isTaxInvoicesDocument || _isTransportationDocuments);
        dvp.Set_ColumnVisible("CreatedDocsCount", _isReceivedTaxInvoices);
        dvp.Set_ColumnVisible("SummaVAT", _isReceivedTaxInvoices);
        dvp.Set_ColumnVisible("SummaWithVAT", _isReceivedTaxInvoices);
        dvp.Set_ColumnVisible("TaxInvType", _isReceivedTaxInvoices);
        dvp.Set_ColumnVisible("BaseInvSeriaAndNumber", _isReceivedTaxInvoices);
        dvp.Set_ColumnVisible("BaseInvDate", _isReceivedTaxInvoices);
        dvp.Set_ColumnVisible("BaseInvDate", _isReceivedTaxInvoices);
        // Received tax invoices hide the usual date and number columns and show their own
        // submission, supply, supplier and base-invoice columns.
        dvp.Set_ColumnVisible("DocDate", !_isReceivedTaxInvoices);
        dvp.Set_ColumnVisible("DocNum", !_isReceivedTaxInvoices);


        // A default sort is applied only when the user has not sorted the grid yet. Deferred
        // documents take the else branch and get their descending sort even if the grid is already
        // sorted. Received tax invoices get no default sort.
        if (!_isReceivedTaxInvoices && !dvp.IsSorted && !_isDeferedDocuments)
        {
            dvp.Set_ColumnSortOrder("DocDate", ColumnSortOrder.Ascending);
            if (_isVisibleOrderNumColumn)
                dvp.Set_ColumnSortOrder("OrderNum", ColumnSortOrder.Ascending);

            if (!_isECRCheckDocuments && !_isBillDocuments && !_isTaxInvoicesDocument && !_isOnlineDocsDataView)
            {
                // DocTypeName is sorted only when the view actually has that column, because not
                // every journal defines it.
                if (Columns.Contains("DocTypeName"))
                    dvp.Set_ColumnSortOrder("DocTypeName", ColumnSortOrder.Ascending);

                dvp.Set_ColumnSortOrder("DocNum", ColumnSortOrder.Ascending);
            }
        }
        else if (_isDeferedDocuments)
        {
            dvp.Set_ColumnSortOrder("DocDate", ColumnSortOrder.Descending);
            dvp.Set_ColumnSortOrder("LastModifyDate", ColumnSortOrder.Descending);
        }
    }

    /// <summary>
    /// Rows are validated before the dialog opens. Only the owner can be changed, and since the
    /// field is optional, an empty choice sends an empty Owner string to every selected row.
    /// </summary>
    public override void EditSelected()
    {
        ValidateSelectedRowsForEditing();

        DialogWindow form = new DialogWindow
        {
            Caption = QuataVik.SME.Common.Resources.EditSelected,
            Name = "EditSelected"
        };
        form.AddDropDownControl("Owner", QuataVik.SME.Common.Resources.DocOwner, new UsersFilter(), isRequired: false);

        bool? dialogResult = form.ShowDialog();
        // A closed or cancelled dialog returns null or false, and nothing is changed.
        if (dialogResult != null && Convert.ToBoolean(dialogResult))
        {
            EditSelectedRows([
                    new PropertyWithValue("Owner", Convert.ToString(form["Owner"]))
                ], false);
        }
    }

    /// <summary>
    /// Each special journal creates its single document type directly. Received tax invoices import
    /// from the tax service instead and refresh the current panel only when the import reports
    /// success. Other journals offer a menu of types derived from the report type and the marking
    /// setting. Any exception goes to ErrorHandler.
    /// </summary>
    public override void Add()
    {
        try
        {
            if (_isTaxInvoicesDocument)
            {
                AddDocument(DocumentTypeSE.MTInvoice.Value);
            }
            else if(_isPurchaseOrderDocs)
            {
                AddDocument(DocumentTypeSE.MTPurchaseOrder.Value);
            }
            else if (_isSentInvoicesForPayment)
            {
                AddDocument(DocumentTypeSE.InvoiceForPay.Value);
            }
            else if (_isReconciliationStatementDoc)
            {
                AddDocument(DocumentTypeSE.Reconciliation.Value);
            }
            else if (_isReceivedTaxInvoices)
            {
                if (TradeTaxServiceHelper.ImportReceivedTaxDocuments())
                {
                    HostingEnvironment.CurrentViewPanel?.Refresh(false);
                }
            }
            else
            {
                InitContextFunctionsHelper.CreateNewDocFromMenu(CommonHelpers.GetDocumentTypesByReportType(_reportType, ParametersService.UseMarking()));
            }
        }
        catch (Exception ex)
        {
            ErrorHandler(ex);
        }
    }
    /// <summary>
    /// Scans are handled only in receipt and sales views. The data is Base64 text decoded as UTF-16
    /// and searched for in the DocNum column. Empty decoded input is ignored, and decoding or
    /// lookup errors are swallowed by the empty catch, so a bad scan does nothing.
    /// </summary>
    public override void OnScanner(string scannerData)
    {
        if((!_isECRCheckDocuments) && (!_isSaleDocsDataView))
        {
            return;
        }

        try
        {
            var from_b64 = Convert.FromBase64String(scannerData);
            if (from_b64.Length == 0)
                return;
            string result = Encoding.Unicode.GetString(from_b64);
            InitContextFunctionsHelper.FindDocInDataViewByBarcode(result, "DocNum", 18, false, false);
        }
        catch (Exception)
        {
        }
    }
}
