/*
 * Handles the commands of the income import document window: reconciling rows against an
 * actual-quantities check, adding goods through filtered search, code entry (F8), barcode scanning
 * or Enter, opening the goods cost calculation report, and building the toolbar. Most entry points
 * funnel into AddMTToList, which goes through AddNewRowOrMergeInner or AddMTToListNewRow to
 * FillMTIncGridRow, where quantity is added and the row sum is recalculated. All of them share
 * _mtIncomeImportList, the grid bound to it, and _maxRowID as the next free RowID. After each list
 * change the grid is refreshed and CalcSummAndSummVAT recomputes the header totals.
 */
using System;
using System.Windows;
using System.Windows.Input;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements;
using static QuataVik.SME.Trade.UI.CustomUIElements.ActualQuantitiesCheck;
using QuataVik.SME.Trade.UI.DataView;
using QuataVik.SME.Trade.UI.DropDown;
using static QuataVik.SME.Trade.UI.Helpers.DocumentHelpers;
using DevExpress.Xpf.Core;

namespace QuataVik.SME.Trade.UI.Documents
{
    public partial class MTIncomeImportWindow : TradeDocumentWindow<MTIncomeImport>
    {
        private void ActualQuantitiesCheck_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The check dialog needs a saved document, so a new or changed document is saved
                // first; if saving fails, the handler stops before the dialog opens.
                if (!StoredInDb || IsChanged)
                {
                    if (!SaveDocument(true))
                        return;
                }
                
                // _date.EditValue.Value throws when no date is set; the catch block below reports
                // it.
                var actualQuantitiesCheckWindow = 
                    new ActualQuantitiesCheckWindow(this, this._mtIncomeImportList, _date.EditValue.Value, _docNum.EditValue.ToString());

