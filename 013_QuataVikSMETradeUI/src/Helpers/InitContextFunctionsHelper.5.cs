/*
 * Builds new material invoice (MTInvoice) and bill (MTBill) documents, pre-filled from parameters,
 * caches and the goods-remains rows the user selected, then opens each one in its own window. Each
 * Create method fills the header defaults first. It then calls its Fill...DocList method, which
 * gets either a multi-row selection or a single current row through
 * GetAvailabilityFromAvailabilityOrTurnOver, checks the storages, and appends one specification
 * row per source row through AddRow.... A rowID counter passed by ref numbers those rows, and the
 * totals are computed from MTList only after every row is added.
 */
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using System;
using System.Collections.Generic;
using System.Linq;
using DateOnly = System.DateOnly;
using MTInvoiceBase = QuataVik.SME.Trade.Common.Models.Documents.MTInvoiceBase;

namespace QuataVik.SME.Trade.UI.Helpers
{
    public partial class InitContextFunctionsHelper
    {
        /// <exception cref="ASException"><c>ASException</c>.</exception>
        public static void CreateNewMTInvoiceDoc(bool fillAvailQty, DateOnly docDate,
            bool showByDifferentParties, bool isFromTurnOver = false)
        {
            // With no current view panel the method returns silently and no document is created.
            if (Settings.HostingEnvironment.CurrentViewPanel == null) return;

            // Created outside the try block, so a failure here reaches the caller instead of
            // Settings.ErrorHandler.
            var returnValue = Settings.DocumentService.Create<MTInvoice>((short)DocumentTypeSE.MTInvoice);

            // Each appended row takes the current value and then advances it, so three added rows
            // get IDs 0, 1 and 2, and MaxRowID ends as 3.
            int rowID = 0;
            try
            {
                returnValue.DocDate = docDate;
                returnValue.VATType = Settings.ParametersService.VATType();

                // Runs before the rows are filled because the partner step sets doc.Discount,
                // which AddRowInMTinvoiceList reads as the fallback row discount.
                FillMTinvoiceStorageAndBusinessAddress(returnValue);
                FillMTInvoicePartnerContractAndDiscount(returnValue);

                returnValue.SalesConsultant = Settings.ParametersService.DefaultSalesConsultant();
                returnValue.PriceListType = Settings.ParametersService.DefaultSalePrice();
                // DocDate, VATType and PriceListType must already be set here, since each row's
                // price is fetched with them.
                FillMTinvoiceDocList(returnValue, fillAvailQty, ref rowID, showByDifferentParties, isFromTurnOver);
                returnValue.MaxRowID = rowID;

                // VAT is charged only on rows flagged VAT, at the VAT parameter percent. For
                // example, rows of 1000 (VAT) and 500 (no VAT) at 20 give SummVAT 200.
                returnValue.SummVAT = returnValue.MTList.Where(row => row.VAT.Value)
                    .Sum(row => row.Summa * Settings.ParametersService.VAT() / 100).RoundAs(2);
                // The invoice total adds VAT on top of the row sums, so the example above gives
                // 1700; the bill total further down does not add it.
                returnValue.Summ = (returnValue.MTList.Sum(row => row.Summa) + returnValue.SummVAT).RoundAs(2);
                returnValue.SupplierName = Settings.ParametersService.CompanyName();
                returnValue.SupplierLegalAddress = Settings.ParametersService.CompanyAddress();

                // The supplier's settlement account comes from the bank-account cache rather than
                // from the parameters.
                returnValue.SupplierSettlAcc = TradeSettings.TradeCacheService.AccountInBank
                    .GetDefaultSettlementAccount(true);

                returnValue.SupplierTaxCode = Settings.ParametersService.TaxCode();
                returnValue.SupplierMngPost = Settings.ParametersService.ManagerPost();
                returnValue.SupplierMngName = Settings.ParametersService.ManagerName();
                returnValue.SupplierChiefAccPost = Settings.ParametersService.ChiefAccountantPost();
                returnValue.SupplierChiefAccName = Settings.ParametersService.ChiefAccountantName();

                // The window opens only after every field is set, and any exception inside the try
                // goes to ErrorHandler with no window shown.
                Settings.DocumentService.CreateWindow(returnValue).Show();
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        /// <exception cref="ASException">
        /// <paramref>
        ///     <name>message</name>
        /// </paramref>
        /// </exception>
        private static void IsStoragesOnlyRetailOrWholesale(List<GoodsRemainsDataProvider.DataRow> rows,
            String message, bool isRetail = false)
        {
            // Throws when any row's storage has a Retail flag different from isRetail. With the
            // default false every storage must be wholesale, and an empty list never throws.
            if (rows.Any(x => TradeSettings.TradeCacheService.Storage.GetItem(x.Storage, false).Retail != isRetail))
                throw new ASException(message);
        }

        /// <exception cref="ASException"><c>ASException</c>.</exception>
        private static void FillMTinvoiceDocList(MTInvoice doc, bool fillAvailQty, ref int rowID,
            bool showByDifferentParties, bool isFromTurnOver)
        {
            // Both are filled by reference below; when a multi-row selection exists it takes
            // precedence over the single row.
            GoodsRemainsDataProvider.DataRow row = null;
            List<GoodsRemainsDataProvider.DataRow> selectedRows = null;

            // Both flags are read once per document and passed to every row.
            bool withEnvFee = Settings.ParametersService.EnvironmentalFeePayer();
            bool useDiscount = Settings.ParametersService.DiscountUse();

            GetAvailabilityFromAvailabilityOrTurnOver(isFromTurnOver, ref row, ref selectedRows);

            if (selectedRows != null)
            {
                // Uses the default isRetail of false, so a selection that touches any retail
                // storage is rejected before any row is added.
                IsStoragesOnlyRetailOrWholesale(selectedRows,
                    string.Format(Resources.DocOnlyForWholesaleStore, Resources.DocInvoice));
                foreach (var r in selectedRows)
                {
                    // Checked per row just before that row is added, so a failure part-way aborts
                    // the whole document through the caller's catch.
                    CheckStorageAvailable(r.Storage);
                    AddRowInMTinvoiceList(doc, fillAvailQty, r, ref rowID, showByDifferentParties, useDiscount,
                        withEnvFee);
                }
            }
            else if (row != null)
            {
                var item = TradeSettings.TradeCacheService.Storage.GetItem(row.Storage, false);
                // The single-row path repeats the wholesale rule inline, and a storage missing
                // from the cache counts as not retail here.
                if (item?.Retail == true)
                    throw new ASException(string.Format(Resources.DocOnlyForWholesaleStore, Resources.DocInvoice));
                CheckStorageAvailable(row.Storage);
                AddRowInMTinvoiceList(doc, fillAvailQty, row, ref rowID, showByDifferentParties, useDiscount,
                    withEnvFee);
            }
        }

        /// <exception cref="ASException"><c>ASException</c>.</exception>
        private static void AddRowInMTinvoiceList(MTInvoice doc, bool fillAvailQty,
            GoodsRemainsDataProvider.DataRow row, ref int rowID, bool showByDifferentParties, bool useDiscount,
            bool envFeePayer)
        {
            if (showByDifferentParties)
            {
                // The party row is recorded with the current rowID before the material lookup
                // below.
                PartyRow partiesListRow = GetCurrentPartiesListRow(row, fillAvailQty, rowID);
                doc.MTExpDocSelectedPartiesList.Add(partiesListRow);
            }

            MaterialCacheRow materialsList =
                TradeSettings.TradeCacheService.Material.GetItem(row.MTCode, false);
            // A material missing from the cache adds no specification row and leaves rowID
            // unchanged.
            if (materialsList == null) return;

            // Quantity is the available stock when fillAvailQty is set, otherwise 1. Either way it
            // is 0 when nothing is in stock: stock 7.5 gives 7.5 or 1, and stock -2 gives 0.
            MTInvoiceBase.MTInvoiceSpecificationRow mtList = new MTInvoiceBase.MTInvoiceSpecificationRow
            {
                RowID = rowID,
                ItemType = materialsList.Type,
                Storage = row.Storage,
                ItemID = row.MTID,
                ItemCode = row.MTCode,
                ItemName = materialsList.Caption,
                IsPartySelected = showByDifferentParties && row.Quantity > 0,
                Quantity = fillAvailQty
                    ? (row.Quantity > 0 ? row.Quantity : 0)
                    : (row.Quantity > 0 ? 1 : 0)
            };

            if (useDiscount)
            {
                // In effect the material's own discount wins whenever it is non-zero, and
                // otherwise the document (contract) discount is used. Document 5 with material 0
                // gives 5, document 5 with material 10 gives 10, and document 0 with material 3
                // gives 3.
                mtList.Discount = doc.Discount;
                if (mtList.Discount == 0)
                    mtList.Discount = materialsList.Discount;
                else if (materialsList.Discount != 0)
                    mtList.Discount = materialsList.Discount;
            }

            mtList.UnitCode = row.UnitCode;
            mtList.UnitBrief = row.UnitBrief;
            mtList.VAT = materialsList.VAT;

            // The price is fetched per row from a newly created trade client, for the document's
            // price list, VAT type and date, the row's unit, and the currency code "AMD".
            var price = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(
                doc.PriceListType, doc.VATType, row.MTID,
                row.UnitCode, doc.DocDate, "AMD");
            mtList.Price = price;

            // The discounted price feeds the row sum, so Summa already reflects the discount.
            mtList.DiscountPrice = PriceHelper.CalculateDiscountPrice(mtList.Price, mtList.Discount);

            mtList.Summa = PriceHelper.CalculateSum(mtList.DiscountPrice, mtList.Quantity);

            if (envFeePayer)
            {
                // The environmental fee is filled only when the company pays it, using the
                // material's eco-fee rate plus the VAT settings.
                mtList.EnvFeePercent = materialsList.EcoFeeRate;
                mtList.EnvFeeSumma = QuataVik.SME.Trade.Common.Helpers.PriceHelper.GetEnvironmentalFeeAmount(
                    mtList.Summa, mtList.EnvFeePercent, mtList.VAT.Value, doc.VATType,
                    Settings.ParametersService.VAT(),
                    Settings.ParametersService.VATIncluded());
            }

            doc.MTList.Add(mtList);
            // rowID advances only once the row has actually been added, which keeps the IDs
            // contiguous.
            rowID++;
        }

        private static void FillMTinvoiceStorageAndBusinessAddress(MTInvoice doc)
        {
            var defaultStorageCode = Settings.ParametersService.DefaultStorage();
            // The company business address is the default, and it is replaced below by the
            // storage's address when the default storage is used.
            doc.SupplierBusinessAddress = Settings.ParametersService.CompanyBusinessAddress();

            if (!string.IsNullOrWhiteSpace(defaultStorageCode))
            {
                //Wholesale
                var s = TradeSettings.TradeCacheService.Storage.GetItem(defaultStorageCode, false);
                // The default storage is applied only if it is not retail (a storage missing from
                // the cache passes) and the server reports it as available.
                if(s?.Retail != true && TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(defaultStorageCode))
                {
                    doc.Storage = defaultStorageCode;
                    var item = TradeSettings.TradeCacheService.Storage.GetItem(defaultStorageCode, false);
                    // A storage with a blank address keeps the company address.
                    if (item != null && !string.IsNullOrWhiteSpace(item.Address))
                        doc.SupplierBusinessAddress = item.Address;
                }
            }
        }

        private static void FillMTInvoicePartnerContractAndDiscount(MTInvoice doc)
        {
            var customer = Settings.ParametersService.DefaultCustomer();
            // The partner is applied only when the default customer exists in the cache and is
            // flagged as a customer.
            if (!string.IsNullOrWhiteSpace(customer))
            {
                var partner = TradeSettings.TradeCacheService.Partner.GetItem(customer, false);
                if (partner != null && partner.Customer)
                {
                    doc.PartnerContractGroup.PartnerCode = customer;
                    var contractRow = TradeSettings.TradeCacheService.Partner.GetDefaultContract(partner);
                    if (contractRow != null)
                    {
                        doc.PartnerContractGroup.ContractCode = contractRow.Contract;
                        // The contract percent becomes the document discount, which the row
                        // builders then use as a fallback.
                        doc.Discount = contractRow.Percent;
                    }
                }
            }
        }

        /// <exception cref="ASException"><c>ASException</c>.				</exception>
        public static void CreateNewMTBillDoc(bool fillAvailQty, DateOnly docDate,
            bool showByDifferentParties, bool isFromTurnOver = false)
        {
            // Same guard as the invoice: with no view panel nothing is created.
            if (Settings.HostingEnvironment.CurrentViewPanel == null) return;

            try
            {
                // Unlike the invoice, creation sits inside the try, so a failure here also reaches
                // ErrorHandler.
                var returnValue = Settings.DocumentService.Create<MTBill>((short)DocumentTypeSE.MTBill);

                int rowID = 0;
                returnValue.DocDate = docDate;
                returnValue.SalesConsultant = Settings.ParametersService.DefaultSalesConsultant();

                FillMTBillPartnerContractAndDiscount(returnValue);

                FillMTBillDocList(returnValue, fillAvailQty, ref rowID, showByDifferentParties, isFromTurnOver);
                returnValue.MaxRowID = rowID;
                // The returned value is discarded; the VAT rate is read again inside the sum
                // below.
                Settings.ParametersService.VAT();

                returnValue.SummVAT = returnValue.MTList.Where(row => row.VAT.Value)
                    .Sum(row => row.Summa * Settings.ParametersService.VAT() / 100).RoundAs(2);
                // The bill total is the plain sum of row sums, with SummVAT kept separately: rows
                // of 1000 (VAT) and 500 give Summ 1500 and SummVAT 200 at 20.
                returnValue.Summ = (returnValue.MTList.Sum(row => row.Summa)).RoundAs(2);

                // The change amount starts equal to the total.
                returnValue.SummaChange = returnValue.Summ.Value;
                Settings.DocumentService.CreateWindow(returnValue).Show();
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        /// <exception cref="ASException"><c>ASException</c>.</exception>
        private static void FillMTBillDocList(MTBill doc, bool fillAvailQty, ref int rowID,
            bool showByDifferentParties, bool isFromTurnOver)
        {
            GoodsRemainsDataProvider.DataRow row = null;
            List<GoodsRemainsDataProvider.DataRow> selectedRows = null;

            // As with the invoice, a multi-row selection takes precedence over the single row.
            GetAvailabilityFromAvailabilityOrTurnOver(isFromTurnOver, ref row, ref selectedRows);

            var paramAllowChangeStorageInBill = Settings.ParametersService.AllowChangeStorageInBill();
            bool useDiscount = Settings.ParametersService.DiscountUse();

            // Bill rows are priced from the parameter price types rather than from a document
            // price list.
            string priceListType = Settings.ParametersService.DefaultMTCheckPriceType();
            string priceListTypeRoundDgr = string.Empty;
            string discountPriceListType = Settings.ParametersService.DefaultMTCheckDiscountPriceType();
            string discountPriceListTypeRoundDegree = string.Empty;
            string discountPriceListVATType = string.Empty;
            string discountPriceListCurr = string.Empty;
            decimal discountPriceListCurrRate = 1;
            decimal discountPriceListCurrBase = 1;

            // The rounding degree stays empty when no price type is configured.
            if (!string.IsNullOrWhiteSpace(priceListType))
                priceListTypeRoundDgr = TradeSettings.CreateTradeClient().CommonServices.GetPriceTypeRoungDgr(priceListType);

            // The discount price list is prepared only when discounts are used and a discount
            // price type is configured; otherwise rate and base stay 1.
            if (useDiscount && !String.IsNullOrWhiteSpace(discountPriceListType))
            {
                discountPriceListTypeRoundDegree = TradeSettings.CreateTradeClient().CommonServices.GetPriceTypeRoungDgr(discountPriceListType);
                PriceHelper.GetPriceListRowVATType(discountPriceListType, out discountPriceListCurr, out discountPriceListVATType);
                discountPriceListCurrRate = 1;
                discountPriceListCurrBase = 1;
                // An exchange rate for the document date is fetched only when the returned
                // VAT-type value differs from both doc.CurrCode and "AMD"; in every other case
                // rate and base remain 1.
                if (discountPriceListVATType != doc.CurrCode)
                {
                    if (discountPriceListVATType != "AMD")
                    {
                        ExchangeRate ex = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(discountPriceListVATType, doc.DocDate);
                        discountPriceListCurrRate = ex.Rate;
                        discountPriceListCurrBase = ex.Base;
                    }
                }
            }

            if (selectedRows != null)
            {
                // Storages are validated before any row is added, and the document storage is then
                // taken from the first selected row.
                CheckingMTBillDifferentTypeOfStorages(selectedRows, paramAllowChangeStorageInBill);
                FillMTBillStorage(doc, selectedRows.First().Storage, paramAllowChangeStorageInBill);
                foreach (var r in selectedRows)
                    AddRowInMTBillList(doc, fillAvailQty, r, ref rowID, showByDifferentParties, useDiscount, priceListType,
                        priceListTypeRoundDgr, discountPriceListType, discountPriceListTypeRoundDegree, discountPriceListVATType,
                        discountPriceListCurr, discountPriceListCurrRate, discountPriceListCurrBase);
            }
            else if (row != null)
            {
                // The single-row path skips the multi-storage checks and sets the storage straight
                // from the row.
                FillMTBillStorage(doc, row.Storage, paramAllowChangeStorageInBill);
                AddRowInMTBillList(doc, fillAvailQty, row, ref rowID, showByDifferentParties, useDiscount, priceListType,
                    priceListTypeRoundDgr, discountPriceListType, discountPriceListTypeRoundDegree, discountPriceListVATType,
                    discountPriceListCurr, discountPriceListCurrRate, discountPriceListCurrBase);
            }
        }

        private static void FillMTBillStorage(MTBill doc, string storage, bool paramAllowChangeStorageInBill)
        {
            // A blank storage leaves doc.Storage unchanged. When changing storage is allowed, an
            // unavailable storage is also left unset without any error.
            if (!string.IsNullOrWhiteSpace(storage))
            {
                //Chek user rights for document storage, if it unavailable exception message throws
                if (!paramAllowChangeStorageInBill)
                {
                    // When changing storage is not allowed, only the default storage is accepted,
                    // and any other throws with the user name and storage code.
                    if (storage != Settings.ParametersService.DefaultStorage())
                    {
                        throw new ASException(string.Format(Resources.StorageNotAvailForUser,
                            Settings.LoginService.UserName, storage));
                    }

                    doc.Storage = storage;
                }
                else if (TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(storage))
                    doc.Storage = storage;
            }
        }

        /// <exception cref="ASException"><c>ASException</c>.</exception>
        private static void CheckingMTBillDifferentTypeOfStorages(List<GoodsRemainsDataProvider.DataRow> selectedRows,
            bool paramAllowChangeStorageInBill)
        {
            //Check for what type of storage that are selected rows  
            var storageList = selectedRows.Select(x => x.Storage).Distinct();
            // A selection from a single storage needs no check here. With several storages, both
            // parameters must allow it, every storage must be available to the user, and the
            // storages must be of the same type.
            if (storageList.Count() > 1)
            {
                if (!(Settings.ParametersService.MTBillAllowDifferentStorages() &&
                      paramAllowChangeStorageInBill))
                    throw new ASException(Resources.RowsMustHaveSameStorage);
                //check if the current user and the user is the owner of the document
                //have the right of access to all storages
                foreach (var item in storageList)
                {
                    if (!(TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(item)))
                    {
                        throw new ASException(string.Format(Resources.StorageNotAvailForUser,
                            Settings.LoginService.UserName, item));
                    }
                }

                CheckIsSameTypeOfStorages(selectedRows);
            }
        }

        private static void AddRowInMTBillList(MTBill doc, bool fillAvailQty, GoodsRemainsDataProvider.DataRow row,
            ref int rowID, bool showByDifferentParties, bool useDiscount, string priceListType, string priceListTypeRoundDgr,
            string discountPriceListType, string discountPriceTypeRoundDegree, string discountPriceListVATType,
                   string discountPriceListCurr, decimal discountPriceListCurrRate, decimal discountPriceListCurrBase)
        {
            if (showByDifferentParties)
            {
                PartyRow partiesListRow = GetCurrentPartiesListRow(row, fillAvailQty, rowID);
                doc.MTExpDocSelectedPartiesList.Add(partiesListRow);
            }

            // The row is built by GetMTBillCurrentMTListRow with the price settings prepared once
            // in FillMTBillDocList.
            MTInvoiceBase.MTInvoiceSpecificationRow mtList = GetMTBillCurrentMTListRow(doc, row, fillAvailQty, rowID,
                                     priceListType, priceListTypeRoundDgr, discountPriceListType, discountPriceTypeRoundDegree,
                                     discountPriceListVATType, discountPriceListCurr, discountPriceListCurrRate,
                                    discountPriceListCurrBase,
                                     showByDifferentParties, useDiscount);
            // A null row is skipped and rowID is not advanced, while the party row above has
            // already been added.
            if (mtList != null)
            {
                doc.MTList.Add(mtList);
                rowID = rowID + 1;
            }
        }

        /// <summary>
        /// Mirrors the invoice's partner step: the default customer, its default contract code and
        /// the contract percent as the document discount.
        /// </summary>
        private static void FillMTBillPartnerContractAndDiscount(MTBill doc)
        {
            var customer = Settings.ParametersService.DefaultCustomer();
            if (!string.IsNullOrWhiteSpace(customer))
            {
                var partner = TradeSettings.TradeCacheService.Partner.GetItem(customer, false);
                if (partner != null && partner.Customer)
                {
                    doc.PartnerContractGroup.PartnerCode = customer;
                    var contractRow = TradeSettings.TradeCacheService.Partner.GetDefaultContract(partner);
                    if (contractRow != null)
                    {
                        doc.PartnerContractGroup.ContractCode = contractRow.Contract;
                        doc.Discount = contractRow.Percent;
                    }
                }
            }
        }
    }
}
