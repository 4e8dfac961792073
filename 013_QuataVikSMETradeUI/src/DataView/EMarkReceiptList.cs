/*
 * Lists e-mark receipt documents for a period, product and document state, and sends the selected
 * ones that have no receipt number yet to an external receipt-printing API. The nested dialog
 * writes its control values into the view's named parameters. ApplyParametersToDataProvider then
 * copies them into the data provider before a load. The export groups the selected rows by
 * document ISN and loads each document. It builds a print request from the document's material
 * lines and, on success, stores the returned receipt id in the document's EMarkReceiptNumber
 * field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuataVik.EMarkReceiptClient.Services;
using QuataVik.EMarkReceiptClient.Configuration;

using DevExpress.Data;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Report;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.Helpers;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.Common.SmartEnums;
using Parameters = QuataVik.SME.Trade.Client.Data.Reports.EMarkReceiptListDataProvider.Param;
using DataRow = QuataVik.SME.Trade.Client.Data.Reports.EMarkReceiptListDataProvider.DataRow;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.EMarkReceiptClient.Models;
using QuataVik.EMarkReceiptClient.Exceptions;
using static QuataVik.SME.Core.UI.Settings;

namespace QuataVik.SME.Trade.UI.DataView
{
	using Common = QuataVik.SME.Common;

	[QuataVik.SME.Core.UI.Documents.DataView(10128)]
	public class EMarkReceiptList : TradeDataView<DataRow, Parameters>
	{
		/// <summary>
		/// Parameters dialog for this view; it reads from and writes back to the owning view
		/// through the properties at the end of the class.
		/// </summary>
		private class DataViewDialog : DataViewParametersDialogWindow
		{
			private readonly UI.DataView.EMarkReceiptList _dataView;
			private readonly DateEditControl _startDate;
			private readonly DateEditControl _endDate;
			private readonly DropDownControl _material;
			private readonly DropDownControl _docState;

			/// <summary>
			/// When useParamValues is true the controls start from the view's current parameters.
			/// Otherwise they start from the environment's default period, an empty product and the
			/// DraftOrProcessed state. The store-values button is left out in refresh mode.
			/// </summary>
			public DataViewDialog(UI.DataView.EMarkReceiptList dataView, bool useParamValues, bool isRefreshMode) : base(dataView)
			{
				_dataView = dataView;
				Caption = _dataView.Caption;

				LayoutGroupExt mainGroup = AddHorizontalLayoutGroup();
				if (!isRefreshMode)
					AddStoreValuesButton(mainGroup);

				_startDate = AddDateControl(mainGroup, "StartDate", Common.Resources.DatePeriod, false, true, !useParamValues, Common.Resources.DatePeriodBegin);
				_startDate.EditValue = useParamValues ? dataView.StartDate : HostingEnvironment.DateBegin;
				_endDate = AddDateControl(mainGroup, "EndDate", "", false, true, !useParamValues, Common.Resources.DatePeriodEnd);
				_endDate.EditValue = useParamValues ? dataView.EndDate : HostingEnvironment.DateEnd;
				AddSpecialDateButton(mainGroup, _startDate, _endDate);
				_material = AddDropDownControl("MTCode", Common.Resources.Product, new GoodsFilter(true, "0"), false, false, !useParamValues);
				_material.Code = useParamValues ? dataView.MTCode : "";
				_docState = AddDropDownControl("DocState", Common.Resources.State, new DocumentState(), false, false, !useParamValues);
				_docState.Code = useParamValues ? dataView.DocState : DocumentStateSE.DraftOrProcessed.ValueUI;
			}

			/// <summary>
			/// Any exception from the base checks or the period check is shown to the user and
			/// turned into args.isValid = false rather than propagating.
			/// </summary>
			protected override void DialogValidation(DialogWindowValidationArgs args)
			{
				try
				{
					base.DialogValidation(args);

					ValidationService.ValidateWrongPeriod(_startDate.EditValue, _endDate.EditValue);
				}
				catch (Exception ex)
				{
					ErrorHandler(ex, true);
					args.isValid = false;
				}
			}

			/// <summary>
			/// Both arguments are ignored here. EditValue.Value is read directly, so both date
			/// controls must hold a date when this runs.
			/// </summary>
			public override void ApplyParams(bool useParamValues, bool isRefreshMode)
			{
				_dataView.StartDate = _startDate.EditValue.Value;
				_dataView.EndDate = _endDate.EditValue.Value;
				_dataView.MTCode = _material.Code;
				_dataView.DocState = _docState.Code;
			}
		}

		/// <summary>
		/// Parameter names must match the property names below, because the properties look them up
		/// with nameof. The data provider is assigned first, before FillColumnsFromDataProvider
		/// builds the columns from it.
		/// </summary>
		public EMarkReceiptList()
		{
			DataProvider = new EMarkReceiptListDataProvider(TradeSettings.CreateTradeClient());

			AddParameter("StartDate", Common.Resources.DatePeriodBegin, HostingEnvironment.DateBegin, "dd/MM/yy", true);
			AddParameter("EndDate", Common.Resources.DatePeriodEnd, HostingEnvironment.DateEnd, "dd/MM/yy", true);
			AddParameter("MTCode", Common.Resources.Product, "", "", true);
			AddParameter("DocState", Common.Resources.State, "", "", false, new SmartEnum(typeof(DocumentStateSE)));

			FillColumnsFromDataProvider();
		}

		/// <summary>
		/// The default order of DocDate, then DocNum, is applied only when the panel has no user
		/// sort, so a user's sort survives reloads.
		/// </summary>
		public override void BeforeLoadData(DataViewPanel dvp)
		{
			base.BeforeLoadData(dvp);
			if (!dvp.IsSorted)
			{
				dvp.Set_ColumnSortOrder("DocDate", ColumnSortOrder.Ascending);
				dvp.Set_ColumnSortOrder("DocNum", ColumnSortOrder.Ascending);
			}
		}

		public override bool DialogSupported => true;
		public override bool AllowEdit => AllowOperation;
		public override bool AllowDelete => AllowOperation;
		public override bool AllowView => true;
		public override bool AllowDocumentHistory => true;
		public override string HelpId => "list_of_stamps_withdrawn_from_circulation";

		public override DataViewParametersDialogWindow CreateDialog(bool useParamValues, bool isRefreshMode)
		{
			return new DataViewDialog(this, useParamValues, isRefreshMode);
		}

		public override void InitContextFunctions()
		{
			base.InitContextFunctions();

			if (AllowOperation)
			{
				HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "ExportEMarkReceipts", Trade.Common.Resources.EMarkReceiptDoc, ExportEMarkReceipts);
			}
		}

		private void ExportEMarkReceipts()
		{
			// Rows that already have a receipt number are dropped, and the rest are reduced to
			// distinct document ISNs, so rows with ISNs 5, 5, 7 give [5, 7].
			var focusedElement = HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<DataRow>()
				.Where(r => string.IsNullOrWhiteSpace(r.EMarkReceiptNumber))
				.GroupBy(r => r.ISN)
				.Select(g => g.Key)
				.ToList();

			if (focusedElement == null || focusedElement.Count == 0)
				return;

			// The device is a per-user parameter; a blank value stops the export with a message
			// naming the user and the missing field.
			var receiptType = ParametersService.EMarkReceiptDevice();
			if (string.IsNullOrWhiteSpace(receiptType))
				throw new QuataVik.SME.Core.UI.ASException(string.Format(Trade.Common.Resources.UserFieldIsEmpty, LoginService.UserName, Trade.Common.Resources.EMarkReceiptDevice));

			// The loaded directory entry supplies the token, refresh token, CRN and device id that
			// configure the API client.
			var device = DirectoryService.Load<QuataVik.SME.Trade.Common.Models.Directories.EMarkReceiptApp>(DirectoryTypeSE.EMarkReceipt.Value, receiptType, true, true);

			var EMarkReceiptClient = new EMarkApiClient(new EMarkOptions
			{
				Token = device.Token,
				RefreshToken = device.RefreshToken,
				CRN = device.CRN,
				Datamatrix_file_id = device.DeviceId,
			});

			// One request object is reused for every document and cleared at the start of each
			// pass, so items never carry over between documents.
			var printRequest = new PrintRequest
			{
				receipt = new List<EMarkReceiptItem>(),
			};

			var errorsReportViewer = new EnumerateErrorsReportViewer(Trade.Common.Resources.EMarkReceiptDoc, "ExportEMarkReceipts");
			foreach (var document in focusedElement)
			{
				printRequest.receipt.Clear();
				var purchaseInvoice = DocumentService.Load<EMarkReceipt>(document, DocumentTypeSE.EMarkReceipt.Value, true, false);
				try
				{
					foreach (var item in purchaseInvoice.MTList)
					{
						// Only the first marking code is used to derive the GTIN; a blank one
						// throws into the catch below for this document.
						var mark = item.MarkingList.FirstOrDefault();
						if (string.IsNullOrWhiteSpace(mark))
							throw new QuataVik.SME.Core.UI.ASException(Trade.Common.Resources.ErrorsInList);

						// A mark that starts with "01" and has 16 leading digits yields the 14
						// characters after that prefix as its GTIN. For example,
						// "0104600000000012..." gives "04600000000012". Any other mark yields its
						// first 14 characters. A mark too short for these substrings throws into
						// the catch.
						printRequest.receipt.Add(new EMarkReceiptItem
						{
							product_name = item.Name,
							quantity = Convert.ToInt32(item.Quantity),
							measurement_unit = item.UnitBrief,
							tnved = item.CPACode,
							gtin = mark.StartsWith("01") && mark.Substring(0, 16).IsNumeric() ? mark.Substring(2, 14) : mark.Substring(0, 14),
							emarks = item.MarkingList.ToList()
						});
					}

					// The receipt number is written back only when the response reports success;
					// an unsuccessful response records nothing and adds no error.
					var response = EMarkReceiptClient.Print(printRequest);

					if (response.succeed)
					{
						// The receipt id is stored without an access check, and the log comment
						// carries the same id.
						DocumentService.EditFields(purchaseInvoice.ISN, [new PropertyWithValue { Name = "EMarkReceiptNumber", Value = response.receipt_id.ToString() }],
							new Common.Models.Documents.StoreRequest
							{
								WithoutAccessCheck = true,
								LogComment = $"{Common.Resources.VatExport} {Trade.Common.Resources.EMarkReceiptApp} - N{response.receipt_id}"
							});
					}
				}
				catch (Exception ex)
				{
					// With a single document, API errors are rethrown with their message. Other
					// errors are shown and the method returns early, skipping the row refresh and
					// the final message. With several documents, each failure is appended with the
					// document's type, date and number, and the loop continues.
					if (focusedElement.Count == 1)
					{
						if (ex is EMarkApiException eMarkApiException)
							throw new QuataVik.SME.Core.UI.ASException(eMarkApiException.Message);
						else
						{
							ErrorHandler(ex, true);
							return;
						}
					}
					else
					{
						errorsReportViewer.AddError(ex.Message + " - " + DocumentHelpers.ConfigureDocumentDescription(QuataVik.SME.Common.Constants.Common.DocumentDescriptionMode.TypeDateNum, DocumentTypeSE.EMarkReceipt.Caption, purchaseInvoice.DocNum, purchaseInvoice.DocDate, 0, 0, ""));
					}
				}
			}

			// Refreshes the affected rows by ISN so that newly stored receipt numbers appear in
			// the list.
			HostingEnvironment.CurrentViewPanel.Update(focusedElement.Cast<object>().ToList());

			if (errorsReportViewer.HasErrors)
				errorsReportViewer.Show(false);
			else
				MessageBox.Show(Common.Resources.OperationSucceeded);
		}

		protected override void ApplyParametersToDataProvider()
		{
			ParametersProvider.StartDate = StartDate;
			ParametersProvider.EndDate = EndDate;
			ParametersProvider.MTCode = MTCode;
			ParametersProvider.DocState = DocState;
		}

		/// <summary>
		/// Dates are kept in the parameter as DateTime and exposed as DateOnly, so the stored value
		/// must be a DateTime for the cast to succeed.
		/// </summary>
		public DateOnly StartDate
		{
			get { return ((DateTime)Parameters[nameof(StartDate)].Value).ToDateOnly(); }
			set { Parameters[nameof(StartDate)].Value = value.ToDateTime(); }
		}
		public DateOnly EndDate
		{
			get { return ((DateTime)Parameters[nameof(EndDate)].Value).ToDateOnly(); }
			set { Parameters[nameof(EndDate)].Value = value.ToDateTime(); }
		}
		public string MTCode
		{
			get { return (string)Parameters[nameof(MTCode)].Value; }
			set { Parameters[nameof(MTCode)].Value = value; }
		}
		public string DocState
		{
			get { return (string)Parameters[nameof(DocState)].Value; }
			set { Parameters[nameof(DocState)].Value = value; }
		}
	}
}
