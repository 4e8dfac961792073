/*
 * Shows a list of bonus transactions filtered by card number, a date period and a flag for deleted
 * rows. The constructor registers four named parameters whose values live in base.Parameters and
 * are read and written through the typed properties. The nested dialog edits them and writes them
 * back, and ApplyParametersToDataProvider copies them onto the provider's parameter object. Delete
 * removes the focused transaction through the discount server service after a confirmation, then
 * updates that row in the panel.
 */
using System;
using System.Windows;
using QuataVik.SME.Client;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.UI.DataViewDataProvider;
using QuataVik.SME.Trade.UI.Services;
using DevExpress.Data;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.LayoutControl;
using static QuataVik.SME.Core.UI.Settings;
using CommonResources = QuataVik.SME.Common.Resources;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using Resources = QuataVik.SME.Trade.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.DataView.Directories
{
	[DataView(10121)]
	public class BonusTransactionsDataView : TradeDataView<BonusTransactionsDataProvider.DataRow, BonusTransactionsDataProvider.Param>
	{
		public BonusTransactionsDataView()
		{
			base.DataProvider = new BonusTransactionsDataProvider();
			// The typed properties and the dialog controls look parameters up by these same
			// strings, so renaming one means renaming all of them.
			AddParameter("CardNumber", Resources.PartnerCard, string.Empty, "");
			AddParameter("StartDate", CommonResources.DatePeriodBegin, HostingEnvironment.DateBegin, "dd/MM/yy");
			AddParameter("EndDate", CommonResources.DatePeriodEnd, HostingEnvironment.DateEnd, "dd/MM/yy");
			AddParameter("ShowDeleted", "ShowDeleted", false, "");
			// Columns are taken from the provider assigned above, so this call has to follow that
			// assignment.
			FillColumnsFromDataProvider();
		}

		public override string HelpId => "Sales_Lists_DiscountsGroups";

		public override bool DialogSupported => true;

		public override bool AllowDelete => AllowOperation;

		public override DataViewParametersDialogWindow CreateDialog(bool useParamValues, bool isRefreshMode)
		{
			return new DataViewDialog(this, useParamValues, isRefreshMode);
		}

		public override void BeforeLoadData(DataViewPanel dvp)
		{
			base.BeforeLoadData(dvp);
			// The IsDeleted column is visible only when the ShowDeleted parameter is true, and
			// rows are ordered by ascending TransactionISN.
			dvp.Set_ColumnVisible("IsDeleted", ShowDeleted);
			dvp.Set_ColumnSortOrder("TransactionISN", ColumnSortOrder.Ascending);
		}

		public override void Delete()
		{
			DataViewPanel currentViewPanel = HostingEnvironment.CurrentViewPanel;
			// With no current panel or no focused row, the method returns without doing anything.
			if (currentViewPanel == null)
			{
				return;
			}
			BonusTransactionsDataProvider.DataRow dataRow = (BonusTransactionsDataProvider.DataRow)currentViewPanel.FocusedRow();
			if (dataRow == null)
			{
				return;
			}
			// An already deleted row, which is listed only when ShowDeleted is on, raises
			// ASException instead of asking for confirmation.
			if (dataRow.IsDeleted)
			{
				throw new ASException(Resources.RowIsAlreadyDeleted);
			}
			// The prompt names the card number and the transaction time formatted as dd/MM/yyyy
			// HH:mm:ss, and its default button is No.
			if (MessageBox.Show(string.Format(CommonResources.ConfRecordDel, Resources.DiscountCardCode + " " + dataRow.CardNumber + ",  " + dataRow.TransactionDate.ToString("dd/MM/yyyy HH:mm:ss") + " " + CommonResources.DateShort), Resources.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
			{
				DiscountServerService.DeleteTransactionsByISN(dataRow.TransactionISN);
				// The panel is updated for the deleted row's ISN only after the server call
				// returns.
				currentViewPanel.Update(dataRow.TransactionISN);
			}
		}

		protected override void ApplyParametersToDataProvider()
		{
			base.ParametersProvider.CardNumber = CardNumber;
			base.ParametersProvider.StartDate = StartDate;
			base.ParametersProvider.EndDate = EndDate;
			base.ParametersProvider.ShowDeleted = ShowDeleted;
		}

		public string CardNumber
		{
			get
			{
				return (string)base.Parameters["CardNumber"].Value;
			}
			set
			{
				base.Parameters["CardNumber"].Value = value;
			}
		}

		public DateOnly? StartDate
		{
			get
			{
				return (DateOnly?)base.Parameters["StartDate"].Value;
			}
			set
			{
				base.Parameters["StartDate"].Value = value;
			}
		}

		public DateOnly? EndDate
		{
			get
			{
				return (DateOnly?)base.Parameters["EndDate"].Value;
			}
			set
			{
				base.Parameters["EndDate"].Value = value;
			}
		}

		public bool ShowDeleted
		{
			get
			{
				// The parameter is registered with false, so this cast unboxes a bool; a null
				// Value would throw on unboxing.
				return (bool)base.Parameters["ShowDeleted"].Value;
			}
			set
			{
				base.Parameters["ShowDeleted"].Value = value;
			}
		}

		/// <summary>
		/// Edits the four parameters for its data view and writes them back only in ApplyParams.
		/// </summary>
		public class DataViewDialog : DataViewParametersDialogWindow
		{
			private readonly BonusTransactionsDataView _dataView;

			private DateEditControl _startDate;

			private DateEditControl _endDate;

			private CheckEditExt _showDeleted;

			private TextEditExt _cardNumber;

			public DataViewDialog(BonusTransactionsDataView dataView, bool useParamValues, bool isRefreshMode)
				: base(dataView)
			{
				_dataView = dataView;
				base.Caption = _dataView.Caption;
				base.Name = _dataView.Name;
				base.HelpId = dataView.HelpId;
				LayoutGroupExt layoutGroup = AddHorizontalLayoutGroup();
				// The store-values button is left out when the dialog opens in refresh mode.
				if (!isRefreshMode)
				{
					AddStoreValuesButton(layoutGroup);
				}
				_startDate = AddDateControl(layoutGroup, "StartDate", CommonResources.DatePeriod);
				// With useParamValues the controls show the view's current values; otherwise they
				// show the hosting environment's default period, an empty card number and an
				// unchecked box.
				_startDate.EditValue = (useParamValues ? _dataView.StartDate : HostingEnvironment.DateBegin);
				_endDate = AddDateControl(layoutGroup, "EndDate", string.Empty);
				_endDate.EditValue = (useParamValues ? _dataView.EndDate : HostingEnvironment.DateEnd);
				AddSpecialDateButton(layoutGroup, _startDate, _endDate);
				_cardNumber = AddStringControl("CardNumber", TradeResources.DiscountCardCode, 255);
				_cardNumber.Text = (useParamValues ? _dataView.CardNumber : string.Empty);
				_showDeleted = AddBooleanControl("ShowDeleted", TradeResources.ShowDeleted);
				_showDeleted.IsChecked = (useParamValues ? dataView.ShowDeleted : false);
			}

			protected override void DialogValidation(DialogWindowValidationArgs args)
			{
				try
				{
					// Any exception from the period check or from base validation goes to the
					// error handler and marks the dialog input invalid.
					ValidationService.ValidateWrongPeriod(_startDate.EditValue, _endDate.EditValue, true);
					base.DialogValidation(args);
				}
				catch (Exception ex)
				{
					Settings.ErrorHandler(ex, true);
					args.isValid = false;
				}
			}

			public override void ApplyParams(bool useParamValues, bool isRefreshMode)
			{
				_dataView.CardNumber = _cardNumber.Text;
				_dataView.StartDate = _startDate.EditValue;
				_dataView.EndDate = _endDate.EditValue;
				// IsChecked is nullable, so Value throws if the box is in the indeterminate state.
				_dataView.ShowDeleted = _showDeleted.IsChecked.Value;
			}
		}
	}
}
