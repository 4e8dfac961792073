/*
 * Runs a WPF window for an overhead-expense document whose goods rows are copied from a chosen
 * base income document. The expense amount, its VAT type and its currency are then spread over the
 * rows. ConstructUI builds the controls and wires their change handlers. OnNew and
 * LoadDataToControls fill them, and setting BaseISN rebuilds the rows through CreateBasedOnDoc.
 * SummValueChanged distributes the amount automatically by sum, quantity or quantity times
 * coefficient; in manual mode the user edits per-row amounts and CalcSumms and CalcTotalSumms keep
 * the related figures in step. All of these work on one shared row collection bound to the grid,
 * which FillDocument copies back into the persistable object before storing.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Constants;
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Common.Documents;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI.PersistableObject;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Common;
using static QuataVik.SME.Trade.Common.CommonConst;
using QuataVik.SME.Trade.Common.Documents;
using QuataVik.SME.Trade.Common.Documents.Definition;
using QuataVik.SME.Trade.Common.Helpers;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.PersistableObject;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using CommunityToolkit.Mvvm.ComponentModel;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using DevExpress.XtraEditors.DXErrorProvider;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using QuataVik.SME.Trade.UI.Documents.Goods;
using CommonResources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;
using PriceHelper = QuataVik.SME.Trade.Common.Helpers.PriceHelper;
using UIPriceHelper = QuataVik.SME.Trade.UI.Helpers.PriceHelper;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using DocumentHelpers = QuataVik.SME.Trade.UI.Helpers.DocumentHelpers;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    /// <summary>
    /// ШОР Накладная расходов
    /// </summary>
    [DocumentWindow(13)]
    public partial class MTOverheadExpWindow : TradeDocumentWindow<MTOverheadExp>
    {

        #region Controls

        /// <summary>
        /// Base-document picker; its key value drives the BaseISN property, and its text shows the
        /// loaded base document's description.
        /// </summary>
        private DropDownCommentControl _baseDocumentControl;
        /// <summary>
        /// VAT and total amount editors are always read-only and are only written by the VAT and
        /// distribution calculations.
        /// </summary>
        private PopupCalcEditExt _vatSumma;
        private PopupCalcEditExt _totalSumma;
        private ComboBoxEditExt _comment;
        private DropDownControl _owner;
        private PartnerContractGroupControls _supplierContractContainer;
        private TextEditExt _invoiceNumber;
        private DropDownControl _currCode;
        private ExchangeRateControl _currExChngRate;
        /// <summary>
        /// Previous currency code, rate and base, kept so UpdateSumms can convert the amount from
        /// the old currency into a newly chosen one. Rate and base start at 1, so with no earlier
        /// currency the amount is only divided by the new rate and multiplied by the new base.
        /// </summary>
        private string _oldDocCurrCode;
        private decimal _oldDocCurrExChngRate = 1;
        private decimal _oldDocCurrExChngBase = 1;
        private DropDownControl _vatType;
        private DropDownControl _distrType;
        private DropDownControl _distrSumBy;
        private DropDownControl _gridViewCols;
        private PopupCalcEditExt _summa;
        private CheckEditExt _allowMTListEdit;

        /// <summary>
        /// The grid, its table view and the row collection bound to it. The collection is cleared
        /// and refilled in place, never replaced, so the grid binding stays valid.
        /// </summary>
        private DocumentGridControl _mtOverheadExpGrid;
        private TableView _mtOverheadExpTableView;
        private ObservableCollection<MTOverheadExpSpecificationRow> _mtOverheadExpsList;

        /// <summary>
        /// Columns kept as fields because handlers compare against them to tell which cell changed,
        /// and toggle their visibility or editability.
        /// </summary>
        private DocumentGridColumn _includeCol;
        private DocumentGridColumn _mtCodeCol;
        private DocumentGridColumn _quantityCol;
        private DocumentGridColumn _distrSummaCol;
        private DocumentGridColumn _distrSummaWithVatCol;
        private DocumentGridColumn _distrCurSummaWithVatCol;

        /// <summary>
        /// Coefficient column, shown only when distribution is by coefficient.
        /// </summary>
        private DocumentGridColumn _coeffCol;
        #endregion

        #region Fields
        /// <summary>
        /// Backing field for BaseISN. LoadDataToControls writes it directly so that loading a
        /// stored document does not run the setter, which would clear the rows and ask to refill
        /// them.
        /// </summary>
        private Guid _baseISN = Guid.Empty;
        /// <summary>
        /// Loaded base document, set through the BaseDocument property so the picker text follows
        /// it.
        /// </summary>
        private TradeDocument _baseDocument;
        /// <summary>
        /// Row id used inside the lookup lambdas of SummValueChanged to find the matching
        /// base-document row.
        /// </summary>
        private int _rowID;

        /// <summary>
        /// Ribbon buttons are created in AddItemsToRibbon; their parameter lists are filled later
        /// from the current document.
        /// </summary>
        private ReportBarButtonItem _barButtonJumpTo;
        private ReportBarButtonItem _barButtonGoodsOperationsJournal;
        private ReportBarButtonItem _barButtonPartnerOperationJournal;

        private BarSubItem _barSubItemActions = new();
        private BarSubItem _barSubItemJournals = new();
        #endregion

        public MTOverheadExpWindow()
        {
        }

        public MTOverheadExpWindow(MTOverheadExp doc) : base(doc)
        {
        }

        #region Implementation
        protected override double WidthValue => 1110;

        protected override double HeightValue => 440;

        protected override double MinWidthValue => 720;

        protected override double MinHeightValue => 250;

        /// <summary>
        /// Builds the layout top to bottom and wires every change handler; the order of the Add
        /// calls sets the order of controls inside each group.
        /// </summary>
        protected override void ConstructUI()
        {
            // The base class must run first because the Add helpers and Definition used below
            // depend on it.
            base.ConstructUI();

            LayoutGroup firstRow = AddLayoutGroup(null, LayoutGroupView.Group, System.Windows.Controls.Orientation.Horizontal);
            // Date and number controls share the first horizontal row; the date change handler
            // refetches the exchange rate.
            _date = AddDateControl(firstRow, Definition.Fields["DocDate"], false, HorizontalAlignment.Left, false);
            _date.EditValueChanged += new DateEditControl.EditValueChangedEventHandler(Date_EditValueChanged);
            _date.Margin = new Thickness(0, 0, 10, 0);

            _docNum = AddButtonEditControl(firstRow, Definition.Fields["DocNum"], 1, HorizontalAlignment.Left, false);
            _docNum.MagicClick += new ButtonEditExt.MagicClickEventHandler(DocNum_MagicClick);
            _docNum.EditValueChanged += new DevExpress.Xpf.Editors.EditValueChangedEventHandler(DocNum_EditValueChanged);
            _docNum.AllowMagicButton = true;
            _docNum.MagicToolTip = CommonResources.DocNextNumbers;

            LayoutGroup secondRow = AddLayoutGroup(null, LayoutGroupView.Group, System.Windows.Controls.Orientation.Horizontal);
            secondRow.HorizontalAlignment = HorizontalAlignment.Stretch;

            // The journal offered by the base-document picker is limited to the definition's base
            // document types and starts filtered on draft-or-processed state.
            DocumentsJournal journal = new DocumentsJournal(this, ReportTypesSE.AllDocument, ((TradeDocDefinition)Definition).BaseDocTypes)
            {
                // Preselects the first base type, padded to two characters; a type value of 7
                // becomes "07".
                DocType = ((TradeDocDefinition)Definition).BaseDocTypes.ToList().First().ToString().PadLeft(2, '0'),
                DocState = DocumentStateSE.DraftOrProcessed.ValueUI
            };
            _baseDocumentControl = AddDropDownCommentControl(secondRow, CommonResources.BaseDoc, true, journal);
            _baseDocumentControl.ClickDropDown += new DropDownCommentControl.ClickDropDownEventHandler(BaseDocument_ClickDropDown);
            _baseDocumentControl.EditKeyValueChanged += new DropDownCommentControl.EditKeyValueChangedEventHandler(BaseDocument_EditKeyValueChanged);
            _baseDocumentControl.BtnClearClicked += new DropDownCommentControl.BtnClearClickedEventHandler(BaseDocumentDelete_Click);
            _baseDocumentControl.BtnSearchClicked += new DropDownCommentControl.BtnSearchClickedEventHandler(BaseDocumentSearch_Click);
            _baseDocumentControl.ShowClearButton = true;
            _baseDocumentControl.ShowSearchButton = true;
            // The picker text is not editable; it is only set from the loaded base document.
            _baseDocumentControl.IsTextEditable = false;

            DXTabControl tabControl = AddTabControl();

            LayoutGroup generalTabGroup = AddTabbedGroup(tabControl, CommonResources.General, "General", "Tab");
            // Partner and contract controls are tied to the date control; their change handlers
            // all recompute the partner's part of the total.
            _supplierContractContainer = AddPartnerContractGroupControls(generalTabGroup, (PartnerContractGroupDefinition)Definition.Fields["PartnerContractGroup"], _date, null, null);
            _supplierContractContainer.PartnerCodeEditValueChanged += new PartnerContractGroupControls.PartnerCodeEditValueChangedEventHandler(PartnerCodeEditValueChanged);
            _supplierContractContainer.PartnerCodeEditAdditionalValueChanged += new PartnerContractGroupControls.PartnerCodeEditAdditionalValueChangedEventHandler(PartnerCode_EditAdditionalValueChanged);
            _supplierContractContainer.ContractCodeEditValueChanged += new PartnerContractGroupControls.ContractCodeEditValueChangedEventHandler(ContractCodeEditValueChanged);

            _invoiceNumber = AddStringControl(generalTabGroup, Definition.Fields["InvoiceNumber"], HorizontalAlignment.Left, false);

            _comment = AddComboBoxControl(generalTabGroup, Definition.Fields["Comment"], TradeSettings.TradeCacheService.StandardComments.GetCaptionsList());

            _owner = AddDropDownControl(generalTabGroup, Definition.Fields["Owner"], new UsersFilter(), false, true, HorizontalAlignment.Left);
            _owner.CodeWidth = 12;
            _owner.ShowComment = false;
            _owner.InnerCodeEdit.Width = _owner.InnerCodeEdit.MinWidth;
            // Non-admin users do not see the owner field when the parameter that denies access to
            // other owners' documents is on.
            if (!LoginService.IsAdmin && ParametersService.DenyAccessToOtherOwnerDocs())
                ((LayoutItemWithRequired)_owner.Parent).Visibility = Visibility.Collapsed;


            LayoutGroup mtListTabGroup = AddTabbedGroup(tabControl, TradeResources.MTLIST, "MtList", "Tab");

            LayoutGroupExt thirdRow = AddLayoutGroup(mtListTabGroup);

            // Choice of which distributed-amount columns the grid shows; handled by
            // GridViewCols_EditValueChanged.
            _gridViewCols = AddSmartEnumDropDownControl(thirdRow, Definition.Fields["GridViewColsType"]);
            _gridViewCols.EditValueChanged += new DropDownControl.EditValueChangedEventHandler(GridViewCols_EditValueChanged);

            LayoutGroup fifthRow = AddLayoutGroup(mtListTabGroup);

            _currCode = AddDropDownControl(fifthRow, Definition.Fields["CurrCode"], new Currency(true, false, ""), false, true, HorizontalAlignment.Stretch);
            _currCode.EditValueChanged += new DropDownControl.EditValueChangedEventHandler(CurrCode_EditValueChanged);

            // The currency row is added before the exchange-rate row, so currency and amount sit
            // above the rate and VAT amount.
            LayoutGroup fourthRow = AddLayoutGroup(mtListTabGroup);

            _currExChngRate = AddExchangeRateControl(fourthRow, Definition.Fields["ExchangeRate"], HorizontalAlignment.Left, false);
            _currExChngRate.EditValueChanged += new ExchangeRateControl.EditValueChangedEventHandler(CurrExChngRate_EditValueChanged);

            // Amount without VAT; each edit recomputes VAT and total and, in automatic mode,
            // redistributes over the rows.
            _summa = AddNumericControl(fifthRow, Definition.Fields["SummWithoutVAT"], true, HorizontalAlignment.Left, "", false);
            _summa.EditValueChanged += new DevExpress.Xpf.Editors.EditValueChangedEventHandler(Summ_EditValueChanged);

            _vatSumma = AddNumericControl(fourthRow, Definition.Fields["SummVAT"], true, HorizontalAlignment.Right, "", false);

            LayoutGroup sixthRow = AddLayoutGroup(mtListTabGroup);

            _vatType = AddDropDownControl(sixthRow, Definition.Fields["VATType"], new VATTypes(), false, true, HorizontalAlignment.Stretch);
            _vatType.EditValueChanged += new DropDownControl.EditValueChangedEventHandler(VATType_EditValueChanged);

            _totalSumma = AddNumericControl(sixthRow, Definition.Fields["Summ"], true, HorizontalAlignment.Right, "", false);

            // Distribution type (manual or automatic) and distribution base (sum, quantity or
            // coefficient) control how SummValueChanged spreads the amount.
            _distrType = AddSmartEnumDropDownControl(mtListTabGroup, Definition.Fields["DistrType"]);
            _distrType.EditValueChanged += new DropDownControl.EditValueChangedEventHandler(DistrType_EditValueChanged);

            _distrSumBy = AddSmartEnumDropDownControl(mtListTabGroup, Definition.Fields["DistrSumBy"]);
            _distrSumBy.EditValueChanged += new DropDownControl.EditValueChangedEventHandler(DistrSumBy_EditValueChanged);

            // When checked, the user may switch single rows in or out of the distribution through
            // the include column.
            _allowMTListEdit = AddBooleanControl(mtListTabGroup, Definition.Fields["AllowMTListEdit"]);
            _allowMTListEdit.EditValueChanged += new DevExpress.Xpf.Editors.EditValueChangedEventHandler(AllowMTListEdit_EditValueChanged);


            // The goods grid is required and its rows come only from the base document, so adding,
            // deleting and duplicating rows are all disabled.
            _mtOverheadExpGrid = AddGrid(mtListTabGroup, Definition.Grids["MTList"], HorizontalAlignment.Stretch, VerticalAlignment.Stretch);
            _mtOverheadExpTableView = _mtOverheadExpGrid.View;
            _mtOverheadExpTableView.CellValueChanged += new CellValueChangedEventHandler(MTOverheadExpTableView_CellValueChanged);
            _mtOverheadExpTableView.ColumnHeaderClick += new ColumnHeaderClickEventHandler(MTOverheadExpTableView_ColumnHeaderClick);

            _mtOverheadExpGrid.IsRequired = true;
            _mtOverheadExpGrid.AllowAdd = false;
            _mtOverheadExpGrid.AllowDelete = false;
            _mtOverheadExpGrid.AllowDuplicate = false;
            _mtOverheadExpGrid.ShowButtons = false;

            _mtOverheadExpGrid.AddRowIndicator();

            // Include flag column with no caption; clicking its header toggles all visible rows,
            // see MTOverheadExpTableView_ColumnHeaderClick.
            _includeCol = _mtOverheadExpGrid.AddBooleanColumn(nameof(MTOverheadExp.MTOverheadExpSpecificationRow.Include), "");
            _includeCol.Width = 20;
            _includeCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False; 
            _includeCol.AllowSorting = DevExpress.Utils.DefaultBoolean.True;

            // Goods, name, unit and quantity columns are display-only copies of the base document
            // rows.
            _mtCodeCol = _mtOverheadExpGrid.AddDropDownColumn(Definition.Grids["MTList"].Columns["MTCode"], new GoodsFilter(true), true);
            _mtCodeCol.Width = 125;
            _mtCodeCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;

            DocumentGridColumn mtNameCol = _mtOverheadExpGrid.AddStringColumn(Definition.Grids["MTList"].Columns["MTName"], true);
            mtNameCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
            mtNameCol.Width = 225;
            DocumentGridColumn measureUnitCol = _mtOverheadExpGrid.AddStringColumn(Definition.Grids["MTList"].Columns["UnitBrief"], true);
            measureUnitCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;

            _quantityCol = _mtOverheadExpGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["Quantity"], true, true);
            _quantityCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False; 

            // The three distributed-amount columns start read-only; DistrType_EditValueChanged
            // makes them editable in manual mode.
            _distrSummaCol = _mtOverheadExpGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["DistributedSumma"]);
            _distrSummaCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;

            _distrSummaWithVatCol = _mtOverheadExpGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["DistributedVATSumma"]);
            _distrSummaWithVatCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;

            _distrCurSummaWithVatCol = _mtOverheadExpGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["DistributedCurrSumma"]);
            _distrCurSummaWithVatCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;


            // Coefficient column is hidden and kept out of the column chooser until DistrSumBy
            // selects coefficient distribution.
            _coeffCol = _mtOverheadExpGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["Coeff"]);
            _coeffCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
            _coeffCol.Visible = false;
            _coeffCol.ShowInColumnChooser = false;

            // The row collection is created here, so every method that touches the rows depends on
            // ConstructUI having run.
            _mtOverheadExpsList = new ObservableCollection<MTOverheadExpSpecificationRow>();
            // Enables sorting and checked-list filtering on every column added above.
            foreach (GridColumn item in _mtOverheadExpGrid.Grid.Columns)
            {
                item.AllowSorting = DevExpress.Utils.DefaultBoolean.True;
                item.AllowColumnFiltering = DevExpress.Utils.DefaultBoolean.True;
                item.FilterPopupMode = FilterPopupMode.CheckedList;
            }

            // Gives the partner container the total and currency controls it reads when splitting
            // the document amount.
            _supplierContractContainer.DocSummaControl = _totalSumma;
            _supplierContractContainer.DocCurrCodeControl = _currCode;

            // Default VAT type code "1", set after the handlers are attached.
            _vatType.Code = "1";
        }

        /// <summary>
        /// Prepares a new document: default date, exchange rate, owner, grid view and focus.
        /// </summary>
        protected override void OnNew()
        {
            base.OnNew();

            // When the document is created from a base document, the date is left as the base flow
            // set it.
            if (BaseISN == Guid.Empty)
                _date.EditValue = (DateOnly)Settings.HostingEnvironment.CurrentDate;

            // Fetches the rate for the current currency and date, if the currency needs one.
            CurrCodeValueChanged();
            _owner.Code = LoginService.UserName;

            // New documents show the NCCSummWithVAT column set by default.
            _gridViewCols.Code = MTOverheadExpGridColsViewSE.NCCSummWithVAT.Value.ToString();
            _setFocusOnActivation = _date;
        }

        /// <summary>
        /// Prepares the next document after a save-and-new: the goods rows are kept, but the
        /// amounts are reset.
        /// </summary>
        protected override void OnNewAfterSave()
        {
            base.OnNewAfterSave();

            ObservableCollection<MTOverheadExpSpecificationRow> mtOverheadExpsListTemp = new();

            //Копируем данные из текущего списка товаров

            foreach (MTOverheadExpSpecificationRow item in _mtOverheadExpsList)
                mtOverheadExpsListTemp.Add(item);
            _mtOverheadExpsList.Clear();
            // Builds fresh row objects bound to this window from the copied list rather than
            // reusing the previous instances.
            foreach (MTOverheadExpSpecificationRow item in mtOverheadExpsListTemp)
            {
                MTOverheadExpSpecificationRow newRow = new MTOverheadExpSpecificationRow(this)
                {
                    MTCode = item.MTCode,
                    MTID = item.MTID,
                    RowNum = item.RowNum,
                    UnitCode = item.UnitCode,
                    Quantity = item.Quantity,
                    Summa = item.Summa,
                    DistributedCurrSumma = item.DistributedCurrSumma,
                    DistributedVATSumma = item.DistributedVATSumma,
                    DistributedSumma = item.DistributedSumma,
                    VAT = item.VAT,
                    MTName = item.MTName,
                    FullName = item.FullName,
                    UnitBrief = item.UnitBrief,
                    Coeff = item.Coeff,
                    Include = item.Include,
                    RowID = item.RowID
                };
                _mtOverheadExpsList.Add(newRow);
            }

            //Обнуляем сумма вед. комм. расх.
            _summa.EditValue = 0m;
            // VAT and total are reset together with the amount so the new document starts with no
            // expense.
            _vatSumma.EditValue = 0m;
            _totalSumma.EditValue = 0m;

            _owner.Code = LoginService.UserName;
        }
        /// <summary>
        /// Editing an existing document puts focus on the document number instead of the date.
        /// </summary>
        protected override void OnEdit()
        {
            base.OnEdit();

            _setFocusOnActivation = _docNum;
        }

        /// <summary>
        /// Writes the window state into the persistable object before storing.
        /// </summary>
        protected override void FillDocument(StoreRequest sr)
        {
            base.FillDocument(sr);

            // Uses the property value, so a base document picked in this session is saved.
            PO.BaseISN = BaseISN;

            // The stored row list is rebuilt from the grid rows on every save, so rows removed by
            // a base change do not survive.
            PO.MTList.Clear();
            foreach (MTOverheadExpSpecificationRow item in _mtOverheadExpsList)
                PO.MTList.Add(new MTOverheadExp.MTOverheadExpSpecificationRow()
                {
                    MTCode = item.MTCode,
                    MTID = item.MTID,
                    MTName = item.MTName,
                    RowNum = item.RowNum,
                    UnitCode = item.UnitCode,
                    Quantity = item.Quantity,
                    Summa = item.Summa,
                    VAT = item.VAT,
                    Coeff = item.Coeff,
                    RowID = item.RowID,
                    DistributedCurrSumma = item.DistributedCurrSumma,
                    DistributedSumma = item.DistributedSumma,
                    DistributedVATSumma = item.DistributedVATSumma,
                    Include = item.Include
                });
        }

        /// <summary>
        /// Loads the persistable object into the controls, rebuilds the grid rows from it and then
        /// reapplies the derived state: base document, distribution mode, column visibility and the
        /// partner split.
        /// </summary>
        protected override void LoadDataToControls()
        {
            base.LoadDataToControls();

            _mtOverheadExpGrid.ItemsSource = _mtOverheadExpsList;

            // Assigns the backing field, not the property, to avoid the setter's row reset and
            // refill prompt.
            _baseISN = PO.BaseISN;
            if (BaseISN == Guid.Empty)
            {
                BaseDocument = null;
            }
            else
            {
                // Reloads the base document to show its description. Types other than the two
                // checked first are cast to MTIncomeImport, and the cast throws if the loaded
                // document is of another type.
                BaseDocument = (TradeDocument)Settings.DocumentService.Load(BaseISN, true, false);
                if (BaseDocument.POType == DocumentTypeSE.MTIncome.Value)
                    BaseDocument = (MTIncomeBase)BaseDocument;
                else if (BaseDocument.POType == DocumentTypeSE.MTIncomeRetail.Value)
                    BaseDocument = (MTIncomeRetail)BaseDocument;
                else
                    BaseDocument = (MTIncomeImport)BaseDocument;

                //Если склад не заполнен, то берем его из первичного документа (после сервера)
                if (string.IsNullOrWhiteSpace(PO.Storage) && BaseDocument != null)
                    PO.Storage = BaseDocument.Storage;
            }

            // Clears and refills the bound collection in place with window rows built from the
            // stored rows.
            _mtOverheadExpsList.Clear();
            foreach (MTOverheadExp.MTOverheadExpSpecificationRow item in PO.MTList)
            {
                MTOverheadExpSpecificationRow newRow = new MTOverheadExpSpecificationRow(this)
                {
                    MTCode = item.MTCode,
                    MTID = item.MTID,
                    RowNum = item.RowNum,
                    UnitCode = item.UnitCode,
                    Quantity = item.Quantity,
                    Summa = item.Summa,
                    DistributedCurrSumma = item.DistributedCurrSumma,
                    DistributedVATSumma = item.DistributedVATSumma,
                    DistributedSumma = item.DistributedSumma,
                    VAT = item.VAT,
                    MTName = item.MTName,
                    FullName = item.FullName,
                    UnitBrief = item.UnitBrief,
                    Coeff = item.Coeff,
                    Include = item.Include,
                    RowID = item.RowID
                };
                _mtOverheadExpsList.Add(newRow);
            }
            _mtOverheadExpGrid.ItemsSource = _mtOverheadExpsList;


            //Получаем данные из первичного документа при сохранении(после сервера)
            if (IsDraftOrDeleted)
                if (_allowMTListEdit.IsChecked.Value)
                {
                    //Если в записываемом документе была строка с текущим товаром, то берем из нее инфо
                    foreach (MTOverheadExpSpecificationRow row in _mtOverheadExpsList)
                    {
                        // Rows are matched to stored rows by both RowID and MTID. A matched row
                        // keeps its include flag, and in manual mode also its distributed amounts;
                        // an unmatched row is excluded and zeroed.
                        MTOverheadExp.MTOverheadExpSpecificationRow rowPO = PO.MTList.Find(r => r.RowID == row.RowID && r.MTID == row.MTID);
                        if (rowPO != null)
                        {
                            row.Include = rowPO.Include;
                            if (_distrType.Code == DistrTypeSE.Manually.Value)
                            {
                                row.DistributedSumma = rowPO.DistributedSumma;
                                row.DistributedVATSumma = rowPO.DistributedVATSumma;
                                row.DistributedCurrSumma = rowPO.DistributedCurrSumma;
                            }
                        }
                        else//Если новый товар, то ставим флаг (Учитывать) = false
                        {
                            row.Include = false;
                            row.DistributedSumma = 0m;
                            row.DistributedVATSumma = 0m;
                            row.DistributedCurrSumma = 0m;
                        }
                    }
                    // In automatic mode with a non-zero amount, the amount is spread again over
                    // the rows as they now stand.
                    if (_distrType.Code == DistrTypeSE.Automatically.Value && _summa.Value != 0)
                            SummValueChanged();
                }

            //во всех запущенных окнах при загрузке происходит запуск события SummValueChanged
            //проверка если текущий документ не записан то пересчитываем при загрузке
            if (BaseISN != Guid.Empty && !PO.StoredInDb && _viewMode != WindowViewMode.Copy)
                CreateBasedOnDoc();
            // Partner container refresh, partner split, distribution-mode editability and column
            // visibility are applied after the rows are in place, because each reads the current
            // controls.
            _supplierContractContainer.ValueChangedForLoadDoc();
            CalculatePartSumma();
            DistrType_EditValueChanged();
            GridViewCols_EditValueChanged();

            // Relies on _barButtonJumpTo having been created by AddItemsToRibbon; passes the
            // document type, its date as both range ends and its id to the jump target.
            _barButtonJumpTo.PropertyWithValues = new()
            {
                new PropertyWithValue("DocTypeParam", PO.POType.ToString()),
                new PropertyWithValue("StartDate", PO.DocDate.ToString()),
                new PropertyWithValue("EndDate", PO.DocDate.ToString()),
                new PropertyWithValue("SelectedRowDocISN", PO.ISN.ToString())
            };
        }

        /// <summary>
        /// Sets read-only state per control. VAT and total are always locked; the rest are locked
        /// only when viewing a document that is neither draft nor deleted.
        /// </summary>
        protected override void SetControlsReadonly()
        {
            base.SetControlsReadonly();
            // Report-filter mode keeps whatever the base class set.
            if (_viewMode == WindowViewMode.ReportFilter)
                return;

            _vatSumma.IsReadOnly = true;
            _totalSumma.IsReadOnly = true;

            // Draft and deleted documents stay editable even when opened in view mode.
            bool isEditableForWindowMode = State == DocumentStateSE.Draft.Value || State == DocumentStateSE.Deleted.Value;
            bool readOnly = _viewMode == WindowViewMode.View && !isEditableForWindowMode;

            _date.IsReadOnly = readOnly;

            _currCode.IsReadOnly = readOnly;

            // The rate is never editable for the "AMD" currency code, which CurrCode_Validate also
            // pins at rate 1, base 1.
            _currExChngRate.IsReadOnly = readOnly || _currCode.Code == "AMD";

            _baseDocumentControl.IsReadOnly = readOnly;

            _summa.IsReadOnly = readOnly;

            _allowMTListEdit.IsReadOnly = readOnly;

            _gridViewCols.IsReadOnly = readOnly;

            _vatType.IsReadOnly = readOnly;

            _distrType.IsReadOnly = readOnly;
            _distrSumBy.IsReadOnly = readOnly;
            // Overrides the earlier assignment: manual distribution always locks the allow-edit
            // checkbox, which DistrType_EditValueChanged has set to checked.
            if (_distrType.Code == DistrTypeSE.Manually.Value)
                _allowMTListEdit.IsReadOnly = true;
            else
                _allowMTListEdit.IsReadOnly = readOnly;

            // The include column is editable only when row editing is allowed and the window is
            // not read-only.
            _includeCol.AllowEditing = _allowMTListEdit.IsChecked.Value && !readOnly ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;

            // Column read-only is set on every column on top of AllowEditing, so a read-only
            // window blocks all grid edits.
            foreach (GridColumn col in _mtOverheadExpGrid.Grid.Columns)
            {
                col.ReadOnly = readOnly;
            }
        }

        private void Date_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (_date.DoValidate())
                //Запускается при открытии окна (если положить выше, то будет одно выполнение на два, т.к. DoValidate срабатывает 2 раза)  
                if (_date.EditValue != null)
                    CurrCodeValueChanged();
        }

        /// <summary>
        /// Handles a currency change. In automatic mode with a non-zero amount the user is asked
        /// whether to convert the amount into the new currency and redistribute. In manual mode the
        /// amount is instead rebuilt from the row totals.
        /// </summary>
        private void CurrCode_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            //Если автомат. распределение, то спрашиваем надо ли пересчитать суммы в валютных колонках

            if (_distrType.Code == DistrTypeSE.Automatically.Value)
            {
                bool isChanged = false; 
                if (_summa.Value != 0 && MessageBox.Show(TradeResources.ValidateChangePrices, Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    // The new rate has to be in place before UpdateSumms, which converts using the
                    // old fields and the new rate.
                    CurrCode_Validate();

                    isChanged = true;
                    UpdateSumms();
                    SummValueChanged();
                }

                // On a "No" answer or a zero amount, the rate still follows the new currency but
                // the amount stays as typed.
                if (isChanged == false)
                    CurrCode_Validate();

                // The old currency fields advance only after the conversion and only for a valid
                // code, so the next change converts from this currency.
                if (!string.IsNullOrWhiteSpace(_currCode.Code) && _currCode.DoValidate())
                {
                    _oldDocCurrCode = _currCode.Code;
                    _oldDocCurrExChngRate = _currExChngRate.Rate;
                    _oldDocCurrExChngBase = _currExChngRate.Base;
                }
            }
            else
            {
                CurrCode_Validate();
                CalcTotalSumms();
            }

            // Refreshes the grid because row amounts may have been changed in code.
            _mtOverheadExpGrid.Grid.RefreshData();
        }

        /// <summary>
        /// Sets the rate control for the current currency. An empty, "AMD" or invalid code locks
        /// the rate at 1 per 1. Otherwise the rate is locked only for a stored processed document,
        /// and CurrCodeValueChanged fetches a fresh rate.
        /// </summary>
        private void CurrCode_Validate()
        {
            if (string.IsNullOrWhiteSpace(_currCode.Code) || _currCode.Code == "AMD" || !_currCode.DoValidate())
            {
                _currExChngRate.IsReadOnly = true;
                _currExChngRate.Rate = 1;
                _currExChngRate.Base = 1;
            }
            else
            {
                // Read-only is set before CurrCodeValueChanged because that method skips the fetch
                // when the rate is read-only, so a stored processed document keeps its saved rate.
                _currExChngRate.IsReadOnly = PO.StoredInDb && PO.State == DocumentStateSE.Processed.Value;
                CurrCodeValueChanged();
            }

            _currExChngRate.DoValidate();
        }

        private void CalcDistributedCurrSumma()
        {
            ExchangeRate ER = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code, _date.EditValue.Value);

            foreach (MTOverheadExpSpecificationRow item in _mtOverheadExpsList)
            {
                //Не пересчитываем сумму в партнерской валюте в GetSumNNC, т.к. валюта документа в партнерской пересчитывается и пропорционально все суммы в партнерской валюте
                item.DistributedSumma = PriceHelper.GetSumCurr(item.DistributedSumma, ER, true);
            }
        }

        private void GetCurrExChngRate()
        {
            if (string.IsNullOrWhiteSpace(_currCode.Code) || _currCode.Code == "AMD" || !_currCode.DoValidate())
            {
                _currExChngRate.IsReadOnly = true;
                _currExChngRate.Rate = 1;
                _currExChngRate.Base = 1;
            }
            else
            {
                _currExChngRate.IsReadOnly = PO.StoredInDb && PO.State == DocumentStateSE.Processed.Value;
                CurrCodeValueChanged();
            }

            _currExChngRate.DoValidate();
        }

        /// <summary>
        /// Converts the amount from the previous currency into the current one. From "AMD" it
        /// converts through GetSumCurr at the new rate. Otherwise it moves through the old rate and
        /// base, then the new ones. Example: amount 100, old rate 400 per 1, new rate 500 per 1
        /// gives 100*400/1/500*1 = 80.
        /// </summary>
        private void UpdateSumms()
        {
            if (_oldDocCurrCode == "AMD")
            {
                if (_currExChngRate.Rate != 0)
                    _summa.Value = PriceHelper.GetSumCurr(_summa.Value, new ExchangeRate(_currExChngRate.Base, _currExChngRate.Rate), true);
            }
            else
            {
                if (_currExChngRate.Rate != 0 && _oldDocCurrExChngBase != 0)
                    _summa.Value = (_summa.Value * _oldDocCurrExChngRate / _oldDocCurrExChngBase / _currExChngRate.Rate * _currExChngRate.Base).RoundAs(2);
            }
        }

        /// <summary>
        /// Manual mode: rebuilds the amount from the included rows. Each row's DistributedSumma is
        /// converted with Base/Rate and rounded. Example: 800 at rate 400, base 1 adds 2.00;
        /// excluded rows add nothing.
        /// </summary>
        private void CalcTotalSumms()
        {
            _summa.Value = 0;
            foreach (MTOverheadExpSpecificationRow item in _mtOverheadExpsList)
            {
                if (item.Include)
                {
                    _summa.Value += (item.DistributedSumma * _currExChngRate.Base / _currExChngRate.Rate).RoundAs(2);
                }
            }
        }

        /// <summary>
        /// A valid new rate redistributes a non-zero amount and recomputes the partner split.
        /// </summary>
        private void CurrExChngRate_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (_currExChngRate.DoValidate())
            {
                if (_summa.Value != 0)
                    SummValueChanged();
                CalculatePartSumma();
            }
        }

        /// <summary>
        /// Fetches the rate for the current currency and date from the trade service. It does
        /// nothing for an empty or "AMD" code, an invalid date or currency, or a read-only rate
        /// control.
        /// </summary>
        private void CurrCodeValueChanged()
        {
            if (!string.IsNullOrWhiteSpace(_currCode.Code) && _currCode.Code != "AMD" && _date.DoValidate() && _currCode.DoValidate()
                    && !_currExChngRate.IsReadOnly)
            {
                try
                {
                    ExchangeRate ER = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code, _date.EditValue.Value);

                    _currExChngRate.Rate = ER.Rate;
                    _currExChngRate.Base = ER.Base;
                }
                catch (Exception ex)
                {
                    // A failed rate request is passed to the error handler and leaves the previous
                    // rate in the control.
                    Settings.ErrorHandler(ex);
                }
            }
        }

        /// <summary>
        /// The old VAT type code is passed on so the amount can be moved between VAT-inclusive and
        /// VAT-exclusive forms.
        /// </summary>
        private void VATType_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            //если автоматичекси распределяется, тогда ставим порядок вычислений
            if (_distrType.Code == DistrTypeSE.Automatically.Value)
                VATTypeValidate(Convert.ToString(e.OldValue));
            //если в ручную, тогда ставим сумму по строкам
            else
                VATTypeValidateManually(Convert.ToString(e.OldValue));
            _mtOverheadExpGrid.Grid.RefreshData();
        }

        /// <summary>
        /// Установка сумм при типе распределения Вручную
        /// </summary>
        private void VATTypeValidateManually(string VATTypeOldValue)
        {
            foreach (MTOverheadExpSpecificationRow item in _mtOverheadExpsList)
            {
                CalcSumms(SummaTypes.DistributedSumma, item);
                CalcTotalSumms();
            }
        }

        //Установка суммы при изменении ставки НДС и изменении типа распределения на Автоматическое
        private void VATTypeValidate(string VATTypeOldValue)
        {
            // Codes are trimmed before comparison, so padded codes still match.
            switch (_vatType.Code.Trim())
            {
                //Для ставки НДС 20 нужно расчитать сумму НДС
                case "1":
                    {
                        if (VATTypeOldValue == "3" || VATTypeOldValue == "4")
                        {
                            _vatSumma.EditValue = UIPriceHelper.CalcVATAmountByType(_summa.Value, "1", true);
                        }
                        else if (VATTypeOldValue == "2")
                        {
                            // Coming from "2", the VAT contained in the amount is taken out,
                            // leaving a net amount to which the VAT is added back in the total.
                            _vatSumma.EditValue = UIPriceHelper.CalcVATAmountByType(_summa.Value, "2", true);
                            _summa.EditValue = Convert.ToDecimal(_summa.EditValue) - Convert.ToDecimal(_vatSumma.EditValue);
                        }
                        else
                        {
                            _vatSumma.EditValue = UIPriceHelper.CalcVATAmountByType(_summa.Value, "1", true);
                        }
                        _totalSumma.EditValue = Convert.ToDecimal(_vatSumma.EditValue) + Convert.ToDecimal(_summa.EditValue);
                    }
                    break;
                case "2":
                    {
                        if (VATTypeOldValue == "3" || VATTypeOldValue == "4")
                        {
                            // Moving to "2", the VAT computed on the net amount is folded into the
                            // amount, and the total then equals the amount.
                            _vatSumma.EditValue = UIPriceHelper.CalcVATAmountByType(_summa.Value, "1", true);
                            _summa.EditValue = Convert.ToDecimal(_vatSumma.EditValue) + Convert.ToDecimal(_summa.EditValue);
                        }
                        else if (VATTypeOldValue == "2")
                        {
                            _vatSumma.EditValue = UIPriceHelper.CalcVATAmountByType(_summa.Value, "2", true);
                        }
                        else
                        {
                            _vatSumma.EditValue = UIPriceHelper.CalcVATAmountByType(_summa.Value, "1", true);
                            _summa.EditValue = Convert.ToDecimal(_vatSumma.EditValue) + Convert.ToDecimal(_summa.EditValue);
                        }
                        _totalSumma.EditValue = _summa.EditValue;
                    }
                    break;
                case "3":
                case "4":
                    {
                        if (VATTypeOldValue == "2")
                        {
                            _vatSumma.EditValue = 0m;
                            // Moving from "2" to a no-VAT type removes the contained VAT from the
                            // amount.
                            _summa.EditValue = Convert.ToDecimal(_summa.EditValue) - UIPriceHelper.CalcVATAmountByType(_summa.Value, "2", true);
                        }
                        else if (VATTypeOldValue != "3" && VATTypeOldValue != "4")
                        {
                            _vatSumma.EditValue = 0m;
                        }
                        _totalSumma.EditValue = _summa.EditValue;
                    }
                    break;
                default:
                    break;
            }
            //Пересчет долей
            CalculatePartSumma();
        }

        /// <summary>
        /// An amount edit first updates VAT and total, then redistributes; SummValueChanged acts
        /// only in automatic mode.
        /// </summary>
        private void Summ_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            CalcSummAndSummVAT();
            SummValueChanged();
        }

        /// <summary>
        /// Computes VAT for types "1" and "2" and zero for the others. Only type "1" adds VAT on
        /// top of the amount; for every other type the total equals the amount.
        /// </summary>
        private void CalcSummAndSummVAT()
        {
            if (_vatType.Code.Trim().InList("1", "2"))
            {
                _vatSumma.EditValue = UIPriceHelper.CalcVATAmountByType(Convert.ToDecimal(_summa.EditValue), _vatType.Code, true);
            }
            else
            {
                _vatSumma.EditValue = 0m;
            }

            //Если ставка НДС 20%, то пересчитываем Сумма документа с Сумма док. без учета НДС + сумма НДС
            if (_vatType.Code.Trim() == "1")
            {
                _totalSumma.EditValue = Convert.ToDecimal(_summa.EditValue) + Convert.ToDecimal(_vatSumma.EditValue);
            }
            else
            {
                _totalSumma.EditValue = _summa.EditValue;
            }

            //Пересчет долей
            CalculatePartSumma();
        }

        /// <summary>
        /// Spreads the document amount over the included rows in automatic mode. It converts the
        /// net amount, the VAT and the gross amount with the document rate, then gives each row a
        /// share by sum, quantity or quantity times coefficient. Rounding leftovers go to the last
        /// included row. Any failure, including a base document with no matching rows, goes to the
        /// error handler.
        /// </summary>
        private void SummValueChanged()
        {
            try
            {
                if (_distrType.Code == DistrTypeSE.Automatically.Value && _mtOverheadExpsList.Count != 0)
                {
                    // Base-document row data (VAT sum, currency sum, quantity) keyed by grid row;
                    // rows are matched through RowID against GridRow.
                    List<PartyRow> mtDocRowsInMTHI = TradeSettings.CreateTradeClient().CommonServices.GetMTDocRowsInMTHI(BaseISN);
                    PartyRow docRow;
                    ExchangeRate exChngRate = new ExchangeRate(_currExChngRate.Base, _currExChngRate.Rate);
                    decimal summaNNC = 0;
                    decimal VATSummaNNC = 0;
                    decimal NNCCurSumma = 0;
                    if (!mtDocRowsInMTHI.Any())
                        throw new ASException(TradeResources.BaseDocNotInDocs);

                    //Суммы по документу
                    if (_currExChngRate.DoValidate())
                    {
                        // For type "2" the amount includes VAT, so only the net part is
                        // distributed as DistributedSumma.
                        if (_vatType.Code == "2")
                            summaNNC = QuataVik.SME.Trade.Common.Helpers.PriceHelper.GetSumNNC(_summa.Value - _vatSumma.Value, exChngRate, true);
                        else
                            summaNNC = QuataVik.SME.Trade.Common.Helpers.PriceHelper.GetSumNNC(_summa.Value, exChngRate, true);
                        VATSummaNNC = QuataVik.SME.Trade.Common.Helpers.PriceHelper.GetSumNNC(_vatSumma.Value, exChngRate, true);
                        // The currency column is in the goods currency from parameters, converted
                        // from the gross amount at that currency's rate on the document date.
                        ExchangeRate mtCurrRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(ParametersService.MTCurr(), _date.EditValue.Value);
                        NNCCurSumma = PriceHelper.GetSumCurr(VATSummaNNC + summaNNC, mtCurrRate, true);
                    }
                    decimal mtSumma = 0;
                    decimal mtVATSumma = 0;
                    decimal mtDistrSumma = 0;
                    decimal mtDistrVATSumma = 0;
                    decimal mtCurDistrSumma = 0;
                    decimal mtCurSumma = 0;
                    decimal mtTotalCoeff = 0;

                    //Суммы по строкам
                    foreach (MTOverheadExpSpecificationRow item in _mtOverheadExpsList)
                    {
                        if (item.Include)
                        {
                            // The first pass builds the denominators. In sum mode these are the
                            // row sums plus the base rows' VAT and currency sums. In quantity mode
                            // the denominator is total quantity, and otherwise it is quantity
                            // times coefficient.
                            if (_distrSumBy.Code == DistrSumByTypeSE.Sum.Value)
                            {
                                mtSumma += item.Summa;
                                _rowID = item.RowID;

                                docRow = mtDocRowsInMTHI.FirstOrDefault(x => x.GridRow == _rowID); //Сумма и кол-во по строке документа
                                if (docRow != null)
                                {
                                    mtVATSumma += docRow.VATSumm;
                                    mtCurSumma += docRow.CurrSumm;
                                }
                            }
                            else
                                if (_distrSumBy.Code == DistrSumByTypeSE.Quantity.Value)
                                mtTotalCoeff += item.Quantity;
                            else
                                mtTotalCoeff += (item.Quantity * item.Coeff);
                        }
                        // With no amount to spread, every row, included or not, is zeroed.
                        if (summaNNC == 0)
                        {
                            item.DistributedSumma = 0;
                            item.DistributedVATSumma = 0;
                            item.DistributedCurrSumma = 0;
                        }
                    }
                    // Если сумма документа = 0 (пустой документ или в партнерской валюте сумма приходит 0) 
                    if (summaNNC == 0)
                    {
                        mtDistrSumma = mtSumma;
                        mtDistrVATSumma = mtVATSumma;
                        mtCurDistrSumma = mtCurSumma;
                    }
                    else
                    {
                        //Рассчет после заполнения суммы документа
                        if (mtSumma != 0 || mtTotalCoeff != 0)
                        {
                            // Second pass: each included row gets its share of the net, gross and
                            // currency totals. Example in sum mode: row sums 300 and 100 with 50
                            // to spread give 37.50 and 12.50.
                            foreach (MTOverheadExpSpecificationRow item in _mtOverheadExpsList)
                            {
                                if (item.Include)
                                {
                                    _rowID = item.RowID;
                                    docRow = mtDocRowsInMTHI.FirstOrDefault(x => x.GridRow == _rowID);

                                    if (_distrSumBy.Code == DistrSumByTypeSE.Sum.Value)
                                    {
                                        if (mtSumma != 0)
                                            item.DistributedSumma = (item.Summa / mtSumma * summaNNC).RoundAs(2);

                                        if (docRow != null)
                                        {
                                            if (mtVATSumma != 0)
                                                item.DistributedVATSumma = (docRow.VATSumm / mtVATSumma * (VATSummaNNC + summaNNC)).RoundAs(2);
                                            if (mtCurSumma != 0)
                                                item.DistributedCurrSumma = (docRow.CurrSumm / mtCurSumma * NNCCurSumma).RoundAs(2);
                                        }
                                    }
                                    else if (_distrSumBy.Code == DistrSumByTypeSE.Quantity.Value)
                                    {
                                        if (mtTotalCoeff != 0)
                                            item.DistributedSumma = (item.Quantity / mtTotalCoeff * summaNNC).RoundAs(2);
                                        if (docRow != null && mtTotalCoeff != 0)
                                        {
                                            // In quantity mode the net share uses the row's own
                                            // quantity, while the gross and currency shares use
                                            // the base row's quantity.
                                            item.DistributedVATSumma = ((docRow.Qty / mtTotalCoeff) * (VATSummaNNC + summaNNC)).RoundAs(2);
                                            item.DistributedCurrSumma = ((docRow.Qty / mtTotalCoeff) * NNCCurSumma).RoundAs(2);
                                        }
                                    }
                                    else
                                    {
                                        if (mtTotalCoeff != 0)
                                            item.DistributedSumma = ((item.Quantity * item.Coeff / mtTotalCoeff) * summaNNC).RoundAs(2);
                                        if (docRow != null && mtTotalCoeff != 0)
                                        {
                                            item.DistributedVATSumma = ((docRow.Qty * item.Coeff / mtTotalCoeff) * (VATSummaNNC + summaNNC)).RoundAs(2);
                                            item.DistributedCurrSumma = ((docRow.Qty * item.Coeff / mtTotalCoeff) * NNCCurSumma).RoundAs(2);
                                        }
                                    }
                                    // Running totals of what was given out, used below to find the
                                    // rounding leftover.
                                    mtDistrSumma += item.DistributedSumma;
                                    mtDistrVATSumma += item.DistributedVATSumma;
                                    mtCurDistrSumma += item.DistributedCurrSumma;
                                }
                                else //обнуление если строка выключена
                                {
                                    item.DistributedSumma = 0;
                                    item.DistributedVATSumma = 0;
                                    item.DistributedCurrSumma = 0;
                                }
                            }
                        }
                        else
                        {
                            foreach (MTOverheadExpSpecificationRow item in _mtOverheadExpsList)
                            {
                                item.DistributedSumma = 0;
                                item.DistributedVATSumma = 0;
                                item.DistributedCurrSumma = 0;
                            }
                        }
                        //Добавляем остаток
                        decimal mtDiffSumma = summaNNC - mtDistrSumma;
                        decimal mtDiffVATSumma = summaNNC + VATSummaNNC - mtDistrVATSumma;
                        decimal mtDiffCurSumma = NNCCurSumma - mtCurDistrSumma;

                        if (mtDiffSumma != 0)
                        {
                            // Walks backwards to find the last row with Include set; with no
                            // included row the leftover is not placed.
                            for (int i = _mtOverheadExpsList.Count - 1; i >= 0; i--)
                            {
                                if (_mtOverheadExpsList[i].Include)
                                {
                                    _mtOverheadExpsList[i].DistributedSumma += mtDiffSumma;
                                    break;
                                }
                            }
                        }
                        if (mtDiffVATSumma != 0)
                        {
                            for (int i = _mtOverheadExpsList.Count - 1; i >= 0; i--)
                            {
                                if (_mtOverheadExpsList[i].Include)
                                {
                                    _mtOverheadExpsList[i].DistributedVATSumma += mtDiffVATSumma;
                                    break;
                                }
                            }
                        }
                        if (mtDiffCurSumma != 0)
                        {
                            for (int i = _mtOverheadExpsList.Count - 1; i >= 0; i--)
                            {
                                if (_mtOverheadExpsList[i].Include)
                                {
                                    _mtOverheadExpsList[i].DistributedCurrSumma += mtDiffCurSumma;
                                    break;
                                }
                            }
                        }
                    }
                    _mtOverheadExpGrid.Grid.RefreshData();
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// The coefficient column is shown only for coefficient distribution, then the amount is
        /// spread again on the new base.
        /// </summary>
        private void DistrSumBy_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            _coeffCol.Visible = Convert.ToString(e.NewValue) == Convert.ToString(DistrSumByTypeSE.Coeff.Value);
            _coeffCol.ShowInColumnChooser = _coeffCol.Visible;
            SummValueChanged();
        }

        /// <summary>
        /// Reacts to a grid edit. An include change redistributes when row editing is allowed. A
        /// change to a distributed amount recomputes that row's other two amounts. In manual mode
        /// the document amount is then rebuilt from the rows.
        /// </summary>
        private void MTOverheadExpTableView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (_mtOverheadExpGrid.IsReadOnly)
                return;

            MTOverheadExpSpecificationRow selectedRowMO = (MTOverheadExpSpecificationRow)_mtOverheadExpGrid.Grid.GetRow(e.RowHandle);

            if (e.Column == _includeCol)
            {
                // With row editing off the include change is ignored, and the manual total rebuild
                // below is skipped as well.
                if (((bool)_allowMTListEdit.IsChecked))
                    SummValueChanged();
                else
                    return;
            }
            else if (e.Column == _distrSummaCol)
            {
                CalcSumms(SummaTypes.DistributedSumma, selectedRowMO);
            }
            else if (e.Column == _distrSummaWithVatCol)
            {
                CalcSumms(SummaTypes.DistributedVATSumma, selectedRowMO);
            }
            else if (e.Column == _distrCurSummaWithVatCol)
            {
                CalcSumms(SummaTypes.DistributedCurrSumma, selectedRowMO);
            }

            if (_distrType.Code == DistrTypeSE.Manually.Value)
                CalcTotalSumms();
        }

        /// <summary>
        /// Keeps a row's three distributed amounts consistent after one of them changes. The
        /// currency column uses the goods currency rate from parameters on the document date, while
        /// the VAT column holds the amount including VAT.
        /// </summary>
        private void CalcSumms(SummaTypes costType, MTOverheadExpSpecificationRow mtOverheadExpGridRow)
        {
            ExchangeRate ER = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(ParametersService.MTCurr(), _date.EditValue.Value);
            decimal exChngRate = ER.Rate;
            decimal exChngBase = ER.Base;
            switch (costType)
            {
                case SummaTypes.Summa:
                    break;
                case SummaTypes.DistributedSumma:
                    {
                        // Net amount edited: VAT is computed on it with the document type and
                        // added, and the gross amount is converted into the goods currency.
                        decimal VATSumma = UIPriceHelper.CalcVATAmountByType(mtOverheadExpGridRow.DistributedSumma, _vatType.Code, true);

                        mtOverheadExpGridRow.DistributedVATSumma = mtOverheadExpGridRow.DistributedSumma + VATSumma;
                        mtOverheadExpGridRow.DistributedCurrSumma = (mtOverheadExpGridRow.DistributedVATSumma * exChngBase / exChngRate).RoundAs(2);
                    }
                    break;
                case SummaTypes.DistributedVATSumma:
                    {
                        // Gross amount edited: for types "1" and "2" the VAT is extracted as
                        // contained VAT, so net is gross minus that VAT.
                        string VATTypeNCode = _vatType.Code == "1" || _vatType.Code == "2" ? "2" : _vatType.Code;
                        decimal VATSumma = UIPriceHelper.CalcVATAmountByType(mtOverheadExpGridRow.DistributedVATSumma, VATTypeNCode, true);

                        mtOverheadExpGridRow.DistributedSumma = mtOverheadExpGridRow.DistributedVATSumma - VATSumma;
                        mtOverheadExpGridRow.DistributedCurrSumma = (mtOverheadExpGridRow.DistributedVATSumma * exChngBase / exChngRate).RoundAs(2);
                    }
                    break;
                case SummaTypes.DistributedCurrSumma:
                    {
                        //Округляем до 2х т.к. у превой строки иначе получается расхождение в копейках(по причине того,что члены округляются до округления чистой суммы)
                        mtOverheadExpGridRow.DistributedVATSumma = (mtOverheadExpGridRow.DistributedCurrSumma * exChngRate / exChngBase).RoundAs(2);
                        decimal VATSumma = UIPriceHelper.CalcVATAmountByType(mtOverheadExpGridRow.DistributedVATSumma, _vatType.Code, true);
                        mtOverheadExpGridRow.DistributedSumma = mtOverheadExpGridRow.DistributedVATSumma - VATSumma;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Clicking the include column header on a non-empty grid toggles all rows and marks the
        /// click handled, so the grid's own header-click handling does not run.
        /// </summary>
        private void MTOverheadExpTableView_ColumnHeaderClick(object sender, ColumnHeaderClickEventArgs e)
        {
            if (e.Column == _includeCol && _mtOverheadExpGrid.Grid.VisibleRowCount != 0)
            {
                SelectDeselect();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Does nothing while the include column is not editable. If every row in the full list is
        /// included, all visible rows are cleared; otherwise all visible rows are set. Rows hidden
        /// by a filter keep their flag.
        /// </summary>
        private void SelectDeselect()
        {
            if (_includeCol.AllowEditing == DevExpress.Utils.DefaultBoolean.False)
                return;
            int rowHandle;
            MTOverheadExpSpecificationRow row;
            bool allSelected = true;
            foreach (MTOverheadExpSpecificationRow item in _mtOverheadExpsList)
            {
                if (!item.Include)
                {
                    allSelected = false;
                    break;
                }
            }
            for (int i = 0; i <= _mtOverheadExpGrid.Grid.VisibleRowCount - 1; i++)
            {
                rowHandle = _mtOverheadExpGrid.Grid.GetRowHandleByVisibleIndex(i);
                row = (MTOverheadExpSpecificationRow)_mtOverheadExpGrid.Grid.GetRow(rowHandle);
                if (row != null)
                {
                    if (allSelected)
                        row.Include = false;
                    else
                        row.Include = true;
                }
            }
            _mtOverheadExpGrid.Grid.RefreshData();
        }
        
        /// <summary>
        /// Turning row editing on only unlocks the include column. Turning it off includes every
        /// row again, locks the column and redistributes.
        /// </summary>
        private void AllowMTListEdit_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (((bool)_allowMTListEdit.IsChecked))
            {
                _mtOverheadExpGrid.Grid.Columns[nameof(MTOverheadExp.MTOverheadExpSpecificationRow.Include)].AllowEditing = DevExpress.Utils.DefaultBoolean.True;
            }
            else
            {
                foreach (MTOverheadExpSpecificationRow item in _mtOverheadExpsList)
                {
                    item.Include = true;
                }
                _mtOverheadExpGrid.Grid.Columns[nameof(MTOverheadExp.MTOverheadExpSpecificationRow.Include)].AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                SummValueChanged();

            }
        }

        /// <summary>
        /// Jump and journal buttons follow the same enable state as the base report buttons.
        /// </summary>
        protected override void SetReportBarButtonsEnable(bool isEnabled)
        {
            base.SetReportBarButtonsEnable(isEnabled);
            _barButtonJumpTo.IsEnabled = isEnabled;
            _barButtonGoodsOperationsJournal.IsEnabled = isEnabled;
            _barButtonPartnerOperationJournal.IsEnabled = isEnabled;
        }

        /// <summary>
        /// Adds the jump button and the journals submenu to the quick toolbar, using the
        /// toolbar-sized icons.
        /// </summary>
        protected override void AddToolbarItems()
        {
            base.AddToolbarItems();
            Ribbon.ToolbarItemLinks.Add(_barButtonJumpTo.ConvertForToolbar("t_doc_JumpTo_16.svg"));
            Ribbon.ToolbarItemLinks.Add(_barSubItemJournals.ConvertForToolbar("t_report_16.svg"));
        }

        /// <summary>
        /// Creates the action and report groups first, because the buttons below are added into
        /// them by reference.
        /// </summary>
        protected override void AddItemsToRibbon()
        {
            base.AddItemsToRibbon();

            CreateRibbonPageGroupActions();
            CreateRibbonPageGroupReports();

            _barButtonJumpTo = new(DataProviderTypeSE.AllDocumentsJournal, false, CommonResources.JumpTo, null, "doc_JumpTo_16.svg", "doc_JumpTo_32.svg");
            _barButtonJumpTo.AddInBarSubItem(ref _ribbonPageGroupActions, ref _barSubItemActions);

            _barSubItemJournals.Content = CommonResources.Journals;
            _barSubItemJournals.Glyph = ImageService.GetImage("report_16.svg");
            _barSubItemJournals.LargeGlyph = ImageService.GetImage("report_32.svg");

            // Goods-operations and partner-operations journals share one submenu under the reports
            // group.
            _barButtonGoodsOperationsJournal = new(DataProviderTypeSE.GoodsRepOperations.Value, false, TradeResources.MTOperations, null, "report_16.svg", "report_32.svg");
            _barButtonGoodsOperationsJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);

            _barButtonPartnerOperationJournal = new(DataProviderTypeSE.PartOpJournal.Value, false, TradeResources.PartnerOp, null, "report_16.svg", "report_32.svg");
            _barButtonPartnerOperationJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);
        }

        /// <summary>
        /// Refreshes the parameters passed to each report or journal from the current document; the
        /// partner journal also asks to show links.
        /// </summary>
        protected override void SetReportBarButtonsProperties()
        {
            base.SetReportBarButtonsProperties();

            _barButtonJumpTo.PropertyWithValues = new()
            {
                new PropertyWithValue("DocTypeParam", PO.POType.ToString()),
                new PropertyWithValue("StartDate", PO.DocDate.ToString()),
                new PropertyWithValue("EndDate", PO.DocDate.ToString()),
                new PropertyWithValue("SelectedRowDocISN", PO.ISN.ToString())
            };

            _barButtonGoodsOperationsJournal.PropertyWithValues = new()
            {
                new PropertyWithValue("DocISN", PO.ISN.ToString()),
                new PropertyWithValue("AdditionalCaption", GetReportsAdditionalCaption())
            };

            _barButtonPartnerOperationJournal.PropertyWithValues = new()
            {
                new PropertyWithValue("DocISN", PO.ISN.ToString()),
                new PropertyWithValue("AdditionalCaption", GetReportsAdditionalCaption()),
                new PropertyWithValue("ShowLinks", true.ToString())
            };
        }

        /// <summary>
        /// Only child types 1, 3 and 5 are created from this document, through the shared helper
        /// with this document's id; any other type gets only the base behaviour.
        /// </summary>
        protected override void CreateChildDocument(short childDocType, MTOverheadExp baseDoc)
        {
            base.CreateChildDocument(childDocType, baseDoc);

            switch (childDocType)
            {
                case 1:
                case 3:
                case 5:
                    CreateBasedOnDocHelper.CreateDocument(DocumentTypeSE.FromValue(childDocType), PO.ISN, DVPID);
                    break;
            }
        }

        /// <summary>
        /// Grid layout is saved to and restored from the same registry key as the window settings.
        /// </summary>
        protected override void StoreSettings(RegistryKey rk)
        {
            base.StoreSettings(rk);
            _mtOverheadExpGrid.StoreSettings(rk);
        }

        protected override void RestoreSettings(double DefaultWidth, double DefaultHeight, RegistryKey rk)
        {
            base.RestoreSettings(DefaultWidth, DefaultHeight, rk);
            _mtOverheadExpGrid.RestoreSettings(rk);
        }

        /// <summary>
        /// Maps field names from validation to the control that shows the error; both exchange
        /// fields point to the rate control, both sum names point to the total, and unknown names
        /// return null.
        /// </summary>
        protected override Control ControlByName(string name)
        {
            switch (name)
            {
                case "Date":
                    return _date;
                case "DocNum":
                    return _docNum;
                case "BaseDocument":
                    return _baseDocumentControl;
                case "SummVAT":
                    return _vatSumma;
                case "ExchangeRate":
                case "ExchangeBase":
                    return _currExChngRate;
                case "Summ":
                    return _totalSumma;
                case "TotalSumma":
                    return _totalSumma;
                case "PartnerCode":
                    return _supplierContractContainer.PartnerCode;
                case "Contract":
                    return _supplierContractContainer.Contract;
                case "SummaPart":
                    return _supplierContractContainer.SummaPart;
                case nameof(MTOverheadExp.MTList):
                    return _mtOverheadExpGrid;
                default:
                    return null;
            }
        }

        private void PartnerCodeEditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            CalculatePartSumma();
        }

        private void PartnerCode_EditAdditionalValueChanged(object sender, EventArgs e)
        {
            CalculatePartSumma();
        }

        private void ContractCodeEditValueChanged(object sender, EventArgs e)
        {
            CalculatePartSumma();
        }

        /// <summary>
        /// Passes the total, converted with the document rate, to the partner container so it can
        /// split it. If the base is zero the unconverted total is passed.
        /// </summary>
        private void CalculatePartSumma()
        {
            decimal sumNNC = _totalSumma.Value;
            if (_currExChngRate.Base != 0)
                sumNNC = QuataVik.SME.Trade.Common.Helpers.PriceHelper.GetSumNNC(_totalSumma.Value, new ExchangeRate(_currExChngRate.Base, _currExChngRate.Rate), true);
            _supplierContractContainer.CalculatePartSumma(sumNNC);
        }

        /// <summary>
        /// Places the journal dialog at the picker's position; closing it without a choice cancels
        /// the drop-down.
        /// </summary>
        private void BaseDocument_ClickDropDown(object sender, DropDownControlEventArgs e)
        {
            DocumentsJournal baseDocument = (DocumentsJournal)e.DataView;
            baseDocument.DialogTop = e.Top;
            baseDocument.DialogLeft = e.Left;
            if (!e.DataView.ShowDialog())
                e.Cancel = true;
        }

        private void BaseDocument_EditKeyValueChanged(object sender, EditKeyValueChangedEventArgs e)
        {
            // A cleared picker sets an empty id, which clears the base document and the rows
            // through the BaseISN setter.
            BaseISN = e.KeyValue != null ? (Guid)e.KeyValue : Guid.Empty;
        }

        /// <summary>
        /// The clear button resets the key to empty and validates, so a required base document
        /// shows as missing.
        /// </summary>
        private void BaseDocumentDelete_Click(object sender, EditKeyValueChangedEventArgs e)
        {
            _baseDocumentControl.KeyValue = Guid.Empty;
            _baseDocumentControl.DoValidate();
        }

        /// <summary>
        /// Opens the base document read-only, only when one is chosen.
        /// </summary>
        private void BaseDocumentSearch_Click(object sender, EditKeyValueChangedEventArgs e)
        {
            if (BaseISN != Guid.Empty)
                Settings.DocumentService.ShowWindow(BaseISN, WindowViewMode.View);
        }

        /// <summary>
        /// Setting the base document also sets the picker text: its description, or empty for null.
        /// </summary>
        private TradeDocument BaseDocument
        {
            get { return _baseDocument; }
            set
            {
                _baseDocument = value;
                if (_baseDocument == null)
                {
                    _baseDocumentControl.Text = "";
                    return;
                }
                _baseDocumentControl.Text = DocumentHelpers.GetDocumentDescription(_baseDocument);
            }
        }

        /// <summary>
        /// Base document id. Setting a different id, or any id on a processed document, clears the
        /// rows. The base document is then reloaded, the rows are rebuilt and, in automatic mode
        /// with a non-zero amount, the amount is redistributed.
        /// </summary>
        private Guid BaseISN
        {
            get
            {
                return _baseISN;
            }

            //Пересчет вед комм расходов при изменении документа основания
            set
            {
                // Setting the same id on a draft does nothing, so the rows are not rebuilt twice.
                if (value.CompareTo(_baseISN) != 0 || PO.State == DocumentStateSE.Processed.Value)
                {
                    _baseISN = value;
                    _mtOverheadExpsList.Clear();

                    if (_baseISN == Guid.Empty)
                    {
                        BaseDocument = null;
                    }
                    else
                    {
                        BaseDocument = (TradeDocument)Settings.DocumentService.Load(_baseISN, true, false);
                        // A processed document asks before refilling header and rows from the
                        // base; answering No leaves the row list empty. A draft refills only the
                        // rows.
                        if (PO.State == DocumentStateSE.Processed.Value)
                        {
                            if (MessageBox.Show(TradeResources.FillUsingBaseQ, Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                                CreateBasedOnDoc();
                        }
                        else
                            CreateBasedOnDoc(true);

                        //Если вед. коюм. расх. распр. автоматически и в док. основании ЗАПОЛНЕНО поле "Сумма док."
                        if (_distrType.Code == DistrTypeSE.Automatically.Value && _summa.Value != 0)
                        {
                            SummValueChanged();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies rows from the base document and, unless ForDraftDoc is set, also its date,
        /// comment, currency, rate, partner, contract and, for the two income types, VAT type. The
        /// amounts are reset to zero. Also sets the overhead date and storage from the base.
        /// </summary>
        private void CreateBasedOnDoc(bool ForDraftDoc = false)
        {
            //Для пред. док.
            if (!ForDraftDoc)
            {
                _date.EditValue = BaseDocument.DocDate;
                _comment.EditValue = BaseDocument.Comment;
                _currCode.Code = BaseDocument.CurrCode;
                _currExChngRate.Rate = BaseDocument.ExchangeRate.Rate;
                _currExChngRate.Base = BaseDocument.ExchangeRate.Base;
                _summa.EditValue = 0m;
                _vatSumma.EditValue = 0m;
                _totalSumma.EditValue = 0m;

                //Для Контрагнта и договора
                _supplierContractContainer.PartnerCode.Code = BaseDocument.PartnerContractGroup.PartnerCode;
                _supplierContractContainer.Contract.Code = BaseDocument.PartnerContractGroup.ContractCode;

                if (BaseDocument.POType == (short)DocumentTypeSE.MTIncome)
                    _vatType.Code = ((MTIncomeBase)BaseDocument).VATType;
                else if (BaseDocument.POType == (short)DocumentTypeSE.MTIncomeRetail)
                    _vatType.Code = ((MTIncomeRetail)BaseDocument).VATType;

            }
            //Для Строк
            _mtOverheadExpsList.Clear();
            // Both base kinds give one row per base row. Each row keeps goods, unit and quantity
            // and its sum converted with the base document's rate. The coefficient comes from the
            // material cache, the RowID from the base row so the row can be matched later, and the
            // row starts included.
            if (BaseDocument.POType == DocumentTypeSE.MTIncome.Value || BaseDocument.POType == DocumentTypeSE.MTIncomeRetail.Value)
            {
                MTIncomeBase mtIncomeBase = (MTIncomeBase)BaseDocument;
                decimal exChngRate = BaseDocument.ExchangeRate.Rate;
                decimal exChngBase = BaseDocument.ExchangeRate.Base;
                foreach (MTIncomeBase.MTIncomeSpecificationRow item in mtIncomeBase.MTList)
                {
                    MTOverheadExpSpecificationRow newIncExpRow = new MTOverheadExpSpecificationRow(this)
                    {
                        MTCode = item.MTCode,
                        MTID = item.MTID,
                        MTName = item.MTName,
                        UnitCode = item.UnitCode,
                        UnitBrief = item.UnitBrief,
                        Quantity = item.Quantity,
                        Summa = QuataVik.SME.Trade.Common.Helpers.PriceHelper.GetSumNNC(item.Summa, new ExchangeRate(exChngBase, exChngRate), true),
                        DistributedSumma = 0
                    };
                    //У подтип. документа нет добавленной с. с., поэтому ищем по справочнику
                    MaterialCacheRow mtRow = TradeSettings.TradeCacheService.Material.GetItem(item.MTCode, false);
                    // The coefficient stays at its default when the material is not in the cache.
                    if (mtRow != null)
                        newIncExpRow.Coeff = mtRow.Coeff;

                    newIncExpRow.RowID = item.RowID;
                    newIncExpRow.Include = true;
                    _mtOverheadExpsList.Add(newIncExpRow);
                }
                PO.OverheadExpDate = BaseDocument.DocDate;
            }
            else if (BaseDocument.POType == DocumentTypeSE.MTIncomeImport.Value)
            {
                MTIncomeImport mtIncomeRetail = (MTIncomeImport)BaseDocument;
                decimal exChngRate = BaseDocument.ExchangeRate.Rate;
                decimal exChngBase = BaseDocument.ExchangeRate.Base;
                foreach (MTIncomeImport.MTIncomeImportSpecificationRow item in mtIncomeRetail.MTList)
                {
                    MTOverheadExpSpecificationRow newIncExpRow = new MTOverheadExpSpecificationRow(this)
                    {
                        MTCode = item.MTCode,
                        MTID = item.MTID,
                        MTName = item.MTName,
                        UnitCode = item.UnitCode,
                        UnitBrief = item.UnitBrief,
                        Quantity = item.Quantity,
                        Summa = QuataVik.SME.Trade.Common.Helpers.PriceHelper.GetSumNNC(item.Summa, new ExchangeRate(exChngBase, exChngRate), true),
                        DistributedSumma = 0
                    };

                    //У подтип. документа нет добавленной с. с., поэтому ищем по справочнику
                    MaterialCacheRow mtRow = TradeSettings.TradeCacheService.Material.GetItem(item.MTCode, false);
                    if (mtRow != null)
                        newIncExpRow.Coeff = mtRow.Coeff;

                    newIncExpRow.RowID = item.RowID;
                    newIncExpRow.Include = true;
                    _mtOverheadExpsList.Add(newIncExpRow);
                }
                PO.OverheadExpDate = BaseDocument.DocDate;
            }
            // Storage is always taken from the base document, for drafts too.
            PO.Storage = BaseDocument.Storage;

            //Если документ основание загружен из сервера, расчитываем ед комм. расходы сразу
            if (!ForDraftDoc)
                if (_summa.Value != 0)
                    SummValueChanged();
        }

        /// <summary>
        /// Printing is turned off for this document, both normally and when creating a new one.
        /// </summary>
        protected override bool AllowPrint()
        {
            return false;
        }

        protected override bool AllowPrintOnNew()
        {
            return false;
        }

        private void GridViewCols_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            GridViewCols_EditValueChanged();
        }

        /// <summary>
        /// Shows one distributed-amount column, or all three, for the chosen view code. An unknown
        /// code leaves the current visibility as it is.
        /// </summary>
        private void GridViewCols_EditValueChanged()
        {
            if (!string.IsNullOrWhiteSpace(_gridViewCols.Code))
            {
                bool vis1 = false, vis2 = false, vis3 = false;
                bool isKnownView = true;
                short colsView = Convert.ToInt16(_gridViewCols.Code);
                if (colsView == MTOverheadExpGridColsViewSE.NCCSummWithoutVAT.Value)
                    vis1 = true;
                else if (colsView == MTOverheadExpGridColsViewSE.NCCSummWithVAT.Value)
                    vis2 = true;
                else if (colsView == MTOverheadExpGridColsViewSE.CurrSummWithVAT.Value)
                    vis3 = true;
                else if (colsView == MTOverheadExpGridColsViewSE.All.Value)
                    vis1 = vis2 = vis3 = true;
                else
                    isKnownView = false;

                if (isKnownView)
                {
                    _distrSummaCol.Visible = vis1;
                    _distrSummaWithVatCol.Visible = vis2;
                    _distrCurSummaWithVatCol.Visible = vis3;
                }
            }

            // Renumbers VisibleIndex from 0 in column-collection order over the visible columns
            // only.
            int i = 0;
            foreach (GridColumn col in _mtOverheadExpGrid.Grid.Columns)
            {
                if (col.Visible)
                {
                    col.VisibleIndex = i;
                    i++;
                    //Visible после показа устанавливается в -1, поэтому устанавливаем соответственно видимым индексам
                }
            }
        }

        private void DistrType_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            DistrType_EditValueChanged();
        }

        /// <summary>
        /// Manual mode forces row editing on and locks it, drops the requirement for the amount and
        /// the distribution base, and makes the three distributed columns editable. Automatic mode
        /// reverses this. The total is never required.
        /// </summary>
        private void DistrType_EditValueChanged()
        {
            if (_distrType.Code == DistrTypeSE.Manually.Value)
            {
                _allowMTListEdit.IsChecked = true;
                _allowMTListEdit.IsReadOnly = true;
                _distrSumBy.IsRequired = false;
                _totalSumma.IsRequired = false;
                _summa.IsRequired = false;
                // Revalidates the amount so a now-optional empty amount no longer shows an error.
                _summa.DoValidate();
                
                _distrSummaCol.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
                _distrSummaWithVatCol.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
                _distrCurSummaWithVatCol.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
            }
            else
            {
                _allowMTListEdit.IsReadOnly = false;
                _distrSumBy.IsRequired = true;
                _totalSumma.IsRequired = false;
                _summa.IsRequired = true;
                
                _distrSummaCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                _distrSummaWithVatCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                _distrCurSummaWithVatCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
            }
        }
        #endregion

        #region Nested Classes

        public partial class MTOverheadExpSpecificationRow : DocumentGridRow
        {
            public MTOverheadExpSpecificationRow(IPOWindowInfo docWindow) : base(docWindow)
            {
            }

            /// <summary>
            /// Registers the validators once for the type. They run per property and only check for
            /// non-negative values in manual mode, because automatic distribution sets these
            /// amounts itself.
            /// </summary>
            static MTOverheadExpSpecificationRow()
            {
                RegisterPropertyValidators(typeof(MTOverheadExpSpecificationRow), true, new Dictionary<string, Action<DocumentGridRow, ErrorInfo>>
                    {
                        { nameof(DistributedSumma), (DocumentGridRow row, ErrorInfo info) => ValidateDistributedSumma((MTOverheadExpSpecificationRow)row, info) },
                        { nameof(DistributedVATSumma), (DocumentGridRow row, ErrorInfo info) => ValidateDistributedVATSumma((MTOverheadExpSpecificationRow)row, info) },
                        { nameof(DistributedCurrSumma), (DocumentGridRow row, ErrorInfo info) => ValidateDistributedCurrSumma((MTOverheadExpSpecificationRow)row, info) }
                    });
            }

            #region Observable Properties
            /// <summary>
            /// Starts at -1 so a row without a goods id does not match a stored row's id.
            /// </summary>
            [ObservableProperty]
            private int mTID = -1;

            [ObservableProperty]
            private string mTCode;

            [ObservableProperty]
            private string mTName = "";

            [ObservableProperty]
            private string unitCode;

            [ObservableProperty]
            private string unitBrief = "";

            [ObservableProperty]
            private decimal quantity;

            [ObservableProperty]
            private decimal summa;

            [ObservableProperty]
            private decimal distributedSumma;

            [ObservableProperty]
            private decimal distributedVATSumma;

            [ObservableProperty]
            private decimal distributedCurrSumma;

            [ObservableProperty]
            private bool include;

            [ObservableProperty]
            private bool vAT;

            /// <summary>
            /// Base-document row id, used to find the matching base row in distribution and the
            /// stored row on reload.
            /// </summary>
            [ObservableProperty]
            private int rowID;

            [ObservableProperty]
            private string fullName = "";

            [ObservableProperty]
            public decimal coeff;

            /// <summary>
            /// Plain field, not observable, so changing it does not notify the grid.
            /// </summary>
            public short RowNum;
            #endregion

            /// <summary>
            /// Each distributed amount change resets its force-validation bit so the new value is
            /// validated again.
            /// </summary>
            partial void OnDistributedSummaChanged(decimal value)
            {
                ResetForceValidationBit(nameof(DistributedSumma));
            }

            partial void OnDistributedVATSummaChanged(decimal value)
            {
                ResetForceValidationBit(nameof(DistributedVATSumma));
            }

            partial void OnDistributedCurrSummaChanged(decimal value)
            {
                ResetForceValidationBit(nameof(DistributedCurrSumma));
            }

            private static void ValidateDistributedSumma(MTOverheadExpSpecificationRow row, ErrorInfo info)
            {
                // Reads the distribution type through the window by control name, so validation
                // follows the current choice rather than a stored value.
                if (row.DocWindow.GetControlValue("DistrType").ToString() == DistrTypeSE.Manually.Value)
                    PropertyValidator.NonNegativeValidate(row.DistributedSumma, info, TradeResources.DistributedSumma);
            }

            private static void ValidateDistributedVATSumma(MTOverheadExpSpecificationRow row, ErrorInfo info)
            {
                if (row.DocWindow.GetControlValue("DistrType").ToString() == DistrTypeSE.Manually.Value)
                    PropertyValidator.NonNegativeValidate(row.DistributedVATSumma, info, TradeResources.DistributedVATSumma);
            }

            private static void ValidateDistributedCurrSumma(MTOverheadExpSpecificationRow row, ErrorInfo info)
            {
                if (row.DocWindow.GetControlValue("DistrType").ToString() == DistrTypeSE.Manually.Value)
                    PropertyValidator.NonNegativeValidate(row.DistributedCurrSumma, info, TradeResources.DistributedCurrSumma);
            }
        }
        #endregion       
    }
}
