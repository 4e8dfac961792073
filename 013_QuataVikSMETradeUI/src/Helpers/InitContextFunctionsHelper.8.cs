/*
 * Builds new invoice-for-pay and goods complectation documents from goods-remains rows in the
 * current view panel, and holds shared checks for those builders. For an invoice,
 * CreateNewInvoiceForPayDoc fills the header from parameters and caches. It then lets
 * FillInvoiceForPayDocList turn the chosen availability rows into priced lines through
 * AddCurrentRowToInvoiceForPayList, totals the lines and opens an editing window. For
 * complectation, an empty selection yields one document opened in a window. A selection instead
 * stores one document per qualifying row without opening it. FillMTComplection sets storages and
 * quantity and then has LoadComplectPartsList expand the complect into component rows. Exceptions
 * in the public entry points go to Settings.ErrorHandler instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuataVik.SME.Common.Exceptions;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Helpers;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Documents.Goods;
using QuataVik.SME.Trade.UI.DataView;
using QuataVik.SME.Trade.UI.DropDown;
using DevExpress.Xpf.Core;

namespace QuataVik.SME.Trade.UI.Helpers
{
    public partial class InitContextFunctionsHelper
    {
        #region Invoice For Pay

        /// <summary>
        /// Nothing happens when no view panel is current; the document is created before the try,
        /// so any failure while filling it reaches the error handler and no window is shown.
        /// </summary>
        public static void CreateNewInvoiceForPayDoc(bool fillAvailQty, bool isFromTurnOver)
        {
            if (Settings.HostingEnvironment.CurrentViewPanel == null)
            {
                return;
            }
            InvoiceForPay doc = Settings.DocumentService.Create<InvoiceForPay>((short)DocumentTypeSE.InvoiceForPay);

            int rowID = 0;
            try
            {
                doc.DocDate = Settings.HostingEnvironment.CurrentDate;
                doc.DocNum = Settings.ParametersService.InvoiceForPayNumber();
                // Partner and contract must be filled before the lines, because each line takes
                // doc.Discount (the contract percent) as its default discount; PriceListType is
                // likewise set before FillInvoiceForPayDocList since line prices are looked up by
                // it.
                FillInvoiceForPayPartnerContractAndDiscount(doc);
                doc.SalesConsultant = Settings.ParametersService.DefaultSalesConsultant();
                doc.PriceListType = Settings.ParametersService.DefaultSalePrice();
                doc.SupplierBusinessAddress = Settings.ParametersService.CompanyBusinessAddress();
                doc.SupplierName = Settings.ParametersService.CompanyName();
                doc.SupplierLegalAddress = Settings.ParametersService.CompanyAddress();
                doc.SupplierSettlAcc = TradeSettings.TradeCacheService.AccountInBank.GetDefaultSettlementAccount(true);
                doc.SupplierSettlAcc = TradeSettings.TradeCacheService.AccountInBank.GetDefaultSettlementAccount(true);
                doc.SupplierTaxCode = Settings.ParametersService.TaxCode();
                doc.SupplierMngPost = Settings.ParametersService.ManagerPost();
                doc.SupplierMngName = Settings.ParametersService.ManagerName();
                doc.SupplierChiefAccPost = Settings.ParametersService.ChiefAccountantPost();
                doc.SupplierChiefAccName = Settings.ParametersService.ChiefAccountantName();
                // MaxRowID restarts at 0 here; each added line takes the current MaxRowID as its
                // RowID and increments it, so lines are numbered 0, 1, 2 in the order added.
                doc.MaxRowID = rowID;
                FillInvoiceForPayDocList(doc, fillAvailQty, ref rowID, isFromTurnOver);
                // VAT is charged only on lines whose VAT flag is set and is added on top of the
                // line sums: lines of 1000 (VAT) and 500 (no VAT) at a VAT rate of 20 give SummVAT
                // 200 and Summ 1700.
                doc.SummVAT = (doc.MTList.Where(row => row.VAT.Value).Sum(row => row.Summa * Settings.ParametersService.VAT() / 100)).RoundAs(2);
                doc.Summ = (doc.MTList.Sum(row => row.Summa) + doc.SummVAT).RoundAs(2);

                InvoiceForPayWindow invoiceForPayWindow = ((InvoiceForPayWindow)Settings.DocumentService.CreateWindow(doc));
                invoiceForPayWindow.Show();
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// A non-null list of selected rows takes precedence over the single current row, and with
        /// neither, the document stays without lines. Every source storage is checked before its
        /// line is added. An unavailable storage throws here and ends the whole creation in the
        /// caller's catch.
        /// </summary>
        private static void FillInvoiceForPayDocList(InvoiceForPay doc, bool fillAvailQty, ref int rowID, bool isFromTurnOver)
        {
            GoodsRemainsDataProvider.DataRow availabilityRow = null;
            List<GoodsRemainsDataProvider.DataRow> selectedData = null;

            GetAvailabilityFromAvailabilityOrTurnOver(isFromTurnOver, ref availabilityRow, ref selectedData, false, false);

            string storage = Settings.ParametersService.DefaultStorage();
            if (!string.IsNullOrWhiteSpace(storage))
            {
                doc.Storage = storage;
            }

            if (selectedData != null)
            {
                foreach (GoodsRemainsDataProvider.DataRow availabilitySelectedRow in selectedData)
                {
                    CheckStorageAvailable(availabilitySelectedRow.Storage);
                    AddCurrentRowToInvoiceForPayList(doc, availabilitySelectedRow, rowID, fillAvailQty);
                }
            }
            else if (availabilityRow != null)
            {
                CheckStorageAvailable(availabilityRow.Storage);
                AddCurrentRowToInvoiceForPayList(doc, availabilityRow, rowID, fillAvailQty);
            }
        }

        /// <summary>
        /// A source row whose material code is not in the material cache is skipped with no line
        /// added. Quantity depends on fillAvailQty: available 7.5 gives 7.5 when it is true and 1
        /// when it is false, while any non-positive availability such as -2 gives 0 either way.
        /// </summary>
        public static void AddCurrentRowToInvoiceForPayList(InvoiceForPay doc, GoodsRemainsDataProvider.DataRow sourceRow,
            int rowID, bool fillAvailQty)
        {
            MaterialCacheRow goodsFromSource =
                TradeSettings.TradeCacheService.Material.GetItem(sourceRow.MTCode, false);
            if (goodsFromSource == null)
            {
                return;
            }

            var currentRow = new MTInvoiceBase.MTInvoiceSpecificationRow();
            currentRow.UnitCode = goodsFromSource.Unit;
            currentRow.RowID = doc.MaxRowID;
            currentRow.ItemType = GoodsTypesSE.Good.Value;
            currentRow.Storage = sourceRow.Storage;
            currentRow.ItemID = sourceRow.MTID;
            currentRow.ItemCode = goodsFromSource.MTCode;
            currentRow.ItemName = goodsFromSource.Caption;
            currentRow.Quantity = fillAvailQty
                ? (sourceRow.Quantity > 0 ? sourceRow.Quantity : 0)
                : (sourceRow.Quantity > 0 ? 1 : 0);
            // The row starts with the document discount, and a non-zero material discount replaces
            // it in both branches: doc 5 and material 0 gives 5, doc 5 and material 10 gives 10,
            // doc 0 and material 0 gives 0. When discount use is off, the row discount is not set
            // here.
            if (Settings.ParametersService.DiscountUse())
            {
                currentRow.Discount = doc.Discount;

                if (currentRow.Discount == 0)
                {
                    currentRow.Discount = goodsFromSource.Discount;
                }
                else if (goodsFromSource.Discount != 0)
                {
                    currentRow.Discount = goodsFromSource.Discount;
                }
            }

            currentRow.UnitBrief = sourceRow.UnitBrief;
            currentRow.VAT = goodsFromSource.VAT;
            
            // A trade client is created for each line to ask the server for the price under the
            // document's price list, VAT type and date, always in the "AMD" currency.
            var tradeClientFromConfigForContext = TradeSettings.CreateTradeClient();
            currentRow.Price = tradeClientFromConfigForContext.CommonServices.GetPriceForGivenPriceListAndVATType(doc.PriceListType, doc.VATType, currentRow.ItemID, 
                currentRow.UnitCode, doc.DocDate, "AMD");
            
            // Worked example: Price 1000 with Discount 10 gives DiscountPrice 900, and Quantity 3
            // then gives Summa 2700, each rounded to 2 decimals.
            currentRow.DiscountPrice = (currentRow.Price * (1 - currentRow.Discount / 100)).RoundAs(2);
            
            currentRow.Summa = (currentRow.DiscountPrice * currentRow.Quantity).RoundAs(2);
            // The environmental fee is filled only when the company is set up as its payer; it is
            // derived from the already discounted Summa together with the row VAT flag, the
            // document VAT type, the VAT rate and whether prices include VAT.
            if (Settings.ParametersService.EnvironmentalFeePayer())
            {
                currentRow.EnvFeePercent = goodsFromSource.EcoFeeRate;
                currentRow.EnvFeeSumma = Trade.Common.Helpers.PriceHelper.GetEnvironmentalFeeAmount(currentRow.Summa, currentRow.EnvFeePercent,
                    currentRow.VAT.Value, doc.VATType, Settings.ParametersService.VAT(),
                    Settings.ParametersService.VATIncluded());
            }

            doc.MTList.Add(currentRow);
            doc.MaxRowID++;
            rowID++;
        }

        /// <summary>
        /// Partner, contract and discount are set only when a default customer code is configured,
        /// found in the partner cache and flagged as a customer; otherwise they keep the values
        /// they had at creation. Without a default contract, only the partner code is set.
        /// </summary>
        private static void FillInvoiceForPayPartnerContractAndDiscount(InvoiceForPay doc)
        {
            string partnerCode = Settings.ParametersService.DefaultCustomer();
            if (!string.IsNullOrWhiteSpace(partnerCode))
            {
                PartnerCacheRow partner = TradeSettings.TradeCacheService.Partner.GetItem(partnerCode, false);
                if (partner != null && partner.Customer)
                {
                    doc.PartnerContractGroup.PartnerCode = partnerCode;

                    PartnerCacheRow.ContractRow contractRow = TradeSettings.TradeCacheService.Partner.GetDefaultContract(partner, null, false);
                    if (contractRow != null)
                    {
                        doc.PartnerContractGroup.ContractCode = contractRow.Contract;
                        doc.Discount = contractRow.Percent;
                    }
                }
            }
        }
        #endregion

        #region MT Complectation

        /// <summary>
        /// Behaviour splits on whether the current panel has any selected rows: an empty selection
        /// opens one unsaved document for editing, a selection stores a batch of documents.
        /// </summary>
        public static void CreateNewMTComplectionDoc(DateOnly docDate, bool isFromTurnOver = false)
        {
            if (Settings.HostingEnvironment.CurrentViewPanel == null)
            {
                return;
            }
            try
            {
                if (!Settings.HostingEnvironment.CurrentViewPanel.GetSelectedAny())
                {
                    MTComplectation doc = Settings.DocumentService.Create<MTComplectation>((short)DocumentTypeSE.MTComplectation);
                    doc.DocDate = docDate;
                    // For the single document, the row's own storage is passed as both income and
                    // expense storage.
                    GoodsRemainsDataProvider.DataRow availabilityRow = GetAvailabilityRowFromAvailabilityOrTurnOver(isFromTurnOver, true, false);

                    FillMTComplection(ref doc, availabilityRow.Storage, availabilityRow);

                    Settings.DocumentService.CreateWindow(doc).Show();
                }
                else
                {

                    // Only shortage rows (negative quantity) on non-retail storages qualify; a
                    // storage missing from the cache counts as non-retail. The query is deferred,
                    // so it is evaluated again by Count, FirstOrDefault and the loop.
                    IEnumerable<GoodsRemainsDataProvider.DataRow> data = Settings.HostingEnvironment.CurrentViewPanel.GetSelectedRows<GoodsRemainsDataProvider.DataRow>().Where(row => row.Quantity < 0 && !(TradeSettings.TradeCacheService.Storage.GetItem(row.Storage, false)?.Retail ?? false));
                    if (data.Count() == 0)
                    {
                        // With no qualifying row, the message reaches the error handler and no
                        // document or dialog is created.
                        throw new ASException(string.Format(Resources.DocOnlyForWholesaleStoreAndNegativeQty, Resources.DocMTComplectation));
                    }

                    MTComplectation doc = Settings.DocumentService.Create<MTComplectation>((short)DocumentTypeSE.MTComplectation);

                    DialogWindow selectStorageWindow = new DialogWindow();
                    DropDownControl storages = new DropDownControl();
                    selectStorageWindow.Name = Resources.DocMTComplectation;

                    // The dialog asks for the storage components are taken from, defaulting to the
                    // first qualifying row's storage, plus whether to open the journal afterwards.
                    storages = selectStorageWindow.AddDropDownControl("OutStorage", Resources.OutStorage, new Storages());
                    storages.Code = data.FirstOrDefault().Storage;

                    selectStorageWindow.AddBooleanControl("ShowStorageDocsDataView", Resources.ShowDocumentsJournal, false);

                    selectStorageWindow.ShowDialog();

                    // Each qualifying row gets its own document with a fresh number and the
                    // current user as owner. It is stored at once, and a failed store is retried
                    // once as a Draft. If that retry also fails, the exception leaves the loop, so
                    // later rows get no document while earlier ones stay stored.
                    foreach (GoodsRemainsDataProvider.DataRow availabilityRow in data)
                    {
                        doc = Settings.DocumentService.Create<MTComplectation>((short)DocumentTypeSE.MTComplectation);
                        doc.DocDate = docDate;
                        doc.DocNum = Settings.ParametersService.MTComplect();
                        doc.Owner = Settings.LoginService.UserName;
                        FillMTComplection(ref doc, storages.Code, availabilityRow);
                        try
                        {
                            Settings.DocumentService.Store(doc, new StoreRequest());
                        }
                        catch
                        {
                            Settings.DocumentService.Store(doc, new StoreRequest { State = (byte)DocumentStateSE.Draft });
                        }
                    }

                    // The journal is limited to complectation documents of the given date, any
                    // owner, in draft or processed state, so the documents just stored appear in
                    // it.
                    if ((bool)selectStorageWindow["ShowStorageDocsDataView"])
                    {
                        new AllDocumentsJournalDataView()
                        {
                            StartDate = docDate,
                            EndDate = docDate,
                            DocTypeParam = Convert.ToString(DocumentTypeSE.MTComplectation.Value),
                            DocOwner = string.Empty,
                            DocState = DocumentStateSE.DraftOrProcessed.ValueUI
                        }.Show(true);
                    }
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Retail storages are rejected. The row's storage receives the assembled complect and
        /// storageEx supplies the components. Both are checked and assigned only when the row's
        /// storage is not blank. The shortage becomes the quantity to build, so -4 gives 4 and any
        /// non-negative quantity gives 0.
        /// </summary>
        private static void FillMTComplection(ref MTComplectation doc, string storageEx, GoodsRemainsDataProvider.DataRow availabilityRow)
        {
            if (TradeSettings.TradeCacheService.Storage.GetItem(availabilityRow.Storage, false)?.Retail ?? false)
            {
                throw new ASException(string.Format(Resources.DocOnlyForWholesaleStore, Resources.DocMTComplectation));
            }

            if (!string.IsNullOrWhiteSpace(availabilityRow.Storage))
            {
                CheckStorageAvailable(availabilityRow.Storage);
                doc.StorageIncome = availabilityRow.Storage;
                CheckStorageAvailable(storageEx);
                doc.StorageExpense = storageEx;
            }
            doc.MTComplectCode = availabilityRow.MTCode;
            doc.QuantityUnit = availabilityRow.UnitCode;

            if (availabilityRow.Quantity < 0)
            {
                doc.Quantity = Math.Abs(availabilityRow.Quantity);
            }
            else
            {
                doc.Quantity = 0;
            }

            LoadComplectPartsList(doc, availabilityRow);
        }
        
        /// <summary>
        /// Errors are handled here, so the caller still opens or stores the document even if the
        /// parts list is empty or incomplete. Parts are added only when the material is cached and
        /// the provider returns rows, and RowIDs then restart at 0.
        /// </summary>
        private static void LoadComplectPartsList(MTComplectation doc, GoodsRemainsDataProvider.DataRow sourceRow)
        {
            try
            {
                MaterialCacheRow material = TradeSettings.TradeCacheService.Material.GetItem(sourceRow.MTCode, false);
                decimal qty = doc.Quantity.Value;

                if (material != null)
                {
                    MaterialCacheRow.QntUnitRow materialRow = TradeSettings.TradeCacheService.Material.GetQntUnit(material.MTCode, doc.QuantityUnit, false);
                    if (materialRow != null)
                    {
                        // The document quantity is converted by the unit coefficient when the unit
                        // is known for the material: 4 units with Coef 2 become 8.
                        qty *= materialRow.Coef;
                    }

                    var complectPartsRows = new MTComplectsPartsDataProvider(TradeSettings.CreateTradeClient()).GetRows(new MTComplectsPartsDataProvider.Param
                    {
                        ComplectCode = sourceRow.MTCode
                    });

                    if (complectPartsRows.Count > 0)
                    {
                        doc.MaxRowID = 0;

                        foreach (MTComplectsPartsDataProvider.DataRow data in complectPartsRows)
                        {
                            var temp = new MTComplectation.MTComplectationSpecificationRow();
                            
                            temp.ItemType = data.ItemType;
                            temp.ItemCode = data.MTSourceCode;
                            temp.ItemID = data.MTSourceID;
                            temp.ItemName = data.MTSourceCaption;
                            temp.UnitCode = data.QntUnit;
                            temp.UnitBrief = TradeSettings.TradeCacheService.QntUnit.GetItem(data.QntUnit, false)?.Brief;
                            // Part quantity is part QTY × complect quantity ÷ ComplectQTY, rounded
                            // to 3 decimals after each step. With qty 8, QTY 3 and ComplectQTY 2
                            // this gives 24 and then 12; a zero ComplectQTY skips the division.
                            temp.Quantity = (data.QTY * qty).RoundAs(3);
                            if (data.ComplectQTY != 0)
                            {
                                temp.Quantity = (temp.Quantity.Value / data.ComplectQTY).RoundAs(3);
                            }
                            temp.Summa = 0;
                            // Only non-good parts get a sum, Summ × quantity. Goods keep 0 and get
                            // an explicit unselected party flag, while other types leave the party
                            // flag null.
                            if (temp.ItemType != GoodsTypesSE.Good.Value)
                            {
                                temp.Summa = (data.Summ * temp.Quantity.Value).RoundAs(3);
                            }

                            if (temp.ItemType == GoodsTypesSE.Good.Value)
                            {
                                temp.IsPartySelected = false;
                            }
                            else
                            {
                                temp.IsPartySelected = null;
                            }
                            
                            temp.RowID = doc.MaxRowID;
                            
                            doc.ComplectPartsList.Add(temp);
                            doc.MaxRowID = doc.MaxRowID + 1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Non-positive quantities give 0. A positive quantity is kept when either flag is set and
        /// becomes 1 otherwise, so 5 gives 5 with the defaults and 1 when both flags are false.
        /// </summary>
        private static decimal GetQuantity(decimal quantity, bool fillAvailQty = true, bool fillQtyOut = false)
        {
            if (quantity <= 0)
            {
                return 0;
            }
            if (fillAvailQty || fillQtyOut)
            {
                return quantity;
            }
            return 1;
        }

        /// <summary>
        /// The party-selected label is returned only when rows are shown by different parties and
        /// the quantity is positive; every other case gets the automatic-selection label.
        /// </summary>
        private static string GetPartyMethod(bool showByDifferentParties, decimal quantity)
        {
            if (showByDifferentParties && quantity > 0)
            {
                return QuataVik.SME.Common.Resources.PartySelected;
            }
            return QuataVik.SME.Common.Resources.AutoSelection;
        }

        /// <summary>
        /// Every row is compared with the first row's storage. An empty list passes, because All
        /// returns true without running the predicate, so First is never called on it.
        /// </summary>
        public static void CheckIsSameStorages(List<GoodsRemainsDataProvider.DataRow> selectedRows)
        {
            if (!selectedRows.All(p => p.Storage == selectedRows.First().Storage))
            {
                throw new RESTException(QuataVik.SME.Trade.Common.Resources.RowsMustHaveSameStorage);
            }
        }

        /// <summary>
        /// Same rule for sales-analysis rows: a single row always passes, and any differing storage
        /// raises the same RESTException.
        /// </summary>
        public static void CheckIsSameStorages(List<SalesAnalysisDataProvider.DataRow> selectedRows)
        {
            if (!selectedRows.All(p => p.Storage == selectedRows.First().Storage))
            {
                throw new RESTException(QuataVik.SME.Trade.Common.Resources.RowsMustHaveSameStorage);
            }
        }
        
        /// <summary>
        /// The server is asked through a new trade client whether the storage is available, with -1
        /// and false passed unchanged. A refusal throws an ASException naming the current user and
        /// the storage.
        /// </summary>
        private static void CheckStorageAvailable(string storage)
        {
            if (!TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(storage, -1, false))
            {
                throw new ASException(string.Format(Resources.StorageNotAvailForUser, Settings.LoginService.UserName, storage));
            }
        }
        #endregion
    }
}
