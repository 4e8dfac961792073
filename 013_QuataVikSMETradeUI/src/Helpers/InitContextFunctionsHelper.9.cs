/*
 * Builds rows for invoice specifications and stock lookups, and finds goods or documents in the
 * active data view by barcode. Turnover rows are turned into availability rows. Those feed party
 * rows and bill specification lines, which are priced from price lists and discounted either by a
 * percentage or by a separate discount price list. Barcode search runs through a small dialog
 * whose Enter key and validation both call FocusRowByBarcode. That method walks the visible grid
 * rows in a cycle and, for unknown codes in the goods view, offers to create a good from the b2b
 * united products catalog. Several entry points send errors to Settings.ErrorHandler rather than
 * passing them on.
 */
using QuataVik.SME.Client.Models.b2b;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Directories;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.Models.Documents;
using static QuataVik.SME.Trade.Common.Models.PrintableElements.Label;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DataView;
using DevExpress.Xpf.LayoutControl;
using System;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using TradeMessageBox = QuataVik.SME.Core.UI.MessageBox;
using Resources = QuataVik.SME.Trade.Common.Resources;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.Helpers
{
    public partial class InitContextFunctionsHelper
    {
        #region Invoice Specification

        /// <summary>
        /// Copies party identity, dates and cost from an availability row into a party row tied to
        /// grid row rowID. Qty and ExpQty both come from GetQuantity with the same flag. ExpSumma
        /// takes the row's total cost when fillAvailQty is set and only the unit Cost otherwise.
        /// </summary>
        static PartyRow GetCurrentPartiesListRow(GoodsRemainsDataProvider.DataRow currentRow, bool fillAvailQty, int rowID)
        {
            var res = new PartyRow
            {
                Base = currentRow.PartyBase,
                Row = currentRow.PartyRow,
                GridRow = rowID,
                IncomeDate = currentRow.IncomeDate,
                GoodID = currentRow.MTID,
                Qty = GetQuantity(currentRow.Quantity, fillAvailQty),
                ExpQty = GetQuantity(currentRow.Quantity, fillAvailQty),
                Summa = currentRow.CostSumm,
                Cost = Convert.ToDecimal(currentRow.Cost),
                ExpSumma = fillAvailQty ? currentRow.CostSumm : Convert.ToDecimal(currentRow.Cost),
            };

            return res;
        }

        /// <summary>
        /// Turns a turnover row into an availability row. Quantity is chosen in priority order:
        /// with detailByOperations it is net sales (QTYOutSale 5 + QTYOutSaleRetail 2 -
        /// QTYInReturnFromCustomer 1 = 6), else the outgoing quantity if fillQtyOut is set, else
        /// the closing quantity QtyEnd. CostSumm is always the closing sum.
        /// </summary>
        static GoodsRemainsDataProvider.DataRow ConvertTurnOverRowToAvailabilityRow(GoodsTurnOverDataProvider.DataRow row, bool fillQtyOut = false, bool detailByOperations = false)
        {
            var res = new GoodsRemainsDataProvider.DataRow
            {
                MTCode = row.GoodCode,
                MTID = row.GoodID,
                Storage = row.Storage,
                Quantity = detailByOperations ? row.QTYOutSale + row.QTYOutSaleRetail - row.QTYInReturnFromCustomer : fillQtyOut ? row.QtyOut : row.QtyEnd,
                UnitCode = row.Unit,
                UnitBrief = row.UnitBrief,
                PartyBase = row.PartyBase,
                PartyRow = row.PartyRow,
                IncomeDate = row.IncomeDate,
                CostSumm = row.SumEnd,
                PartyDocPropertyValue1 = row.PartyDocPropertyValue1,
                PartyDocPropertyValue2 = row.PartyDocPropertyValue2
            };

            // Unit cost is the closing sum over the closing quantity, whichever quantity was
            // chosen above, e.g. SumEnd 300 / QtyEnd 4 = 75. A zero closing quantity gives cost 0
            // instead of a division by zero.
            if (row.QtyEnd == 0.0M)
                res.Cost = 0M;
            else
                res.Cost = Convert.ToDecimal(row.SumEnd / row.QtyEnd);

            return res;
        }

        /// <summary>
        /// Builds one bill specification line from an availability row, or returns null when the
        /// good is not in the material cache. The steps run in a fixed order (base price, barcode,
        /// discount percent, discount price, then sums) because each later step reads what the
        /// earlier ones set.
        /// </summary>
        public static MTInvoiceBase.MTInvoiceSpecificationRow GetMTBillCurrentMTListRow(MTBill doc, GoodsRemainsDataProvider.DataRow currentRow,
            bool fillAvailQty, int rowID, string defaultSalePrice, string priceListTypeRoundDgr,
            string discountPriceListType, string discountPriceTypeRoundDegree, string discountPriceListVATType,
            string discountPriceListCurr, decimal discountPriceListCurrRate, decimal discountPriceListCurrBase, bool showByDifferentParties,
            bool discountUse)
        {
            MTInvoiceBase.MTInvoiceSpecificationRow res = null;

            MaterialCacheRow materialRow = TradeSettings.TradeCacheService.Material.GetItemById(currentRow.MTID, false);
            // A missing cache item leaves res null and skips everything below.
            if (materialRow != null)
            {
                // Quantity is the full available amount when fillAvailQty is set and 1 otherwise,
                // and 0 whenever stock is not positive. Price is looked up in the default sale
                // price list with VAT type "2" and currency "AMD" at the document date. It is then
                // rounded by the price list's rounding degree.
                res = new MTInvoiceBase.MTInvoiceSpecificationRow
                {
                    RowID = rowID,
                    ItemType = materialRow.Type,
                    Storage = currentRow.Storage,
                    ItemID = currentRow.MTID,
                    ItemCode = materialRow.MTCode,
                    ItemName = materialRow.Caption,
                    UnitCode = currentRow.UnitCode,
                    UnitBrief = currentRow.UnitBrief,
                    VAT = materialRow.VAT,
                    Quantity = fillAvailQty ?
                        currentRow.Quantity > 0 ? currentRow.Quantity : 0
                    :
                        currentRow.Quantity > 0 ? 1 : 0,
                    Price = Methods.RoundPrice(PriceHelper.GetPriceForGivenPriceListAndVATType(defaultSalePrice,
                        "2",
                        currentRow.MTID,
                        currentRow.UnitCode,
                        doc.DocDate, "AMD"
                    ), priceListTypeRoundDgr)
                };

                #region Barcode

                // Uses the barcode of the line's own unit. A good without one gets an empty
                // string, not null.
                MaterialCacheRow.BarCodeRow barcode = TradeSettings.TradeCacheService.Material.GetBarCode(res.ItemID, res.UnitCode, false);
                res.BarCode = barcode == null ? "" : barcode.BarCode;

                #endregion Barcode

                // With discounts on, the line starts from the document discount. When no discount
                // price list is set, the good's own discount wins if it is nonzero or the document
                // has none: doc 5 with good 0 keeps 5, and doc 5 with good 3 gives 3.
                if (discountUse)
                {
                    res.Discount = doc.Discount;
                    if (string.IsNullOrWhiteSpace(discountPriceListType))
                    {
                        if (res.Discount == 0 || materialRow.Discount != 0)
                            res.Discount = materialRow.Discount;
                    }
                }

                // Without a discount price list, the discount price comes from the percentage. For
                // example, Price 1000 and Discount 10 give 1000 * 0.9 = 900, rounded to 2 places
                // and then by the price list degree. With discounts off, Discount is not assigned
                // above.
                if (string.IsNullOrWhiteSpace(discountPriceListType))
                {
                    res.DiscountPrice = Methods.RoundPrice((res.Price * (1 - (Convert.ToDecimal(res.Discount) / 100))).RoundAs(2), priceListTypeRoundDgr);
                }
                else
                {
                    // With a discount price list, that list's price for the item and unit at the
                    // document date sets the discount price, and the percentage is worked back
                    // from it.
                    var saleDiscountPriceRow = PriceHelper.GetPriceCalculatedForGivenOrBaseUnit(discountPriceListType, 
                                    res.ItemCode, res.UnitCode, doc.DocDate, "");
                    if (saleDiscountPriceRow != null && saleDiscountPriceRow.Price != 0.0m)
                    {
                        // A price in another currency is converted as price * rate / base, e.g. 10
                        // * 400 / 1 = 4000, rounded to 2 places. "AMD" prices are taken as they
                        // are.
                        if (discountPriceListCurr == "AMD")
                            res.DiscountPrice = saleDiscountPriceRow.Price;
                        else 
                            res.DiscountPrice = (saleDiscountPriceRow.Price * discountPriceListCurrRate / discountPriceListCurrBase).RoundAs(2);

                        // When the discount list has VAT type "1" and the good is VAT-liable, VAT
                        // of type "1" is added to the discount price before rounding.
                        if (discountPriceListVATType == "1")
                        {
                            if (res.VAT.Value)
                                res.DiscountPrice += PriceHelper.CalcVATAmountByType(res.DiscountPrice, "1", materialRow.VAT);
                        }

                        res.DiscountPrice = Methods.RoundPrice(res.DiscountPrice, discountPriceTypeRoundDegree);
                        // The percent is recomputed from the two prices, e.g. Price 1000 and
                        // DiscountPrice 850 give 15. A zero base price leaves the earlier discount
                        // as it was and avoids dividing by zero.
                        if (res.Price != 0)
                            res.Discount = (100 * (res.Price - res.DiscountPrice) / res.Price).RoundAs(2);
                    }
                    else if (doc.Discount != 0)
                    {
                        // With no usable discount list price, the document discount percentage is
                        // used, even when discountUse is off.
                        res.Discount = doc.Discount;
                        res.DiscountPrice = Methods.RoundPrice((res.Price * (100 - res.Discount)) / 100, priceListTypeRoundDgr);
                    }
                    else
                    {
                        // With no list price and no document discount, the line sells at full
                        // price.
                        res.DiscountPrice = res.Price;
                        res.Discount = 0;
                    }
                }

                // With discounts, Summa is the discounted total and DiscountSumma the amount
                // saved, e.g. Quantity 3, Price 1000 and DiscountPrice 900 give Summa 2700 and
                // DiscountSumma 300. Otherwise Summa is Quantity * Price and DiscountSumma is not
                // set.
                if (discountUse)
                {
                    res.Summa = (res.Quantity * res.DiscountPrice).RoundAs(2);
                    res.DiscountSumma = ((res.Quantity * res.Price) - res.Summa).RoundAs(2);
                }
                else
                    res.Summa = (res.Quantity * res.Price).RoundAs(2);


                // Marks the line for per-party handling only when parties are shown separately and
                // stock is positive.
                res.IsPartySelected = showByDifferentParties && currentRow.Quantity > 0;
            }

            return res;
        }

        /// <summary>
        /// Decides, by document type, whether all available stock should be filled in, asking the
        /// user for the types that need it.
        /// </summary>
        public static bool FillAllAvailabilityAvailabilityOrTurnOver(short docType)
        {
            bool fillAllAvailability = false;
            switch (docType)
            {
                // Types 16 and 22 ask whether to fill zero as the actual quantity, with Yes as the
                // default. Answering No means fill all availability.
                case 16:
                case 22:
                    fillAllAvailability = TradeMessageBox.Show(Resources.FillZeroForActualQuantity, Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) == MessageBoxResult.No;
                    break;
                // These types never prompt and return false.
                case 7:
                case 11:
                case 20:
                case 32:
                case 35:
                case 36:
                    break;
                // All other types ask directly with No as the default. Only Yes returns true.
                default:
                    {
                        if (TradeMessageBox.Show(Resources.FillAllAvailability, Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
                            fillAllAvailability = true;
                        else
                            fillAllAvailability = false;
                        break;
                    }
            }

            return fillAllAvailability;
        }

        /// <summary>
        /// Selects documents in the current view whose trimmed colName value equals the barcode and
        /// whose trimmed DocType equals docType as text. Does nothing when there is no view or the
        /// barcode is blank.
        /// </summary>
        public static void FindDocInDataViewByBarcode(string barCode, string colName = "DocNum", short docType = 18, bool preservePreviousSelection = false, bool caseSensitive = false, bool scrollToFocusedRow = true)
        {
            if (Settings.HostingEnvironment.CurrentViewPanel == null)
                return;

            if (string.IsNullOrWhiteSpace(barCode))
                return;

            string value = barCode;
            // The barcode and type go in as ? parameters of the criteria. colName is put into the
            // expression text itself, so it must name a real column.
            var criteria = DevExpress.Data.Filtering.CriteriaOperator.Parse($"(Trim([{colName}]) = ? And Trim([DocType]) = ?)", value, docType.ToString());

            Settings.HostingEnvironment.CurrentViewPanel.SelectByCondition(criteria, preservePreviousSelection, true);
        }

        /// <summary>
        /// Opens the barcode search dialog; the search itself runs inside the dialog. The out flag
        /// carries the dialog's preserve-selection choice only when the dialog closes with true,
        /// and is false otherwise.
        /// </summary>
        public static void FindRowByBarcode(string mtCodeColumnName, out bool preservePreviousSelection)
        {
            preservePreviousSelection = false;

            FindRowByBarCodeDialog frdv = new FindRowByBarCodeDialog(mtCodeColumnName);
            if (frdv.ShowDialog().Value)
                preservePreviousSelection = frdv.PreservePreviousSelection;
        }

        /// <summary>
        /// Looks up a barcode in the material cache and focuses and selects the first grid row
        /// whose mtCodeColumnName property equals the good's code. An empty column name throws
        /// before the try block, so it reaches the caller. Every other failure goes to
        /// Settings.ErrorHandler.
        /// </summary>
        public static void FocusRowByBarcode(string barCode, string mtCodeColumnName, bool preservePreviousSelection = false)
        {
            if (string.IsNullOrWhiteSpace(mtCodeColumnName))
            {
                throw new ArgumentNullException("MTCodeColumnName property doesn't have value");
            }

            if (string.IsNullOrWhiteSpace(barCode))
                return;

            try
            {
                var materialRow = TradeSettings.TradeCacheService.Material.GetItemByBarCode(barCode);
                if (materialRow != null)
                {
                    var dvp = Settings.HostingEnvironment.CurrentViewPanel;
                    // Without preservation the old selection is cleared before searching, so a
                    // failed search leaves nothing selected.
                    if (!preservePreviousSelection)
                    {
                        dvp.ClearSelection();
                    }

                    int startIndex = -1;
                    // The cast needs the panel to be a DataViewRibbonSupportedPanel. The focused
                    // row, or row 0 when nothing is focused, is read first to find the column's
                    // property.
                    var grid = ((DataViewRibbonSupportedPanel)dvp).InnerGrid();
                    var rowsCount = grid.VisibleRowCount;
                    if (rowsCount > 0)
                    {
                        var dataRow = grid.GetRow(grid.View.FocusedRowHandle < 0 ? 0 : grid.View.FocusedRowHandle);
                        if (dataRow == null)
                        {
                            return;
                        }

                        // The property is looked up by name on the row's runtime type, and its
                        // value is compared as a string.
                        PropertyInfo prop = dataRow.GetType().GetProperty(mtCodeColumnName);
                        var dataRowCodeValue = prop.GetValue(dataRow, null).ToString();

                        int endIndex;
                        int startRowIndex;
                        // If the focused row already has the code, the scan starts at visible
                        // index 0 (startIndex + 1) and wraps with modulo. Otherwise visible index
                        // 0 is checked directly and the scan runs from index 1 upward, wrapping
                        // until it returns to 0; with 5 rows that is 1, 2, 3, 4, then stop.
                        if (materialRow.MTCode == dataRowCodeValue)
                        {
                            startRowIndex = startIndex + 1;
                            startRowIndex %= rowsCount;
                            endIndex = startIndex;
                        }
                        else
                        {
                            var rowHandle = grid.GetRowHandleByVisibleIndex(0);
                            if (rowHandle >= 0)
                            {
                                dataRow = grid.GetRow(rowHandle);
                                dataRowCodeValue = prop.GetValue(dataRow, null).ToString();
                                if (dataRowCodeValue == materialRow.MTCode)
                                {
                                    // A match becomes the current item, is added to the selection
                                    // and the grid is refreshed. Returning here skips the
                                    // not-found handling below.
                                    grid.CurrentItem = dataRow;
                                    grid.SelectedItems.Add(dataRow);
                                    grid.RefreshData();
                                    return;
                                }
                            }

                            startRowIndex = 1;
                            endIndex = 0;
                        }

                        // i moves on modulo rowsCount, so the walk wraps past the last visible
                        // row. Negative handles, such as group rows, are skipped.
                        for (int i = startRowIndex; i != endIndex; i = (i + 1) % rowsCount)
                        {
                            var curRowHandle = grid.GetRowHandleByVisibleIndex(i);
                            if (curRowHandle >= 0)
                            {
                                dataRow = grid.GetRow(curRowHandle);
                                dataRowCodeValue = prop.GetValue(dataRow, null).ToString();
                                if (dataRowCodeValue == materialRow.MTCode)
                                {
                                    grid.CurrentItem = dataRow;
                                    grid.SelectedItems.Add(dataRow);
                                    grid.RefreshData();
                                    return;
                                }
                            }
                        }
                    }



                    // Reached only when no visible row matched or the grid was empty. startIndex
                    // stays -1 throughout, so in a SalesAnalysis view this reports the barcode as
                    // missing, while other views end silently.
                    if (startIndex == -1 && dvp.DataContext is SalesAnalysis)
                    {
                        throw new ASException(string.Format(Resources.BarCodeInSaleAnalysisNotExist, barCode));
                    }
                }
                else
                {
                    // An unknown barcode in the Goods view offers to create the good from the b2b
                    // united products catalog. In any other view it is reported as an error.
                    if (Settings.HostingEnvironment.CurrentViewPanel.DataContext is DataView.Goods)
                    {
                        if (TradeMessageBox.Show(CommonResources.FindeInUnitedProducts, Resources.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
                        {
                            CreateNewGoodFromb2bUnitedProduct(barCode, Settings.HostingEnvironment.CurrentViewPanel.Id);
                        }
                    }
                    else
                    {
                        throw new ASException(string.Format(CommonResources.ErrBarCodeNotExist, barCode));
                    }
                }
            }
            catch (Exception ex)
            {
                // All errors, including the not-found ones thrown above, end here, so callers
                // never see them.
                Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Wraps a cached good for label printing with the barcodes of both its main and
        /// alternative unit, plus two property code/name pairs. A null good gives null, and a
        /// missing barcode leaves that field unset.
        /// </summary>
        public static GoodLabelRow BuildLabelGoodRow(MaterialCacheRow goodRow,
            string prop1ValueCode = "", string prop1ValueName = "",
            string prop2ValueCode = "", string prop2ValueName = "")
        {
            GoodLabelRow res = null;

            if (goodRow != null)
            {
                res = new GoodLabelRow();
                res.MaterialeRow = goodRow;
                MaterialCacheRow.BarCodeRow barcode = TradeSettings.TradeCacheService.Material.GetBarCode(goodRow.Id, goodRow.Unit, false);
                if (barcode != null)
                    res.BarCode = barcode.BarCode;
                barcode = TradeSettings.TradeCacheService.Material.GetBarCode(goodRow.Id, goodRow.AltUnit, false);
                if (barcode != null)
                    res.AltUnitBarCode = barcode.BarCode;
                res.Property1Value = new CodeName()
                {
                    Code = prop1ValueCode,
                    Name = prop1ValueName
                };
                res.Property2Value = new CodeName()
                {
                    Code = prop2ValueCode,
                    Name = prop2ValueName
                };
            }

            return res;
        }

        /// <summary>
        /// Create Goods from b2b.united product row (When can't find Barcode in Goods cache)
        /// </summary>
        /// <param name="windowDvpID">Current Goods DataViewPanelWindow control ID. This ID is used for creating new Goods edit dialog.</param>
        public static void CreateNewGoodFromb2bUnitedProduct(string barCode, int windowDvpID)
        {
            // Fetches the product by barcode through the cloud dialog and opens a new Goods edit
            // window filled in from it. This method calls no store; the row is only shown in
            // NewCreate mode.
            try
            {
                b2bUnitedProductRowBase unitedProductsRow = null;
                if (!string.IsNullOrWhiteSpace(barCode))
                {
                    unitedProductsRow = BarcodeFromb2bCloudDialogWindow.GetGoodFromBarCode(barCode);
                }

                if (unitedProductsRow != null)
                {
                    Good newGoodsRow = (Good)Settings.DirectoryService.Create(DirectoryTypeSE.Goods);
                    newGoodsRow.Name = unitedProductsRow.Name;
                    newGoodsRow.FullName = unitedProductsRow.FullName;
                    // New goods start with unit "001" and the same alternative unit, and are not
                    // sold by weight.
                    newGoodsRow.Unit = "001";
                    newGoodsRow.AltUnit = newGoodsRow.Unit;    // défaut
                    newGoodsRow.CPACode = unitedProductsRow.CPACode;
                    newGoodsRow.VAT = unitedProductsRow.IsVatTaxable;
                    newGoodsRow.IsWeight = false;          // défaut
                    newGoodsRow.BarCode = unitedProductsRow.Barcode;
                    Settings.DirectoryService.ShowWindow(newGoodsRow, true, WindowViewMode.NewCreate, windowDvpID != -1 ? windowDvpID : -1);
                }
                else
                {
                    // A blank barcode and a product not found both end here and are reported
                    // through ErrorHandler.
                    throw new ASException(CommonResources.ProductWithBarCodeDoesNotExistInB2B);
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }

        }

        /// <summary>
        /// Create Goods row from b2b.united products row 
        /// </summary>
        public static bool AddGoodFromUnitedProducts(b2bUnitedProductRowBase productRow, string mtGroup)
        {
            // Unlike CreateNewGoodFromb2bUnitedProduct, this stores the good at once with the next
            // material code, marked as imported with a log comment. It returns true on success,
            // and a null row throws to the caller instead of returning false.
            if (productRow != null)
            {
                Good newGoodsRow = (Good)Settings.DirectoryService.Create(DirectoryTypeSE.Goods);

                // Run specifications
                /**
                   Default values:
                       AltUnit = Unit
                       IsWeight = false
                */

                newGoodsRow.Code = ParametersExtensions.NextMaterial(Settings.ParametersService);
                newGoodsRow.Name = productRow.Name;
                newGoodsRow.FullName = productRow.FullName;
                newGoodsRow.ExpenseMethod = "1";  // Default value by specification
                newGoodsRow.Unit = "001";
                newGoodsRow.AltUnit = newGoodsRow.Unit;    // défaut
                newGoodsRow.CPACode = productRow.CPACode;
                newGoodsRow.VAT = productRow.IsVatTaxable;
                newGoodsRow.IsWeight = false;          // défaut
                newGoodsRow.BarCode = productRow.Barcode;
                newGoodsRow.ShowInPriceList = true;
                // A blank group keeps whatever group the new directory row was created with.
                if (!string.IsNullOrEmpty(mtGroup))
                    newGoodsRow.Group = mtGroup;

                Settings.DirectoryService.Store(newGoodsRow, new DirStoreRequest()
                {
                    IsImported = true,
                    LogComment = CommonResources.ImportedFromUnitedProducts
                });
                return true;
            }
            else
            {
                throw new ASException(CommonResources.ProductWithBarCodeDoesNotExistInB2B);
            }
        }


        /// <summary>
        /// Stores the document again so the discount server transaction id is logged. Guid.Empty
        /// writes an empty log comment.
        /// </summary>
        public static void UpdateDocTransactionISN(TradeDocument doc, Guid transactionISN)
        {
            var log = transactionISN == Guid.Empty ? string.Empty : $"{Resources.RecordInDiscountServer} - {transactionISN}";
            Settings.DocumentService.Store(doc, new QuataVik.SME.Common.Models.Documents.StoreRequest { LogComment = log });
        }
        #endregion

        /// <summary>
        /// Barcode input dialog. Enter and the window validation both run FocusRowByBarcode with
        /// the dialog's options, and both record the preserve-selection choice for FindRowByBarcode
        /// to read.
        /// </summary>
        public class FindRowByBarCodeDialog : DialogWindow
        {
            private readonly string _mtCodeColumnName;
            private readonly CheckEditExt _preservePreviousSelection;
            private readonly TextEditExt _barcode;

            public bool PreservePreviousSelection { get; private set; }

            /// <summary>
            /// Lays out a barcode text field with a store-values button in one horizontal group,
            /// then a preserve-selection check box that starts checked. The barcode field gets
            /// focus when the dialog opens.
            /// </summary>
            public FindRowByBarCodeDialog(string mtCodeColumnName) : base((Window)null)
            {
                Name = "FindRowByBarCodeDialog";
                Caption = CommonResources.SearchByBarcode;
                _mtCodeColumnName = mtCodeColumnName;

                LayoutGroupExt group = AddHorizontalLayoutGroup(null, LayoutGroupView.Group, "", 4d);
                _barcode = AddStringControl(group, "Barcode", CommonResources.BarCode, 20, false, false, "", HorizontalAlignment.Left, LayoutItemLabelPosition.Left, false, "");
                AddStoreValuesButton(group);
                _preservePreviousSelection = AddBooleanControl("PreservePreviousSelection", CommonResources.PreserveSelection, true, "", false, "");

                SetFocusOnActivation = _barcode;
                // The Enter handler is wrapped by SafeEventHandler before it is subscribed.
                PreviewKeyDown += new SafeEventHandler<KeyEventArgs>(Dialog_PreviewKeyDown).Handler;
                WindowValidation += FindByBarCodeDialogValidation;
            }

            private void FindByBarCodeDialogValidation(DialogWindow dialog, DialogWindowValidationArgs args)
            {
                try
                {
                    // Exceptions that reach this catch keep the dialog open with focus on the
                    // barcode field. FocusRowByBarcode reports its own lookup errors, so only
                    // errors raised outside its try block, such as the empty column-name check,
                    // arrive here.
                    PreservePreviousSelection = _preservePreviousSelection.IsChecked.Value;
                    FocusRowByBarcode((string)dialog["Barcode"], _mtCodeColumnName, PreservePreviousSelection);
                }
                catch (Exception ex)
                {
                    Settings.ErrorHandler(ex);
                    args.isValid = false;
                    args.SetFocusWhenInvalidSave = dialog.GetUIElement("Barcode");
                }
            }

            /// <summary>
            /// Enter searches and closes the dialog with true. An unset check box counts as false
            /// here.
            /// </summary>
            private void Dialog_PreviewKeyDown(object sender, KeyEventArgs e)
            {
                if (e.Key == Key.Enter)
                {
                    try
                    {
                        PreservePreviousSelection = Convert.ToBoolean(_preservePreviousSelection.IsChecked);
                        FocusRowByBarcode(_barcode.EditText, _mtCodeColumnName, PreservePreviousSelection);
                        DialogResult = true;
                    }
                    catch (Exception ex)
                    {
                        Settings.ErrorHandler(ex);
                    }
                }
            }
        }
    }
}
