/*
 * Builds and handles the ribbon commands of the material move document window. These are a jump to
 * the documents journal, import from a terminal file, label printing, price formation, document
 * settings and two operation reports. AddItemsToRibbon creates the buttons and routes their clicks
 * through SafeDocumentEventHandler, and SetReportBarButtonsProperties later gives the report
 * buttons parameters taken from the current PO. The click handlers read or rebuild the
 * specification list _mtMoveList. Choosing a base document goes through the BaseISN setter, which
 * loads the document, shows its description and can fill this document from it.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;
using DevExpress.Xpf.Bars;
using System;
using System.Collections.Generic;
using System.Windows;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;
using DevExpress.Xpf.Editors;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Common.Constants;
using QuataVik.SME.Trade.Client;
using Hdl = QuataVik.SME.Trade.UI.Helpers.DocumentHelpers;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents;

/// <summary>
/// Окно документа "Перемещение материалов"
/// </summary>
public partial class MTMoveWindow : TradeDocumentWindow<MTMove>
{
    #region Инициализация формы

    /// <inheritdoc/>
    protected override void AddItemsToRibbon()
    {
        base.AddItemsToRibbon();
        CreateRibbonPageGroupActions();
        CreateRibbonPageGroupReports();

        // The journals submenu has to exist before the report buttons at the end of this method,
        // which add themselves to it by reference.
        _barSubItemJournals = new BarSubItem()
        {
            Content = "",
            Glyph = ImageService.GetImage("report_16.svg"),
            LargeGlyph = ImageService.GetImage("report_32.svg")
        };

        // Перейти
        BarSubItem barSubItemJumpTo = new BarSubItem();

        // The jump-to button is placed in its own local submenu inside the actions group, not in
        // the shared actions submenu.
        _barButtonJumpTo = new ReportBarButtonItem(DataProviderTypeSE.AllDocumentsJournal, false, CommonResources.JumpTo, glyph: "doc_JumpTo_16.svg", largeGlyph: "doc_JumpTo_32.svg");
        _barButtonJumpTo.AddInBarSubItem(ref _ribbonPageGroupActions, ref barSubItemJumpTo);

        // Only the look of the actions submenu is set here; the merged links of the print label
        // and price formation buttons are added to it below.
        _barSubItemActions.Content = "";
        _barSubItemActions.Glyph = ImageService.GetImage("action_16.svg");
        _barSubItemActions.LargeGlyph = ImageService.GetImage("action_32.svg");

        _barButtonImportFromFile = new BarButtonItem
        {
            Content = QuataVik.SME.Trade.Common.Resources.Import,
            KeyGesture = new System.Windows.Input.KeyGesture(System.Windows.Input.Key.I, System.Windows.Input.ModifierKeys.Control),
            Glyph = ImageService.GetImage("Import_16.svg"),
            LargeGlyph = ImageService.GetImage("Import_32.svg")
        };
        _barManager.Items.Add(_barButtonImportFromFile);
        // Each click is bound through SafeDocumentEventHandler with this window rather than
        // directly to the handler method.
        _barButtonImportFromFile.ItemClick += new SafeDocumentEventHandler<ItemClickEventArgs>(BarButtonImportFromFile_ItemClick, this).Handler;
        _ribbonPageGroupActions.ItemLinks.Add(_barButtonImportFromFile.CreateLink());

        _barButtonPrintLabel = new BarButtonItem
        {
            Content = QuataVik.SME.Trade.Common.Resources.PrintLabel,
            KeyGesture = new System.Windows.Input.KeyGesture(System.Windows.Input.Key.L, System.Windows.Input.ModifierKeys.Control),
            Glyph = ImageService.GetImage("action_16.svg"),
            LargeGlyph = ImageService.GetImage("action_32.svg")
        };
        _barManager.Items.Add(_barButtonPrintLabel);
        _barButtonPrintLabel.ItemClick += new SafeDocumentEventHandler<ItemClickEventArgs>(BarButtonPrintLabel_ItemClick, this).Handler;
        _ribbonPageGroupActions.ItemLinks.Add(_barButtonPrintLabel.CreateLink());
        // The print label button gets a second link with MergeItems, so it appears both in the
        // actions group and inside the actions submenu.
        var barButtonPrintLabelLinkInToSubmenuInRibbon = _barButtonPrintLabel.CreateLink();
        barButtonPrintLabelLinkInToSubmenuInRibbon.MergeType = BarItemMergeType.MergeItems;
        _barSubItemActions.ItemLinks.Add(barButtonPrintLabelLinkInToSubmenuInRibbon);

        _barButtonPriceFormation = new BarButtonItem
        {
            Content = QuataVik.SME.Trade.Common.Resources.PricesFormation,
            KeyGesture = new System.Windows.Input.KeyGesture(System.Windows.Input.Key.J, System.Windows.Input.ModifierKeys.Control),
            Glyph = ImageService.GetImage("action_16.svg"),
            LargeGlyph = ImageService.GetImage("action_32.svg")
        };
        _barManager.Items.Add(_barButtonPriceFormation);
        _barButtonPriceFormation.ItemClick += new SafeDocumentEventHandler<ItemClickEventArgs>(BarButtonPriceFormation_ItemClick, this).Handler;
        // As with label printing, price formation gets one merged link in the submenu and one
        // plain link in the actions group.
        var barButtonPriceFormationLinkInToSubmenuInRibbon = _barButtonPriceFormation.CreateLink();
        barButtonPriceFormationLinkInToSubmenuInRibbon.MergeType = BarItemMergeType.MergeItems;
        _barSubItemActions.ItemLinks.Add(barButtonPriceFormationLinkInToSubmenuInRibbon);
        _ribbonPageGroupActions.ItemLinks.Add(_barButtonPriceFormation.CreateLink());

        _barButtonDocumentSettings = new BarButtonItem
        {
            Content = CommonResources.Settings,
            Glyph = ImageService.GetImage("page_white_gear_16.svg"),
            LargeGlyph = ImageService.GetImage("page_white_gear_32.svg")
        };
        _barButtonDocumentSettings.ItemClick += new SafeDocumentEventHandler<ItemClickEventArgs>(BarButtonDocumentSettings_ItemClick, this).Handler;
        _ribbonPageGroupActions.ItemLinks.Add(_barButtonDocumentSettings.CreateLink());


        //------Reports------------------------
        _barButtonGoodsOperationsJournal = new ReportBarButtonItem((short)DataProviderTypeSE.GoodsRepOperations, false, QuataVik.SME.Trade.Common.Resources.MTOperations, glyph: "report_16.svg", largeGlyph: "report_32.svg");
        _barButtonGoodsOperationsJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);

        _barButtonGoodsRetailOperationJournal = new ReportBarButtonItem((short)DataProviderTypeSE.MatRepOperationsRetail, false, QuataVik.SME.Trade.Common.Resources.MTOperationsRetail, glyph: "report_16.svg", largeGlyph: "report_32.svg");
        _barButtonGoodsRetailOperationJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);
    }

    /// <inheritdoc/>
    protected override void SetReportBarButtonsProperties()
    {
        base.SetReportBarButtonsProperties();
        // StartDate and EndDate both take the document date, so the journal opens on that single
        // day with this document's row selected.
        _barButtonJumpTo.PropertyWithValues = new List<PropertyWithValue>(4)
        {
            new ("DocTypeParam", PO.POType.ToString()),
            new ("StartDate", PO.DocDate.ToString()),
            new ("EndDate", PO.DocDate.ToString()),
            new ("SelectedRowDocISN", PO.ISN.ToString())
        };
        // Both operation reports get the same parameters: this document's ISN and the shared
        // additional caption.
        _barButtonGoodsOperationsJournal.PropertyWithValues = new List<PropertyWithValue>(2)
        {
            new ("DocISN", PO.ISN.ToString()),
            new ("AdditionalCaption", GetReportsAdditionalCaption())
        };
        _barButtonGoodsRetailOperationJournal.PropertyWithValues = new List<PropertyWithValue>(2)
        {
            new ("DocISN", PO.ISN.ToString()),
            new ("AdditionalCaption", GetReportsAdditionalCaption())
        };
    }

    /// <summary>
    /// Печать этикеток для материалов документа
    /// </summary>
    private void BarButtonPrintLabel_ItemClick(object sender, ItemClickEventArgs e)
    {
        // Does nothing on an empty specification. FillDocument copies the form values into PO
        // first, because the label dialog is built from PO.
        if (_mtMoveList.Count > 0)
        {
            FillDocument(new StoreRequest());
            var printLabelDialog = new PrintLabelDialog(this, PO);
            printLabelDialog.Invoke();
        }
    }

    /// <summary>
    /// Реакция на задание команды формирования цен у выбранных материалов (в документе)
    /// </summary>
    private void BarButtonPriceFormation_ItemClick(object sender, ItemClickEventArgs e)
    {
        List<OtherWindows.PricesFormationWindow.GoodsRow> goodsList = new();
        List<OtherWindows.SelectedMaterialsRow> selectedMaterialsList = new();
        // Each specification row gives one goods row and one selected-materials row, with the
        // material looked up in the cache by its code.
        foreach (MTMoveSpecificationRow rowIt in _mtMoveList)
        {
            var materialRow = TradeSettings.TradeCacheService.Material.GetItem(rowIt.MTCode);
            goodsList.Add(new(rowIt.MTID, rowIt.MTCode, rowIt.UnitCode, materialRow.AltUnit, 0));

            OtherWindows.SelectedMaterialsRow selectedMaterialsRow = new();
            selectedMaterialsRow.RowNum = rowIt.RowNum;
            selectedMaterialsRow.MTID = rowIt.MTID;
            selectedMaterialsRow.MTCode = rowIt.MTCode;
            selectedMaterialsRow.MTName = rowIt.MTName;

            // When the row unit differs from the material's main unit, the price is converted to
            // the main unit. For example, price 120, main unit coefficient 1 and row unit
            // coefficient 12 give 120 * 1 / 12 = 10.00. If either unit lookup returns null, or the
            // row coefficient is zero, the unit and prices are not set for that row.
            if (rowIt.UnitCode != materialRow.Unit)
            {
                var rowQntUnit = TradeSettings.TradeCacheService.Material.GetQntUnit(rowIt.MTID, rowIt.UnitCode, false);
                var mainQntUnit = TradeSettings.TradeCacheService.Material.GetQntUnit(rowIt.MTID, materialRow.Unit, false);
                if (rowQntUnit != null && mainQntUnit != null)
                {
                    selectedMaterialsRow.QntUnit = mainQntUnit.QntUnit;
                    selectedMaterialsRow.QntUnitName = TradeSettings.TradeCacheService.QntUnit.GetItem(mainQntUnit.QntUnit).Brief;
                    if (rowQntUnit.Coef != 0)
                    {
                        selectedMaterialsRow.PurchasePrice = (rowIt.Price * mainQntUnit.Coef / rowQntUnit.Coef).RoundAs(2);
                        selectedMaterialsRow.SalePrice = selectedMaterialsRow.PurchasePrice;
                    }
                }
            }
            else
            {
                selectedMaterialsRow.QntUnit = rowIt.UnitCode;
                selectedMaterialsRow.QntUnitName = rowIt.UnitBrief;
                selectedMaterialsRow.PurchasePrice = rowIt.Price;
                selectedMaterialsRow.SalePrice = rowIt.Price;
            }

            selectedMaterialsList.Add(selectedMaterialsRow);
        }

        // The price formation window gets both lists, a settings key built from the window name,
        // and this window.
        var pfWindow = new OtherWindows.PricesFormationWindow(goodsList, $"PricesFormation{Name}", true, false, 
            false, "AMD", selectedMaterialsList, this, false, false);
        pfWindow.Invoke();
    }

    /// <summary>
    /// Комплектование документа из штрихкодовых данных
    /// </summary>
    private void BarButtonImportFromFile_ItemClick(object sender, ItemClickEventArgs e)
    {
        ImportFromFile_Click();
    }

    /// <summary>
    /// Комплектование документа из штрихкодовых данных
    /// </summary>
    private void ImportFromFile_Click()
    {
        // Assigned nowhere in this method, so every imported good is added with this null value.
        MTMoveSpecificationRow newRow = null;

        try
        {
            // Import is skipped silently when the date cannot be edited or fails validation.
            if (_date.IsReadOnly || !_date.DoValidate()) return;

            // An empty expense storage raises ASException, which the catch below passes to
            // Settings.ErrorHandler.
            if (string.IsNullOrWhiteSpace(_storageExpense.Code))
                throw new ASException(QuataVik.SME.Trade.Common.Resources.ErrorOutStorageFromFile);

            // An existing specification is only replaced after the user confirms. No is the
            // default answer.
            if (_mtMoveList.Count > 0 && MessageBox.Show(QuataVik.SME.Trade.Common.Resources.LoadMaterialsList, Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.No)
                return;

            // The rows, the selected parties and the row counter are all reset, so imported rows
            // are numbered from the start.
            _mtMoveList.Clear();
            PO.MTExpDocSelectedPartiesList.Clear();
            _maxRowID = 0;

            TerminalHelper.TerminalImporter terminalImporter = new(this);
            // Called by the importer for each recognised good. It adds a row in the barcode's
            // quantity unit with that unit's short name.
            void terminalImporter_GoodAction(decimal quantity, MaterialCacheRow goodRow, MaterialCacheRow.BarCodeRow goodBarcodeRow)
            {
                AddMTToListNewRow(goodRow, newRow, goodBarcodeRow.QntUnit, TradeSettings.TradeCacheService.QntUnit.GetItem(goodBarcodeRow.QntUnit).Brief, quantity);
            }
            // The import summary is shown only when ImportFromFile returns true.
            if (terminalImporter.ImportFromFile(terminalImporter_GoodAction))
            {
                // показать итоги проведения операции для пользователя
                terminalImporter.ShowReport();
            }

        }
        catch (Exception ex)
        {
            Settings.ErrorHandler(ex);
        }
    }

    /// <inheritdoc/>
    protected override bool AllowChangeGridMode()
    {
        // Switching the grid mode is always allowed in this window.
        return true;
    }

    private void BaseDocument_ClickDropDown(object sender, DropDownControlEventArgs e)
    {
        // The drop-down journal dialog opens at the coordinates of the control. The drop-down is
        // cancelled when the dialog does not return true.
        DropDown.DocumentsJournal documentsJournal = (DropDown.DocumentsJournal)e.DataView;
        documentsJournal.DialogTop = e.Top;
        documentsJournal.DialogLeft = e.Left;
        if (!e.DataView.ShowDialog())
            e.Cancel = true;
    }

    private void BaseDocument_EditKeyValueChanged(object sender, EditKeyValueChangedEventArgs e)
    {
        // A null key becomes Guid.Empty, which the BaseISN setter treats as clearing the base
        // document.
        BaseISN = e.KeyValue != null ? (Guid)e.KeyValue : Guid.Empty;
    }

    /// <summary>
    /// Документ основание
    /// </summary>
    public TradeDocument BaseDocument
    {
        get { return _baseDocument; }
        set
        {
            // The control text is kept in step with the field: empty for no document, otherwise
            // type, date and number.
            _baseDocument = value;
            if (_baseDocument == null)
                _baseDocumentControl.Text = "";
            else
                _baseDocumentControl.Text = Hdl.GetDocumentDescription(_baseDocument, QuataVik.SME.Common.Constants.Common.DocumentDescriptionMode.TypeDateNum);
        }
    }

    private void BaseDocumentDelete_Click(object sender, EditKeyValueChangedEventArgs e)
    {
        // The key is reset to Guid.Empty and the control is validated right after.
        _baseDocumentControl.KeyValue = Guid.Empty;
        _baseDocumentControl.DoValidate();
    }

    private void BaseDocumentSearch_Click(object sender, EditKeyValueChangedEventArgs e)
    {
        // Opening the base document for viewing is possible only when one is selected.
        if (BaseISN != Guid.Empty)
            Settings.DocumentService.ShowWindow(BaseISN, WindowViewMode.View);
    }

    private Guid BaseISN
    {
        get { return _baseISN; }
        set
        {
            // Runs only on a real change, so setting the same ISN again neither reloads the
            // document nor asks the user again.
            if (value.CompareTo(_baseISN) != 0)
            {
                _baseISN = value;
                if (_baseISN == Guid.Empty)
                {
                    BaseDocument = null;
                    return;
                }

                // The base document is loaded and shown before any question, so it stays linked
                // even if the user declines filling.
                BaseDocument = (TradeDocument)Settings.DocumentService.Load(_baseISN, true)!;
                // For a move-with-confirmation base, a dialog decides whether to fill at all. The
                // surplus choice is stored before CreateBasedOnDoc is called. Any other type gets
                // a yes/no question with Yes as the default.
                if (BaseDocument.POType == DocumentTypeSE.MTMoveWithConfirmation.Value)
                {
                    OtherWindows.FillByStockTakingResultsDialogWindow frmFill = new(this);
                    if (Convert.ToBoolean(frmFill.ShowDialog()))
                    {
                        _createForSurplus = frmFill.CreateForSurplus;
                        CreateBasedOnDoc();
                    }
                }
                else if (MessageBox.Show(QuataVik.SME.Trade.Common.Resources.FillUsingBaseQ, Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) == MessageBoxResult.Yes)
                {
                    CreateBasedOnDoc();
                }
            }
        }
    }

    /// <inheritdoc/>
    protected override void CreateChildDocument(short childDocType, MTMove baseDoc)
    {
        // The base implementation runs first for every child type.
        base.CreateChildDocument(childDocType, baseDoc);

        // A revaluation needs a registered document. It is refused with a warning when the
        // document is stored but still a draft or deleted. All other cases create the child from
        // PO.ISN and DVPID.
        if (childDocType == DocumentTypeSE.MTRevaluation.Value && (State == DocumentStateSE.Draft.Value || State == DocumentStateSE.Deleted.Value) && StoredInDb)
        {
            MessageBox.Show(CommonResources.ForActionDocMustBeRegistered, Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
        }
        else
            CreateBasedOnDocHelper.CreateDocument(DocumentTypeSE.FromValue(childDocType), PO.ISN, DVPID);
    }

    #endregion
}
