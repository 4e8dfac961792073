/*
 * Lists documents kept in the local database, filtered by period, document state and sync state,
 * and lets the user view them, send them to the server, delete them and open their change log.
 * Filter values live in the view's parameter store: the nested dialog writes them through the
 * StartDate, EndDate, DocState and SyncState properties, and ApplyParametersToDataProvider copies
 * them to the provider. Context functions are rebuilt from the focused and selected rows of the
 * current view panel. Each action reads those rows when it runs, and the send and delete actions
 * refresh the panel afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Common.Models.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Report;
using QuataVik.SME.Core.UI.SmartEnums;
using QuataVik.SME.Trade.UI.Documents;
using QuataVik.SME.Trade.UI.Documents.Goods;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.UI.DataViewDataProvider.Offline;
using QuataVik.SME.Trade.UI.DropDown;
using System.Windows;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Xpf.LayoutControl;
using Resources = QuataVik.SME.Common.Resources;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using TS = QuataVik.SME.Trade.Common.SmartEnums;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.DataView.Offline
{
	[Core.UI.Documents.DataView(TS.DataProviderTypeSE.LocalDBDocumentsConst)]
	public class LocalDBDocumentsDataView : DataView<LocalDBDocumentsDataProvider.DataRow,LocalDBDocumentsDataProvider.Param>
	{
		public LocalDBDocumentsDataView()
		{
			DataProvider = new LocalDBDocumentsDataProvider();
			FillColumnsFromDataProvider();

			AddParameter("StartDate", Resources.DatePeriodBegin, null, "dd/MM/yy", true);
			AddParameter("EndDate", Resources.DatePeriodEnd, null, "dd/MM/yy", true);
			AddParameter("SyncState", Resources.SyncState, "", "", false, new SmartEnum(typeof(LocalDBDocumentSyncStateSE),
				null, false, '0', false, ValueMember.Code, CaptionMember.Caption, null, null, true, null));
			AddParameter("DocState", Resources.DocumentState, "", "", false, new Trade.UI.DropDown.DocumentState());

			AddConditionalFormatting();
		}

		private void AddConditionalFormatting()
		{
			// Both entries share one expression, so a row whose SyncState equals NotSent gets red
			// and bold text in the SyncStateName column at the same time.
			ConditionalFormattingList.AddRange([
				new AsCondititionFormat
				{
					Expression = _formatingExpression,
					FieldName = "SyncStateName",
					FormatName = "RedText",
					IsFixed = true
				},
				new AsCondititionFormat
				{
					Expression = _formatingExpression,
					FieldName = "SyncStateName",
					FormatName = "BoldText",
					IsFixed = true
				}]);
		}

		public override string HelpId => "Sales_Journals_ECR_Offline";
		public override string Caption => Resources.OfflineECRChecksJournal;
		public override bool AllowDocumentHistory => true;
		public override bool AllowDelete => AllowOperation;

		/// <summary>
		/// Group delete also needs the parameters service to allow it, so a user may be able to
		/// delete one row but not a selection.
		/// </summary>
		public override bool AllowDeleteSelected =>
			AllowOperation && ParametersExtensions.AllowGroupDelete(Settings.ParametersService);

		/// <summary>
		/// These properties read and write the parameter store; the dialog sets them and
		/// ApplyParametersToDataProvider copies them to the provider.
		/// </summary>
		public DateOnly? StartDate { get => (DateOnly?)Parameters["StartDate"].Value; set => Parameters["StartDate"].Value = value; }
		public DateOnly? EndDate { get => (DateOnly?)Parameters["EndDate"].Value; set => Parameters["EndDate"].Value = value; }
		public string DocState { get => Convert.ToString(Parameters["DocState"].Value); set => Parameters["DocState"].Value = value; }
		public string SyncState { get => Convert.ToString(Parameters["SyncState"].Value); set => Parameters["SyncState"].Value = value; }

		public override bool DialogSupported => true;
		public override DataViewParametersDialogWindow CreateDialog(bool useParamValues, bool isRefreshMode)
		{
			return new DataViewDialog(this, useParamValues, isRefreshMode);
		}

		protected override void ApplyParametersToDataProvider()
		{
			ParametersProvider.StartDate = StartDate;
			ParametersProvider.EndDate = EndDate;
			ParametersProvider.DocState = DocState;
			ParametersProvider.SyncState = SyncState;
		}

		/// <summary>
		/// Edits the four filters: the constructor seeds each control either from the view's
		/// current values or from defaults, and ApplyParams writes the control values back into the
		/// view's parameters.
		/// </summary>
		private class DataViewDialog : DataViewParametersDialogWindow
		{
			private readonly LocalDBDocumentsDataView _dataView;
			private readonly DateEditControl _startDate;
			private readonly DateEditControl _endDate;
			private readonly DropDownControl _docState;
			private readonly DropDownControl _syncState;

			public DataViewDialog(LocalDBDocumentsDataView dataView, bool useParamValues, bool isRefreshMode) : base(dataView)
			{
				_dataView = dataView;
				Caption = dataView.Caption;
				Name = dataView.Name;
				HelpId = dataView.HelpId;

				LayoutGroupExt dateGroup = AddHorizontalLayoutGroup(itemSpace: 4);
				// The store-values button is offered only when the dialog is not opened in refresh
				// mode.
				if (!isRefreshMode) AddStoreValuesButton(dateGroup);

				_startDate = AddDateControl(dateGroup, "StartDate", CommonResources.DatePeriod, false, false, !useParamValues, CommonResources.DatePeriodBegin);
				// Without useParamValues the period comes from the host environment's begin and
				// end dates instead of the stored ones.
				_startDate.EditValue = useParamValues
					? dataView.StartDate
					: Settings.HostingEnvironment.DateBegin;

				_endDate = AddDateControl(dateGroup, "EndDate", "", false, false, !useParamValues, CommonResources.DatePeriodEnd);
				_endDate.EditValue = useParamValues
					? dataView.EndDate
					: Settings.HostingEnvironment.DateEnd;

				AddSpecialDateButton(dateGroup, _startDate, _endDate);

				// Only these three states are offered, and DraftOrProcessed is the value chosen
				// below when no stored state applies.
				_docState = AddDropDownControl(null, "DocState", CommonResources.DocumentState, new SmartEnum(typeof(TS.DocumentStateSE),
						[
							TS.DocumentStateSE.DraftOrProcessed.Value.ToString(),
							TS.DocumentStateSE.Draft.Value.ToString(),
							TS.DocumentStateSE.Processed.Value.ToString()
						],
						false, '0', false, ValueMember.Code, CaptionMember.Caption, null, null, true, null));
				// Falls back to DraftOrProcessed when stored values are not reused or the stored
				// state is null.
				_docState.Code = useParamValues && dataView.DocState != null ? Convert.ToString(dataView.DocState) : TS.DocumentStateSE.DraftOrProcessed.ValueUI;

				_syncState = AddDropDownControl(null, "SyncState", CommonResources.SyncState, new SmartEnum(typeof(LocalDBDocumentSyncStateSE),
						[
							LocalDBDocumentSyncStateSE.Sent.Value.ToString(),
							LocalDBDocumentSyncStateSE.NotSent.Value.ToString()
						],
						false, '0', false, ValueMember.Code, CaptionMember.Caption, null, null, true, null));
				// Only Sent and NotSent are offered; the code starts empty unless stored values
				// are reused.
				_syncState.Code = useParamValues ? dataView.SyncState : "";
			}

			public override void ApplyParams(bool useParamValues, bool isRefreshMode)
			{
				_dataView.StartDate = _startDate.EditValue;
				_dataView.EndDate = _endDate.EditValue;
				_dataView.DocState = _docState.Code;
				_dataView.SyncState = _syncState.Code;
			}

			protected override void DialogValidation(DialogWindowValidationArgs args)
			{
				// Any exception from base validation or the period check goes to the error handler
				// and marks the dialog invalid instead of propagating.
				try
				{
					base.DialogValidation(args);
					ValidationService.ValidateWrongPeriod(_startDate.EditValue, _endDate.EditValue, true);
				}
				catch (Exception ex)
				{
					Settings.ErrorHandler(ex);
					args.isValid = false;
				}
			}
		}

		public override void InitContextFunctions()
		{
			base.InitContextFunctions();
			ConfigureContextButtons();
		}

		private void ConfigureContextButtons()
		{
			LocalDBDocumentsDataProvider.DataRow row;
			// The condition reads as (not an admin with operation rights, and no access to
			// subsystem 2) or no focused row. Because of short-circuiting, row is assigned only
			// when the access part is false, so row is always set when the method continues.
			if (!(AllowOperation && Settings.LoginService.IsAdmin) &&
				!Settings.UserAccessService.IsSubsystemAccessible(2) ||
				((row = (LocalDBDocumentsDataProvider.DataRow)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow()!) == null))
				return;

			Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions",
				"ViewDocument", Resources.View, ViewDocument);

			// Sending is offered only online. If any rows are selected, the group send is added
			// whatever their states, because SendSelected skips sent rows itself; otherwise the
			// single send appears only for a focused NotSent row.
			if (!Settings.IsOffline)
			{
				var selectedRows = Settings.HostingEnvironment.CurrentViewPanel.GetSelectedRows<LocalDBDocumentsDataProvider.DataRow>();
				if (selectedRows != null && selectedRows.Count > 0)
				{
					Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions",
						"SendSelected", Resources.SendSelected, SendSelected);
				}
				else if (row.SyncState == LocalDBDocumentSyncStateSE.NotSent.Value)
				{
					Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions",
						"Send", Resources.Send, Send);
				}
			}
		}

		private void Send()
		{
			try
			{
				var row = (LocalDBDocumentsDataProvider.DataRow)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow()!;
				Settings.LocalDBDocumentService.SendToServer(row.ISN);
				// Refreshes the next number for the sent document's type; the finally block
				// refreshes the panel even when sending fails, so the grid shows the current sync
				// state.
				SaleWindowHelper.GetNextDocumentNumberAndRefreshOfflineIfNeeded((Trade.Common.SmartEnums.DocumentTypeSE)row.DocType);
			}
			catch (Exception ex)
			{
				Settings.ErrorHandler(ex);
			}
			finally
			{
				Settings.HostingEnvironment.CurrentViewPanel.Refresh(false);
			}
		}

		private void SendSelected()
		{
			// Errors are collected per row instead of ending the loop: a failing row is recorded
			// with an empty id, and the remaining rows are still sent.
			var errorsReport = new EnumerateErrorsReportViewer(Resources.SendErrors, "SendSelectedErrors");

			foreach (var row in Settings.HostingEnvironment.CurrentViewPanel.GetSelectedRows<LocalDBDocumentsDataProvider.DataRow>())
			{
				try
				{
					// Rows already sent are skipped, so a mixed selection sends only the NotSent
					// rows.
					if (row.SyncState == LocalDBDocumentSyncStateSE.NotSent.Value)
					{
						Settings.LocalDBDocumentService.SendToServer(row.ISN);
					}
				}
				catch (Exception ex)
				{
					errorsReport.AddError(ex, Guid.Empty);
				}
			}

			// The selection can mix document types, so next numbers are refreshed for all three
			// types the view opens, even if nothing was sent.
			SaleWindowHelper.GetNextDocumentNumberAndRefreshOfflineIfNeeded(TS.DocumentTypeSE.MTBill);
			SaleWindowHelper.GetNextDocumentNumberAndRefreshOfflineIfNeeded(TS.DocumentTypeSE.MTReturnFromCustomer);
			SaleWindowHelper.GetNextDocumentNumberAndRefreshOfflineIfNeeded(TS.DocumentTypeSE.MTBillReturn);

			Settings.HostingEnvironment.CurrentViewPanel.Refresh(false);

			if (errorsReport.HasErrors)
			{
				errorsReport.Show();
			}
		}

		public override void Delete()
		{
			try
			{
				var row = (LocalDBDocumentsDataProvider.DataRow)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow()!;
				// Deletes only after the user confirms; the dialog defaults to No, and a missing
				// focused row does nothing.
				if (row != null && MessageBox.Show(string.Format(Resources.ConfDocDel, row.DocTypeName), Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Warning, MessageBoxResult.No) == MessageBoxResult.Yes)
				{
					Settings.LocalDBDocumentService.Delete(row.ISN);
				}
			}
			catch (Exception ex)
			{
				Settings.ErrorHandler(ex);
			}
			finally
			{
				Settings.HostingEnvironment.CurrentViewPanel.Refresh(false);
			}
		}

		public override void DeleteSelected()
		{
			try
			{
				var selectedRows = Settings.HostingEnvironment.CurrentViewPanel.GetSelectedRows<LocalDBDocumentsDataProvider.DataRow>();
				// One confirmation covers the whole selection. Deletion stops at the first failing
				// row, rows deleted before it stay deleted, and the finally block refreshes the
				// panel either way.
				if (MessageBox.Show(string.Format(Resources.ConfSelDocFullDelete, selectedRows.Count), Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Warning, MessageBoxResult.No) == MessageBoxResult.Yes)
				{
					foreach (LocalDBDocumentsDataProvider.DataRow row in selectedRows)
					{
						Settings.LocalDBDocumentService.Delete(row.ISN);
					}
				}
			}
			catch (Exception ex)
			{
				Settings.ErrorHandler(ex);
			}
			finally
			{
				Settings.HostingEnvironment.CurrentViewPanel.Refresh(false);
			}
		}

		public override void DocumentHistory()
		{
			try
			{
				LocalDBDocumentsDataProvider.DataRow row = (LocalDBDocumentsDataProvider.DataRow)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow()!;
				if (row != null)
				{
					// The log view is keyed by GetDocISN, not the row's ISN; its constructor loads
					// that document to build its caption.
					new DataView.Offline.LocalDBDocumentLogDataView(row.GetDocISN()).Show();
				}
			}
			catch (Exception ex)
			{
				Settings.ErrorHandler(ex);
			}
		}

		/// <summary>
		/// Returns the name under which ViewDocument is registered as a context function.
		/// </summary>
		public override string GetDefaultFunction()
		{
			return "ViewDocument";
		}

		private void ViewDocument()
		{
			try
			{
				TradeDocument document = GetCurrentRowDocument()!;
				if (document !=null)
				{
					// Opens the window matching the document type in view mode, marked as an
					// offline document; a document of any other type opens nothing.
					if (document.POType == Common.SmartEnums.DocumentTypeSE.MTBill)
					{
                        new MTBillWindow((MTBill)document){IsOfflineDoc = true}.Show(Core.UI.Enums.WindowViewMode.View);
					}
					else if (document.POType == Common.SmartEnums.DocumentTypeSE.MTBillReturn)
					{
						new MTBillReturnWindow((MTBillReturn)document) { IsOfflineDoc = true }.Show(Core.UI.Enums.WindowViewMode.View);
					}
					else if (document.POType == Common.SmartEnums.DocumentTypeSE.MTReturnFromCustomer)
					{
						new MTReturnFromCustomerWindow((MTReturnFromCustomer)document){IsOfflineDoc = true}.Show(Core.UI.Enums.WindowViewMode.View);
					}
				}
			}
			catch (Exception ex)
			{
				Settings.ErrorHandler(ex);
			}
		}

		/// <summary>
		/// Static, so it is initialized before any constructor runs and AddConditionalFormatting
		/// can use it; it compares the SyncState column with NotSent's value, as "[SyncState] = "
		/// followed by that value.
		/// </summary>
		private static readonly string _formatingExpression = $"[{nameof(LocalDBDocumentsDataProvider.DataRow.SyncState)}] = {LocalDBDocumentSyncStateSE.NotSent.Value}";

		/// <summary>
		/// Loads the full document for the focused row from the local database and casts it to
		/// TradeDocument; returns null when no row is focused.
		/// </summary>
		private TradeDocument? GetCurrentRowDocument()
		{
			LocalDBDocumentsDataProvider.DataRow row = (LocalDBDocumentsDataProvider.DataRow)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow()!;
			if (row != null)
			{
				return (TradeDocument)Settings.LocalDBDocumentService.Load(row.ISN);
			}
			return null;
		}
	}
}
