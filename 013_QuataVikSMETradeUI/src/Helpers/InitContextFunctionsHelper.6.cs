/*
 * Builds new retail invoice, material expense, material move and confirmed material move documents
 * from rows picked in an availability or turnover view, then opens each one in a document window.
 * Each public Create method checks for an active view panel, creates the document, sets header
 * fields and calls a Fill…DocList helper. That helper gets a single row or a list of rows through
 * GetAvailabilityFromAvailabilityOrTurnOver, takes the document storage from the first row and
 * calls an AddRow helper for each row. A row counter passed by ref numbers the rows and ends as
 * MaxRowID. Totals are computed afterwards, and any exception goes to the common error handler
 * instead of opening the window.
 */
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Common.Services;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.Services;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.UI.Documents;
using DevExpress.Mvvm;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Ribbon;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls.Primitives;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Models.Caches;
using static QuataVik.SME.Trade.Common.Resources;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.Common.Parameters;
using DevExpress.Mvvm;
using System;
using QuataVik.SME.Trade.UI.Models;
using DevExpress.Utils;
using QuataVik.SME.Common.Models;
using System.Collections.Concurrent;
using CommunityToolkit.Mvvm.ComponentModel;
using DataRow = QuataVik.SME.Trade.Client.Data.Reports.GoodsRemainsDataProvider.DataRow;
using CommonResources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;


