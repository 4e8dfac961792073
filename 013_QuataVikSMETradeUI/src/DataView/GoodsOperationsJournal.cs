/*
 * Builds a goods-operations report view: the constructor registers named parameters (period,
 * storage, group, good, document types and display flags), creates the data provider and collects
 * the columns a user may pick. The typed properties near the end are the shared state: each reads
 * and writes one registered parameter by name. The nested dialog fills those properties from its
 * controls in ApplyParams, ApplyParametersToDataProvider copies the query-relevant ones onto the
 * provider's parameter object, and BeforeLoadData uses the display flags and settings to show or
 * hide columns, apply default sorting and set up subtotals. A non-empty DocISN switches the view
 * to a single-document mode that hides the period controls and changes the caption.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DevExpress.Data;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Documents;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Helpers;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.Services;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Helpers;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.LayoutControl;
using DataViewParametersDialogWindow = QuataVik.SME.Core.UI.DataViews.DataViewParametersDialogWindow;
using IDataView = QuataVik.SME.Core.UI.DataViews.IDataView;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using Resources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.DataView
{
	[DataView(10067)]
	public class GoodsOperationsJournal : TradeDataView<GoodsOperationsDataProvider.DataRow, GoodsOperationsDataProvider.Param>
	{
		/// <summary>
		/// Evaluated once, when the type is initialised, so a later change to the currency setting
		/// does not reach these captions in the same process; it is used in the currency checkbox
		/// caption both here and in the dialog.
		/// </summary>
		private static readonly string MTCurr = ParametersExtensions.MTCurr(Settings.ParametersService);

		/// <summary>
		/// Every parameter name registered here must match the key used by the property accessors
		/// below, or those accessors fail at runtime. The defaults fix each parameter's stored
		/// type: null for dates, empty strings for codes, false for flags, and Guid.Empty for
		/// DocISN, which means period mode.
		/// </summary>
		public GoodsOperationsJournal()
		{
			DataProvider = new GoodsOperationsDataProvider(TradeSettings.CreateTradeClient());
			AddParameter("StartDate", Resources.DatePeriodBegin, null, "dd/MM/yy");
			AddParameter("EndDate", Resources.DatePeriodEnd, null, "dd/MM/yy");
			AddParameter("Storage", Resources.Storage, string.Empty, string.Empty);
			AddParameter("GoodGroup", Resources.Group, string.Empty, string.Empty);
			AddParameter("GoodCode", TradeResources.MaterialValue, string.Empty, string.Empty);
			AddParameter("DocTypes", TradeResources.MatRepOperationType, string.Empty, string.Empty);
			AddParameter("ShowAltUnit", TradeResources.ShowALTQUNIT, false);
			AddParameter("ShowSumms", TradeResources.ShowNCCSumma, false);
			AddParameter("ShowSummsWithVAT", TradeResources.ShowNCCSummaWithVAT, false);
			AddParameter("ShowCurrSumms", string.Format(TradeResources.ShowCurrSumma, MTCurr), false);
			AddParameter("ShowParties", Resources.ShowParties, false);
			AddParameter("ShowSalePrice", TradeResources.ShowPrices, false);
			AddParameter("ShowLinks", TradeResources.ActivateLinksForCodeColumns, true);
			AddParameter("DocISN", Resources.DocumentISN, Guid.Empty, string.Empty);
			AddParameter("AdditionalCaption", Resources.AdditionalCaption, string.Empty, string.Empty);
			AddParameter("SubTotalType", Resources.ShowSubTotals, string.Empty, string.Empty);
			AddParameter("ForByPartiesJournal", Resources.DocumentISN, false, "");

			// Must run before potentiallyColumns is built, because that list copies
			// Columns.ViewList and would otherwise lack the provider's columns.
			FillColumnsFromDataProvider();

			// The selectable columns are the view's own columns plus those supplied by the
			// material and producer caches, which are the same caches SetCacheRow looks up for
			// each row.
			potentiallyColumns = new List<ViewColumn>();
			potentiallyColumns.AddRange(Columns.ViewList);
			potentiallyColumns.AddRange(Cache.MaterialCache.GetDataViewColumns(TradeResources.MaterialValue, "", ""));
			potentiallyColumns.AddRange(Cache.ProducerCache.GetDataViewColumns(Resources.Producer, "", ""));
		}

		/// <summary>
		/// Each column flagged as system here has its visibility set in BeforeLoadData from a
		/// parameter flag, a settings switch or both; GroupCodeCaption is always hidden there.
		/// </summary>
		protected override void SetColumnsProperties()
		{
			base.SetColumnsProperties();

			Columns["Cost"].IsSystem = true;
			Columns["CostSumm"].IsSystem = true;
			Columns["CostWithVat"].IsSystem = true;
			Columns["CostSummWithVat"].IsSystem = true;
			Columns["VATSumm"].IsSystem = true;
			Columns["CurrCost"].IsSystem = true;
			Columns["CurrCostSumm"].IsSystem = true;
			Columns["SalePrice"].IsSystem = true;
			Columns["SaleSumm"].IsSystem = true;
			Columns["VATSalePrice"].IsSystem = true;
			Columns["VATSaleSumm"].IsSystem = true;
			Columns["SaleVATSumm"].IsSystem = true;
			Columns["SaleCurPrice"].IsSystem = true;
			Columns["SaleCurSumm"].IsSystem = true;
			Columns["GroupCodeCaption"].IsSystem = true;
			Columns["IncomeDate"].IsSystem = true;
			Columns["PartyPartCaption"].IsSystem = true;
			Columns["PartyPartTaxCode"].IsSystem = true;
			Columns["PartyContractCaption"].IsSystem = true;
			Columns["PartyDocType"].IsSystem = true;
			Columns["PartyDocNum"].IsSystem = true;
			Columns["PartyDocUsableDate"].IsSystem = true;
			Columns["PartyDocCountry"].IsSystem = true;
			Columns["PartyDocProducer"].IsSystem = true;
			Columns["PartyDocPropertyType1"].IsSystem = true;
			Columns["PartyDocPropertyValue1"].IsSystem = true;
			Columns["PartyDocPropertyType2"].IsSystem = true;
			Columns["PartyDocPropertyValue2"].IsSystem = true;
		}

		public override string Name => "GoodsOperationsJournal";


		/// <summary>
		/// Edit and delete depend on AllowOperation, the same condition that gates the draft
		/// context function.
		/// </summary>
		public override bool AllowEdit => AllowOperation;
		public override bool AllowDelete => AllowOperation;
		public override bool AllowPreview => true;
		public override bool AllowDocumentHistory => true;

		private readonly List<ViewColumn> potentiallyColumns;

		public override List<ViewColumn> PotentiallyColumns => potentiallyColumns;

		public override LoadIndication LoadingIndication => LoadIndication.None;

		/// <summary>
		/// Period mode gives, for example, "&lt;journal title&gt; - 01/03/24 - 31/03/24"; when
		/// DocISN is set the dates are replaced by AdditionalCaption, because the dialog hides the
		/// date controls in that mode.
		/// </summary>
		public override string Caption =>
			DocISN == Guid.Empty
				? TradeResources.MTOperationsJournal + " - " + StartDate.FormatDDMMYY() + " - " + EndDate.FormatDDMMYY()
				: TradeResources.MTOperationsJournal + " - " + AdditionalCaption;

		public override string HelpId => "Purchases_Reports_Operations";
		public override bool DialogSupported => true;

		/// <summary>
		/// The draft function is offered only for a focused row while AllowOperation holds. Because
		/// &amp;&amp; binds tighter than ||, the document definition allowing drafts is enough on
		/// its own; otherwise there must be a selection and the DraftSelected setting must be on.
		/// </summary>
		public override void InitContextFunctions()
		{
			base.InitContextFunctions();
			var currentViewPanel = HostingEnvironment.CurrentViewPanel;
			var row = (GoodsOperationsDataProvider.DataRow)currentViewPanel.FocusedRow();

			if (row != null && AllowOperation)
			{
				Core.UI.Services.DefinitionMappingsService.TryResolveDocumentDefinition(row.DocType, out var docDefinition);

				if (docDefinition.AllowStoreAsDraft ||
					currentViewPanel.GetSelectedAny() && Settings.ParametersService.DraftSelected())
					currentViewPanel.AddContextFunction("ContextFunctions",
						nameof(SetDocDraftState), Resources.SetDocDraft, SetDocDraftState);
			}
		}

		/// <summary>
		/// Works on the selected rows, or on the focused row when nothing is selected, and passes
		/// their Base objects to ChangeDocState to move every one of them to the Draft state.
		/// </summary>
		private void SetDocDraftState()
		{
			var selectedRows = HostingEnvironment.CurrentViewPanel
				.GetSelectedOrFocusedRows<GoodsOperationsDataProvider.DataRow>().Select(p => p.Base).ToList();
			InitContextFunctionsHelper.ChangeDocState(selectedRows, DocumentStateSE.Draft);
		}

		/// <summary>
		/// The row is cast with as, so it must be a GoodsOperationsDataProvider.DataRow. The
		/// producer lookup uses the material's Producer, so when no material is found the producer
		/// lookup receives null.
		/// </summary>
		protected override void SetCacheRow(ExtendableRow row)
		{
			var newRow = row as GoodsOperationsDataProvider.DataRow;

			newRow.MaterialCacheRow = TradeSettings.TradeCacheService.Material.GetItem(newRow.GoodCode);
			newRow.ProducerCacheRow =
				TradeSettings.TradeCacheService.Producer.GetItem(newRow.MaterialCacheRow?.Producer);
		}

		/// <summary>
		/// When the user has no available storage, a warning naming the user is shown and null is
		/// returned, so no parameter dialog opens.
		/// </summary>
		public override DataViewParametersDialogWindow CreateDialog(bool useParamValues, bool isRefreshMode)
		{
			var tradeClient = TradeSettings.CreateTradeClient();

			if (!tradeClient.CommonServices.ExistsAvailableStorage())
			{
				MessageBox.Show(string.Format(Resources.AccessToStoragesDenied, Settings.LoginService.UserName),
					ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
				return null;
			}

			return new DataViewDialog(this, useParamValues, isRefreshMode);
		}

		/// <summary>
		/// Copies the stored parameters onto the provider's parameter object. ShowLinks,
		/// SubTotalType and AdditionalCaption are not copied because they are used only on the view
		/// side, in BeforeLoadData and Caption.
		/// </summary>
		protected override void ApplyParametersToDataProvider()
		{
			ParametersProvider.StartDate = StartDate;
			ParametersProvider.EndDate = EndDate;
			ParametersProvider.Storage = Storage;
			ParametersProvider.GoodGroup = GoodGroup;
			ParametersProvider.GoodCode = GoodCode;
			ParametersProvider.DocTypes = DocTypes;
			ParametersProvider.ShowAltUnit = ShowAltUnit;
			ParametersProvider.ShowSumms = ShowSumms;
			ParametersProvider.ShowSummsWithVAT = ShowSummsWithVAT;
			ParametersProvider.ShowCurrSumms = ShowCurrSumms;
			ParametersProvider.ShowSalePrice = ShowSalePrice;
			ParametersProvider.ShowParties = ShowParties;
			ParametersProvider.DocISN = DocISN;
			ParametersProvider.ForByPartiesJournal = ForByPartiesJournal;
		}

		public override void BeforeLoadData(DataViewPanel dvp)
		{
			base.BeforeLoadData(dvp);

			// Clears any earlier grouping first, so that clearing SubTotalType on a refresh leaves
			// the grid ungrouped instead of keeping the previous subtotal grouping.
			dvp.RemoveGrouping();

			dvp.Set_ColumnVisible("Cost", ShowSumms);
			dvp.Set_ColumnVisible("CostSumm", ShowSumms);
			dvp.Set_ColumnVisible("CostWithVat", ShowSummsWithVAT);
			dvp.Set_ColumnVisible("CostSummWithVat", ShowSummsWithVAT);
			dvp.Set_ColumnVisible("CurrCost", ShowCurrSumms);
			dvp.Set_ColumnVisible("CurrCostSumm", ShowCurrSumms);
			// VAT amounts appear only when both the plain and the VAT-inclusive cost flags are on.
			dvp.Set_ColumnVisible("VATSumm", ShowSumms && ShowSummsWithVAT);

			dvp.Set_ColumnVisible("CorrObjectTaxCode", Settings.ParametersService.ShowPartnerTaxCode());

			// Each sale column needs ShowSalePrice plus the matching cost flag. For example, with
			// ShowSalePrice and ShowSummsWithVAT on but ShowSumms off, VATSalePrice, VATSaleSumm
			// and SaleVATSumm are shown, while SalePrice and SaleSumm stay hidden.
			dvp.Set_ColumnVisible("SalePrice", ShowSumms && ShowSalePrice);
			dvp.Set_ColumnVisible("VATSalePrice", ShowSalePrice && ShowSummsWithVAT);
			dvp.Set_ColumnVisible("VATSaleSumm", ShowSalePrice && ShowSummsWithVAT);
			dvp.Set_ColumnVisible("SaleSumm", ShowSalePrice && ShowSumms);
			dvp.Set_ColumnVisible("SaleVATSumm", ShowSalePrice && ShowSummsWithVAT);
			dvp.Set_ColumnVisible("SaleCurPrice", ShowSalePrice && ShowCurrSumms);
			dvp.Set_ColumnVisible("SaleCurSumm", ShowSalePrice && ShowCurrSumms);
			dvp.Set_ColumnVisible("GroupCodeCaption", false);
			// Each party column needs ShowParties and also its own per-column switch in the
			// parameters service.
			dvp.Set_ColumnVisible("IncomeDate", ShowParties && Settings.ParametersService.ShowPartyIncomeDate());
			dvp.Set_ColumnVisible("PartyPartCaption", ShowParties && Settings.ParametersService.ShowPartySUPPLIER());
			dvp.Set_ColumnVisible("PartyPartTaxCode", ShowParties && Settings.ParametersService.ShowPartnerTaxCode());
			dvp.Set_ColumnVisible("PartyPartCaption", ShowParties && Settings.ParametersService.ShowPartySUPPLIER());
			dvp.Set_ColumnVisible("PartyContractCaption", ShowParties && Settings.ParametersService.ShowPartyCONTRACT());
			dvp.Set_ColumnVisible("PartyDocType", ShowParties && Settings.ParametersService.ShowPartyDocType());
			dvp.Set_ColumnVisible("PartyDocNum", ShowParties && Settings.ParametersService.ShowPartyDocNum());
			dvp.Set_ColumnVisible("PartyDocUsableDate", ShowParties && Settings.ParametersService.ShowPartyUSEABLEDATE());
			dvp.Set_ColumnVisible("PartyDocCountry", ShowParties && Settings.ParametersService.ShowPartyCountry());
			dvp.Set_ColumnVisible("PartyDocProducer", ShowParties && Settings.ParametersService.ShowPartyProducer());
			dvp.Set_ColumnVisible("PartyDocPropertyType1", ShowParties && Settings.ParametersService.ShowPartyProperty1());
			dvp.Set_ColumnVisible("PartyDocPropertyValue1", ShowParties && Settings.ParametersService.ShowPartyProperty1());
			dvp.Set_ColumnVisible("PartyDocPropertyType2", ShowParties && Settings.ParametersService.ShowPartyProperty2());
			dvp.Set_ColumnVisible("PartyDocPropertyValue2", ShowParties && Settings.ParametersService.ShowPartyProperty2());

			// The default order of date, then document number, then storage is applied only when
			// the user has not already sorted, so a user's sort survives a reload.
			if (!dvp.IsSorted)
			{
				dvp.Set_ColumnSortOrder("OpDate", ColumnSortOrder.Ascending);
				dvp.Set_ColumnSortOrder("DocNum", ColumnSortOrder.Ascending);
				dvp.Set_ColumnSortOrder("Storage", ColumnSortOrder.Ascending);
			}

			// Any non-empty subtotal type adds group sums for the quantity and amount columns.
			// Only the codes "1" (storage), "2" (goods group) and "3" (good) add grouping, so any
			// other code gives sums without grouping. Grouping by GroupCodeCaption works even
			// though that column is hidden above.
			if (!string.IsNullOrWhiteSpace(SubTotalType))
			{
				dvp.Set_ColumnGroupSummary("Quantity", SummaryItemType.Sum);
				dvp.Set_ColumnGroupSummary("CostSumm", SummaryItemType.Sum);
				dvp.Set_ColumnGroupSummary("CostSummWithVat", SummaryItemType.Sum);
				dvp.Set_ColumnGroupSummary("CurrCostSumm", SummaryItemType.Sum);
				dvp.Set_ColumnGroupSummary("VATSumm", SummaryItemType.Sum);
				dvp.Set_ColumnGroupSummary("VATSaleSumm", SummaryItemType.Sum);
				dvp.Set_ColumnGroupSummary("SaleSumm", SummaryItemType.Sum);
				dvp.Set_ColumnGroupSummary("SaleVATSumm", SummaryItemType.Sum);
				dvp.Set_ColumnGroupSummary("SaleCurSumm", SummaryItemType.Sum);

				switch (SubTotalType)
				{
					case "1":
						dvp.GroupByColumns("Storage");
						break;
					case "2":
						dvp.GroupByColumns("GroupCodeCaption");
						break;
					case "3":
						dvp.GroupByColumns("GoodCode");
						break;
				}
			}

			// Turns the goods and partner code columns into directory links; ShowLinks controls
			// only whether they are underlined.
			Columns.AddDirectoryLinkColumn(DirectoryTypeSE.Goods, "GoodCode", "Caption", string.Empty, Resources.Product,
				linkUnderline: ShowLinks);

			Columns.AddDirectoryLinkColumn(DirectoryTypeSE.Partner, "CorrObjectCode", "CorrObjectCaption",
				linkUnderline: ShowLinks);
		}

		/// <summary>
		/// A direct nullable cast, so a null value reads back as null; the date properties accept
		/// only DateOnly or null in the parameter.
		/// </summary>
		public DateOnly? StartDate
		{
			get => (DateOnly?)Parameters["StartDate"].Value;
			set => Parameters["StartDate"].Value = value;
		}

		public DateOnly? EndDate
		{
			get => (DateOnly?)Parameters["EndDate"].Value;
			set => Parameters["EndDate"].Value = value;
		}

		/// <summary>
		/// Convert.ToString turns a null parameter value into an empty string, so the code filters
		/// read as empty and never as null.
		/// </summary>
		public string Storage
		{
			get => Convert.ToString(Parameters["Storage"].Value);
			set => Parameters["Storage"].Value = value;
		}

		public string GoodGroup
		{
			get => Convert.ToString(Parameters["GoodGroup"].Value);
			set => Parameters["GoodGroup"].Value = value;
		}

		public string GoodCode
		{
			get => Convert.ToString(Parameters["GoodCode"].Value);
			set => Parameters["GoodCode"].Value = value;
		}

		public string DocTypes
		{
			get => Convert.ToString(Parameters["DocTypes"].Value);
			set => Parameters["DocTypes"].Value = value;
		}

		/// <summary>
		/// Convert.ToBoolean turns a null value into false, so an unset display flag reads as off.
		/// </summary>
		public bool ShowSumms
		{
			get => Convert.ToBoolean(Parameters["ShowSumms"].Value);
			set => Parameters["ShowSumms"].Value = value;
		}
		public bool ShowSummsWithVAT
		{
			get => Convert.ToBoolean(Parameters["ShowSummsWithVAT"].Value);
			set => Parameters["ShowSummsWithVAT"].Value = value;
		}
		public bool ShowCurrSumms
		{
			get => Convert.ToBoolean(Parameters["ShowCurrSumms"].Value);
			set => Parameters["ShowCurrSumms"].Value = value;
		}

		public bool ShowAltUnit
		{
			get => Convert.ToBoolean(Parameters["ShowAltUnit"].Value);
			set => Parameters["ShowAltUnit"].Value = value;
		}

		public bool ShowLinks
		{
			get => Convert.ToBoolean(Parameters["ShowLinks"].Value);
			set => Parameters["ShowLinks"].Value = value;
		}

		public bool ShowSalePrice
		{
			get => Convert.ToBoolean(Parameters["ShowSalePrice"].Value);
			set => Parameters["ShowSalePrice"].Value = value;
		}
		public bool ShowParties
		{
			get => Convert.ToBoolean(Parameters["ShowParties"].Value);
			set => Parameters["ShowParties"].Value = value;
		}

		public string SubTotalType
		{
			get => Convert.ToString(Parameters["SubTotalType"].Value);
			set => Parameters["SubTotalType"].Value = value;
		}

		/// <summary>
		/// Unlike the flags above, this uses a direct cast, so the stored value must be a bool;
		/// unboxing null here would throw. The registered default of false keeps it valid.
		/// </summary>
		public bool ForByPartiesJournal
		{
			get => (bool)Parameters["ForByPartiesJournal"].Value;
			set => Parameters["ForByPartiesJournal"].Value = value;
		}

		/// <summary>
		/// A direct cast, so the parameter must hold a Guid. Guid.Empty means period mode, and any
		/// other value selects the single-document mode used by Caption and the dialog.
		/// </summary>
		public Guid DocISN
		{
			get => (Guid)Parameters["DocISN"].Value;
			set => Parameters["DocISN"].Value = value;
		}
		public string AdditionalCaption
		{
			get => (string)Parameters["AdditionalCaption"].Value;
			set => Parameters["AdditionalCaption"].Value = value;
		}

		/// <summary>
		/// Parameter dialog for the journal. Its controls are bound by parameter name, are
		/// initialised either from the view's current values or from defaults, and are written back
		/// to the view in ApplyParams.
		/// </summary>
		private class DataViewDialog : DataViewParametersDialogWindow
		{
			private readonly GoodsOperationsJournal _dataView;

			private DateEditControl _startDate;
			private DateEditControl _endDate;
			private MultiSelectDropDownControl _storage;
			private DropDownControl _goodGroup;
			private DropDownControl _good;
			private MultiSelectDropDownControl _docTypes;
			private CheckEditExt _showSums;
			private CheckEditExt _showSumsWithVat;
			private CheckEditExt _showAltUnit;
			private CheckEditExt _showCurrSums;
			private CheckEditExt _showParties;
			private CheckEditExt _showSalePrice;
			private readonly CheckEditExt _showLinks;
			private DropDownControl _subTotalType;

			/// <summary>
			/// A goods filter shared between the group drop-down and the good drop-down, so that
			/// choosing a group narrows the goods list.
			/// </summary>
			private readonly GoodsFilter _goods;

			/// <summary>
			/// useParamValues selects between the view's current values and fresh defaults, and it
			/// also decides whether the storage, good and document-type fields are required.
			/// isRefreshMode suppresses the store-values button and the column-selection tab.
			/// </summary>
			public DataViewDialog(GoodsOperationsJournal dataView, bool useParamValues, bool isRefreshMode) : base(dataView)
			{
				_dataView = dataView;
				Caption = TradeResources.MTOperationsJournal;
				_goods = new GoodsFilter(true);

				// When the setting disallows showing goods cost, every cost, party and sale-price
				// checkbox is made read-only and starts unchecked.
				var allowShowCost = ParametersExtensions.ShowGoodsCostInReportsAndDocs(Settings.ParametersService);

				var horizontalLayoutGroup = AddHorizontalLayoutGroup();

				if (!isRefreshMode) AddStoreValuesButton(horizontalLayoutGroup);

				_startDate = AddDateControl(horizontalLayoutGroup,
					"StartDate", CommonResources.DatePeriod,
					false, true, !useParamValues,
					helpText: CommonResources.DatePeriodBegin);
				// Without stored values, the period defaults to the hosting environment's current
				// begin and end dates.
				_startDate.EditValue = useParamValues ? dataView.StartDate : HostingEnvironment.DateBegin;
				_endDate = AddDateControl(horizontalLayoutGroup,
					"EndDate", string.Empty,
					false, true, !useParamValues,
					helpText: CommonResources.DatePeriodEnd);
				_endDate.EditValue = useParamValues ? dataView.EndDate : HostingEnvironment.DateEnd;

				AddSpecialDateButton(horizontalLayoutGroup, _startDate, _endDate);

				DXTabControl tabControl = null;
				LayoutGroup generalGroup = null;

				// In single-document mode the date controls are hidden and not required. No tab
				// control is created, so generalGroup stays null for the controls below and for
				// AddColumnsSelectionTab.
				if (dataView.DocISN != Guid.Empty)
				{
					_startDate.IsRequired = false;
					((System.Windows.Controls.Control)_startDate.Parent).Visibility = Visibility.Collapsed;
					_endDate.IsRequired = false;
					((System.Windows.Controls.Control)_endDate.Parent).Visibility = Visibility.Collapsed;
				}
				else
				{
					tabControl = AddTabControl();
					generalGroup = AddTabedGroup(tabControl, CommonResources.General);
				}

				_storage = AddMultiSelectDropDownControl(generalGroup, "Storage", CommonResources.Storage,
					new Storages(null, true), isRequired: !useParamValues);
				_storage.SelectedString = useParamValues ? dataView.Storage : string.Empty;

				_goodGroup = AddDropDownControl(generalGroup, "GoodGroup", CommonResources.Group,
					new GoodsGroups(), isRequired: false);
				_goodGroup.Code = useParamValues ? dataView.GoodGroup : string.Empty;
				_goodGroup.EditValueChanged += GoodsGroup_EditValueChanged;

				_good = AddDropDownControl(generalGroup, "GoodCode", TradeResources.MaterialValue, _goods,
					false, false, !useParamValues, true, 8);
				_good.Code = useParamValues ? dataView.GoodCode : string.Empty;

				// The document types offered in the multi-select; the move-with-confirmation type
				// is removed unless that feature is enabled in the parameters.
				var docs = new List<Int16>
				{
					DocumentTypeSE.MTIncome.Value,
					DocumentTypeSE.MTInvoice.Value,
					DocumentTypeSE.MTExpense.Value,
					DocumentTypeSE.MTMove.Value,
					DocumentTypeSE.MTMoveWithConfirmation.Value,
					DocumentTypeSE.MTComplectation.Value,
					DocumentTypeSE.MTDeComplectation.Value,
					DocumentTypeSE.MTOverheadExp.Value,
					DocumentTypeSE.MTReturnToSupplier.Value,
					DocumentTypeSE.MTReturnFromCustomer.Value,
					DocumentTypeSE.MTBill.Value,
					DocumentTypeSE.MTBillReturn.Value,
					DocumentTypeSE.MTIncomeImport.Value,
					DocumentTypeSE.MTIncomeRetail.Value,
					DocumentTypeSE.MTSaleRetail.Value,
					DocumentTypeSE.MTRevaluation.Value,
					DocumentTypeSE.MTRevaluationRetail.Value,
					DocumentTypeSE.MTIncomeRem.Value
				};

				if (!ParametersExtensions.MTMoveWithConfirmation(Settings.ParametersService))
					docs.Remove(DocumentTypeSE.MTMoveWithConfirmation.Value);

				_docTypes = AddMultiSelectDropDownControl(generalGroup, "DocTypes", TradeResources.MatRepOperationType,
					new DocumentType(docs), isRequired: !useParamValues);
				_docTypes.SelectedString = useParamValues ? dataView.DocTypes : string.Empty;

				AddLine(generalGroup);
				_showAltUnit = AddBooleanControl(generalGroup, "ShowAltUnit", TradeResources.ShowALTQUNIT);
				_showAltUnit.IsChecked = useParamValues ? dataView.ShowAltUnit : false;

				_showSums = AddBooleanControl(generalGroup, "ShowSumms", TradeResources.ShowNCCSumma);
				_showSums.IsReadOnly = !allowShowCost;
				_showSums.EditValueChanged += ShowNccSumm_EditValueChanged;
				_showSumsWithVat = AddBooleanControl(generalGroup, "ShowSummsWithVAT", TradeResources.ShowNCCSummaWithVAT);
				_showSumsWithVat.IsReadOnly = !allowShowCost;
				_showSumsWithVat.EditValueChanged += ShowNCCVATSumm_EditValueChanged;
				_showCurrSums = AddBooleanControl(generalGroup, "ShowCurrSumms",
					string.Format(TradeResources.ShowCurrSumma, MTCurr));
				_showCurrSums.IsReadOnly = !allowShowCost;
				_showCurrSums.EditValueChanged += ShowCurrSumm_EditValueChanged;

				_showParties = AddBooleanControl(generalGroup, "ShowParties", CommonResources.ShowParties);
				_showParties.IsReadOnly = !allowShowCost;
				_showParties.IsChecked = useParamValues ? dataView.ShowParties : false;

				AddLine(generalGroup);
				_showSalePrice = AddBooleanControl(generalGroup, "ShowSalePrice", TradeResources.ShowPrices);
				_showSalePrice.IsReadOnly = !allowShowCost;

				// && binds tighter than ?:, so a stored value is used only when cost display is
				// allowed and stored values are requested; in every other case the box starts
				// unchecked.
				_showSums.IsChecked = allowShowCost && useParamValues ? dataView.ShowSumms : false;
				_showSumsWithVat.IsChecked = allowShowCost && useParamValues ? dataView.ShowSummsWithVAT : false;
				_showCurrSums.IsChecked = allowShowCost && useParamValues ? dataView.ShowCurrSumms : false;
				_showSalePrice.IsChecked = allowShowCost && useParamValues ? dataView.ShowSalePrice : false;
				_showLinks = AddBooleanControl(generalGroup, "ShowLinks", TradeResources.ActivateLinksForCodeColumns);
				_showLinks.IsChecked = useParamValues ? dataView.ShowLinks : false;

				_subTotalType = AddDropDownControl(generalGroup, "SubTotalType", CommonResources.ShowSubTotals,
					new SmartEnum(typeof(SubTotalTypesSE)), isRequired: false);
				_subTotalType.Code = useParamValues ? dataView.SubTotalType : string.Empty;

				// Brings the sale-price checkbox into line with the initial state of the three
				// cost checkboxes, which were set above after the change handlers were attached.
				UpdateShowPricesControl();

				if (!isRefreshMode) AddColumnsSelectionTab(tabControl, generalGroup, null);
			}

			/// <summary>
			/// Pushes the newly chosen goods group into the shared filter, so the good drop-down
			/// then lists only goods from that group.
			/// </summary>
			private void GoodsGroup_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
			{
				if (e.OldValue != e.NewValue)
					_goods.Group = (string)e.NewValue;
			}

			private void ShowNccSumm_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e) =>
				UpdateShowPricesControl();
			private void ShowNCCVATSumm_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e) =>
				UpdateShowPricesControl();
			private void ShowCurrSumm_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e) =>
				UpdateShowPricesControl();

			/// <summary>
			/// The sale-price checkbox is editable only while at least one of the plain,
			/// VAT-inclusive or currency cost boxes is checked. For example, unchecking the last of
			/// the three makes it read-only and clears it. This overrides the read-only state set
			/// from allowShowCost, but when cost display is disallowed all three stay unchecked, so
			/// the checkbox stays locked.
			/// </summary>
			private void UpdateShowPricesControl()
			{
				_showSalePrice.IsReadOnly = !Convert.ToBoolean(_showSums.IsChecked) &&
											!Convert.ToBoolean(_showSumsWithVat.IsChecked) &&
											!Convert.ToBoolean(_showCurrSums.IsChecked);

				if (_showSalePrice.IsReadOnly)
					_showSalePrice.IsChecked = false;
			}

			/// <summary>
			/// The dates are written only in period mode and rely on validation having ensured both
			/// edit values are present, because .Value throws on null. The checkbox .Value reads
			/// likewise require each IsChecked to be true or false.
			/// </summary>
			public override void ApplyParams(bool useParamValues, bool isRefreshMode)
			{
				if (_dataView.DocISN == Guid.Empty)
				{
					_dataView.StartDate = _startDate.EditValue.Value;
					_dataView.EndDate = _endDate.EditValue.Value;
				}

				_dataView.Storage = _storage.SelectedString;
				_dataView.GoodGroup = _goodGroup.Code;
				_dataView.GoodCode = _good.Code;
				_dataView.DocTypes = _docTypes.SelectedString;
				_dataView.ShowSumms = _showSums.IsChecked.Value;
				_dataView.ShowSummsWithVAT = _showSumsWithVat.IsChecked.Value;
				_dataView.ShowCurrSumms = _showCurrSums.IsChecked.Value;
				_dataView.ShowSalePrice = _showSalePrice.IsChecked.Value;
				_dataView.ShowAltUnit = _showAltUnit.IsChecked.Value;
				_dataView.SubTotalType = _subTotalType.Code;
				_dataView.ShowLinks = _showLinks.IsChecked.Value;
				_dataView.ShowParties = _showParties.IsChecked.Value;
			}

			/// <summary>
			/// In period mode the period is first checked for ordering, and the result of the
			/// actualness check on the end date then becomes the dialog's validity. Any exception
			/// is reported through ErrorHandler and marks the dialog invalid, so it cannot be
			/// confirmed.
			/// </summary>
			protected override void DialogValidation(DialogWindowValidationArgs args)
			{
				try
				{
					base.DialogValidation(args);
					if (_dataView.DocISN == Guid.Empty)
					{
						ValidationService.ValidateWrongPeriod(_startDate.EditValue, _endDate.EditValue);
						args.isValid = TradeDataViewParametersDialogWindow.CheckPeriodForActualness(_endDate.EditValue.Value);
					}
				}
				catch (Exception ex)
				{
					ErrorHandler(ex, true);
					args.isValid = false;
				}
			}
		}
	}
}
