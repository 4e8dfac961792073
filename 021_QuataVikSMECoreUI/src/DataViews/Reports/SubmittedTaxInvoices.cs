/*
 * Lists issued tax invoices and offers a context action that assigns tax document data to the
 * selected ones through the tax service. The constructor wires a data provider and columns.
 * BeforeLoadData hides supplier and cancellation columns and sets a default sort. The action asks
 * the user whether to copy the tax invoice number into the document number. It then tries the
 * helper's direct assignment for each selected or focused row, and falls back to fetching and
 * mapping the invoice by its inner type. The resulting rows and the assigned and not-assigned
 * counts go to a report viewer.
 */
using DevExpress.Data;
using DevExpress.Xpf.LayoutControl;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.ASReport;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.HelpClasses;

namespace QuataVik.SME.Core.UI.DataViews.Reports;

[DataView(19)]
public class SubmittedTaxInvoices : TaxBase
{
	/// <summary>
	/// These two overrides give the document type and status this view reports on.
	/// </summary>
	public override TaxService.Enums.TaxDocType TaxDocType =>  TaxService.Enums.TaxDocType.Invoice;
	public override TaxService.Enums.Status TaxDocStatus => TaxService.Enums.Status.Issued;

	public SubmittedTaxInvoices()
	{
		// The provider is set first because FillColumnsFromDataProvider builds the grid columns
		// from it.
		DataProvider = new DataViewsData.Reports.SubmittedTaxInvoicesDataProvider();
		AddParameters();

		FillColumnsFromDataProvider();
	}

	public override string HelpId =>  "e-Invoicing_WriteOutTaxInvoices";

	public override void BeforeLoadData(DataViewPanel dvp)
	{
		base.BeforeLoadData(dvp);

		// These columns are hidden on every load, so a user who shows one sees it hidden again on
		// the next reload.
		dvp.Set_ColumnVisible("CreationDate", false);
		dvp.Set_ColumnVisible("SupplierTin", false);
		dvp.Set_ColumnVisible("SupplierName", false);
		dvp.Set_ColumnVisible("SupplierAddress", false);
		dvp.Set_ColumnVisible("SupplierTaxRegimeCaption", false);
		dvp.Set_ColumnVisible("SupplierTaxRegimeStart", false);
		dvp.Set_ColumnVisible("FinalUse", false);
		dvp.Set_ColumnVisible("CancelledDate", false);
		dvp.Set_ColumnVisible("CancelResponseDate", false);
		dvp.Set_ColumnVisible("ReceivedOrSubmitted", false);

		// The default sort is applied only when no sort is set, so a sort the user chose survives
		// reloads.
		if (!dvp.IsSorted)
		{
			dvp.Set_ColumnSortOrder("SubmitDate", ColumnSortOrder.Descending);
		}
	}

