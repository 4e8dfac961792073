/*
 * Builds new goods income documents (retail and wholesale variants of MTIncomeBase) and
 * return-to-supplier documents from rows the user selected or focused in the current view panel.
 * Turnover and retail availability rows are first converted into GoodsRemainsDataProvider rows, so
 * one set of row-adding methods serves remains, turnover, tree and retail grids; sales analysis
 * rows have their own overloads. Each row-adding method looks up the material in the trade cache,
 * builds a specification row and advances a running row ID, which the public Create methods store
 * as MaxRowID. The Create methods then fill header fields from parameters and caches, open the
 * document window, and send exceptions to the shared ErrorHandler. Everything reads
 * HostingEnvironment.CurrentViewPanel, whose DataContext type decides which row type is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Enums;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Client.Data;
using QuataVik.SME.Trade.Client.Data.DropDowns;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DataView;
using static QuataVik.SME.Client.Data.DataProvider;
using static QuataVik.SME.Trade.Common.Models.Documents.MTIncomeBase;
using static QuataVik.SME.Trade.Common.Models.Documents.MTReturnToSupplier;
using CommonParameters = QuataVik.SME.Common.Parameters.ParametersExtensions;
using TradeParameters = QuataVik.SME.Trade.Common.Parameters.ParametersExtensions;

namespace QuataVik.SME.Trade.UI.Helpers
{
    /// <summary>
    /// Общий класс с функциями для заполнения реквизитов различных документов
    /// в соответствии с настройками Параметров и обработкой события InitContext и пр.
    /// функциями авторасчетов и т.д.
    /// </summary>
    public partial class InitContextFunctionsHelper
    {

        #region MTIncome

        /// <summary>
        /// Chooses the row source by the panel's DataContext type and returns the next free row ID;
        /// for any other context type nothing is added and rowID comes back unchanged. First()
        /// throws InvalidOperationException when no rows are selected.
        /// </summary>
        private static int FillMTIncomeDocList(MTIncomeBase doc,
            int rowID, bool isFromTurnOver = false)
        {
            int newRowID = rowID;
            // Remains, turnover and tree remains views all yield GoodsRemains rows; turnover rows
            // are converted when isFromTurnOver is set.
            if ((HostingEnvironment.CurrentViewPanel.DataContext is GoodsRemains) || 
                (HostingEnvironment.CurrentViewPanel.DataContext is GoodsTurnOver) || 
                (HostingEnvironment.CurrentViewPanel.DataContext is GoodsTreeViewRemains))
            {
                List<GoodsRemainsDataProvider.DataRow> selectedRows = GetAvailabilityRowsFromAvailabilityOrTurnOver(isFromTurnOver);
                // Storages are checked before the first row's storage is taken as the document
                // storage for every row.
                CheckIsSameStorages(selectedRows);

                newRowID = FillMTincome(
                    doc, newRowID,
                    selectedRows.First().Storage,
                    null, selectedRows);
            }
            else if (HostingEnvironment.CurrentViewPanel.DataContext is SalesAnalysis)
            {
                List<SalesAnalysisDataProvider.DataRow> selectedRows = HostingEnvironment.CurrentViewPanel.GetSelectedRows<SalesAnalysisDataProvider.DataRow>();
                CheckIsSameStorages(selectedRows);

                newRowID = FillMTincome(
                    doc, newRowID,
                    selectedRows.First().Storage,
                    null, selectedRows);
            }
            return newRowID;
        }

        /// <summary>
        /// Reads only the focused row. The explicit cast throws InvalidCastException if the focused
        /// row is not of the expected provider row type.
        /// </summary>
        private static GoodsRemainsDataProvider.DataRow? GetAvailabilityRowFromAvailabilityOrTurnOver(bool isFromTurnOver, bool fillQtyOut = true, bool detailByOperations = false)
        {
            if (isFromTurnOver)
            {
                return ConvertTurnOverRowToAvailabilityRow((GoodsTurnOverDataProvider.DataRow)HostingEnvironment.CurrentViewPanel.FocusedRow(), fillQtyOut, detailByOperations);
            }
            return (GoodsRemainsDataProvider.DataRow)HostingEnvironment.CurrentViewPanel.FocusedRow();
        }

        /// <summary>
        /// Collects every selected row. Turnover rows are converted one by one with the same
        /// fillQtyOut and detailByOperations flags.
        /// </summary>
        private static List<GoodsRemainsDataProvider.DataRow> GetAvailabilityRowsFromAvailabilityOrTurnOver(bool isFromTurnOver, bool fillQtyOut = true, bool detailByOperations = false)
        {
            List<GoodsRemainsDataProvider.DataRow> rows = new List<GoodsRemainsDataProvider.DataRow>();
            if (isFromTurnOver)
            {
                foreach (var row in HostingEnvironment.CurrentViewPanel.GetSelectedRows<GoodsTurnOverDataProvider.DataRow>())
                {
                    rows.Add(ConvertTurnOverRowToAvailabilityRow(row, fillQtyOut, detailByOperations));
                }
            }
            else
            {
                rows = HostingEnvironment.CurrentViewPanel.GetSelectedRows<GoodsRemainsDataProvider.DataRow>();
            }
            return rows;
        }

        /// <summary>
        /// Fills exactly one of the two ref outputs: with no selection, only availabilityRow is set
        /// from the focused row; otherwise only selectedRows is set. Callers pass both as null and
        /// test which became non-null.
        /// </summary>
        private static void GetAvailabilityFromAvailabilityOrTurnOver(bool isFromTurnOver,
            ref GoodsRemainsDataProvider.DataRow? availabilityRow, ref List<GoodsRemainsDataProvider.DataRow>? selectedRows,
            bool fillQtyOut = false, bool detailByOperations = false)
        {
            if (!HostingEnvironment.CurrentViewPanel.GetSelectedAny())
            {
                availabilityRow = GetAvailabilityRowFromAvailabilityOrTurnOver(isFromTurnOver, fillQtyOut, detailByOperations);
                return;
            }
            
            selectedRows = GetAvailabilityRowsFromAvailabilityOrTurnOver(isFromTurnOver, fillQtyOut, detailByOperations);        
        }

        /// <summary>
        /// Sales analysis overload; its logic matches the remains overload below. An unknown
        /// storage code makes GetItem return null, and "?? false" then treats it as non-retail, so
        /// only known retail storages raise the exception.
        /// </summary>
        private static int FillMTincome(MTIncomeBase doc, int rowID, string storageInc,
        SalesAnalysisDataProvider.DataRow? availabilityRow = null, List<SalesAnalysisDataProvider.DataRow>? selectedRows = null)
        {
            int newRowID = rowID;
            if ((TradeSettings.TradeCacheService.Storage.GetItem(storageInc)?.Retail ?? false))
            {
                throw new ASException(string.Format(Trade.Common.Resources.DocOnlyForWholesaleStore, SME.Common.Resources.DocMTIncome));
            }

            // A blank storage is neither checked nor assigned, so doc.Storage keeps whatever value
            // it already had.
            if (!String.IsNullOrWhiteSpace(storageInc))
            {
                CheckStorageAvailable(storageInc);

                doc.Storage = storageInc;
            }

            // A non-null selectedRows list takes precedence, and availabilityRow is then ignored
            // even if it was also passed.
            if (selectedRows != null)
            {
                foreach (var sourceRow in selectedRows)
                {
                    newRowID = AddRowInMTIncomeList(doc, sourceRow, newRowID);
                }
            }
            else if (availabilityRow != null)
            {
                newRowID = AddRowInMTIncomeList(doc, availabilityRow, newRowID);
            }
            return newRowID;
        }

        /// <summary>
        /// Remains overload, used for remains, turnover and tree remains rows. It applies the same
        /// retail check, storage assignment and list-or-single-row order as the sales analysis
        /// version.
        /// </summary>
        private static int FillMTincome(MTIncomeBase doc, int rowID, string storageInc,
        GoodsRemainsDataProvider.DataRow? availabilityRow = null, List<GoodsRemainsDataProvider.DataRow>? selectedRows = null)
        {

            int newRowID = rowID;
            if ((TradeSettings.TradeCacheService.Storage.GetItem(storageInc)?.Retail ?? false))
            {
                throw new ASException(string.Format(Trade.Common.Resources.DocOnlyForWholesaleStore, SME.Common.Resources.DocMTIncome));
            }

            if (!String.IsNullOrWhiteSpace(storageInc))
            {
                CheckStorageAvailable(storageInc);

                doc.Storage = storageInc;
            }

            if (selectedRows != null)
            {
                foreach (var sourceRow in selectedRows)
                {
                    newRowID = AddRowInMTIncomeList(doc, sourceRow, newRowID);
                }
            }
            else if (availabilityRow != null)
            {
                newRowID = AddRowInMTIncomeList(doc, availabilityRow, newRowID);
            }
            return newRowID;
        }

        /// <summary> Добавить строку спецификации в документе МТ Прихода по строке выборочного остатка </summary>
        /// <param name="rowID">Идентификатор строки</param>
        private static int AddRowInMTIncomeList(MTIncomeBase doc, SalesAnalysisDataProvider.DataRow? sourceRow, int rowID)
        {
            // Builds the row from the material cache entry found by GoodCode, while the material
            // ID, quantity and unit come from the sales analysis row.
            int newRowID = rowID;

            MaterialCacheRow? mt = TradeSettings.TradeCacheService.Material.GetItem(sourceRow.GoodCode);
            if (mt != null)
            {
                MTIncomeBase.MTIncomeSpecificationRow specificationRow = new MTIncomeBase.MTIncomeSpecificationRow();
                specificationRow.RowID = newRowID;
                specificationRow.MTID = sourceRow.GoodID;
                specificationRow.MTCode = mt.MTCode;
                specificationRow.VAT = mt.VAT;
                specificationRow.MTName = mt.Caption;
                specificationRow.Quantity = sourceRow.Quantity;
                specificationRow.UnitCode = sourceRow.UnitCode;
                specificationRow.UnitBrief = sourceRow.UnitBrief;
                // The sum starts at zero, and the source quantity is copied as is, without the
                // sign rule used for remains rows.
                specificationRow.Summa = 0;
                specificationRow.Country = mt.Country;
                specificationRow.Producer = mt.Producer;
               

                // Both property slots are resolved through the property cache; a code that is not
                // found leaves that slot's caption and code at their defaults.
                PropertyCacheRow? property = TradeSettings.TradeCacheService.Property.GetItem(mt.Property1);
                if (property != null)
                {
                    specificationRow.Property1Caption = property.Caption;
                    specificationRow.Property1 = property.Code;
                }

                property = TradeSettings.TradeCacheService.Property.GetItem(mt.Property2);
                if (property != null)
                {
                    specificationRow.Property2Caption = property.Caption;
                    specificationRow.Property2 = property.Code;
                }
                doc.MTList.Add(specificationRow);
            }

            // The ID is advanced even when the material was not found and no row was added.
            // Example: rowID 3 with an unknown code returns 4, and the next added row gets ID 4.
            return ++newRowID;
        }

        private static int AddRowInMTIncomeList(MTIncomeBase doc, GoodsRemainsDataProvider.DataRow? sourceRow, int rowID)
        {
            int newRowID = rowID;

            // Material is looked up by the remains row's MTCode, and MTID is copied from the same
            // source row.
            MaterialCacheRow? mt = TradeSettings.TradeCacheService.Material.GetItem(sourceRow.MTCode);
            if (mt != null)
            {
                MTIncomeBase.MTIncomeSpecificationRow specificationRow = new MTIncomeBase.MTIncomeSpecificationRow();
                specificationRow.RowID = newRowID;
                specificationRow.MTID = sourceRow.MTID;
                specificationRow.MTCode = mt.MTCode;
                specificationRow.VAT = mt.VAT;
                specificationRow.MTName = mt.Caption;
                // Only a negative remaining quantity becomes the income quantity, with its sign
                // flipped; zero or positive remains give 0. Example: -5 gives 5, and 7 gives 0.
                specificationRow.Quantity = sourceRow.Quantity < 0 ? -sourceRow.Quantity : 0;
                specificationRow.UnitCode = sourceRow.UnitCode;
                specificationRow.UnitBrief = sourceRow.UnitBrief;
                specificationRow.Summa = 0;
                specificationRow.Country = mt.Country;
                specificationRow.Producer = mt.Producer;

                PropertyCacheRow? property = TradeSettings.TradeCacheService.Property.GetItem(mt.Property1);
                if (property != null)
                {
                    specificationRow.Property1Caption = property.Caption;
                    specificationRow.Property1 = property.Code;
                }

                property = TradeSettings.TradeCacheService.Property.GetItem(mt.Property2);
                if (property != null)
                {
                    specificationRow.Property2Caption = property.Caption;
                    specificationRow.Property2 = property.Code;
                }
                doc.MTList.Add(specificationRow);
            }

            return ++newRowID;
        }

        /// <summary>
        /// Opens a retail income document filled from the current panel. It returns silently with
        /// no panel, and because the document is created before the try block, a failure in Create
        /// is not passed to ErrorHandler.
        /// </summary>
        public static void CreateNewMTIncomeRetailDoc(DateOnly asOfDate, bool isFromRetail = true)
        {
            if (HostingEnvironment.CurrentViewPanel == null)
            {
                return;
            }

            MTIncomeRetail doc = Core.UI.Settings.DocumentService.Create<MTIncomeRetail>((short)DocumentTypeSE.MTIncomeRetail);

            int rowID = 0;
            string storage = String.Empty;

            try
            {
                doc.DocDate = asOfDate;
                // Five view types share the remains path; isFromRetail, not the DataContext type,
                // decides which provider row type is read.
                if (HostingEnvironment.CurrentViewPanel.DataContext is GoodsRemains || 
                    HostingEnvironment.CurrentViewPanel.DataContext is GoodsTurnOver || 
                    HostingEnvironment.CurrentViewPanel.DataContext is GoodsRetailAvailability || 
                    HostingEnvironment.CurrentViewPanel.DataContext is GoodsRetailTurnOver ||
                    HostingEnvironment.CurrentViewPanel.DataContext is GoodsTreeViewRemains)
                {
                    List<GoodsRemainsDataProvider.DataRow> selectedRows = new List<GoodsRemainsDataProvider.DataRow>();

                    if (isFromRetail) // Заполнить из розничной, т.е. розничного оборота
                    {
                        // Retail availability rows are converted to remains rows so that the
                        // remains overload of AddRowInMTIncomeList can be reused.
                        foreach (var row in HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<GoodsRetailAvailabilityDataProvider.DataRow>())
                        {                          
                            selectedRows.Add(ConvertAvailabilityRetRowToAvailabilityRow(row)); // для совместимости с GoodsRemains
                        }
                    }
                    else
                    {
                        selectedRows = HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<GoodsRemainsDataProvider.DataRow>();
                    }
                    
                    CheckIsSameStorages(selectedRows);
                    // Indexing an empty list throws ArgumentOutOfRangeException, which the catch
                    // below hands to ErrorHandler, so no window opens.
                    storage = selectedRows[0].Storage;

                    foreach (var row in selectedRows)
                    {
                        // The remains overload applies its sign rule here too, so a converted
                        // retail row with positive quantity gets quantity 0.
                        rowID = AddRowInMTIncomeList(doc, row, rowID);
                    }
                }
                else if (HostingEnvironment.CurrentViewPanel.DataContext is SalesAnalysis)
                {
                    List<SalesAnalysisDataProvider.DataRow> selectedRows = HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<SalesAnalysisDataProvider.DataRow>();
                    CheckIsSameStorages(selectedRows);
                    // The first row's storage is taken after the same-storage check, as in the
                    // remains path.
                    storage = selectedRows[0].Storage;

                    foreach (var row in selectedRows)
                    {
                        rowID = AddRowInMTIncomeList(doc, row, rowID);
                    }
                }

                // Unlike FillMTincome, an unavailable or blank storage is simply not assigned,
                // with no exception and no retail check.
                if (!String.IsNullOrWhiteSpace(storage) && TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(storage))
                {
                    doc.Storage = storage;
                }

                // rowID started at 0 and was advanced once per processed source row, so it holds
                // the next unused row ID.
                doc.MaxRowID = rowID;

                // The document total is set to zero, matching the zero Summa on every
                // specification row.
                doc.Summ = 0;
                doc.Chief = TradeParameters.ChiefAccountantName(Core.UI.Settings.ParametersService);
                
                Core.UI.Settings.DocumentService.CreateWindow(doc).Show();
            }
            catch (Exception ex)
            {
                Core.UI.Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Copies only identity, storage, quantity and unit fields, mapping the retail Unit field
        /// to UnitCode; all other remains fields keep their defaults.
        /// </summary>
        private static GoodsRemainsDataProvider.DataRow ConvertAvailabilityRetRowToAvailabilityRow(GoodsRetailAvailabilityDataProvider.DataRow row)
        {
            return new GoodsRemainsDataProvider.DataRow()
            {
                MTID = row.GoodID,
                MTCode = row.GoodCode,
                Storage = row.Storage,
                Quantity = row.Quantity,
                UnitCode = row.Unit,
                UnitBrief = row.UnitBrief
            };
        }

        #endregion MTIncome

        #region MTReturnToSupplier

        /// <summary> Создать новый документ МТ Возврат поставщику с заполнением из остатков. </summary> 
        public static void CreateNewMTReturnToSupplierDoc(bool fillAvailQty, DateOnly docDate, bool showByDifferentParties, bool isFromTurnOver = false)
        {
            // Without an active panel there are no rows to read, so nothing is created or shown.
            if (HostingEnvironment.CurrentViewPanel == null)
            {
                return;
            }

			// Created before the try block, so an exception from Create reaches the caller instead
			// of ErrorHandler.
			MTReturnToSupplier doc = Core.UI.Settings.DocumentService.Create<MTReturnToSupplier>((short)DocumentTypeSE.MTReturnToSupplier);

			int rowID = 0;

			try
			{
				doc.DocDate = docDate;
				doc.SalesConsultant = TradeParameters.DefaultSalesConsultant(Core.UI.Settings.ParametersService);

				// Header storage and partner come from default parameters before the list is
				// filled. Each specification row still takes its own storage from its source row.
				FillMTReturnToSupplierStorage(doc);
				FillMTReturnToSupplierPartnerAndContract(doc);
				FillMTReturnToSupplierDocList(doc, fillAvailQty, ref rowID, showByDifferentParties, isFromTurnOver);

				// rowID advanced only for rows whose material was found, so it equals the next
				// unused specification row ID.
				doc.MaxRowID = rowID;

				// VAT is charged only on rows flagged VAT, at the VAT parameter percentage, and
				// rounded to 2 places; the total adds it to all row sums. Example: Summa 100 (VAT)
				// and 50 (no VAT) at 20 percent give SummVAT 20.00 and Summ 170.00.
				doc.SummVAT = DecimalExtension.RoundAs(doc.MTList.Where(row => row.VAT).Sum(row => row.Summa * CommonParameters.VAT(Core.UI.Settings.ParametersService) / 100), 2);
				doc.Summ = DecimalExtension.RoundAs(doc.MTList.Sum(row => row.Summa) + doc.SummVAT, 2);
                // The Supplier fields are filled from the company's own parameters and its default
                // settlement account.
                doc.SupplierName = CommonParameters.CompanyName(Core.UI.Settings.ParametersService);

                doc.SupplierLegalAddress = TradeParameters.CompanyAddress(Core.UI.Settings.ParametersService);
                doc.SupplierBusinessAddress = TradeParameters.CompanyBusinessAddress(Core.UI.Settings.ParametersService);
                doc.SupplierSettlAcc = TradeSettings.TradeCacheService.AccountInBank.GetDefaultSettlementAccount(true);
                doc.SupplierTaxCode = CommonParameters.TaxCode(Core.UI.Settings.ParametersService);
                doc.SupplierMngPost = TradeParameters.ManagerPost(Core.UI.Settings.ParametersService);
                doc.SupplierMngName = TradeParameters.ManagerName(Core.UI.Settings.ParametersService);
                doc.SupplierChiefAccPost = TradeParameters.ChiefAccountantPost(Core.UI.Settings.ParametersService);
                doc.SupplierChiefAccName = TradeParameters.ChiefAccountantName(Core.UI.Settings.ParametersService);

                Core.UI.Settings.DocumentService.CreateWindow(doc).Show();
            }
            catch (Exception ex)
            {
                Core.UI.Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// The default storage is assigned only when it is non-blank, not marked retail in the
        /// cache (an unknown code counts as non-retail) and reported available by the trade client.
        /// </summary>
        private static void FillMTReturnToSupplierStorage(MTReturnToSupplier doc)
        {
            string storage = TradeParameters.DefaultStorage(Core.UI.Settings.ParametersService);
            if (!String.IsNullOrWhiteSpace(storage))
            {
                if (!(TradeSettings.TradeCacheService.Storage.GetItem(storage)?.Retail ?? false) &&
                    TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(storage))
                {
                    doc.Storage = storage;
                }
            }
        }

        /// <summary>
        /// The default supplier is set only if it exists in the partner cache with its Customer
        /// flag true; the contract is set only when the cache has a default contract for that
        /// partner.
        /// </summary>
        private static void FillMTReturnToSupplierPartnerAndContract(MTReturnToSupplier doc)
        {
            string supplier = TradeParameters.DefaultSupplier(Core.UI.Settings.ParametersService);
            if (!String.IsNullOrWhiteSpace(supplier))
            {
                PartnerCacheRow? partner = TradeSettings.TradeCacheService.Partner.GetItem(supplier);
                if ((partner != null) && partner.Customer)
                {
                    doc.PartnerContractGroup.PartnerCode = supplier;

                    PartnerCacheRow.ContractRow? defaultContract = TradeSettings.TradeCacheService.Partner.GetDefaultContract(partner);
                    if (defaultContract != null)
                    {
                        doc.PartnerContractGroup.ContractCode = defaultContract.Contract;
                    }
                }
            }
        }

        private static void FillMTReturnToSupplierDocList(MTReturnToSupplier doc,
            bool fillAvailQty, ref int rowID, bool showByDifferentParties, bool isFromTurnOver)
        {
            // Both start as null so that, after the call below, the non-null one shows whether
            // rows came from the selection or the focused row.
            GoodsRemainsDataProvider.DataRow? availabilityRow = null;
            List<GoodsRemainsDataProvider.DataRow>? selectedRows = null;

            // Rows are read with fillQtyOut and detailByOperations both false, whatever the
            // caller's other flags are.
            GetAvailabilityFromAvailabilityOrTurnOver(isFromTurnOver, ref availabilityRow, ref selectedRows, false, false);

            if (selectedRows != null)
            {
                // The whole selection is checked against the retail/wholesale rule before any row
                // is added.
                IsStoragesOnlyRetailOrWholesale(selectedRows, String.Format(Trade.Common.Resources.DocOnlyForWholesaleStore, Common.Resources.DocInvoice));

                foreach (var sourceRow in selectedRows)
                {
                    // An exception from the storage check stops the loop and reaches the caller's
                    // catch, so the window is never shown.
                    CheckStorageAvailable(sourceRow.Storage);
                    AddRowInMTReturnToSupplierList(doc, fillAvailQty, sourceRow, ref rowID, showByDifferentParties);
                }
            }
            else if (availabilityRow != null)
            {
                CheckStorageAvailable(availabilityRow.Storage);

                AddRowInMTReturnToSupplierList(doc, fillAvailQty, availabilityRow, ref rowID, showByDifferentParties);
            }
        }

        /// <summary> Добавить строку спецификации в документе МТ Возврата поставщику по строке выборочного остатка </summary>
        private static void AddRowInMTReturnToSupplierList(MTReturnToSupplier doc,
            bool fillAvailQty, GoodsRemainsDataProvider.DataRow sourceRow, ref int rowID, bool showByDifferentParties)
        {
            // The party row is added before the material lookup, so it is added with the current
            // rowID even if no specification row follows.
            if (showByDifferentParties)
            {
                var row = GetCurrentPartiesListRow(sourceRow, fillAvailQty, rowID);
                
                doc.MTExpDocSelectedPartiesList.Add(row);
            }
            
            MaterialCacheRow? mt = TradeSettings.TradeCacheService.Material.GetItem(sourceRow.MTCode);
            if (mt != null)
            {
                MTReturnToSupplier.MTRetToSupSpecificationRow specificationRow = new MTReturnToSupplier.MTRetToSupSpecificationRow();
                specificationRow.RowID = rowID;
                specificationRow.Storage = sourceRow.Storage;
                specificationRow.MTID = sourceRow.MTID;
                specificationRow.MTCode = mt.MTCode;
                specificationRow.MTName = mt.Caption;
                // A row is marked as party-selected only when parties are shown and the source
                // quantity is positive.
                specificationRow.IsPartySelected = showByDifferentParties && sourceRow.Quantity > 0;
                specificationRow.Quantity = GetQuantity(sourceRow.Quantity, fillAvailQty);
                specificationRow.UnitCode = sourceRow.UnitCode;
                specificationRow.UnitBrief = sourceRow.UnitBrief;
                specificationRow.VAT = mt.VAT;               
                // Price comes from the source cost only for a nonzero quantity, so a zero-quantity
                // row carries price 0.
                if (specificationRow.Quantity != 0)
                {
                    specificationRow.Price = Convert.ToDecimal(sourceRow.Cost);
                }
                else
                {
                    specificationRow.Price = 0;
                }
                specificationRow.DiscountPrice = specificationRow.Price;
                // With fillAvailQty the sum is the source cost sum; otherwise it equals the unit
                // price, i.e. one unit's value.
                if (fillAvailQty) 
                {
                    specificationRow.Summa = sourceRow.CostSumm;
                }
                else
                {
                    specificationRow.Summa = specificationRow.Price;
                }

                // Called after Quantity is set, because the sale sum is computed from it.
                FillMTReturnToSupplierSalePrice(specificationRow, doc.DocDate);            
                doc.MTList.Add(specificationRow);
                // The ID advances only when a specification row was actually added, unlike the
                // income methods.
                rowID++;
            }
        }

        /// <summary> Принеобходимости заполнить розничную цену в строку спецификации </summary>
        /// <param name="specificationRow">Строка спецификации товаров</param>
        /// <param name="docDate">Дата документа</param>
        private static void FillMTReturnToSupplierSalePrice(MTReturnToSupplier.MTRetToSupSpecificationRow specificationRow, DateOnly docDate)
        {
            // Sale prices are filled only for storages the cache marks as retail; for other or
            // unknown storages SalePrice and SaleSumma keep their defaults.
            if ((TradeSettings.TradeCacheService.Storage.GetItem(specificationRow.Storage)?.Retail ?? false))
            {
                // The unit coefficient is required for the price query; without a matching
                // quantity unit for this material and unit, nothing is filled.
                MaterialCacheRow.QntUnitRow? qntUnit = TradeSettings.TradeCacheService.Material.GetQntUnit(specificationRow.MTID, specificationRow.UnitCode);
                if (qntUnit != null)
                {
                    MTRetailQtyAndPriceDataProvider.Param param = new MTRetailQtyAndPriceDataProvider.Param()
                    {
                        MTCode = specificationRow.MTCode, UnitCoef = qntUnit.Coef, Storage = specificationRow.Storage,
                        Date = docDate
                    };
                    var res = new MTRetailQtyAndPriceDataProvider(TradeSettings.CreateTradeClient()).GetRows(param);
                    // Only the first returned row's price is used; an empty result leaves the sale
                    // fields unchanged.
                    if (res.Count > 0)
                    {
                        specificationRow.SalePrice = res[0].Price;
                        specificationRow.SaleSumma = PriceHelper.CalculateSum(specificationRow.SalePrice, specificationRow.Quantity);
                    }
                }
            }
        }
        #endregion MTReturnToSupplier
    }
}
