/*
 * Drives an editing window for a document that revalues materials. It shows a header, a choice of
 * how new prices are formed, and a grid of rows that each hold three old prices and three new
 * prices: cost, cost with VAT and currency cost with VAT. ConstructUI builds the controls.
 * LoadDataToControls copies PO.MTList into observable grid rows, and FillDocument copies those
 * rows back into PO.MTList when the document is stored. Choosing a base document loads it and can
 * rebuild the rows from its selected parties. The fill button and direct edits of a new-price cell
 * recompute the other new prices through the exchange rate loaded in OnNew or OnEdit.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Constants;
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
using QuataVik.SME.Common.Documents;
using QuataVik.SME.Trade.Common;
using static QuataVik.SME.Trade.Common.CommonConst;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using CommunityToolkit.Mvvm.ComponentModel;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using DevExpress.XtraEditors.DXErrorProvider;
using DefaultBoolean = DevExpress.Utils.DefaultBoolean;
using Resources = QuataVik.SME.Trade.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents
{
    [DocumentWindow((short)35)]
    public partial class MTRevaluationWindow : TradeDocumentWindow<MTRevaluation>
    {
        public MTRevaluationWindow() : base() { }
        public MTRevaluationWindow(MTRevaluation doc) : base(doc) { }

        /// <summary>
        /// The default width equals the minimum width, so the window opens at its narrowest allowed
        /// width; only the height has room to shrink, from 480 down to 250.
        /// </summary>
        protected override double WidthValue => 890;
        protected override double HeightValue => 480;
        protected override double MinWidthValue => 890;
        protected override double MinHeightValue => 250;

        #region Layout

        #region Control Variables

        /// <summary>
        /// Picks the base document from a documents journal. Its key value feeds the BaseISN
        /// setter, and its text is rewritten by the BaseDocument setter.
        /// </summary>
        private DropDownCommentControl _baseDocumentControl;

        /// <summary>
        /// One group per new-price method. NewPriceFormationOpType_ValueChanged makes one of them
        /// visible for method codes 1 to 4 and collapses the other three, so each method's inputs
        /// are switched as a unit.
        /// </summary>
        private LayoutGroup _lgCoefficent;
        private LayoutGroup _lgPriceType;
        private LayoutGroup _lgDistrSum;
        private LayoutGroup _lgPrice;

        /// <summary>
        /// The method code selected here is dispatched in NewPriceFormation_Click: 1 coefficient, 2
        /// distributed sum, 3 fixed price, 4 price list.
        /// </summary>
        private DropDownControl _newPriceFormationType;

        /// <summary>
        /// Numeric inputs for methods 1, 2 and 3. Each is read through .Value only after its
        /// DoValidate call passes.
        /// </summary>
        private PopupCalcEditExt _coeff;
        private PopupCalcEditExt _distrSum;
        private PopupCalcEditExt _price;

        /// <summary>
        /// Basis for FillPriceByDistrSum: code 2 weights rows by quantity, code 1 weights them by
        /// quantity times cost.
        /// </summary>
        private DropDownControl _distrSumBy;

        /// <summary>
        /// _colsVewType chooses which price columns are visible. It also decides which price a
        /// fixed or distributed amount is applied to, with codes 1 and 4 targeting cost, 2 cost
        /// with VAT and 3 currency cost with VAT. _priceType names the price list used by method 4.
        /// </summary>
        private DropDownControl _colsVewType;
        private DropDownControl _priceType;

        private ComboBoxEditExt _comment;
        private DropDownControl _owner;

        /// <summary>
        /// Grid toolbar button that runs the selected new-price method over every row.
        /// </summary>
        private BarEditItemExt _fillNewPrices;

        private DocumentGridControl _mtRevaluationGrid;

        private TableView _mtRevaluationTableView;

        /// <summary>
        /// Columns are kept as fields so that MTRevaluationTableView_CellValueChanged can compare
        /// e.Column by reference, and so that ChangeColumnsVisibilityForAverageCost can hide the
        /// party columns.
        /// </summary>
        private DocumentGridColumn _storageCol;
        private DocumentGridColumn _mtCodeCol;
        private DocumentGridColumn _mtNameCol;
        private DocumentGridColumn _unitCodeCol;
        private DocumentGridColumn _unitBriefCol;
        private DocumentGridColumn _quantityCol;
        private DocumentGridColumn _costCol;
        private DocumentGridColumn _costWithVATCol;
        private DocumentGridColumn _curCostWithVATCol;
        private DocumentGridColumn _newCostCol;
        private DocumentGridColumn _newCostWithVATCol;
        private DocumentGridColumn _newCurCostWithVATCol;
        private DocumentGridColumn _incomeDateCol;
        private DocumentGridColumn _incomeDocDescrCol;
        private DocumentGridColumn _partnerCol;
        private DocumentGridColumn _contractCol;
        private DocumentGridColumn _useLifeCol;
        private DocumentGridColumn _countryCol;
        private DocumentGridColumn _producerCol;
        private DocumentGridColumn _property1Col;
        private DocumentGridColumn _property2Col;

        #endregion

        /// <summary>
        /// Items source of the grid. Every fill method edits these rows in place, and FillDocument
        /// reads them back, so this collection is the working copy of the document rows while the
        /// window is open.
        /// </summary>
        private ObservableCollection<MTRevaluationSpecificationRow> _mtRevaluationList = new ObservableCollection<MTRevaluationSpecificationRow>();

        private BarSubItem _barSubItemActions = new BarSubItem();
        private BarSubItem _barSubItemJournals = new BarSubItem();

        /// <summary>
        /// Created in AddItemsToRibbon. AddToolbarItems and SetReportBarButtonsProperties
        /// dereference these buttons, so they rely on AddItemsToRibbon having run first.
        /// </summary>
        private ReportBarButtonItem _barButtonJumpTo;
        private ReportBarButtonItem _barButtonGoodsOperationsJournal;

        /// <summary>
        /// Builds the header, the method parameter groups and the grid, and wires every event
        /// handler that the rest of the window depends on.
        /// </summary>
        protected override void ConstructUI()
        {
            base.ConstructUI();

            // VAT is read once and kept as a percentage for UpdatePrices. With 20, for example, a
            // NewCost of 100 becomes a NewCostWithVAT of 120.
            _tradeConstVAT = Settings.ParametersService.VAT();

            var layoutGroup = AddLayoutGroup();
            _date = AddDateControl(layoutGroup, Definition.Fields["DocDate"]);
            _date.Margin = new Thickness(0, 0, 10, 0);
            // Date changes only trigger validation and a warning; the exchange rate is fetched
            // separately in OnNew and OnEdit.
            _date.EditValueChanged += new DateEditControl.EditValueChangedEventHandler(Date_EditValueChanged);

            // The magic button offers next document numbers; both handlers are defined outside
            // this file.
            _docNum = AddButtonEditControl(layoutGroup, Definition.Fields["DocNum"]);
            _docNum.AllowMagicButton = true;
            _docNum.MagicToolTip = QuataVik.SME.Common.Resources.DocNextNumbers;
            _docNum.MagicClick += new ButtonEditExt.MagicClickEventHandler(DocNum_MagicClick);
            _docNum.EditValueChanged += new DevExpress.Xpf.Editors.EditValueChangedEventHandler(DocNum_EditValueChanged);

            // The base-document picker lists only the definition's BaseDocTypes and starts
            // filtered on the first of them. First() throws if that list is empty, so the
            // definition must declare at least one base type.
            var ddgl = new DocumentsJournal(this, ReportTypesSE.AllDocument, ((QuataVik.SME.Trade.Common.Documents.Definition.TradeDocDefinition)Definition).BaseDocTypes);
            ddgl.DocType = ((QuataVik.SME.Trade.Common.Documents.Definition.TradeDocDefinition)Definition).BaseDocTypes.First().ToString();
            ddgl.DocState = DocumentStateSE.DraftOrProcessed.ValueUI;
            DocumentsJournal _documentsJournal = ddgl;

            // Text editing is off, so a base document can only be set through the journal dialog,
            // the clear button, or a key value change.
            _baseDocumentControl = AddDropDownCommentControl(null, QuataVik.SME.Common.Resources.BaseDoc, false, _documentsJournal, 50, HorizontalAlignment.Stretch, "", "BaseDocumentControl", false, "");
            _baseDocumentControl.ShowClearButton = true;
            _baseDocumentControl.ShowSearchButton = true;
            _baseDocumentControl.IsTextEditable = false;

            // Drop-down opens the journal dialog, key changes go through BaseISN, clear resets the
            // key, and search opens the base document for viewing.
            _baseDocumentControl.ClickDropDown += BaseDocumentControl_ClickDropDown;
            _baseDocumentControl.EditKeyValueChanged += BaseDocument_EditKeyValueChanged;
            _baseDocumentControl.BtnClearClicked += BaseDocumentDelete_Click;
            _baseDocumentControl.BtnSearchClicked += BaseDocumentSearch_Click;

            var mainTab = AddTabControl(null);
            var hlg = AddTabbedGroup(mainTab, QuataVik.SME.Common.Resources.General, "General", "Tab");

            var layoutGroup1 = AddLayoutGroup(hlg);
            // Changing the method only toggles group visibility and required flags; prices change
            // only when the fill button is clicked.
            _newPriceFormationType = AddSmartEnumDropDownControl(layoutGroup1, Definition.Fields["PriceFormationOpType"]);
            _newPriceFormationType.EditValueChanged += new DropDownControl.EditValueChangedEventHandler(OpType_EditValueChanged);

            _colsVewType = AddSmartEnumDropDownControl(layoutGroup1, Definition.Fields["GridViewColsType"]);
            _colsVewType.EditValueChanged += new DropDownControl.EditValueChangedEventHandler(GridCols_EditValueChanged);

            // The coefficient group is created visible here. LoadDataToControls later calls
            // NewPriceFormationOpType_ValueChanged to leave only the current method's group shown.
            _lgCoefficent = AddLayoutGroup(hlg);
            _coeff = AddNumericControl(_lgCoefficent, Definition.Fields["Coefficient"],true);

            _lgPriceType = AddLayoutGroup(hlg, LayoutGroupView.Group, Orientation.Vertical);
            _priceType = AddDropDownControl(_lgPriceType, Definition.Fields["PriceType"], new PriceTypes());

            _lgDistrSum = AddLayoutGroup(hlg, LayoutGroupView.Group, Orientation.Vertical);
            _distrSum = AddNumericControl(_lgDistrSum, Definition.Fields["DistrSum"], true);
            _distrSumBy = AddSmartEnumDropDownControl(_lgDistrSum, Definition.Fields["DistrSumBy"]);

            _lgPrice = AddLayoutGroup(hlg, LayoutGroupView.Group, Orientation.Horizontal);
            _price = AddNumericControl(_lgPrice, Definition.Fields["Price"], true);

            AddLayoutGroup(null);
            // Suggestions come from the cached standard comments, and the combo box keeps free
            // text possible.
            _comment = AddComboBoxControl(hlg, Definition.Fields["Comment"], TradeSettings.TradeCacheService.StandardComments.GetCaptionsList());

            // The owner shows only its code, and the code edit is shrunk to its minimum width.
            _owner = AddDropDownControl(hlg, Definition.Fields["Owner"], new UsersFilter());
            _owner.CodeWidth = 12;
            _owner.ShowComment = false;
            _owner.InnerCodeEdit.Width = _owner.InnerCodeEdit.MinWidth;

            // Non-admin users lose the owner field entirely when the parameter denying access to
            // other owners' documents is set.
            if (!Settings.LoginService.IsAdmin && Settings.ParametersService.DenyAccessToOtherOwnerDocs())
                ((LayoutItemWithRequired)_owner.Parent).Visibility = Visibility.Collapsed;

            // Rows come only from loading or from a base document, so adding, moving and
            // duplicating are off; deleting is allowed and triggers a refresh.
            _mtRevaluationGrid = AddGrid(hlg, Definition.Grids["MTList"], HorizontalAlignment.Stretch, VerticalAlignment.Stretch);
            _mtRevaluationGrid.AllowAdd = false;
            _mtRevaluationGrid.AllowMoveUp = false;
            _mtRevaluationGrid.AllowMoveDown = false;
            _mtRevaluationGrid.AllowDuplicate = false;
            _mtRevaluationGrid.IsVisibleViewEditButton = false;
            _mtRevaluationGrid.AllowDelete = true;
            _mtRevaluationGrid.DeletedRow += new DocumentGridControl.DeletedRowEventHandler(MTRevaluationGrid_DeletedRow);
            // The button is placed on the grid's own toolbar with width 150.
            _fillNewPrices = _mtRevaluationGrid.AddButton("fill_down_16.svg", TradeResources.FillNewPrice, "",150);
            _fillNewPrices.Click += new BarEditItemExt.RoutedEventHandler(NewPriceFormation_Click);

            _mtRevaluationGrid.IsRequired = true;
            _mtRevaluationTableView = _mtRevaluationGrid.View;

            _mtRevaluationGrid.AddRowIndicator();

            // Descriptive columns are marked editable at column level. Whether edits stick also
            // depends on the grid's IsReadOnly set in SetControlsReadonly.
            _storageCol = _mtRevaluationGrid.AddStringColumn(Definition.Grids["MTList"].Columns["Storage"], true);
            _storageCol.AllowEditing = DefaultBoolean.True;
            _storageCol.Width = new GridColumnWidth(60); 
            _mtCodeCol = _mtRevaluationGrid.AddStringColumn(Definition.Grids["MTList"].Columns["MTCode"], true);
            _mtCodeCol.Width = new GridColumnWidth(125);
            _mtCodeCol.AllowEditing = DefaultBoolean.True;
            _mtNameCol = _mtRevaluationGrid.AddStringColumn(Definition.Grids["MTList"].Columns["MTName"], true);
            _mtNameCol.AllowEditing = DefaultBoolean.True;
            _unitCodeCol = _mtRevaluationGrid.AddStringColumn(Definition.Grids["MTList"].Columns["UnitCode"], true);
            _unitCodeCol.AllowEditing = DefaultBoolean.True;
            _unitBriefCol = _mtRevaluationGrid.AddStringColumn(Definition.Grids["MTList"].Columns["UnitBrief"], true);
            _unitBriefCol.AllowEditing = DefaultBoolean.True;
            // Quantity is read-only here; ChangeColumnsVisibilityForAverageCost switches its
            // AllowEditing on for documents whose first row has ExpenseMethod "3".
            _quantityCol = _mtRevaluationGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["Quantity"]);
            _quantityCol.ReadOnly = true;
            _costCol = _mtRevaluationGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["Cost"]);
            _costCol.AllowEditing = DefaultBoolean.True;
            _costWithVATCol = _mtRevaluationGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["CostWithVAT"]);
            _costWithVATCol.AllowEditing = DefaultBoolean.True;
            _curCostWithVATCol = _mtRevaluationGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["CurCostWithVAT"]);
            _curCostWithVATCol.AllowEditing = DefaultBoolean.True;
            // The header is formatted with _mtCurr, the static currency read once for the window
            // type.
            _curCostWithVATCol.Header = string.Format(TradeResources.PriceCurr, _mtCurr);

            // The three new-price columns get no explicit AllowEditing. Edits to them are handled
            // in MTRevaluationTableView_CellValueChanged, which recomputes the other two.
            _newCostCol = _mtRevaluationGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["NewCost"]);

            _newCostWithVATCol = _mtRevaluationGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["NewCostWithVAT"]);

            _newCurCostWithVATCol = _mtRevaluationGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["NewCurCostWithVAT"]);
            _newCurCostWithVATCol.Header = string.Format(TradeResources.NewPriceCurr, _mtCurr);

            // Each party column is shown only when its parameter allows it. It is also removed
            // from the column chooser when hidden, so the user cannot bring it back.
            _incomeDateCol = _mtRevaluationGrid.AddDateColumn(Definition.Grids["MTList"].Columns["IncomeDate"]);
            _incomeDateCol.AllowEditing = DefaultBoolean.True;
            _incomeDateCol.Visible = Settings.ParametersService.ShowPartyIncomeDate();
            _incomeDateCol.ShowInColumnChooser = _incomeDateCol.Visible;
            _incomeDocDescrCol = _mtRevaluationGrid.AddStringColumn(Definition.Grids["MTList"].Columns["IncomeDocDescr"], true);
            _incomeDocDescrCol.AllowEditing = DefaultBoolean.True;
            _incomeDocDescrCol.Visible = Settings.ParametersService.ShowPartyDocType();
            _incomeDocDescrCol.ShowInColumnChooser = _incomeDocDescrCol.Visible;
            _partnerCol = _mtRevaluationGrid.AddStringColumn(Definition.Grids["MTList"].Columns["PartnerName"], true);
            _partnerCol.AllowEditing = DefaultBoolean.True;
            _partnerCol.Visible = Settings.ParametersService.ShowPartyProducer();
            _partnerCol.ShowInColumnChooser = _partnerCol.Visible;
            _contractCol = _mtRevaluationGrid.AddStringColumn(Definition.Grids["MTList"].Columns["ContractName"], true);
            _contractCol.AllowEditing = DefaultBoolean.True;
            _contractCol.Visible = Settings.ParametersService.ShowPartyCONTRACT();
            _contractCol.ShowInColumnChooser = _contractCol.Visible;
            _useLifeCol = _mtRevaluationGrid.AddDateColumn(Definition.Grids["MTList"].Columns["UseLife"]);
            _useLifeCol.AllowEditing = DefaultBoolean.True;
            _useLifeCol.Visible = Settings.ParametersService.ShowPartyUSEABLEDATE();
            _useLifeCol.ShowInColumnChooser = _useLifeCol.Visible;
            _countryCol = _mtRevaluationGrid.AddStringColumn(Definition.Grids["MTList"].Columns["CountryName"], true);
            _countryCol.AllowEditing = DefaultBoolean.True;
            _countryCol.Visible = Settings.ParametersService.ShowPartyCountry();
            _countryCol.ShowInColumnChooser = _countryCol.Visible;
            _producerCol = _mtRevaluationGrid.AddStringColumn(Definition.Grids["MTList"].Columns["ProducerName"], true);
            _producerCol.Width = SizeCalculator.WidthForString(5);
            _producerCol.AllowEditing = DefaultBoolean.True;
            _producerCol.Visible = Settings.ParametersService.ShowPartyProducer();
            _producerCol.ShowInColumnChooser = _producerCol.Visible;
            _property1Col = _mtRevaluationGrid.AddStringColumn(Definition.Grids["MTList"].Columns["Property1Value"], true);
            _property1Col.Width = SizeCalculator.WidthForString(25);
            _property1Col.AllowEditing = DefaultBoolean.True;
            _property1Col.Visible = Settings.ParametersService.ShowPartyProperty1();
            _property1Col.ShowInColumnChooser = _property1Col.Visible;
            _property2Col = _mtRevaluationGrid.AddStringColumn(Definition.Grids["MTList"].Columns["Property2Value"], true);
            _property2Col.Width = SizeCalculator.WidthForString(25);
            _property2Col.AllowEditing = DefaultBoolean.True;
            _property2Col.Visible = Settings.ParametersService.ShowPartyProperty2();
            _property2Col.ShowInColumnChooser = _property2Col.Visible;

            // Sorting and filtering are switched off so the displayed row order matches list
            // order. FillPriceByDistrSum adjusts the last element of _mtRevaluationList, which is
            // then also the last visible row.
            foreach (GridColumn column in _mtRevaluationGrid.Grid.Columns)
            {
                column.AllowSorting = DevExpress.Utils.DefaultBoolean.False;
                column.AllowColumnFiltering = DevExpress.Utils.DefaultBoolean.False;
                column.FilterPopupMode = FilterPopupMode.CheckedList;
            }

            // Replaces the instance created by the field initializer; LoadDataToControls binds
            // this new instance to the grid.
            _mtRevaluationList = new ObservableCollection<MTRevaluationSpecificationRow>();

            foreach (GridColumn column in _mtRevaluationGrid.Grid.Columns)
            {
                column.AllowSorting = DevExpress.Utils.DefaultBoolean.False;
                column.AllowColumnFiltering = DevExpress.Utils.DefaultBoolean.False;
                column.FilterPopupMode = FilterPopupMode.CheckedList;
            }

            // Hooks cell edits so a change to one new price recalculates the other two.
            _mtRevaluationTableView = (TableView)_mtRevaluationGrid.View;
            _mtRevaluationTableView.CellValueChanged += new DevExpress.Xpf.Grid.CellValueChangedEventHandler(MTRevaluationTableView_CellValueChanged);
        }

        #endregion

        #region Toolbar

        /// <summary>
        /// Printing is allowed both for stored and new documents; after saving, the window does not
        /// reopen as a new document.
        /// </summary>
        protected override bool AllowPrint() { return true; }
        protected override bool AllowPrintOnNew() { return true; }
        protected override bool AllowNewAfterSave() { return false; }

        /// <summary>
        /// Adds the jump and journals items to the quick toolbar after the base items.
        /// </summary>
        protected override void AddToolbarItems()
        {
            base.AddToolbarItems();

            Ribbon.ToolbarItemLinks.Add(_barButtonJumpTo.ConvertForToolbar("t_doc_JumpTo_16.svg"));
            Ribbon.ToolbarItemLinks.Add(_barSubItemJournals.ConvertForToolbar("t_report_16.svg"));
        }
        /// <summary>
        /// Creates the action and report groups first, because the buttons below are inserted into
        /// them by reference.
        /// </summary>
        protected override void AddItemsToRibbon()
        {
            base.AddItemsToRibbon();

            CreateRibbonPageGroupActions();
            CreateRibbonPageGroupReports();

            _barSubItemJournals.Content = "";
            _barSubItemJournals.Glyph = ImageService.GetImage("report_16.svg");
            _barSubItemJournals.LargeGlyph = ImageService.GetImage("report_32.svg");

            // The jump button opens the all-documents journal. SetReportBarButtonsProperties and
            // LoadDataToControls filter it to this document's type and date, with this document
            // selected.
            _barButtonJumpTo = new ReportBarButtonItem((short)DataProviderTypeSE.AllDocumentsJournal, false, QuataVik.SME.Common.Resources.JumpTo,null,
                "doc_JumpTo_16.svg", "doc_JumpTo_32.svg");
            _barButtonJumpTo.AddInBarSubItem(ref _ribbonPageGroupActions, ref _barSubItemActions);

            // Report button for material operations, filtered by this document's ISN.
            _barButtonGoodsOperationsJournal = new ReportBarButtonItem(DataProviderTypeSE.GoodsRepOperations.Value, false, TradeResources.MTOperations,null,"report_16.svg","report_32.svg");
            _barButtonGoodsOperationsJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);
        }

        /// <summary>
        /// Passes the document identity to the reports. StartDate and EndDate are both the document
        /// date, so the journal shows a single day.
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

            _barButtonGoodsOperationsJournal.PropertyWithValues = new List<PropertyWithValue>(2)
            {
                new PropertyWithValue("DocISN", PO.ISN.ToString()),
                new PropertyWithValue("AdditionalCaption", GetReportsAdditionalCaption())
            };
        }

        /// <summary>
        /// The jump and operations buttons follow the same enable state as the base report buttons.
        /// </summary>
        protected override void SetReportBarButtonsEnable(bool isEnabled)
   {
            base.SetReportBarButtonsEnable(isEnabled);

            _barButtonJumpTo.IsEnabled = isEnabled;
            _barButtonGoodsOperationsJournal.IsEnabled = isEnabled;
   }

        #endregion

        /// <summary>
        /// Sets defaults for a new document after the base class has prepared it.
        /// </summary>
        protected override void OnNew()
        {
            base.OnNew();

            // A new document with no rows must have the base document control; if the control is
            // missing, ASException with code 64 is thrown before any defaults are set.
            if (PO.MTList == null || PO.MTList.Count == 0)
            {
                if (_baseDocumentControl == null)
                {
                    throw new ASException(TradeResources.RevMaterialFromRemains, 64);
                }
            }

            // The date must be set before the rate is fetched, because _date.EditValue.Value
            // throws on a null date.
            _date.EditValue = Settings.HostingEnvironment.CurrentDate;

            _owner.Code = Settings.LoginService.UserName;
            // Loads the rate used by every price conversion in this window. Without it,
            // _exchangeRate is null and the conversion branches would fail.
            _exchangeRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(Settings.ParametersService.MTCurr(), _date.EditValue.Value);

            // New documents start with the next number, the column view NCCSummWithVAT and the
            // coefficient method.
            _docNum.EditValue = Settings.ParametersService.MTRevaluationNumber();
            _colsVewType.Code = MTRvlGridColsViewMethodsSE.NCCSummWithVAT;

            _newPriceFormationType.Code = MTRvlNewPriceFormationTypesSE.Coefficent;
        }

        /// <summary>
        /// Reloads the exchange rate for the stored document date and puts focus on the document
        /// number when the window activates.
        /// </summary>
        protected override void OnEdit()
        {
            base.OnEdit();

            _exchangeRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(Settings.ParametersService.MTCurr(), _date.EditValue.Value);
            _setFocusOnActivation = _docNum;
        }

        /// <summary>
        /// The window is read-only only in view mode for documents that are neither draft nor
        /// deleted; a draft opened for viewing stays editable. Delete mode keeps the base class's
        /// settings.
        /// </summary>
        protected override void SetControlsReadonly()
        {
            base.SetControlsReadonly();

            if (_viewMode == WindowViewMode.Delete)
                return;

            bool isDelOrDraft = State == DocumentStateSE.Draft.Value || State == DocumentStateSE.Deleted.Value;
            var isReadonly = _viewMode == WindowViewMode.View && !isDelOrDraft;

            _date.IsReadOnly = isReadonly;
            _baseDocumentControl.IsReadOnly = isReadonly;
            _distrSum.IsReadOnly = isReadonly;
            // The distribution basis drop-down is disabled rather than made read-only, unlike the
            // other inputs.
            _distrSumBy.IsEnabled = !isReadonly;
            _priceType.IsReadOnly = isReadonly;
            _price.IsReadOnly = isReadonly;
            _coeff.IsReadOnly = isReadonly;
            _colsVewType.IsReadOnly = isReadonly;
            _newPriceFormationType.IsReadOnly = isReadonly;
            _mtRevaluationGrid.IsReadOnly = isReadonly;
        }

        /// <summary>
        /// The decision rests on the first row of PO.MTList only. When its ExpenseMethod is "3",
        /// Quantity becomes editable, every party column is hidden and removed from the chooser,
        /// and the cost column gets the Currentprice header.
        /// </summary>
        private void ChangeColumnsVisibilityForAverageCost()
        {
            if (_mtRevaluationList.Count == 0 || PO.MTList[0].ExpenseMethod != "3")
                return;

            _quantityCol.AllowEditing = DefaultBoolean.True;
            _incomeDateCol.Visible = false;
            _incomeDateCol.ShowInColumnChooser = false;
            _incomeDocDescrCol.Visible = false;
            _incomeDocDescrCol.ShowInColumnChooser = false;
            _partnerCol.Visible = false;
            _partnerCol.ShowInColumnChooser = false;
            _contractCol.Visible = false;
            _contractCol.ShowInColumnChooser = false;
            _useLifeCol.Visible = false;
            _useLifeCol.ShowInColumnChooser = false;
            _countryCol.Visible = false;
            _countryCol.ShowInColumnChooser = false;
            _producerCol.Visible = false;
            _producerCol.ShowInColumnChooser = false;
            _property1Col.Visible = false;
            _property1Col.ShowInColumnChooser = false;
            _property2Col.Visible = false;
            _property2Col.ShowInColumnChooser = false;
            _costCol.Header = TradeResources.Currentprice;
        }

        /// <summary>
        /// Applies method visibility, then column visibility, then the ExpenseMethod "3" layout,
        /// then the base document, and finally the rows.
        /// </summary>
        protected override void LoadDataToControls()
        {
            base.LoadDataToControls();

            NewPriceFormationOpType_ValueChanged();
            GridViewCols_EditValueChanged();
            ChangeColumnsVisibilityForAverageCost();

            // Setting BaseDocument directly shows the base description without going through the
            // BaseISN setter, so loading never asks to refill rows.
            _baseISN = PO.BaseISN;
            if (_baseISN == Guid.Empty)
                BaseDocument = null;
            else
                BaseDocument = ((TradeDocument)Settings.DocumentService.Load(_baseISN, true, false));

            // The list is cleared and refilled field by field, so the grid rows are separate
            // objects from PO.MTList. Edits reach the document only through FillDocument.
            _mtRevaluationList.Clear();

            MTRevaluationSpecificationRow mtRevaluationlGridRow;
            foreach (var row in PO.MTList)
            {
                mtRevaluationlGridRow = new MTRevaluationSpecificationRow();
                mtRevaluationlGridRow.Storage = row.Storage;
                mtRevaluationlGridRow.MTCode = row.MTCode;
                mtRevaluationlGridRow.MTID = row.MTID;
                mtRevaluationlGridRow.MTName = row.MTName;
                mtRevaluationlGridRow.UnitCode = row.UnitCode;
                mtRevaluationlGridRow.UnitBrief = row.UnitBrief;
                mtRevaluationlGridRow.Quantity = row.Quantity;
                mtRevaluationlGridRow.Cost = row.Cost;
                mtRevaluationlGridRow.CostWithVAT = row.CostWithVAT;
                mtRevaluationlGridRow.CurCostWithVAT = row.CurCostWithVAT;
                mtRevaluationlGridRow.NewCost = row.NewCost;
                mtRevaluationlGridRow.NewCostWithVAT = row.NewCostWithVAT;
                mtRevaluationlGridRow.NewCurCostWithVAT = row.NewCurCostWithVAT;
                mtRevaluationlGridRow.RowID = row.RowID;
                mtRevaluationlGridRow.RowNum = row.RowNum;
                mtRevaluationlGridRow.IncomeDocDescr = row.IncomeDocDescr;
                mtRevaluationlGridRow.IncomeDate = row.IncomeDate;
                mtRevaluationlGridRow.PartID = row.PartID;
                mtRevaluationlGridRow.PartnerName = row.PartnerName;
                mtRevaluationlGridRow.ContractCode = row.ContractCode;
                mtRevaluationlGridRow.ContractName = row.ContractName;
                mtRevaluationlGridRow.UseLife = row.UseLife;
                mtRevaluationlGridRow.CountryCode = row.CountryCode;
                mtRevaluationlGridRow.CountryName = row.CountryName;
                mtRevaluationlGridRow.ProducerCode = row.ProducerCode;
                mtRevaluationlGridRow.ProducerName = row.ProducerName;
                mtRevaluationlGridRow.Property1Code = row.Property1Code;
                mtRevaluationlGridRow.Property1Value = row.Property1Value;
                mtRevaluationlGridRow.Property2Code = row.Property2Code;
                mtRevaluationlGridRow.Property2Value = row.Property2Value;
                mtRevaluationlGridRow.PartyBase = row.PartyBase;
                mtRevaluationlGridRow.PartyRow = row.PartyRow;

                _mtRevaluationList.Add(mtRevaluationlGridRow);
            }

            // A base document on an unsaved document means the rows are rebuilt from that base.
            // CreateBasedOnDoc clears the rows copied just above.
            _mtRevaluationGrid.ItemsSource = _mtRevaluationList;
            if (_baseISN != Guid.Empty && !PO.StoredInDb)
                CreateBasedOnDoc();

            // Repeats the jump filter from SetReportBarButtonsProperties, so it reflects the
            // loaded date and ISN.
            _barButtonJumpTo.PropertyWithValues = new List<PropertyWithValue>(4)
            {
                new PropertyWithValue("DocTypeParam", PO.POType.ToString()),
                new PropertyWithValue("StartDate", PO.DocDate.ToString()),
                new PropertyWithValue("EndDate", PO.DocDate.ToString()),
                new PropertyWithValue("SelectedRowDocISN", PO.ISN.ToString())
            };
        }

        #region Movings

        /// <summary>
        /// Static and read once when the window type is first used, so every window shares the
        /// currency from that moment; it labels the currency price columns.
        /// </summary>
        static readonly string _mtCurr = Settings.ParametersService.MTCurr();

        public partial class MTRevaluationSpecificationRow : DocumentGridRow
        {
            /// <summary>
            /// The ObservableProperty generator turns each field into a property whose name starts
            /// with an upper-case letter, such as mTCode into MTCode. The validator keys and the
            /// grid column lookups use those property names.
            /// </summary>
            [ObservableProperty]
            string storage;

            [ObservableProperty]
            string mTCode;

            /// <summary>
            /// Starts at -1 until a row is filled from the document or from a base document.
            /// </summary>
            [ObservableProperty]
            int mTID = -1;

            [ObservableProperty]
            string mTName;

            [ObservableProperty]
            string unitCode;

            [ObservableProperty]
            string unitBrief;

            [ObservableProperty]
            decimal quantity;

            [ObservableProperty]
            decimal cost;

            [ObservableProperty]
            decimal costWithVAT;

            [ObservableProperty]
            decimal curCostWithVAT;

            [ObservableProperty]
            decimal newCost;

            [ObservableProperty]
            decimal newCostWithVAT;

            [ObservableProperty]
            decimal newCurCostWithVAT;

            /// <summary>
            /// Passed to PriceHelper.CalcVATAmountByType when an old price is zero and VAT has to
            /// be added or removed directly.
            /// </summary>
            [ObservableProperty]
            bool vAT;

            [ObservableProperty]
            DateOnly incomeDate;

            [ObservableProperty]
            string incomeDocDescr;

            [ObservableProperty]
            int partID;

            [ObservableProperty]
            string partnerName;

            [ObservableProperty]
            string contractName;

            [ObservableProperty]
            string contractCode;

            /// <summary>
            /// Nullable, unlike IncomeDate, because a party may have no use-by date.
            /// </summary>
            [ObservableProperty]
            DateOnly? useLife;

            [ObservableProperty]
            string countryCode;

            [ObservableProperty]
            string countryName;

            [ObservableProperty]
            string producerCode;

            [ObservableProperty]
            string producerName;

            [ObservableProperty]
            string property1Code;

            [ObservableProperty]
            string property1Value;

            [ObservableProperty]
            string property2Code;

            [ObservableProperty]
            string property2Value;

            /// <summary>
            /// PartyBase and PartyRow tie the row back to the party it came from in the base
            /// document.
            /// </summary>
            [ObservableProperty]
            Guid partyBase;

            [ObservableProperty]
            int partyRow;

            /// <summary>
            /// CreateBasedOnDoc numbers RowID from 0 in party order; loaded rows keep their stored
            /// RowID and RowNum.
            /// </summary>
            [ObservableProperty]
            int rowID;

            [ObservableProperty]
            short rowNum;

            /// <summary>
            /// Registers per-property validators once for the row type. Quantity, NewCost, MTCode
            /// and UnitCode are checked, each by name.
            /// </summary>
            static MTRevaluationSpecificationRow()
            {
                RegisterPropertyValidators(typeof(MTRevaluationSpecificationRow), true, new Dictionary<string, Action<DocumentGridRow, ErrorInfo>>
                {
                    { nameof(Quantity), (row, info) => ValidateQuantity((MTRevaluationSpecificationRow)row, info) },
                    { nameof(NewCost), (row, info) => ValidateNewCost((MTRevaluationSpecificationRow)row, info) },
                    { nameof(MTCode), (row, info) => ValidateGoodCode((MTRevaluationSpecificationRow)row, info) },
                    { nameof(UnitCode), (row, info) => ValidateUnitCode((MTRevaluationSpecificationRow)row, info) }
                });
            }
            public MTRevaluationSpecificationRow() : base() { }

            public MTRevaluationSpecificationRow(MTRevaluationWindow docWindow) : base(docWindow) { }

            /// <summary>
            /// Generated setters call these hooks only when the value actually changes.
            /// </summary>
            partial void OnQuantityChanged(decimal value)
            {
                ResetForceValidationBit(nameof(Quantity), nameof(Quantity));
            }

            partial void OnNewCostChanged(decimal value)
            {
                ResetForceValidationBit(nameof(NewCost));
            }

            /// <summary>
            /// Quantity and NewCost go through PropertyValidator.PositiveValidate, with the field
            /// caption used for the message.
            /// </summary>
            private static void ValidateQuantity(MTRevaluationSpecificationRow row, ErrorInfo info)
            {
                PropertyValidator.PositiveValidate(row.Quantity, info, QuataVik.SME.Common.Resources.Quantity);
            }

            private static void ValidateNewCost(MTRevaluationSpecificationRow row, ErrorInfo info)
            {
                PropertyValidator.PositiveValidate(row.NewCost, info, QuataVik.SME.Common.Resources.NewPrice);
            }

            /// <summary>
            /// Code checks use the static MTRevaluation definition's column metadata rather than
            /// the window's Definition, because these validators are static.
            /// </summary>
            private static void ValidateGoodCode(MTRevaluationSpecificationRow row, ErrorInfo info)
            {
                TradePropertyValidator.ValidateMaterialCode(row.MTCode, info,
                    QuataVik.SME.Trade.Common.Documents.Definition.TradeAllDocDefinitions.MTRevaluation.Grids["MTList"].Columns["MTCode"]);
            }

            private static void ValidateUnitCode(MTRevaluationSpecificationRow row, ErrorInfo info)
            {
                // The unit is validated together with the material code, since a unit belongs to a
                // material.
                TradePropertyValidator.ValidateGoodUnitCode(row.UnitCode, row.MTCode, info,
                    QuataVik.SME.Trade.Common.Documents.Definition.TradeAllDocDefinitions.MTRevaluation.Grids["MTList"].Columns["UnitCode"]);
            }
        }

        #region Events

        #region New prices calculation

        /// <summary>
        /// Ignores values that fail validation or are blank, so the parameter groups keep their
        /// last layout.
        /// </summary>
        private void OpType_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (!_newPriceFormationType.DoValidate() || e.NewValue == null || string.IsNullOrWhiteSpace((string)e.NewValue))
                return;
            NewPriceFormationOpType_ValueChanged();
        }

        /// <summary>
        /// Any code other than 1 to 4 leaves group visibility as it was, but still clears every
        /// required flag below.
        /// </summary>
        private void NewPriceFormationOpType_ValueChanged()
        {
            switch (_newPriceFormationType.Code)
            {
                case "1":
                    _lgCoefficent.Visibility = Visibility.Visible;
                    _lgPriceType.Visibility = Visibility.Collapsed;
                    _lgDistrSum.Visibility = Visibility.Collapsed;
                    _lgPrice.Visibility = Visibility.Collapsed;
                    break;
                case "4":
                    _lgCoefficent.Visibility = Visibility.Collapsed;
                    _lgPriceType.Visibility = Visibility.Visible;
                    _lgDistrSum.Visibility = Visibility.Collapsed;
                    _lgPrice.Visibility = Visibility.Collapsed;
                    break;

                case "2":
                    _lgCoefficent.Visibility = Visibility.Collapsed;
                    _lgPriceType.Visibility = Visibility.Collapsed;
                    _lgDistrSum.Visibility = Visibility.Visible;
                    _lgPrice.Visibility = Visibility.Collapsed;
                    break;
                case "3":
                    _lgCoefficent.Visibility = Visibility.Collapsed;
                    _lgPriceType.Visibility = Visibility.Collapsed;
                    _lgDistrSum.Visibility = Visibility.Collapsed;
                    _lgPrice.Visibility = Visibility.Visible;
                    break;
            }
            // Only the parameters of the chosen method are required. DoValidate is called right
            // after each change so stale error marks on hidden fields are cleared. The
            // distribution basis shares the required flag of the distributed sum.
            _coeff.IsRequired = _newPriceFormationType.Code == "1";
            _coeff.DoValidate();

            _priceType.IsRequired = _newPriceFormationType.Code == "4";
            _priceType.DoValidate();

            _distrSum.IsRequired = _newPriceFormationType.Code == "2";
            _distrSum.DoValidate();

            _distrSumBy.IsRequired = _distrSum.IsRequired;
            _distrSumBy.DoValidate();

            _price.IsRequired = _newPriceFormationType.Code == "3";
            _price.DoValidate();
        }

        /// <summary>
        /// Runs the selected method only when there are rows and a valid method code. ASException
        /// from any branch goes to the error handler; other exceptions are not caught here.
        /// </summary>
        private void NewPriceFormation_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (_mtRevaluationList.Count > 0 && _newPriceFormationType.DoValidate() && !string.IsNullOrWhiteSpace(_newPriceFormationType.Code))
                {
                    switch (_newPriceFormationType.Code)
                    {
                        case "1":
                            FillPriceByCoefficent();
                            break;
                        case "4":
                            {
                                // Method 4 needs a price list, and an empty one is reported
                                // through the same error handler.
                                if (string.IsNullOrWhiteSpace(_priceType.Code))
                                {
                                    throw new ASException(string.Format(QuataVik.SME.Common.Resources.FieldIsEmpty,
                                        TradeResources.PriceType));
                                }

                                FillPriceByPriceType();
                            }
                            break;
                        case "2":
                            FillPriceByDistrSum();
                            break;
                        case "3":
                            FillPrice();
                            break;
                    }
                }
            }
            catch (ASException ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Writes the entered price into the column picked by the view type and derives the other
        /// two new prices from the row's old price ratios. For example, price 50 with Cost 100,
        /// CostWithVAT 120 and CurCostWithVAT 0.30 gives NewCost 50, NewCostWithVAT 60.00 and
        /// NewCurCostWithVAT 0.15.
        /// </summary>
        private void FillPrice()
        {
            if (!_price.DoValidate()) return;
            decimal price = _price.Value;
            foreach (var row in _mtRevaluationList)
            {
                switch (_colsVewType.Code)
                {
                    // Codes 1 and 4 both apply the price to NewCost.
                    case "1":
                    case "4":
                        {
                            row.NewCost = price;
                            // A zero old cost makes the ratio undefined, so VAT is added through
                            // PriceHelper instead.
                            if (row.Cost != 0)
                            {
                                row.NewCostWithVAT = (row.NewCost * (row.CostWithVAT / row.Cost)).RoundAs(2);
                            }
                            else
                            {
                                row.NewCostWithVAT = row.NewCost + PriceHelper.CalcVATAmountByType(row.NewCost, "1", row.VAT);
                            }

                            // When CostWithVAT is zero, the currency price comes from the rate
                            // instead: NewCostWithVAT × Base ÷ Rate, so 800 with Base 1 and Rate
                            // 400 gives 2.00. With Rate also zero, NewCurCostWithVAT keeps its
                            // previous value.
                            if (row.CostWithVAT != 0)
                            {
                                row.NewCurCostWithVAT = (row.NewCostWithVAT * (row.CurCostWithVAT / row.CostWithVAT)).RoundAs(2);
                            }
                            else if (_exchangeRate.Rate != 0)
                            {
                                row.NewCurCostWithVAT = (row.NewCostWithVAT * _exchangeRate.Base / _exchangeRate.Rate).RoundAs(2);
                            }
                            break;
                        }
                    // Code 2 applies the price to NewCostWithVAT and backs NewCost out of it.
                    case "2":
                        {
                            row.NewCostWithVAT = price;
                            if (row.CostWithVAT != 0)
                            {
                                row.NewCost = (row.NewCostWithVAT * (row.Cost / row.CostWithVAT)).RoundAs(2);
                            }
                            else
                            {
                                row.NewCost = row.NewCostWithVAT - PriceHelper.CalcVATAmountByType(row.NewCostWithVAT, "1", row.VAT);
                            }

                            if (row.CostWithVAT != 0)
                            {
                                row.NewCurCostWithVAT = (row.NewCostWithVAT * (row.CurCostWithVAT / row.CostWithVAT)).RoundAs(2);
                            }
                            else if (_exchangeRate.Rate != 0)
                            {
                                row.NewCurCostWithVAT = (row.NewCostWithVAT * _exchangeRate.Base / _exchangeRate.Rate).RoundAs(2);
                            }
                            break;
                        }
                    // Code 3 applies the price to the currency column. If both CurCostWithVAT and
                    // the rate are zero, NewCostWithVAT keeps its previous value and NewCost is
                    // then derived from that.
                    case "3":
                        {
                            row.NewCurCostWithVAT = price;
                            if (row.CurCostWithVAT != 0)
                            {
                                row.NewCostWithVAT = (row.NewCurCostWithVAT * (row.CostWithVAT / row.CurCostWithVAT)).RoundAs(2);
                            }
                            else if (_exchangeRate.Rate != 0)
                            {
                                row.NewCostWithVAT = (row.NewCurCostWithVAT * _exchangeRate.Base / _exchangeRate.Rate).RoundAs(2);
                            }

                            if (row.CostWithVAT != 0)
                            {
                                row.NewCost = (row.NewCostWithVAT * (row.Cost / row.CostWithVAT)).RoundAs(2);
                            }
                            else
                            {
                                row.NewCost = row.NewCostWithVAT - PriceHelper.CalcVATAmountByType(row.NewCostWithVAT, "1", row.VAT);
                            }
                            break;
                        }
                }
            }

            // Row values are set on the observable rows, and the refresh redraws the grid in one
            // pass.
            _mtRevaluationGrid.Grid.RefreshData();
        }

        /// <summary>
        /// Scales all three old prices by the same coefficient, each rounded to 2 places.
        /// Coefficient 1.1 on Cost 100 gives NewCost 110.00.
        /// </summary>
        private void FillPriceByCoefficent()
        {
            if (!_coeff.DoValidate()) return;
            decimal coeff = _coeff.Value;
            foreach (var row in _mtRevaluationList)
            {
                row.NewCost = (row.Cost * coeff).RoundAs(2);
                row.NewCostWithVAT = (row.CostWithVAT * coeff).RoundAs(2);
                row.NewCurCostWithVAT = (row.CurCostWithVAT * coeff).RoundAs(2);
            }
            _mtRevaluationGrid.Grid.RefreshData();
        }

        private void FillPriceByPriceType()
        {
            // Both the date and the price type must validate, because the date selects the price
            // list rows.
            if (!_date.DoValidate() || !_priceType.DoValidate())
                return;

            string priceType_VATType;
            string priceType_VATCalcMethod;
            // Reads how the chosen price list treats VAT. Type "2" means VAT is added on top of
            // the list price below; any other type takes the list price as NewCostWithVAT
            // unchanged.
            PriceHelper.GetPriceListRowVATType(_priceType.Code, out priceType_VATType, out priceType_VATCalcMethod);

            foreach (var row in _mtRevaluationList)
            {
                // One service call per row, each on a new trade client. The arguments "3" and
                // "AMD" are passed as they stand.
                row.NewCost = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(
                    _priceType.Code, "3", row.MTID, row.UnitCode, _date.EditValue.Value, "AMD");

                if (priceType_VATType == "2")
                {
                    row.NewCostWithVAT = row.NewCost +
                                         PriceHelper.CalcVATAmountByType(row.NewCost, "1", row.VAT);
                }
                else
                {
                    row.NewCostWithVAT = row.NewCost;
                }

                // With a zero rate, the currency price keeps its previous value.
                if (_exchangeRate.Rate != 0)
                {
                    row.NewCurCostWithVAT = (row.NewCostWithVAT * _exchangeRate.Base / _exchangeRate.Rate).RoundAs(2);
                }
            }

            _mtRevaluationGrid.Grid.RefreshData();
        }

        /// <summary>
        /// Spreads a total amount over the rows by weight, adding each row's share per unit to the
        /// price column picked by the view type. The other two new prices follow the same ratios as
        /// in FillPrice. The caller runs this only with a non-empty list, which the last-row access
        /// at the end needs.
        /// </summary>
        private void FillPriceByDistrSum()
        {
            if (!_distrSum.DoValidate() || !_distrSumBy.DoValidate()) return;
            decimal distrSum = _distrSum.Value;
            decimal distributedSum = 0;
            decimal changeForRow = 0;
            if (_distrSumBy.Code == "2")
            {
                // Quantity basis: with distrSum 100 and quantities 3 and 1, the weights are 3/4
                // and 1/4, giving shares of 75 and 25. Each of those is 25 per unit, added to the
                // chosen price.
                var allRowsQuantity = _mtRevaluationList.Sum(row => row.Quantity);
                if (allRowsQuantity != decimal.Zero)
                {
                    foreach (var row in _mtRevaluationList)
                    {
                        // The share is computed before the zero-quantity check, but rows with
                        // quantity 0 are skipped before the per-unit division, so they get no
                        // price change and add nothing to distributedSum.
                        changeForRow = (row.Quantity / allRowsQuantity) * distrSum; 
                        if (row.Quantity == 0) continue;

                        switch (_colsVewType.Code)
                        {
                            case "1":
                            case "4":
                                {
                                    row.NewCost = (row.Cost + changeForRow / row.Quantity).RoundAs(2);
                                    if (row.Cost != 0)
                                    {
                                        row.NewCostWithVAT = (row.NewCost * (row.CostWithVAT / row.Cost)).RoundAs(2);
                                    }
                                    else
                                    {
                                        row.NewCostWithVAT = row.NewCost + PriceHelper.CalcVATAmountByType(row.NewCost, "1", row.VAT);
                                    }

                                    if (row.CostWithVAT != 0)
                                    {
                                        row.NewCurCostWithVAT = (row.NewCostWithVAT * (row.CurCostWithVAT / row.CostWithVAT)).RoundAs(2);
                                    }
                                    else if (_exchangeRate.Rate != 0)
                                    {
                                        row.NewCurCostWithVAT = (row.NewCostWithVAT * _exchangeRate.Base / _exchangeRate.Rate).RoundAs(2);
                                    }
                                    break;
                                }
                            case "2":
                                {
                                    row.NewCostWithVAT = (row.CostWithVAT + changeForRow / row.Quantity).RoundAs(2);
                                    if (row.CostWithVAT != 0)
                                    {
                                        row.NewCost = (row.NewCostWithVAT * (row.Cost / row.CostWithVAT)).RoundAs(2);
                                    }
                                    else
                                    {
                                        row.NewCost = row.NewCostWithVAT - PriceHelper.CalcVATAmountByType(row.NewCostWithVAT, "1", row.VAT);
                                    }

                                    if (row.CostWithVAT != 0)
                                    {
                                        row.NewCurCostWithVAT = (row.NewCostWithVAT * (row.CurCostWithVAT / row.CostWithVAT)).RoundAs(2);
                                    }
                                    else if (_exchangeRate.Rate != 0)
                                    {
                                        row.NewCurCostWithVAT = (row.NewCostWithVAT * _exchangeRate.Base / _exchangeRate.Rate).RoundAs(2);
                                    }
                                    break;
                                }
                            case "3":
                                {
                                    row.NewCurCostWithVAT = (row.CurCostWithVAT + changeForRow / row.Quantity).RoundAs(2);
                                    if (row.CurCostWithVAT != 0)
                                    {
                                        row.NewCostWithVAT = (row.NewCurCostWithVAT * (row.CostWithVAT / row.CurCostWithVAT)).RoundAs(2);
                                    }
                                    else if (_exchangeRate.Rate != 0)
                                    {
                                        row.NewCostWithVAT = (row.NewCurCostWithVAT * _exchangeRate.Base / _exchangeRate.Rate).RoundAs(2);
                                    }

                                    if (row.CostWithVAT != 0)
                                    {
                                        row.NewCost = (row.NewCostWithVAT * (row.Cost / row.CostWithVAT)).RoundAs(2);
                                    }
                                    else
                                    {
                                        row.NewCost = row.NewCostWithVAT - PriceHelper.CalcVATAmountByType(row.NewCostWithVAT, "1", row.VAT);
                                    }
                                    break;
                                }
                        }

                        // distributedSum collects the unrounded shares actually applied, for the
                        // remainder check after the loops.
                        distributedSum += changeForRow;
                    }
                }
            }
            else if (_distrSumBy.Code == "1")
            {
                // Value basis: weights are Cost × Quantity. Rows with 1×100 and 1×300 split 100
                // into 25 and 75.
                var allRowsSum = _mtRevaluationList.Sum(row => row.Quantity * row.Cost);
                if (allRowsSum != decimal.Zero)
                {
                    foreach (var row in _mtRevaluationList)
                    {
                        changeForRow = (row.Cost * row.Quantity / allRowsSum) * distrSum;
                        if (row.Quantity == 0)
                            continue;
                        switch (_colsVewType.Code)
                        {
                            case "1":
                            case "4":
                                {
                                    row.NewCost = (row.Cost + changeForRow / row.Quantity).RoundAs(2);
                                    if (row.Cost != 0)
                                    {
                                        row.NewCostWithVAT = (row.NewCost * (row.CostWithVAT / row.Cost)).RoundAs(2);
                                    }
                                    else
                                    {
                                        row.NewCostWithVAT = row.NewCost + PriceHelper.CalcVATAmountByType(row.NewCost, "1", row.VAT);
                                    }

                                    if (row.CostWithVAT != 0)
                                    {
                                        row.NewCurCostWithVAT = (row.NewCostWithVAT * (row.CurCostWithVAT / row.CostWithVAT)).RoundAs(2);
                                    }
                                    else if (_exchangeRate.Rate != 0)
                                    {
                                        row.NewCurCostWithVAT = (row.NewCostWithVAT * _exchangeRate.Base / _exchangeRate.Rate).RoundAs(2);
                                    }
                                    break;
                                }
                            case "2":
                                {
                                    row.NewCostWithVAT = (row.CostWithVAT + changeForRow / row.Quantity).RoundAs(2);
                                    if (row.CostWithVAT != 0)
                                    {
                                        row.NewCost = (row.NewCostWithVAT * (row.Cost / row.CostWithVAT)).RoundAs(2);
                                    }
                                    else
                                    {
                                        row.NewCost = row.NewCostWithVAT - PriceHelper.CalcVATAmountByType(row.NewCostWithVAT, "1", row.VAT);
                                    }

                                    if (row.CostWithVAT != 0)
                                    {
                                        row.NewCurCostWithVAT = (row.NewCostWithVAT * (row.CurCostWithVAT / row.CostWithVAT)).RoundAs(2);
                                    }
                                    else if (_exchangeRate.Rate != 0)
                                    {
                                        row.NewCurCostWithVAT = (row.NewCostWithVAT * _exchangeRate.Base / _exchangeRate.Rate).RoundAs(2);
                                    }
                                    break;
                                }
                            case "3":
                                {
                                    row.NewCurCostWithVAT = (row.CurCostWithVAT + changeForRow / row.Quantity).RoundAs(2);
                                    if (row.CurCostWithVAT != 0)
                                    {
                                        row.NewCostWithVAT = (row.NewCurCostWithVAT * (row.CostWithVAT / row.CurCostWithVAT)).RoundAs(2);
                                    }
                                    else if (_exchangeRate.Rate != 0)
                                    {
                                        row.NewCostWithVAT = (row.NewCurCostWithVAT * _exchangeRate.Base / _exchangeRate.Rate).RoundAs(2);
                                    }

                                    if (row.CostWithVAT != 0)
                                    {
                                        row.NewCost = (row.NewCostWithVAT * (row.Cost / row.CostWithVAT)).RoundAs(2);
                                    }
                                    else
                                    {
                                        row.NewCost = row.NewCostWithVAT - PriceHelper.CalcVATAmountByType(row.NewCostWithVAT, "1", row.VAT);
                                    }
                                    break;
                                }
                        }

                        distributedSum += changeForRow;
                    }
                }
            }
            // When the applied shares do not add up to distrSum, for example because of repeating
            // decimals or skipped rows, the last row absorbs the absolute difference. Only its
            // NewCost changes: (NewCost × Quantity + |difference|) ÷ Quantity, rounded to 2
            // places. Its other two new prices are not recomputed.
            if (distributedSum != distrSum)
            {
                if (_mtRevaluationList[_mtRevaluationList.Count - 1].Quantity != 0)
                {
                    _mtRevaluationList[_mtRevaluationList.Count - 1].NewCost = (_mtRevaluationList[_mtRevaluationList.Count - 1].NewCost *
                                                                                _mtRevaluationList[_mtRevaluationList.Count - 1].Quantity +
                                                                                Math.Abs(distrSum - distributedSum)) /
                                                                               _mtRevaluationList[_mtRevaluationList.Count - 1].Quantity;
                    _mtRevaluationList[_mtRevaluationList.Count - 1].NewCost =
                        _mtRevaluationList[_mtRevaluationList.Count - 1].NewCost.RoundAs(2);
                }
            }
            _mtRevaluationGrid.Grid.RefreshData();
        }

        #endregion

        /// <summary>
        /// An empty or invalid date returns focus to the date editor and shows a warning; the value
        /// itself is left as entered.
        /// </summary>
        private void Date_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (!_date.DoValidate() || _date.EditValue == null)
            {
                _date.SetFocus(true);
                QuataVik.SME.Core.UI.MessageBox.Show(QuataVik.SME.Common.Resources.ValidateEmptyDate, Settings.ProgramName, MessageBoxButton.OK,
                  MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// Deleting a row only redraws the grid; prices of the other rows are not recomputed.
        /// </summary>
        private void MTRevaluationGrid_DeletedRow(object sender, EventArgs e)
        {
            _mtRevaluationGrid.Grid.RefreshData();
        }

        /// <summary>
        /// When one of the new-price cells is edited, the other two are recomputed from it. Edits
        /// in any other column only refresh the grid.
        /// </summary>
        private void MTRevaluationTableView_CellValueChanged(object sender, DevExpress.Xpf.Grid.CellValueChangedEventArgs e)
        {
            MTRevaluationSpecificationRow mtRevaluationlGridRow = (MTRevaluationSpecificationRow)_mtRevaluationGrid.Grid.GetRow(e.RowHandle);
            if (mtRevaluationlGridRow == null)
                return;
            if (e.Column == _newCostCol)
            {
                UpdatePrices(SummaTypes.s1PU, mtRevaluationlGridRow);
            }
            else if (e.Column == _newCostWithVATCol)
            {
                UpdatePrices(SummaTypes.s2NNCWNDS, mtRevaluationlGridRow);
            }
            else if (e.Column == _newCurCostWithVATCol)
            {
                UpdatePrices(SummaTypes.s3PUvPU, mtRevaluationlGridRow);
            }

            _mtRevaluationGrid.Grid.RefreshData();
        }

        /// <summary>
        /// Converts one edited new price into the other two. Unlike the fill methods, it uses the
        /// material's VAT flag and the cached VAT percentage instead of the row's old price ratios.
        /// If the material code is not in the cache, the VAT step is skipped and that counterpart
        /// keeps its previous value.
        /// </summary>
        private void UpdatePrices(SummaTypes costType, MTRevaluationSpecificationRow mtRevaluationlGridRow)
        {
            MaterialCacheRow material = TradeSettings.TradeCacheService.Material.GetItem(mtRevaluationlGridRow.MTCode);
            switch (costType)
            {
                // With VAT 20: NewCost 100 gives NewCostWithVAT 120.00; the currency price is then
                // 120 × Base ÷ Rate when Rate is not zero.
                case SummaTypes.s1PU:
                    if (material != null)
                    {
                        if (material.VAT)
                        {
                            mtRevaluationlGridRow.NewCostWithVAT = (mtRevaluationlGridRow.NewCost * (100 + _tradeConstVAT) / 100).RoundAs(2);
                        }
                        else
                        {
                            mtRevaluationlGridRow.NewCostWithVAT = mtRevaluationlGridRow.NewCost;
                        }
                    }

                    if (_exchangeRate.Rate != 0)
                    {
                        mtRevaluationlGridRow.NewCurCostWithVAT = (mtRevaluationlGridRow.NewCostWithVAT * _exchangeRate.Base / _exchangeRate.Rate).RoundAs(2);
                    }
                    break;

                // The reverse direction: NewCostWithVAT 120 with VAT 20 gives NewCost 100.00.
                case SummaTypes.s2NNCWNDS:
                    if (material != null)
                    {
                        if (material.VAT)
                        {
                            mtRevaluationlGridRow.NewCost = (mtRevaluationlGridRow.NewCostWithVAT * 100 / (100 + _tradeConstVAT)).RoundAs(2);
                        }
                        else
                        {
                            mtRevaluationlGridRow.NewCost = mtRevaluationlGridRow.NewCostWithVAT;
                        }
                    }

                    if (_exchangeRate.Rate != 0)
                    {
                        mtRevaluationlGridRow.NewCurCostWithVAT = (mtRevaluationlGridRow.NewCostWithVAT * _exchangeRate.Base / _exchangeRate.Rate).RoundAs(2);
                    }
                    break;

                // Inverts the currency conversion: NewCostWithVAT = currency price × Rate ÷ Base,
                // so 2 with Base 1 and Rate 400 gives 800.00. It is guarded on Base, since Base is
                // the divisor here.
                case SummaTypes.s3PUvPU:
                    if (_exchangeRate.Base != decimal.Zero)
                    {
                        mtRevaluationlGridRow.NewCostWithVAT =
                            (mtRevaluationlGridRow.NewCurCostWithVAT * _exchangeRate.Rate / _exchangeRate.Base).RoundAs(2);
                    }

                    if (material != null)
                    {
                        if (material.VAT)
                        {
                            mtRevaluationlGridRow.NewCost = (mtRevaluationlGridRow.NewCostWithVAT * 100 / (100 + _tradeConstVAT)).RoundAs(2);
                        }
                        else
                        {
                            mtRevaluationlGridRow.NewCost = mtRevaluationlGridRow.NewCostWithVAT;
                        }
                    }

                    break;
            }
        }

        private void GridCols_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            GridViewCols_EditValueChanged();
        }

        /// <summary>
        /// Shows old and new prices in one form for codes 1 to 3, and all six for code 4. A blank
        /// or other code leaves visibility unchanged.
        /// </summary>
        private void GridViewCols_EditValueChanged()
        {
            if (!string.IsNullOrWhiteSpace(_colsVewType.Code))
            {
                switch (_colsVewType.Code)
                {
                    case "1":
                    {
                        _mtRevaluationGrid.Grid.Columns[nameof(MTRevaluationSpecificationRow.Cost)].Visible = true;
                        _mtRevaluationGrid.Grid.Columns[nameof(MTRevaluationSpecificationRow.CostWithVAT)].Visible = false;
                        _mtRevaluationGrid.Grid.Columns[nameof(MTRevaluationSpecificationRow.CurCostWithVAT)].Visible = false;

                        _mtRevaluationGrid.Grid.Columns[nameof(MTRevaluationSpecificationRow.NewCost)].Visible = true;
                        _mtRevaluationGrid.Grid.Columns[nameof(MTRevaluationSpecificationRow.NewCostWithVAT)].Visible = false;
                        _mtRevaluationGrid.Grid.Columns[nameof(MTRevaluationSpecificationRow.NewCurCostWithVAT)].Visible = false;
                        break;
                    }
                    case "2":
                    {
                        _mtRevaluationGrid.Grid.Columns[nameof(MTRevaluationSpecificationRow.Cost)].Visible = false;
                        _mtRevaluationGrid.Grid.Columns[nameof(MTRevaluationSpecificationRow.CostWithVAT)].Visible = true;
                        _mtRevaluationGrid.Grid.Columns[nameof(MTRevaluationSpecificationRow.CurCostWithVAT)].Visible = false;

                        _mtRevaluationGrid.Grid.Columns[nameof(MTRevaluationSpecificationRow.NewCost)].Visible = false;
                        _mtRevaluationGrid.Grid.Columns[nameof(MTRevaluationSpecificationRow.NewCostWithVAT)].Visible = true;
                        _mtRevaluationGrid.Grid.Columns[nameof(MTRevaluationSpecificationRow.NewCurCostWithVAT)].Visible = false;
                        break;
                    }
                    case "3":
                    {
                        _mtRevaluationGrid.Grid.Columns[nameof(MTRevaluationSpecificationRow.Cost)].Visible = false;
                        _mtRevaluationGrid.Grid.Columns[nameof(MTRevaluationSpecificationRow.CostWithVAT)].Visible = false;
                        _mtRevaluationGrid.Grid.Columns[nameof(MTRevaluationSpecificationRow.CurCostWithVAT)].Visible = true;

                        _mtRevaluationGrid.Grid.Columns[nameof(MTRevaluationSpecificationRow.NewCost)].Visible = false;
                        _mtRevaluationGrid.Grid.Columns[nameof(MTRevaluationSpecificationRow.NewCostWithVAT)].Visible = false;
                        _mtRevaluationGrid.Grid.Columns[nameof(MTRevaluationSpecificationRow.NewCurCostWithVAT)].Visible = true;
                        break;
                    }
                    case "4":
                    {
                        _mtRevaluationGrid.Grid.Columns[nameof(MTRevaluationSpecificationRow.Cost)].Visible = true;
                        _mtRevaluationGrid.Grid.Columns[nameof(MTRevaluationSpecificationRow.CostWithVAT)].Visible = true;
                        _mtRevaluationGrid.Grid.Columns[nameof(MTRevaluationSpecificationRow.CurCostWithVAT)].Visible = true;

                        _mtRevaluationGrid.Grid.Columns[nameof(MTRevaluationSpecificationRow.NewCost)].Visible = true;
                        _mtRevaluationGrid.Grid.Columns[nameof(MTRevaluationSpecificationRow.NewCostWithVAT)].Visible = true;
                        _mtRevaluationGrid.Grid.Columns[nameof(MTRevaluationSpecificationRow.NewCurCostWithVAT)].Visible = true;
                        break;
                    }
                }
            }

            // Renumbers visible columns in collection order so they sit next to each other in
            // definition order after columns are hidden or shown.
            var visibleIndex = 0;
            foreach (var column in _mtRevaluationGrid.Grid.Columns)
            {
                if (column.Visible)
                {
                    column.VisibleIndex = visibleIndex;
                    visibleIndex++;
                }
            }

        }

        #endregion
        #endregion

        #region StoreSpecific

        /// <summary>
        /// Rebuilds PO.MTList from the grid rows on every store. For partner, contract, country,
        /// producer and properties, codes and keys are copied back, while their display names and
        /// IncomeDocDescr are not part of the copy.
        /// </summary>
        protected override void FillDocument(StoreRequest sr)
        {
            base.FillDocument(sr);

            // The base link comes from BaseISN, which the base-document control keeps current.
            PO.BaseISN = BaseISN;

            PO.MTList.Clear();

            MTRevaluation.MTRevaluationSpecificationRow row;
            foreach (var _row in _mtRevaluationList)
            {
                row = new MTRevaluation.MTRevaluationSpecificationRow();

                row.Storage = _row.Storage;
                row.MTCode = _row.MTCode;
                row.MTID = _row.MTID;
                row.UnitCode = _row.UnitCode;
                row.Quantity = _row.Quantity;
                row.Cost = _row.Cost;
                row.CostWithVAT = _row.CostWithVAT;
                row.CurCostWithVAT = _row.CurCostWithVAT;
                row.NewCost = _row.NewCost;
                row.NewCostWithVAT = _row.NewCostWithVAT;
                row.NewCurCostWithVAT = _row.NewCurCostWithVAT;
                row.RowID = _row.RowID;
                row.RowNum = _row.RowNum;
                row.MTName = _row.MTName;
                row.UnitBrief = _row.UnitBrief;
                row.IncomeDate = _row.IncomeDate;
                row.PartID = _row.PartID;
                row.ContractCode = _row.ContractCode;
                row.UseLife = _row.UseLife;
                row.CountryCode = _row.CountryCode;
                row.ProducerCode = _row.ProducerCode;
                row.Property1Code = _row.Property1Code;
                row.Property2Code = _row.Property2Code;
                row.PartyBase = _row.PartyBase;
                row.PartyRow = _row.PartyRow;
                PO.MTList.Add(row);
            }
        }

        /// <summary>
        /// Once the document is stored it has an ISN, so the report buttons that filter by it are
        /// enabled.
        /// </summary>
        protected override void AfterStore(StoreRequest sr, bool isNewDocument)
        {
            base.AfterStore(sr, isNewDocument);

            _barButtonJumpTo.IsEnabled = true;
            _barButtonGoodsOperationsJournal.IsEnabled = true;
        }

        #endregion

        /// <summary>
        /// Grid layout is persisted in the same registry key as the window settings and restored
        /// from it.
        /// </summary>
        protected override void StoreSettings(Microsoft.Win32.RegistryKey rk)
        {
            base.StoreSettings(rk);
            _mtRevaluationGrid.StoreSettings(rk);
        }

        protected override void RestoreSettings(double DefaultWidth, double DefaultHeight, Microsoft.Win32.RegistryKey rk)
        {
            base.RestoreSettings(DefaultWidth, DefaultHeight, rk);
            _mtRevaluationGrid.RestoreSettings(rk);
        }


        #region Base Doc

        #region DropDown

        /// <summary>
        /// Places the journal dialog at the drop-down's position; closing the dialog without a
        /// choice cancels the selection.
        /// </summary>
        private void BaseDocumentControl_ClickDropDown(object sender, DropDownControlEventArgs e)
        {
            var dataView = (DocumentsJournal)e.DataView;
            dataView.DialogTop = e.Top;
            dataView.DialogLeft = e.Left;
            if (!e.DataView.ShowDialog())
                e.Cancel = true;
        }

        #endregion

        #region Method

        /// <summary>
        /// Replaces all rows with one row per selected party of the base document. The list is
        /// cleared first, so a base document of any type other than the two move types leaves the
        /// grid empty.
        /// </summary>
        private void CreateBasedOnDoc()
        {
            _mtRevaluationList.Clear();

            if (BaseDocument.POType != DocumentTypeSE.MTMove.Value &&
                BaseDocument.POType != DocumentTypeSE.MTMoveWithConfirmation.Value) return;

            var _baseDocument = (MTMoveWithConfirmationBase)BaseDocument;
            var rowID = 0;

            if (_baseDocument == null)
                return;

            bool showAvgWeigthItemsMessage = false;
            bool avgWeigthItemsExists = false;

            foreach (var row in _baseDocument.MTExpDocSelectedPartiesList)
            {
                // Each party points to its base specification row through GridRow, which is
                // matched against RowID to get the code, name and unit.
                MTMoveBase.MTMoveSpecificationRow _row =
                                _baseDocument.MTList.Where(grow => grow.RowID == row.GridRow).FirstOrDefault();

                MTRevaluationSpecificationRow mtRevaluationlGridRow = new MTRevaluationSpecificationRow();
                // exchRate stays 1, so CurCostWithVAT starts equal to Cost.
                decimal exchRate = 1;
                TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(
                    Settings.ParametersService.MTCurr(), _baseDocument.DocDate);

                mtRevaluationlGridRow.MTCode = _row.MTCode;
                mtRevaluationlGridRow.MTID = _row.MTID;
                mtRevaluationlGridRow.Storage = _baseDocument.StorageIncome;
                mtRevaluationlGridRow.MTName = _row.MTName;
                // Parties with ExpMethod "3" get quantity 0, so FillPriceByDistrSum skips them.
                // The message at the end is shown only when rows of both kinds are present.
                if (row.ExpMethod == "3")
                {
                    mtRevaluationlGridRow.Quantity = 0;
                    avgWeigthItemsExists = true;
                }
                else
                {
                    showAvgWeigthItemsMessage = true;
                    mtRevaluationlGridRow.Quantity = row.ExpQty;
                }
                mtRevaluationlGridRow.UnitCode = _row.UnitCode;
                mtRevaluationlGridRow.UnitBrief = _row.UnitBrief;
                mtRevaluationlGridRow.Cost = row.Cost;
                // CostWithVAT = Cost + round(Cost × VAT ÷ 100); with Cost 100 and VAT 20 that is
                // 120. New prices start equal to the old ones, so an unfilled row revalues to the
                // same price.
                mtRevaluationlGridRow.CostWithVAT = (mtRevaluationlGridRow.Cost * Settings.ParametersService.VAT() / 100).RoundAs(2) +
                                                    mtRevaluationlGridRow.Cost;
                mtRevaluationlGridRow.CurCostWithVAT = mtRevaluationlGridRow.Cost / exchRate;
                mtRevaluationlGridRow.NewCost = mtRevaluationlGridRow.Cost;
                mtRevaluationlGridRow.NewCostWithVAT = mtRevaluationlGridRow.CostWithVAT;
                mtRevaluationlGridRow.NewCurCostWithVAT = mtRevaluationlGridRow.CurCostWithVAT;
                mtRevaluationlGridRow.IncomeDate = row.IncomeDate;
                mtRevaluationlGridRow.IncomeDocDescr = row.Comment;
                mtRevaluationlGridRow.PartyBase = row.Base;
                mtRevaluationlGridRow.PartyRow = row.Row;
                // An unknown partner gets PartID -1 and an empty name, and its contract is not
                // looked up, so the contract fields end up empty as well.
                PartnerCacheRow partner = TradeSettings.TradeCacheService.Partner.GetItem(row.PartnerCode);
                PartnerCacheRow.ContractRow partnerContract = null;
                if (partner != null)
                {
                    mtRevaluationlGridRow.PartID = partner.Id;
                    mtRevaluationlGridRow.PartnerName = partner.Caption;
                    partnerContract = TradeSettings.TradeCacheService.Partner.GetContract(partner, row.Contract);
                }
                else
                {
                    mtRevaluationlGridRow.PartID = -1;
                    mtRevaluationlGridRow.PartnerName = "";
                }
                if (partnerContract != null)
                {
                    mtRevaluationlGridRow.ContractCode = partnerContract.Contract;
                    mtRevaluationlGridRow.ContractName = partnerContract.Caption;
                }
                else
                {
                    mtRevaluationlGridRow.ContractCode = "";
                    mtRevaluationlGridRow.ContractName = "";
                }
                mtRevaluationlGridRow.ProducerName = row.Producer;
                // Null country and property values become empty strings; the producer is copied as
                // is.
                mtRevaluationlGridRow.CountryCode = row.Country == null ? "" : row.Country;
                mtRevaluationlGridRow.UseLife = row.UseableDate;
                mtRevaluationlGridRow.Property1Code = row.Property1Code == null ? "" : row.Property1Code;
                mtRevaluationlGridRow.Property1Value = row.Property1 == null ? "" : row.Property1;
                mtRevaluationlGridRow.Property2Code = row.Property2Code == null ? "" : row.Property2Code;
                mtRevaluationlGridRow.Property2Value = row.Property2 == null ? "" : row.Property2;
                mtRevaluationlGridRow.RowID = rowID;
                rowID++;

                _mtRevaluationList.Add(mtRevaluationlGridRow);
            }

            if(avgWeigthItemsExists && showAvgWeigthItemsMessage)
                QuataVik.SME.Core.UI.MessageBox.Show(TradeResources.AvgWeigtItemsRevaluatedSeparately, TradeResources.MaterialRevaluation);
        }

        #endregion

        /// <summary>
        /// Backing field for BaseISN, also read directly by LoadDataToControls and the search
        /// handler.
        /// </summary>
        private Guid _baseISN = Guid.Empty;

        #region TradeDocument Base

        /// <summary>
        /// Clears the key and re-validates the control; the text is cleared only when BaseDocument
        /// is set to null.
        /// </summary>
        private void BaseDocumentDelete_Click(object sender, EditKeyValueChangedEventArgs e)
        {
            _baseDocumentControl.KeyValue = Guid.Empty;
            _baseDocumentControl.DoValidate();
        }

        /// <summary>
        /// A null key means no base document and maps to Guid.Empty.
        /// </summary>
        private void BaseDocument_EditKeyValueChanged(object sender, EditKeyValueChangedEventArgs e)
        {
            if (e.KeyValue != null)
                BaseISN = (Guid)e.KeyValue;
            else
                BaseISN = Guid.Empty;
        }

        /// <summary>
        /// Opens the base document read-only; does nothing when no base is set.
        /// </summary>
        private void BaseDocumentSearch_Click(object sender, EditKeyValueChangedEventArgs e)
        {
            if (!(_baseISN == Guid.Empty))
            {
                Settings.DocumentService.ShowWindow(BaseISN, WindowViewMode.View, -1);
            }
        }

        /// <summary>
        /// Acts only when the key actually changes. An empty key clears BaseDocument. Any other key
        /// loads the document and asks whether to fill from it, with Yes as the default; answering
        /// No links the base but keeps the current rows.
        /// </summary>
        private Guid BaseISN
        {
            get { return _baseISN; }
            set
            {
                if (value.CompareTo(_baseISN) != 0)
                {
                    _baseISN = value;
                    if (_baseISN == Guid.Empty)
                    {
                        BaseDocument = null;
                        return;
                    }
                    BaseDocument = ((TradeDocument)Settings.DocumentService.Load(_baseISN, true, false));

                    if (QuataVik.SME.Core.UI.MessageBox.Show(TradeResources.FillUsingBaseQ, TradeResources.ProgramName,
                      MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) == MessageBoxResult.Yes)
                    {
                        CreateBasedOnDoc();
                    }
                }
            }
        }

        TradeDocument _baseDocument;

        /// <summary>
        /// Keeps the control's text in step with the loaded base document, and shows an empty text
        /// when there is none.
        /// </summary>
        private TradeDocument BaseDocument
        {
            get { return _baseDocument; }
            set
            {
                _baseDocument = value;
                if (_baseDocument == null)
                    _baseDocumentControl.Text = "";
                else
                    _baseDocumentControl.Text = DocumentHelpers.GetDocumentDescription(_baseDocument);
            }
        }

        #endregion

        #endregion
        /// <summary>
        /// Filled in OnNew and OnEdit for the material currency at the document date. Conversions
        /// compute amount × Base ÷ Rate into currency and amount × Rate ÷ Base back.
        /// </summary>
        private ExchangeRate _exchangeRate;
        /// <summary>
        /// VAT percentage cached in ConstructUI and used only by UpdatePrices.
        /// </summary>
        decimal _tradeConstVAT;
    }
}