                // Rows are applied only when the dialog returns true. The grid refresh and total
                // recalculation further down run even when it is cancelled.
                if (actualQuantitiesCheckWindow.ShowDialog().Value)
                {
                    foreach (ActualQuantitiesCheckRow actualQuantitiesCheckRow in actualQuantitiesCheckWindow.QCResult)
                    {
                        // Rows with no difference between expected and actual quantity are
                        // skipped.
                        if (actualQuantitiesCheckRow.VarianceQuantity == 0)
                            continue;

                        // Rows that came from the document are reconciled against existing list
                        // rows matched by MTID and UnitCode. Rows the user added in the dialog are
                        // merged or appended through AddNewRowOrMergeInner.
                        if (!actualQuantitiesCheckRow.UserAdd)
                        {
                            for (int i = 0; i <= _mtIncomeImportList.Count - 1; i++)
                            {
                                if (actualQuantitiesCheckRow.MTID == _mtIncomeImportList[i].MTID &&
                                    actualQuantitiesCheckRow.UnitCode == _mtIncomeImportList[i].UnitCode)
                                {
                                    MTIncomeImportSpecificationRow mtIncImportSpecificationRow = _mtIncomeImportList[i];

                                    // Example: row quantity 10, variance -3, so newQuantity is 7,
                                    // which is not negative: quantity becomes ActualQuantity,
                                    // variance is cleared and the loop stops. With quantity 2 and
                                    // variance -5, newQuantity is -3: the row drops to 0 and the
                                    // remaining -3 carries on to the next row with the same
                                    // material and unit.
                                    decimal newQuantity = mtIncImportSpecificationRow.Quantity + actualQuantitiesCheckRow.VarianceQuantity;

                                    TradeSettings.TradeCacheService.Material
                                        .GetItem(actualQuantitiesCheckRow.MTCode, false);

                                    // The grid row is fetched by the same list index i. Its price
                                    // is multiplied by the list row's quantity to get the sum.
                                    MTIncomeImportSpecificationRow dataRow =
                                        (MTIncomeImportSpecificationRow)_mtIncomeImportGrid.Grid
                                            .GetRowByListIndex(i);

                                    if (newQuantity < 0)
                                    {
                                        mtIncImportSpecificationRow.Quantity = 0;
                                        // Quantity has just been set to 0, so the sum becomes 0
                                        // and the customs sums are recalculated from it.
                                        dataRow.Summa = (mtIncImportSpecificationRow.Quantity * dataRow.Price)
                                            .RoundAs(2);
                                        UpdateCustomSumms(dataRow);
                                        // The unconsumed part of the variance is kept so that
                                        // later matching rows can absorb it.
                                        actualQuantitiesCheckRow.VarianceQuantity = newQuantity;
                                    }
                                    else
                                    {
                                        // The quantity is set to the dialog's actual quantity, not
                                        // to newQuantity. The variance is zeroed and the search
                                        // stops at this row.
                                        mtIncImportSpecificationRow.Quantity = actualQuantitiesCheckRow.ActualQuantity;
                                        dataRow.Summa = (mtIncImportSpecificationRow.Quantity * dataRow.Price)
                                            .RoundAs(2);
                                        UpdateCustomSumms(dataRow);
                                        actualQuantitiesCheckRow.VarianceQuantity = 0;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            MaterialCacheRow mtID = TradeSettings.TradeCacheService
                                .Material.GetItem(actualQuantitiesCheckRow.MTCode, false);

                            // forFocusedRow is false, so the variance quantity is added to any row
                            // with the same material and unit, or a new row is appended.
                            this.AddNewRowOrMergeInner(mtID, false, actualQuantitiesCheckRow.UnitCode, actualQuantitiesCheckRow.UnitBrief, actualQuantitiesCheckRow.VarianceQuantity);
                        }
                    }

                    // Marks the document as modified so the reconciled quantities are saved later.
                    this.IsChanged = true;
                }

                _mtIncomeImportGrid.Grid.RefreshData();

                CalcSummAndSummVAT();
            }
            catch (Exception ex)
            {
                QuataVik.SME.Core.UI.Settings.ErrorHandler(ex, true);
            }
        }

        private void FilteredSearch_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                FilteredSearch filteredSearch = new FilteredSearch();

                // The filter view lists goods groups. The search view below lists goods with an
                // empty partner argument.
                filteredSearch.FilterDataView = new GoodsGroups(true, true);

                filteredSearch.SearchDataView =
                    new GoodsFilter(
                        true,
                        ItemTypesSE.Goods,
                        "", true, "", true, "");

                // When the supplier contract has a partner code, a second search view receives
                // that code as its last argument.
                if (!string.IsNullOrWhiteSpace(_supplierContractContainer.PartnerCode.Code))
                {
                    filteredSearch.FilteredSearchDataView =
                        new GoodsFilter(
                            true,
                            ItemTypesSE.Goods,
                            "", false, "", true, _supplierContractContainer.PartnerCode.Code);
                }

                filteredSearch.ResultsList = new MTIncomeImportFilteredSearchList();

                FilteredSearchWindow filteredSearchWindow = new FilteredSearchWindow(filteredSearch, this, true);

                // Each basket row is appended as is, without merging, so the same material can
                // appear on several rows.
                if (filteredSearchWindow.ShowDialog().Value)
                {
                    foreach (MTIncomeImportSpecificationRow mtIncomeImportSpecificationRow in filteredSearchWindow
                                 .BasketResult)
                    {
                        // The unit comes from the price list type and document date. When none is
                        // returned, the row keeps the unit it came with.
                        string qntUnit =
                            TradeSettings.CreateTradeClient().CommonServices.GetMTQntUnitByMTIDPriceTypeAndDocDate(
                                mtIncomeImportSpecificationRow.MTID, _priceListType.Code, _date.EditValue.Value);

                        if (!string.IsNullOrWhiteSpace(qntUnit))
                        {
                            mtIncomeImportSpecificationRow.UnitCode = qntUnit;
                        }

                        QntUnitCacheRow unitRow = TradeSettings.TradeCacheService.QntUnit.GetItem(
                            mtIncomeImportSpecificationRow.UnitCode, false);

                        // Units missing from the cache get an empty brief instead of failing.
                        mtIncomeImportSpecificationRow.UnitBrief = unitRow == null ? "" : unitRow.Brief;


                        // The price is looked up for the selected price list, the row's material
                        // and unit, the document date and currency. The sum is then quantity times
                        // that price, rounded to 2 decimals.
                        mtIncomeImportSpecificationRow.Price =
                            TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(
                                _priceListType.Code, "1",
                                mtIncomeImportSpecificationRow.MTID,
                                mtIncomeImportSpecificationRow.UnitCode,
                                _date.EditValue.Value, _currCode.Code);

                        mtIncomeImportSpecificationRow.Summa =
                            (mtIncomeImportSpecificationRow.Quantity * mtIncomeImportSpecificationRow.Price).RoundAs(2);

                        UpdateCustomSumms(mtIncomeImportSpecificationRow);

                        // Each row takes the current _maxRowID, which is then incremented, so
                        // RowIDs in the list stay distinct.
                        mtIncomeImportSpecificationRow.RowID = _maxRowID;
                        _mtIncomeImportList.Add(mtIncomeImportSpecificationRow);

                        _maxRowID++;
                    }

                    _mtIncomeImportGrid.Grid.RefreshData();

                    CalcSummAndSummVAT();
                }
            }
            catch (Exception ex)
            {
                QuataVik.SME.Core.UI.Settings.ErrorHandler(ex, true);
            }
        }

