/*
 * Builds a read-only stock-remains report for goods as of one date, shown as a tree whose nodes
 * are linked by the KeyFieldForTree, Parent and Leaf fields. The constructor registers every
 * report parameter with its default and collects the columns that can be shown. The nested
 * DataViewDialog lets the user edit those parameters and writes them back through ApplyParams.
 * ApplyParametersToDataProvider then copies them into the provider's request, and BeforeLoadData
 * uses the same values to decide which columns are visible. Context functions on the focused row
 * open a goods T-account, create documents or print labels, each using the current parameter
 * values.
 */
using DevExpress.Data;
using DevExpress.Xpf.LayoutControl;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Converters;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Cache;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.ReportViewers.Goods;
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpf.Editors;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Common.Parameters;
using System.Windows;
using System.Windows.Controls;
using CommunityToolkit.Mvvm.Input;
using static QuataVik.SME.Trade.Common.Models.PrintableElements.Label;
using QuataVik.SME.Common.Extensions;
using System.Text.RegularExpressions;
using Resources = QuataVik.SME.Common.Resources;
using CommonResources = QuataVik.SME.Common.Resources;
using DevExpress.Xpf.Core;

namespace QuataVik.SME.Trade.UI.DataView;

[DataView(10050)]
public class GoodsTreeViewRemains : TradeDataView<GoodsRemainsTreeViewDataProvider.DataRow, GoodsRemainsTreeViewDataProvider.Param>
{
	/// <summary>
	/// The order of steps matters here. _goodsCurr must be read before the ShowCurrSumms caption is
	/// formatted. The parameters must exist before any property wrapper reads them. Columns must be
	/// filled before the ImageExists converter is set and before potentiallyColumns copies the
	/// column list.
	/// </summary>
	public GoodsTreeViewRemains()
	{
		_showSumms = Settings.ParametersService.ShowGoodsCostInReportsAndDocs();
		_goodsCurr = Settings.ParametersService.MTCurr();
		DataProvider = new GoodsRemainsTreeViewDataProvider(TradeSettings.CreateTradeClient());
		// Each parameter name must match the key used by the property of the same name further
		// down. Those properties cast the stored value, so each default fixes the type: DateOnly
		// for the date, string for the filters and bool for the switches.
		AddParameter("RemDate", Resources.DateWord, Settings.HostingEnvironment.CurrentDate, "dd/MM/yy");
		AddParameter("Storage", Resources.Storage, "");
		AddParameter("MTGroup", Resources.Group, "");
		AddParameter("MTCode", Common.Resources.MaterialValue, "");
		AddParameter("ShowByAditionalQntUnits", Common.Resources.ShowALTQUNIT, false);
		AddParameter("ShowSumms", Common.Resources.ShowNCCSumma, false);
		AddParameter("ShowSummsWithVAT", Common.Resources.ShowNCCSummaWithVAT, false);
		// The caption embeds the goods currency read from the parameters service, so the check box
		// label names the actual currency.
		AddParameter("ShowCurrSumms", string.Format(Common.Resources.ShowCurrSumma, _goodsCurr), false);
		AddParameter("ShowByDifferentParties", Resources.ByDiffParties, false);
		AddParameter("DetailByStorage", Common.Resources.DetailByStorage, false);
		AddParameter("MinQtys", Resources.MinQtys, "");
		AddParameter("PriceListTypes", Common.Resources.ShowPricesByPT, "");

		FillColumnsFromDataProvider();
		// The converter maps the row's boolean ImageExists to what the column displays.
		Columns["ImageExists"].Converter = new BooleanToImageExists();

		// Besides this view's own columns, the user may choose material-cache and producer-cache
		// columns. SetCacheRow attaches the matching material and producer cache rows to each data
		// row.
		potentiallyColumns = new List<ViewColumn>();
		potentiallyColumns.AddRange(Columns.ViewList);
		potentiallyColumns.AddRange(MaterialCache.GetDataViewColumns(Common.Resources.MaterialValue, "", "", false, false, false, true, true, false));
		potentiallyColumns.AddRange(ProducerCache.GetDataViewColumns(Resources.Producer, "", ""));
	}

	private readonly string _goodsCurr;
	private readonly bool _showSumms;

	private List<ViewColumn> potentiallyColumns;

	/// <summary>
	/// Holds the PT_ and PS_ column names for the currently selected price list types. It is
	/// rebuilt on every BeforeLoadData call and starts empty.
	/// </summary>
	private List<string> _dynamicColumns = new List<string>();