namespace QuataVik.SME.Trade.UI.Helpers
{
    public partial class InitContextFunctionsHelper
    {
        /// <summary>
        /// Order matters here: the contract and discount are filled before the rows, because each
        /// row starts from doc.Discount. Totals are computed only after all rows exist.
        /// </summary>
        public static void CreateNewMTInvoiceRetailDoc(bool fillAvailQty, DateOnly docDate, bool showByDifferentParties, 
           bool isFromTurnOver = false)
        {
            // With no active view panel the method returns silently and no document is created.
            if (Core.UI.Settings.HostingEnvironment.CurrentViewPanel == null)
                return;

            // Creation sits outside the try block, so a failure here does not reach ErrorHandler.
            var doc = Core.UI.Settings.DocumentService.Create<MTInvoiceRetail>((short)DocumentTypeSE.MTSaleRetail);
            // Each added specification row takes the current value and then increments it, so
            // afterwards this holds the next free id. For example, three rows with known materials
            // get ids 0, 1 and 2 and leave 3 for MaxRowID.
            var maxRowId = 0;

            try
            {
                doc.DocDate = docDate;

                doc.SalesConsultant = TradeSettings.ParametersService.DefaultSalesConsultant();

                FillMTInvoiceRetailContractAndDiscount(doc);

                FillMTInvoiceRetailDocList(doc, fillAvailQty, ref maxRowId, showByDifferentParties, isFromTurnOver);

                doc.MaxRowID = maxRowId;

                var vat = Core.UI.Settings.ParametersService.VAT();

                // Only rows whose VAT flag is true contribute, each as Summa times the VAT rate
                // divided by 100, and the total is rounded to 2 decimals once. With rows of 1000
                // (VAT) and 500 (no VAT) at a rate of 20, SummVAT is 200. VAT is read with .Value,
                // so every row needs the flag set.
                doc.SummVAT =
                    doc.MTList
                        .Where(row => row.VAT.Value)
                        .Sum(row => row.Summa * Core.UI.Settings.ParametersService.VAT() / 100).RoundAs(2);

                // Continuing the example, Summ is 1000 + 500 + 200 = 1700.
                doc.Summ = (doc.MTList.Sum(row => row.Summa) + doc.SummVAT).RoundAs(2);

                //Դատանի անուն,սեփականատերերը վերցնում ենք կոնստանտի աղյուսակից
                //Բիզնես հասցեն ստանում ենք պահեստների աղյուսակից,եթե այն կա
                //SupplierBusinessAddress
                doc.SupplierName = TradeSettings.ParametersService.CompanyName();

                doc.SupplierLegalAddress = TradeSettings.ParametersService.CompanyAddress();
                // The supplier settlement account is the default one from the bank account cache.
                doc.SupplierSettlAcc = TradeSettings.TradeCacheService.AccountInBank.GetDefaultSettlementAccount(true);
                doc.SupplierTaxCode = TradeSettings.ParametersService.TaxCode();
                doc.SupplierMngPost = TradeSettings.ParametersService.ManagerPost();
                doc.SupplierMngName = TradeSettings.ParametersService.ManagerName();
                doc.SupplierChiefAccPost = TradeSettings.ParametersService.ChiefAccountantPost();
                doc.SupplierChiefAccName = TradeSettings.ParametersService.ChiefAccountantName();

                // The window opens only after every filling step has succeeded.
                Core.UI.Settings.DocumentService.CreateWindow((Document)doc).Show();
            }
            catch (Exception ex)
            {
                // ASExceptions thrown by the storage and retail checks also end up here, so the
                // user sees the error and no window opens.
                Core.UI.Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// If the lookup returns a list, the list is used and the single row is ignored. Otherwise
        /// the single row is used, and with neither of them the document stays without rows.
        /// </summary>
        private static void FillMTInvoiceRetailDocList(MTInvoiceRetail doc, bool fillAvailQty, ref int rowID, bool showByDifferentParties, 
            bool isFromTurnOver)
        {
            DataRow sourceRow = null;
            List<DataRow> sourceRows = null;

            // The discount, price-list and fee settings are read once per document and passed to
            // every row.
            var useDiscount = TradeSettings.ParametersService.DiscountUse();
           
            //Գնացուցակը հաշվարկելու համար արժեքի տիպը
            var priceListType = TradeSettings.ParametersService.DefaultSalePrice();

            var envFeePayer = false;
            envFeePayer = TradeSettings.ParametersService.EnvironmentalFeePayer();

            GetAvailabilityFromAvailabilityOrTurnOver(isFromTurnOver, ref sourceRow, ref sourceRows, false, false);

            if (sourceRows != null)
            {
                // The storages are checked across the list before the first row's storage is taken
                // as the one storage of the document.
                CheckIsSameStorages(sourceRows);
                // The retail check and the storage assignment use only the first row. Each row's
                // storage is then checked separately inside the loop.
                CheckAndFillMTInvoiceRetailStorage(doc, sourceRows.First().Storage);

                foreach (var row in sourceRows)
                {
                    CheckStorageAvailable(row.Storage);

                    AddRowInMTInvocieRetailList(doc, fillAvailQty, row, ref rowID, showByDifferentParties, useDiscount, priceListType, envFeePayer);
                }
            }
            else if (sourceRow != null)
            {
                CheckAndFillMTInvoiceRetailStorage(doc, sourceRow.Storage);

                CheckStorageAvailable(sourceRow.Storage);

                AddRowInMTInvocieRetailList(doc, fillAvailQty, sourceRow, ref rowID, showByDifferentParties, useDiscount, priceListType, envFeePayer);
            }
        }

        /// <summary>
        /// Sets the company business address as a default and rejects storages that are not retail.
        /// It assigns the storage only when the storage is non-blank and the trade client reports
        /// it available. When the cached storage has its own address, that address replaces the
        /// company's.
        /// </summary>
        private static void CheckAndFillMTInvoiceRetailStorage(MTInvoiceRetail doc, string storage)
        {
            doc.SupplierBusinessAddress = TradeSettings.ParametersService.CompanyBusinessAddress();

            var storageCacheValue = TradeSettings.TradeCacheService.Storage.GetItem(storage);

            // A storage missing from the cache gives null, which fails this test. Such a storage
            // is rejected just like a wholesale one.
            if (storageCacheValue?.Retail != true)
                throw new ASException(string.Format(TradeResources.DocOnlyForRetailStorage, CommonResources.DocInvoiceRetail));

            // An unavailable or blank storage is not assigned, but no error is raised at this
            // point.
            if (!string.IsNullOrWhiteSpace(storage) && TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(storage))
                doc.Storage = storage;
            
            var storageValue = TradeSettings.TradeCacheService.Storage.GetItem(storage);
            if (storageValue != null && !string.IsNullOrWhiteSpace(storageValue.Address))
                doc.SupplierBusinessAddress = storageValue.Address;
        }

        /// <summary>
        /// The default customer is applied only when it is cached and flagged as a customer. Its
        /// default contract, if one exists, supplies the contract code and the document discount
        /// percent. Without a contract, only the partner code is set.
        /// </summary>
        private static void FillMTInvoiceRetailContractAndDiscount(MTInvoiceRetail doc)
        {
            //Կնքված պայմանագրի ստանալը և պատահման դեպքում աղյուսակի տվյալների լցնելը
            var defaultCustomer = TradeSettings.ParametersService.DefaultCustomer();

            if (!string.IsNullOrWhiteSpace(defaultCustomer))
            {
                var partnerCacheRow = TradeSettings.TradeCacheService.Partner.GetItem(defaultCustomer);

                if (partnerCacheRow != null && partnerCacheRow.Customer)
                {
                    doc.PartnerContractGroup.PartnerCode = defaultCustomer;

                    var contractCacheRow = TradeSettings.TradeCacheService.Partner.GetDefaultContract(partnerCacheRow);

                    if (contractCacheRow != null)
                    {
                        doc.PartnerContractGroup.ContractCode = contractCacheRow.Contract;
                        doc.Discount = contractCacheRow.Percent;
                    }
                }
            }
        }

        /// <summary>
        /// Builds one specification row: quantity, discount, VAT flag, price from the server, then
        /// the discounted price and sum, and finally the environmental fee. Each step feeds the
        /// next.
        /// </summary>
        private static void AddRowInMTInvocieRetailList(MTInvoiceRetail doc, bool fillAvailQty, DataRow row, 
            ref int rowId, bool showByDifferentParties, bool useDiscount, string priceListType, bool envFeePayer)
        {
            // The party row is built with the current rowId, the same id the specification row
            // gets. It is added before the material lookup, so it stays even when that lookup
            // fails.
            if (showByDifferentParties)
            {
                var partyRow = GetCurrentPartiesListRow(row, fillAvailQty, rowId);

                doc.MTExpDocSelectedPartiesList.Add(partyRow);
            }

            var material = TradeSettings.TradeCacheService.Material.GetItem(row.MTCode);

            // For an unknown material, no specification row is added and rowId does not advance,
            // so the next row reuses this id.
            if (material == null)
                return;

            // With fillAvailQty, the available quantity is copied and negatives are clamped to 0.
            // Otherwise a row with stock gets 1. A source quantity of 5 gives 5 or 1, and -2 gives
            // 0 either way. Party selection is marked only for rows with positive stock.
            var docRow = new MTInvoiceBase.MTInvoiceSpecificationRow
            {
                RowID = rowId, ItemType = material.Type, Storage = row.Storage,
                ItemID = row.MTID, ItemCode = row.MTCode, ItemName = material.Caption,
                IsPartySelected = showByDifferentParties && row.Quantity > 0,
                Quantity = fillAvailQty ? (row.Quantity > 0 ? row.Quantity : 0) : (row.Quantity > 0 ? 1 : 0),

            };

            // The two branches come down to this: a nonzero material discount wins, otherwise the
            // document discount stays. Document 10 and material 0 give 10, document 10 and
            // material 5 give 5, and document 0 and material 5 give 5. When discounts are off, the
            // row keeps its default discount.
            if (useDiscount)
            {
                docRow.Discount = doc.Discount;

                //Տվյալ փաստաթղթի համար տոկոսը ստեղծված կարգավիճակում 0 է
                //եթե տվյալ փաստաթղթի տոկոսը 0 է,ակսուծին դեպքում բերած նյութի տոկոսը փոխարինում է փաստաթղթի տոկոսին
                if (docRow.Discount == 0)
                    docRow.Discount = material.Discount;
                else if (material.Discount != 0)
                    docRow.Discount = material.Discount;
            }

            docRow.UnitCode = row.UnitCode;
            docRow.UnitBrief = row.UnitBrief;
            docRow.VAT = material.VAT;

            // The price is requested per row from the trade client for the configured price list,
            // the document VAT type, the material, the unit and the document date. So every row
            // costs one service call.
            docRow.Price = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(priceListType, doc.VATType, row.MTID, row.UnitCode, doc.DocDate, "AMD"); // "AMD" - Դրամի արժույթը

            //Նյութի գինը արտահայտված հաջորդականությամբ նախ պետք էր գտնել անզեղչ գինը,բայց քանի որ բերված է արդեն պատրաստի գինը,գտնում ենք անզեղչ գինը
            //Նույն հաջորդականությամբ ստանում զեղչված գուման
            //DiscountPrice = Price* Discount/100
            //Վերջինը գր արտահայտում ենք Summa- Դրամային
            //Summa = DiscountPrice * Quantity
            docRow.DiscountPrice = PriceHelper.CalculateDiscountPrice(docRow.Price, docRow.Discount);
            // Summa depends on DiscountPrice, which is computed on the line above, so the two
            // lines must stay in this order. A row with quantity 0 still gets a price.
            docRow.Summa = PriceHelper.CalculateSum(docRow.DiscountPrice, docRow.Quantity);

            // The fee is computed only when the company is configured as a fee payer. The rate
            // comes from the material. The amount is derived from the finished Summa, the row VAT
            // flag, the document VAT type, the global VAT rate and the VAT-included setting.
            if (envFeePayer)
            {
                docRow.EnvFeePercent = material.EcoFeeRate;

                docRow.EnvFeeSumma =
                    global::QuataVik.SME.Trade.Common.Helpers.PriceHelper.GetEnvironmentalFeeAmount(docRow.Summa, docRow.EnvFeePercent, docRow.VAT.Value, doc.VATType, Core.UI.Settings.ParametersService.VAT(), TradeSettings.ParametersService.VATIncluded());
            }
            
            doc.MTList.Add(docRow);

            // The counter advances only after the row has been added.
            rowId++;
        }

        /// <summary>
        /// Unlike the retail invoice, this document gets no supplier data and no VAT. Its total is
        /// the plain sum of the row sums, rounded to 2 decimals.
        /// </summary>
        public static void CreateNewMTExpenseDoc(bool fillAvailQty, DateOnly docDate, bool showByDifferentParties, 
            bool isFromTurnOver = false)
        {
            if (Core.UI.Settings.HostingEnvironment.CurrentViewPanel == null)
                return;

            var doc = Core.UI.Settings.DocumentService.Create<MTExpense>((short)DocumentTypeSE.MTExpense);
            var maxRowId = 0;

            try
            {
                doc.DocDate = docDate;

                FillMTExpenseDocList(doc, fillAvailQty, ref maxRowId, showByDifferentParties, isFromTurnOver);

                doc.MaxRowID = maxRowId;

                // Row sums come only from party selections, so without party mode this total is 0.
                doc.Summ = (doc.MTList.Sum(row => row.Summa)).RoundAs(2);

                doc.Chief = TradeSettings.ParametersService.ChiefAccountantName();

                Core.UI.Settings.DocumentService.CreateWindow((Document)doc).Show();
            }
            catch (Exception ex)
            {
                Core.UI.Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Follows the same single-or-list pattern as the retail invoice. The storage check here
        /// rejects retail storages instead of requiring them.
        /// </summary>
        private static void FillMTExpenseDocList(MTExpense doc, bool fillAvailQty, ref int rowID, bool showByDifferentParties,
            bool isFromTurnOver)
        {
            DataRow sourceRow = null;
            List<DataRow> sourceRows = null;

            GetAvailabilityFromAvailabilityOrTurnOver(isFromTurnOver, ref sourceRow, ref sourceRows, false, false);

            if (sourceRows != null)
            {
                CheckIsSameStorages(sourceRows);
                FillMTExpenseSotrage(doc, sourceRows.First().Storage);

                foreach (var row in sourceRows)
                {
                    CheckStorageAvailable(row.Storage);

                    AddRowInMTExpenseList(doc, fillAvailQty, row, ref rowID, showByDifferentParties);
                }
            }
            else if (sourceRow != null)
            {
                CheckStorageAvailable(sourceRow.Storage);
                
                FillMTExpenseSotrage(doc, sourceRow.Storage);

                AddRowInMTExpenseList(doc, fillAvailQty, sourceRow, ref rowID, showByDifferentParties);
            }
        }

        /// <summary>
        /// Only a storage cached as retail is rejected. A storage missing from the cache passes,
        /// and it is assigned without an availability test.
        /// </summary>
        private static void FillMTExpenseSotrage(MTExpense doc, string storage)
        {
            var storageCacheValue = TradeSettings.TradeCacheService.Storage.GetItem(storage);

            if (storageCacheValue?.Retail == true)
                throw new ASException(string.Format(TradeResources.DocOnlyForWholesaleStore, CommonResources.DocMTExpense));

            doc.Storage = storage;
        }

        /// <summary>
        /// The row sum is the party row's ExpSumma when party mode is on, and 0 otherwise. An
        /// unknown material still leaves the party row in place but adds no specification row and
        /// does not advance rowId. The code comes from the material cache, not from the source row.
        /// </summary>
        private static void AddRowInMTExpenseList(MTExpense doc, bool fillAvailQty, DataRow sourceRow, ref int rowId, bool showByDifferentParties)
        {
            var summ = 0.0m;

            if (showByDifferentParties)
            {
                var selectItem = GetCurrentPartiesListRow(sourceRow, fillAvailQty, rowId);

                summ = selectItem.ExpSumma;

                doc.MTExpDocSelectedPartiesList.Add(selectItem);
            }

            var materialCacheValue = TradeSettings.TradeCacheService.Material.GetItem(sourceRow.MTCode);

            if (materialCacheValue != null)
            {
                var row = new MTExpense.MTExpenseSpecificationRow
                {
                    RowID = rowId,
                    MTID = sourceRow.MTID,
                    MTCode = materialCacheValue.MTCode,
                    MTName = materialCacheValue.Caption,
                    IsPartySelected = showByDifferentParties && sourceRow.Quantity > 0,
                    Quantity = GetQuantity(sourceRow.Quantity, fillAvailQty),
                    UnitCode = sourceRow.UnitCode,
                    UnitBrief = sourceRow.UnitBrief,
                    Summa = summ,
                };

                doc.MTList.Add(row);

                rowId++;
            }
        }

        /// <summary>
        /// Row sums are nullable. Sum skips nulls, and the total is rounded to 2 decimals.
        /// </summary>
        public static void CreateNewMTMoveDoc(bool fillAvailQty, DateOnly docDate, bool showByDifferentParties, 
            bool isFromTurnOver = false)
        {
            if (Core.UI.Settings.HostingEnvironment.CurrentViewPanel == null)
                return;

            var doc = Core.UI.Settings.DocumentService.Create<MTMove>((short)DocumentTypeSE.MTMove);
            var maxRowId = 0;

            try
            {
                doc.DocDate = docDate;

                FillMTMoveDocList(doc, fillAvailQty, ref maxRowId, showByDifferentParties, isFromTurnOver);

                doc.MaxRowID = maxRowId;

                doc.Summ = (doc.MTList.Sum(row => row.Summa) ?? 0.0m).RoundAs(2);

                doc.Chief = TradeSettings.ParametersService.ChiefAccountantName();

                Core.UI.Settings.DocumentService.CreateWindow((Document)doc).Show();
            }
            catch (Exception ex)
            {
                Core.UI.Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Works like CreateNewMTMoveDoc but creates the confirmed move type. Both share
        /// FillMTMoveDocList through their common base type.
        /// </summary>
        public static void CreateNewMTMoveWithConfirmationDoc(bool fillAvailQty, DateOnly docDate, 
            bool showByDifferentParties, bool isFromTurnOver = false)
        {
            if (Core.UI.Settings.HostingEnvironment.CurrentViewPanel == null)
                return;

            var doc = Core.UI.Settings.DocumentService.Create<MTMoveWithConfirmation>((short)DocumentTypeSE.MTMoveWithConfirmation);
            var maxRowId = 0;

            try
            {
                doc.DocDate = docDate;

                FillMTMoveDocList(doc, fillAvailQty, ref maxRowId, showByDifferentParties, isFromTurnOver);

                doc.MaxRowID = maxRowId;

                doc.Summ = (doc.MTList.Sum(row => row.Summa) ?? 0.0m).RoundAs(2);

                doc.Chief = TradeSettings.ParametersService.ChiefAccountantName();

                Core.UI.Settings.DocumentService.CreateWindow((Document)doc).Show();
            }
            catch (Exception ex)
            {
                Core.UI.Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// In turnover mode the selection must contain stock. A list made only of zero-quantity
        /// rows, or a single zero row, throws. In a mixed list the zero rows are skipped. In
        /// availability mode every row is added. The expense storage comes from the first row, and
        /// its retail flag is looked up once and passed to every row.
        /// </summary>
        private static void FillMTMoveDocList(MTMoveWithConfirmationBase doc, bool fillAvailQty, ref int rowID, 
            bool showByDifferentParties, bool isFromTurnOver)
        {
            DataRow sourceRow = null;
            List<DataRow> sourceRows = null;

            GetAvailabilityFromAvailabilityOrTurnOver(isFromTurnOver, ref sourceRow, ref sourceRows, false, false);

            if (sourceRows != null)
            {
                if (isFromTurnOver)
                {
                    // For example, quantities 0 and 0 throw. Quantities 0 and 3 pass, and only the
                    // second row is added by the loop below.
                    if (sourceRows.Any(x => x.Quantity != 0) == false)
                    {
                        throw new ASException(TradeResources.AllRowQtyRemZero);
                    }
                }

                CheckIsSameStorages(sourceRows);

                doc.StorageExpense = sourceRows.First().Storage;

                // A storage missing from the cache counts as non-retail.
                var isRetailStorage = TradeSettings.TradeCacheService.Storage.GetItem(doc.StorageExpense)?.Retail ?? false;

                foreach (var row in sourceRows)
                {
                    CheckStorageAvailable(row.Storage);

                    if (!isFromTurnOver || (isFromTurnOver && (row.Quantity != 0)))
                    {
                        AddRowInMTMoveList(doc, fillAvailQty, row, ref rowID, showByDifferentParties, isRetailStorage);
                    }
                }
            }
            else if (sourceRow != null)
            {
                if (isFromTurnOver)
                {
                    if (sourceRow.Quantity == 0)
                    {
                        throw new ASException(TradeResources.AllRowQtyRemZero);
                    }
                }

                CheckStorageAvailable(sourceRow.Storage);

                doc.StorageExpense = sourceRow.Storage;

                AddRowInMTMoveList(doc, fillAvailQty, sourceRow, ref rowID, showByDifferentParties, TradeSettings.TradeCacheService.Storage.GetItem(doc.StorageExpense)?.Retail ?? false);
            }
        }

        /// <summary>
        /// Adds the party row first under the current rowId. It then hands the source row to
        /// AddRowToMTMoveList, which advances rowId through the shared ref, with the sixth argument
        /// fixed to false.
        /// </summary>
        private static void AddRowInMTMoveList(MTMoveWithConfirmationBase doc, bool fillAvailQty, DataRow sourceRow, 
            ref int rowId, bool showByDifferentParties, bool storageExpenseIsRetail)
        {
            if (showByDifferentParties)
            {
                var selectItem = GetCurrentPartiesListRow(sourceRow, fillAvailQty, rowId);

                doc.MTExpDocSelectedPartiesList.Add(selectItem);
            }

            AddRowToMTMoveList(doc, sourceRow, fillAvailQty, ref rowId, showByDifferentParties, false, storageExpenseIsRetail);
        }
    }
}