        private void OverHeads_Click(object sender, RoutedEventArgs e)
        {
            // The report is built from the stored document's ISN. It is shown only for saved
            // documents that are neither draft nor deleted; otherwise the user is told to save
            // first.
            if (StoredInDb && State != DocumentStateSE.Draft.Value &&
                State != DocumentStateSE.Deleted.Value)
            {
                GoodsCostCalculation report = new GoodsCostCalculation()
                {
                    BaseISN = PO.ISN,
                    AdditionalCaption = GetReportsAdditionalCaption(),
                    ShowSums = true
                };

                report.Show(false, true, null, false);
            }
            else
            {
                QuataVik.SME.Core.UI.MessageBox.Show(QuataVik.SME.Trade.Common.Resources.ForReportMustSaveDoc);
            }
        }

        /// <summary>
        /// F8 and the code entry button share CodeEnter_Click.
        /// </summary>
        protected override void OnF8()
        {
            CodeEnter_Click();
        }

        private void OnCodeEnter_Click(object sender, RoutedEventArgs e)
        {
            CodeEnter_Click();
        }

        private void CodeEnter_Click()
        {
            // Does nothing when the code entry button is missing or disabled, so F8 cannot add
            // rows in a state where the button is off.
            if (_codeEnter == null || !_codeEnter.IsEnabled)
                return;

            _barCode.DoValidate();

            try
            {
                string mtCode = _barCode.Text.Trim();

                // An empty code opens a goods browser. It requires a valid date first; the throw
                // is caught below and reported after focus moves to the date.
                if (string.IsNullOrWhiteSpace(mtCode))
                {
                    if (!_date.DoValidate() || !_date.EditValue.HasValue)
                    {
                        ControlsHelper.SetFocus(_date, true); throw new Exception(QuataVik.SME.Common.Resources.ValidateEmptyDate);
                    }

                    GoodsFilter goodsFilter =
                        new GoodsFilter(
                            true,
                            ItemTypesSE.Goods,
                            "", true, "", true, "");

                    ModalBrowser modalBrowser = new ModalBrowser(goodsFilter, false, true);
                    modalBrowser.Owner = this;
                    modalBrowser.WindowStartupLocation = WindowStartupLocation.CenterOwner;

                    // Cancelling the browser clears and refocuses the code field without adding
                    // anything.
                    if (modalBrowser.Show(false))
                    {
                        mtCode = goodsFilter.ValueMember(modalBrowser.SelectedRowIndex);
                    }
                    else
                    {
                        _barCode.Text = "";
                        ControlsHelper.SetFocus(_barCode, true);
                        return;
                    }
                }

                // Codes longer than 20 characters are rejected with a message built from that
                // limit and the code.
                if (mtCode.Length > 20)
                {
                    throw new ASException(
                        string.Format(QuataVik.SME.Trade.Common.Resources.ErrMTCodeLen,
                            20,
                            mtCode));
                }

                MaterialCacheRow mtID = TradeSettings.TradeCacheService.Material.GetItem(mtCode, false);

                // Unknown codes and service-type items are rejected, with focus returned to the
                // code field.
                if (mtID == null || mtID.Type == GoodsTypesSE.Service)
                {
                    ControlsHelper.SetFocus(_barCode, true);

                    throw new ASException(string.Format(QuataVik.SME.Trade.Common.Resources.MTEgineInavidMaterial
                        , mtCode));
                }

                // Adds one unit in the material's default unit, following the current row add
                // mode.
                AddMTToList(mtID, 1);

                // Switches to the tab at _priceListTabControlIndex when another tab is selected.
                if (_tabs.SelectedIndex != _priceListTabControlIndex)
                {
                    _tabs.SelectedContainer = (DXTabItem)_tabs.Items[_priceListTabControlIndex];
                }

                _barCode.Text = "";

                CalcSummAndSummVAT();
                
                _vatSumma.DoValidate();

                // RowInfoChange, when subscribed, receives the last row of the list.
                var rowHandler = RowInfoChange;
                if (rowHandler is null)
                    return;

                rowHandler(_mtIncomeImportList[_mtIncomeImportList.Count - 1]);

            }
            catch (Exception ex)
            {
                QuataVik.SME.Core.UI.Settings.ErrorHandler(ex, true);
            }
        }

