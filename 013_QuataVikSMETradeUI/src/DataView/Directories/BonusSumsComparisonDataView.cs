/*
 * Compares bonus figures kept in the database with those from the discount server, filtered by
 * card, date period, cash desk and cashier shift. The five parameters live in the Parameters
 * collection, each wrapped by a typed property. The dialog fills them and
 * ApplyParametersToDataProvider passes them on to the provider. Before each load, BeforeLoadData
 * sets a default sort and shows the initial and final balance columns only when the query does not
 * name both a desk and a shift. In the dialog, cash desk and shift are tied together: each is
 * required as soon as either has a value, and changing the desk rebuilds the shift list for that
 * desk.
 */
using System;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using DevExpress.Xpf.LayoutControl;
using static QuataVik.SME.Trade.UI.DataViewDataProvider.BonusSumsComparisonDataProvider;
using QuataVik.SME.Trade.UI.DataViewDataProvider;
using ResourcesSME = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;
using QuataVik.SME.Trade.Common.Parameters;

namespace QuataVik.SME.Trade.UI.DataView.Directories;

[DataView(10122)]
public class BonusSumsComparisonDataView : TradeDataView<DataRow, Param>
{
	#region Constructors

	public BonusSumsComparisonDataView()
	{
		DataProvider = new BonusSumsComparisonDataProvider();

		AddParameter("CardNumber", TradeResources.PartnerCard, string.Empty);
		// The period defaults to the hosting environment's DateBegin and DateEnd and is shown as
		// "dd/MM/yy".
		AddParameter("StartDate", SME.Common.Resources.DatePeriodBegin,
			SME.Core.UI.Settings.HostingEnvironment.DateBegin, "dd/MM/yy");
		AddParameter("EndDate", SME.Common.Resources.DatePeriodEnd, SME.Core.UI.Settings.HostingEnvironment.DateEnd,
			"dd/MM/yy");
		AddParameter("CashDesk", SME.Common.Resources.Cash, string.Empty);
		AddParameter("ShiftNumber", TradeResources.CashierShift, string.Empty);
		
		// Must follow the DataProvider assignment, because the columns come from that provider.
		FillColumnsFromDataProvider();
	}

	#endregion

	public override string HelpId => "b2b_quatavik_am_DiscountServer_CompareWithTheDatabaseData";

	public override void BeforeLoadData(DataViewPanel dvp)
	{
		base.BeforeLoadData(dvp);
		// Sorts by card number ascending only when the user has not already set a sort of their
		// own.
		if (!dvp.IsSorted) dvp.Set_ColumnSortOrder("BonusCardNumber", DevExpress.Data.ColumnSortOrder.Ascending);

		// With CashDesk "1" and a blank ShiftNumber the flag is true and the four balance columns
		// are shown. With both filled it is false and they are hidden.
		var isOpenAggregatedShift = string.IsNullOrWhiteSpace(CashDesk) || string.IsNullOrWhiteSpace(ShiftNumber);
		dvp.Set_ColumnVisible("DatabaseInitialBonusRemain", isOpenAggregatedShift);
		dvp.Set_ColumnVisible("DiscountServerInitialBonusRemain", isOpenAggregatedShift);
		dvp.Set_ColumnVisible("DatabaseFinalBonusRemain", isOpenAggregatedShift);
		dvp.Set_ColumnVisible("DiscountServerFinalBonusRemain", isOpenAggregatedShift);
	}

	public override bool DialogSupported => true;

	#region Parameters dialog

	public override DataViewParametersDialogWindow CreateDialog(bool useParamValues, bool isRefreshMode)
	{
		return new DataViewDialog(this, useParamValues, isRefreshMode);
	}

	protected override void ApplyParametersToDataProvider()
	{
		ParametersProvider.CardNumber = CardNumber;
		ParametersProvider.StartDate = StartDate;
		ParametersProvider.EndDate = EndDate;
		ParametersProvider.CashDesk = CashDesk;
		ParametersProvider.ShiftNumber = ShiftNumber;
	}

	public string CardNumber
	{
		get => (string)Parameters["CardNumber"].Value;
		set => Parameters["CardNumber"].Value = value;
	}

	public DateOnly? StartDate
	{
		// The stored value must be a DateOnly or null, otherwise this cast throws.
		get => (DateOnly?)Parameters["StartDate"].Value;
		set => Parameters["StartDate"].Value = value;
	}

	public DateOnly? EndDate
	{
		get => (DateOnly?)Parameters["EndDate"].Value;
		set => Parameters["EndDate"].Value = value;
	}


	public string CashDesk
	{
		get => (string)Parameters["CashDesk"].Value;
		set => Parameters["CashDesk"].Value = value;
	}

	public string ShiftNumber
	{
		get => (string)Parameters["ShiftNumber"].Value;
		set => Parameters["ShiftNumber"].Value = value;
	}


	public class DataViewDialog : DataViewParametersDialogWindow
	{
		private readonly BonusSumsComparisonDataView _dataView;
		private readonly DateEditControl _startDate;
		private readonly DateEditControl _endDate;
		private readonly TextEditExt _cardNumber;
		private readonly DropDownControl _cashDesk;
		private readonly DropDownControl _shiftNumber;

