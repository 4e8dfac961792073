/*
 * Shows a tax document in a read-only window built from the document definition's fields and
 * grids. ConstructUI creates every editor and an item grid. The editors sit on General, Supplier,
 * Buyer and item-list tabs, and the grid is bound to a row collection the window owns.
 * LoadDataToControls then copies the persisted document's items into that collection as
 * SpecificationRow objects. SetControlsReadonly locks each field, and the grid too when the window
 * is in View mode. The grid layout is saved and restored through the same registry key as the
 * window's own settings. SpecificationRow checks the item code and CPA code of each row.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Directories;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.Services;
using CommunityToolkit.Mvvm.ComponentModel;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using DevExpress.XtraEditors.DXErrorProvider;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using QuataVik.TaxService.Enums;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Core.UI.Documents
{
    [DocumentWindow(231)]
    public partial class TaxDocumentWindow<T> : DocumentWindow<T> where T : TaxDocument, new()
    {
        #region Protected Fields
        /// <summary>
        /// Item grid created in ConstructUI; its layout is persisted by StoreSettings and
        /// RestoreSettings, and it is made read-only in View mode.
        /// </summary>
        protected DocumentGridControl _grid;
        protected TableView _taxDocumentTableView;
        /// <summary>
        /// Rows shown by the grid. The instance is created once in ConstructUI and set as the
        /// grid's ItemsSource, then refilled in place by LoadDataToControls so the binding keeps
        /// the same collection.
        /// </summary>
        protected ObservableCollection<SpecificationRow> _receivedTaxInvoiceList;
        /// <summary>
        /// Editors from here to the mediator date are created in ConstructUI and dereferenced in
        /// SetControlsReadonly, so ConstructUI must have run before that method.
        /// </summary>
        protected DateEditControl _baseInvSubMissionDate;
        protected TextEditExt _baseTaxInvoiceSeries;
        protected TextEditExt _baseTaxInvoiceNumber;
        protected DateEditControl _submissionDate;
        protected PopupCalcEditExt _taxInvForm;
        protected TextEditExt _taxInvFormName;
        protected DateEditControl _suppDate;
        protected TextEditExt _taxInvoiceSeries;
        protected TextEditExt _taxInvoiceNumber;
        protected TextEditExt _comment;
        protected DateEditControl _contractDate;
        protected TextEditExt _contract;
        protected CheckEditExt _signed;
        protected TextEditExt _supplierTaxCode;
        protected TextEditExt _supplierName;
        protected TextEditExt _supplierAddress;
        protected TextEditExt _supplierBusinessAddress;
        protected DropDownControl _supplierSettlAcc;
        protected TextEditExt _supplierBankName;
        protected TextEditExt _supplierAdditionalData;
        protected TextEditExt _buyerTaxCode;
        protected TextEditExt _buyerPassport;
        protected TextEditExt _buyerName;
        protected TextEditExt _buyerAddress;
        protected TextEditExt _buyerBusinessAddress;
        protected DropDownControl _buyerSettlAcc;
        protected TextEditExt _buyerBankName;
        protected TextEditExt _buyerAdditionalData;
        protected TextEditExt _buyerShippingMethod;
        protected TextEditExt _mediator;
        protected TextEditExt _mediatorLicense;
        protected DateEditControl _mediatorLicenseDate;
        protected DocumentGridColumn _itemTypeNameCol;
        protected DocumentGridColumn _itemCodeCol;
        protected DocumentGridColumn _itemNameCol;
        protected DocumentGridColumn _unitBriefCol;
        protected DocumentGridColumn _itemExternalCodeCol;
        protected DocumentGridColumn _itemExternalNameCol;
        protected DocumentGridColumn _itemExternalBriefCol;
        protected DocumentGridColumn _dealTypeCol;
        protected DocumentGridColumn _cpaCodeCol;
        protected DocumentGridColumn _cpaCodeFromDirectoryCol;
        /// <summary>
        /// Document-level totals shown below the grid on the item-list tab.
        /// </summary>
        protected PopupCalcEditExt _summaVAT;
        protected PopupCalcEditExt _summa;
        protected bool _isFullCaption;
        protected bool _isUnit;
        protected ReportBarButtonItem _barButtonJumpTo;
        public bool _isFromEInvoicing;
        protected bool _ignoreCase = true;
        protected string _mtGroup = "";
        protected string _itemCode = "";
        protected string _itemAcc = "";
        #endregion

        #region Protected Properties
        /// <summary>
        /// Initial and minimum width are both 890, so the window cannot be narrowed below its
        /// opening width; only the height may shrink, from 480 down to 250.
        /// </summary>
        protected override double WidthValue => 890d;

        protected override double HeightValue => 480d;

        protected override double MinWidthValue => 890d;

        protected override double MinHeightValue => 250d;
        #endregion

        #region Ctor
        public TaxDocumentWindow()
            : base()
        {
        }

        /// <summary>
        /// Opens the window on an existing document, which the base stores and exposes as PO.
        /// </summary>
        public TaxDocumentWindow(T doc)
            : base(doc)
        {
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Builds the whole layout. Editors are created through the base Add* helpers from
        /// Definition.Fields and Definition.Grids entries, so each key used here must exist in the
        /// definition. Editors are then grouped into tabs, followed by the grid columns and the
        /// totals.
        /// </summary>
        protected override void ConstructUI()
        {
            base.ConstructUI();

            // GetRequiredService throws if no IDropDownService is registered, so the window cannot
            // be built without it.
            var dropDownService = Settings.ServiceProvider.GetRequiredService<IDropDownService>();

            // These three editors get a null parent, so they are not placed in any of the tabs
            // created below.
            _suppDate = AddDateControl(null, CommonResources.DeliveryDate, false);
            _supplierName = AddStringControl(null, Definition.Fields["SupplierName"], System.Windows.HorizontalAlignment.Stretch);
            _supplierTaxCode = AddStringControl(null, Definition.Fields["SupplierTIN"], System.Windows.HorizontalAlignment.Stretch);

            var ti = AddTabControl();

            var generalTab = AddTabbedGroup(ti, CommonResources.General, "General");

            _baseInvSubMissionDate = AddDateControl(generalTab, Definition.Fields["BaseDate"]);
            // Layout group that holds the base invoice's series and number together.
            var baseInvoiceGroup = AddLayoutGroup(generalTab);
            _baseTaxInvoiceSeries = AddStringControl(baseInvoiceGroup, Definition.Fields["BaseSeries"]);
            _baseTaxInvoiceNumber = AddStringControl(baseInvoiceGroup, Definition.Fields["BaseNumber"]);
            _submissionDate = AddDateControl(generalTab, Definition.Fields["SubMissionDate"]);
            // The numeric BehalfOf editor stays hidden; the readable caption for the same value is
            // shown in _taxInvFormName, which LoadDataToControls fills.
            _taxInvForm = AddNumericControl(generalTab, Definition.Fields["BehalfOf"], true);
            _taxInvForm.ControlVisibility = Visibility.Collapsed;
            _taxInvFormName = AddStringControl(generalTab, CommonResources.TaxInvoicesForm, false, 100);
            // PO.Type is a short, so each smart-enum value is converted to Int16 before
            // comparison. For any type outside these four, the layout item that hosts the BehalfOf
            // editor is collapsed as a whole.
            if (!PO.Type.InList(Convert.ToInt16(TaxAccAndInvoiceDocsTypeSE.AccDocGoods.Value),
                                Convert.ToInt16(TaxAccAndInvoiceDocsTypeSE.AccDocServices.Value),
                                Convert.ToInt16(TaxAccAndInvoiceDocsTypeSE.Goods.Value),
                                Convert.ToInt16(TaxAccAndInvoiceDocsTypeSE.Services.Value)))
            {

                (_taxInvForm.Parent as LayoutItemWithRequired).Visibility = Visibility.Collapsed;
            }
            // Layout group that keeps the invoice's own series and number together.
            var invoiceGroup = AddLayoutGroup(generalTab);
            _taxInvoiceSeries = AddStringControl(invoiceGroup, Definition.Fields["Series"]);
            _taxInvoiceNumber = AddStringControl(invoiceGroup, Definition.Fields["TaxNumber"]);
            _comment = AddStringControl(generalTab, Definition.Fields["AdditionalInfo"], System.Windows.HorizontalAlignment.Stretch);
            _contract = AddStringControl(generalTab, Definition.Fields["DealNumber"]);
            _contractDate = AddDateControl(generalTab, Definition.Fields["DealDate"]);
            _signed = AddBooleanControl(generalTab, Definition.Fields["IsSigned"]);


            var supplierTab = AddTabbedGroup(ti, CommonResources.Supplier, "Supplier");

            _supplierAddress = AddStringControl(supplierTab, Definition.Fields["SupplierAddress"], System.Windows.HorizontalAlignment.Stretch);
            _supplierBusinessAddress = AddStringControl(supplierTab, Definition.Fields["SupplierBusinessAddress"], System.Windows.HorizontalAlignment.Stretch);
            // Supplier accounts come from the partner bank-account list, while the buyer drop-down
            // below uses the general account list.
            _supplierSettlAcc = AddDropDownControl(supplierTab, Definition.Fields["SupplierBankAccountNumber"], dropDownService.CreateDropDown(DropDownTypeSE.PartnerAccountInBanks), false, true, System.Windows.HorizontalAlignment.Stretch);
            _supplierSettlAcc.CheckValue = false;
            _supplierBankName = AddStringControl(supplierTab, Definition.Fields["SupplierBankName"], System.Windows.HorizontalAlignment.Stretch);
            _supplierAdditionalData = AddStringControl(supplierTab, Definition.Fields["SupplierAdditionalData"], System.Windows.HorizontalAlignment.Stretch);


            var buyerTab = AddTabbedGroup(ti, CommonResources.Buyer, "Buyer");

            _buyerTaxCode = AddStringControl(buyerTab, Definition.Fields["BuyerTIN"], System.Windows.HorizontalAlignment.Stretch);
            _buyerPassport = AddStringControl(buyerTab, Definition.Fields["BuyerIdentityNo"], System.Windows.HorizontalAlignment.Stretch);
            _buyerName = AddStringControl(buyerTab, Definition.Fields["BuyerName"], System.Windows.HorizontalAlignment.Stretch);
            _buyerAddress = AddStringControl(buyerTab, Definition.Fields["BuyerAddress"], System.Windows.HorizontalAlignment.Stretch);
            _buyerBusinessAddress = AddStringControl(buyerTab, Definition.Fields["BuyerBusinessAddress"], System.Windows.HorizontalAlignment.Stretch);
            _buyerSettlAcc = AddDropDownControl(buyerTab, Definition.Fields["BuyerBankAccountNumber"], dropDownService.CreateDropDown(DropDownTypeSE.AccountInBanks), false, true, System.Windows.HorizontalAlignment.Stretch);
            _buyerSettlAcc.CheckValue = false;
            _buyerBankName = AddStringControl(buyerTab, Definition.Fields["BuyerBankName"], System.Windows.HorizontalAlignment.Stretch);
            _buyerAdditionalData = AddStringControl(buyerTab, Definition.Fields["BuyerAdditionalData"], System.Windows.HorizontalAlignment.Stretch);
            _buyerShippingMethod = AddStringControl(buyerTab, Definition.Fields["DeliveryMethod"], System.Windows.HorizontalAlignment.Stretch);


            // The mediator's name and licence editors are placed on the buyer tab.
            _mediator = AddStringControl(buyerTab, Definition.Fields["MediatorName"], System.Windows.HorizontalAlignment.Stretch);
            _mediatorLicense = AddStringControl(buyerTab, Definition.Fields["MediatorLicenseNumber"], System.Windows.HorizontalAlignment.Stretch);
            _mediatorLicenseDate = AddDateControl(buyerTab, Definition.Fields["MediatorLicenseDate"]);

            var inventoryTab = AddTabbedGroup(ti, CommonResources.ItemList, "Pricelist");

            // The grid fills the item-list tab in both directions.
            _grid = AddGrid(inventoryTab, Definition.Grids["Items"], System.Windows.HorizontalAlignment.Stretch, System.Windows.VerticalAlignment.Stretch);
            _grid.Name = "TaxDocumentGrid";
            // Rows cannot be added, deleted or duplicated, so the grid only ever shows the rows
            // loaded from the document.
            _grid.AllowAdd = false;
            _grid.AllowDelete = false;
            _grid.AllowDuplicate = false;
            _taxDocumentTableView = _grid.View as TableView;
            _grid.ToolTip = CommonResources.ItemList;

            // The item type column is hidden and left out of the column chooser, so users cannot
            // bring it back.
            var col_ItemType = _grid.AddDropDownColumn(Definition.Grids["Items"].Columns["ItemType"], true, GlyphKind.Blank);
            col_ItemType.Visible = false;
            col_ItemType.ShowInColumnChooser = false;

            // Its edit settings are cast to ButtonEditSettings and typing is disabled, so a value
            // can only be picked, not typed.
            _itemTypeNameCol = _grid.AddDropDownColumn(Definition.Grids["Items"].Columns["ItemTypeName"]);
            _itemTypeNameCol.Width = 55;
            _itemTypeNameCol.Visible = false;
            ((ButtonEditSettings)_itemTypeNameCol.EditSettings).IsTextEditable = false;

            // The item code and directory name columns start hidden and read-only; unlike
            // ItemType, they stay available in the column chooser.
            _itemCodeCol = _grid.AddDropDownColumn(Definition.Grids["Items"].Columns["ItemCode"], true, GlyphKind.Blank, true);
            _itemCodeCol.Width = 125;
            _itemCodeCol.Visible = false;
            _itemCodeCol.ReadOnly = true;

            _itemNameCol = _grid.AddStringColumn(Definition.Grids["Items"].Columns["ItemNameFromDirectory"]);
            _itemNameCol.ReadOnly = true;
            _itemNameCol.Visible = false;

            _unitBriefCol = _grid.AddDropDownColumn(Definition.Grids["Items"].Columns["UnitBriefFromDirectory"], true, GlyphKind.Blank);
            _unitBriefCol.Visible = false;
            _unitBriefCol.ReadOnly = true;


            // The external code column is hidden and excluded from the column chooser.
            _itemExternalCodeCol = _grid.AddStringColumn(Definition.Grids["Items"].Columns["ItemExternalCode"]);
            _itemExternalCodeCol.ReadOnly = true;
            _itemExternalCodeCol.Visible = false;
            _itemExternalCodeCol.ShowInColumnChooser = false;

            // The visible name column is bound to ItemName, while the hidden _itemNameCol above
            // shows ItemNameFromDirectory.
            _itemExternalNameCol = _grid.AddStringColumn(Definition.Grids["Items"].Columns["ItemName"]);
            _itemExternalNameCol.ReadOnly = true;

            var col_ItemUnitBrief = _grid.AddStringColumn(Definition.Grids["Items"].Columns["UnitBrief"]);
            col_ItemUnitBrief.ReadOnly = true;

            // True only for the Excise type. The enum used for the check depends on
            // PO.FromNewInvoicing, because new and old documents use different type enums.
            var isServiceDocument = PO.FromNewInvoicing
                ? PO.Type == Convert.ToInt16(TaxAccAndInvoiceDocsTypeSE.Excise.Value)
                : PO.Type == Convert.ToInt16(TaxAccAndInvoiceOldDocsTypeSE.Excise.Value);

            var col_ItemVolume = _grid.AddNumberColumn(Definition.Grids["Items"].Columns["Volume"]);
            // Volume, tare price, excise rate and excise sum are shown only when isServiceDocument
            // is true. ShowInColumnChooser follows visibility, so for other types the user cannot
            // re-add them.
            col_ItemVolume.Visible = isServiceDocument;
            col_ItemVolume.ShowInColumnChooser = col_ItemVolume.Visible;
            col_ItemVolume.ReadOnly = true;

            var col_ItemQuantity = _grid.AddNumberColumn(Definition.Grids["Items"].Columns["Quantity"], true, true);
            col_ItemQuantity.ReadOnly = true;

            var col_ItemPrice = _grid.AddNumberColumn(Definition.Grids["Items"].Columns["Price"]);
            col_ItemPrice.ReadOnly = true;

            var col_ItemDiscount = _grid.AddNumberColumn(Definition.Grids["Items"].Columns["Discount"]);
            col_ItemDiscount.ReadOnly = true;

            var col_ItemSum = _grid.AddNumberColumn(Definition.Grids["Items"].Columns["Sum"], true, true);
            col_ItemSum.ReadOnly = true;

            var col_ItemTarePrice = _grid.AddNumberColumn(Definition.Grids["Items"].Columns["TarePrice"]);
            col_ItemTarePrice.Visible = isServiceDocument;
            col_ItemTarePrice.ShowInColumnChooser = col_ItemTarePrice.Visible;
            col_ItemTarePrice.ReadOnly = true;

            var col_ItemExciseRate = _grid.AddNumberColumn(Definition.Grids["Items"].Columns["ExciseRate"]);
            col_ItemExciseRate.Visible = isServiceDocument;
            col_ItemExciseRate.ShowInColumnChooser = col_ItemExciseRate.Visible;
            col_ItemExciseRate.ReadOnly = true;

            var col_ItemExciseSum = _grid.AddNumberColumn(Definition.Grids["Items"].Columns["Excise"]);
            col_ItemExciseSum.Visible = isServiceDocument;
            col_ItemExciseSum.ShowInColumnChooser = col_ItemExciseSum.Visible;
            col_ItemExciseSum.ReadOnly = true;

            var col_ItemVAT = _grid.AddNumberColumn(Definition.Grids["Items"].Columns["VAT"]);
            col_ItemVAT.ReadOnly = true;

            var col_ItemVATSum = _grid.AddNumberColumn(Definition.Grids["Items"].Columns["SumVAT"], true, true);
            col_ItemVATSum.ReadOnly = true;

            // Bound by name to the computed DealTypeCaption property rather than to the stored
            // DealType code.
            _dealTypeCol = _grid.AddDropDownColumn("DealTypeCaption", CommonResources.DealType, 1, false, GlyphKind.Blank);
            _dealTypeCol.ReadOnly = true;
            _dealTypeCol.ShowInColumnChooser = false;

            var col_ItemTotalSum = _grid.AddNumberColumn(Definition.Grids["Items"].Columns["TotalSum"], true, true);
            col_ItemTotalSum.ReadOnly = true;

            // Hidden RowId column that is also excluded from the column chooser.
            var col_rowID = _grid.AddNumberColumn("RowId", "RowId", 10);
            col_rowID.Visible = false;
            col_rowID.ShowInColumnChooser = false;
            // The CPA code column is read-only; its cell value is checked by ValidateCPACode
            // against the CPA cache.
            _cpaCodeCol = _grid.AddStringColumn(Definition.Grids["Items"].Columns["CPACode"], true);
            _cpaCodeCol.ReadOnly = true;

            // Hidden column for the CPA code taken from the directory; it can be shown from the
            // column chooser.
            _cpaCodeFromDirectoryCol = _grid.AddStringColumn(Definition.Grids["Items"].Columns["CPACodeFromDirectory"]);
            _cpaCodeFromDirectoryCol.ReadOnly = true;
            _cpaCodeFromDirectoryCol.Visible = false;


            // The row identifier column is shown only for submitted documents.
            var col_RowISN = _grid.AddStringColumn(Definition.Grids["Items"].Columns["RowISN"]);
            col_RowISN.Visible = PO.SubmittedDoc;

            // Created after all columns are added and bound as the grid's ItemsSource;
            // LoadDataToControls only clears and refills this instance.
            _receivedTaxInvoiceList = new ObservableCollection<SpecificationRow>();
            _grid.ItemsSource = _receivedTaxInvoiceList;

            // Both totals are right-aligned on the item-list tab under the grid.
            _summaVAT = AddNumericControl(inventoryTab, Definition.Fields["TotalVAT"],horizontalAlignment: System.Windows.HorizontalAlignment.Right);
            _summa = AddNumericControl(inventoryTab, Definition.Fields["TotalSum"], horizontalAlignment: System.Windows.HorizontalAlignment.Right);
        }

        /// <summary>
        /// Every editor is locked regardless of window mode. The grid is locked only in View mode,
        /// but in other modes its columns are still read-only and it cannot add, delete or
        /// duplicate rows.
        /// </summary>
        protected override void SetControlsReadonly()
        {
            _suppDate.IsReadOnly = true;
            _supplierName.IsReadOnly = true;
            _supplierTaxCode.IsReadOnly = true;
            _baseInvSubMissionDate.IsReadOnly = true;
            _baseTaxInvoiceSeries.IsReadOnly = true;
            _baseTaxInvoiceNumber.IsReadOnly = true;
            _taxInvFormName.IsReadOnly= true;
            _submissionDate.IsReadOnly = true;
            _taxInvForm.IsReadOnly = true;
            _taxInvoiceSeries.IsReadOnly = true;
            _taxInvoiceNumber.IsReadOnly = true;
            _comment.IsReadOnly = true;
            _contract.IsReadOnly = true;
            _contractDate.IsReadOnly = true;
            _signed.IsReadOnly = true;
            _supplierAddress.IsReadOnly = true;
            _supplierBusinessAddress.IsReadOnly = true;
            _supplierSettlAcc.IsReadOnly = true;
            _supplierBankName.IsReadOnly = true;
            _supplierAdditionalData.IsReadOnly = true;
            _buyerTaxCode.IsReadOnly = true;
            _buyerPassport.IsReadOnly = true;
            _buyerName.IsReadOnly = true;
            _buyerAddress.IsReadOnly = true;
            _buyerBusinessAddress.IsReadOnly = true;
            _buyerSettlAcc.IsReadOnly = true;
            _buyerBankName.IsReadOnly = true;
            _buyerAdditionalData.IsReadOnly = true;
            _buyerShippingMethod.IsReadOnly = true;
            _mediator.IsReadOnly = true;
            _mediatorLicense.IsReadOnly = true;
            _mediatorLicenseDate.IsReadOnly = true;
            if (_viewMode == WindowViewMode.View)
                _grid.IsReadOnly = true;            

            _summaVAT.IsReadOnly = true;
            _summa.IsReadOnly = true;

            // Collapses the BehalfOf caption editor when its text is blank, so an empty caption
            // takes no space.
            if (string.IsNullOrWhiteSpace(_taxInvFormName.Text))
                _taxInvFormName.ControlVisibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Refreshes the controls from PO after the base load. It sets the delivery date and the
        /// BehalfOf caption, then rebuilds the grid rows from PO.Items in their original order.
        /// </summary>
        protected override void LoadDataToControls()
        {
            base.LoadDataToControls();

            _suppDate.EditValue = PO.SupplyDate;
            // The stored BehalfOf number is cast to BehalfOfType to get its display caption.
            _taxInvFormName.EditValue = ((BehalfOfType)PO.BehalfOf).GetBehalfOfCaption();
            // Clearing first keeps a repeated load from appending duplicate rows.
            _receivedTaxInvoiceList.Clear();
            foreach (var foo in PO.Items)
            {
                // Each item is copied field by field. RowISN is turned into a string for the text
                // column. isAccDoc is the same for every row and depends only on the document
                // total: with TotalVAT 0, deal-type captions come from AccDealTypesSE, otherwise
                // from InvoiceDealTypesSE.
                _receivedTaxInvoiceList.Add(
                    new SpecificationRow
                    {
                        ItemType = foo.ItemType,
                        ItemTypeName = foo.ItemTypeName,
                        ItemCode = foo.ItemCode,
                        ItemID = foo.ItemID,
                        UnitCodeFromDirectory = foo.UnitCodeFromDirectory,
                        ItemExternalCode = foo.ItemExternalCode,
                        ItemName = foo.ItemName,
                        UnitID = foo.UnitID,
                        UnitBrief = foo.UnitBrief,
                        Volume = foo.Volume,
                        Quantity = foo.Quantity,
                        Price = foo.Price,
                        Discount = foo.Discount,
                        Sum = foo.Sum,
                        TarePrice = foo.TarePrice,
                        ExciseRate = foo.ExciseRate,
                        Excise = foo.Excise,
                        VAT = foo.VAT,
                        isAccDoc = PO.TotalVAT == 0,
                        DealType = foo.DealType,
                        SumVAT = foo.SumVAT,
                        TotalSum = foo.TotalSum,
                        CPACode = foo.CPACode,
                        RowNum = foo.RowNum,
                        RowISN = Convert.ToString(foo.RowISN),
                        ItemNameFromDirectory = foo.ItemNameFromDirectory,
                        UnitBriefFromDirectory = foo.UnitBriefFromDirectory,
                        CPACodeFromDirectory = foo.CPACodeFromDirectory,
                    });
            }
        }

        /// <summary>
        /// Writes the window settings first, then the grid layout, into the same registry key.
        /// </summary>
        protected override void StoreSettings(RegistryKey rk)
        {
            base.StoreSettings(rk);
            _grid.StoreSettings(rk);
        }

        /// <summary>
        /// Restores in the same order as StoreSettings: window size first, then the grid layout,
        /// from the same key.
        /// </summary>
        protected override void RestoreSettings(double defaultWidth, double defaultHeight, RegistryKey rk)
        {
            base.RestoreSettings(defaultWidth, defaultHeight, rk);
            _grid.RestoreSettings(rk);
        }

        /// <summary>
        /// After the base adds its toolbar items, the Other ribbon page is hidden if it exists; the
        /// null check covers windows where the base does not create it.
        /// </summary>
        protected override void AddToolbarItems()
        {
            base.AddToolbarItems();

            if (_ribbonPageOther != null)
                _ribbonPageOther.IsVisible = false;

            if (_ribbonPageOther != null)
                _ribbonPageOther.IsVisible = false;
        }

        /// <summary>
        /// Saving never opens a new document afterwards.
        /// </summary>
        protected override bool AllowNewAfterSave() => false;
        #endregion

        #region SpecificationRow
        public partial class SpecificationRow : DocumentGridRow
        {
            /// <summary>
            /// Registers validators once for the SpecificationRow type. Each entry ties a property
            /// name to a check that writes a warning into the ErrorInfo it is given.
            /// </summary>
            static SpecificationRow()
            {
                RegisterPropertyValidators(typeof(SpecificationRow), false, new Dictionary<string, Action<DocumentGridRow, ErrorInfo>>
                {
                    { "ItemCode", (row, info) => ValidateItemCode((SpecificationRow)row, info) },
                    { "CPACode", (row, info) => ValidateCPACode((SpecificationRow)row, info) },
                });
            }

            /// <summary>
            /// Each [ObservableProperty] field gets a generated public property named after the
            /// field with the first letter upper-cased, for example itemCode becomes ItemCode and
            /// vAT becomes VAT. The grid columns and LoadDataToControls use those generated names.
            /// </summary>
            [ObservableProperty] public string? itemType;
            [ObservableProperty] public string? itemTypeName;
            [ObservableProperty] public string? itemCode;
            [ObservableProperty] public int itemID;
            [ObservableProperty] public string? unitCodeFromDirectory;
            [ObservableProperty] public string? itemExternalCode;
            [ObservableProperty] public string? itemName;
            [ObservableProperty] public short unitID;
            [ObservableProperty] public string? unitBrief;
            [ObservableProperty] public decimal volume;
            [ObservableProperty] public decimal quantity;
            [ObservableProperty] public decimal price;
            [ObservableProperty] public decimal discount;
            [ObservableProperty] public decimal sum;
            [ObservableProperty] public decimal tarePrice;
            [ObservableProperty] public decimal exciseRate;
            [ObservableProperty] public decimal excise;
            [ObservableProperty] public decimal vAT;
            [ObservableProperty] public string? dealType;
            [ObservableProperty] public decimal sumVAT;
            [ObservableProperty] public decimal totalSum;
            [ObservableProperty] public string? cPACode;
            [ObservableProperty] public short rowNum;
            [ObservableProperty] public string? rowISN;
            [ObservableProperty] public string? itemNameFromDirectory;
            [ObservableProperty] public string? unitBriefFromDirectory;
            /// <summary>
            /// The toolkit strips the leading underscore from this field name, so the generated
            /// property is CPACodeFromDirectory, the name that LoadDataToControls and its column
            /// use.
            /// </summary>
            [ObservableProperty] public string? _cPACodeFromDirectory;
            /// <summary>
            /// Plain field with no change notification. It is set only when LoadDataToControls
            /// creates the row and decides which enum DealTypeCaption reads.
            /// </summary>
            internal bool isAccDoc;

            /// <summary>
            /// Turns the stored deal-type code into a caption. A blank code yields an empty string.
            /// Otherwise the code must parse as an Int16, or Convert.ToInt16 throws. The value is
            /// then looked up in the accounting enum when isAccDoc is true, and in the invoice enum
            /// when it is false.
            /// </summary>
            public string DealTypeCaption
            {
                get
                {
                    if (string.IsNullOrWhiteSpace(DealType)) return string.Empty;
                    if (isAccDoc)
                        return AccDealTypesSE.FromValue(Convert.ToInt16(DealType)).Caption;
                    else
                        return InvoiceDealTypesSE.FromValue(Convert.ToInt16(DealType)).Caption;
                }
            }
            /// <summary>
            /// Defaults to true, so a row with an empty item code gets the warning unless a caller
            /// turns this off.
            /// </summary>
            public bool CheckItemCode { get; set; } = true;

            /// <summary>
            /// Adds a warning, not an error, when the item code is null, empty or whitespace and
            /// the check is enabled; a filled code leaves the ErrorInfo untouched.
            /// </summary>
            private static void ValidateItemCode(SpecificationRow row, ErrorInfo info)
            {
                if (string.IsNullOrWhiteSpace(row.ItemCode) && row.CheckItemCode)
                {
                    info.ErrorType = ErrorType.Warning;
                    info.ErrorText = string.Format(CommonResources.FieldIsEmpty, CommonResources.Code);
                }
            }
            /// <summary>
            /// A blank CPA code is accepted as is. A filled code gets a warning naming the code
            /// when the CPA cache returns null for it, which means the code is not in the
            /// classification directory.
            /// </summary>
            private static void ValidateCPACode(SpecificationRow row, ErrorInfo info)
            {
                if (!string.IsNullOrWhiteSpace(row.CPACode))
                    if (Settings.CoreCacheService.CPACode.GetItem(row.CPACode) is null)
                    {
                        info.ErrorType = ErrorType.Warning;
                        info.ErrorText = string.Format(CommonResources.CodeNotExistDir, row.CPACode, CommonResources.CPAClassifications);
                    }
            }
        }
        #endregion
    }
}