        public override void OnScanner(string ScannerData)
        {
            // Scanner input is ignored while the barcode field is read-only. Otherwise it is
            // written into the field and processed like a typed code.
            if (!_barCode.IsReadOnly)
            {
                _barCode.Text = ScannerData;
                ScannerAdd();
            }
        }

        protected override void OnF2()
        {
            if (!_barCode.IsReadOnly)
            {
                ControlsHelper.SetFocus(_barCode, true);
            }
        }

        private void BarCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Only a plain Enter with no modifiers and non-blank text triggers adding; Enter
                // on an empty field does nothing.
                if (e.Key == Key.Return && Keyboard.Modifiers == ModifierKeys.None && !_barCode.IsReadOnly &&
                    !string.IsNullOrWhiteSpace(_barCode.Text))
                    ScannerAdd();
            }
            catch (Exception ex)
            {
                QuataVik.SME.Core.UI.Settings.ErrorHandler(ex, true);
            }
        }

        private void ScannerAdd()
        {
            _barCode.DoValidate();
            try
            {
                // Defaults used when the barcode carries no quantity or unit: one piece in the
                // material's own unit.
                decimal barCodeNormQuntitity = 1;
                string checkDataSeries = "";
                string barCodeQuntityUnit = "";

                string mtCode = _barCode.Text.Trim();

                // mtCode is passed by ref, so the lookup can replace the scanned text with a
                // material code. It also returns the quantity and unit encoded for the barcode.
                MaterialCacheRow mtID = TryGetItemByBarCode(ref mtCode, out barCodeNormQuntitity, out barCodeQuntityUnit,
                    out checkDataSeries);

                // When nothing is found, or the item is a service, the user may create a new good
                // from the united products list. Answering No adds nothing and leaves the scanned
                // text in the field.
                if (mtID == null || mtID.Type == ItemTypesSE.Services.Value)
                {
                    if (QuataVik.SME.Core.UI.MessageBox.Show(QuataVik.SME.Common.Resources.FindeInUnitedProducts, QuataVik.SME.Common.Resources.ProgramNameTrade,
                            MessageBoxButton.YesNo, MessageBoxImage.Question,
                            MessageBoxResult.No) == MessageBoxResult.Yes)
                    {
                        string newMTCode = CreateNewGoodFromUnitedProdAndAddInDoc(mtCode, this);

                        mtID = TradeSettings.TradeCacheService.Material.GetItem(newMTCode, false);

                        // A row is added only when a new material code was actually returned.
                        if (!string.IsNullOrWhiteSpace(newMTCode))
                        {
                            AddMTToList(mtID, barCodeNormQuntitity, barCodeQuntityUnit);

                            _barCode.Text = "";

                            CalcSummAndSummVAT();

                            _vatSumma.DoValidate();

                            var rowHandler = RowInfoChange;
                            if (rowHandler is null)
                                return;

                            rowHandler(_mtIncomeImportList[_mtIncomeImportList.Count - 1]);
                        }
                    }
                }
                else
                {
                    if (_tabs.SelectedIndex != _priceListTabControlIndex)
                    {
                        _tabs.SelectedContainer = (DXTabItem)_tabs.Items[_priceListTabControlIndex];
                    }

                    // Here the tab switch happens before the row is added, and the barcode's
                    // quantity and unit are used.
                    AddMTToList(mtID, barCodeNormQuntitity, barCodeQuntityUnit);

                    _barCode.Text = "";

                    CalcSummAndSummVAT();

                    _vatSumma.DoValidate();

                    RowInfoChange?.Invoke(_mtIncomeImportList[_mtIncomeImportList.Count - 1]);
                }
            }
            catch (Exception ex)
            {
                QuataVik.SME.Core.UI.Settings.ErrorHandler(ex, true);
            }
        }

        private void AddMTToList(MaterialCacheRow goodRow, decimal quantity, string unitCode = "",
            string unitBrief = "")
        {
            // _rowAddMode "3" always appends a new row, "2" merges only into the focused row, and
            // any other value merges into any row with the same material and unit. A blank unit
            // code or brief falls back to the material's unit and its brief.
            if (_rowAddMode == "3")
            {
                AddMTToListNewRow(goodRow,
                    string.IsNullOrWhiteSpace(unitCode) ? goodRow.Unit : unitCode,
                    string.IsNullOrWhiteSpace(unitBrief) ? goodRow.UnitRow.Brief : unitBrief,
                    quantity);
            }
            else
            {
                AddNewRowOrMergeInner(goodRow, _rowAddMode == "2",
                    string.IsNullOrWhiteSpace(unitCode) ? goodRow.Unit : unitCode,
                    string.IsNullOrWhiteSpace(unitBrief) ? goodRow.UnitRow.Brief : unitBrief, quantity);
            }
        }

        private void AddNewRowOrMergeInner(MaterialCacheRow goodRow, bool forFocusedRow, string unitCode,
            string unitBrief, decimal quantity)
        {
            MTIncomeImportSpecificationRow mtIncImportSpecificationRow = new MTIncomeImportSpecificationRow();
            // In focused-row mode the current grid item is the only merge candidate. With no
            // current item nothing is added at all; with an empty list the loop below does not run
            // and a new row is appended.
            if (forFocusedRow && _mtIncomeImportList.Count != 0)
            {
                mtIncImportSpecificationRow =
                    (MTIncomeImportSpecificationRow)_mtIncomeImportTableView.Grid.CurrentItem;
                if (mtIncImportSpecificationRow == null)
                    return;
            }

            for (int i = 0; i <= _mtIncomeImportList.Count - 1; i++)
            {
                // In focused-row mode only the list row whose RowID equals the focused row's RowID
                // is compared; otherwise every row is.
                if (!forFocusedRow ||
                    (forFocusedRow && mtIncImportSpecificationRow.RowID == _mtIncomeImportList[i].RowID))
                {
                    // A merge needs both the same material Id and the same unit code. The same
                    // material in another unit gets its own row.
                    if (goodRow.Id == _mtIncomeImportList[i].MTID &&
                        unitCode == _mtIncomeImportList[i].UnitCode)
                    {
                        // FillMTIncGridRow adds the quantity to the existing one, e.g. 2 plus 1
                        // gives 3, and recalculates the sum from the new quantity.
                        FillMTIncGridRow(_mtIncomeImportList[i], goodRow, unitCode,
                            unitBrief, quantity);

                        int handle = _mtIncomeImportGrid.Grid.GetRowHandleByListIndex(i);

                        this._mtIncomeImportGrid.Grid.RefreshRow(handle);

                        // Focus moves to the Quantity cell of the merged row so the user can
                        // correct it at once.
                        POWindow<MTIncomeImport>.SelectCellInGrid(_mtIncomeImportTableView,
                            _mtIncomeImportGrid,
                            handle, "Quantity");

                        return;
                    }
                }
            }

            // No matching row was found, so a new row is appended.
            AddMTToListNewRow(goodRow, unitCode, unitBrief, quantity);
        }

        /// <summary>
        /// Appends a new row for the material, numbered with the next free RowID, fills it and
        /// selects its Quantity cell.
        /// </summary>
        private void AddMTToListNewRow(MaterialCacheRow goodRow, string unitCode, string unitBrief, decimal quantity = 1)
        {
            MTIncomeImportSpecificationRow newRow = new MTIncomeImportSpecificationRow(this) { RowID = _maxRowID };
            _mtIncomeImportList.Add(newRow);
            _maxRowID++;
            FillMTIncGridRow(newRow, goodRow, unitCode, unitBrief, quantity);
            // The new row is last in the list, so its grid handle is looked up by index Count - 1
            // after adding it.
            int handle = _mtIncomeImportGrid.Grid.GetRowHandleByListIndex(_mtIncomeImportList.Count - 1);
            _mtIncomeImportGrid.Grid.RefreshRow(handle);
            POWindow<MTIncomeImport>.SelectCellInGrid(_mtIncomeImportTableView, _mtIncomeImportGrid, handle, "Quantity");
            _mtIncomeImportGrid.ConfigureButtons();
        }

        /// <summary>
        /// Fills the row from the material and adds the quantity (a merged row grows by it, a new
        /// row starts from 0); the sum, customs values and header totals are then recalculated.
        /// </summary>
        private void FillMTIncGridRow(MTIncomeImportSpecificationRow mtIncGridRow, MaterialCacheRow goodRow, string unitCode,
            string unitBrief, decimal quantity = 1)
        {
            mtIncGridRow.UnitCode = unitCode;
            mtIncGridRow.UnitBrief = unitBrief;
            // With a null material only the unit is set; quantity, sum and totals are still
            // recalculated.
            if (goodRow != null)
            {
                mtIncGridRow.MTCode = goodRow.MTCode;
                mtIncGridRow.MTID = goodRow.Id;
                mtIncGridRow.MTName = goodRow.Caption;
                mtIncGridRow.VAT = goodRow.VAT;
                mtIncGridRow.Country = goodRow.Country;
                mtIncGridRow.Producer = goodRow.Producer;
            }
            mtIncGridRow.Quantity += quantity;
            mtIncGridRow.Summa = (mtIncGridRow.Quantity * mtIncGridRow.Price).RoundAs(2);
            UpdateCustomSumms(mtIncGridRow);
            // Totals are recalculated for every filled row, so a merge or append leaves the header
            // totals current without a separate call.
            CalcSummAndSummVAT();
        }

        protected override void AddToolbarItems()
        {
            // The base toolbar items come first; the five document-specific items are appended
            // after them in this order.
            base.AddToolbarItems();
            Ribbon.ToolbarItemLinks.Add(_barButtonJumpTo.ConvertForToolbar("t_doc_JumpTo_16.svg", true));
            Ribbon.ToolbarItemLinks.Add(_barSubItemActions.ConvertForToolbar("t_action_16.svg", true));
            Ribbon.ToolbarItemLinks.Add(_barButtonImportFromFile.ConvertForToolbar("t_import_16.svg", true));
            Ribbon.ToolbarItemLinks.Add(this._barSubItemJournals.ConvertForToolbar("t_report_16.svg", true));
            Ribbon.ToolbarItemLinks.Add(this._barButtonDocumentSettings.ConvertForToolbar("t_page_white_gear_16.svg", true));
        }
    }
}