		public DataViewDialog(BonusSumsComparisonDataView dataView, bool useParamValues, bool isRefreshMode)
			: base(dataView, null)
		{
			_dataView = dataView;
			Caption = _dataView.Caption;
			Name = _dataView.Name;
			HelpId = dataView.HelpId;

			#region ЖЛ

			var Row1 = AddHorizontalLayoutGroup();
			if (!isRefreshMode) AddStoreValuesButton(Row1);
			_startDate = AddDateControl(Row1, "StartDate", ResourcesSME.DatePeriod, false, false, !useParamValues);
			// Dates come from the view when reusing parameters, or from the environment defaults
			// otherwise.
			_startDate.EditValue = useParamValues ? _dataView.StartDate : SME.Core.UI.Settings.HostingEnvironment.DateBegin;
			_endDate = AddDateControl(Row1, "EndDate", string.Empty, false, false, !useParamValues);
			_endDate.EditValue = useParamValues ? _dataView.EndDate : SME.Core.UI.Settings.HostingEnvironment.DateEnd;
			// Adds a button that fills both period ends together.
			AddSpecialDateButton(Row1, _startDate, _endDate);
			// The same default desk is used for the desk field and for looking up that desk's open
			// shift, so a fresh dialog starts on the default desk's open shift.
			var defaultCash =
				TradeSettings.ParametersService.DefaultCash();
			_cashDesk = AddDropDownControl("CashDesk", SME.Common.Resources.Cash, new UI.DropDown.Cashes(), false,
				false);
			_cashDesk.Code = useParamValues ? _dataView.CashDesk : defaultCash;
			_cashDesk.EditValueChanged += CashDesk_EditValueChanged;

			_shiftNumber = AddDropDownControl("CashierShiftNumber", TradeResources.CashierShift,
				new UI.DropDown.CashierShift(), false, true);
			_shiftNumber.Code = useParamValues
				? _dataView.ShiftNumber
				: TradeSettings.CreateTradeClient().CommonServices.GetOpenCashierShiftNumberByCashDesk(defaultCash);

			// Both fields are required when either has a non-blank code. With desk "2" and no
			// shift, both are required; with both blank, neither is, and the dialog can be
			// confirmed without them.
			_shiftNumber.IsRequired = !string.IsNullOrWhiteSpace(_shiftNumber.Code) ||
			                          !string.IsNullOrWhiteSpace(_cashDesk.Code);
			_shiftNumber.EditValueChanged += ShiftNumber_EditValueChanged;

			_cashDesk.IsRequired = !string.IsNullOrWhiteSpace(_shiftNumber.Code) ||
			                       !string.IsNullOrWhiteSpace(_cashDesk.Code);


			_cardNumber = AddStringControl("CardNumber", TradeResources.DiscountCardCode, 255);

			_cardNumber.Text = useParamValues ? _dataView.CardNumber : string.Empty;

			#endregion
		}

		/// <summary>
		/// Recomputes both required flags with the same rule and revalidates the desk so its error
		/// state follows the new shift value.
		/// </summary>
		private void ShiftNumber_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
		{
			_cashDesk.IsRequired = !string.IsNullOrWhiteSpace(_shiftNumber.Code) ||
			                       !string.IsNullOrWhiteSpace(_cashDesk.Code);
			_shiftNumber.IsRequired = !string.IsNullOrWhiteSpace(_shiftNumber.Code) ||
			                          !string.IsNullOrWhiteSpace(_cashDesk.Code);
			_cashDesk.DoValidate();
		}

		/// <summary>
		/// Rebuilds the shift list only when the desk is non-blank and the old value was non-null
		/// and differs. For example, going from "1" to "2" loads the shifts of trimmed "2". A first
		/// choice made from a null old value keeps the current list. A blank desk gets a list built
		/// with an empty code.
		/// </summary>
		private void CashDesk_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
		{
			if (!string.IsNullOrWhiteSpace(_cashDesk.Code))
			{
				var cashDeskValue = e.OldValue;
				if (cashDeskValue != null && cashDeskValue.ToString() != _cashDesk.Code)
					_shiftNumber.DataView = new UI.DropDown.CashierShift(_cashDesk.Code.Trim());
			}
			else
			{
				_shiftNumber.DataView = new UI.DropDown.CashierShift("");
			}


			_cashDesk.IsRequired = !string.IsNullOrWhiteSpace(_shiftNumber.Code) ||
			                       !string.IsNullOrWhiteSpace(_cashDesk.Code);
			_shiftNumber.IsRequired = !string.IsNullOrWhiteSpace(_shiftNumber.Code) ||
			                          !string.IsNullOrWhiteSpace(_cashDesk.Code);

			// Revalidates the shift after the flags change, so a now-required empty shift is
			// flagged at once.
			_shiftNumber.DoValidate();
		}

		protected override void DialogValidation(DialogWindowValidationArgs args)
		{
			// Runs the base checks first, then rejects a period whose start and end are in the
			// wrong order.
			base.DialogValidation(args);
			ValidationService.ValidateWrongPeriod(_startDate.EditValue, _endDate.EditValue);
		}

		public override void ApplyParams(bool useParamValues, bool isRefreshMode)
		{
			_dataView.CardNumber = _cardNumber.Text;
			// The date editors' EditValue goes straight into the DateOnly? parameters.
			_dataView.StartDate = _startDate.EditValue;
			_dataView.EndDate = _endDate.EditValue;
			_dataView.CashDesk = _cashDesk.Code;
			_dataView.ShiftNumber = _shiftNumber.Code;
		}
	}

	#endregion
}