	public override void InitContextFunctions()
	{
		base.InitContextFunctions();

		// The action is offered only while a row has focus.
		if (Settings.HostingEnvironment.CurrentViewPanel.FocusedRow() != null)
		{
			Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "AssignTaxDocumentData", Resources.AssignSeriaNumber, new(AssignTaxDocumentData));
		}
	}

	protected virtual void AssignTaxDocumentData()
	{
		// Result rows are collected across all processed rows and shown together at the end.
		var _taxInvoicesRows = new List<AssignTaxInvNumsRepRow>();
		bool _success;
		uint _assignedCount = 0;
		uint _notAssignedCount = 0;
		var _invoiceDetails = new InvoiceDetails();

		DialogWindow _dlg = new(null)
		{
			Name = "AssignTaxInvNums",
			Caption = Resources.AssignTaxInvNums,
			MinWidth = 450,
		};

		LayoutGroupExt _group = _dlg.AddHorizontalLayoutGroup(header: null, viewType: LayoutGroupView.Group);
		_dlg.AddStoreValuesButton(_group);

		_dlg.AddBooleanControl(
			container: _group,
			name: "AssignTaxInvNumToDocNum",
			caption: Resources.AssignTaxInvNumToDocNum).IsChecked = true;

		// ShowDialog yields a nullable bool, and Convert.ToBoolean turns null into false, so
		// closing or cancelling the dialog skips everything.
		if (Convert.ToBoolean(_dlg.ShowDialog()))
		{
			var _selectedRows = new List<DataViewsData.Reports.TaxBaseDataProvider.DataRow>();

			var _assignTaxInvNumToDocNum = (bool)_dlg["AssignTaxInvNumToDocNum"];
			if (Settings.HostingEnvironment.CurrentViewPanel != null)
			{
				// When there is no current panel, the list stays empty and the viewer still opens
				// with zero totals.
				_selectedRows = Settings.HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<DataViewsData.Reports.TaxBaseDataProvider.DataRow>();
			}

			// When authentication does not complete, nothing is processed and no viewer is shown.
			if (Settings.TaxServiceHelper.EnsureTaxServiceAuthenticationCompleted())
			{
				_taxInvoicesRows = [];
				foreach (var _row in _selectedRows)
				{
					TaxDocumentRepRow _taxDocumenItem = null;
					try
					{
						_success = false;
						_invoiceDetails.Date = _row.SupplyDate.ToDateTime()!.Value;
						_invoiceDetails.TaxCode = _row.BuyerTin;
						_invoiceDetails.Passport = _row.BuyerTin;
						_invoiceDetails.Sum = _row.Sum;

						// This is the first attempt. An imported result is reported from the row's
						// own data and counted as assigned here.
						_taxDocumenItem = Settings.TaxServiceHelper.AssignTaxDocumentData(_row.ISN, _row.TaxSerialNumber!, _row.SubmitDate.ToDateOnly(), _row.Sum, _assignTaxInvNumToDocNum);
						// A non-imported result leaves _success false, so the fallback runs with
						// _taxDocumenItem still set.
						if (_taxDocumenItem.Imported)
						{
							var _serviceItem = new TaxServiceItems()
							{
								InvoiceDetails = _invoiceDetails,
								IsAssigned = _taxDocumenItem.Imported,
								DocNumbers = _taxDocumenItem.Imported ? _row.TaxSerialNumber : "",
								SerialNumReason = _taxDocumenItem.SeralNum_Reason
							};

							_taxInvoicesRows.Add(TaxServiceHelper.BuildResultRow(_serviceItem));
							_assignedCount++;
							_success = true;
						}
					}
					catch (Exception _ex)
					{
						_success = false;
						var er = _ex.Message;
					}

					if (!_success)
					{

						_invoiceDetails.Date = _row.SupplyDate.ToDateTime()!.Value;
						_invoiceDetails.TaxCode = _row.BuyerTin;
						_invoiceDetails.Passport = _row.BuyerTin;
						_invoiceDetails.Sum = _row.Sum;

						// The fetch endpoint is chosen by inner type. A row matching none of the
						// three types adds neither a result row nor a count.
						if (_row.TaxDocInnerType == TaxAccAndInvoiceDocsTypeSE.Goods.Value)
						{
							var _taxInvoice = Settings.TaxService.Client.Goods.Get(_row.ISN, true, true);
							var _taxDocumemt = Settings.TaxServiceHelper.ConvertTaxInvoiceToTaxDocument(_taxInvoice);

							// A single document is mapped, with its delivery date as both ends of
							// the range.
							var _responseOp = Settings.TaxServiceHelper.MapTaxDocuments([_taxDocumemt], _taxInvoice.DeliveredAt, _taxInvoice.DeliveredAt, _assignTaxInvNumToDocNum);
							// Example: the helper returns Imported false, and mapping then reports
							// AssignedCount 1. In that case the row is built from the helper
							// result with an empty DocNumbers. If mapping assigns 0, or the first
							// call threw, the mapping's first item is shown instead.
							if (_responseOp.AssignedCount == 0 || _taxDocumenItem == null)
							{
								_taxInvoicesRows.Add(TaxServiceHelper.BuildResultRow(_responseOp.Items[0]));
							}
							else if (_taxDocumenItem != null)
							{
								var _serviceItem = new TaxServiceItems()
								{
									InvoiceDetails = _invoiceDetails,
									IsAssigned = _taxDocumenItem.Imported,
									DocNumbers = _taxDocumenItem.Imported ? _row.TaxSerialNumber : "",
									SerialNumReason = _taxDocumenItem.SeralNum_Reason
								};

								_taxInvoicesRows.Add(TaxServiceHelper.BuildResultRow(_serviceItem));
							}

							// In both branches the counts come from the mapping response, not from
							// the helper result.
							_assignedCount += _responseOp.AssignedCount;
							_notAssignedCount += _responseOp.NotAssignedCount;
						}
						else if (_row.TaxDocInnerType == TaxAccAndInvoiceDocsTypeSE.Services.Value)
						{
							var _taxInvoice = Settings.TaxService.Client.Services.Get(_row.ISN, true, true);
							var _taxDocumemt = Settings.TaxServiceHelper.ConvertTaxInvoiceToTaxDocument(_taxInvoice);

							var _responseOp = Settings.TaxServiceHelper.MapTaxDocuments([_taxDocumemt], _taxInvoice.DeliveredAt, _taxInvoice.DeliveredAt, _assignTaxInvNumToDocNum);
							if (_responseOp.AssignedCount == 0 || _taxDocumenItem == null)
							{
								_taxInvoicesRows.Add(TaxServiceHelper.BuildResultRow(_responseOp.Items[0]));
							}
							else if (_taxDocumenItem != null)
							{
								var _serviceItem = new TaxServiceItems()
								{
									InvoiceDetails = _invoiceDetails,
									IsAssigned = _taxDocumenItem.Imported,
									DocNumbers = _taxDocumenItem.Imported ? _row.TaxSerialNumber : "",
									SerialNumReason = _taxDocumenItem.SeralNum_Reason
								};

								_taxInvoicesRows.Add(TaxServiceHelper.BuildResultRow(_serviceItem));
							}

							_assignedCount += _responseOp.AssignedCount;
							_notAssignedCount += _responseOp.NotAssignedCount;
						}
						else if (_row.TaxDocInnerType == TaxAccAndInvoiceDocsTypeSE.Excise.Value)
						{
							var _taxInvoice = Settings.TaxService.Client.Excise.Get(_row.ISN, true, true);
							var _taxDocumemt = Settings.TaxServiceHelper.ConvertTaxInvoiceToTaxDocument(_taxInvoice);

							var _responseOp = Settings.TaxServiceHelper.MapTaxDocuments([_taxDocumemt], _taxInvoice.DeliveredAt, _taxInvoice.DeliveredAt, _assignTaxInvNumToDocNum);
							if (_responseOp.AssignedCount == 0 || _taxDocumenItem == null)
							{
								_taxInvoicesRows.Add(TaxServiceHelper.BuildResultRow(_responseOp.Items[0]));
							}
							else if (_taxDocumenItem != null)
							{
								var _serviceItem = new TaxServiceItems()
								{
									InvoiceDetails = _invoiceDetails,
									IsAssigned = _taxDocumenItem.Imported,
									DocNumbers = _taxDocumenItem.Imported ? _row.TaxSerialNumber : "",
									SerialNumReason = _taxDocumenItem.SeralNum_Reason
								};

								_taxInvoicesRows.Add(TaxServiceHelper.BuildResultRow(_serviceItem));
							}

							_assignedCount += _responseOp.AssignedCount;
							_notAssignedCount += _responseOp.NotAssignedCount;
						}
					}
				}

				// The viewer receives the caption, the assigned count and the not-assigned count,
				// in that order.
				var _totals = new List<string>()
			{
				Resources.AssignTaxInvNums + " " + Resources.EInvoicing,
				Convert.ToString(_assignedCount),
				Convert.ToString(_notAssignedCount)
			};

				// The joined caption is whitespace only when both resource strings are empty, and
				// in that case no viewer is shown.
				if (string.IsNullOrWhiteSpace(_totals[0]))
				{
					return;
				}

				TaxDocumentReportViewer.AssignInvNumReportViewer _taxViewer = new(_totals, _taxInvoicesRows, false);
				_taxViewer.Show(false, true);
			}
		}
	}
}