	/// <summary>
	/// Flags the price columns, the storage, cost and party columns, and the group caption column
	/// as IsSystem. Their visibility is then set per load in BeforeLoadData. Order-related columns
	/// and MaxQty are simply hidden. For a price type X, PT_X is flagged without a footer, while
	/// PS_X is flagged and also gets a footer sum.
	/// </summary>
	protected override void SetColumnsProperties()
	{
		base.SetColumnsProperties();
		foreach (ViewColumn item in Columns.ViewList)
		{
			if (item.Name.Substring(0, 3) == "PT_" || item.Name.Substring(0, 3) == "PS_")
			{
				Columns[item.Name].IsSystem = true;
				Columns[item.Name].FooterSum = item.Name.Substring(0, 3) == "PS_";
			}
		}
		Columns["Storage"].IsSystem = true;
		Columns["StorageCaption"].IsSystem = true;
		Columns["Cost"].IsSystem = true;
		Columns["CostSumm"].IsSystem = true;
		Columns["CostWithVAT"].IsSystem = true;
		Columns["CostSummWithVAT"].IsSystem = true;
		Columns["CurrCost"].IsSystem = true;
		Columns["CurrCostSumm"].IsSystem = true;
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
		Columns["GroupCodeCaption"].IsSystem = true;

		Columns["OrderComment"].Visible = false;
		Columns["OrderQty"].Visible = false;
		Columns["MaxQty"].Visible = false;
	}

	/// <summary>
	/// The help topic id used for this view.
	/// </summary>
	public override string HelpId => "Purchases_Reports_Remains_Tree_View";

	/// <summary>
	/// The view has a parameters dialog but does not allow adding, editing or deleting rows.
	/// </summary>
	public override bool DialogSupported => true;
	public override bool AllowAdd => false;
	public override bool AllowEdit => false;
	public override bool AllowDelete => false;

	/// <summary>
	/// Returns the list built in the constructor: this view's columns plus the material and
	/// producer cache columns.
	/// </summary>
	public override List<ViewColumn> PotentiallyColumns
	{
		get
		{
			return potentiallyColumns;
		}
	}

	/// <summary>
	/// These three field names tell the tree which row key to use, which parent link to follow and
	/// which flag marks a leaf. InitContextFunctions relies on the Leaf flag of the focused row.
	/// </summary>
	public override string KeyFieldName() => "KeyFieldForTree";
	public override string ParentFieldName() => "Parent";
	public override string IsLeafFieldName() => "Leaf";

	/// <summary>
	/// Allows the tree view and, through the ref argument, also makes it the default presentation.
	/// </summary>
	public override bool TreeViewAllowed(ref bool setIsDefault)
	{
		setIsDefault = true;
		return true;
	}

	public override LoadIndication LoadingIndication => LoadIndication.Always;

