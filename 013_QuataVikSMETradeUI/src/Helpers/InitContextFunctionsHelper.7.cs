/*
 * Builds new stock documents (move orders, wholesale and retail stock-takings, and revaluations)
 * from goods-remains rows that the user picked in the current view panel, then opens each document
 * in an editor window. Each public Create method returns quietly when no view panel is open,
 * creates the document through DocumentService, and sets its date. The stock-taking and move-order
 * paths then call a Fill method, which gets either a list of selected rows or a single first row,
 * checks their storages, sets the document's storage from the first row, and calls an AddRow
 * method for each source row. A row counter passed by ref counts the rows actually added, because
 * rows whose material is not in the cache are skipped. The stock-taking entry points send any
 * exception to the shared ErrorHandler; the move-order and revaluation entry points let exceptions
 * reach their caller.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Exceptions;
using QuataVik.SME.Core.UI;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Trade.Client.Data.DropDowns;
using QuataVik.SME.Trade.Common.Models;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;

namespace QuataVik.SME.Trade.UI.Helpers
{
    public partial class InitContextFunctionsHelper
    {
        /// <summary>
        /// Appends one specification row to a move document's MTList and advances rowId. Only rows
        /// whose material code is found in the material cache are added. Callers in this file pass
        /// isFromTurnOver as the sixth positional argument, which binds to fillQtyOut, and leave
        /// storageExpenseIsRetail at false. With storageExpenseIsRetail false, no retail price
        /// lookup runs and price stays 0.
        /// </summary>
        private static void AddRowToMTMoveList(MTMoveBase doc, GoodsRemainsDataProvider.DataRow sourceRow, bool fillAvailQty, ref int rowId, bool showByDifferentParties, bool fillQtyOut = false, bool storageExpenseIsRetail = false, string minQtys = "", bool detailByOperations = false)
        {
            // A null result means the material is not in the cache. In that case the row is
            // skipped, nothing is added, and rowId stays unchanged, so the counter only counts
            // added rows.
            MaterialCacheRow materialObject = TradeSettings.TradeCacheService.Material.GetItem(sourceRow.MTCode);
            decimal price = 0;

            // The retail price lookup uses the quantity unit's coefficient together with the
            // document's expense storage and date. If the unit or the price row is missing, price
            // stays 0.
            if (storageExpenseIsRetail)
            {
                var quantityUnit = TradeSettings.TradeCacheService.Material.GetQntUnit(sourceRow.MTID, sourceRow.UnitCode);
                if (quantityUnit != null)
                {
                    var param = new MTRetailQtyAndPriceDataProvider.Param()
                    {
                        MTCode = sourceRow.MTCode,
                        UnitCoef = quantityUnit.Coef,
                        Storage = doc.StorageExpense,
                        Date = doc.DocDate
                    };

                    // Only the first returned row's price is used. An empty result leaves price at
                    // 0.
                    var rows = new MTRetailQtyAndPriceDataProvider(TradeSettings.CreateTradeClient()).GetRows(param);

                    if (rows.Count > 0)
                    {
                        price = rows[0].Price;
                    }
                }
            }

            if (materialObject != null)
            {
                // IsPartySelected is true only when party detail is requested and the source
                // quantity is positive. A non-blank minQtys switches Quantity from the computed
                // available quantity to the row's OrderQty.
                MTMoveBase.MTMoveSpecificationRow row = new MTMoveBase.MTMoveSpecificationRow
                {
                    RowID = rowId,
                    MTID = sourceRow.MTID,
                    MTCode = materialObject.MTCode,
                    MTName = materialObject.Caption,
                    IsPartySelected = showByDifferentParties && sourceRow.Quantity > 0,
                    Quantity = string.IsNullOrWhiteSpace(minQtys) ? GetQuantity(sourceRow.Quantity, fillAvailQty, fillQtyOut) : sourceRow.OrderQty,
                    UnitCode = sourceRow.UnitCode,
                    UnitBrief = sourceRow.UnitBrief,
                    Price = price
                };

                // Summa is derived from the price and quantity just set. CreateNewMTMoveOrderDoc
                // later sums these values with Summa!.Value, so every added row must have it set.
                row.Summa = PriceHelper.CalculateSum(row.Price.Value, row.Quantity);

                doc.MTList.Add(row);
                // rowId advances only after a successful Add, so RowIDs run 0, 1, 2, ... with no
                // gaps, even when some source rows were skipped.
                rowId++;
            }
        }

        /// <summary>
        /// Creates a move-order document from the availability selection and shows its window. It
        /// has no try/catch, so storage-check or lookup exceptions propagate to the caller.
        /// </summary>
        public static void CreateNewMTMoveOrderDoc(bool fillAvailQty, DateOnly docDate, bool showByDifferentParties, bool isFromTurnOver = false, string minQtys = "", bool detailByOperations = false)
        {
            // With no active view panel there is no selection to read, so no document is created.
            if (HostingEnvironment.CurrentViewPanel == null)
            {
                return;
            }

            var doc = DocumentService.Create<MTMoveOrder>(DocumentTypeSE.MTMoveOrder);

            doc.DocDate = docDate;
            // RowIDs start at 0. FillMTMoveOrderDocList increments the counter for each row it
            // adds.
            var rowId = 0;

            FillMTMoveOrderDocList(doc, fillAvailQty, ref rowId, showByDifferentParties, isFromTurnOver, minQtys, detailByOperations);

            // After filling, rowId equals the number of rows added. For example, three added rows
            // give RowIDs 0 to 2 and MaxRowID 3.
            doc.MaxRowID = rowId;

            // The header total is the sum of all row sums, rounded to 2 places. For example,
            // 10.005 + 4.10 becomes RoundAs(14.105, 2). An empty list gives 0.
            doc.Summ = doc.MTList.Sum(row => row.Summa!.Value).RoundAs(2);

            DocumentService.CreateWindow(doc).Show();
        }

        /// <summary>
        /// A non-null selectedRows list wins over firstRow. If neither is set, the document stays
        /// empty and StorageIncome is left unset.
        /// </summary>
        private static void FillMTMoveOrderDocList(MTMoveOrder doc, bool fillAvailQty, ref int rowID, bool showByDifferentParties, bool isFromTurnOver, string minQtys = "", bool detailByOperations = false)
        {
            GoodsRemainsDataProvider.DataRow firstRow = null;
            List<GoodsRemainsDataProvider.DataRow> selectedRows = null;

            // Fills firstRow and/or selectedRows by ref from either the availability view or the
            // turnover view, depending on isFromTurnOver. isFromTurnOver is passed twice here.
            GetAvailabilityFromAvailabilityOrTurnOver(isFromTurnOver, ref firstRow, ref selectedRows, isFromTurnOver, detailByOperations);
            
            if (selectedRows != null)
            {
                // The storage check runs before StorageIncome is taken from the first row, so one
                // storage value stands for the whole list. First() needs at least one element and
                // throws on an empty list.
                CheckIsSameStorages(selectedRows);

                doc.StorageIncome = selectedRows.First().Storage;
                foreach (var selectedRow in selectedRows)
                {
                    CheckStorageAvailable(selectedRow.Storage);
                    // CheckStorageAvailable runs for every row before that row is added. An
                    // exception thrown partway through leaves the earlier rows already in MTList.
                    AddRowToMTMoveList(doc, selectedRow, fillAvailQty, ref rowID, showByDifferentParties, isFromTurnOver, minQtys: minQtys, detailByOperations: detailByOperations);
                }
            }
            else if (firstRow != null)
            {
                // In the single-row path, the storage is checked before it is assigned as the
                // incoming storage.
                CheckStorageAvailable(firstRow.Storage);
                doc.StorageIncome = firstRow.Storage;
                AddRowToMTMoveList(doc, firstRow, fillAvailQty, ref rowID, showByDifferentParties, isFromTurnOver, minQtys: minQtys, detailByOperations: detailByOperations);
            }
        }

        /// <summary>
        /// Creates a wholesale stock-taking document. Any exception from filling, including the
        /// storage-type ASExceptions, is passed to ErrorHandler, and in that case the window is
        /// never shown.
        /// </summary>
        public static void CreateNewMTStockTakingDoc(bool fillAvailQty, DateOnly docDate, bool isFromTurnOver = false)
        {
            if (HostingEnvironment.CurrentViewPanel == null)
            {
                return;
            }

            var doc = DocumentService.Create<MTStockTaking>(DocumentTypeSE.MTStockTaking);
            int rowId = 0;

            // The window is created inside the try, so a failure while filling stops the document
            // from opening.
            try
            {
                doc.DocDate = docDate;

                FillMTStockTakingDocList(doc, fillAvailQty, ref rowId, isFromTurnOver);
                DocumentService.CreateWindow(doc).Show();
            }
            catch (Exception ex)
            {
                Core.UI.Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Validates the storage against the document type and assigns it. An unknown storage
        /// counts as non-retail. A retail storage on an MTStockTaking document, or a non-retail
        /// storage on an MTStockTakingRetail document, throws ASException. Otherwise the storage is
        /// assigned only if it is non-blank and the service reports it available. If not,
        /// doc.Storage keeps its previous value and no exception is thrown.
        /// </summary>
        private static void CheckAndSetMTStockTakingStorage(MTStockTaking doc, string storage)
        {
            StoragesCacheRow storageObject = TradeSettings.TradeCacheService.Storage.GetItem(storage);
            bool isStorageObjectRetail = storageObject?.Retail ?? false;
            if (isStorageObjectRetail && doc.POType == DocumentTypeSE.MTStockTaking.Value)
            {
                throw new ASException(string.Format(Resources.DocOnlyForWholesaleStore, Resources.DocMTStockTaking));
            }
            else if (!isStorageObjectRetail && doc.POType == DocumentTypeSE.MTStockTakingRetail.Value)
            {
                throw new ASException(string.Format(Resources.DocOnlyForRetailStorage, Resources.DocMTInventoryRetail));
            }
            else if (!string.IsNullOrWhiteSpace(storage) && TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(storage, -1))
            {
                // Reached only after both type checks pass and IsStorageAvailable returns true for
                // this storage.
                doc.Storage = storage;
            }
        }

        /// <summary>
        /// Adds one stock-taking row whose book quantity and cost come from the source row. The
        /// actual quantity is either copied from the source (fillAvailQty) or starts at 0 for the
        /// user to count. As in the move path, rows with uncached materials are skipped.
        /// </summary>
        private static void AddRowInMTStockTakingList(MTStockTaking doc, bool fillAvailQty, GoodsRemainsDataProvider.DataRow sourceRow, ref int rowId)
        {
            MaterialCacheRow materialObject = TradeSettings.TradeCacheService.Material.GetItem(sourceRow.MTCode);
            if (materialObject != null)
            {
                // VarianceQuantity is actual minus book. For example, a book quantity of 10 gives
                // a variance of 0 when fillAvailQty is true, and -10 when it is false, because the
                // actual quantity is then 0.
                var row = new MTStockTakingBase.MTStockTakingSpecificationRow
                {
                    MTID = sourceRow.MTID,
                    MTCode = materialObject.MTCode,
                    MTName = materialObject.Caption,
                    AccQuantity = sourceRow.Quantity,
                    ActualQuantity = fillAvailQty ? sourceRow.Quantity : 0,
                    VarianceQuantity = (fillAvailQty ? sourceRow.Quantity : 0) - sourceRow.Quantity,
                    UnitCode = sourceRow.UnitCode,
                    UnitBrief = sourceRow.UnitBrief,
                    AccSum = sourceRow.CostSumm
                };

                // The unit price is derived as AccSum / AccQuantity, rounded to 2 places. For
                // example, 100 / 3 gives 33.33. A zero book quantity skips the division, so Price
                // keeps its default.
                if (row.AccQuantity != 0)
                {
                    row.Price = (row.AccSum / row.AccQuantity).RoundAs(2);
                }

                // When the counted quantity equals the book quantity, the book sum is copied as
                // is. This avoids rounding drift: for example, 33.33 × 3 = 99.99 instead of the
                // original 100.
                if (row.AccQuantity == row.ActualQuantity)
                {
                    row.ActualSum = row.AccSum;
                }
                else
                {
                    // Otherwise the actual sum is the rounded price times the actual quantity. An
                    // actual quantity of 0 gives 0.
                    row.ActualSum = (row.Price * row.ActualQuantity).RoundAs(2);
                }

                doc.MTList.Add(row);
                // The counter is advanced, but this builder does not assign a RowID to the
                // stock-taking row.
                rowId++;
            }
        }

        /// <summary>
        /// Wholesale fill. It gets the rows, checks that they share a storage, validates and sets
        /// the document storage from the first row, and then checks and adds each row in turn.
        /// </summary>
        private static void FillMTStockTakingDocList(MTStockTaking doc, bool fillAvailQty, ref int rowID, bool isFromTurnOver)
        {
            GoodsRemainsDataProvider.DataRow firstRow = null;
            List<GoodsRemainsDataProvider.DataRow> selectedRows = null;

            // Unlike the move-order path, this call passes only isFromTurnOver and the two ref
            // results.
            GetAvailabilityFromAvailabilityOrTurnOver(isFromTurnOver, ref firstRow, ref selectedRows);

            if (selectedRows != null)
            {
                CheckIsSameStorages(selectedRows);

                // The storage type is validated against the document type before any row is added,
                // so a mismatch aborts with an empty list.
                CheckAndSetMTStockTakingStorage(doc, selectedRows.First().Storage);
                foreach (var selectedRow in selectedRows)
                {
                    CheckStorageAvailable(selectedRow.Storage);

                    AddRowInMTStockTakingList(doc, fillAvailQty, selectedRow, ref rowID);
                }
            }
            else if (firstRow != null)
            {
                // In the single-row path, the storage-type check and assignment run before the
                // availability check, which is the reverse of the order used for the move order.
                CheckAndSetMTStockTakingStorage(doc, firstRow.Storage);
                CheckStorageAvailable(firstRow.Storage);
                AddRowInMTStockTakingList(doc, fillAvailQty, firstRow, ref rowID);
            }
        }

        /// <summary>
        /// Creates a retail stock-taking document. Like the wholesale entry point, it sends any
        /// exception to ErrorHandler and then does not show the window.
        /// </summary>
        public static void CreateNewMTStockTakingRetailDoc(bool fillAvailQty, DateOnly docDate, bool isFromTurnOver = false)
        {
            if (HostingEnvironment.CurrentViewPanel == null)
            {
                return;
            }

            var doc = DocumentService.Create<MTStockTakingRetail>(DocumentTypeSE.MTStockTakingRetail);
            var rowId = 0;


            // Filling and showing the window both happen inside the try, so a failed fill produces
            // no window.
            try
            {
                doc.DocDate = docDate;

                FillMTStockTakingDocList(doc, fillAvailQty, ref rowId, isFromTurnOver);

                DocumentService.CreateWindow(doc).Show();
            }
            catch (Exception ex)
            {
                Core.UI.Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Retail counterpart of the stock-taking fill. It has the same row-selection rules, but
        /// uses the retail storage setter and the retail row builder. This is an instance method,
        /// unlike the other helpers here.
        /// </summary>
        private void FillMTStockTakingDocList(MTStockTakingRetail doc, bool fillAvailQty, ref int rowID, bool isFromTurnOver)
        {
            GoodsRemainsDataProvider.DataRow firstRow = null;
            List<GoodsRemainsDataProvider.DataRow> selectedRows = null;

            GetAvailabilityFromAvailabilityOrTurnOver(isFromTurnOver, ref firstRow, ref selectedRows);

            if (selectedRows != null)
            {
                CheckIsSameStorages(selectedRows);

                // The storage is set from the first selected row after the same-storage check. An
                // empty selectedRows list makes First() throw.
                CheckAndSetMTStockTakingRetailStorage(doc, selectedRows.First().Storage);
                foreach (var selectedRow in selectedRows)
                {
                    CheckStorageAvailable(selectedRow.Storage);

                    AddRowInMTStockTakingRetailList(doc, fillAvailQty, selectedRow, ref rowID);
                }
            }
            else if (firstRow != null)
            {
                CheckAndSetMTStockTakingRetailStorage(doc, firstRow.Storage);
                CheckStorageAvailable(firstRow.Storage);
                AddRowInMTStockTakingRetailList(doc, fillAvailQty, firstRow, ref rowID);
            }
        }

        /// <summary>
        /// Assigns the storage only if the cache marks it retail, it is non-blank, and the service
        /// reports it available. Any other storage leaves doc.Storage unchanged and throws nothing,
        /// unlike the wholesale setter.
        /// </summary>
        private static void CheckAndSetMTStockTakingRetailStorage(MTStockTakingRetail doc, string storage)
        {
            // An unknown storage (null cache item) counts as non-retail, so it is never assigned.
            var storageItem = TradeSettings.TradeCacheService.Storage.GetItem(storage)?.Retail ?? false;
            if (storageItem && !string.IsNullOrWhiteSpace(storage) && (TradeSettings.TradeCacheService.Storage.GetItem(storage)?.Retail ?? false) && TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(storage, -1) && !string.IsNullOrWhiteSpace(storage))
            {
                doc.Storage = storage;
            }
        }


        /// <summary>
        /// Builds a retail stock-taking row. Its Price comes from the document's price type and VAT
        /// type for this material, unit and date, in currency code "AMD", instead of being derived
        /// from the cost. A new trade client is created for each added row.
        /// </summary>
        private void AddRowInMTStockTakingRetailList(MTStockTakingRetail doc, bool fillAvailQty, GoodsRemainsDataProvider.DataRow sourceRow, ref int rowId)
        {
            MaterialCacheRow materialObject = TradeSettings.TradeCacheService.Material.GetItem(sourceRow.MTCode);

            if (materialObject != null)
            {
                var row = new MTStockTakingBase.MTStockTakingSpecificationRow
                {
                    MTID = sourceRow.MTID,
                    MTCode = materialObject.MTCode,
                    MTName = materialObject.Caption,
                    AccQuantity = sourceRow.Quantity,
                    ActualQuantity = fillAvailQty ? sourceRow.Quantity : 0,
                    UnitCode = sourceRow.UnitCode,
                    UnitBrief = sourceRow.UnitBrief,
                    AccSum = sourceRow.CostSumm,
                    Price = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(doc.PriceType, doc.VATType, sourceRow.MTID, sourceRow.UnitCode, doc.DocDate, "AMD")
                };

                // The variance is set after the initializer because it reads the row's own
                // ActualQuantity and AccQuantity. For example, actual 0 and book 4 give -4.
                row.VarianceQuantity = row.ActualQuantity - row.AccQuantity;


                // Equal quantities copy the book cost sum. Any difference prices the counted
                // quantity at the retail Price through PriceHelper.
                if (row.AccQuantity == row.ActualQuantity)
                {
                    row.ActualSum = row.AccSum;
                }
                else
                {
                    row.ActualSum = PriceHelper.CalculateSum(row.Price, row.ActualQuantity);
                }

                doc.MTList.Add(row);
                rowId++;
            }
        }

        /// <summary>
        /// Creates a revaluation document from the selected rows, or from the focused row if
        /// nothing is selected. Every added row starts with its new costs equal to its current
        /// costs, and the coefficient starts at 1.0. Exceptions are not caught here.
        /// </summary>
        public static void CreateNewMTRevaluationDoc()
        {
            if (HostingEnvironment.CurrentViewPanel == null)
            {
                return;
            }

            var doc = DocumentService.Create<MTRevaluation>(DocumentTypeSE.MTRevaluation);
            // Unlike the other builders, the date comes from the host's current date and not from
            // a parameter.
            doc.DocDate = HostingEnvironment.CurrentDate;
            doc.Coefficient = 1.0m;
            var rowId = 0;
            // Stays true when the user is not asked, so each row's quantity is its full available
            // quantity.
            bool isAvailToRevaluate = true;

            // When any rows are selected, the focused row is ignored.
            if (HostingEnvironment.CurrentViewPanel.GetSelectedAny())
            {
                bool isAvgWeight = false;
                bool isNotAvgWeight = false;
                // All selected rows must share the same expense-method class: either all have
                // MTExpMethod "3" or none do. The first row that would mix the two classes throws
                // ASException with code 64 before any row is added.
                foreach (var row in HostingEnvironment.CurrentViewPanel.GetSelectedRows<GoodsRemainsDataProvider.DataRow>())
                {
                    if (row.MTExpMethod == "3")
                    {
                        isAvgWeight = true;
                    }
                    else
                    {
                        isNotAvgWeight = true;
                    }

                    // Both flags are checked inside the loop, so the exception fires as soon as
                    // the second class appears. For example, with a "3" row followed by a "1" row,
                    // it throws on the second row.
                    if (isAvgWeight && isNotAvgWeight)
                    {
                        throw new ASException(Resources.AvgWeigtItemsRevaluatedSeparately, 64);
                    }
                }

                // The Yes/No prompt is shown only when no row has method "3". No, which is also
                // the default, sets each row's quantity to 1 instead of the available quantity.
                if (!isAvgWeight)
                {
                    isAvailToRevaluate = MessageBox.Show(Resources.FillAllAvailability, Core.UI.Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, defaultResult: MessageBoxResult.No) == MessageBoxResult.Yes;
                }
                // The selection is read a second time to build the rows. Each Cost, CostWithVAT
                // and CurrCost value is unwrapped with .Value, which throws
                // InvalidOperationException if it is null.
                foreach (var currentRow in HostingEnvironment.CurrentViewPanel.GetSelectedRows<GoodsRemainsDataProvider.DataRow>())
                {

                    // A material missing from the cache does not skip the row here. It only leaves
                    // ExpenseMethod as an empty string.
                    var materialObject = TradeSettings.TradeCacheService.Material.GetItem(currentRow.MTCode);
                    // IncomeDocDescr joins the party document type and number, for example
                    // "Invoice" and "17" become "Invoice  N 17". New* costs copy the current costs
                    // so the user edits them from there.
                    doc.MTList.Add(new MTRevaluation.MTRevaluationSpecificationRow
                    {
                        MTCode = currentRow.MTCode,
                        MTID = currentRow.MTID,
                        Storage = currentRow.Storage,
                        MTName = currentRow.Caption,
                        Quantity = isAvailToRevaluate ? currentRow.Quantity : 1,
                        UnitCode = currentRow.UnitCode,
                        UnitBrief = currentRow.UnitBrief,
                        Cost = currentRow.Cost!.Value,
                        CostWithVAT = currentRow.CostWithVAT!.Value,
                        CurCostWithVAT = currentRow.CurrCost!.Value,
                        NewCost = currentRow.Cost!.Value,
                        NewCostWithVAT = currentRow.CostWithVAT!.Value,
                        NewCurCostWithVAT = currentRow.CurrCost!.Value,
                        CostSumm = currentRow.CostSumm,
                        CostSummWithVAT = currentRow.CostSummWithVAT,
                        CurCostSummWithVAT = currentRow.CurrCostSumm,
                        VATSumm = currentRow.CostWithVAT!.Value,
                        IncomeDate = currentRow.IncomeDate,
                        IncomeDocDescr = currentRow.PartyDocType + "  N " + currentRow.PartyDocNum,
                        PartyBase = currentRow.PartyBase,
                        PartyRow = currentRow.PartyRow,
                        PartID = currentRow.PartyPartID,
                        PartnerName = currentRow.PartyPartCaption,
                        ContractName = currentRow.PartyContractCaption,
                        ContractCode = currentRow.PartyContractCode,
                        ProducerCode = currentRow.PartyDocProducerCode,
                        ProducerName = currentRow.PartyDocProducer,
                        CountryName = currentRow.PartyDocCountry,
                        CountryCode = currentRow.PartyDocCountryCode,
                        UseLife = currentRow.PartyDocUsableDate,
                        Property1Code = currentRow.PartyProperty1TypeCode,
                        Property1Value = currentRow.PartyDocPropertyValue1,
                        Property2Code = currentRow.PartyProperty2TypeCode,
                        Property2Value = currentRow.PartyDocPropertyValue2,
                        ExpenseMethod = materialObject != null ? materialObject.ExpenseMethod : "",

                        UnitFraction = true,
                        RowID = rowId
                    });
                    // RowIDs follow the selection order starting at 0.
                    rowId++;
                }
            }
            else if (HostingEnvironment.CurrentViewPanel.FocusedRow() != null)
            {
                // The focused row is cast directly to a goods-remains row. This path adds at most
                // one row, with RowID 0.
                var currentRow = (GoodsRemainsDataProvider.DataRow)HostingEnvironment.CurrentViewPanel.FocusedRow()!;
                if (currentRow != null)
                {
                    // The same prompt rule applies: rows with method "3" skip the question and
                    // keep their full quantity.
                    if (currentRow.MTExpMethod != "3")
                    {
                        isAvailToRevaluate = MessageBox.Show(Resources.FillAllAvailability, Core.UI.Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, defaultResult: MessageBoxResult.No) == MessageBoxResult.Yes;
                    }

                    var materialObject = TradeSettings.TradeCacheService.Material.GetItem(currentRow.MTCode);
                    // Built field-for-field like the multi-selection row, including the empty
                    // ExpenseMethod fallback for an uncached material.
                    doc.MTList.Add(new MTRevaluation.MTRevaluationSpecificationRow
                    {
                        MTCode = currentRow.MTCode,
                        MTID = currentRow.MTID,
                        Storage = currentRow.Storage,
                        MTName = currentRow.Caption,
                        Quantity = isAvailToRevaluate ? currentRow.Quantity : 1,
                        UnitCode = currentRow.UnitCode,
                        UnitBrief = currentRow.UnitBrief,
                        Cost = currentRow.Cost!.Value,
                        CostWithVAT = currentRow.CostWithVAT!.Value,
                        CurCostWithVAT = currentRow.CurrCost!.Value,
                        NewCost = currentRow.Cost!.Value,
                        NewCostWithVAT = currentRow.CostWithVAT!.Value,
                        NewCurCostWithVAT = currentRow.CurrCost!.Value,
                        CostSumm = currentRow.CostSumm,
                        CostSummWithVAT = currentRow.CostSummWithVAT,
                        CurCostSummWithVAT = currentRow.CurrCostSumm,
                        VATSumm = currentRow.CostWithVAT!.Value,
                        IncomeDate = currentRow.IncomeDate,
                        IncomeDocDescr = currentRow.PartyDocType + "  N " + currentRow.PartyDocNum,
                        PartyBase = currentRow.PartyBase,
                        PartyRow = currentRow.PartyRow,
                        PartID = currentRow.PartyPartID,
                        PartnerName = currentRow.PartyPartCaption,
                        ContractName = currentRow.PartyContractCaption,
                        ContractCode = currentRow.PartyContractCode,
                        ProducerCode = currentRow.PartyDocProducerCode,
                        ProducerName = currentRow.PartyDocProducer,
                        CountryName = currentRow.PartyDocCountry,
                        CountryCode = currentRow.PartyDocCountryCode,
                        UseLife = currentRow.PartyDocUsableDate,
                        Property1Code = currentRow.PartyProperty1TypeCode,
                        Property1Value = currentRow.PartyDocPropertyValue1,
                        Property2Code = currentRow.PartyProperty2TypeCode,
                        Property2Value = currentRow.PartyDocPropertyValue2,
                        ExpenseMethod = materialObject != null ? materialObject.ExpenseMethod : "",

                        UnitFraction = true,
                        RowID = rowId
                    });
                }
            }

            // With no selection and no focused row, nothing was added. The NotExistRev exception
            // is thrown, and no window opens.
            if (doc.MTList.Count == 0)
            {
                throw new ASException(Resources.NotExistRev);
            }
            else
            {
                DocumentService.CreateWindow(doc).Show();
            }
        }

        /// <summary>
        /// Counts the selected rows whose storage the cache marks retail and throws RESTException
        /// when there is more than one. Rows with an unknown storage count as non-retail. For
        /// example, two retail rows plus any number of wholesale rows throw, while one retail row
        /// and two wholesale rows pass.
        /// </summary>
        public static void CheckIsSameTypeOfStorages(List<GoodsRemainsDataProvider.DataRow> selectedRows)
        {
            // Each row triggers its own cache lookup. Count() enumerates the whole filtered
            // sequence before the comparison.
            if (selectedRows.Where(x => TradeSettings.TradeCacheService.Storage.GetItem(x.Storage)?.Retail ?? false).Count() > 1)
            {
                throw new RESTException(Resources.NotTheSameTypeOfStorages);
            }
        }
    }
}
