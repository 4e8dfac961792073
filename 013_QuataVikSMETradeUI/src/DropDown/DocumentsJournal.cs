/*
 * Provides a drop-down and dialog-driven journal of trade documents whose columns, filters and
 * help topic are all chosen from one report type given to the constructor. The constructor turns
 * that report type into a set of readonly flags and then builds the grid columns from them. Before
 * a query, ApplyParametersToDataProvider copies the public filter properties onto the parameter
 * object. The nested dialog builds filter controls under the same flags, seeds them from those
 * properties, and writes them back in ApplyParams. Creating a control and reading it back must use
 * the same conditions, because ApplyParams dereferences the nullable control fields with the
 * null-forgiving operator.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using DevExpress.Xpf.LayoutControl;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Resources = QuataVik.SME.Common.Resources;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.DropDown
{
    /// <summary>
    /// A drop-down view over DocumentsJournalDataProvider rows and parameters, with a filter dialog
    /// and key lookup. Its behaviour is fixed per instance by the report type passed to the
    /// constructor.
    /// </summary>
    public class DocumentsJournal : DropDownView<DocumentsJournalDataProvider.DataRow, DocumentsJournalDataProvider.Param>
    {
        /// <summary>
        /// Filter values that the dialog edits and ApplyParametersToDataProvider forwards. The date
        /// range starts from the hosting environment's period, and each code filter starts as an
        /// empty string rather than null.
        /// </summary>
        public DateOnly? StartDate { get; set; } = Settings.HostingEnvironment.DateBegin;
        public DateOnly? EndDate { get; set; } = Settings.HostingEnvironment.DateEnd;
        public string DocType { get; set; } = string.Empty;
        public string CurrCode { get; set; } = string.Empty;
        public string EmplCode { get; set; } = string.Empty;
        public string PartnerCode { get; set; } = string.Empty;
        public string GoodCode { get; set; } = string.Empty;
        public string StorageCode { get; set; } = string.Empty;
        public string CashCode { get; set; } = string.Empty;
        public string ShiftNumber { get; set; } = string.Empty;
        public string DocState { get; set; } = string.Empty;
        public string Source { get; set; } = string.Empty;
        public string DocOwner { get; set; } = string.Empty;

        /// <summary>
        /// The report type that selects the journal variant; it is also passed to the provider as
        /// ReportType on every query.
        /// </summary>
        private readonly ReportTypesSE _reportType;
        private readonly bool _isVisibleOrderNumColumn;
        private readonly bool _isWarehouseDocuments;
        private readonly bool _isPurchaseDocuments;
        private readonly bool _isTaxInvoicesDocument;
        private readonly bool _isReceivedTaxInvoices;
        private readonly bool _isPurchaseOrderDocs;
        private readonly bool _isSentInvoicesForPayment;
        private readonly bool _isReconciliationStatementDoc;
        private readonly bool _isTransportationDocuments;
        private readonly bool _isECRCheckDocuments;
        private readonly bool _isBillDocuments;
        private readonly bool _isDeletedDocJournal;
        private readonly bool _isDSConnectedDocs;
        private readonly bool _isCashDocsDataView;
        private readonly bool _isSaleDocsDataView;
        private readonly bool _isWithGoodsFilter;
        /// <summary>
        /// Set for cash documents, deferred documents and ECR checks; it adds the cash desk and
        /// cashier shift columns.
        /// </summary>
        private readonly bool _showCashDeskAndShiftNumber;
        private readonly Window _owner;
        private readonly bool _isDeferedDocuments;
        private readonly bool _useDiscountServer;
        /// <summary>
        /// The document types from the constructor's set, kept as a list. It stays null when no set
        /// is given, and it is used as the default type filter and to limit the dialog's type list.
        /// </summary>
        private readonly List<short>? _baseDocTypes;
        private readonly bool _forPosReturn;

        /// <summary>
        /// Works out every flag from the report type, creates the data provider, sets the default
        /// DocOwner and only then builds the columns. ConfigureColumns reads the flags, so it has
        /// to run last.
        /// </summary>
        public DocumentsJournal(Window owner, ReportTypesSE reportType, HashSet<short>? baseDocTypes, bool forPosReturn = false)
        {
            // Discount-server columns appear only when bonuses are used and the discount-server
            // connection parameter is on; both settings are read once here.
            _useDiscountServer = Settings.ParametersService.UseBonus() &&
                Settings.ParametersService.ConnectTob2bquatavikDiscountServer();
            _owner = owner;
            _reportType = reportType;
            _forPosReturn = forPosReturn;
            if (baseDocTypes != null)
            {
                // Copies the set into a list so that string.Join can later turn it into a
                // comma-separated type filter.
                _baseDocTypes = baseDocTypes.ToList();
            }

            _isWarehouseDocuments = _reportType == ReportTypesSE.WarehouseDocument;
            _isPurchaseDocuments = _reportType == ReportTypesSE.PurchaseDocument;

            // The order-number column and its secondary sort apply only to the seven general
            // journals listed here.
            _isVisibleOrderNumColumn = ((string)_reportType).InList(
                ReportTypesSE.AllDocument, ReportTypesSE.DeletedDocument,
                ReportTypesSE.CashDocument, ReportTypesSE.BankDocument, ReportTypesSE.PurchaseDocument,
                ReportTypesSE.SaleDocument, ReportTypesSE.WarehouseDocument
            );

            // The goods filter is offered for every report type except reconciliation statements,
            // cash, bank and IB correspondent journals.
            _isWithGoodsFilter = !((string)_reportType).InList(ReportTypesSE.ReconciliationStatements, ReportTypesSE.CashDocument,
                ReportTypesSE.BankDocument, ReportTypesSE.IBCorrespondent);
            _isCashDocsDataView = _reportType == ReportTypesSE.CashDocument;
            _isSaleDocsDataView = _reportType == ReportTypesSE.SaleDocument;
            _isTaxInvoicesDocument = _reportType == ReportTypesSE.TaxInvoices;
            _isReceivedTaxInvoices = _reportType == ReportTypesSE.ReceivedTaxInvoices;
            _isTransportationDocuments = _reportType == ReportTypesSE.TransportationDocument;
            _isReconciliationStatementDoc = _reportType == ReportTypesSE.ReconciliationStatements;
            _isECRCheckDocuments = _reportType == ReportTypesSE.ECRCheckDocument;
            _isBillDocuments = _reportType == ReportTypesSE.BillDocument;
            _isPurchaseOrderDocs = _reportType == ReportTypesSE.PurchaseOrderDocument;
            _isSentInvoicesForPayment = _reportType == ReportTypesSE.SentInvoicesForPayment;
            _isDeletedDocJournal = _reportType == ReportTypesSE.DeletedDocument;
            // Marks journals whose rows can be exported to the discount server: all documents,
            // sales, ECR checks and cash documents.
            _isDSConnectedDocs = _reportType == ReportTypesSE.AllDocument || _reportType == ReportTypesSE.SaleDocument || _isECRCheckDocuments || _isCashDocsDataView;
            _isDeferedDocuments = _reportType == ReportTypesSE.DeferredDocument;
            _showCashDeskAndShiftNumber = _isCashDocsDataView || _isDeferedDocuments || _isECRCheckDocuments;
            // All report types share one provider class, built on a new trade client; the report
            // type is sent as a parameter rather than by picking a different provider.
            DataProvider = new AllDocumentsJournalDataProvider(TradeSettings.CreateTradeClient());

            // Received tax invoices keep DocOwner empty. For bills and deferred documents,
            // DocOwner is empty when the user is an admin or may see other owners' documents.
            // Every other case, including every other report type whatever the rights, defaults to
            // the logged-in user name. Example: a non-admin opening the sales journal gets their
            // own user name.
            if (!_isReceivedTaxInvoices)
            {
                DocOwner = ((string)_reportType).InList(ReportTypesSE.BillDocument, ReportTypesSE.DeferredDocument) &&
                           (Settings.LoginService.IsAdmin || !Settings.ParametersService.DenyAccessToOtherOwnerDocs())
                    ? ""
                    : Settings.LoginService.UserName;
            }

            ConfigureColumns();
        }

        /// <summary>
        /// Runs before each query and copies every filter onto the parameter object. The deletion
        /// dates are copied even when the journal is not the deleted-documents one, in which case
        /// they keep whatever value they hold.
        /// </summary>
        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider!.StartDate = StartDate;
            ParametersProvider!.EndDate = EndDate;
            ParametersProvider!.DelStartDate = DelStartDate;
            ParametersProvider!.DelEndDate = DelEndDate;
            // An empty or whitespace DocType falls back to the base types joined with commas. For
            // a set holding 3 and 7 this gives "3,7", in the set's enumeration order. A non-empty
            // DocType, or no base types, sends DocType as it is.
            if (string.IsNullOrWhiteSpace(DocType) && _baseDocTypes is {Count: > 0})
            {
                ParametersProvider!.DocType = string.Join(",", _baseDocTypes);
            }
            else
            {
                ParametersProvider!.DocType = DocType;
            }

            ParametersProvider!.CurrCode = CurrCode;
            ParametersProvider!.EmplCode = EmplCode;
            ParametersProvider!.PartnerCode = PartnerCode;
            ParametersProvider!.GoodCode = GoodCode;
            ParametersProvider!.StorageCode = StorageCode;
            ParametersProvider!.CashCode = CashCode;
            ParametersProvider!.ShiftNumber = ShiftNumber;
            ParametersProvider!.DocState = DocState;
            ParametersProvider!.Source = Source;
            ParametersProvider!.DocOwner = DocOwner;
            ParametersProvider!.ReportType = _reportType;
        }

        /// <summary>
        /// Adds columns in display order, so the order of these Add calls is the left-to-right
        /// order of the grid. It ends by setting the sort columns.
        /// </summary>
        private void ConfigureColumns()
        {
            var format = DecimalExtension.GetCurrencyFormat(16, 2);

            Columns.Add("DocDate", Resources.DateWord);

            // Deferred documents and the POS-return view show the last change time formatted as
            // hours, minutes and seconds.
            if (_isDeferedDocuments || _forPosReturn)
            {
                Columns.Add("LastModifyDate", Resources.LastChange).Format = "H:mm:ss";
            }

            if (_isVisibleOrderNumColumn)
            {
                Columns.Add("OrderNum", Resources.OrderNumber);
            }

            Columns.Add("DocNum", Resources.DocNumber);

            if (_isECRCheckDocuments || _isBillDocuments)
            {
                Columns.Add("ECRCheckNum", Resources.ECRCheckNum);
            }

            // Tax invoices, transportation documents and received tax invoices get the tax serial
            // number. Among these three, only tax invoices and transportation documents also get
            // the type column.
            if (_isTaxInvoicesDocument || _isTransportationDocuments || _isReceivedTaxInvoices)
            {
                if (_isTaxInvoicesDocument)
                {
                    Columns.Add("SubmissionDate", Resources.SubmissionDate);
                    Columns.Add("SupplyDate", Resources.DeliveryDate);
                }

                Columns.Add("SerialAndNumber", Resources.TaxSerialNumber);

                if (_isReceivedTaxInvoices)
                {
                    Columns.Add("SupplierTaxCode", Resources.SupplierTaxCode);
                    Columns.Add("SupplierName", Resources.SupplierName);
                    Columns.Add("SupplyAddress", QuataVik.SME.Trade.Common.Resources.SupplyAddress);
                }
                if (_isTaxInvoicesDocument || _isTransportationDocuments)
                {
                    Columns.Add("DocTypeName", Resources.TypeWord);
                }
            }
            else if (!_isPurchaseOrderDocs && !_isSentInvoicesForPayment && !_isReconciliationStatementDoc)
            {
                Columns.Add("DocTypeName", Resources.TypeWord);
            }

            if (!_isTransportationDocuments && !_isPurchaseOrderDocs && !_isReconciliationStatementDoc && !_isDeferedDocuments && !_forPosReturn)
            {
                Columns.Add("CurrCode", Resources.Curr);
            }

            // Purchase orders show the partner e-mail in place of the sum, and reconciliation
            // statements show neither.
            if (!_isPurchaseOrderDocs && !_isReconciliationStatementDoc)
            {
                Columns.Add("Summ", QuataVik.SME.Common.Resources.Summa).Format = format;
            }
            else if (_isPurchaseOrderDocs)
            {
                Columns.Add("PartnerEMail", Resources.Email);
            }

            // Read once here and used for both the purchase-order supplier columns and the general
            // partner columns further down.
            var showPartnerTaxCode = Settings.ParametersService.ShowPartnerTaxCode();
            if (_isPurchaseOrderDocs)
            {
                Columns.Add("PartCode", Resources.Supplier);
                Columns.Add("PartName", Resources.Name);
                if (showPartnerTaxCode)
                    Columns.Add("PartTaxCode", Resources.OptionsTaxCode);
            }
            // Received tax invoices show VAT and the total with footer sums, plus details of the
            // base invoice and the created documents count.
            if (_isReceivedTaxInvoices)
            {
                Columns.Add("SummaVAT", Resources.SummaVAT).FooterSum = true;
                Columns.Add("SummaWithVAT", Resources.TotalSum).FooterSum = true;
                Columns.Add("TaxInvType", Resources.TaxAccType);
                Columns.Add("BaseInvDate", Resources.BaseSubmissionDate);
                Columns.Add("BaseInvSeriaAndNumber", Resources.BaseInvoiceNumber);
                Columns.Add("CreatedDocsCount", Resources.CreatedDocsCount);
            }
            // ECR checks split the amount by payment method (cash, card, prepayment, bonus,
            // credit), each column with a footer total.
            if (_isECRCheckDocuments)
            {
                Columns.Add("SummaCash", QuataVik.SME.Trade.Common.Resources.CashPaymentForPrint).FooterSum = true;
                Columns.Add("SummaBank", QuataVik.SME.Trade.Common.Resources.PlasticCartPaymentDialog).FooterSum = true;
                Columns.Add("SummaPrePay", QuataVik.SME.Trade.Common.Resources.PaymentByPrePay).FooterSum = true;
                Columns.Add("SummaBonus", QuataVik.SME.Trade.Common.Resources.PaymentByBonus).FooterSum = true;
                Columns.Add("SummaCredit", QuataVik.SME.Trade.Common.Resources.CreditSale).FooterSum = true;
            }

            // This whole block of state, storage, cash desk, payment, info and comment columns is
            // skipped for received tax invoices.
            if (!_isReceivedTaxInvoices)
            {
                if (!_isDeletedDocJournal && !_isSentInvoicesForPayment && !_isReconciliationStatementDoc
                                          && !_isDeferedDocuments && !_forPosReturn)
                    Columns.Add("DocStateName", Resources.State);
                if (!_isPurchaseOrderDocs && !_isDeferedDocuments)
                    Columns.Add("StorageCaption", Resources.Storage);
                if (_showCashDeskAndShiftNumber)
                {
                    Columns.Add("Cashdesk", Resources.Cash);
                    Columns.Add("CashierShiftNumber", QuataVik.SME.Trade.Common.Resources.CashierShift);
                }

                if (_isECRCheckDocuments)
                {
                    Columns.Add("PaymentMethod", Resources.PaymentSystem);
                    Columns.Add("POSPartnerName", QuataVik.SME.Trade.Common.Resources.POSTerminalPart);
                    Columns.Add("POSPartContractName", QuataVik.SME.Trade.Common.Resources.POSTerminalContract);
                    Columns.Add("QRPaymentID", Resources.QRPaymentID);
                    Columns.Add("QRPaymentAccepted", Resources.IsPaid);
                }

                if (!_isPurchaseOrderDocs && !_isSentInvoicesForPayment && !_isDeferedDocuments)
                    Columns.Add("Info", QuataVik.SME.Trade.Common.Resources.DocInfo);
                if (!_isDeferedDocuments)
                {
                    Columns.Add("Comment", Resources.Comment);
                }
            }

            // Purchase documents get the invoice number. Tax invoices and transportation documents
            // get the ISN, invoice date and export form, and the date caption depends on whether
            // the journal is tax invoices.
            if (_isTaxInvoicesDocument || _isPurchaseDocuments || _isTransportationDocuments)
            {
                if (_isPurchaseDocuments)
                {
                    Columns.Add("InvoiceNumber", Resources.InvoiceNumberShort);
                }
                else
                {
                    Columns.Add("ISN", Resources.DocumentISN);
                    Columns.Add("InvoiceDate", _isTaxInvoicesDocument ? Resources.TaxInvoiceDateShort : Resources.InvoiceDateShort);
                    Columns.Add("TaxExportCaption", Resources.TaxInvoiceExportForm);
                }
            }
            else if (_isTransportationDocuments)
            {
                Columns.Add("InvoiceDate", Resources.TaxInvoiceDateShort);
            }

            if (_isTaxInvoicesDocument)
                Columns.Add("CreatedDocsCount", Resources.CreatedDocsCount);

            // Partner columns for journals other than transportation, received tax invoices and
            // purchase orders; purchase orders added their supplier columns earlier. Employee
            // columns are dropped for sent invoices, reconciliation statements, deferred documents
            // and POS returns.
            if (!_isTransportationDocuments && !_isReceivedTaxInvoices && !_isPurchaseOrderDocs)
            {
                Columns.Add("PartCode", Resources.Partner);
                Columns.Add("PartName", QuataVik.SME.Common.Resources.PartnerName);
                if (showPartnerTaxCode && !_isDeferedDocuments && !_forPosReturn)
                    Columns.Add("PartTaxCode", Resources.OptionsTaxCode);
                if (!_isSentInvoicesForPayment && !_isReconciliationStatementDoc && !_isDeferedDocuments && !_forPosReturn)
                {
                    Columns.Add("EmplCode", Resources.Employee);
                    Columns.Add("EmplName", Resources.Name);
                }
            }
            // Needs both a discount-server-capable journal and the discount-server setting read in
            // the constructor.
            if (_isDSConnectedDocs && _useDiscountServer)
            {
                Columns.Add("ExportedToDiscountServer", QuataVik.SME.Trade.Common.Resources.ExportedToDiscountServer);
            }
            // ECR checks caption the creator column as the last user; other journals use the user
            // name caption.
            if (!_isDeferedDocuments && !_forPosReturn)
            {
                Columns.Add("Creator", _isECRCheckDocuments ? QuataVik.SME.Trade.Common.Resources.LastUser : Resources.UserName);
            }

            if (!_isReceivedTaxInvoices && !_forPosReturn)
            {
                Columns.Add("DocOwner", Resources.DocOwner);
            }

            // Received tax invoices get no sort columns. Deferred documents sort by date, then
            // last change, both passing true. The other journals sort by date, passing true only
            // for bills, then by order number when that column is shown.
            if (!_isReceivedTaxInvoices)
            {
                if (!_isDeferedDocuments)
                {
                    Columns.AddSorting("DocDate", _isBillDocuments);
                    if (_isVisibleOrderNumColumn)
                        Columns.AddSorting("OrderNum", false);
                    if (!_isECRCheckDocuments && !_isBillDocuments && !_isTaxInvoicesDocument)
                    {
                        // The Contains check is needed because purchase orders, sent payment
                        // invoices and reconciliation statements never added DocTypeName, so
                        // sorting on it must be skipped for them.
                        if (Columns.Contains("DocTypeName"))
                            Columns.AddSorting("DocTypeName", false);
                        Columns.AddSorting("DocNum", false);
                    }
                }
                else
                {
                    Columns.AddSorting("DocDate", true);
                    Columns.AddSorting("LastModifyDate", true);
                }
            }
        }

        /// <summary>
        /// Picks the help topic by checking the flags in a fixed order, and the first match wins.
        /// Report types not tested here, such as all documents, bills or deferred documents, fall
        /// through to the general documents topic.
        /// </summary>
        public override string HelpId
        {
            get
            {
                if (_isTaxInvoicesDocument)
                    return "Sales_Journals_SalesInvJournal";
                if (_isWarehouseDocuments)
                    return "Warehouse_Journals_WarehouseDocuments";
                if (_isPurchaseDocuments)
                    return "Purchases_Journals_PurchaseDocuments";
                if (_isDeletedDocJournal)
                    return "Admintools_DeletedDocs";
                if (_isTransportationDocuments)
                    return "Warehouse_Journals_WarehouseTransferDocuments";
                if (_isECRCheckDocuments)
                    return "Sales_Journals_ECR";
                if (_isCashDocsDataView)
                    return "Cashbank_Journals_CashDocuments";
                if (_reportType == ReportTypesSE.BankDocument)
                    return "Cashbank_Journals_BankDocuments";
                if (_isSaleDocsDataView)
                    return "Sales_Journals_SalesDocuments";
                if (_isPurchaseOrderDocs)
                    return "Purchases_Journals_SentOrdersJournal";
                if (_isSentInvoicesForPayment)
                    return "Sales_Journals_SubmittedTransferInvoices";
                if (_isReconciliationStatementDoc)
                    return "Trade_Journals_ReconcillattionStatementsJournal";

                return "Purchases_Journals_Documents";
            }
        }

        public override bool DialogSupported
        {
            get { return true; }
        }

        /// <summary>
        /// The dialog is parented to the window given to the constructor and edits this view's
        /// filter properties.
        /// </summary>
        public override DropDownViewParametersDialogWindow CreateDialog()
        {
            return new DropDownViewDialog(this, _owner);
        }

        /// <summary>
        /// The caption shows the selected period, with both dates formatted by FormatDDMMYY.
        /// </summary>
        public override string Caption => $"{Resources.DocumentsJournal} {StartDate!.FormatDDMMYY()} - {EndDate!.FormatDDMMYY()}";

        public override short ValueMemberLength()
        {
            return 255;
        }

        public override string ValueMember(int index)
        {
            return ((DocumentsDataRow)Data[index]).Comment;
        }

        public override string CommentMember(int index)
        {
            return ((DocumentsDataRow)Data[index]).Comment;
        }

        public override bool KeyMemberSupported
        {
            get { return true; }
        }
        /// <summary>
        /// Rows are identified by their ISN, so key lookups return the document's ISN instead of a
        /// display text.
        /// </summary>
        public override object KeyMember(int index)
        {
            return ((DocumentsDataRow)Data[index]).ISN;
        }

        /// <summary>
        /// The deletion date range is edited in the dialog only for the deleted-documents journal.
        /// </summary>
        public DateOnly? DelStartDate { get; set; }
        public DateOnly? DelEndDate { get; set; }
        /// <summary>
        /// The dialog opens at these coordinates; they are read when the dialog is constructed.
        /// </summary>
        public double DialogTop { get; set; }
        public double DialogLeft { get; set; }

        /// <summary>
        /// Filter dialog for the journal. It reads the outer view's private flags to decide which
        /// controls exist.
        /// </summary>
        private class DropDownViewDialog : DropDownViewParametersDialogWindow
        {
            private readonly DocumentsJournal _dataView;
            private readonly DateEditControl _dateBegin;
            private readonly DateEditControl _dateEnd;
            /// <summary>
            /// Every nullable control below is created only for some report types and stays null
            /// otherwise. ApplyParams must test the same conditions before it reads any of them.
            /// </summary>
            private readonly DateEditControl? _delDateBegin;
            private readonly DateEditControl? _delDateEnd;
            private readonly DropDownControl? _goodCode;
            private readonly DropDownControl? _partnerCode;
            private readonly DropDownControl? _storageCode;
            private readonly DropDownControl? _emplCode;
            private readonly DropDownControl? _docStates;
            private readonly DropDownControl? _docOwner;
            private readonly MultiSelectDropDownControl? _docTypes;
            private readonly DropDownControl? _currCode;

            /// <summary>
            /// Builds the controls in display order, each one seeded from the matching property of
            /// the view, and places the dialog at the view's stored position.
            /// </summary>
            public DropDownViewDialog(DocumentsJournal dataView, Window owner) : base(dataView, owner)
            {
                _dataView = dataView;
                Top = dataView.DialogTop;
                Left = dataView.DialogLeft;
                Owner = owner;
                Caption = CommonResources.Documents;
                Name = dataView.Name;
                HelpId = dataView.HelpId;

                // Both period dates sit in one horizontal group, together with the special date
                // button that fills both of them.
                var dateBeginGroup = AddHorizontalLayoutGroup(null, LayoutGroupView.Group, "", 4);
                _dateBegin = AddDateControl(dateBeginGroup, "StartDate", CommonResources.DatePeriod, false, true, true, CommonResources.DatePeriodBegin, false, "");
                _dateBegin.EditValue = _dataView.StartDate;
                _dateEnd = AddDateControl(dateBeginGroup, "EndDate", "", false, true, true, CommonResources.DatePeriodEnd, false, "");
                _dateEnd.EditValue = _dataView.EndDate;
                AddSpecialDateButton(dateBeginGroup, _dateBegin, _dateEnd);

                // The deletion period row, with its own special date button, exists only for the
                // deleted-documents journal.
                if (_dataView._isDeletedDocJournal)
                {
                    var delDateGroup = AddHorizontalLayoutGroup(null, LayoutGroupView.Group, "", 4);
                    _delDateBegin = AddDateControl(delDateGroup, "DelStartDate", CommonResources.RemovalDatePeriod, false, false, true, "", false, "");
                    _delDateBegin.EditValue = _dataView.DelStartDate;
                    _delDateEnd = AddDateControl(delDateGroup, "DelEndDate", "", false, false, true, "", false, "");
                    _delDateEnd.EditValue = _dataView.DelEndDate;
                    AddSpecialDateButton(delDateGroup, _delDateBegin, _delDateEnd);
                }

                // Received tax invoices get only the period filters. Every control in this block,
                // and the owner control after it, is skipped for them.
                if (!_dataView._isReceivedTaxInvoices)
                {
                    if (!_dataView._isPurchaseOrderDocs && !_dataView._isSentInvoicesForPayment
                                                        && !_dataView._isReconciliationStatementDoc && !_dataView._isBillDocuments)
                    {
                        // When base types were given, the type list is limited to them. Otherwise
                        // DocumentType is built with no restriction.
                        _docTypes = AddMultiSelectDropDownControl("DocType", CommonResources.TypeWord, dataView._baseDocTypes == null ? new DocumentType() : new DocumentType(dataView._baseDocTypes), false);
                        _docTypes.SelectedString = _dataView.DocType;
                    }

                    // Transportation documents skip currency, cash, partner, goods, employee and
                    // flag filters, but still get state and owner.
                    if (!_dataView._isTransportationDocuments)
                    {
                        if (!_dataView._isECRCheckDocuments && !_dataView._isPurchaseOrderDocs && !_dataView._isReconciliationStatementDoc)
                        {
                            _currCode = AddDropDownControl("CurrCode", CommonResources.Curr, new Currency(true), false, false, true);
                            _currCode.Code = _dataView.CurrCode;
                        }
                        // The cash filter is shown for cash documents, but ApplyParams never reads
                        // it back.
                        if (_dataView._isCashDocsDataView)
                        {
                            AddDropDownControl("CashCode", CommonResources.Cash, new Cashes(), false, false, true).Code = _dataView.CashCode;
                        }

                        _partnerCode = AddDropDownControl("PartnerCode", CommonResources.Partner, new PartnersFilter(PartnersFilter.ShowPartnersModeType.CodeCaption), false, false, true);
                        _partnerCode.Code = _dataView.PartnerCode;
                        if (_dataView._isWithGoodsFilter)
                        {
                            _goodCode = AddDropDownControl("GoodCode", CommonResources.ProductsAndServices, new GoodsFilter(), false, false, true);
                            _goodCode.Code = _dataView.GoodCode;
                        }

                        // ECR checks get a storage filter and an ECR-specific cash filter. Only
                        // the storage value is copied back in ApplyParams.
                        if (_dataView._isECRCheckDocuments)
                        {
                            _storageCode = AddDropDownControl("StorageCode", CommonResources.Storage, new Storages(null, true), false, false, true);
                            _storageCode.Code = _dataView.StorageCode;
                            AddDropDownControl("CashCode", CommonResources.Cash + " (" + CommonResources.ECR + ")", new Cashes(false, true), false, false, true).Code = _dataView.CashCode;
                        }

                        if (!_dataView._isPurchaseOrderDocs && !_dataView._isSentInvoicesForPayment
                                                        && !_dataView._isReconciliationStatementDoc
                                                        && _dataView._reportType != ReportTypesSE.IBCorrespondent)
                        {
                            _emplCode = AddDropDownControl("EmplCode", CommonResources.Employee, new Employees(), false, false, true);
                            _emplCode.Code = _dataView.EmplCode;
                        }

                        // These boolean options are added by name only and are not copied to the
                        // view in ApplyParams.
                        if (_dataView._isECRCheckDocuments)
                        {
                            AddBooleanControl("ShowPayments", CommonResources.ShowPayments, true);
                            AddBooleanControl("ShowOutSummsAsNegatives", CommonResources.ShowOutSumNegative, true);
                        }
                        else if (_dataView._isTaxInvoicesDocument)
                        {
                            AddBooleanControl("ShowOutSummsAsNegatives", CommonResources.ShowOutSumNegative, true);
                        }
                    }

                    // The state filter is skipped for deleted documents, sent payment invoices,
                    // reconciliation statements and IB correspondent journals.
                    if (!_dataView._isDeletedDocJournal && !_dataView._isSentInvoicesForPayment
                                                        && !_dataView._isReconciliationStatementDoc
                                                        && _dataView._reportType != ReportTypesSE.IBCorrespondent)
                    {
                        _docStates = AddDropDownControl("DocState", CommonResources.State, new DocumentState(), false, false, true);
                        _docStates.Code = _dataView.DocState ?? DocumentStateSE.DraftOrProcessed.ValueUI;
                    }
                }

                // Admins, and users allowed to see other owners' documents, can pick any owner,
                // and a blank view value becomes an empty code. Other users are fixed to their own
                // user name. That field is read-only except in the transportation journal, where
                // it stays editable.
                if (!_dataView._isReceivedTaxInvoices && _dataView._reportType != ReportTypesSE.IBCorrespondent)
                {
                    _docOwner = AddDropDownControl("DocOwner", CommonResources.DocOwner, new UsersFilter(), false, false, true, false, 50);
                    if (Settings.LoginService.IsAdmin || !Settings.ParametersService.DenyAccessToOtherOwnerDocs())
                    {
                        _docOwner.Code = !string.IsNullOrWhiteSpace(dataView.DocOwner) ? _dataView.DocOwner : "";
                    }
                    else
                    {
                        _docOwner.Code = Settings.LoginService.UserName;
                        if (!dataView._isTransportationDocuments)
                        {
                            _docOwner.IsReadOnly = true;
                        }
                    }
                }
            }

            /// <summary>
            /// Writes the control values back to the view. Each branch repeats the condition under
            /// which its control was created, so a mismatch would dereference a null field.
            /// </summary>
            public override void ApplyParams()
            {
                _dataView.StartDate = _dateBegin.EditValue;
                _dataView.EndDate = _dateEnd.EditValue;
                if (_dataView._isDeletedDocJournal)
                {
                    _dataView.DelStartDate = _delDateBegin!.EditValue;
                    _dataView.DelEndDate = _delDateEnd!.EditValue;
                }

                if (!_dataView._isReceivedTaxInvoices)
                {
                    if (!_dataView._isPurchaseOrderDocs && !_dataView._isSentInvoicesForPayment
                                                        && !_dataView._isReconciliationStatementDoc && !_dataView._isBillDocuments)
                    {
                        _dataView.DocType = _docTypes!.SelectedString;
                    }

                    if (!_dataView._isTransportationDocuments)
                    {
                        // ECR checks have a storage control and no currency control, so the
                        // currency is read only in the else branch, which also leaves out
                        // reconciliation statements and purchase orders.
                        if (_dataView._isECRCheckDocuments)
                        {
                            _dataView.StorageCode = _storageCode!.Code;
                        }
                        else if (!_dataView._isReconciliationStatementDoc && !_dataView._isPurchaseOrderDocs)
                        {
                            _dataView.CurrCode = _currCode!.Code;
                        }

                        _dataView.PartnerCode = _partnerCode!.Code;
                        if (_dataView._isWithGoodsFilter)
                        {
                            _dataView.GoodCode = _goodCode!.Code;
                        }
                        if (!_dataView._isPurchaseOrderDocs && !_dataView._isSentInvoicesForPayment && !_dataView._isReconciliationStatementDoc
                                                                 && _dataView._reportType != ReportTypesSE.IBCorrespondent)
                        {
                            _dataView.EmplCode = _emplCode!.Code;
                        }
                    }

                    if (!_dataView._isDeletedDocJournal && !_dataView._isSentInvoicesForPayment
                                                        && !_dataView._isReconciliationStatementDoc
                                                        && _dataView._reportType != ReportTypesSE.IBCorrespondent)
                    {
                        _dataView.DocState = _docStates!.Code;
                    }
                }

                if (!_dataView._isReceivedTaxInvoices && _dataView._reportType != ReportTypesSE.IBCorrespondent)
                {
                    _dataView.DocOwner = _docOwner!.Code;
                }
            }

            /// <summary>
            /// Checks that each period is in the right order. Any exception is passed to the error
            /// handler and marks the dialog invalid, so it cannot be confirmed with a bad period.
            /// </summary>
            protected override void DialogValidation(DialogWindow dialog, DialogWindowValidationArgs args)
            {
                try
                {
                    ValidationService.ValidateWrongPeriod(_dateBegin.EditValue, _dateEnd.EditValue, true);
                    // Outside the deleted-documents journal both deletion controls are null, so
                    // both arguments here are null.
                    ValidationService.ValidateWrongPeriod(_delDateBegin?.EditValue, _delDateEnd?.EditValue, true);
                }
                catch (Exception ex)
                {
                    Settings.ErrorHandler(ex, true);
                    args.isValid = false;
                }
            }
        }
    }
}
