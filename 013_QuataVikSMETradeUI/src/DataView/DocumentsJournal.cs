/*
 * Builds a document journal whose filters and grid columns depend on the report type given to the
 * constructor. The constructor first turns that report type, plus a few application parameters,
 * into boolean flags. It then reads those flags to register filter parameters with AddParameter
 * and to add grid columns in display order. Last, it copies the resulting column list, together
 * with extra partner columns from PartnerCache, into a list that PotentiallyColumns returns. The
 * flags have to be set before the parameter and column sections, because both sections read them.
 */
#nullable enable
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Helpers;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Cache;
using QuataVik.SME.Trade.UI.DropDown;
using Resources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.DataView
{
	public abstract partial class DocumentsJournal<R, P> : DocumentDataView<DocumentsJournalDataProvider.DataRow, DocumentsJournalDataProvider.Param>
	{
		/// <summary>
		/// Report type passed to the constructor; every flag below is derived from it.
		/// </summary>
		private ReportTypesSE _reportType;
		/// <summary>
		/// True for the general journals (all, deleted, cash, bank, purchase, sale, warehouse); it
		/// puts an OrderNum column right after the date.
		/// </summary>
		private bool _isVisibleOrderNumColumn;
		private bool _isWarehouseDocuments;
		private bool _isPurchaseDocuments;
		private bool _isTaxInvoicesDocument;
		private bool _isReceivedTaxInvoices;
		private bool _isPurchaseOrderDocs;
		private bool _isSentInvoicesForPayment;
		private bool _isReconciliationStatementDoc;
		private bool _isTransportationDocuments;
		private bool _isECRCheckDocuments;
		private bool _isBillDocuments;
		/// <summary>
		/// Set whenever a document type argument is supplied, whatever its value.
		/// </summary>
		private bool _isSelectedBaseDoc;
		private bool _isDeletedDocJournal;
		private bool _isDSConnectedDocs;
		private bool _isCashDocsDataView;
		private bool _isSaleDocsDataView;
		private bool _isOnlineDocsDataView;
		/// <summary>
		/// False only for reconciliation statements, cash and bank documents; when true, the
		/// material or service filter is added.
		/// </summary>
		private bool _isWithGoodsFilter;
		/// <summary>
		/// True for cash, deferred and ECR check journals; it adds the Cashdesk and
		/// CashierShiftNumber columns.
		/// </summary>
		private bool _showCashDeskAndShiftNumber;
		private bool _isDeferedDocuments;
		/// <summary>
		/// Readonly and assigned only in the constructor, and only when bonus use is enabled;
		/// otherwise it keeps its default of false.
		/// </summary>
		private readonly bool _useDiscountServer;
		private bool _firstTimeLoad;
		private ECRConnector.ECR? _ecr;
		/// <summary>
		/// Snapshot of the columns built by the constructor plus the partner cache columns; it is
		/// served by PotentiallyColumns.
		/// </summary>
		private List<ViewColumn> potentiallyColumns;
		private string? _invExpType;
		private bool _exportDiscount;
		private bool _exportCaption;
		private bool _isNotRequiredTaxCode;
		private bool _exportEmarkCodes;
		private short _eInvExportType;

		public Guid SelectedRowDocISN { get; set; }
		public double DialogTop { get; set; }
		public double DialogLeft { get; set; }
		string _priceType = string.Empty;

		/// <summary>
		/// docType is only tested against null; its value is not read here.
		/// </summary>
		public DocumentsJournal(ReportTypesSE reportType, DocumentTypeSE? docType = null)
		{
			_firstTimeLoad = true;
			// The discount server setting is consulted only when bonuses are on, so with bonuses
			// off the ExportedToDiscountServer column never appears.
			if (QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.UseBonus(QuataVik.SME.Core.UI.Settings.ParametersService))
				_useDiscountServer = QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.ConnectTob2bquatavikDiscountServer(QuataVik.SME.Core.UI.Settings.ParametersService);

			_reportType = reportType;
			// ReferenceEquals compares the reference directly, so any equality operator defined on
			// DocumentTypeSE plays no part.
			_isSelectedBaseDoc = !ReferenceEquals(docType, null);
			_isWarehouseDocuments = reportType == ReportTypesSE.WarehouseDocument;
			_isPurchaseDocuments = reportType == ReportTypesSE.PurchaseDocument;
			// Report types are compared as strings. For example, SaleDocument is in the list and
			// gives true, while TaxInvoices is not and gives false.
			_isVisibleOrderNumColumn = ((string)reportType).InList(new[]
			{
				(string)ReportTypesSE.AllDocument, (string)ReportTypesSE.DeletedDocument,
				(string)ReportTypesSE.CashDocument, (string)ReportTypesSE.BankDocument,
				(string)ReportTypesSE.PurchaseDocument, (string)ReportTypesSE.SaleDocument,
				(string)ReportTypesSE.WarehouseDocument
			});
			// Negated membership test: for BankDocument this is false, so the goods filter is
			// skipped.
			_isWithGoodsFilter = !((string)reportType).InList(new[]
			{
				(string)ReportTypesSE.ReconciliationStatements, (string)ReportTypesSE.CashDocument, (string)ReportTypesSE.BankDocument
			});
			_isCashDocsDataView = reportType == ReportTypesSE.CashDocument;
			_isSaleDocsDataView = reportType == ReportTypesSE.SaleDocument;
			_isTaxInvoicesDocument = reportType == ReportTypesSE.TaxInvoices;
			_isReceivedTaxInvoices = reportType == ReportTypesSE.ReceivedTaxInvoices;
			_isTransportationDocuments = reportType == ReportTypesSE.TransportationDocument;
			_isReconciliationStatementDoc = reportType == ReportTypesSE.ReconciliationStatements;
			_isECRCheckDocuments = reportType == ReportTypesSE.ECRCheckDocument;
			_isBillDocuments = reportType == ReportTypesSE.BillDocument;
			_isPurchaseOrderDocs = reportType == ReportTypesSE.PurchaseOrderDocument;
			_isSentInvoicesForPayment = reportType == ReportTypesSE.SentInvoicesForPayment;
			_isDeletedDocJournal = reportType == ReportTypesSE.DeletedDocument;
			_isDSConnectedDocs = reportType == ReportTypesSE.AllDocument || reportType == ReportTypesSE.SaleDocument || _isECRCheckDocuments || _isCashDocsDataView; //_isSaleDocsDataView на данный момент не используется в выводе колонки
			_isDeferedDocuments = reportType == ReportTypesSE.DeferredDocument;
			_showCashDeskAndShiftNumber = _isCashDocsDataView || _isDeferedDocuments || _isECRCheckDocuments;

			// Both period bounds are date parameters shown with the dd/MM/yy format.
			AddParameter(nameof(StartDate), Resources.DatePeriodBegin, null, "dd/MM/yy", true);
			AddParameter(nameof(EndDate), Resources.DatePeriodEnd, null, "dd/MM/yy", true);
			if (!_isReceivedTaxInvoices)
			{
				// The owner filter starts empty, meaning any owner, for bill and deferred
				// journals, for admins, or when access to other owners' documents is not denied.
				// Otherwise it is prefilled with the logged-in user's name.
				if (((string)reportType).InList([(string)ReportTypesSE.BillDocument, (string)ReportTypesSE.DeferredDocument]) ||
				    Settings.LoginService.IsAdmin || !Settings.ParametersService.DenyAccessToOtherOwnerDocs())
				{
					AddParameter(nameof(DocOwner), Resources.DocOwner, null);
				}
				else
				{
					AddParameter(nameof(DocOwner), Resources.DocOwner, Settings.LoginService.UserName);
				}
			}
			if (_isDeletedDocJournal)
			{
				// Only the deleted documents journal gets a second date range, for the removal
				// date.
				AddParameter(nameof(DelStartDate), Resources.RemovalDatePeriodBegin, null, "dd/MM/yy", true);
				AddParameter(nameof(DelEndDate), Resources.RemovalDatePeriodEnd, null, "dd/MM/yy", true);
			}
			// The type drop-down lists the document types that belong to this report type; the
			// marking parameter also takes part in building that list.
			if (!_isReceivedTaxInvoices && !_isPurchaseOrderDocs && !_isSentInvoicesForPayment && !_isReconciliationStatementDoc)
				AddParameter("DocType", Resources.TypeWord, "", "", false, new DocumentType(CommonHelpers.GetDocumentTypesByReportType((string)reportType, true, ParametersExtensions.UseMarking(Settings.ParametersService))));
			if (!_isTransportationDocuments && !_isReceivedTaxInvoices)
			{
				if (!_isECRCheckDocuments && !_isReconciliationStatementDoc) //В кассовом чеке может быть несколько валют
				{
					// The currency filter is also omitted for reconciliation statements.
					AddParameter(nameof(CurrCode), Resources.Curr);
				}
				AddParameter(nameof(PartnerCode), Resources.Partner);
				if (_isWithGoodsFilter)
				{
					AddParameter(nameof(GoodCode), QuataVik.SME.Trade.Common.Resources.MaterialOrService);
				}
				if (_isECRCheckDocuments)
				{
					// The storage filter is offered only for ECR checks.
					AddParameter(nameof(StorageCode), Resources.Storage);
				}
				if (_isECRCheckDocuments || _isCashDocsDataView)
				{
					AddParameter(nameof(CashCode), Resources.Cash);
				}
				if (!_isSentInvoicesForPayment && !_isReconciliationStatementDoc)
				{
					AddParameter(nameof(EmplCode), Resources.Employee);
				}
			}

			if (_isDeferedDocuments)
			{
				// Deferred documents get their own cash and shift filters. They never reach the
				// earlier cash filter, because that one is only for ECR and cash journals, so
				// CashCode is not added twice.
				AddParameter(nameof(CashCode), Resources.Cash);
				AddParameter("ShiftNumber", QuataVik.SME.Trade.Common.Resources.CashierShiftNum);
			}

			if (!_isDeletedDocJournal && !_isReceivedTaxInvoices && !_isSentInvoicesForPayment && !_isReconciliationStatementDoc)
			{
				AddParameter(nameof(DocState), Resources.State, "", "", false, new DropDown.DocumentState());
			}

			if (_isECRCheckDocuments || _isDeferedDocuments || reportType == ReportTypesSE.SaleDocument || reportType == ReportTypesSE.CashDocument)
			{
				if (_isECRCheckDocuments || _isOnlineDocsDataView)
				{
					// Both payment toggles default to false.
					AddParameter(nameof(ShowPayments), QuataVik.SME.Trade.Common.Resources.ShowPayments, false);
					AddParameter(nameof(ShowOutSummsAsNegatives), Resources.ShowOutSumNegative, false);
				}
			}

			if (_isTaxInvoicesDocument || _isReceivedTaxInvoices)
			{
				// Tax invoice journals get only the negative-sums toggle. Their report types
				// differ from ECR checks, so this never repeats the earlier toggle.
				AddParameter(nameof(ShowOutSummsAsNegatives), Resources.ShowOutSumNegative, false);
			}

			// DocISN defaults to Guid.Empty.
			AddParameter(nameof(DocISN), Resources.DocumentISN, Guid.Empty);

			#region Columns

			// Columns appear in the order they are added, so moving an Add call moves the column
			// in the grid.
			Columns.Add("DocDate", Resources.DateWord);
			if (_isVisibleOrderNumColumn)
			{
				Columns.Add("OrderNum", Resources.OrderNumber).Format = DecimalExtension.GetNumberFormat(7, 0);
			}
			if (_isDeferedDocuments)
			{
				// Deferred documents show LastModifyDate here as a time only. The LastModifyDate
				// column near the end is skipped for them, so the key is added only once.
				Columns.Add("LastModifyDate", Resources.Time).Format = "H:mm:ss";
			}

			Columns.Add("DocNum", Resources.DocNumber);
			if (_isECRCheckDocuments || _isBillDocuments)
			{
				Columns.Add("ECRCheckNum", Resources.ECRCheckNum);
			}

			// Tax invoices, transportation documents and received tax invoices get serial and
			// number columns in place of the plain type column.
			if (_isTaxInvoicesDocument || _isTransportationDocuments || _isReceivedTaxInvoices)
			{
				if (_isReceivedTaxInvoices)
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

					// The exported e-mark codes column appears only when marking is enabled.
					if (_isTaxInvoicesDocument && ParametersExtensions.UseMarking(Settings.ParametersService))
						Columns.Add("MarkingsExported", QuataVik.SME.Trade.Common.Resources.EMarkCodesExported);
				}
			}
			else
			{
				// Purchase orders, invoices sent for payment and reconciliation statements show no
				// type column.
				if (!_isPurchaseOrderDocs && !_isSentInvoicesForPayment && !_isReconciliationStatementDoc)
					Columns.Add("DocTypeName", Resources.TypeWord);
			}

			if (!_isTransportationDocuments && !_isPurchaseOrderDocs && !_isReconciliationStatementDoc && !_isDeferedDocuments)
			{
				Columns.Add("CurrCode", Resources.Curr);
			}
			// Summ carries a footer total. Purchase orders show the partner e-mail instead, and
			// reconciliation statements show neither.
			if (!_isPurchaseOrderDocs && !_isReconciliationStatementDoc)
				Columns.Add("Summ", Resources.Summa).FooterSum = true;
			else if (_isPurchaseOrderDocs)
			{
				Columns.Add("PartnerEMail", Resources.Email);
			}
			// Read once and reused: it decides both PartTaxCode columns and is passed, inverted,
			// to the partner cache columns.
			var showPartnerTaxCode = ParametersExtensions.ShowPartnerTaxCode(Settings.ParametersService);
			if (_isPurchaseOrderDocs)
			{
				// Purchase orders get their partner columns here, labelled as supplier, because
				// the later general partner block excludes them.
				Columns.Add("PartCode", Resources.Supplier);
				Columns.Add("PartName", Resources.Name);
				if (showPartnerTaxCode) Columns.Add("PartTaxCode", Resources.OptionsTaxCode);
			}
			if (_isReceivedTaxInvoices)
			{
				// Received tax invoices get VAT and gross totals with footer sums, plus references
				// to the base invoice.
				Columns.Add("SummaVAT", Resources.SummaVAT).FooterSum = true;
				Columns.Add("SummaWithVAT", Resources.TotalSum).FooterSum = true;
				Columns.Add("TaxInvType", Resources.TaxAccType);
				Columns.Add("BaseInvDate", Resources.BaseSubmissionDate);
				Columns.Add("BaseInvSeriaAndNumber", Resources.BaseInvoiceNumber);
				Columns.Add("CreatedDocsCount", Resources.CreatedDocsCount);

			}

			if (_isECRCheckDocuments || _isOnlineDocsDataView)
			{
				// The payment breakdown columns are totalled in the footer, so each payment kind
				// sums separately.
				Columns.Add("SummaCash", QuataVik.SME.Trade.Common.Resources.CashPaymentForPrint).FooterSum = true;
				Columns.Add("SummaBank", QuataVik.SME.Trade.Common.Resources.PlasticCartPaymentDialog).FooterSum = true;
				Columns.Add("SummaPrePay", Resources.PaymentByPrePay).FooterSum = true;
				Columns.Add("SummaBonus", QuataVik.SME.Trade.Common.Resources.PaymentByBonus).FooterSum = true;
				Columns.Add("SummaCredit", QuataVik.SME.Trade.Common.Resources.CreditSale).FooterSum = true;
			}

			if (!_isReceivedTaxInvoices)
			{
				// Deleted documents, invoices sent for payment and reconciliation statements have
				// no state column, matching the missing state filter.
				if (!_isDeletedDocJournal && !_isSentInvoicesForPayment && !_isReconciliationStatementDoc)
				{
					Columns.Add("DocStateName", Resources.State);
				}
				if (!_isPurchaseOrderDocs && !_isDeferedDocuments)
				{
					Columns.Add("StorageCaption", Resources.Storage);
				}
				// The move-done column appears only for transportation documents and only when
				// moves require confirmation.
				if (_isTransportationDocuments && ParametersExtensions.MTMoveWithConfirmation(Settings.ParametersService))
				{
					Columns.Add("MoveIsDone", QuataVik.SME.Trade.Common.Resources.IsDone);
				}
				if (_showCashDeskAndShiftNumber)
				{
					Columns.Add("Cashdesk", Resources.Cash);
					Columns.Add("CashierShiftNumber", QuataVik.SME.Trade.Common.Resources.CashierShift);
				}
				if (_isECRCheckDocuments)
				{
					// ECR checks show the payment system, POS terminal partner and contract, and
					// QR payment details.
					Columns.Add("PaymentMethod", Resources.PaymentSystem);
					Columns.Add("POSPartnerName", QuataVik.SME.Trade.Common.Resources.POSTerminalPart);
					Columns.Add("POSPartContractName", QuataVik.SME.Trade.Common.Resources.POSTerminalContract);
					Columns.Add("QRPaymentID", Resources.QRPaymentID);
					Columns.Add("QRPaymentAccepted", Resources.IsPaid);
				}

				if (!_isPurchaseOrderDocs && !_isSentInvoicesForPayment && !_isDeferedDocuments)
				{
					Columns.Add("Info", QuataVik.SME.Trade.Common.Resources.DocInfo);
				}

				if (!_isDeferedDocuments)
					Columns.Add("Comment", Resources.Comment);
			}

			if (_isTaxInvoicesDocument || _isPurchaseDocuments || _isTransportationDocuments)
			{
				if (_isPurchaseDocuments)
				{
					Columns.Add("InvoiceNumber", Resources.InvoiceNumberShort);
				}
				else
				{
					// Tax invoice and transportation journals show the document ISN, an invoice
					// date whose caption depends on the journal, and the tax export form.
					Columns.Add("ISN", Resources.DocumentISN);
					Columns.Add("InvoiceDate", _isTaxInvoicesDocument ? Resources.TaxInvoiceDateShort : Resources.InvoiceDateShort);
					Columns.Add("TaxExportCaption", Resources.TaxInvoiceExportForm);
				}
			}
			else if (_isTransportationDocuments)
				Columns.Add("InvoiceDate", Resources.TaxInvoiceDateShort);

			if (_isTaxInvoicesDocument)
				Columns.Add("CreatedDocsCount", Resources.CreatedDocsCount);

			if (!_isTransportationDocuments && !_isReceivedTaxInvoices && !_isPurchaseOrderDocs && !_isDeferedDocuments)
			{
				// This is the general partner block, skipped for transportation, received tax
				// invoice, purchase order and deferred journals.
				Columns.Add("PartCode", Resources.Partner);
				Columns.Add("PartName", Resources.PartnerName);
				if (showPartnerTaxCode) Columns.Add("PartTaxCode", Resources.OptionsTaxCode);

				if (!_isSentInvoicesForPayment && !_isReconciliationStatementDoc && !_isDeferedDocuments)
				{
					Columns.Add("EmplCode", Resources.Employee);
					Columns.Add("EmplName", Resources.Name);
				}
			}

			if (_isDSConnectedDocs && _useDiscountServer)
			{
				// Shown only for journals that can hold discount server documents, and only when
				// the discount server is in use.
				Columns.Add("ExportedToDiscountServer", QuataVik.SME.Trade.Common.Resources.ExportedToDiscountServer);
			}

			if (!_isDeferedDocuments)
			{
				// ECR checks label the creator column as the last user.
				Columns.Add("Creator", _isECRCheckDocuments ? QuataVik.SME.Trade.Common.Resources.LastUser : Resources.UserName);
				Columns.Add("LastModifyDate", Resources.LastModifyDate);
			}
			// Received tax invoices have neither a DocOwner filter nor a DocOwner column.
			if (!_isReceivedTaxInvoices)
				Columns.Add("DocOwner", Resources.DocOwner);

			#endregion

			// AddRange copies the current column entries into a new list, so columns added to
			// Columns after the constructor do not appear here.
			potentiallyColumns = new List<ViewColumn>();
			potentiallyColumns.AddRange(Columns.ViewList);
			potentiallyColumns.AddRange(PartnerCache.GetDataViewColumns(Resources.Partner, "", "", false, true, !showPartnerTaxCode, false, false));
		}
		public override List<ViewColumn> PotentiallyColumns
		{
			// Returns the list built in the constructor, not a fresh copy.
			get { return potentiallyColumns; }
		}

	}
}
