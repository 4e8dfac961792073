/*
 * Runs the editing window for a purchase order of materials. It has a supplier drop-down whose
 * e-mail is filled from the partner cache, fields for date, number, comment and owner, and a grid
 * of material rows with code, name, unit and quantity. While the window is open, rows live in an
 * observable collection of the nested row type. LoadDataToControls copies them out of the
 * document, and FillDocument copies them back before a store. Every new row takes the next value
 * of a running row-id counter that is saved with the document, whether the row is added,
 * duplicated, picked in the group-addition dialog or pulled from a base document. Editing a
 * material code looks the material up to fill its name and unit, asks before accepting a code
 * already listed, and switches the unit column's lookup to that material.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Windows;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Helpers;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Trade.Common.Documents.Definition;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.PersistableObject;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.Documents.Goods;
using CommunityToolkit.Mvvm.ComponentModel;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using Microsoft.Win32;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using CommonResources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;
using DataProviderTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DataProviderTypeSE;
using DocumentStateSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentStateSE;
using DocumentTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentTypeSE;

namespace QuataVik.SME.Trade.UI.Documents
{
    [DocumentWindow(32)]
    public partial class MTPurchaseOrderWindow : TradeDocumentWindow<MTPurchaseOrder>
    {
        #region declarations

        /// <summary>
        /// Grid toolbar button that opens the availability and turnover window for the current row.
        /// MTPurchaseOrderGrid_RefreshButtons enables it when the user may view any one of four
        /// report providers.
        /// </summary>
        private BarEditItemExt _viewAvailAndTurn;
        /// <summary>
        /// Supplier drop-down. Its code is stored in PartnerContractGroup.PartnerCode by
        /// FillDocument, narrows the group-addition search, and is passed to the availability
        /// window. Each change refills _supplierEmail from the partner cache.
        /// </summary>
        private DropDownControl _supplierCode;
        /// <summary>
        /// Filled from the partner cache whenever the supplier changes. SetControlsReadonly makes
        /// it read-only in every mode except delete.
        /// </summary>
        private TextEditExt _supplierEmail;
        private DropDownControl _owner;
        private DocumentGridControl _mtPurchaseOrderGrid;

        private TableView _mtPurchaseOrderTableView;
        private BarEditItemExt _filteredSearch;
        /// <summary>
        /// Working copy of the specification rows, bound as the grid's ItemsSource. The document's
        /// MTList is rebuilt from it only in FillDocument, so grid edits reach the document only
        /// there.
        /// </summary>
        private ObservableCollection<MTPurchaseOrderSpecificationRow> _mtPurchaseOrderList;
        /// <summary>
        /// Kept so MTPurchaseOrderTableView_CellValueChanged can tell when the material code column
        /// changed.
        /// </summary>
        private DocumentGridColumn _mtCodeCol;
        /// <summary>
        /// Kept so its DataView can be swapped for the unit list of the current row's material, and
        /// so MTPurchaseOrderGrid_ClickDropDown can recognise clicks in this column.
        /// </summary>
        private DocumentGridColumn _unitCodeCol;

        /// <summary>
        /// Next row id to hand out. It is loaded from PO.MaxRowId, incremented after each new row
        /// and written back in FillDocument. For example, loading MaxRowId 5 and adding two rows
        /// gives them ids 5 and 6 and saves 7.
        /// </summary>
        private int _maxRowId;

        /// <summary>
        /// Jump-to button for the all-documents journal. It is created in AddItemsToRibbon, and its
        /// parameters point the journal at this document's type and date and select this document.
        /// </summary>
        private ReportBarButtonItem _barButtonJumpTo;
        #endregion

        protected override double WidthValue => 1090;
        protected override double HeightValue => 440;
        protected override double MinWidthValue => 620;
        protected override double MinHeightValue => 250;

        public MTPurchaseOrderWindow()
        {
        }

        public MTPurchaseOrderWindow(MTPurchaseOrder doc) : base(doc)
        {
        }

        /// <summary>
        /// Every handler below is attached through a SafeDocumentEventHandler bound to this window.
        /// </summary>
        protected override void ConstructUI()
        {
            base.ConstructUI();

            LayoutGroupExt layoutGroup = AddLayoutGroup();

            _date = AddDateControl(layoutGroup, Definition.Fields["DocDate"]);
            _date.Margin = new Thickness(0, 0, 10, 0);
            _date.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(Date_EditValueChanged, this).Handler;
            _docNum = AddButtonEditControl(layoutGroup, Definition.Fields["DocNum"], 1);
            _docNum.AllowMagicButton = true;
            _docNum.MagicToolTip = CommonResources.DocNextNumbers;
            _docNum.MagicClick += new SafeDocumentEventHandler<MagicClickEventArgs>(DocNum_MagicClick, this).Handler;
            _docNum.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(DocNum_EditValueChanged, this).Handler;

            // The supplier drop-down is built from the partner field nested in the
            // PartnerContractGroup definition. It is added without a layout group and uses a
            // partner filter in code-and-caption mode.
            _supplierCode = AddDropDownControl(null, ((PartnerContractGroupDefinition)Definition.Fields["PartnerContractGroup"]).PartnerFieldDefinition,
                                               new PartnersFilter(PartnersFilter.ShowPartnersModeType.CodeCaption, ""), true, true);
            _supplierCode.IsRequired = true;
            _supplierCode.ShowComment = true;
            _supplierCode.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(SupplierCode_EditValueChanged, this).Handler;
            _supplierCode.EditAdditionalValueChanged += new SafeDocumentEventHandler<EventArgs>(SupplierCode_EditAdditionalValueChanged, this).Handler;

            // The comment combo box offers the captions of the standard comments cache as its
            // choices.
            _supplierEmail = AddStringControl(null, Definition.Fields["SupplierEMail"]);
            AddComboBoxControl(null, Definition.Fields["Comment"], TradeSettings.TradeCacheService.StandardComments.GetCaptionsList());

            _owner = AddDropDownControl(null, Definition.Fields["Owner"], new UsersFilter(), false, true);
            _owner.CodeWidth = 12;
            _owner.ShowComment = false;
            _owner.InnerCodeEdit.Width = _owner.InnerCodeEdit.MinWidth;
            // Non-admin users who are denied access to other owners' documents do not see the
            // owner control at all. OnNew and OnNewAfterSave still set its code to the logged-in
            // user.
            if (!Settings.LoginService.IsAdmin && Settings.ParametersService.DenyAccessToOtherOwnerDocs())
            {
                ((LayoutItemWithRequired)_owner.Parent).Visibility = Visibility.Collapsed;
            }

            // The grid events let this window create the row objects itself, so each new or
            // duplicated row gets a row id from _maxRowId.
            _mtPurchaseOrderGrid = AddGrid(null, Definition.Grids["MTList"], HorizontalAlignment.Stretch, VerticalAlignment.Stretch);
            _mtPurchaseOrderGrid.AddingRow += new SafeDocumentEventHandler<DocumentGridAddingRowEventArgs>(MTPurchaseOrderGrid_AddingRow, this).Handler;
            _mtPurchaseOrderGrid.DuplicatingRow += new SafeDocumentEventHandler<DocumentGridDuplicatingRowEventArgs>(MTPurchaseOrderGrid_DuplicatingRow, this).Handler;
            _mtPurchaseOrderGrid.RefreshButtons += new SafeDocumentEventHandler<EventArgs>(MTPurchaseOrderGrid_RefreshButtons, this).Handler;
            _viewAvailAndTurn = _mtPurchaseOrderGrid.AddButton(caption: TradeResources.AvailAndTurn, tooltip: TradeResources.AvailabilityAndTurn);
            _viewAvailAndTurn.Click += new SafeDocumentEventHandler<RoutedEventArgs>(ViewAvailAndTurn_Click, this).Handler;
            _filteredSearch = _mtPurchaseOrderGrid.AddButton(caption: TradeResources.GroupAddition, tooltip: TradeResources.GroupAddition);
            _filteredSearch.Click += new SafeDocumentEventHandler<RoutedEventArgs>(FilteredSearch_Click, this).Handler;

            _mtPurchaseOrderTableView = _mtPurchaseOrderGrid.View;
            _mtPurchaseOrderTableView.CellValueChanged += new SafeDocumentEventHandler<CellValueChangedEventArgs>(MTPurchaseOrderTableView_CellValueChanged, this).Handler;
            _mtPurchaseOrderTableView.FocusedRowHandleChanged += new SafeDocumentEventHandler<FocusedRowHandleChangedEventArgs>(MTPurchaseOrderTableView_FocusedRowHandleChangedEventArgs, this).Handler;

            _mtPurchaseOrderGrid.ClickDropDown += new SafeDocumentEventHandler<DocumentGridClickDropDownEventArgs>(MTPurchaseOrderGrid_ClickDropDown, this).Handler;

            _mtPurchaseOrderGrid.AddRowIndicator();
            // The material code column looks values up through a goods filter limited to the goods
            // item type.
            _mtCodeCol = _mtPurchaseOrderGrid.AddDropDownColumn(Definition.Grids["MTList"].Columns["MTCode"],
                                                                new GoodsFilter(true, ItemTypesSE.Goods, "", true, "", true), true, false);
            _mtCodeCol.Width = 125;
            // The name and unit brief columns are not editable. They are filled from the caches
            // when the code or unit changes.
            DocumentGridColumn mtNameCol = _mtPurchaseOrderGrid.AddStringColumn(Definition.Grids["MTList"].Columns["MTName"]);
            mtNameCol.Width = 225;
            mtNameCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
            _unitCodeCol = _mtPurchaseOrderGrid.AddDropDownColumn(Definition.Grids["MTList"].Columns["UnitCode"]);
            DocumentGridColumn unitBriefCol = _mtPurchaseOrderGrid.AddStringColumn(Definition.Grids["MTList"].Columns["UnitBrief"]);
            unitBriefCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
            _mtPurchaseOrderGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["Quantity"]);


            // The list starts empty and is bound to the grid only in LoadDataToControls.
            _mtPurchaseOrderList = new ObservableCollection<MTPurchaseOrderSpecificationRow>();
        }

        /// <summary>
        /// A new document defaults to the host's current date and to the logged-in user as owner.
        /// </summary>
        protected override void OnNew()
        {
            base.OnNew();
            _date.EditValue = Settings.HostingEnvironment.CurrentDate;
            _owner.Code = Settings.LoginService.UserName;
        }

        /// <summary>
        /// After saving a new document, the rows are cleared and the owner reset so the next new
        /// document starts with an empty grid.
        /// </summary>
        protected override void OnNewAfterSave()
        {
            base.OnNewAfterSave();
            _mtPurchaseOrderList.Clear();
            _owner.Code = Settings.LoginService.UserName;
        }

        /// <summary>
        /// After the base edit setup, the controls are loaded and the document number field is
        /// marked to take focus when the window activates.
        /// </summary>
        protected override void OnEdit()
        {
            base.OnEdit();
            LoadDataToControls();
            _setFocusOnActivation = _docNum;
        }

        /// <summary>
        /// Copies the supplier, row counter and specification rows from the document into the
        /// controls. Each row is copied field by field into a new grid row, so grid edits leave
        /// PO.MTList untouched until FillDocument.
        /// </summary>
        protected override void LoadDataToControls()
        {
            base.LoadDataToControls();
            _supplierCode.Code = PO.PartnerContractGroup.PartnerCode;

            _maxRowId = PO.MaxRowId;
            _mtPurchaseOrderList.Clear();
            foreach (var rowPO in PO.MTList)
            {
                // In this initializer MTName and UnitBrief are assigned after MTCode and UnitCode.
                // The stored values therefore replace whatever the row's change hooks looked up
                // from the caches.
                var rowNew = new MTPurchaseOrderSpecificationRow
                             {
                                     MTID     = rowPO.MTID,
                                     MTCode   = rowPO.MTCode,
                                     MTName   = rowPO.MTName,
                                     Quantity = rowPO.Quantity,
                                     RowID    = rowPO.RowID,
                                     RowNum   = rowPO.RowNum,
                                     FullName = rowPO.FullName,
                                     UnitCode = rowPO.UnitCode,
                                     UnitBrief = rowPO.UnitBrief
                             };
                _mtPurchaseOrderList.Add(rowNew);
            }

            // Rebinding to the same collection keeps the grid and the list in step for all later
            // additions.
            _mtPurchaseOrderGrid.ItemsSource = _mtPurchaseOrderList;

            // Rows are pulled from the base document only for a new, unsaved document that has a
            // base and is not a copy. Once the document is stored, reopening it loads
            // the saved rows and does not pull them again.
            if ((PO.BaseISN != Guid.Empty) && !PO.StoredInDb && (_viewMode != WindowViewMode.Copy))
                CreateBasedOnDoc();

            // The document date is used as both StartDate and EndDate, so the journal opens on
            // that single day with this document's row selected.
            _barButtonJumpTo.PropertyWithValues = new List<PropertyWithValue>() 
            { new PropertyWithValue("DocTypeParam", PO.POType.ToString()),
              new PropertyWithValue("StartDate", PO.DocDate.ToString()), 
              new PropertyWithValue("EndDate", PO.DocDate.ToString()), 
              new PropertyWithValue("SelectedRowDocISN", PO.ISN.ToString()), 
            };
        }

        /// <summary>
        /// Fills the supplier and rows from the base document PO.BaseISN. Supplier and e-mail are
        /// taken from any base document that loads. Rows are copied only when its type is MTIncome
        /// or MTMoveOrder. Copied rows are appended to the list and renumbered from 0 in the order
        /// read, and _maxRowId is set to their count: three rows get ids 0, 1 and 2, and the
        /// counter becomes 3.
        /// </summary>
        private void CreateBasedOnDoc()
        {
            var baseDoc = (TradeDocument)Settings.DocumentService.Load(PO.BaseISN, false);
            if (baseDoc != null)
            {
                _supplierCode.Code = baseDoc.PartnerContractGroup.PartnerCode;
                if (!String.IsNullOrWhiteSpace(_supplierCode.Code))
                {
                    // The null-conditional access leaves the e-mail null when the partner is not
                    // in the cache.
                    _supplierEmail.Text = TradeSettings.TradeCacheService.Partner.GetItem(_supplierCode.Code)?.Email;
                }
            }

            // Running row id for copied rows. It stays 0 when the base document is missing or has
            // another type, so _maxRowId ends at 0 in that case.
            var mTListItem = 0;
            // With a null baseDoc the null-conditional comparison is false, so neither branch
            // runs.
            if (baseDoc?.POType == (short)DocumentTypeSE.MTIncome)
            {
                // The cast depends on the type check above, since POType decides which concrete
                // document class is expected.
                var mtIncome = (MTIncome)baseDoc;

                foreach (var rowPO in mtIncome.MTList)
                {
                    var rowNew = new MTPurchaseOrderSpecificationRow
                                 {
                                         MTID      = rowPO.MTID,
                                         MTCode    = rowPO.MTCode,
                                         MTName    = rowPO.MTName,
                                         Quantity  = rowPO.Quantity,
                                         RowID     = mTListItem,
                                         RowNum    = rowPO.RowNum,
                                         FullName  = rowPO.FullName,
                                         UnitCode  = rowPO.UnitCode,
                                         UnitBrief = rowPO.UnitBrief
                                 };
                    _mtPurchaseOrderList.Add(rowNew);
                    mTListItem++;
                }
            }

            else if (baseDoc?.POType == (short)DocumentTypeSE.MTMoveOrder)
            {
                // Same copy as the MTIncome branch, reading the move order's MTList instead.
                var mtDocument = (MTMoveOrder)baseDoc;

                foreach (var rowPO in mtDocument.MTList)
                {
                    var rowNew = new MTPurchaseOrderSpecificationRow
                                 {
                                         MTID      = rowPO.MTID,
                                         MTCode    = rowPO.MTCode,
                                         MTName    = rowPO.MTName,
                                         Quantity  = rowPO.Quantity,
                                         RowID     = mTListItem,
                                         RowNum    = rowPO.RowNum,
                                         FullName  = rowPO.FullName,
                                         UnitCode  = rowPO.UnitCode,
                                         UnitBrief = rowPO.UnitBrief
                                 };
                    _mtPurchaseOrderList.Add(rowNew);
                    mTListItem++;
                }
            }

            _maxRowId = mTListItem;
        }

        /// <summary>
        /// Adds the jump-to button to the quick toolbar. It uses _barButtonJumpTo, which is created
        /// in AddItemsToRibbon, so that method must run first.
        /// </summary>
        protected override void AddToolbarItems()
        {
            base.AddToolbarItems();

            Ribbon.ToolbarItemLinks.Add(_barButtonJumpTo.ConvertForToolbar("t_doc_JumpTo_16.svg", true));
        }
        /// <summary>
        /// The action and report page groups are created before the jump-to button is placed in the
        /// actions group, because AddInBarSubItem takes _ribbonPageGroupActions by reference.
        /// </summary>
        protected override void AddItemsToRibbon()
        {
            base.AddItemsToRibbon();

            CreateRibbonPageGroupActions();
            CreateRibbonPageGroupReports();

            BarSubItem subItem = new BarSubItem();
            #region Reports

            // The button targets the all-documents journal provider, with small and large glyphs
            // for the ribbon.
            _barButtonJumpTo = new ReportBarButtonItem(
                    (short)DataProviderTypeSE.AllDocumentsJournal,
                    false,
                    CommonResources.JumpTo,
                    glyph: "doc_JumpTo_16.svg",
                    largeGlyph: "doc_JumpTo_32.svg");

            #endregion

            _barButtonJumpTo.AddInBarSubItem(ref _ribbonPageGroupActions, ref subItem);
        }

        /// <summary>
        /// Sets the same journal parameters as LoadDataToControls, so the button points at the
        /// current document whenever the base refreshes report buttons.
        /// </summary>
        protected override void SetReportBarButtonsProperties()
        {
            base.SetReportBarButtonsProperties();

            _barButtonJumpTo.PropertyWithValues = new List<PropertyWithValue>()
                                        {
                                            new PropertyWithValue("DocTypeParam", PO.POType.ToString()),
                                            new PropertyWithValue("StartDate", PO.DocDate.ToString()),
                                            new PropertyWithValue("EndDate", PO.DocDate.ToString()),
                                            new PropertyWithValue("SelectedRowDocISN", PO.ISN.ToString()),
                                        };
        }
        /// <summary>
        /// The jump-to button follows the same enabled state as the base report buttons.
        /// </summary>
        protected override void SetReportBarButtonsEnable(bool isEnabled)
        {
            base.SetReportBarButtonsEnable(isEnabled);

            _barButtonJumpTo.IsEnabled = isEnabled;
        }

        /// <summary>
        /// isStatusChange is true for Draft or Deleted documents. In edit mode any other state
        /// locks the date and grid, so no rows can be edited, added, deleted or duplicated. New and
        /// copy modes always leave them editable. The supplier e-mail is always read-only here,
        /// since it is filled from the cache.
        /// </summary>
        protected override void SetControlsReadonly()
        {
            base.SetControlsReadonly();
            // A window in delete mode keeps whatever read-only state the
            // base class set. None of the restrictions below apply to it.
            if (_viewMode == WindowViewMode.Delete) return;

            _supplierEmail.IsReadOnly = true;

            bool isStatusChange = State == DocumentStateSE.Draft.Value || State == DocumentStateSE.Deleted.Value;
            bool anotherReadOnly = (_viewMode == WindowViewMode.Edit) && !isStatusChange;

            _date.IsReadOnly = anotherReadOnly;

            _mtPurchaseOrderGrid.IsReadOnly = anotherReadOnly;
            _mtPurchaseOrderGrid.AllowAdd = !anotherReadOnly;
            _mtPurchaseOrderGrid.AllowDelete = !anotherReadOnly;
            _mtPurchaseOrderGrid.AllowDuplicate = !anotherReadOnly;
        }

        /// <summary>
        /// Opens the group-addition dialog: a goods-group tree, a goods search, and
        /// MTPurchaseOrderFilteredSearchList to collect picks. When a supplier is chosen, an extra
        /// search view is added that is filtered by the supplier code.
        /// </summary>
        private void FilteredSearch_Click(object sender, RoutedEventArgs e)
        {
            var filteredSearch = new FilteredSearch
                                {
                                    FilterDataView = new GoodsGroups(true, false),
                                    SearchDataView = new GoodsFilter(true, ItemTypesSE.Goods, "", false, "", true),
                                    ResultsList = new MTPurchaseOrderFilteredSearchList()
                                };
            if (!String.IsNullOrWhiteSpace(_supplierCode.Code))
                filteredSearch.FilteredSearchDataView = new GoodsFilter(true, ItemTypesSE.Goods, "", false, "", true, _supplierCode.Code);

            var filteredSearchWindow = new FilteredSearchWindow(filteredSearch, this, false);

            // Picked rows are appended only when the dialog returns true. Each row gets a fresh id
            // from _maxRowId, replacing the default 0 set by the result list.
            if (filteredSearchWindow.ShowDialog() == true)
            {
                foreach (MTPurchaseOrderSpecificationRow row in filteredSearchWindow.BasketResult)
                {
                    row.RowID = _maxRowId;
                    _mtPurchaseOrderList.Add(row);
                    _maxRowId++;
                }
            }
        }

        /// <summary>
        /// Opens the availability window in view mode for the supplier. When the grid has no
        /// current row, it passes material id -1 and empty codes instead of the row's material.
        /// </summary>
        private void ViewAvailAndTurn_Click(object sender, RoutedEventArgs e)
        {
            var row = (MTPurchaseOrderSpecificationRow)_mtPurchaseOrderTableView.Grid.CurrentItem;
            MTAvailAndTurnWindow availAndTurnWindow;

            if (row != null)
            {
                availAndTurnWindow = new MTAvailAndTurnWindow(DialogWindowMode.ViewMode, this, "", _supplierCode.Code, row.MTID, row.MTCode, row.UnitCode, "");
            }
            else
            {
                availAndTurnWindow = new MTAvailAndTurnWindow(DialogWindowMode.ViewMode, this, "", _supplierCode.Code, -1, "", "", "");
            }
            availAndTurnWindow.Invoke();
        }

        /// <summary>
        /// The window creates the row so it takes the next row id. It then reports the row's
        /// position, always the last index, back to the grid through e.RowNumber.
        /// </summary>
        private void MTPurchaseOrderGrid_AddingRow(object sender, DocumentGridAddingRowEventArgs e)
        {
            _mtPurchaseOrderList.Add(new MTPurchaseOrderSpecificationRow { RowID = _maxRowId });
            _maxRowId++;
            e.RowNumber = _mtPurchaseOrderList.Count - 1;
        }

        /// <summary>
        /// Clones the source row into a new row that gets its own row id and is appended at the
        /// end. When the handle resolves to no row, nothing is added and e.NewRowNumber stays
        /// unset.
        /// </summary>
        private void MTPurchaseOrderGrid_DuplicatingRow(object sender, DocumentGridDuplicatingRowEventArgs e)
        {
            var row = (MTPurchaseOrderSpecificationRow)_mtPurchaseOrderGrid.Grid.GetRow(e.RowHandle);
            if (row != null)
            {
                var newRow = new MTPurchaseOrderSpecificationRow();
                row.Clone(newRow);
                newRow.RowID = _maxRowId;
                _mtPurchaseOrderList.Add(newRow);
                _maxRowId++;
                e.NewRowNumber = _mtPurchaseOrderList.Count - 1;
            }
        }

        /// <summary>
        /// The group-addition button follows the grid's editable state as set in
        /// SetControlsReadonly. The availability button depends only on report permissions.
        /// </summary>
        private void MTPurchaseOrderGrid_RefreshButtons(object sender, EventArgs e)
        {
            _viewAvailAndTurn.IsEnabled = Settings.UserAccessService.GetProviderPermission(DataProviderTypeSE.MatRepAvailability).AllowView ||
                                          Settings.UserAccessService.GetProviderPermission(DataProviderTypeSE.MatRepAvailabilityTreeView).AllowView ||
                                          Settings.UserAccessService.GetProviderPermission(DataProviderTypeSE.GoodsRepOperations).AllowView ||
                                          Settings.UserAccessService.GetProviderPermission(DataProviderTypeSE.MatRepSalesAnalysis).AllowView;
            _filteredSearch.IsEnabled = !_mtPurchaseOrderGrid.IsReadOnly && _mtPurchaseOrderGrid.AllowAdd;
        }

        /// <summary>
        /// Both the code change and the additional-value change go through one routine, so the
        /// e-mail refresh runs whichever way the supplier is picked.
        /// </summary>
        private void SupplierCode_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            SupplierCodeEditValueChanged();
        }

        private void SupplierCode_EditAdditionalValueChanged(object sender, EventArgs e)
        {
            SupplierCodeEditValueChanged();
        }

        /// <summary>
        /// Acts only when a non-blank code passes validation. A blank or invalid code, or a partner
        /// missing from the cache, leaves the current e-mail in place. Otherwise the partner's
        /// e-mail is copied in and revalidated.
        /// </summary>
        private void SupplierCodeEditValueChanged()
        {
            if (!String.IsNullOrWhiteSpace(_supplierCode.Code) && _supplierCode.DoValidate())
            {
                PartnerCacheRow partner = TradeSettings.TradeCacheService.Partner.GetItem(_supplierCode.Code, true);
                if (partner != null)
                {
                    _supplierEmail.EditValue = partner.Email;
                    _supplierEmail.DoValidate();
                }
            }
        }

        /// <summary>
        /// Writes the supplier code, the row counter and a fresh MTList into the document. The list
        /// is cleared first, so rows deleted in the grid are also dropped from the document.
        /// </summary>
        protected override void FillDocument(StoreRequest sr)
        {
            base.FillDocument(sr);
            PO.PartnerContractGroup.PartnerCode = _supplierCode.Code;

            PO.MTList.Clear();
            PO.MaxRowId = _maxRowId;
            foreach (var row in _mtPurchaseOrderList)
            {
                var rowPO =
                        new MTPurchaseOrder.MTPurchaseOrderSpecificationRow
                        {
                                MTID      = row.MTID,
                                MTCode    = row.MTCode,
                                MTName    = row.MTName,
                                Quantity  = row.Quantity,
                                RowID     = row.RowID,
                                RowNum    = row.RowNum,
                                FullName  = row.FullName,
                                UnitCode  = row.UnitCode,
                                UnitBrief = row.UnitBrief
                        };
                PO.MTList.Add(rowPO);
            }
        }

        /// <summary>
        /// Clearing the date or entering one that fails validation returns focus to the date
        /// control and shows a warning. The entered value itself is left as it is.
        /// </summary>
        private void Date_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (!_date.DoValidate() || !_date.EditValue.HasValue)
            {
                ControlsHelper.SetFocus(_date, true);
                MessageBox.Show(CommonResources.ValidateEmptyDate, Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Reacts to cell edits. Only the material code column gets special handling, but every
        /// change ends with a grid refresh so that values set in code are shown.
        /// </summary>
        private void MTPurchaseOrderTableView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            MTPurchaseOrderSpecificationRow row = (MTPurchaseOrderSpecificationRow)_mtPurchaseOrderGrid.Grid.GetRow(e.RowHandle);
            if (row == null)
            {
                return;
            }

            if (e.Column == _mtCodeCol)
            {
                try
                {
                    // A cleared code resets the material id to -1 and empties the name and unit,
                    // but keeps the quantity.
                    if (e.Value == null || String.IsNullOrWhiteSpace(e.Value.ToString()))
                    {
                        row.MTID = -1;
                        row.MTName = "";
                        row.UnitCode = String.Empty;
                        row.UnitBrief = "";
                    }
                    else
                    {
                        var newMTCode = e.Value.ToString();
                        // Duplicate check against the other rows. Answering Yes, the default, or
                        // any answer other than No keeps the duplicate code and continues to the
                        // lookup. Answering No blanks this row's code, refreshes and stops. For
                        // example, setting row 2 to the code of row 1 raises the prompt.
                        foreach (MTPurchaseOrderSpecificationRow r in _mtPurchaseOrderList)
                        {
                            if (row != r && newMTCode == r.MTCode)
                            {
                                if (MessageBox.Show(String.Format(TradeResources.MTExistInMTList, newMTCode), Settings.ProgramName,
                                                              MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) != MessageBoxResult.No)
                                {
                                    break;
                                }
                                row.MTCode = String.Empty;
                                _mtPurchaseOrderGrid.Grid.RefreshData();
                                return;
                            }
                        }

                        if (!String.IsNullOrWhiteSpace(newMTCode))
                        {
                            // The cache lookup is called with true. Any exception from it or from
                            // reading the material's fields is handled by the catch below.
                            MaterialCacheRow materialRow = TradeSettings.TradeCacheService.Material.GetItem(newMTCode, true);
                            row.MTID = materialRow.Id;
                            row.MTName = materialRow.Caption;
                            row.UnitCode = materialRow.Unit;
                            row.UnitBrief = materialRow.UnitRow.Brief!;

                            // The unit column's lookup is switched to the new material's units as
                            // soon as the code is accepted.
                            _unitCodeCol.DataView = new MTQntUnits(row.MTCode);
                        }
                        else
                        {
                            throw new Exception();
                        }
                    }
                }
                catch (Exception ex)
                {
                    row.MTName = "";
                    row.MTID = -1;
                    row.UnitCode = String.Empty;
                    row.UnitBrief = "";
                    row.Quantity = 0;

                    if (e.Value != null && !String.IsNullOrWhiteSpace(e.Value.ToString()))
                    {
                        Settings.ErrorHandler(ex, true);
                    }
                }
            }
            _mtPurchaseOrderGrid.Grid.RefreshData();
        }

        /// <summary>
        /// Handles drop-down clicks in the grid, but only for the unit column. It opens a modal
        /// browser of the row's material units at the click position, starting from the current
        /// value. A confirmed choice is returned through e.NewValue, and cancelling leaves the cell
        /// unchanged.
        /// </summary>
        private void MTPurchaseOrderGrid_ClickDropDown(object sender, DocumentGridClickDropDownEventArgs e)
        {
            try
            {
                var row = (MTPurchaseOrderSpecificationRow)_mtPurchaseOrderGrid.Grid.GetRow(e.RowHandle);
                if (e.Column == _unitCodeCol)
                {
                    if (row == null)
                    {
                        return;
                    }

                    var dataView = new MTQntUnits(row.MTCode);
                    var browser = new ModalBrowser(dataView, false, true) { LookUpValue = e.Value, Owner = e.Owner, Left = e.Left, Top = e.Top };
                    if (browser.Show())
                    {
                        e.NewValue = dataView.ValueMember(browser.SelectedRowIndex);
                    }
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// When focus moves to another row, the unit column's lookup is switched to that row's
        /// material. The unit drop-down then lists units valid for the focused row.
        /// </summary>
        private void MTPurchaseOrderTableView_FocusedRowHandleChangedEventArgs(object sender, FocusedRowHandleChangedEventArgs e)
        {
            int rowHandle = _mtPurchaseOrderTableView.FocusedRowHandle;
            var newRow = (MTPurchaseOrderSpecificationRow)_mtPurchaseOrderGrid.Grid.GetRow(rowHandle);
            if (newRow != null)
            {
                ChangeColumnAdditonalView(newRow.MTCode);
            }
        }

        /// <summary>
        /// A null or blank code becomes an empty string before the unit list is built.
        /// </summary>
        private void ChangeColumnAdditonalView(string mtCode)
        {
            _unitCodeCol.DataView = new MTQntUnits(String.IsNullOrWhiteSpace(mtCode) ? "" : mtCode);
        }

        /// <summary>
        /// Printing is allowed for this window, and AllowPrintOnNew allows it for an unsaved new
        /// document too.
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
        /// The grid layout is stored in the same registry key as the window settings, after the
        /// base settings. RestoreSettings reads it back in the same order.
        /// </summary>
        protected override void StoreSettings(RegistryKey rk)
        {
            base.StoreSettings(rk);
            _mtPurchaseOrderGrid.StoreSettings(rk);
        }
        protected override void RestoreSettings(double defaultWidth, double defaultHeight, RegistryKey rk)
        {
            base.RestoreSettings(defaultWidth, defaultHeight, rk);
            _mtPurchaseOrderGrid.RestoreSettings(rk);
        }

        /// <summary>
        /// After the base handling, child types 7 and 20 are created through
        /// CreateBasedOnDocHelper. The helper gets this document's ISN and DVPID, so the child can
        /// use this order as its base.
        /// </summary>
        protected override void CreateChildDocument(short childDocType, MTPurchaseOrder baseDoc)
        {
            base.CreateChildDocument(childDocType, baseDoc);
            if (childDocType == 7 || childDocType == 20)
            {
                CreateBasedOnDocHelper.CreateDocument((DocumentTypeSE)childDocType, PO.ISN, DVPID);
            }
        }


        public partial class MTPurchaseOrderSpecificationRow : DocumentGridRow
        {
            /// <summary>
            /// Each field below becomes a generated observable property, such as MTCode from
            /// mTCode. The matching partial On...Changed hooks run on every assignment, including
            /// object initializers.
            /// </summary>
            [ObservableProperty]
            private string mTCode;

            [ObservableProperty]
            private string mTName;

            /// <summary>
            /// -1 marks a row with no material. The grid handlers reset a row to -1 when its code
            /// is cleared or fails to look up.
            /// </summary>
            [ObservableProperty]
            private int mTID = -1;
            
            [ObservableProperty]
            private short rowNum;

            [ObservableProperty]
            private string unitCode;

            [ObservableProperty]
            private string fullName;
            
            [ObservableProperty]
            private string unitBrief;
            
            [ObservableProperty]
            private decimal quantity;

            /// <summary>
            /// Identifies the row within the document. It is taken from the window's _maxRowId
            /// counter, never from the row's position.
            /// </summary>
            [ObservableProperty]
            private int rowID;
            
            public MTPurchaseOrderSpecificationRow() { }

            public MTPurchaseOrderSpecificationRow(MTPurchaseOrderWindow docWindow) : base(docWindow)
            {
            }

            /// <summary>
            /// Registers the validators for the type once. The dictionary keys are property names,
            /// so each validator runs for its property.
            /// </summary>
            static MTPurchaseOrderSpecificationRow()
            {
                var propertyValidators = new Dictionary<string, Action<DocumentGridRow, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo>>
                    {
                        {nameof(MTCode), (row, info) => { ValidateCode((MTPurchaseOrderSpecificationRow)row, info); }},
                        {nameof(UnitCode), (row, info) => { ValidateUnitCode((MTPurchaseOrderSpecificationRow)row, info); }},
                        {nameof(Quantity), (row, info) => { ValidateQuantity((MTPurchaseOrderSpecificationRow)row, info); }},
                    };
                DocumentGridRow.RegisterPropertyValidators(typeof(MTPurchaseOrderSpecificationRow), true, propertyValidators);
            }

            /// <summary>
            /// The material code is checked against the MTCode column definition of the purchase
            /// order's MTList grid.
            /// </summary>
            private static void ValidateCode(MTPurchaseOrderSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
            {
                TradePropertyValidator.ValidateMaterialCode(
                                                            row.MTCode, info,
                                                            TradeAllDocDefinitions.MTPurchaseOrder.Grids["MTList"].Columns["MTCode"]);
            }

            /// <summary>
            /// The unit is checked together with the row's material code, so a unit belonging to
            /// another material can be flagged.
            /// </summary>
            private static void ValidateUnitCode(MTPurchaseOrderSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
            {
                TradePropertyValidator.ValidateGoodUnitCode(
                                                            row.UnitCode, row.MTCode, info,
                                                            TradeAllDocDefinitions.MTPurchaseOrder.Grids["MTList"].Columns["UnitCode"]);
            }

            /// <summary>
            /// The quantity is validated by PositiveValidate, with the common Quantity caption used
            /// in its message.
            /// </summary>
            private static void ValidateQuantity(MTPurchaseOrderSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
            {
                Core.UI.Documents.PropertyValidator.PositiveValidate(
                                                                     row.Quantity, info,
                                                                     QuataVik.SME.Common.Resources.Quantity);
            }


            /// <summary>
            /// A new code clears the forced-validation bits for both code and unit, since the unit
            /// may no longer fit. The name is refilled from the material cache, or emptied when the
            /// code is unknown.
            /// </summary>
            partial void OnMTCodeChanged(string value)
            {
                ResetForceValidationBit(nameof(MTCode), nameof(UnitCode));
                MaterialCacheRow material = TradeSettings.TradeCacheService.Material.GetItem(MTCode, false);
                MTName = material == null ? string.Empty : material.Caption;
            }

            /// <summary>
            /// The brief is refilled from the unit cache on every unit change, and becomes empty
            /// for an unknown unit.
            /// </summary>
            partial void OnUnitCodeChanged(string value)
            {
                ResetForceValidationBit(nameof(UnitCode));
                QntUnitCacheRow unit = TradeSettings.TradeCacheService.QntUnit.GetItem(UnitCode, false);
                UnitBrief = unit == null ? string.Empty : unit.Brief!;
            }

            partial void OnQuantityChanged(decimal value)
            {
                ResetForceValidationBit(nameof(Quantity));
            }
        }

        /// <summary>
        /// Collects the group-addition dialog's picks as rows shown with code, name and quantity
        /// columns. Only the quantity column is editable.
        /// </summary>
        public class MTPurchaseOrderFilteredSearchList : IResultList
        {
            public IEnumerable<DocumentGridRow> ItemsSource => _itemSource;
            /// <summary>
            /// The column list is built anew on each read, with captions taken from the purchase
            /// order's MTList grid definition.
            /// </summary>
            public List<FilteredSearchGridColumn> Columns => new List<FilteredSearchGridColumn>()
                                                             {
                                                                     new FilteredSearchGridColumn
                                                                     {
                                                                         Header = TradeAllDocDefinitions.MTPurchaseOrder.Grids["MTList"].Columns["MTCode"].Caption,
                                                                         FieldName = "MTCode",
                                                                         CustomWidth = 125
                                                                     },
                                                                     new FilteredSearchGridColumn
                                                                     {
                                                                         Header = TradeAllDocDefinitions.MTPurchaseOrder.Grids["MTList"].Columns["MTName"].Caption,
                                                                         FieldName = "MTName",
                                                                         CustomWidth = 300
                                                                     },
                                                                     new FilteredSearchGridColumn
                                                                     {
                                                                         Header = TradeAllDocDefinitions.MTPurchaseOrder.Grids["MTList"].Columns["Quantity"].Caption,
                                                                         FieldName =  "Quantity",
                                                                         AllowEditing = true,
                                                                         NumericFormat = DecimalExtension.GetCurrencyFormat(13, 3)
                                                                     }
                                                             };
            
            private readonly ObservableCollection<MTPurchaseOrderSpecificationRow> _itemSource = new ObservableCollection<MTPurchaseOrderSpecificationRow>();

            /// <summary>
            /// The key is a material code and args[0] its decimal quantity. A code already in the
            /// list has the quantity added to its row. An unknown material adds nothing and returns
            /// -1. Adding code X with 2 and then with 3 leaves one row with quantity 5, and both
            /// calls return that row's index.
            /// </summary>
            public int AddToItemsSource(object key, params object[] args)
            {
                var mtCode = (string)key;
                var quantity = (decimal)args[0];
                var resultRowNumber = _itemSource.FindIndex((MTPurchaseOrderSpecificationRow x) => x.MTCode == mtCode);

                if (resultRowNumber == -1)
                {
                    var materialRow = TradeSettings.TradeCacheService.Material.GetItem(mtCode, false);
                    if (materialRow == null)
                    {
                        return -1;
                    }

                    // The new row starts at quantity 0, so the shared addition below sets its
                    // first quantity. Its RowID is left at the default and is assigned later by
                    // FilteredSearch_Click.
                    var row = new MTPurchaseOrderSpecificationRow
                              {
                                  MTID      = materialRow.Id,
                                  MTCode    = materialRow.MTCode,
                                  MTName    = materialRow.Caption,
                                  UnitCode  = materialRow.Unit,
                                  UnitBrief = materialRow.UnitRow.Brief!,
                                  Quantity  = 0
                              };

                    _itemSource.Add(row);
                    resultRowNumber = _itemSource.Count - 1;
                }

                _itemSource[resultRowNumber].Quantity += quantity;

                return resultRowNumber;
            }
        }
    }
}
