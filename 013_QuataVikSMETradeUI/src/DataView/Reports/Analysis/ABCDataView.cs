/*
 * Builds the parameters, the dialog and the grid and chart layout for an ABC analysis report over
 * either goods or partners, chosen once by a constructor flag. The constructor registers named
 * parameters, the typed properties read and write them by the same names, and
 * ApplyParametersToDataProvider copies them into the provider before loading. BeforeLoadData sets
 * the ConsumptionValue column header and grouping, and AfterLoadData then builds one chart per ABC
 * category from ChartRows, reusing that header as the Y-axis title, so the two must run in that
 * order. The nested dialog fills its editors from the current parameters or from defaults, and
 * ApplyParams writes them back.
 */
namespace QuataVik.SME.Trade.UI.DataView.Reports.Analysis;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Xpf.Ribbon;
using SME.Common;
using SME.Common.SmartEnums;
using SME.Core.UI;
using SME.Core.UI.Controls;
using SME.Core.UI.DataViews;
using Trade.Common;
using Trade.Common.SmartEnums;
using Trade.Client.Data.Reports;
using Trade.UI.DropDown;
using Trade.UI.Helpers;
using DropDownControl = Core.UI.Controls.DropDownControl;
using Resources = SME.Common.Resources;
using DataRow = Trade.Client.Data.Reports.ABCAnalysisDataProvider.DataRow;
using System.Windows.Controls;
using CommonResources = QuataVik.SME.Common.Resources;
using QuataVik.SME.Trade.Common;

	/// <summary>
	/// Реализация представления отчета "ABC-анализ" по товарам.
	/// </summary>
	public class ABCAnalysisDataView : TradeDataView<DataRow, ABCAnalysisDataProvider.Param>
	{
/// <summary>
/// Fixed for the life of the view; it decides which parameters exist, which grid columns show, the
/// help topic and which dialog controls are built.
/// </summary>
private readonly bool _analyzeByPartners;
	/// <summary>
	/// Конструктор представления отчета "ABC-анализ".
	/// </summary>
	/// <param name="analyzeByPartners">признак ABC-анализа по партнерам</param>
	public ABCAnalysisDataView(bool analyzeByPartners = false) 
	{
		_analyzeByPartners = analyzeByPartners;
		// Every name passed to AddParameter must match the key used by the matching property
		// accessor below, or that accessor looks up a different parameter.
		AddParameter(name: "DateBegin", caption: Resources.DatePeriodBegin, defaultValue: Settings.HostingEnvironment.DateBegin, format: "dd/MM/yy");
		AddParameter(name: "DateEnd", caption: Resources.DatePeriodEnd, defaultValue: Settings.HostingEnvironment.DateEnd, format: "dd/MM/yy");

		// Storage is registered only in goods mode; every shown read or write of Storage is
		// guarded by the same flag.
		if (analyzeByPartners)
		{
			AddParameter(name: "Group", caption: Trade.Common.Resources.PartnerGroup, defaultValue: string.Empty);
			AddParameter(name: "CategorizationCriteria", caption: Resources.CompareFeature, defaultValue: CommonConst.BestSellersCompareMode.Quantity);
		}
		else
		{
			AddParameter(name: "Storage", caption: Resources.Storage, defaultValue: string.Empty);
			AddParameter(name: "Group", caption: Trade.Common.Resources.MTGroup, defaultValue: string.Empty);
			AddParameter(name: "CategorizationCriteria", caption: Resources.CompareFeature, defaultValue: CommonConst.BestSellersCompareMode.Quantity);
		}

		AddParameter(name: "SummaType", caption: Trade.Common.Resources.SummaType, defaultValue: CommonConst.SalesSumType.NCC);
		// Defaults of 80 and 15 match the values the dialog falls back to when it does not use
		// current parameter values.
		AddParameter(name: "PercentA", caption: string.Format(Trade.Common.Resources.ABCCategoryPercent, arg0: "A"), defaultValue: 80M);
		AddParameter(name: "PercentB", caption: string.Format(Trade.Common.Resources.ABCCategoryPercent, arg0: "B"), defaultValue: 15M);
		AddParameter(name: "ChartType", caption: Resources.DiagramKind, defaultValue: default(ChartType));
		AddParameter(name: "ChartRowCount", caption: Trade.Common.Resources.ChartRowCount, defaultValue: 20);
	}

	/// <inheritdoc/>
	public override string HelpId => _analyzeByPartners ? "Trade_Reports_Analysis_ABC_Partners" : "Trade_Reports_Analysis_ABC_Goods";
	/// <inheritdoc/>
	protected override void ApplyParametersToDataProvider()
	{
		ParametersProvider.AnalyzeByPartners = _analyzeByPartners;
		ParametersProvider.StartDate = StartDate;
		ParametersProvider.EndDate = EndDate;
		// Skipped in partner mode because no Storage parameter was registered there.
		if (!_analyzeByPartners) { ParametersProvider.Storage = Storage; }
		ParametersProvider.Group = Group;
		ParametersProvider.CategorizationCriteria = CategorizationCriteria;
		// The enum is narrowed to byte for the provider.
		ParametersProvider.SummaType = (byte)SummaType;
		ParametersProvider.PercentA = PercentA;
		ParametersProvider.PercentB = PercentB;
	}

	/// <inheritdoc/>
	public override void BeforeLoadData(DataViewPanel dvp)
	{
		base.BeforeLoadData(dvp);

		// Если тип показателя - для партнеров
		if (_analyzeByPartners)
		{
			// In partner mode criterion 0 labels the value column as income; any other value
			// labels it as profit.
			dvp.InnerGrid().Columns["ConsumptionValue"].Header = CategorizationCriteria == 0
				? ((PartnerClassificationCriteriaSE)PartnerClassificationCriteriaSE.Income).Caption
				: ((PartnerClassificationCriteriaSE)PartnerClassificationCriteriaSE.Profit).Caption;
		}
		else
		{
			// In goods mode 0 means quantity, 1 income, and any other value profit.
			dvp.InnerGrid().Columns["ConsumptionValue"].Header = CategorizationCriteria switch
			{
				0 => Resources.Quantity,
				1 => Resources.Income,
				_ => Resources.ProfitWord,
			};
		}

		// Rows are grouped by ABC category and all groups are expanded so every category is
		// visible at once.
		dvp.GroupByColumns("ABCCategory");
		dvp.InnerGrid().AutoExpandAllGroups = true;

		// Убрать из представления данных единицу измерения для ABC-анализа по партнерам (остаток в единице измерения)
		dvp.Set_ColumnVisible("QntUnitBrief", !_analyzeByPartners);
		// ForPie is only a series field for pie charts, so it is hidden in the grid in both modes.
		dvp.Set_ColumnVisible("ForPie", false);
	}

	/// <inheritdoc/>
	public override void AfterLoadData(DataViewPanel dvp)
	{
		base.AfterLoadData(dvp);
		// ChartRows rebuilds its dictionary on every read, so it is read once here.
		Dictionary<string, BindingList<DataRow>> chartRows = ChartRows;
		if (chartRows is null) { return; }

		// One chart per category key, in the dictionary's enumeration order.
		List<AsChart> list = [];
		foreach (KeyValuePair<string, BindingList<DataRow>> kv in chartRows)
		{
			AsChart chart = new()
			{
				ChartTitle = string.Format(Trade.Common.Resources.ABCCategory, kv.Key),
				ShowLegend = true,
				Type = ChartType,
				ShowAxisXLabels = true,
			};
			if (_analyzeByPartners) { chart.AxisXTitle = Resources.Partners; }
			else chart.AxisXTitle = Trade.Common.Resources.Goods;
			// Relies on BeforeLoadData having already set this header from the criterion.
			chart.AxisYTitle = (string)dvp.InnerGrid().Columns["ConsumptionValue"].Header;
			chart.DataSource = kv.Value;
			// Bar-type charts take Code as the argument and Name as the series; pie charts take
			// Name as the argument and ForPie as the series.
			if (ChartType is not ChartType.Pie3D and not ChartType.Pie2D) { chart.SetSeriesInfo("Code", "ConsumptionValue", "Name"); }
			else { chart.SetSeriesInfo("Name", "ConsumptionValue", "ForPie"); }
			chart.UpdateLayout();
			list.Add(chart);
		}

		// Replaces any charts from a previous load.
		dvp.ChartsList = list;
	}

	/// <summary>
	/// Доступ к выборке данных потребления, сгруппированной по категориям.
	/// </summary>
	public Dictionary<string, BindingList<DataRow>> ChartRows
	{
		get
		{
			// Maps each ABC category to at most ChartRowCount rows taken in the order of Data.
			Dictionary<string, BindingList<DataRow>> list = [];

			foreach (DataRow row in Data)
			{
				// Example: with ChartRowCount 20 and 35 rows in category A, the first 20 rows of A
				// are kept and the other 15 are dropped.
				if (list.TryGetValue(row.ABCCategory, out BindingList<DataRow> values))
				{
					if (values.Count < ChartRowCount) { values.Add(row); }
				}
				else list.Add(row.ABCCategory, [row]);
			}

			return list;
		}
	}

	/// <summary>
	/// Параметр даты начала периода.
	/// </summary>
	public DateOnly StartDate
	{
		get => (DateOnly)Parameters["DateBegin"].Value;
		set => Parameters["DateBegin"].Value = value;
	}

	/// <summary>
	/// Параметр даты окончания периода.
	/// </summary>
	public DateOnly EndDate
	{
		get => (DateOnly)Parameters["DateEnd"].Value;
		set => Parameters["DateEnd"].Value = value;
	}

	/// <summary>
	/// Параметр код склада.
	/// </summary>
	public string Storage
	{
		get => (string)Parameters["Storage"].Value;
		set => Parameters["Storage"].Value = value;
	}

	/// <summary>
	/// Код группы товаров или партнеров.
	/// </summary>
	public string Group
	{
		get => (string)Parameters["Group"].Value;
		set => Parameters["Group"].Value = value;
	}

	/// <summary>
	/// Критерий категоризации.
	/// </summary>
	public int CategorizationCriteria
	{
		get => (int)Parameters["CategorizationCriteria"].Value;
		set => Parameters["CategorizationCriteria"].Value = value;
	}

	/// <summary>
	/// Тип суммы для анализа (программное значение).
	/// </summary>
	public CommonConst.SalesSumType SummaType
	{
		get => (CommonConst.SalesSumType)Parameters["SummaType"].Value;
		set => Parameters["SummaType"].Value = value;
	}

	/// <summary>
	/// Процент категории "А" для classic ABC-анализа.
	/// </summary>
	public decimal PercentA
	{
		get => (decimal)Parameters["PercentA"].Value;
		set => Parameters["PercentA"].Value = value;
	}

	/// <summary>
	/// Процент категории "В" для classic ABC-анализа.
	/// </summary>
	public decimal PercentB
	{
		get => (decimal)Parameters["PercentB"].Value;
		set => Parameters["PercentB"].Value = value;
	}

	/// <summary>
	/// Тип диаграммы.
	/// </summary>
	public ChartType ChartType
	{
		get => (ChartType)Parameters["ChartType"].Value;
		set => Parameters["ChartType"].Value = value;
	}

	/// <summary>
	/// Ограничение строк в диаграмме.
	/// </summary>
	public int ChartRowCount
	{
		get => (int)Parameters["ChartRowCount"].Value;
		set => Parameters["ChartRowCount"].Value = value;
	}

	/// <inheritdoc/>
	public override bool DialogSupported => true;

	/// <inheritdoc/>
	public override DataViewParametersDialogWindow CreateDialog(bool useParamValues, bool isRefreshMode)
	{
		// Проверка доступа к хотя бы одному складу
		if (!TradeSettings.CreateTradeClient().CommonServices.ExistsAvailableStorage())
		{
			// Raised before any dialog is built, so a user with no available storage never sees
			// the parameter form; the user name is put into the message.
			throw new ASException(string.Format(Resources.AccessToStoragesDenied, arg0: Settings.LoginService.UserName), 48);
		}

		return new DataViewDialog(this, useParamValues, isRefreshMode);
	}

	/// <summary>
	/// Диалоговое окно параметров построения отчета.
	/// </summary>
	private class DataViewDialog : TradeDataViewParametersDialogWindow
	{
		private readonly ABCAnalysisDataView _dataView;

		/// <summary>
		/// The dialog keeps its own editors and writes into the view only in ApplyParams.
		/// </summary>
		private readonly DateEditControl _startDate;
		private readonly DateEditControl _endDate;
		/// <summary>
		/// Built only in partner mode; _mtGroup and _storage are built only in goods mode, and
		/// every shown use of them checks the same flag.
		/// </summary>
		private readonly DropDownControl _partnerGroup;
		private readonly MultiSelectDropDownControl _mtGroup;
		private readonly MultiSelectDropDownControl _storage;
		private readonly ComboBoxExt _criteria;
		private readonly ComboBoxExt _sumType;
		private readonly PopupCalcEditExt _percentA;
		private readonly PopupCalcEditExt _percentB;
		private readonly ComboBoxExt _chartType;
		private readonly SpinEditExt _chartRowCount;

    /// <summary>
    /// Создает форму параметров построения отчета <see cref="ABCAnalysisDataView" />.
    /// </summary>
    /// <param name="dataView">Экземпляр представления данных.</param>
    /// <param name="useParamValues">Признак использования текущих данных.</param>
    /// <param name="isRefreshMode">Признак режима обновления параметров.</param>
    public DataViewDialog(ABCAnalysisDataView dataView, bool useParamValues, bool isRefreshMode) : base(dataView)
		{
			_dataView = dataView;

			Caption = dataView.Caption;

			LayoutGroup linesPeriod = AddHorizontalLayoutGroup();
			if (!isRefreshMode) { AddStoreValuesButton(linesPeriod); }

            _startDate = AddDateControl(linesPeriod, "DateBegin", CommonResources.DatePeriod, isRequired: false, captionForStoreValue: CommonResources.DatePeriodBegin);
			// useParamValues chooses between the view's current parameters and the hosting
			// environment's default period.
			_startDate.EditValue = useParamValues ? _dataView.StartDate : Settings.HostingEnvironment.DateBegin;
            _endDate = AddDateControl(linesPeriod, "DateEnd", string.Empty, isRequired: false, captionForStoreValue: CommonResources.DatePeriodEnd);
			_endDate.EditValue = useParamValues ? _dataView.EndDate : Settings.HostingEnvironment.DateEnd;
			AddSpecialDateButton(linesPeriod, _startDate, _endDate);

			if (_dataView._analyzeByPartners)
			{
				_partnerGroup = AddDropDownControl(name: "Group", caption: Trade.Common.Resources.PartnerGroup, new Trade.UI.DropDown.PartnerGroups());
				_partnerGroup.Code = useParamValues ? _dataView.Group : string.Empty;
			}
			else
			{
				_mtGroup = AddMultiSelectDropDownControl(name: "Group", caption: Trade.Common.Resources.MTGroup, new GoodsGroups());
				_mtGroup.SelectedString = useParamValues ? _dataView.Group : string.Empty;
				_storage = AddMultiSelectDropDownControl(name: "Storage", caption: CommonResources.Storage, new Storages());
				_storage.SelectedString = useParamValues ? _dataView.Storage : string.Empty;
			}

			AddLine();

			_criteria = new ComboBoxExt { ItemsSource = FiltersHelper.CompareFeaturesList(), Width = 170 };
			AddControl(name: "CategorizationCriteria", caption: Trade.Common.Resources.CategorizationCriteria, _criteria);

			ComboBoxExt comboBoxSumType = new() { ItemsSource = FiltersHelper.SumTypeList() };
			// Maps the enum to the list position: NCC to 0, VAT to 1, anything else to 2.
			if (useParamValues)
			{
				if (_dataView.SummaType == CommonConst.SalesSumType.NCC) { comboBoxSumType.SelectedIndex = 0; }
				else if (_dataView.SummaType == CommonConst.SalesSumType.VAT) { comboBoxSumType.SelectedIndex = 1; }
				else { comboBoxSumType.SelectedIndex = 2; }
			}
			else { comboBoxSumType.SelectedIndex = 0; }
			comboBoxSumType.Width = 170; 
			_sumType = comboBoxSumType;
			AddControl(name: "SummaType", caption: Trade.Common.Resources.SummaType, _sumType); 

			// Subscribed after _sumType exists, because the handler reads it, and before the
			// initial SelectedIndex is set, so the sum type editor's read-only state follows the
			// initial criterion.
			_criteria.SelectionChanged += new SafeEventHandler<System.Windows.Controls.SelectionChangedEventArgs>(Criteria_SelectionChanged).Handler;

			_criteria.SelectedIndex = useParamValues ? _dataView.CategorizationCriteria : 0;

			_percentA = AddNumericControl(name: "PercentA", caption: string.Format(Trade.Common.Resources.ABCCategoryPercent, arg0: "A"), 
				precision: 2, length: 6, useCurrencyFormat: false);
			_percentA.Value = useParamValues ? _dataView.PercentA : 80M;
			_percentB = AddNumericControl(name: "PercentB", caption: string.Format(Trade.Common.Resources.ABCCategoryPercent, arg0: "B"),
				precision: 2, length: 6, useCurrencyFormat: false);
			_percentB.Value = useParamValues ? _dataView.PercentB : 15M;

			AddLine();
			
			_chartType = AddDiagramKind(null, "ChartType");
			// The list position is taken to be the ChartType value; ApplyParams casts it back the
			// same way.
			_chartType.SelectedIndex = useParamValues ? (int)_dataView.ChartType : 0;
			_chartType.Width = 50;

			_chartRowCount = AddSpinEdit(name: "ChartRowCount", caption: Trade.Common.Resources.ChartRowCount, minValue: 1, maxValue: 50);
			// A stored row count outside the spin editor's 1 to 50 range is replaced by the
			// default 20; for example, a stored 75 is shown as 20.
			_chartRowCount.EditValue = useParamValues && (_dataView.ChartRowCount >= 1 && _dataView.ChartRowCount <= 50) ?
				_dataView.ChartRowCount : 20;
			_chartRowCount.Width = 50;

			// Attached after the initial values are set, so filling the form does not trigger
			// percent validation.
			_percentA.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(PercentA_EditValueChanged).Handler;
			_percentB.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(PercentB_EditValueChanged).Handler;
		}

    /// <inheritdoc/>
    public override void ApplyParams(bool useParamValues, bool isRefreshMode)
		{
			// Copies every editor back into the view's parameters.
			_dataView.StartDate = _startDate.EditValue.Value;
			_dataView.EndDate = _endDate.EditValue.Value;
			if (_dataView._analyzeByPartners) { _dataView.Group = _partnerGroup.Code; }
			else
			{
				_dataView.Storage = _storage.SelectedString;
				_dataView.Group = _mtGroup.SelectedString;
			}

			_dataView.CategorizationCriteria = _criteria.SelectedIndex;
			// Casts the list position straight to the enum, so SumTypeList's item order must match
			// the enum values used by the mapping in the constructor.
			_dataView.SummaType = (CommonConst.SalesSumType)(short)_sumType.SelectedIndex;
			_dataView.PercentA = _percentA.Value;
			_dataView.PercentB = _percentB.Value;
			_dataView.ChartType = (ChartType)(short)_chartType.SelectedIndex;
			_dataView.ChartRowCount = (int)_chartRowCount.Value;
		}

		/// <inheritdoc/>
		protected override void DialogValidation(DialogWindowValidationArgs args)
		{
			// Runs base and chart checks first; the period actualness check runs only while the
			// arguments are still valid.
			base.DialogValidation(args);
			DiagramAnalysisHelper.DialogValidation(this, args);
			if (args.isValid) { args.isValid = CheckPeriodForActualness(_endDate.EditValue.Value); }
		}

		private void Criteria_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			// Only goods mode reacts: the quantity criterion (index 0) makes the sum type
			// read-only and disabled, and its layout item is marked read-only to match.
			if (!_dataView._analyzeByPartners)
			{
				_sumType.IsReadOnly = _criteria.SelectedIndex == 0;
				_sumType.IsEnabled = !_sumType.IsReadOnly;
				if (_sumType.Parent != null) { ((LayoutItemWithRequired)_sumType.Parent).IsReadOnly = _sumType.IsReadOnly; }
			}
		}

		private void PercentA_EditValueChanged(object sender, EditValueChangedEventArgs e)
		{
			// Called on each change of the A percent; the B handler does the same for its own
			// editor.
			ValidationService.ValidatePercent(name: "PercentA", caption: string.Format(Trade.Common.Resources.ABCCategoryPercent, arg0: "A"), _percentA.Value);
		}

		private void PercentB_EditValueChanged(object sender, EditValueChangedEventArgs e)
		{
			ValidationService.ValidatePercent(name: "PercentB", caption: string.Format(Trade.Common.Resources.ABCCategoryPercent, arg0: "B"), _percentB.Value);
		}
	}
	}
