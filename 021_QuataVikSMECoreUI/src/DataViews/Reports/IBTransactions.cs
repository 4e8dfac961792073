/*
 * Shows internet-bank transactions for a date range and a set of accounts. The filter values are
 * kept in the inherited Parameters collection under the keys "StartDate", "EndDate" and "Account".
 * Typed properties read and write those values, the private dialog edits them, and
 * ApplyParametersToDataProvider copies them into the provider's parameter object. Before the
 * dialog accepts, it checks the period, checks that the accounts share one bank, and makes sure
 * there is an internet-bank login for that bank.
 */
using System;
using QuataVik.SME.Common;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI.HelpClasses;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Core.UI.DataViewsData.Reports;
using DevExpress.Xpf.LayoutControl;
using Microsoft.Extensions.DependencyInjection;

namespace QuataVik.SME.Core.UI.DataViews.Reports;

public class IBTransactions : DataView<IBTransactionsDataProvider.DataRow, IBTransactionsDataProvider.Param>
{
	public DateOnly StartDate
	{
		// The getter unboxes the stored value, so the value under this key must already be a
		// DateOnly when it is read. The constructor seeds the key.
		get => (DateOnly) Parameters["StartDate"].Value;
		set => Parameters["StartDate"].Value = value;
	}

	public DateOnly EndDate
	{
		get => (DateOnly) Parameters["EndDate"].Value;
		set => Parameters["EndDate"].Value = value;
	}

	public string Account
	{
		// All selected accounts are held as one string, the dialog's SelectedString. It is empty
		// when the dialog opens without parameter values.
		get => (string)Parameters["Account"].Value;
		set => Parameters["Account"].Value = value;
	}

	public IBTransactions()
	{
		DataProvider = new IBTransactionsDataProvider();
		FillColumnsFromDataProvider();

		// Both dates start at the environment's current date. Each key here must match the key its
		// property uses.
		AddParameter("StartDate", Resources.DatePeriodBegin, Settings.HostingEnvironment.CurrentDate, "dd/MM/yy", includeCaptionToolTip: true);
		AddParameter("EndDate", Resources.DatePeriodEnd, Settings.HostingEnvironment.CurrentDate, "dd/MM/yy", includeCaptionToolTip: true);
		AddParameter("Account", Resources.Account);

		Columns.AddSorting("Date", false);
		Columns.AddSorting("Account", false);
	}

	public override string HelpId => "Bank_Journals_ImportedEntries";
	public override string Name => "InternetBank_Transactions";
	public override bool DialogSupported => true;
	
	public override DataViewParametersDialogWindow CreateDialog(bool useParamValues, bool isRefreshMode) => new DataViewDialog(this, useParamValues, isRefreshMode);

	/// <summary>
	/// Any parameter added to the view also has to be copied here, or the provider never receives
	/// it.
	/// </summary>
	protected override void ApplyParametersToDataProvider()
	{
		ParametersProvider.StartDate = StartDate;
		ParametersProvider.EndDate = EndDate;
		ParametersProvider.Account = Account;
	}
	
	private class DataViewDialog : DataViewParametersDialogWindow
	{
		private readonly IBTransactions _dataView;
		private readonly DateEditControl _startDate;
		private readonly DateEditControl _endDate;
		private readonly MultiSelectDropDownControl _account;

		public DataViewDialog(IBTransactions dataView, bool useParamValues, bool isRefreshMode) : base(dataView)
		{
			_dataView = dataView;
			Caption = dataView.Caption;
			MinWidth = 600;

			var verticalGroup = AddHorizontalLayoutGroup();
			// The store-values button appears only when the dialog opens for a fresh run, not for
			// a refresh.
			if (!isRefreshMode) 
				AddStoreValuesButton(verticalGroup);

			_startDate = AddDateControl(verticalGroup, "StartDate", Common.Resources.DatePeriod,
				false, true, !useParamValues, Common.Resources.DatePeriodBegin);
			// With useParamValues the editors show the view's current values. Otherwise the dates
			// start at the environment's DateBegin and DateEnd, and no account is selected.
			_startDate.EditValue = useParamValues ? dataView.StartDate : Settings.HostingEnvironment.DateBegin;

			_endDate = AddDateControl(verticalGroup, "EndDate", "", false, true, !useParamValues,
				Common.Resources.DatePeriodEnd);
			_endDate.EditValue = useParamValues ? dataView.EndDate : Settings.HostingEnvironment.DateEnd;
			AddSpecialDateButton(verticalGroup, _startDate, _endDate);

			var accountDropDownService = Settings.ServiceProvider.GetRequiredService<IDropDownService>();
			_account = AddMultiSelectDropDownControl("Account", Common.Resources.Account,
								accountDropDownService.CreateDropDown(Common.SmartEnums.DropDownTypeSE.AccountInBanks, (BankingModesSE.InternetBank.Value)));
			_account.SelectedString = useParamValues ? dataView.Account : "";
		}

		public override void ApplyParams(bool useParamValues, bool isRefreshMode)
		{
			// This reads .Value from both date editors, so both must hold a date. The
			// useParamValues and isRefreshMode arguments are not used here.
			_dataView.StartDate = (DateOnly)_startDate.EditValue.Value; 
			_dataView.EndDate = (DateOnly)_endDate.EditValue.Value;
			_dataView.Account = _account.SelectedString;

		}
		
		protected override void DialogValidation(DialogWindowValidationArgs args)
		{
			// Any exception from these checks, including the same-bank check, goes to
			// Settings.ErrorHandler and makes the result invalid.
			try
			{
				base.DialogValidation(args);
				ValidationService.ValidateWrongPeriod(_startDate.EditValue, _endDate.EditValue);
				SettlementAccountHelper.CheckBelongToSameBank(_account.SelectedList());
				// The login check uses only the first selected account's bank code, after the
				// same-bank check has run. A failed login makes the result invalid without
				// reporting an error.
				if (!InternetBankHelper.EnsureLoggedIn(
						[SettlementAccountHelper.GetBankMainCode(_account.SelectedList()[0])]))
				{
					args.isValid = false; 
				}
			}
			catch (Exception e)
			{
				Settings.ErrorHandler(e);
				args.isValid = false;
			}
		}
		
	}

}