	/// <summary>
	/// If the trade service reports that no storage is available to the user, a warning naming the
	/// user is shown and null is returned instead of a dialog.
	/// </summary>
	public override DataViewParametersDialogWindow CreateDialog(bool useParamValues, bool isRefreshMode)
	{
		if (!TradeSettings.CreateTradeClient().CommonServices.ExistsAvailableStorage())
		{
			QuataVik.SME.Core.UI.MessageBox.Show(string.Format(Resources.AccessToStoragesDenied, Settings.LoginService.UserName), Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
			return null;
		}
		return new DataViewDialog(this, useParamValues, isRefreshMode);
	}

	/// <summary>
	/// Runs before each load, after the base preparation. If SplitSelected yields the price types A
	/// and B, _dynamicColumns becomes PT_A, PS_A, PT_B, PS_B. Every PT_ or PS_ column in the view
	/// is then shown only if its name is in that list, so price types that were deselected are
	/// hidden again.
	/// </summary>
	public override void BeforeLoadData(DataViewPanel dvp)
	{
		base.BeforeLoadData(dvp);
		_dynamicColumns = PriceListTypes.SplitSelected().SelectMany(priceType => new[] { $"PT_{priceType}", $"PS_{priceType}" }).ToList();
		foreach (ViewColumn item in Columns.ViewList)
		{
			if (item.Name.Substring(0, 3) == "PT_" || item.Name.Substring(0, 3) == "PS_")
			{
				dvp.Set_ColumnVisible(item.Name, _dynamicColumns.Contains(item.Name));
			}
		}
		// Any grouping left from an earlier load is removed.
		dvp.RemoveGrouping();
		// Minimum and difference quantities mean something only when a MinQtys choice is selected,
		// so an empty or blank value hides both columns.
		dvp.Set_ColumnVisible("MinQty", !string.IsNullOrWhiteSpace(MinQtys));
		dvp.Set_ColumnVisible("DiffQty", !string.IsNullOrWhiteSpace(MinQtys));
		// Each party column needs two things: the report must be split by parties, and the
		// matching global setting must allow that party field.
		dvp.Set_ColumnVisible("IncomeDate", ShowByDifferentParties && Settings.ParametersService.ShowPartyIncomeDate());
		dvp.Set_ColumnVisible("PartyPartCaption", ShowByDifferentParties && Settings.ParametersService.ShowPartySUPPLIER());
		dvp.Set_ColumnVisible("PartyPartTaxCode", ShowByDifferentParties && Settings.ParametersService.ShowPartnerTaxCode());
		dvp.Set_ColumnVisible("PartyContractCaption", ShowByDifferentParties && Settings.ParametersService.ShowPartyCONTRACT());
		dvp.Set_ColumnVisible("PartyDocType", ShowByDifferentParties && Settings.ParametersService.ShowPartyDocType());
		dvp.Set_ColumnVisible("PartyDocNum", ShowByDifferentParties && Settings.ParametersService.ShowPartyDocNum());
		dvp.Set_ColumnVisible("PartyDocUsableDate", ShowByDifferentParties && Settings.ParametersService.ShowPartyUSEABLEDATE());
		dvp.Set_ColumnVisible("PartyDocCountry", ShowByDifferentParties && Settings.ParametersService.ShowPartyCountry());
		dvp.Set_ColumnVisible("PartyDocProducer", ShowByDifferentParties && Settings.ParametersService.ShowPartyProducer());
		dvp.Set_ColumnVisible("PartyDocPropertyType1", ShowByDifferentParties && Settings.ParametersService.ShowPartyProperty1());
		dvp.Set_ColumnVisible("PartyDocPropertyValue1", ShowByDifferentParties && Settings.ParametersService.ShowPartyProperty1());
		dvp.Set_ColumnVisible("PartyDocPropertyType2", ShowByDifferentParties && Settings.ParametersService.ShowPartyProperty2());
		dvp.Set_ColumnVisible("PartyDocPropertyValue2", ShowByDifferentParties && Settings.ParametersService.ShowPartyProperty2());
		dvp.Set_ColumnVisible("GroupCodeCaption", false);
		// Cost columns follow the three sum switches: net cost, cost with VAT and cost in the
		// goods currency.
		dvp.Set_ColumnVisible("Cost", ShowSumms);
		dvp.Set_ColumnVisible("CostSumm", ShowSumms);
		dvp.Set_ColumnVisible("CostWithVAT", ShowSummsWithVAT);
		dvp.Set_ColumnVisible("CostSummWithVAT", ShowSummsWithVAT);
		dvp.Set_ColumnVisible("CurrCost", ShowCurrSumms);
		dvp.Set_ColumnVisible("CurrCostSumm", ShowCurrSumms);
		// Storage columns appear when the report is detailed by storage or filtered by a storage.
		// InitContextFunctions uses the same condition to offer CreateDoc.
		dvp.Set_ColumnVisible("Storage", DetailByStorage || !string.IsNullOrWhiteSpace(Storage));
		dvp.Set_ColumnVisible("StorageCaption", DetailByStorage || !string.IsNullOrWhiteSpace(Storage));
		// The default order, material code then storage, is applied only when the panel has no
		// sort yet, so a sort chosen by the user is kept.
		if (!dvp.IsSorted)
		{
			dvp.Set_ColumnSortOrder("MTCode", ColumnSortOrder.Ascending);
			dvp.Set_ColumnSortOrder("Storage", ColumnSortOrder.Ascending);
		}
	}

	/// <summary>
	/// Copies each view parameter into the provider's request. SubTotalType is always sent as the
	/// fixed value "4", whatever the user selected.
	/// </summary>
	protected override void ApplyParametersToDataProvider()
	{
		ParametersProvider.RemDate = RemDate;
		ParametersProvider.Storage = Storage;
		ParametersProvider.MTGroup = MTGroup;
		ParametersProvider.MTCode = MTCode;
		ParametersProvider.ShowByAditionalQntUnits = ShowByAditionalQntUnits;
		ParametersProvider.ShowSumms = ShowSumms;
		ParametersProvider.ShowSummsWithVAT = ShowSummsWithVAT;
		ParametersProvider.ShowCurrSumms = ShowCurrSumms;
		ParametersProvider.ShowByDifferentParties = ShowByDifferentParties;
		ParametersProvider.DetailByStorage = DetailByStorage;
		ParametersProvider.MinQtys = MinQtys;
		ParametersProvider.PriceListTypes = PriceListTypes;
		ParametersProvider.SubTotalType = "4";
	}

	/// <summary>
	/// Adds nothing when no row is focused. Leaf rows get the T-account function, but only if the
	/// user may view that provider, and CreateDoc, but only if storage columns are shown. Label
	/// printing is offered for any focused row, leaf or not.
	/// </summary>
	public override void InitContextFunctions()
	{
		base.InitContextFunctions();
		GoodsRemainsTreeViewDataProvider.DataRow focusedRow = (GoodsRemainsTreeViewDataProvider.DataRow)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();
		if (focusedRow != null)
		{
			if (focusedRow.Leaf)
			{
				if (Settings.UserAccessService.GetProviderPermission(DataProviderTypeSE.MatRepTAccount).AllowView)
				{
					Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "ShowMTTAccount", Common.Resources.TAccount, ShowMTTAccount, "", "", true);
				}
				if (DetailByStorage || !string.IsNullOrWhiteSpace(Storage))
				{
					Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "CreateDoc", Resources.CreateDoc, CreateDoc, "doc_new_16.svg", "", false);
				}
			}
			Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "PrintLabel", Common.Resources.PrintLabel, PrintLabel, "", "", false);
		}
	}

	/// <summary>
	/// Attaches cache data to each loaded row. The material is looked up by MTCode, and the
	/// producer by that material's Producer code. If the material is not found, the producer is
	/// looked up with an empty code.
	/// </summary>
	protected override void SetCacheRow(ExtendableRow row)
	{
		GoodsRemainsTreeViewDataProvider.DataRow item = row as GoodsRemainsTreeViewDataProvider.DataRow;
		item.MaterialCacheRow = TradeSettings.TradeCacheService.Material.GetItem(item.MTCode);
		item.ProducerCacheRow = TradeSettings.TradeCacheService.Producer.GetItem(item.MaterialCacheRow?.Producer ?? "");
	}

	/// <summary>
	/// With exactly one selected or focused row, the viewer opens for that single good. With any
	/// other count, including zero, it receives a list with one entry per row. For example, three
	/// selected rows give three entries. Storage is passed on only when the report is detailed by
	/// storage.
	/// </summary>
	private void ShowMTTAccount()
	{
		List<GoodsRemainsTreeViewDataProvider.DataRow> selectedOrFocusedRows = Settings.HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<GoodsRemainsTreeViewDataProvider.DataRow>();
		MTAccountReportViewer mTAccountReportViewer;
		if (selectedOrFocusedRows.Count == 1)
		{
			mTAccountReportViewer = new MTAccountReportViewer(false);
			mTAccountReportViewer.GoodCode = selectedOrFocusedRows[0].MTCode;
			if (DetailByStorage)
			{
				mTAccountReportViewer.Storage = selectedOrFocusedRows[0].Storage;
			}
		}
		else
		{
			List<ListOfSelectedMaterialStorage> reportRows = new List<ListOfSelectedMaterialStorage>();
			ListOfSelectedMaterialStorage selection;
			foreach (GoodsRemainsTreeViewDataProvider.DataRow item in selectedOrFocusedRows)
			{
				selection = new ListOfSelectedMaterialStorage();
				selection.GoodCode = item.MTCode;
				if (DetailByStorage)
				{
					selection.Storage = item.Storage;
				}
				reportRows.Add(selection);
			}
			mTAccountReportViewer = new MTAccountReportViewer(true, reportRows);
		}
		// The viewer takes its display switches from this report. Its period comes from the host's
		// DateBegin and DateEnd, not from RemDate.
		mTAccountReportViewer.ShowFromTurns = true;
		mTAccountReportViewer.ShowAltUnit = ShowByAditionalQntUnits;
		mTAccountReportViewer.ShowSumms = ShowSumms;
		mTAccountReportViewer.ShowSummsWithVAT = ShowSummsWithVAT;
		mTAccountReportViewer.ShowCurrSumms = ShowCurrSumms;
		mTAccountReportViewer.ShowParties = ShowByDifferentParties;
		mTAccountReportViewer.StartDate = Settings.HostingEnvironment.DateBegin;
		mTAccountReportViewer.EndDate = Settings.HostingEnvironment.DateEnd;
		mTAccountReportViewer.Show(true, true);
	}

	/// <summary>
	/// Only rows whose material is in the cache and has type Good produce a label. The label
	/// quantity is the row's Quantity. The dialog is opened even when no row qualifies, with an
	/// empty list.
	/// </summary>
	private void PrintLabel()
	{
		List<GoodLabelRow> goodRows = new List<GoodLabelRow>();
		GoodLabelRow goodLabelRow = new GoodLabelRow();
		MaterialCacheRow materialCacheRow;
		foreach (GoodsRemainsTreeViewDataProvider.DataRow item in Settings.HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<GoodsRemainsTreeViewDataProvider.DataRow>())
		{
			materialCacheRow = TradeSettings.TradeCacheService.Material.GetItem(item.MTCode);
			if (!(materialCacheRow == null) && materialCacheRow.Type == GoodsTypesSE.Good)
			{
				goodLabelRow = InitContextFunctionsHelper.BuildLabelGoodRow(materialCacheRow, "");
				goodLabelRow.Quantity = item.Quantity;
				goodRows.Add(goodLabelRow);
			}
		}
		PrintLabelDialog printLabelDialog = new PrintLabelDialog(null, null, goodRows, false, false);
		printLabelDialog.Invoke();
	}

	/// <summary>
	/// Creating a document needs per-party or per-storage rows; otherwise an ASException with a
	/// validation message is thrown. The menu is limited to the types listed below, minus
	/// move-with-confirmation when that setting is off. Stock taking is also removed when the
	/// report is split by parties or shows no sums.
	/// </summary>
	private void CreateDoc()
	{
		if (!ShowByDifferentParties && !DetailByStorage)
		{
			throw new ASException(Common.Resources.ValidCreateDocFromGoodsAvail);
		}
		List<short> allowedTypes = new List<short>
		{
			DocumentTypeSE.MTInvoice.Value,
			DocumentTypeSE.MTMove.Value,
			DocumentTypeSE.MTMoveWithConfirmation.Value,
			DocumentTypeSE.MTIncome.Value,
			DocumentTypeSE.MTIncomeRetail.Value,
			DocumentTypeSE.MTExpense.Value,
			DocumentTypeSE.MTBill.Value,
			DocumentTypeSE.MTReturnToSupplier.Value,
			DocumentTypeSE.MTStockTaking.Value,
			DocumentTypeSE.InvoiceForPay.Value
		};
		if (!Settings.ParametersService.MTMoveWithConfirmation())
		{
			allowedTypes.Remove(DocumentTypeSE.MTMoveWithConfirmation.Value);
		}
		if (ShowByDifferentParties || !ShowSumms)
		{
			allowedTypes.Remove(DocumentTypeSE.MTStockTaking.Value);
		}
		// A null result means the user closed the menu without choosing, so nothing is created.
		DocumentTypeSE newDocType = InitContextFunctionsHelper.ChooseDocTypeFromMenu(allowedTypes);
		if (newDocType == null)
		{
			return;
		}
		// The helper's answer decides whether the new document lists only available goods. That
		// flag and RemDate are passed on to the creators that accept them.
		bool onlySelectAvailable = InitContextFunctionsHelper.FillAllAvailabilityAvailabilityOrTurnOver(newDocType);
		if (newDocType == DocumentTypeSE.MTInvoice)
		{
			InitContextFunctionsHelper.CreateNewMTInvoiceDoc(onlySelectAvailable, RemDate, ShowByDifferentParties);
		}
		else if (newDocType == DocumentTypeSE.MTMove)
		{
			InitContextFunctionsHelper.CreateNewMTMoveDoc(onlySelectAvailable, RemDate, ShowByDifferentParties);
		}
		else if (newDocType == DocumentTypeSE.MTMoveWithConfirmation)
		{
			InitContextFunctionsHelper.CreateNewMTMoveWithConfirmationDoc(onlySelectAvailable, RemDate, ShowByDifferentParties);
		}
		else if (newDocType.Value == DocumentTypeSE.MTIncome.Value)
		{
			InitContextFunctionsHelper.CreateNewMTIncomeDoc(RemDate);
		}
		else if (newDocType.Value == DocumentTypeSE.MTIncomeRetail.Value)
		{
			InitContextFunctionsHelper.CreateNewMTIncomeRetailDoc(RemDate);
		}
		else if (newDocType == DocumentTypeSE.MTExpense)
		{
			InitContextFunctionsHelper.CreateNewMTExpenseDoc(onlySelectAvailable, RemDate, ShowByDifferentParties);
		}
		else if (newDocType == DocumentTypeSE.MTBill)
		{
			InitContextFunctionsHelper.CreateNewMTBillDoc(onlySelectAvailable, RemDate, ShowByDifferentParties);
		}
		else if (newDocType == DocumentTypeSE.MTReturnToSupplier)
		{
			InitContextFunctionsHelper.CreateNewMTReturnToSupplierDoc(onlySelectAvailable, RemDate, ShowByDifferentParties);
		}
		else if (newDocType == DocumentTypeSE.InvoiceForPay)
		{
			InitContextFunctionsHelper.CreateNewInvoiceForPayDoc(onlySelectAvailable, false);
		}
	}

	/// <summary>
	/// Each property below is a typed wrapper over the Parameters entry of the same name registered
	/// in the constructor. The getter casts the stored object, so the value written must keep that
	/// type: DateOnly here, bool or string for the others.
	/// </summary>
	public DateOnly RemDate
	{
		get
		{
			return (DateOnly)Parameters["RemDate"].Value;
		}
		set
		{
			Parameters["RemDate"].Value = value;
		}
	}

	/// <summary>
	/// Storage filter text from a multi-select control. A blank value means no storage filter,
	/// which affects which storage columns and context functions appear.
	/// </summary>
	public string Storage
	{
		get
		{
			return (string)Parameters["Storage"].Value;
		}
		set
		{
			Parameters["Storage"].Value = value;
		}
	}

	public string MTGroup
	{
		get
		{
			return (string)Parameters["MTGroup"].Value;
		}
		set
		{
			Parameters["MTGroup"].Value = value;
		}
	}

	public string MTCode
	{
		get
		{
			return (string)Parameters["MTCode"].Value;
		}
		set
		{
			Parameters["MTCode"].Value = value;
		}
	}

	public bool ShowByAditionalQntUnits
	{
		get
		{
			return (bool)Parameters["ShowByAditionalQntUnits"].Value;
		}
		set
		{
			Parameters["ShowByAditionalQntUnits"].Value = value;
		}
	}

	public bool ShowSumms
	{
		get
		{
			return (bool)Parameters["ShowSumms"].Value;
		}
		set
		{
			Parameters["ShowSumms"].Value = value;
		}
	}

	public bool ShowSummsWithVAT
	{
		get
		{
			return (bool)Parameters["ShowSummsWithVAT"].Value;
		}
		set
		{
			Parameters["ShowSummsWithVAT"].Value = value;
		}
	}

	public bool ShowCurrSumms
	{
		get
		{
			return (bool)Parameters["ShowCurrSumms"].Value;
		}
		set
		{
			Parameters["ShowCurrSumms"].Value = value;
		}
	}

	public bool ShowByDifferentParties
	{
		get
		{
			return (bool)Parameters["ShowByDifferentParties"].Value;
		}
		set
		{
			Parameters["ShowByDifferentParties"].Value = value;
		}
	}

	public bool DetailByStorage
	{
		get
		{
			return (bool)Parameters["DetailByStorage"].Value;
		}
		set
		{
			Parameters["DetailByStorage"].Value = value;
		}
	}

	/// <summary>
	/// A blank value hides the MinQty and DiffQty columns. The dialog clears it whenever the report
	/// is switched to parties.
	/// </summary>
	public string MinQtys
	{
		get
		{
			return (string)Parameters["MinQtys"].Value;
		}
		set
		{
			Parameters["MinQtys"].Value = value;
		}
	}

	/// <summary>
	/// A multi-select string. BeforeLoadData splits it into the PT_ and PS_ price columns to show.
	/// </summary>
	public string PriceListTypes
	{
		get
		{
			return (string)Parameters["PriceListTypes"].Value;
		}
		set
		{
			Parameters["PriceListTypes"].Value = value;
		}
	}

	/// <summary>
	/// The sender is an Image whose Tag holds the data row, and a null Tag gives no tooltip. The
	/// picture is fetched only when the row says an image exists and none is loaded yet. It is kept
	/// on the row, so later hovers reuse it. The image id comes from the material's quantity unit
	/// found by MTID and UnitCode.
	/// </summary>
	public override ToolTip ToolTipContent(object sender)
	{
		int mtId;
		GoodsRemainsTreeViewDataProvider.DataRow dataRow = (GoodsRemainsTreeViewDataProvider.DataRow)((Image)sender).Tag;
		if (dataRow == null)
		{
			return null;
		}
		mtId = dataRow.MTID;
		if (dataRow.ImageExists && dataRow.Image == null)
		{
			dataRow.Image = Settings.ImagesService.GetItemImage(ImageItemTypeSE.Materials.Value, TradeSettings.TradeCacheService.Material.GetQntUnit(mtId, dataRow.UnitCode)?.ImageGUID.ToString());
		}
		// A non-empty image is shown read-only at 200 by 200, under the row caption. A missing or
		// empty image, including when ImageExists is false, falls back to a text tooltip.
		if (dataRow.Image != null && dataRow.Image.Length != 0)
		{
			LayoutItemWithRequired layoutItemWithRequired = new LayoutItemWithRequired();
			layoutItemWithRequired.LabelPosition = LayoutItemLabelPosition.Top;
			layoutItemWithRequired.Label = dataRow.Caption;
			ImageEdit imageEdit = new ImageEdit();
			imageEdit.IsReadOnly = true;
			imageEdit.ShowLoadDialogOnClickMode = ShowLoadDialogOnClickMode.Always;
			imageEdit.EditMode = EditMode.InplaceInactive;
			imageEdit.EditValue = dataRow.Image;
			imageEdit.Width = 200.0;
			imageEdit.Height = 200.0;
			imageEdit.VerticalAlignment = VerticalAlignment.Stretch;
			imageEdit.HorizontalAlignment = HorizontalAlignment.Stretch;
			layoutItemWithRequired.Content = imageEdit;
			return new ToolTip
			{
				Content = layoutItemWithRequired
			};
		}
		return new ToolTip
		{
			Content = Resources.NoImage
		};
	}

	/// <summary>
	/// The parameters dialog. Each control starts from the view's current value when useParamValues
	/// is true, and from a default (current date, empty string or false) otherwise. Controls
	/// remember entered values only when useParamValues is false. The store-values button and the
	/// columns tab appear only outside refresh mode.
	/// </summary>
	public class DataViewDialog : TradeDataViewParametersDialogWindow
	{
		private readonly GoodsTreeViewRemains _dataView;
		private readonly DateEditControl _remDate;
		private readonly MultiSelectDropDownControl _storage;
		private readonly DropDownControl _mtGroup;
		private readonly MultiSelectDropDownControl _mtCode;
		private readonly CheckEditExt _showByAditionalQntUnits;
		private readonly CheckEditExt _showSumms;
		private readonly CheckEditExt _showSummsWithVAT;
		private readonly CheckEditExt _showCurrSumms;
		private readonly CheckEditExt _showByDifferentParties;
		private readonly CheckEditExt _detailByStorage;
		private readonly DropDownControl _minQtys;
		private readonly MultiSelectDropDownControl _priceListTypes;
		/// <summary>
		/// Item source of the goods control, shared with MtGroup_EditValueChanged so that choosing
		/// a group narrows the goods list.
		/// </summary>
		private readonly GoodsFilter _goods;

		public DataViewDialog(GoodsTreeViewRemains dataView, bool useParamValues, bool isRefreshMode)
			: base(dataView, null)
		{
			_dataView = dataView;
			_goods = new GoodsFilter(itemType: ItemTypesSE.Goods.Value);
			// The caption reflects the parties switch as it stood when the dialog opened. It does
			// not change when the box is toggled later.
			base.Caption = (_dataView.ShowByDifferentParties ? Common.Resources.MatRepAvailByParties : Common.Resources.MatRepAvail);
			LayoutGroupExt layoutControl = AddHorizontalLayoutGroup(null, LayoutGroupView.Group, "");
			if (!isRefreshMode)
			{
				AddStoreValuesButton(layoutControl);
			}
			_remDate = AddDateControl(layoutControl, "RemDate", CommonResources.DateWord, !useParamValues);
			_remDate.EditValue = (useParamValues ? dataView.RemDate : Settings.HostingEnvironment.CurrentDate);
			AddSpecialDateButton(layoutControl, _remDate);
			DXTabControl tab_control = AddTabControl();
			LayoutGroup tab_control_group = AddTabedGroup(tab_control, CommonResources.General);
			LayoutGroup controlAdding = tab_control_group;
			_storage = AddMultiSelectDropDownControl(controlAdding, "Storage", CommonResources.Storage, new Storages(null, true), !useParamValues);
			_storage.SelectedString = (useParamValues ? _dataView.Storage : string.Empty);
			_mtGroup = AddDropDownControl(tab_control_group, "MTGroup", CommonResources.Group, new GoodsGroups(), !useParamValues);
			_mtGroup.Code = (useParamValues ? _dataView.MTGroup : string.Empty);
			// Handlers are wrapped in SafeEventHandler before being attached, the same way for
			// every subscription in this dialog.
			_mtGroup.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(MtGroup_EditValueChanged).Handler;
			_mtCode = AddMultiSelectDropDownControl(tab_control_group, "MTCode", Common.Resources.MaterialValue, _goods, !useParamValues);
			_mtCode.SelectedString = (useParamValues ? _dataView.MTCode : string.Empty);
			AddLine(tab_control_group);
			_showByAditionalQntUnits = AddBooleanControl(tab_control_group, "ShowByAditionalQntUnits", Common.Resources.ShowALTQUNIT, !useParamValues);
			_showByAditionalQntUnits.IsChecked = (useParamValues ? new bool?(_dataView.ShowByAditionalQntUnits) : ((bool?)false));
			_showSumms = AddBooleanControl(tab_control_group, "ShowSumms", Common.Resources.ShowNCCSumma, !useParamValues);
			_showSumms.IsChecked = (useParamValues ? new bool?(_dataView.ShowSumms) : ((bool?)false));
			_showSummsWithVAT = AddBooleanControl(tab_control_group, "ShowSummsWithVAT", Common.Resources.ShowNCCSummaWithVAT, !useParamValues);
			_showSummsWithVAT.IsChecked = (useParamValues ? new bool?(_dataView.ShowSummsWithVAT) : ((bool?)false));
			_showCurrSumms = AddBooleanControl(tab_control_group, "ShowCurrSumms", string.Format(Common.Resources.ShowCurrSumma, dataView._goodsCurr), !useParamValues);
			_showCurrSumms.IsChecked = (useParamValues ? new bool?(_dataView.ShowCurrSumms) : ((bool?)false));
			_showByDifferentParties = AddBooleanControl(tab_control_group, "ShowByDifferentParties", CommonResources.ByDiffParties, !useParamValues);
			_showByDifferentParties.IsChecked = (useParamValues ? new bool?(_dataView.ShowByDifferentParties) : ((bool?)false));
			// Together with the storage handler below, this keeps one rule: parties on implies
			// storage detail on. Turning parties on checks storage and clears MinQtys. Turning
			// storage off unchecks parties. The handlers do not loop. For example, unchecking
			// storage sets parties to false, and the parties handler then does nothing because
			// parties is not checked.
			_showByDifferentParties.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(ShowByDifferentParties_EditValueChanged).Handler;
			AddLine(tab_control_group);
			_detailByStorage = AddBooleanControl(tab_control_group, "DetailByStorage", Common.Resources.DetailByStorage, !useParamValues);
			_detailByStorage.IsChecked = (useParamValues ? new bool?(_dataView.DetailByStorage) : ((bool?)false));
			_detailByStorage.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(DetailByStorage_EditValueChanged).Handler;
			_minQtys = AddDropDownControl(tab_control_group, "MinQtys", CommonResources.MinQtys, new SmartEnum(typeof(AvailabilityMinQtysSE)), !useParamValues);
			_minQtys.Code = (useParamValues ? _dataView.MinQtys : string.Empty);
			AddLine(tab_control_group);
			// Named arguments are used here because the price type list uses an empty caption for
			// stored values.
			_priceListTypes = AddMultiSelectDropDownControl(tab_control_group, "PriceListTypes", Common.Resources.ShowPricesByPT, new DropDown.PriceTypes(""), storeValue: !useParamValues, captionForStoreValue: "");
			_priceListTypes.SelectedString = (useParamValues ? _dataView.PriceListTypes : string.Empty);
			if (!isRefreshMode)
			{
				AddColumnsSelectionTab(tab_control, tab_control_group, null);
			}
		}

		/// <summary>
		/// Only a real change updates the goods filter. The new value is cast to string, so the
		/// group code becomes the filter.
		/// </summary>
		private void MtGroup_EditValueChanged(object sender, EditValueChangedEventArgs e)
		{
			if (e.OldValue != e.NewValue)
			{
				_goods.Group = (string)e.NewValue;
			}
		}

		/// <summary>
		/// The storage check box is set before MinQtys is cleared. Setting it to true fires the
		/// storage handler, which does nothing for a checked box.
		/// </summary>
		private void ShowByDifferentParties_EditValueChanged(object sender, EditValueChangedEventArgs e)
		{
			if (_showByDifferentParties.IsChecked.HasValue && _showByDifferentParties.IsChecked.Value)
			{
				_detailByStorage.IsChecked = true;
				_minQtys.Code = "";
			}
		}

		private void DetailByStorage_EditValueChanged(object sender, EditValueChangedEventArgs e)
		{
			if (_detailByStorage.IsChecked.HasValue && !_detailByStorage.IsChecked.Value)
			{
				_showByDifferentParties.IsChecked = false;
			}
		}

		/// <summary>
		/// Validity starts from whether the chosen date is in an actual period, and the base
		/// validation runs afterwards. Any exception is passed to the error handler and marks the
		/// dialog invalid instead of propagating.
		/// </summary>
		protected override void DialogValidation(DialogWindowValidationArgs args)
		{
			try
			{
				args.isValid = CheckPeriodForActualness(_remDate.EditValue.Value);
				base.DialogValidation(args);
			}
			catch (Exception e)
			{
				Settings.ErrorHandler(e);
				args.isValid = false;
			}
		}

		/// <summary>
		/// Writes every control back into the view parameters, and the next load reads them. Every
		/// check box and the date editor must hold a value here, because .Value on an empty
		/// nullable throws.
		/// </summary>
		public override void ApplyParams(bool useParamValues, bool isRefreshMode)
		{
			_dataView.RemDate = _remDate.EditValue.Value;
			_dataView.Storage = _storage.SelectedString;
			_dataView.MTGroup = _mtGroup.Code;
			_dataView.MTCode = _mtCode.SelectedString;
			_dataView.ShowByAditionalQntUnits = _showByAditionalQntUnits.IsChecked.Value;
			_dataView.ShowSumms = _showSumms.IsChecked.Value;
			_dataView.ShowSummsWithVAT = _showSummsWithVAT.IsChecked.Value;
			_dataView.ShowCurrSumms = _showCurrSumms.IsChecked.Value;
			_dataView.ShowByDifferentParties = _showByDifferentParties.IsChecked.Value;
			_dataView.DetailByStorage = _detailByStorage.IsChecked.Value;
			_dataView.MinQtys = _minQtys.Code;
			_dataView.PriceListTypes = _priceListTypes.SelectedString;
		}
	}
}
