/*
 * Builds and prices the rows of a goods-move specification grid, and wires this document's ribbon
 * and toolbar commands. A new row is filled from the material cache, given the next row ID and
 * appended to the grid list. When FEFO distribution is on, the row's quantity is spread over
 * parties and the row sum comes from that spread. Row prices come from a price list or from a
 * retail quantity-and-price provider, depending on whether the expense and income storages are
 * retail. AddToolbarItems and SetReportBarButtonsProperties use buttons that AddItemsToRibbon
 * creates, so they rely on it having run first.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Client.Data.DropDowns;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.OtherWindows;
using DevExpress.Utils;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Layout.Core;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using DataProviderTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DataProviderTypeSE;

namespace QuataVik.SME.Trade.UI.Documents
{
    public partial class MTMoveWithConfirmationWindow : TradeDocumentWindow<MTMoveWithConfirmation>
    {
        /// <summary>
        /// Appends one material to the specification list and focuses its Quantity cell. The passed
        /// row argument is replaced at once by a fresh instance, so only the new row reaches the
        /// list and the RowInfoChange subscribers.
        /// </summary>
        private void AddMTToListNewRow(MaterialCacheRow goodRow, MTMoveSpecificationRow row, string unitCode, string unitBrief, decimal quantity = 1)
        {
            row = new MTMoveSpecificationRow();
            FillMTInvGridRow(row, goodRow, unitCode, unitBrief, quantity);
            // Row IDs come from a running counter that is raised only after the row is added. For
            // example, with _maxRowID at 5 the row gets ID 5 and the counter moves to 6.
            row.RowID = _maxRowID;
            _mtMoveWithConfirmationList.Add(row);
            _maxRowID += 1;

            // The handle is for the last list index, which is the row just appended. It is taken
            // before FEFO distribution so the cell selection below lands on that row.
            int newRowIndex = _mtMoveWithConfirmationGrid.Grid.GetRowHandleByListIndex(_mtMoveWithConfirmationList.Count - 1);

            // Before redistributing under FEFO, party selections already tied to this RowID are
            // removed, so the new distribution does not add to stale ones.
            if (row is not null && _distributeByFEFO)
            {
                ((MTMoveWithConfirmationBase)(PO)).MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == row.RowID);
                decimal retSumma = 0;
                // DistributeQtyByExpiredDate returns the sum through retSumma. That value then
                // replaces the price-times-quantity sum set by FillMTInvGridRow, and the row is
                // marked as having parties selected.
                DistributeQtyByExpiredDate(row.RowID, _storageExpense.Code, goodRow.MTCode, row.UnitCode, row.Quantity, ref retSumma, goodRow.Unit);

                row.Summa = retSumma;
                row.IsPartySelected = true;
            }

            SelectCellInGrid(_mtMoveWithConfirmationTableView, _mtMoveWithConfirmationGrid, newRowIndex, nameof(MTMoveSpecificationRow.Quantity));
            _mtMoveWithConfirmationGrid.ConfigureButtons();

            RowInfoChange?.Invoke(row);
        }

        /// <summary>
        /// Copies the material and unit onto the grid row and recomputes its sum; a null goodsRow
        /// leaves the row untouched. Quantity is added to, not assigned: a row holding 2 given
        /// quantity 1 ends at 3.
        /// </summary>
        private void FillMTInvGridRow(MTMoveSpecificationRow mtMoveWithConfirmationGridRow, MaterialCacheRow goodsRow, string unitCode, string unitBrief, decimal quantity = 1)
        {
            if(goodsRow is not null)
            {
                mtMoveWithConfirmationGridRow.MTID = goodsRow.Id;
                mtMoveWithConfirmationGridRow.MTCode = goodsRow.MTCode;
                mtMoveWithConfirmationGridRow.MTName = goodsRow.Caption;

                mtMoveWithConfirmationGridRow.UnitCode = unitCode;
                mtMoveWithConfirmationGridRow.UnitBrief = unitBrief;

                mtMoveWithConfirmationGridRow.Quantity += quantity;

                // A price is looked up only while the row's price is 0. A price already set is
                // kept, and a lookup that returned 0 is retried on the next fill.
                if (mtMoveWithConfirmationGridRow.Price == 0)
                {
                    mtMoveWithConfirmationGridRow.Price = GetRowPrice(mtMoveWithConfirmationGridRow);
                }


                // The sum is rounded to two places; for example, price 12.50 and quantity 3 give
                // 37.50.
                mtMoveWithConfirmationGridRow.Summa = (mtMoveWithConfirmationGridRow.Price * mtMoveWithConfirmationGridRow.Quantity).RoundAs(2);

                // Party selection is reset because the quantity changed; AddMTToListNewRow sets it
                // back to true after FEFO distribution.
                mtMoveWithConfirmationGridRow.IsPartySelected = false;
            }
        }

        /// <summary>
        /// Picks the row price from the storage types. If the expense storage is not retail and the
        /// income storage is, a price-list lookup is made with the price type, the fixed arguments
        /// "2" and "AMD", and the document date. If that yields 0 and fromMoveOrder is set, the
        /// retail provider is queried for the income storage. If the expense storage is retail, the
        /// provider is queried for it. Any other case returns 0.
        /// </summary>
        private decimal GetRowPrice(MTMoveSpecificationRow row, bool fromMoveOrder = false)
        {
            if (!_storageExpenseIsRetail)
            {
                if (_storageIncomeIsRetail)         // случай, когда расход - мелкооптовый склад, а приход - розничный
                {
                    var retailPrice = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(_pricesTypes.Code, "2", row.MTID, row.UnitCode, _date.EditValue.Value, "AMD");
                    if (retailPrice != 0)
                    {
                        return retailPrice;
                    }
                    else if (fromMoveOrder)
                    {
                        var quantityUnit = TradeSettings.TradeCacheService.Material.GetQntUnit(row.MTID, row.UnitCode);
                        if (quantityUnit is not null && quantityUnit is not null)
                        {
                            // The provider gets the material code, storage, date and the
                            // coefficient of the row's unit, and the first returned row's price is
                            // used.
                            MTRetailQtyAndPriceDataProvider.Param parameters = new()
                            {
                                MTCode = row.MTCode,
                                Storage = _storageIncome.Code,
                                Date = _date.EditValue,
                                UnitCoef = quantityUnit.Coef
                            };

                            var rows = new MTRetailQtyAndPriceDataProvider(TradeSettings.CreateTradeClient()).GetRows(parameters);
                            if (rows.Count > 0)
                            {
                                return rows[0].Price;
                            }
                        }
                    }
                }
            }
            else
            {
                var quantityUnit = TradeSettings.TradeCacheService.Material.GetQntUnit(row.MTID, row.UnitCode);
                if (quantityUnit is not null && quantityUnit is not null)
                {
                    // Same provider query as the fallback above, but against the expense storage.
                    MTRetailQtyAndPriceDataProvider.Param parameters = new()
                    {
                        MTCode = row.MTCode,
                        Storage = _storageExpense.Code,
                        Date = _date.EditValue,
                        UnitCoef = quantityUnit.Coef
                    };

                    var rows = new MTRetailQtyAndPriceDataProvider(TradeSettings.CreateTradeClient()).GetRows(parameters);
                    if (rows.Count > 0)
                    {
                        return rows[0].Price;
                    }

                }
            }

            // A result of 0 means no price was found; FillMTInvGridRow then keeps 0 and can look
            // again later.
            return 0;
        }

        /// <summary>
        /// Printing is enabled unconditionally for this document.
        /// </summary>
        protected override bool AllowPrint()
        {
            return true;
        }

        /// <summary>
        /// Printing is also enabled while the document is new.
        /// </summary>
        protected override bool AllowPrintOnNew()
        {
            return true;
        }

        /// <summary>
        /// Adds toolbar links for buttons built in AddItemsToRibbon, each given a 16-pixel toolbar
        /// icon. They would be null if that method had not run.
        /// </summary>
        protected override void AddToolbarItems()
        {
            base.AddToolbarItems();
            Ribbon.ToolbarItemLinks.Add(_barButtonJumpTo.ConvertForToolbar("t_doc_JumpTo_16.svg"));
            Ribbon.ToolbarItemLinks.Add(_barSubItemActions.ConvertForToolbar("t_action_16.svg"));
            Ribbon.ToolbarItemLinks.Add(_barButtonImportFromFile.ConvertForToolbar("t_import_16.svg"));
            Ribbon.ToolbarItemLinks.Add(_barSubItemJournals.ConvertForToolbar("t_report_16.svg"));
            Ribbon.ToolbarItemLinks.Add(_barButtonDocumentSettings.ConvertForToolbar("t_page_white_gear_16.svg"));
        }

        /// <summary>
        /// Both ribbon page groups are created right after the base call, because the buttons below
        /// add links to _ribbonPageGroupActions and _ribbonPageGroupReports.
        /// </summary>
        protected override void AddItemsToRibbon()
        {
            base.AddItemsToRibbon();
            CreateRibbonPageGroupActions();
            CreateRibbonPageGroupReports();

            // The journals sub item must exist before the report buttons at the end of this method
            // receive it by ref.
            _barSubItemJournals = new()
            {
                Content = "",
                Glyph = ImageService.GetImage("report_16.svg"),
                LargeGlyph = ImageService.GetImage("report_32.svg")
            };

            BarSubItem barSubItemJumpToOthers = new();
            _barButtonJumpTo = new(DataProviderTypeSE.AllDocumentsJournal, false, QuataVik.SME.Common.Resources.JumpTo, null, "doc_JumpTo_16.svg", "doc_JumpTo_32.svg");
            // The jump-to button is placed in the actions group through a local sub item created
            // just above.
            _barButtonJumpTo.AddInBarSubItem(ref _ribbonPageGroupActions, ref barSubItemJumpToOthers);

            // _barSubItemActions is only configured here, not created, so it must already exist.
            _barSubItemActions.Content = "";
            _barSubItemActions.Glyph = ImageService.GetImage("action_16.svg");
            _barSubItemActions.LargeGlyph = ImageService.GetImage("action_32.svg");

            _barButtonImportFromFile = new()
            {
                Content = Trade.Common.Resources.Import,
                KeyGesture = new KeyGesture(Key.I, ModifierKeys.Control),
                Glyph = ImageService.GetImage("Import_16.svg"),
                LargeGlyph = ImageService.GetImage("Import_32.svg")
            };
            _barManager.Items.Add(_barButtonImportFromFile);
            // Click handlers are wrapped in SafeDocumentEventHandler bound to this window rather
            // than attached directly.
            _barButtonImportFromFile.ItemClick += new SafeDocumentEventHandler<ItemClickEventArgs>(BarButtonImportFromFile_ItemClick, this).Handler;
            _ribbonPageGroupActions.ItemLinks.Add(_barButtonImportFromFile.CreateLink());

            _barButtonPrintLabel = new()
            {
                Content = Trade.Common.Resources.PrintLabel,
                KeyGesture = new KeyGesture(Key.L, ModifierKeys.Control),
                Glyph = ImageService.GetImage("action_16.svg"),
                LargeGlyph = ImageService.GetImage("action_32.svg")
            };
            _barManager.Items.Add(_barButtonPrintLabel);
            _barButtonPrintLabel.ItemClick += new SafeDocumentEventHandler<ItemClickEventArgs>(BarButtonPrintLabel_ItemClick, this).Handler;
            _ribbonPageGroupActions.ItemLinks.Add(_barButtonPrintLabel.CreateLink());
            // Print label appears both in the actions group and inside the actions sub item. Each
            // place gets its own link from CreateLink, and the sub-item link merges with
            // MergeItems.
            DevExpress.Xpf.Bars.BarItemLink barbuttonPrintLabelInBarSubItemActions = _barButtonPrintLabel.CreateLink();
            barbuttonPrintLabelInBarSubItemActions.MergeType = BarItemMergeType.MergeItems;
            _barSubItemActions.ItemLinks.Add(barbuttonPrintLabelInBarSubItemActions);

            _barButtonPriceFormation = new()
            {
                Content = Trade.Common.Resources.PricesFormation,
                KeyGesture = new KeyGesture(Key.J, ModifierKeys.Control),
                Glyph = ImageService.GetImage("action_16.svg"),
                LargeGlyph = ImageService.GetImage("action_32.svg")
            };
            _barManager.Items.Add(_barButtonPriceFormation);
            _barButtonPriceFormation.ItemClick += new SafeDocumentEventHandler<ItemClickEventArgs>(BarButtonPriceFormation_ItemClick, this).Handler;
            // Price formation is linked the same two ways as print label: once in the actions sub
            // item and once in the actions group.
            DevExpress.Xpf.Bars.BarItemLink barbuttonPriceFormationInBarSubItemActions = _barButtonPriceFormation.CreateLink();
            barbuttonPriceFormationInBarSubItemActions.MergeType = BarItemMergeType.MergeItems;
            _barSubItemActions.ItemLinks.Add(barbuttonPriceFormationInBarSubItemActions);
            _ribbonPageGroupActions.ItemLinks.Add(_barButtonPriceFormation.CreateLink());

            _barButtonDocumentSettings = new()
            {
                Content = QuataVik.SME.Common.Resources.Settings,
                Glyph = ImageService.GetImage("page_white_gear_16.svg"),
                LargeGlyph = ImageService.GetImage("page_white_gear_32.svg")
            }; 
            _barButtonDocumentSettings.ItemClick += new SafeDocumentEventHandler<ItemClickEventArgs>(BarButtonDocumentSettings_ItemClick, this).Handler;
            _ribbonPageGroupActions.ItemLinks.Add(_barButtonDocumentSettings.CreateLink());

            // Both operation journals are added to the reports group and to the journals sub item
            // created earlier.
            _barButtonGoodsOperationsJournal = new(DataProviderTypeSE.GoodsRepOperations, false, Trade.Common.Resources.MTOperations, null, "report_16.svg", "report_32.svg");
            _barButtonGoodsOperationsJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);

            _barButtonGoodsRetailOperationJournal = new(DataProviderTypeSE.MatRepOperationsRetail, false, Trade.Common.Resources.MTOperationsRetail, null, "report_16.svg", "report_32.svg");
            _barButtonGoodsRetailOperationJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);
        }

        /// <summary>
        /// Sets report parameters from the current document. Jump-to is filtered by document type,
        /// a one-day range on the document date and the document ISN; both journals get the ISN and
        /// a shared extra caption.
        /// </summary>
        protected override void SetReportBarButtonsProperties()
        {
            base.SetReportBarButtonsProperties();
            _barButtonJumpTo.PropertyWithValues = [
                new PropertyWithValue("DocTypeParam", PO.POType.ToString()),
                new PropertyWithValue("StartDate", PO.DocDate.ToString()),
                new PropertyWithValue("EndDate", PO.DocDate.ToString()),
                new PropertyWithValue("SelectedRowDocISN", PO.ISN.ToString()),
                ];
            _barButtonGoodsOperationsJournal.PropertyWithValues = [
                new PropertyWithValue("DocISN", PO.ISN.ToString()),
                new PropertyWithValue("AdditionalCaption", GetReportsAdditionalCaption()),
                ];
            _barButtonGoodsRetailOperationJournal.PropertyWithValues = [
                new PropertyWithValue("DocISN", PO.ISN.ToString()),
                new PropertyWithValue("AdditionalCaption", GetReportsAdditionalCaption()),
                ];
        }

        /// <summary>
        /// Does nothing on an empty list. Otherwise FillDocument runs first, then the label dialog
        /// is given PO.
        /// </summary>
        private void BarButtonPrintLabel_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (_mtMoveWithConfirmationList.Count > 0)
            {
                FillDocument(new StoreRequest());
                new PrintLabelDialog(this, PO).Invoke();
            }
        }

        /// <summary>
        /// Builds the input for the price formation window from every list row, looking up each
        /// material by code in the cache. When the row's unit differs from the material's main
        /// unit, the price is converted to the main unit as price × mainCoef / unitCoef; for
        /// example, 1200 with unit coefficient 12 and main coefficient 1 gives 100.00. A unit
        /// coefficient of 0 leaves both prices unset. Rows already in the main unit copy their unit
        /// and price unchanged.
        /// </summary>
        private void BarButtonPriceFormation_ItemClick(object sender, ItemClickEventArgs e)
        {
            List<PricesFormationWindow.GoodsRow> goodsList = new();
            SelectedMaterialsRow selectedMaterialsRow;
            List<SelectedMaterialsRow> selectedMaterialsRows = new();

            foreach (MTMoveSpecificationRow row in _mtMoveWithConfirmationList)
            {
                var goodsRow = TradeSettings.TradeCacheService.Material.GetItem(row.MTCode);
                goodsList.Add(new PricesFormationWindow.GoodsRow(row.MTID, row.MTCode, row.UnitCode, goodsRow.AltUnit, 0));
                selectedMaterialsRow = new SelectedMaterialsRow
                {
                    RowNum = row.RowNum,
                    MTID = row.MTID,
                    MTCode = row.MTCode,
                    MTName = row.MTName
                };

                if (row.UnitCode != goodsRow.Unit)
                {
                    var unitMTInQnt = TradeSettings.TradeCacheService.Material.GetQntUnit(row.MTID, row.UnitCode);
                    var mainUnitMTInQnt = TradeSettings.TradeCacheService.Material.GetQntUnit(row.MTID, goodsRow.Unit);

                    if (unitMTInQnt is not null && mainUnitMTInQnt is not null)
                    {
                        selectedMaterialsRow.QntUnit = mainUnitMTInQnt.QntUnit;
                        selectedMaterialsRow.QntUnitName = TradeSettings.TradeCacheService.QntUnit.GetItem(mainUnitMTInQnt.QntUnit).Brief;

                        if (unitMTInQnt.Coef != 0)
                        {
                            selectedMaterialsRow.PurchasePrice = (row.Price * mainUnitMTInQnt.Coef / unitMTInQnt.Coef).RoundAs(2);
                            selectedMaterialsRow.SalePrice = selectedMaterialsRow.PurchasePrice;
                        }
                    }
                } 
                else
                {
                    selectedMaterialsRow.QntUnit = row.UnitCode;
                    selectedMaterialsRow.QntUnitName = row.UnitBrief;
                    selectedMaterialsRow.PurchasePrice = row.Price;
                    selectedMaterialsRow.SalePrice = row.Price;
                }

                selectedMaterialsRows.Add(selectedMaterialsRow);
            }

            // The window is named from "PricesFormation" plus this window's Name and is owned by
            // this window.
            new PricesFormationWindow(goodsList, "PricesFormation" + Name, true, false, false, docMTList: selectedMaterialsRows, ownWindow : this).Invoke();
        }

        /// <summary>
        /// Import from file is handled by ImportFromFile_Click.
        /// </summary>
        private void BarButtonImportFromFile_ItemClick(object sender, ItemClickEventArgs e)
        {
            ImportFromFile_Click();
        }
    }
}
