/*
 * Runs the editing window for a received-services document. It builds the header, supplier and
 * contract, currency, VAT and price-list controls, plus a grid bound to an observable collection
 * of service rows, and it keeps row prices, the document total, the VAT total and the
 * partner-currency amount in step as the user edits. LoadDataToControls copies the persisted rows
 * into the collection and FillDocument copies them back on store, so the collection is the working
 * copy between those two calls. Handlers for currency, VAT type, price list, contract and grid
 * cells recompute rows and end in CalcSummAndSummVAT or CalculatePartSumma, which push the total
 * into the supplier/contract group. A new, unsaved document can be prefilled from a received tax
 * invoice, and a nested result list feeds the group-addition search dialog.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using QuataVik.SME.Common;
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Documents;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.PersistableObject;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.DropDownDataProvider;
using QuataVik.SME.Trade.UI.Helpers;
using CommunityToolkit.Mvvm.ComponentModel;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using MTQntUnitsDropDown = QuataVik.SME.Trade.UI.DropDown.MTQntUnits;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using CommonResources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents
{
	[DocumentWindow(29)]
	public partial class ReceivedServiceWindow : TradeDocumentWindow<ReceivedService>
	{
		/// <summary>
		/// Supplier and contract group. It gets the document total through DocSummaControl and the
		/// converted amount through CalculatePartSumma, and it raises the partner and contract
		/// change events handled below.
		/// </summary>
		private PartnerContractGroupControls _supplierContractContainer;
		protected TextEditExt _invoiceNumber;
		protected ComboBoxEditExt _comment;
		private DropDownControl _owner;
		private DropDownControl _currCode;
		private ExchangeRateControl _currExChngRate;
		private DropDownControl _vatType;
		private DropDownControl _priceListType;
		private DocumentGridControl _receivedServiceGrid;
		private DevExpress.Xpf.Grid.TableView _receivedServiceTableView;
		private BarEditItemExt _filteredSearch;
		/// <summary>
		/// Working copy of the grid rows. The grid's ItemsSource, every total calculation and
		/// FillDocument all read this collection, so rows must be added or removed here rather than
		/// in PO.ReceivedServiceList.
		/// </summary>
		private ObservableCollection<ReceivedServiceSpecificationRow> _receivedServicesList;

		private DocumentGridColumn _servCodeCol;
		private DocumentGridColumn _servNameCol;
		private DocumentGridColumn _unitCodeCol;
		private DocumentGridColumn _unitBriefCol;
		private DocumentGridColumn _quantityCol;
		private DocumentGridColumn _priceCol;
		private DocumentGridColumn _summaCol;
		private DocumentGridColumn _vatCol;

		private PopupCalcEditExt _vatSumma;
		private PopupCalcEditExt _totalSumma;
		/// <summary>
		/// Currency code recorded after the last valid currency change. UpdatePricesForCurr treats
		/// it as the currency the current prices are expressed in.
		/// </summary>
		private string _oldDocCurrCode;
		/// <summary>
		/// Rate and base recorded with _oldDocCurrCode. Both start at 1, so the first
		/// foreign-to-foreign conversion divides by a non-zero base.
		/// </summary>
		private decimal _oldDocCurrExChngRate = 1;
		private decimal _oldDocCurrExChngBase = 1;

		public ReceivedServiceWindow()
		{

		}

		public ReceivedServiceWindow(ReceivedService doc)
			: base(doc)
		{
		}

		/// <summary>
		/// Default window width. The height and the two minimums below give the smallest size the
		/// layout accepts.
		/// </summary>
		protected override double WidthValue
		{
			get { return 700; }
		}

		protected override double HeightValue
		{
			get { return 370; }
		}

		protected override double MinWidthValue
		{
			get { return 620; }
		}

		protected override double MinHeightValue
		{
			get { return 250; }
		}

		/// <summary>
		/// Builds every control and wires every handler. Several handlers read controls that are
		/// created later in this method, so the handlers only become usable once it has finished.
		/// </summary>
		protected override void ConstructUI()
		{
			base.ConstructUI();

			//capsLayoutGroup
			var capsLayoutGroup = AddLayoutGroup();


			_date = AddDateControl(capsLayoutGroup,
				Definition.Fields["DocDate"],
				horizontalAlignment: HorizontalAlignment.Left
			);
			// This handler only warns about an empty or invalid date. Exchange rates are refetched
			// on a currency change and on load, not when the date changes.
			_date.EditValueChanged += new SafeDocumentEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(Date_EditValueChanged, this).Handler;



			_docNum = AddButtonEditControl(capsLayoutGroup, Definition.Fields["DocNum"], 1);
			_docNum.AllowMagicButton = true;
			_docNum.MagicToolTip = CommonResources.DocNextNumbers;
			_docNum.MagicClick += new SafeDocumentEventHandler<MagicClickEventArgs>(DocNum_MagicClick, this).Handler;
			_docNum.EditValueChanged += new SafeDocumentEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(DocNum_EditValueChanged, this).Handler;

			var mainTabControl = AddTabControl();
			var generalLayoutGroup = AddTabbedGroup(mainTabControl, CommonResources.General, "General", "Tab");
			// _currCode and _totalSumma have not been created yet at this call. They are attached
			// to the container further down, once they exist.
			_supplierContractContainer = AddPartnerContractGroupControls(
				generalLayoutGroup,
				(PartnerContractGroupDefinition)Definition.Fields["PartnerContractGroup"],
				_date,
				_currCode,
				_totalSumma,
				null,
				true,
				true);
			// Partner changes only recompute the converted amount. A contract change can also pull
			// in a price type, VAT type and currency from the contract.
			_supplierContractContainer.PartnerCodeEditValueChanged += new SafeDocumentEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(PartnerCodeEditValueChanged, this).Handler;
			_supplierContractContainer.PartnerCodeEditAdditionalValueChanged += new SafeDocumentEventHandler<System.EventArgs>(PartnerCode_EditAdditionalValueChanged, this).Handler;
			_supplierContractContainer.ContractCodeEditValueChanged += new SafeDocumentEventHandler<System.EventArgs>(ContractCodeEditValueChanged, this).Handler;

			_invoiceNumber = AddStringControl(generalLayoutGroup,
				Definition.Fields["InvoiceNumber"],
				horizontalAlignment: HorizontalAlignment.Left
			);
			_comment = AddComboBoxControl(generalLayoutGroup,
				Definition.Fields["Comment"],
				TradeSettings.TradeCacheService.StandardComments.GetCaptionsList()
			);
			_owner = AddDropDownControl(generalLayoutGroup,
				Definition.Fields["Owner"],
				new UsersFilter(),
				horizontalAlignment: HorizontalAlignment.Left
			);
			_owner.CodeWidth = 12;
			_owner.ShowComment = false;
			_owner.InnerCodeEdit.Width = _owner.InnerCodeEdit.MinWidth;
			// For non-admin users, when the parameter denies access to other owners' documents,
			// the whole layout item is collapsed, hiding the caption together with the editor.
			if (!Settings.LoginService.IsAdmin && Settings.ParametersService.DenyAccessToOtherOwnerDocs())
				((LayoutItemWithRequired)_owner.Parent).Visibility = System.Windows.Visibility.Collapsed;

			var priceListGroup = AddTabbedGroup(mainTabControl, CommonResources.ItemList, "PriceList", "Tab");

			var currExChngRateLayoutGroup = AddLayoutGroup(priceListGroup, orientation: Orientation.Horizontal);
			_currCode = AddDropDownControl(currExChngRateLayoutGroup, Definition.Fields["CurrCode"], new Core.UI.DropDowns.Currency(), horizontalAlignment: HorizontalAlignment.Stretch);
			// A currency change asks whether to reprice existing rows, then refreshes the rate and
			// remembers the new currency for the next conversion.
			_currCode.EditValueChanged += new SafeDocumentEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(CurrCode_EditValueChanged, this).Handler;

			// Computed by CalcSummAndSummVAT. SetControlsReadonly makes this control and
			// _totalSumma read-only in every mode except View, which keeps the base settings.
			_vatSumma = AddNumericControl(currExChngRateLayoutGroup, Definition.Fields["SummVAT"], horizontalAlignment: HorizontalAlignment.Right);

			var exchangeRateLayoutGroup = AddLayoutGroup(priceListGroup, orientation: Orientation.Horizontal);
			// Holds Rate and Base separately. Conversions multiply by Rate and divide by Base.
			_currExChngRate = AddExchangeRateControl(exchangeRateLayoutGroup, Definition.Fields["ExchangeRate"], horizontalAlignment: HorizontalAlignment.Left);
			_currExChngRate.EditValueChanged += new SafeDocumentEventHandler<RateEditValueChangedEventArgs>(CurrExChngRate_EditValueChanged, this).Handler;

			_totalSumma = AddNumericControl(exchangeRateLayoutGroup, Definition.Fields["Summ"], horizontalAlignment: HorizontalAlignment.Right);

			_vatType = AddDropDownControl(priceListGroup, Definition.Fields["VATType"], new VATTypes());
			_vatType.EditValueChanged += new SafeDocumentEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(VATType_EditValueChanged, this).Handler;

			_priceListType = AddDropDownControl(priceListGroup, Definition.Fields["PriceType"], new PriceTypes(), horizontalAlignment: HorizontalAlignment.Left);
			_priceListType.EditValueChanged += new SafeDocumentEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(PriceListType_EditValueChanged, this).Handler;

			#region Service List
			_receivedServiceGrid = (DocumentGridControl)AddGrid(
				priceListGroup,
				Definition.Grids["ReceivedServiceList"],
				HorizontalAlignment.Stretch,
				VerticalAlignment.Stretch
			);
			// Duplicating, deleting, dropdown picks and cell edits all recompute the totals. A new
			// blank row does not, because its Summa starts at zero and leaves the totals
			// unchanged.
			_receivedServiceGrid.AddingRow += new SafeDocumentEventHandler<DocumentGridAddingRowEventArgs>(ReceivedServiceGrid_AddingRow, this).Handler;
			_receivedServiceGrid.DuplicatingRow += new SafeDocumentEventHandler<DocumentGridDuplicatingRowEventArgs>(ReceivedServiceGrid_DuplicatingRow, this).Handler;
			_receivedServiceGrid.DeletedRow += new SafeDocumentEventHandler<System.EventArgs>(ReceivedServiceGrid_DeletedRow, this).Handler;
			_receivedServiceGrid.ClickDropDown += new SafeDocumentEventHandler<DocumentGridClickDropDownEventArgs>(ReceivedServiceGrid_ClickDropDown, this).Handler;
			_receivedServiceTableView = _receivedServiceGrid.View;
			_receivedServiceTableView.CellValueChanged += new SafeDocumentEventHandler<DevExpress.Xpf.Grid.CellValueChangedEventArgs>(ReceivedServiceTableView_CellValueChanged, this).Handler;
			_receivedServiceTableView.FocusedRowHandleChanged += new SafeDocumentEventHandler<FocusedRowHandleChangedEventArgs>(ReceivedServiceTableView_FocusedRowHandleChangedEventArgs, this).Handler;							
						
			_receivedServiceGrid.AddRowIndicator();
			// The group-addition button opens FilteredSearchWindow and appends the chosen services
			// to the grid.
			_filteredSearch = _receivedServiceGrid.AddButton("", TradeResources.GroupAddition, TradeResources.GroupAddition, 130);
			_filteredSearch.Click += new SafeDocumentEventHandler<System.Windows.RoutedEventArgs>(FilteredSearch_Click, this).Handler;
			// The service dropdown is filtered to items of the services type.
			_servCodeCol = _receivedServiceGrid.AddDropDownColumn(Definition.Grids["ReceivedServiceList"].Columns["ServCode"], new GoodsFilter(itemType: ItemTypesSE.Services.Value));
			_servCodeCol.Width = 125;
			_servNameCol = _receivedServiceGrid.AddStringColumn(Definition.Grids["ReceivedServiceList"].Columns["ServName"]);
			_servNameCol.ReadOnly = true;
			_servNameCol.Width = 225;
			// Typing into the unit column is turned off. Because isOwnProcessingClickDropDown is
			// true, ReceivedServiceGrid_ClickDropDown supplies the picked unit.
			_unitCodeCol = _receivedServiceGrid.AddDropDownColumn(Definition.Grids["ReceivedServiceList"].Columns["UnitCode"], new DropDown.MTQntUnits(goodCode: "", itemType: ItemTypesSE.Services.Value),
				false, isOwnProcessingClickDropDown: true);
			_unitCodeCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
			_unitBriefCol = _receivedServiceGrid.AddStringColumn(Definition.Grids["ReceivedServiceList"].Columns["UnitBrief"]);
			_unitBriefCol.ReadOnly = true;
			_unitBriefCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
			_quantityCol = _receivedServiceGrid.AddNumberColumn(Definition.Grids["ReceivedServiceList"].Columns["Quantity"]);
			_quantityCol.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
			// Price cannot be edited in the grid. It is filled from the price list, derived from
			// an edited Summa, or converted on currency and VAT-type changes.
			_priceCol = _receivedServiceGrid.AddNumberColumn(Definition.Grids["ReceivedServiceList"].Columns["Price"]);
			_priceCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
			// Editing Summa back-computes Price in the cell handler. ChangedCurrCodeOrDate swaps
			// the Price and Summa headers to the FC captions for non-AMD currencies.
			_summaCol = _receivedServiceGrid.AddNumberColumn(Definition.Grids["ReceivedServiceList"].Columns["Summa"]); // for FC
			_summaCol.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
			// The VAT flag column is shown only while the VAT type is "1" or "2", as set by
			// VATType_EditValueChangedForLoad.
			_vatCol = _receivedServiceGrid.AddBooleanColumn(Definition.Grids["ReceivedServiceList"].Columns["VAT"]);
			_vatCol.Width = 45;

			_receivedServicesList = new ObservableCollection<ReceivedServiceSpecificationRow>();
			#endregion

			// The container needs these two controls to read the document total and currency.
			// Until this assignment it holds the null values passed in above.
			_supplierContractContainer.DocSummaControl = _totalSumma;
			_supplierContractContainer.DocCurrCodeControl = _currCode;
			// Every grid column gets sorting and checked-list filtering, including the columns
			// added above with their own settings.
			foreach (GridColumn col in _receivedServiceGrid.Grid.Columns)
			{
				col.AllowSorting = DevExpress.Utils.DefaultBoolean.True;
				col.AllowColumnFiltering = DevExpress.Utils.DefaultBoolean.True;
				col.FilterPopupMode = FilterPopupMode.CheckedList;
			}
		}

		/// <summary>
		/// Fills defaults for a new document. The date is set only when there is no base document,
		/// because CreateBasedOnDoc takes the date from the base invoice.
		/// </summary>
		protected override void OnNew()
		{
			base.OnNew();

			_owner.Code = Settings.LoginService.UserName;

			if (PO.BaseISN == Guid.Empty)
				_date.EditValue = Settings.HostingEnvironment.CurrentDate;

			// In Copy mode every value comes from the copied document, so none of these defaults
			// apply there.
			if (_viewMode != WindowViewMode.Copy)
			{
				// установка значения по умолчанию только при условии если это не копирование в другую базу
				_currCode.Code = "AMD";
				// The default buying price type is skipped when a base document exists, because
				// the rows are then built from that document.
				if (string.IsNullOrWhiteSpace(_priceListType.Code) && _baseDocument == null)
					_priceListType.Code = Settings.ParametersService.DefaultBuyingPrice();
				if (string.IsNullOrWhiteSpace(_vatType.Code) && !string.IsNullOrWhiteSpace(Settings.ParametersService.VATType()))
					_vatType.Code = Settings.ParametersService.VATType();

				var defaultSupplier = Settings.ParametersService.DefaultSupplier();
				// The default supplier is applied only when no partner is set and the partner
				// cache marks it as a supplier. A missing cache entry leaves the partner empty.
				if (string.IsNullOrWhiteSpace(_supplierContractContainer.PartnerCode.Code) && !string.IsNullOrWhiteSpace(defaultSupplier))
				{
					var partnerCacheRow = TradeSettings.TradeCacheService.Partner.GetItem(defaultSupplier, false);
					if (partnerCacheRow != null && partnerCacheRow.Supplier)
						_supplierContractContainer.PartnerCode.Code = defaultSupplier;
				}
			}
		}

		/// <summary>
		/// After a save-and-new, the rows are cleared and the totals recomputed so the header shows
		/// zeros. The owner is reset and the partner debt remainder recalculated for the new
		/// document.
		/// </summary>
		protected override void OnNewAfterSave()
		{
			base.OnNewAfterSave();
			_receivedServicesList.Clear();
			_owner.Code = Settings.LoginService.UserName;
			CalcSummAndSummVAT();

			_supplierContractContainer.CalculatePartDebtRem();
		}

		protected override void OnEdit()
		{
			base.OnEdit();
			// When an existing document is opened, focus goes to the document number.
			_setFocusOnActivation = _docNum;

			_supplierContractContainer.CalculatePartDebtRem();
		}

		/// <summary>
		/// The order matters. BaseDocument is loaded first because CreateBasedOnDoc reads it, the
		/// rate is refreshed before the rows are shown, and the rows exist before the VAT column
		/// visibility and the converted amount are set.
		/// </summary>
		protected override void LoadDataToControls()
		{
			base.LoadDataToControls();

			_baseISN = PO.BaseISN;
			if (_baseISN == Guid.Empty)
				BaseDocument = null;
			else
				BaseDocument = Settings.DocumentService.Load(_baseISN);

			ChangedCurrCodeOrDate();

			_receivedServicesList.Clear();
			// Each persisted row is copied field by field into a grid row, so grid edits leave PO
			// untouched until FillDocument copies them back. UnitCode is set before UnitBrief, so
			// the stored brief replaces the one OnUnitCodeChanged looks up.
			foreach (ReceivedService.ReceivedServiceSpecificationRow receivedService in PO.ReceivedServiceList)
			{
				var row = new ReceivedServiceSpecificationRow
				{
					ServCode = receivedService.ServCode,
					ServName = receivedService.ServName,
					ServID = receivedService.ServID,
					Quantity = receivedService.Quantity,
					Price = receivedService.Price,
					PriceVAT = receivedService.PriceVAT,
					VAT = receivedService.VAT,
					Summa = receivedService.Summa,
					RowNum = receivedService.RowNum,
					FullName = receivedService.FullName,
					UnitCode = receivedService.UnitCode,
					UnitBrief = receivedService.UnitBrief,
					UnitFraction = receivedService.UnitFraction
				};
				_receivedServicesList.Add(row);
			}
			_receivedServiceGrid.ItemsSource = _receivedServicesList;

			// Prefilling from the base document happens only for a document that is not yet stored
			// and is not a copy. It replaces the rows just loaded.
			if (_baseISN != Guid.Empty && !StoredInDb && _viewMode != WindowViewMode.Copy)
				CreateBasedOnDoc();

			_supplierContractContainer.ValueChangedForLoadDoc();

			// Only the VAT column visibility is set here. VATTypeValidate is not called, so loaded
			// prices are not converted.
			VATType_EditValueChangedForLoad();

			CalculatePartSumma();

			// Same values as in SetReportBarButtonsProperties: the journal opens on this
			// document's type and a one-day range at its date, with this document selected.
			_barButtonJumpTo.PropertyWithValues = new List<PropertyWithValue>(4)
			{
				new PropertyWithValue("DocTypeParam", PO.POType.ToString()),
				new PropertyWithValue("StartDate", PO.DocDate.ToString()),
				new PropertyWithValue("EndDate", PO.DocDate.ToString()),
				new PropertyWithValue("SelectedRowDocISN", PO.ISN.ToString())
			};
		}

		/// <summary>
		/// Outside View mode the totals stay read-only. notReadonly is true for new or copied
		/// documents and for drafts or deleted ones. For example, Edit on a document in any other
		/// state gives false, which locks the date, currency, rate, VAT type, price type and grid.
		/// </summary>
		protected override void SetControlsReadonly()
		{
			base.SetControlsReadonly();
			if (_viewMode == WindowViewMode.View)
				return;
			_vatSumma.IsReadOnly = true;
			_totalSumma.IsReadOnly = true;

			bool notReadonly = _viewMode != WindowViewMode.Edit ||
				PO.State == DocumentStateSE.Draft.Value || PO.State == DocumentStateSE.Deleted.Value;

			_date.IsReadOnly = !notReadonly;
			_currCode.IsReadOnly = !notReadonly;
			// The rate is also locked for AMD, whose rate ChangedCurrCodeOrDate fixes at 1/1.
			_currExChngRate.IsReadOnly = !notReadonly || _currCode.Code == "AMD";
			_vatType.IsReadOnly = !notReadonly;
			_priceListType.IsReadOnly = !notReadonly;
			_receivedServiceGrid.IsReadOnly = !notReadonly;
		}


		/// <summary>
		/// Sums row Summa values. For VAT types "1" and "2" it adds each row's VAT from
		/// CalcVATAmountByType, using the row's VAT flag. Type "1" puts VAT on top of the total,
		/// while type "2" keeps the total equal to the sum. For example, with rows of 100 and 50
		/// and a helper returning 20 and 10, type "1" gives a total of 180 and type "2" gives 150,
		/// both with VAT 30.
		/// </summary>
		private void CalcSummAndSummVAT()
		{
			decimal vatAmount = 0;
			decimal totalSum = 0;
			if (_vatType.Code.Trim().InList("1", "2"))
			{
				foreach (var item in _receivedServicesList)
				{
					vatAmount += Helpers.PriceHelper.CalcVATAmountByType(item.Summa, _vatType.Code, item.VAT);
					totalSum += item.Summa;
				}

				_vatSumma.EditValue = vatAmount;
				_totalSumma.EditValue = totalSum;

				if (_vatType.Code.Trim() == "1")
					_totalSumma.EditValue = (decimal)_totalSumma.EditValue + (decimal)_vatSumma.EditValue;
			}
			else
			{
				foreach (var item in _receivedServicesList)
					totalSum += item.Summa;
				_totalSumma.EditValue = totalSum;
				_vatSumma.EditValue = 0.0m;
			}

			// Every total recalculation ends by refreshing the converted amount passed to the
			// supplier/contract group.
			CalculatePartSumma();
		}

		/// <summary>
		/// Converts the document total as total × Rate / Base, rounded to 2 places. For example,
		/// 250 at rate 480.5 and base 1 gives 120125.00. A base of 0 passes the total through
		/// unconverted.
		/// </summary>
		private void CalculatePartSumma()
		{
			decimal value = _totalSumma.Value;
			if (_currExChngRate.Base != 0)
				value = (_totalSumma.Value * _currExChngRate.Rate / _currExChngRate.Base).RoundAs(2);
			_supplierContractContainer.CalculatePartSumma(value);
		}

		/// <summary>
		/// Shows or hides the VAT column first, then converts the row prices from the previous VAT
		/// type to the new one.
		/// </summary>
		private void VATType_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
		{
			VATType_EditValueChangedForLoad();
			VATTypeValidate((string)e.OldValue, _vatType.Code);
		}

		/// <summary>
		/// Used on load as well, where only the column visibility and the VAT total may change,
		/// never the prices.
		/// </summary>
		private void VATType_EditValueChangedForLoad()
		{
			bool vatColumnEnable = _vatType.Code.InList("1", "2");
			_vatCol.Visible = vatColumnEnable;
			_vatCol.ShowInColumnChooser = vatColumnEnable;

			if (!vatColumnEnable)
				_vatSumma.EditValue = 0m;
		}

		/// <summary>
		/// Moves row prices between the VAT groups "1", "2", "3" and "4". Moving to "1" from "3" or
		/// "4" keeps the prices and adds VAT on top. Moving to "1" from anything else strips the
		/// old type's VAT from Price. Moving to "2" adds VAT into Price. Moving to "3" or "4" from
		/// "2" strips VAT out of Price. Pairs not listed, and an empty grid, leave the rows alone
		/// and only refresh the converted amount.
		/// </summary>
		private void VATTypeValidate(string vatTypeOldValue, string vatTypeNewValue)
		{
			decimal vatAmount = 0;
			decimal totalSum = 0;
			if (_receivedServicesList.Count > 0)
			{
				if (vatTypeNewValue == "1")
				{
					if (vatTypeOldValue == "3" || vatTypeOldValue == "4")
					{
						foreach (var item in _receivedServicesList)
						{
							// The new type is passed as "1", so VAT is computed on the net Summa
							// and added to the total below.
							vatAmount += Helpers.PriceHelper.CalcVATAmountByType(item.Summa, "1", item.VAT);
							totalSum += item.Summa;
						}
					}
					else
					{
						foreach (var item in _receivedServicesList)
						{
							// Removes the VAT part that the old type included, then rebuilds Summa
							// from the net price.
							item.Price -= Helpers.PriceHelper.CalcVATAmountByType(item.Price, vatTypeOldValue, item.VAT);
							item.Summa = Helpers.PriceHelper.CalculateSum(item.Price, item.Quantity);
							vatAmount += Helpers.PriceHelper.CalcVATAmountByType(item.Summa, "1", item.VAT);
							totalSum += item.Summa;
						}
					}

					_vatSumma.EditValue = vatAmount;
					_totalSumma.EditValue = totalSum + vatAmount;
				}
				else if (vatTypeNewValue == "2")
				{
					if (vatTypeOldValue == "3" || vatTypeOldValue == "4")
					{
						foreach (var item in _receivedServicesList)
						{
							// VAT is taken from the net Summa before Price is raised, so the VAT
							// total matches what type "1" would show, while the total already
							// includes it.
							vatAmount += Helpers.PriceHelper.CalcVATAmountByType(item.Summa, "1", item.VAT);
							item.Price += Helpers.PriceHelper.CalcVATAmountByType(item.Price, "1", item.VAT);
							item.Summa = Helpers.PriceHelper.CalculateSum(item.Price, item.Quantity);
							totalSum += item.Summa;
						}
						_vatSumma.EditValue = vatAmount;
						_totalSumma.EditValue = totalSum;
					}
					else if (vatTypeOldValue == "1")
					{
						foreach (var item in _receivedServicesList)
						{
							vatAmount += Helpers.PriceHelper.CalcVATAmountByType(item.Summa, "1", item.VAT);
							item.Price += Helpers.PriceHelper.CalcVATAmountByType(item.Price, "1", item.VAT);
							item.Summa = Helpers.PriceHelper.CalculateSum(item.Price, item.Quantity);
							totalSum += item.Summa;
						}
						_vatSumma.EditValue = vatAmount;
						_totalSumma.EditValue = totalSum;
					}
				}
				else if (vatTypeNewValue.InList("3", "4"))
				{
					if (vatTypeOldValue == "2")
					{
						foreach (var item in _receivedServicesList)
						{
							// Here vatTypeOldValue is always "2", so the VAT included under type
							// "2" is stripped and the VAT total becomes zero.
							item.Price -= Helpers.PriceHelper.CalcVATAmountByType(item.Price, vatTypeOldValue, item.VAT);
							item.Summa = Helpers.PriceHelper.CalculateSum(item.Price, item.Quantity);
							totalSum += item.Summa;
						}
						_vatSumma.EditValue = 0.0M;
						_totalSumma.EditValue = totalSum;
					}
					else if (vatTypeOldValue == "1")
					{
						// Type "1" prices are already net, so only the totals change.
						foreach (var item in _receivedServicesList)
							totalSum += item.Summa;
						_vatSumma.EditValue = 0.0M;
						_totalSumma.EditValue = totalSum;
					}
				}
			}

			CalculatePartSumma();
		}

		private void ReceivedServiceGrid_AddingRow(object sender, DocumentGridAddingRowEventArgs e)
		{
			// A new row gets its VAT flag on only when the current VAT type carries VAT. Its index
			// is returned so the grid can focus it.
			_receivedServicesList.Add(new ReceivedServiceSpecificationRow
			{
				VAT = _vatType.Code.InList("1", "2")
			});
			e.RowNumber = _receivedServicesList.Count - 1;
		}

		/// <summary>
		/// The clone is appended at the end of the list, not next to the source row, and the totals
		/// are recomputed because the copy carries the source's Summa.
		/// </summary>
		private void ReceivedServiceGrid_DuplicatingRow(object sender, DocumentGridDuplicatingRowEventArgs e)
		{
			ReceivedServiceSpecificationRow duplicateRow = (ReceivedServiceSpecificationRow)_receivedServiceGrid.Grid.GetRow(e.RowHandle);
			if (duplicateRow != null)
			{
				var newRow = new ReceivedServiceSpecificationRow();
				duplicateRow.Clone(newRow);
				_receivedServicesList.Add(newRow);
				e.NewRowNumber = _receivedServicesList.Count - 1;
				CalcSummAndSummVAT();
			}
		}

		private void ReceivedServiceGrid_DeletedRow(object sender, System.EventArgs e)
		{
			CalcSummAndSummVAT();
		}

		/// <summary>
		/// A valid, non-empty price type triggers repricing. If the document already has a total,
		/// the user must confirm. With a zero total it reprices without asking and first adopts the
		/// price list's own VAT type.
		/// </summary>
		private void PriceListType_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
		{
			bool update = false;

			if (!string.IsNullOrWhiteSpace(_priceListType.Code) && _priceListType.DoValidate())
			{
				if (_totalSumma.Value != 0)
				{
					if (MessageBox.Show(TradeResources.ValidateChangePrices, Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
						update = true;
				}
				else
				{
					update = true;
					if (Helpers.PriceHelper.GetPriceListRowVATType(_priceListType.Code, out var priceTypeVATType, out var priceTypeCurrCode))
						_vatType.Code = priceTypeVATType;
				}
			}

			if (update)
			{
				// After repricing, the prices are in the price list's VAT basis. When that differs
				// from the document's VAT type, VATTypeValidate converts them, with the list's
				// type playing the old value.
				UpdateReceivedServicePrices(_date.EditValue.Value, _priceListType.Code, _currExChngRate.Rate, _currExChngRate.Base);
				Helpers.PriceHelper.GetPriceListRowVATType(_priceListType.Code, out var priceTypeVATType, out var priceTypeCurrCode);
				if (priceTypeVATType != _vatType.Code)
					VATTypeValidate(priceTypeVATType, _vatType.Code);
				CalcSummAndSummVAT();
			}
		}

		/// <summary>
		/// Reloads each row's price from the price list for the row's service and unit at the
		/// document date, then rebuilds Summa. An empty grid makes no service calls.
		/// </summary>
		private void UpdateReceivedServicePrices(DateOnly docDate, string priceListType, decimal currRate, decimal currBase)
		{
			if (_receivedServicesList.Count == 0)
				return;
			Helpers.PriceHelper.GetPriceListRowVATType(priceListType, out var priceTypeVATType, out var priceTypeCurrCode);
			// The price list's own currency rate is fetched only for non-AMD lists and kept in
			// _exchangeRate for the third branch below.
			if (priceTypeCurrCode != "AMD")
				_exchangeRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(priceTypeCurrCode, docDate);
			foreach (var item in _receivedServicesList)
			{
				if (item.ServID == -1)
					return;
				PricesDataProvider.DataRow priceTypeValue = TradeSettings.CreateTradeClient().CommonServices.GetPrice(priceListType, item.ServID, item.UnitCode, docDate, "");
				// Same currency: the list price is used as is. AMD list: price / Rate × Base, for
				// example 9610 / 480.5 × 1 = 20.00. Other currency: first into AMD with the list
				// currency's rate, then into the document currency, for example 10 × 520 / 1 =
				// 5200, and 5200 / 480.5 = 10.82.
				if (priceTypeCurrCode == _currCode.Code)
					item.Price = priceTypeValue.Price;
				else if (priceTypeCurrCode == "AMD")
					item.Price = (priceTypeValue.Price / currRate * currBase).RoundAs(2);
				else
					item.Price = ((priceTypeValue.Price * _exchangeRate.Rate / _exchangeRate.Base) / currRate * currBase).RoundAs(2);
				item.Summa = Helpers.PriceHelper.CalculateSum(item.Price, item.Quantity);
			}
		}


		/// <summary>
		/// Handles only the unit column. The totals are recomputed for every click, even when
		/// nothing was picked.
		/// </summary>
		private void ReceivedServiceGrid_ClickDropDown(object sender, DocumentGridClickDropDownEventArgs e)
		{
			ReceivedServiceSpecificationRow receivedServiceSpecificationRow = (ReceivedServiceSpecificationRow)_receivedServiceGrid.Grid.GetRow(e.RowHandle);
			if (receivedServiceSpecificationRow == null)
				return;

			if (e.Column == _unitCodeCol)
			{
				// With a service code, the browser lists that service's units, and the picked
				// value becomes the cell's new value.
				if (!string.IsNullOrWhiteSpace(receivedServiceSpecificationRow.ServCode))
				{
					var droptableViewMTQntUnits = new MTQntUnitsDropDown(receivedServiceSpecificationRow.ServCode, false, false, "", "0", true);
					var browserWindow = new ModalBrowser(droptableViewMTQntUnits, false, true)
					{
						LookUpValue = e.Value,
						Owner = e.Owner,
						Left = e.Left,
						Top = e.Top
					};
					if (browserWindow.Show())
						e.NewValue = droptableViewMTQntUnits.ValueMember(browserWindow.SelectedRowIndex);
				}
				else
				{
					// Without a service code, the column's current unit view is used, and the
					// picked row's MTID becomes ServID. The service code, name and VAT flag are
					// then filled from the material cache, so picking a unit also picks its
					// service.
					var modalBrowser = new ModalBrowser(_unitCodeCol.DataView, false, true)
					{
						LookUpValue = e.Value,
						Owner = e.Owner,
						Left = e.Left,
						Top = e.Top
					};
					if (modalBrowser.Show())
					{
						e.NewValue = _unitCodeCol.DataView.ValueMember(modalBrowser.SelectedRowIndex);
						var mtQntUnitRow = (MTQntUnitDataProvider.DataRow.Key)_unitCodeCol.DataView.KeyMember(modalBrowser.SelectedRowIndex);
						receivedServiceSpecificationRow.ServID = mtQntUnitRow.MTID;
			
						var material = TradeSettings.TradeCacheService.Material.GetItemById(receivedServiceSpecificationRow.ServID, false);
						if (material != null)
						{
							receivedServiceSpecificationRow.ServCode = material.MTCode;
							receivedServiceSpecificationRow.ServName = material.Caption;
							receivedServiceSpecificationRow.VAT = material.VAT;							
						}
					}
				}
			}
			CalcSummAndSummVAT();
		}


		/// <summary>
		/// Dispatches on the edited column. The previous value is kept as text because a unit
		/// change converts the price from the old unit to the new one.
		/// </summary>
		private void ReceivedServiceTableView_CellValueChanged(object sender, DevExpress.Xpf.Grid.CellValueChangedEventArgs e)
		{
			ReceivedServiceSpecificationRow receivedServiceSpecificationRow = (ReceivedServiceSpecificationRow)_receivedServiceGrid.Grid.GetRow(e.RowHandle);
			if (receivedServiceSpecificationRow == null)
				return;

			string oldStr = string.Empty;
			if (e.OldValue != null)
				oldStr = e.OldValue.ToString();

			if (e.Column == _servCodeCol)
			{
				try
				{
					// A cleared service code resets the row's identity and unit fields but keeps
					// its quantity and price.
					if (e.Value == null)
					{
						receivedServiceSpecificationRow.ServID = -1;
						receivedServiceSpecificationRow.ServName = "";
						receivedServiceSpecificationRow.UnitCode = "";
						receivedServiceSpecificationRow.UnitBrief = "";
					}
					else
					{
						string valueStr = e.Value.ToString();
						if (!string.IsNullOrWhiteSpace(valueStr))
						{
							// The lookup's true argument and the service call may throw. Any
							// failure lands in the catch below, which clears the row.
							MaterialCacheRow materialCacheRow = TradeSettings.TradeCacheService.Material.GetItem(valueStr, true);
							receivedServiceSpecificationRow.ServID = materialCacheRow.Id;
							receivedServiceSpecificationRow.ServName = materialCacheRow.Caption;
							// The unit comes first from the price list at the document date,
							// falling back to the material's own unit. The price is then read for
							// that unit, VAT type and currency.
							receivedServiceSpecificationRow.UnitCode = TradeSettings.CreateTradeClient().CommonServices.GetMTQntUnitByMTIDPriceTypeAndDocDate(receivedServiceSpecificationRow.ServID, _priceListType.Code, _date.EditValue.Value);
							if (string.IsNullOrWhiteSpace(receivedServiceSpecificationRow.UnitCode))
								receivedServiceSpecificationRow.UnitCode = materialCacheRow.Unit;
							_unitCodeCol.DataView = new MTQntUnitsDropDown(receivedServiceSpecificationRow.ServCode, false, false, "", "0", true);
							receivedServiceSpecificationRow.VAT = materialCacheRow.VAT;

							receivedServiceSpecificationRow.Price = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(_priceListType.Code, _vatType.Code,
								receivedServiceSpecificationRow.ServID, receivedServiceSpecificationRow.UnitCode, _date.EditValue.Value, _currCode.Code);
							receivedServiceSpecificationRow.Summa = Helpers.PriceHelper.CalculateSum(receivedServiceSpecificationRow.Price, receivedServiceSpecificationRow.Quantity);
						}
						else
						{
							// A blank code is routed into the catch, which clears the row without
							// reporting an error.
							throw new Exception();
						}
					}
				}
				catch (Exception ex)
				{
					// The row is fully reset, including quantity, price and VAT flag. Only a
					// non-blank code that failed to resolve is reported to the user.
					receivedServiceSpecificationRow.ServName = "";
					receivedServiceSpecificationRow.ServID = -1;
					receivedServiceSpecificationRow.UnitCode = "";
					receivedServiceSpecificationRow.UnitBrief = "";
					receivedServiceSpecificationRow.Quantity = 0;
					receivedServiceSpecificationRow.Price = 0;
					receivedServiceSpecificationRow.VAT = false;

					if (e.Value != null && !string.IsNullOrWhiteSpace(e.Value.ToString()))
						Settings.ErrorHandler(ex);
				}
			}
			else if (e.Column == _unitCodeCol)
			{
				try
				{
					if (e.Value != null && !string.IsNullOrWhiteSpace(e.Value.ToString()))
					{
						// Without a price list, the existing price is converted from the old unit
						// to the new one. With a price list, the list price is used unless it is
						// 0, in which case the conversion is used instead.
						if (string.IsNullOrWhiteSpace(_priceListType.Code))
						{
							receivedServiceSpecificationRow.Price = Helpers.PriceHelper.GetPriceForUnit(oldStr, e.Value.ToString(), receivedServiceSpecificationRow.Price, receivedServiceSpecificationRow.ServCode);
						}
						else
						{
							decimal defaultPrice = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(_priceListType.Code, _vatType.Code,
								receivedServiceSpecificationRow.ServID, e.Value.ToString(), _date.EditValue.Value, _currCode.Code);
							if (defaultPrice != 0)
								receivedServiceSpecificationRow.Price = defaultPrice;
							else
								receivedServiceSpecificationRow.Price = Helpers.PriceHelper.GetPriceForUnit(oldStr, e.Value.ToString(), receivedServiceSpecificationRow.Price, receivedServiceSpecificationRow.ServCode);
						}
					}
				}
				catch (Exception ex)
				{
					Settings.ErrorHandler(ex);
				}
			}
			else if (e.Column == _quantityCol)
			{
				// Uses the newly entered quantity from the event. For example, 3 × 12.34 = 37.02.
				receivedServiceSpecificationRow.Summa = (Convert.ToDecimal(e.Value) * receivedServiceSpecificationRow.Price).RoundAs(2);
			}
			else if (e.Column == _priceCol)
			{
				receivedServiceSpecificationRow.Summa = (Convert.ToDecimal(e.Value) * receivedServiceSpecificationRow.Quantity).RoundAs(2);
			}
			else if (e.Column == _summaCol)
			{
				// Back-computes Price from the edited sum, for example 100 / 3 = 33.33. With a
				// quantity of 0, Price is left unchanged.
				if (receivedServiceSpecificationRow.Quantity != 0)
					receivedServiceSpecificationRow.Price = (Convert.ToDecimal(e.Value) / receivedServiceSpecificationRow.Quantity).RoundAs(2);
			}

			CalcSummAndSummVAT();
		}

		/// <summary>
		/// The order matters. The prompt comes first, ChangedCurrCodeOrDate then puts the new rate
		/// into the control, UpdatePricesForCurr converts from the recorded old values, and only
		/// then are the new code and rate recorded for the next change.
		/// </summary>
		private void CurrCode_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
		{
			bool update = false;

			// No prompt and no repricing while the total is zero or the new code is empty or
			// invalid.
			if (_totalSumma.Value != 0 && !string.IsNullOrWhiteSpace(_currCode.Code) && _currCode.DoValidate())
			{
				if (MessageBox.Show(TradeResources.ValidateChangePrices, Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
					update = true;
			}
			ChangedCurrCodeOrDate();
			if (update)
				UpdatePricesForCurr();

			if (!string.IsNullOrWhiteSpace(_currCode.Code) && _currCode.DoValidate())
			{
				_oldDocCurrCode = _currCode.Code;
				_oldDocCurrExChngRate = _currExChngRate.Rate;
				_oldDocCurrExChngBase = _currExChngRate.Base;
			}
		}

		/// <summary>
		/// An empty, invalid or AMD currency fixes the rate at 1/1, locks it and uses plain
		/// headers. Otherwise the rate is editable only for unsaved, draft or deleted documents,
		/// the headers switch to FC, and the rate is fetched for the currency and document date.
		/// </summary>
		private void ChangedCurrCodeOrDate()
		{
			if (string.IsNullOrWhiteSpace(_currCode.Code) || _currCode.Code == "AMD" || !_currCode.DoValidate())
			{
				_currExChngRate.IsReadOnly = true;
				_priceCol.Header = CommonResources.Price;
				_summaCol.Header = CommonResources.Summa;
				_currExChngRate.Rate = 1;
				_currExChngRate.Base = 1;
			}
			else
			{
				_currExChngRate.IsReadOnly = PO.StoredInDb && (PO.State != DocumentStateSE.Draft.Value && PO.State != DocumentStateSE.Deleted.Value);

				_priceCol.Header = CommonResources.FCPrice;
				_summaCol.Header = CommonResources.FCSumma;

				try
				{
					if (_date.DoValidate())
					{
						ExchangeRate ratesData = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code, _date.EditValue.Value);
						_currExChngRate.Rate = ratesData.Rate;
						_currExChngRate.Base = ratesData.Base;
					}
					else
						throw new ASException(CommonResources.ValidateEmptyDate);
				}
				catch (Exception exc)
				{
					Settings.ErrorHandler(exc);
				}
			}

			_currExChngRate.DoValidate();
		}

		private void Date_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
		{
			if (!_date.DoValidate() || !_date.EditValue.HasValue)
			{
				// Focus returns to the date before the warning so the user lands on the field to
				// correct.
				_date.SetFocus(true);
				MessageBox.Show(CommonResources.ValidateEmptyDate, Settings.ProgramName,
					MessageBoxButton.OK, MessageBoxImage.Warning);
			}
		}

		/// <summary>
		/// A manually edited rate refreshes only the converted amount. Row prices are not
		/// converted.
		/// </summary>
		private void CurrExChngRate_EditValueChanged(object sender, RateEditValueChangedEventArgs e)
		{
			if (_currExChngRate.DoValidate())
				CalculatePartSumma();
		}

		/// <summary>
		/// Converts every row price from the recorded old currency into the current one, then
		/// rebuilds Summa and the totals. A zero new rate, or a zero old base, leaves that row's
		/// price as it was.
		/// </summary>
		private void UpdatePricesForCurr()
		{
			foreach (var item in _receivedServicesList)
			{
				// From AMD: price / Rate × Base, for example 4805 / 480.5 × 1 = 10.00.
				if (_oldDocCurrCode == "AMD")
				{
					// AMD -> FC
					if (_currExChngRate.Rate != 0)
						item.Price = (item.Price / _currExChngRate.Rate * _currExChngRate.Base).RoundAs(2);
				}
				else
				{
					// FC -> FC || FC -> AMD
					if (_currExChngRate.Rate != 0 && _oldDocCurrExChngBase != 0)
						item.Price = (item.Price * _oldDocCurrExChngRate / _oldDocCurrExChngBase / _currExChngRate.Rate * _currExChngRate.Base).RoundAs(2);
				}
				item.Summa = Helpers.PriceHelper.CalculateSum(item.Price, item.Quantity);
			}
			CalcSummAndSummVAT();
		}

		/// <summary>
		/// Rebuilds the unit dropdown for the focused row's service, so the unit list matches the
		/// row being edited.
		/// </summary>
		private void ReceivedServiceTableView_FocusedRowHandleChangedEventArgs(object sender, FocusedRowHandleChangedEventArgs e)
		{
			int rowHandle = _receivedServiceTableView.FocusedRowHandle;
			ReceivedServiceSpecificationRow receivedServiceSpecificationRow = (ReceivedServiceSpecificationRow)_receivedServiceGrid.Grid.GetRow(rowHandle);
			if (receivedServiceSpecificationRow != null)
				ChangeColumnAdditonalView(receivedServiceSpecificationRow.ServCode);
		}

		/// <summary>
		///изменение выпадающего списка согласно выбранного объекта
		/// </summary>
		/// <param name="code">код объекта</param>
		private void ChangeColumnAdditonalView(string code)
		{
			// The no-code path in ReceivedServiceGrid_ClickDropDown reads its selected key from
			// this view.
			_unitCodeCol.DataView = new MTQntUnitsDropDown(code, false, false, "", ItemTypesSE.Services.Value, true);
		}	

		/// <summary>
		/// On confirmation, each basket row gets the price list's unit for the document date when
		/// one exists, and a price for the current price list, VAT type and currency. The rows are
		/// then appended and the totals recomputed.
		/// </summary>
		private void FilteredSearch_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			var filteredSearch = new FilteredSearchWindow(new FilteredSearch()
			{
				FilterDataView = new GoodsGroups(true, true),
				SearchDataView = new GoodsFilter(true, ItemTypesSE.Services.Value, "", false, "", true, ""),
				ResultsList = new ReceivedServicesFilteredSearchList()
			}, this, false);
			bool? dialogResult = filteredSearch.ShowDialog();
			if (dialogResult.HasValue && dialogResult.Value)
			{
				var tradeClient = TradeSettings.CreateTradeClient();
				foreach (ReceivedServiceSpecificationRow item in filteredSearch.BasketResult)
				{
					string unitCode = tradeClient.CommonServices.GetMTQntUnitByMTIDPriceTypeAndDocDate(item.ServID, _priceListType.Code, _date.EditValue.Value);
					if (!string.IsNullOrWhiteSpace(unitCode))
						item.UnitCode = unitCode;
					item.Price = tradeClient.CommonServices.GetPriceForGivenPriceListAndVATType(_priceListType.Code, _vatType.Code, item.ServID, item.UnitCode, _date.EditValue.Value, _currCode.Code);
					_receivedServicesList.Add(item);
				}
				CalcSummAndSummVAT();
			}
		}

		/// <summary>
		/// Partner changes only recompute the converted amount.
		/// </summary>
		private void PartnerCodeEditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
		{
			CalculatePartSumma();
		}

		private void PartnerCode_EditAdditionalValueChanged(object sender, System.EventArgs e)
		{
			CalculatePartSumma();
		}

		/// <summary>
		/// Takes the price type from the contract only when the grid is empty or no price type is
		/// set. The VAT type and currency are taken as well only when the grid is empty, so
		/// existing rows keep their basis.
		/// </summary>
		private void ContractCodeEditValueChanged(object sender, System.EventArgs e)
		{
			if (_receivedServicesList.Count == 0 || string.IsNullOrWhiteSpace(_priceListType.Code))
			{
				if (!string.IsNullOrWhiteSpace(_supplierContractContainer.Contract.Code) && _supplierContractContainer.Contract.DoValidate())
				{
					var contract = TradeSettings.TradeCacheService.Partner.GetContract(_supplierContractContainer.PartnerCode.Code, _supplierContractContainer.Contract.Code);
					if (contract != null && !string.IsNullOrWhiteSpace(contract.PriceType))
					{
						_priceListType.Code = contract.PriceType;
						if (_receivedServicesList.Count == 0)
						{
							if (Helpers.PriceHelper.GetPriceListRowVATType(contract.PriceType, out var priceTypeVATType, out var priceTypeCurrCode))
								_vatType.Code = priceTypeVATType;
							_currCode.Code = contract.CurrCode;
						}
					}
				}
			}
			CalculatePartSumma();
		}

		/// <summary>
		/// Adds the jump-to button and the journals sub-menu created in AddItemsToRibbon to the
		/// quick toolbar.
		/// </summary>
		protected override void AddToolbarItems()
		{
			base.AddToolbarItems();
			Ribbon.ToolbarItemLinks.Add(_barButtonJumpTo.ConvertForToolbar("t_doc_JumpTo_16.svg"));
			Ribbon.ToolbarItemLinks.Add(_barSubItemJournals.ConvertForToolbar("t_report_16.svg"));
		}

		protected override void AddItemsToRibbon()
		{
			base.AddItemsToRibbon();
			CreateRibbonPageGroupActions();
			CreateRibbonPageGroupReports();

			// The jump-to button opens the all-documents journal, and the partner-operations
			// journal goes under the reports group.
			_barButtonJumpTo = new ReportBarButtonItem((short)DataProviderTypeSE.AllDocumentsJournal.Value, false, CommonResources.JumpTo, null, "doc_JumpTo_16.svg", "doc_JumpTo_32.svg");
			_barButtonJumpTo.AddInBarSubItem(ref _ribbonPageGroupActions, ref _barSubItemActions);

			_barButtonPartnerOperationJournal = new ReportBarButtonItem(DataProviderTypeSE.PartOpJournal.Value, false, TradeResources.PartnerOp, null, "report_16.svg", "report_32.svg");
			_barButtonPartnerOperationJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);
		}

		/// <summary>
		/// Points both report buttons at this document. The jump-to journal is limited to this type
		/// and a single-day range at the document date, and the partner journal is filtered by this
		/// document's ISN with links shown.
		/// </summary>
		protected override void SetReportBarButtonsProperties()
		{
			base.SetReportBarButtonsProperties();
			_barButtonJumpTo.PropertyWithValues = new List<PropertyWithValue>(4)
			{
				new PropertyWithValue("DocTypeParam", PO.POType.ToString()),
				new PropertyWithValue("StartDate", PO.DocDate.ToString()),
				new PropertyWithValue("EndDate", PO.DocDate.ToString()),
				new PropertyWithValue("SelectedRowDocISN", PO.ISN.ToString())
			};

			_barButtonPartnerOperationJournal.PropertyWithValues = new List<PropertyWithValue>(3)
			{
				new PropertyWithValue("DocISN", PO.ISN.ToString()),
				new PropertyWithValue("AdditionalCaption", GetReportsAdditionalCaption()),
				new PropertyWithValue("ShowLinks", true.ToString())
			};
		}

		public partial class ReceivedServiceSpecificationRow : DocumentGridRow
		{
			/// <summary>
			/// Changing the code also resets the validation flags of ServName and UnitCode, which
			/// are validated against it.
			/// </summary>
			[ObservableProperty]
			private string servCode = string.Empty;

			partial void OnServCodeChanged(string value)
			{
				ResetForceValidationBit(new[] { nameof(ServCode), nameof(ServName), nameof(UnitCode) });
			}

			/// <summary>
			/// Registers validators once per type. The service code and the unit are checked
			/// against the grid column definitions, and quantity, price and sum must be positive.
			/// </summary>
			static ReceivedServiceSpecificationRow()
			{
				RegisterPropertyValidators(typeof(ReceivedServiceSpecificationRow), true, new Dictionary<string, Action<DocumentGridRow, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo>>
				{
					{nameof(ServCode),                      (row, info) => ValidateServCode((ReceivedServiceSpecificationRow)row, info)},
					{nameof(UnitCode),                      (row, info) => ValidateUnitCode((ReceivedServiceSpecificationRow)row, info)},
					{nameof(Quantity),                      (row, info) => ValidateQuantity((ReceivedServiceSpecificationRow)row, info)},
					{nameof(Price),                         (row, info) => ValidatePrice((ReceivedServiceSpecificationRow)row, info)},
					{nameof(Summa),                         (row, info) => ValidateSumma((ReceivedServiceSpecificationRow)row, info)}
				});
			}

			private static void ValidateServCode(ReceivedServiceSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
			{
				TradePropertyValidator.ValidateServiceCode(row.ServCode, info,
					Trade.Common.Documents.Definition.TradeAllDocDefinitions.ReceivedService.Grids["ReceivedServiceList"].Columns["ServCode"]);
			}
			private static void ValidateUnitCode(ReceivedServiceSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
			{
				TradePropertyValidator.ValidateGoodUnitCode(row.UnitCode, row.ServCode, info,
					Trade.Common.Documents.Definition.TradeAllDocDefinitions.ReceivedService.Grids["ReceivedServiceList"].Columns["UnitCode"]);
			}
			private static void ValidateQuantity(ReceivedServiceSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
			{
				Core.UI.Documents.PropertyValidator.PositiveValidate(row.Quantity, info, CommonResources.Quantity);
			}
			private static void ValidatePrice(ReceivedServiceSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
			{
				Core.UI.Documents.PropertyValidator.PositiveValidate(row.Price, info, CommonResources.Price);
			}
			private static void ValidateSumma(ReceivedServiceSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
			{
				Core.UI.Documents.PropertyValidator.PositiveValidate(row.Summa, info, CommonResources.Summa);
			}

			[ObservableProperty]
			private string servName = string.Empty;

			partial void OnServNameChanged(string value)
			{
				ResetForceValidationBit(new[] { nameof(ServName) });
			}

			/// <summary>
			/// -1 marks a row with no resolved service. The cell handler sets it on a cleared or
			/// failed code.
			/// </summary>
			[ObservableProperty]
			private int servID = -1; // ID

			/// <summary>
			/// New rows start with a quantity of 1, so a picked service gets a non-zero Summa at
			/// once.
			/// </summary>
			[ObservableProperty]
			private decimal quantity = 1;

			partial void OnQuantityChanged(decimal value)
			{
				ResetForceValidationBit(new[] { nameof(Quantity), nameof(Summa) });
			}

			[ObservableProperty]
			private decimal price;

			/// <summary>
			/// Price and Summa are linked through quantity, so changing either resets the
			/// validation of both.
			/// </summary>
			partial void OnPriceChanged(decimal value)
			{	
				ResetForceValidationBit(new[] { nameof(Price), nameof(Summa) });
			}

			[ObservableProperty]
			private decimal priceVAT;

			[ObservableProperty]
			private bool vAT;

			[ObservableProperty]
			private decimal summa;

			partial void OnSummaChanged(decimal value)
			{
				ResetForceValidationBit(new[] { nameof(Summa), nameof(Price) });
			}

			[ObservableProperty]
			private short rowNum;

			[ObservableProperty]
			private string fullName = string.Empty;

			[ObservableProperty]
			private string unitCode = string.Empty;

			/// <summary>
			/// UnitBrief is looked up from the unit cache whenever UnitCode changes, and an unknown
			/// unit gives an empty brief. Code that sets UnitBrief after UnitCode overrides this
			/// lookup.
			/// </summary>
			partial void OnUnitCodeChanged(string value)
			{
				ResetForceValidationBit(new[] { nameof(UnitCode) });
				var unit = TradeSettings.TradeCacheService.QntUnit.GetItem(UnitCode);
				UnitBrief = unit == null ? string.Empty : unit.Brief;
			}
			
			[ObservableProperty]
			private string unitBrief = string.Empty;

			[ObservableProperty]
			private bool unitFraction;
		}
			
		/// <summary>
		/// Opens a new document of the requested child type, based on this document's ISN.
		/// </summary>
		protected override void CreateChildDocument(short childDocType, ReceivedService baseDoc)
		{
			base.CreateChildDocument(childDocType, baseDoc);
			CreateBasedOnDocHelper.CreateDocument(
				(DocumentTypeSE)childDocType,
				PO.ISN,
				DVPID);
		}
		private ReportBarButtonItem _barButtonJumpTo;
		private ReportBarButtonItem _barButtonPartnerOperationJournal;

		/// <summary>
		/// Loaded in LoadDataToControls from PO.BaseISN, or null when there is none.
		/// CreateBasedOnDoc reads it, and OnNew checks it before defaulting the price type.
		/// </summary>
		protected Document _baseDocument;
		private Document BaseDocument
		{
			get { return _baseDocument; }
			set { _baseDocument = value; }
		}

		/// <summary>
		/// Both report buttons follow the same enabled state as the base window's buttons.
		/// </summary>
		protected override void SetReportBarButtonsEnable(bool isEnabled)
		{
			base.SetReportBarButtonsEnable(isEnabled);
			_barButtonJumpTo.IsEnabled = isEnabled;
			_barButtonPartnerOperationJournal.IsEnabled = isEnabled;
		}

		private DevExpress.Xpf.Bars.BarSubItem _barSubItemActions = new DevExpress.Xpf.Bars.BarSubItem();
		private DevExpress.Xpf.Bars.BarSubItem _barSubItemJournals = new DevExpress.Xpf.Bars.BarSubItem();

		/// <summary>
		/// Rate of the price list's own currency, last fetched by UpdateReceivedServicePrices.
		/// </summary>
		private ExchangeRate _exchangeRate = new ExchangeRate();
		protected Guid _baseISN = Guid.Empty;

		/// <summary>
		/// The grid layout is saved to, and restored from, the same registry key as the window.
		/// </summary>
		protected override void StoreSettings(Microsoft.Win32.RegistryKey rk)
		{
			base.StoreSettings(rk);
			_receivedServiceGrid.StoreSettings(rk);
		}

		protected override void RestoreSettings(double defaultWidth, double defaultHeight, Microsoft.Win32.RegistryKey rk)
		{
			base.RestoreSettings(defaultWidth, defaultHeight, rk);
			_receivedServiceGrid.RestoreSettings(rk);
		}

		/// <summary>
		/// Rebuilds PO.ReceivedServiceList from the working copy in grid order, copying RowNum as
		/// it stands rather than renumbering.
		/// </summary>
		protected override void FillDocument(StoreRequest sr)
		{
			base.FillDocument(sr);

			PO.ReceivedServiceList.Clear();
			ReceivedService.ReceivedServiceSpecificationRow row;
			foreach (ReceivedServiceSpecificationRow receivedService in _receivedServicesList)
			{
				row = new ReceivedService.ReceivedServiceSpecificationRow
				{
					ServCode = receivedService.ServCode,
					ServName = receivedService.ServName,
					ServID = receivedService.ServID,
					Quantity = receivedService.Quantity,
					Price = receivedService.Price,
					PriceVAT = receivedService.PriceVAT,
					VAT = receivedService.VAT,
					Summa = receivedService.Summa,
					RowNum = receivedService.RowNum,
					FullName = receivedService.FullName,
					UnitCode = receivedService.UnitCode,
					UnitBrief = receivedService.UnitBrief,		
					UnitFraction = receivedService.UnitFraction
				};
				PO.ReceivedServiceList.Add(row);
			}
		}

		#region BaseOnDoc
		/// <summary>
		/// Prefills the document from a received tax invoice. A base document of any other type
		/// leaves the grid empty.
		/// </summary>
		protected void CreateBasedOnDoc()
		{
			_receivedServicesList.Clear();

			if (BaseDocument.POType == DocumentTypeSE.ReceivedTaxInvoice.Value)
			{
				var baseReceivedTaxInvoice = (ReceivedTaxInvoice)BaseDocument;
				// Invoices of type 3 have their excise added into each row's sum below.
				bool hasExcise = baseReceivedTaxInvoice.Type == Convert.ToInt16("3");

				_date.EditValue = baseReceivedTaxInvoice.DocDate;

				// The partner is the first cached supplier whose tax code matches the invoice's
				// supplier TIN. Its default contract is set when there is one.
				var partCacheRow = TradeSettings.TradeCacheService.Partner.GetList(p => p.TaxCode == baseReceivedTaxInvoice.SupplierTIN && p.Supplier).FirstOrDefault();
				if (partCacheRow != null)
				{
					_supplierContractContainer.PartnerCode.Code = partCacheRow.PartCode;
					var docContractRow = TradeSettings.TradeCacheService.Partner.GetDefaultContract(partCacheRow);
					_supplierContractContainer.Contract.Code = docContractRow?.Contract;
				}

				// Without VAT  OR  With VAT
				if (baseReceivedTaxInvoice.Series.InList("Բ", "B"))
				{
					if (!_vatType.Code.InList(VatTypesSE.CostWithoutVAT.Value, VatTypesSE.CostZeroVAT.Value))
						_vatType.Code = VatTypesSE.CostWithoutVAT.Value;
				}
				else if (!_vatType.Code.InList(VatTypesSE.CostWithVAT.Value, VatTypesSE.CostWithInVAT.Value))
					_vatType.Code = VatTypesSE.CostWithVAT.Value;

				_invoiceNumber.Text = baseReceivedTaxInvoice.Series + baseReceivedTaxInvoice.TaxNumber;
				_comment.Text = baseReceivedTaxInvoice.AdditionalInfo;

				foreach (var item in baseReceivedTaxInvoice.Items)
				{
					// Only invoice lines that have a code and are of the services type become
					// rows.
					if (!string.IsNullOrWhiteSpace(item.ItemCode) && item.ItemType == ItemTypesSE.Services.Value)
					{
						// A zero quantity becomes 1. Otherwise it is truncated to 3 decimals, for
						// example 2.34567 becomes 2.345.
						var row = new ReceivedServiceSpecificationRow
						{
							ServCode = item.ItemCode,
							Quantity = item.Quantity == 0 ? 1 : Math.Truncate(item.Quantity * 1000) / 1000,
							Summa = item.Sum.RoundAs(2),
							VAT = item.SumVAT > 0.0M ? true : false
					};

						if (hasExcise)
							row.Summa += item.Excise.RoundAs(2);
						// For example, with sum 100, SumVAT 20 and quantity 2, PriceVAT is 50.
						// Under VAT type "2" the sum becomes 120 and Price becomes 60, while under
						// other types the sum stays 100 and Price and PriceVAT are both 50.
						row.PriceVAT = (row.Summa / row.Quantity).RoundAs(2);
						if (_vatType.Code == "2")
							row.Summa += item.SumVAT.RoundAs(2);
						row.Price = (row.Summa / row.Quantity).RoundAs(2);
						if (_vatType.Code != "2")
							row.PriceVAT = row.Price;

						// The invoice's VAT and totals are added onto the current values of the
						// total controls.
						_vatSumma.Value += item.SumVAT;
						_totalSumma.Value += item.TotalSum;

						// Service ID, name and units are filled only when the code exists in the
						// material cache, with the unit taken from the invoice line's directory
						// values.
						MaterialCacheRow materialCacheRow = TradeSettings.TradeCacheService.Material.GetItem(row.ServCode, false);
						if (materialCacheRow != null)
						{
							row.ServID = materialCacheRow.Id;
							row.ServName = materialCacheRow.Caption;
							row.UnitCode = item.UnitCodeFromDirectory;
							row.UnitBrief = item.UnitBriefFromDirectory;
							row.UnitFraction = true;
						}
						_receivedServicesList.Add(row);
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Printing is allowed, including for documents not yet saved.
		/// </summary>
		protected override bool AllowPrint()
		{
			return true;
		}
		
		protected override bool AllowPrintOnNew()
		{
			return true;
		}

		/// <summary>
		/// Result list for the group-addition dialog. It shows code and name plus an editable
		/// quantity, and its rows become the basket that FilteredSearch_Click appends to the grid.
		/// </summary>
		public class ReceivedServicesFilteredSearchList : IResultList
		{
			public List<FilteredSearchGridColumn> Columns
			{
				get
				{
					return new List<FilteredSearchGridColumn>
					{
						new FilteredSearchGridColumn {
							Header = Trade.Common.Documents.Definition.TradeAllDocDefinitions.ReceivedService.Grids["ReceivedServiceList"].Columns["ServCode"].Caption,
							FieldName = nameof(ReceivedServiceWindow.ReceivedServiceSpecificationRow.ServCode), CustomWidth = 125,
						},
						new FilteredSearchGridColumn {
							Header = Trade.Common.Documents.Definition.TradeAllDocDefinitions.ReceivedService.Grids["ReceivedServiceList"].Columns["ServName"].Caption,
							FieldName = nameof(ReceivedServiceWindow.ReceivedServiceSpecificationRow.ServName), CustomWidth = 300
						},
						new FilteredSearchGridColumn {
							Header = Trade.Common.Documents.Definition.TradeAllDocDefinitions.ReceivedService.Grids["ReceivedServiceList"].Columns["Quantity"].Caption,
							FieldName = nameof(ReceivedServiceWindow.ReceivedServiceSpecificationRow.Quantity), AllowEditing = true,
							NumericFormat = DecimalExtension.GetCurrencyFormat(13, 3)
						}
					};
				}
			}

			private readonly ObservableCollection<Trade.UI.Documents.ReceivedServiceWindow.ReceivedServiceSpecificationRow> _itemSource =
				new ObservableCollection<Trade.UI.Documents.ReceivedServiceWindow.ReceivedServiceSpecificationRow>();
			public IEnumerable<DocumentGridRow> ItemsSource
			{
				get { return _itemSource; }
			}

			/// <summary>
			/// Adds the quantity to the row with the same service code, creating that row first
			/// when needed, and returns the row's index. For example, adding the same code with 2
			/// and then 3 gives one row of quantity 5 and returns the same index both times.
			/// </summary>
			public int AddToItemsSource(object key, params object[] args)
			{
				var servCode = (string)key;
				var quantity = (decimal)args[0];

				// find the row with the same goods code
				int rowHandle = _itemSource.FindIndex(x => x.ServCode == servCode);
				if (rowHandle == -1)
				{
					var material = TradeSettings.TradeCacheService.Material.GetItem(servCode);
					// An unknown code adds nothing and returns -1.
					if (material == null)
						return -1;

					var row = new ReceivedServiceWindow.ReceivedServiceSpecificationRow
					{
						ServID = material.Id,
						ServCode = material.MTCode,
						ServName = material.Caption,
						UnitCode = material.Unit,
						VAT = material.VAT,
						Quantity = 0
					};

					_itemSource.Add(row);
					rowHandle = _itemSource.Count - 1;
				}
				_itemSource[rowHandle].Quantity += quantity;
				return rowHandle;
			}
		}
	}
}
