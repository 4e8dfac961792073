/*
 * Fills a TaxDocument's specification rows and header totals from one of four trade documents: a
 * bill, a retail invoice, a customer return or a stock move with confirmation. Each
 * FillProductsList overload walks the source's MTList and looks up each material in the trade
 * cache for its code and caption. It converts row amounts with the document's exchange rate (Rate
 * / Base) and derives a per-row price, net sum, VAT and total before appending a SpecificationRow.
 * Header totals are written only when the list has rows. The VAT percent and the services CPA code
 * come from Settings.ParametersService, and the move overload asks the trade client for prices and
 * self-costs.
 */
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Cache;
using QuataVik.SME.Trade.UI.Documents;
using Microsoft.Extensions.Configuration;
using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace QuataVik.SME.Trade.UI.DataView
{
    public abstract partial class DocumentsJournal<R, P> : DocumentDataView<DocumentsJournalDataProvider.DataRow, DocumentsJournalDataProvider.Param>
    {
        /// <summary>
        /// Bill overload: VAT is split out only when the bill's VATType is "5", so under any other
        /// type each row's Sum is the converted gross amount and its VAT percent is 0.
        /// </summary>
        private void FillProductsList(ref TaxDocument taxInvoice, MTBill invoice, bool exportDiscount,
        bool exportCaption, bool isSelectedExportTypeGood)
        {
            decimal totalSum = 0;
            decimal totalVAT = 0;
            decimal totalEnvironmentalFee = 0;
            decimal LocalSummVAT = 0;

            decimal envFeeSumm;
            string itemCode = string.Empty;
            string itemCaption = string.Empty;

            decimal price;
            decimal priceVAT = 0;
            decimal _Sum;

            MaterialCacheRow itemrow;

            // MTList is read through MTInvoiceBase, and vatType decides every VAT branch below.
            var mtList = (invoice as MTInvoiceBase).MTList;
            var vatType = (invoice).VATType;

            // An empty list adds no rows and leaves every header total on taxInvoice as it was.
            if (mtList.Count > 0)
            {
                foreach (var mtRow in mtList)
                {
                    itemrow = TradeSettings.TradeCacheService.Material.GetItemById(mtRow.ItemID);
                    if (itemrow != null)
                    {
                        // The plain Caption is used when exportCaption is set or FullCaption is
                        // blank; otherwise FullCaption is used. The single | evaluates both
                        // operands, which is harmless here.
                        if (exportCaption | string.IsNullOrWhiteSpace(itemrow.FullCaption))
                        {
                            itemCaption = itemrow.Caption;
                        }
                        else
                        {
                            itemCaption = itemrow.FullCaption;
                        }
                        itemCode = itemrow.MTCode;
                    }


                    // Converts the row amount into the reporting currency and rounds to 2 places,
                    // e.g. Summa 1000, Rate 480, Base 100 gives 4800.00.
                    _Sum = (mtRow.Summa * invoice.ExchangeRate.Rate / invoice.ExchangeRate.Base).RoundAs(2);

                    if (mtRow.VAT.HasValue && mtRow.VAT.Value)
                    {
                        // For VAT rows under type "5" the VAT is computed by CalcVATAmountByType
                        // with type "2" and 5 as its last argument. It is taken off _Sum so the
                        // unit price below is net, and it is added to the header VAT total.
                        if (vatType == "5")
                        {
                            priceVAT = CalcVATAmountByType(_Sum, "2", 5);
                            _Sum -= priceVAT;
                            totalVAT += priceVAT;
                        }
                    }
                    else
                    {
                        priceVAT = 0;
                    }

                    // Without an exported discount the price is just the amount per unit. With
                    // one, the price is grossed back up to its pre-discount level, e.g. 90 over
                    // quantity 3 with a 10% discount gives 30 * 100 / 90 = 33.33333. A 100%
                    // discount is handled separately to avoid dividing by zero.
                    if (mtRow.Discount == decimal.Zero || !exportDiscount)
                        price = ((_Sum) / mtRow.Quantity).RoundAs(5);
                    else if (mtRow.Discount == 100)
                        price = 0;
                    else
                        price = ((_Sum) / mtRow.Quantity * 100 / (100 - mtRow.Discount)).RoundAs(5);


                    // _Sum is rebuilt from the row amount and the same priceVAT is taken off
                    // again, so Sum is the net amount no matter what the price step did with _Sum.
                    _Sum = (mtRow.Summa * invoice.ExchangeRate.Rate / invoice.ExchangeRate.Base).RoundAs(2);
                    if (mtRow.VAT.HasValue && mtRow.VAT.Value && vatType == "5")
                        _Sum -= priceVAT;

                    decimal Sum = (_Sum).RoundAs(2);
                    decimal totalRowItemSum;

                    // Under type "5" the row total adds the VAT back onto the net sum; otherwise
                    // the total equals Sum.
                    if (vatType == "5")
                        totalRowItemSum = (_Sum + priceVAT).RoundAs(2);
                    else
                        totalRowItemSum = (_Sum).RoundAs(2);

                    LocalSummVAT += Sum;

                    decimal rowDiscount;
                    // Rows only carry a discount when exportDiscount is set and the row has a
                    // non-zero one.
                    if (exportDiscount && mtRow.Discount != decimal.Zero)
                        rowDiscount = mtRow.Discount.RoundAs(2);
                    else
                        rowDiscount = decimal.Zero;

                    decimal? VATPercent;
                    // Only VAT rows under type "5" get the configured VAT percent; all other rows
                    // report 0.
                    if (vatType == "5")
                    {
                        if (mtRow.VAT.HasValue && mtRow.VAT.Value)
                            VATPercent = ParametersExtensions.VAT(Settings.ParametersService);
                        else
                            VATPercent = 0;
                    }
                    else
                        VATPercent = 0;

                    decimal? SumVAT = priceVAT.RoundAs(2);

                    // The row's environmental fee is converted like the amount, while
                    // totalEnvironmentalFee adds the row's EnvFeeSumma as it stands.
                    envFeeSumm = (mtRow.EnvFeeSumma * invoice.ExchangeRate.Rate / invoice.ExchangeRate.Base).RoundAs(2);
                    totalEnvironmentalFee += mtRow.EnvFeeSumma;

                    string cpaCode = "";
                    // Goods rows, or any row when the export type is goods, keep at most the first
                    // four characters of their CPA code, e.g. "12345678" becomes "1234". Service
                    // rows get the configured services code, and any other row type gets an empty
                    // code.
                    if (mtRow.ItemType == InvoiceRowTypeSE.Goods.Value || isSelectedExportTypeGood)
                    {
                        cpaCode = mtRow.CPACode.Length > 4 ? mtRow.CPACode.Substring(0, 4) : mtRow.CPACode;
                    }
                    else if (mtRow.ItemType == InvoiceRowTypeSE.Services.Value)
                    {
                        cpaCode = ParametersExtensions.CPACodeForServices(Settings.ParametersService);
                    }

                    // Each row gets a fresh RowISN, so filling the same document twice yields rows
                    // with different identities.
                    taxInvoice.Items.Add(
                        new TaxDocument.SpecificationRow()
                        {
                            ItemID = mtRow.ItemID,
                            ItemCode = itemCode,
                            ItemName = itemCaption,
                            CPACode = cpaCode,
                            UnitBrief = mtRow.UnitBrief,
                            Quantity = mtRow.Quantity.RoundAs(3),
                            Price = price,
                            Sum = Sum,
                            Discount = rowDiscount,
                            VAT = VATPercent.Value,
                            DealType = mtRow.DealType,
                            SumVAT = SumVAT.Value,
                            EnvironmentalFee = envFeeSumm,
                            TotalSum = totalRowItemSum,
                            RowId = mtRow.RowID,
                            RowISN = Guid.NewGuid()
                        }
                    );
                }

                // The header total comes from the bill's own Summ, converted and rounded, not from
                // the row sums. The amount without taxes is that total minus the rounded VAT
                // collected from the rows.
                totalSum = (invoice.Summ.Value * invoice.ExchangeRate.Rate / invoice.ExchangeRate.Base).RoundAs(2);

                totalVAT = totalVAT.RoundAs(2);

                taxInvoice.TotalVAT = totalVAT;
                taxInvoice.TotalSumWithoutTaxes = totalSum - totalVAT;
                taxInvoice.TotalSum = totalSum;
                taxInvoice.TotalEnvironmentalFee = totalEnvironmentalFee.RoundAs(2);
            }
        }

        /// <summary>
        /// Retail overload: VAT is handled for VATType "1", "2" and "5", and the bill's own type is
        /// passed to CalcVATAmountByType instead of a fixed one.
        /// </summary>
        private void FillProductsList(ref TaxDocument taxInvoice, MTInvoiceRetail invoice, bool exportDiscount,
        bool exportCaption, bool isSelectedExportTypeGood)
        {
            decimal totalSum = 0;
            decimal priceVAT = 0;
            decimal totalVAT = 0;
            decimal totalEnvironmentalFee = 0;
            decimal price = 0;
            string itemCode = string.Empty;
            string itemCaption = string.Empty;
            decimal envFeeSumm;
            decimal LocalSummVAT = 0;
            decimal _Sum;

            MaterialCacheRow itemrow = null;

            var mtList = (invoice as MTInvoiceBase).MTList;
            var vatType = (invoice).VATType;

            if (mtList.Count > 0)
            {
                foreach (var mtRow in mtList)
                {
                    itemrow = TradeSettings.TradeCacheService.Material.GetItemById(mtRow.ItemID);
                    if (itemrow != null)
                    {
                        if (exportCaption | string.IsNullOrWhiteSpace(itemrow.FullCaption))
                        {
                            itemCaption = itemrow.Caption;
                        }
                        else
                        {
                            itemCaption = itemrow.FullCaption;
                        }
                        itemCode = itemrow.MTCode;
                    }

                    _Sum = (mtRow.Summa * invoice.ExchangeRate.Rate / invoice.ExchangeRate.Base).RoundAs(2);

                    if (mtRow.VAT.HasValue && mtRow.VAT.Value)
                    {
                        if (vatType.InList(new[] { "1", "2", "5" }))
                        {
                            // priceVAT is computed from the unrounded converted amount, while _Sum
                            // is reduced by VAT computed from the rounded one, so the two VAT
                            // figures can differ in the last cent.
                            priceVAT = CalcVATAmountByType(mtRow.Summa * invoice.ExchangeRate.Rate / invoice.ExchangeRate.Base, vatType, 5);
                            _Sum -= CalcVATAmountByType(_Sum, vatType, 5);
                            totalVAT += priceVAT;
                        }
                    }
                    else
                    {
                        priceVAT = 0;
                    }


                    if (mtRow.Discount == decimal.Zero || !exportDiscount)
                        price = (_Sum / mtRow.Quantity).RoundAs(5);
                    else if (mtRow.Discount == 100)
                        price = 0;
                    else
                        price = (_Sum / mtRow.Quantity * 100 / (100 - mtRow.Discount)).RoundAs(5);

                    _Sum = (mtRow.Summa * invoice.ExchangeRate.Rate / invoice.ExchangeRate.Base).RoundAs(2);
                    // Sum is the rounded converted amount minus priceVAT, and for VAT types the
                    // row total adds the same priceVAT back.
                    if (mtRow.VAT.HasValue && mtRow.VAT.Value && vatType.InList(new[] { "1", "2", "5" }))
                        _Sum -= priceVAT;

                    decimal Sum = (_Sum).RoundAs(2);
                    decimal totalRowItemSum;

                    if (vatType.InList(new[] { "1", "2", "5" }))
                        totalRowItemSum = (_Sum + priceVAT).RoundAs(2);
                    else
                        totalRowItemSum = (_Sum).RoundAs(2);

                    LocalSummVAT += Sum;

                    decimal rowDiscount;
                    if (exportDiscount && mtRow.Discount != decimal.Zero)
                        rowDiscount = mtRow.Discount.RoundAs(2);
                    else
                        rowDiscount = decimal.Zero;

                    decimal? VATPercent;
                    if (vatType.InList(new[] { "1", "2", "5" }))
                    {
                        if (mtRow.VAT.HasValue && mtRow.VAT.Value)
                            VATPercent = ParametersExtensions.VAT(Settings.ParametersService);
                        else
                            VATPercent = 0;
                    }
                    else
                        VATPercent = 0;

                    decimal? SumVAT = priceVAT.RoundAs(2);

                    envFeeSumm = (mtRow.EnvFeeSumma * invoice.ExchangeRate.Rate / invoice.ExchangeRate.Base).RoundAs(2);
                    totalEnvironmentalFee += mtRow.EnvFeeSumma;

                    string cpaCode = "";
                    if (mtRow.ItemType == InvoiceRowTypeSE.Goods.Value || isSelectedExportTypeGood)
                    {
                        cpaCode = mtRow.CPACode.Length > 4 ? mtRow.CPACode.Substring(0, 4) : mtRow.CPACode;
                    }
                    else if (mtRow.ItemType == InvoiceRowTypeSE.Services.Value)
                    {
                        cpaCode = ParametersExtensions.CPACodeForServices(Settings.ParametersService);
                    }

                    taxInvoice.Items.Add(new TaxDocument.SpecificationRow()
                    {
                        ItemID = mtRow.ItemID,
                        ItemCode = itemCode,
                        ItemName = itemCaption,
                        CPACode = cpaCode,
                        UnitBrief = mtRow.UnitBrief,
                        Quantity = mtRow.Quantity.RoundAs(3),
                        Price = price,
                        Sum = Sum,
                        Discount = rowDiscount,
                        VAT = VATPercent.Value,
                        DealType = mtRow.DealType,
                        SumVAT = SumVAT.Value,
                        EnvironmentalFee = envFeeSumm,
                        TotalSum = totalRowItemSum,
                        RowId = mtRow.RowID,
                        RowISN = Guid.NewGuid()
                    });

                }
                totalSum = (invoice.Summ.Value * invoice.ExchangeRate.Rate / invoice.ExchangeRate.Base).RoundAs(2);

                // For invoices in AMD the header VAT is the invoice's own SummVAT. For other
                // currencies it is the VAT collected from the rows.
                if (invoice.CurrCode == "AMD")
                    taxInvoice.TotalVAT = invoice.SummVAT.RoundAs(2);
                else
                    taxInvoice.TotalVAT = totalVAT.RoundAs(2);

                // The amount without taxes subtracts the invoice's SummVAT from the converted
                // total.
                taxInvoice.TotalSumWithoutTaxes = totalSum - invoice.SummVAT;
                taxInvoice.TotalSum = totalSum;
                taxInvoice.TotalEnvironmentalFee = totalEnvironmentalFee.RoundAs(2);
            }
        }
        /// <summary>
        /// Return overload: ItemID, Summa, VAT, Quantity, Discount and RowID are nullable here and
        /// read with .Value, so a row with any of them null throws InvalidOperationException.
        /// </summary>
        private void FillProductsList(ref TaxDocument taxInvoice, MTReturnFromCustomer invoice, bool exportDiscount,
        bool exportCaption, bool isSelectedExportTypeGood)
        {
            int HUNDRED = 100;

            decimal totalSum = 0;
            decimal priceVAT = 0;
            decimal totalVAT = 0;
            decimal totalEnvironmentalFee = 0;
            string itemCode = string.Empty;
            string itemCaption = string.Empty;

            decimal priceForTax;
            decimal priceVATForTax;
            decimal SumForTax;
            decimal? SumVAT;
            decimal Discount;

            MaterialCacheRow itemrow = null;

            var mtList = invoice.MTList;
            var vatType = invoice.VATType;

            if (mtList.Count > 0)
            {
                foreach (var mtRow in mtList)
                {
                    itemrow = TradeSettings.TradeCacheService.Material.GetItemById(mtRow.ItemID.Value);
                    if (itemrow != null)
                    {
                        if (exportCaption | string.IsNullOrWhiteSpace(itemrow.FullCaption))
                        {
                            itemCaption = itemrow.Caption;
                        }
                        else
                        {
                            itemCaption = itemrow.FullCaption;
                        }
                        itemCode = itemrow.MTCode;
                    }

                    // priceVAT is a working amount: it starts as the rounded converted gross
                    // amount and is reused for the price base, then the net sum, then the row
                    // total.
                    priceVAT = (mtRow.Summa.Value * invoice.ExchangeRate.Rate / invoice.ExchangeRate.Base).RoundAs(2);
                    if (mtRow.VAT.Value)
                    {
                        if (vatType.InList(new[] { "1", "2", "5" }))
                        {
                            priceVATForTax = CalcVATAmountByType(mtRow.Summa.Value * invoice.ExchangeRate.Rate / invoice.ExchangeRate.Base, vatType, 5);
                            // Under type "1" the price base stays gross; under "2" and "5" the VAT
                            // is taken off before the unit price is derived. priceVATForTax keeps
                            // the VAT for the row's SumVAT.
                            if (vatType != "1")
                                priceVAT -= CalcVATAmountByType(priceVAT, vatType, 5);
                        }
                        else
                            priceVATForTax = 0;
                    }
                    else
                        priceVATForTax = 0;

                    // Same price rule as the other overloads. Without an exported discount the
                    // price is the amount per unit; with one it is grossed back up by 100 / (100 -
                    // Discount), and a 100% discount yields 0.
                    if (mtRow.Discount == 0 || !exportDiscount)
                        priceForTax = (priceVAT / mtRow.Quantity.Value).RoundAs(5);
                    else if (mtRow.Discount == HUNDRED)
                        priceForTax = 0;
                    else
                        priceForTax = (priceVAT / mtRow.Quantity.Value * HUNDRED / (HUNDRED - mtRow.Discount.Value)).RoundAs(5);

                    // Only type "2" subtracts the VAT from the row's Sum; under "1" and "5" Sum
                    // stays the converted gross amount.
                    priceVAT = (mtRow.Summa.Value * invoice.ExchangeRate.Rate / invoice.ExchangeRate.Base).RoundAs(2);
                    if (mtRow.VAT.Value && vatType == "2")
                        priceVAT -= priceVATForTax;

                    SumForTax = priceVAT.RoundAs(2);

                    // For VAT types the row total is Sum plus the row VAT; otherwise it is just
                    // Sum rounded.
                    if (vatType.InList(new[] { "1", "2", "5" }))
                        priceVAT = (priceVAT + priceVATForTax).RoundAs(2);
                    else
                        priceVAT = priceVAT.RoundAs(2);

                    totalSum += SumForTax;

                    if (exportDiscount && mtRow.Discount.Value != 0)
                        Discount = mtRow.Discount.Value.RoundAs(2);
                    else
                        Discount = decimal.Zero;

                    decimal? VATPercent;
                    // VAT rows under types "1", "2" and "5" get the configured VAT percent;
                    // everything else reports 0.
                    if (vatType.InList(new[] { "1", "2", "5" }))
                    {
                        if (mtRow.VAT.Value)
                            VATPercent = ParametersExtensions.VAT(Settings.ParametersService);
                        else
                            VATPercent = 0;
                    }
                    else
                        VATPercent = 0;

                    SumVAT = priceVATForTax.RoundAs(2);

                    string cpaCode = "";
                    if (mtRow.ItemType == InvoiceRowTypeSE.Goods.Value || isSelectedExportTypeGood)
                    {
                        cpaCode = mtRow.CPACode.Length > 4 ? mtRow.CPACode.Substring(0, 4) : mtRow.CPACode;
                    }
                    else if (mtRow.ItemType == InvoiceRowTypeSE.Services.Value)
                    {
                        cpaCode = ParametersExtensions.CPACodeForServices(Settings.ParametersService);
                    }
                    // Return rows carry no environmental fee, and their CPA code follows the same
                    // goods and services rule as the sale overloads.
                    taxInvoice.Items.Add(
                        new TaxDocument.SpecificationRow()
                        {
                            ItemID = mtRow.ItemID.Value,
                            ItemCode = itemCode,
                            ItemName = itemCaption,
                            CPACode = cpaCode,
                            UnitBrief = mtRow.UnitBrief,
                            Quantity = mtRow.Quantity.Value.RoundAs(3),
                            Price = priceForTax,
                            Sum = SumForTax,
                            Discount = Discount,
                            VAT = VATPercent.Value,
                            DealType = mtRow.DealType,
                            SumVAT = SumVAT.Value,
                            EnvironmentalFee = decimal.Zero,
                            TotalSum = priceVAT,
                            RowId = mtRow.RowID.Value,
                            RowISN = Guid.NewGuid()
                        }
                    );
                }

                // The header totals are taken from the return document itself: its SummVAT and
                // Summ are converted, and the amount without taxes is their difference. This
                // replaces the running totalSum built from the rows.
                totalVAT = (invoice.SummVAT * invoice.ExchangeRate.Rate / invoice.ExchangeRate.Base).RoundAs(2);
                totalSum = (invoice.Summ.Value * invoice.ExchangeRate.Rate / invoice.ExchangeRate.Base).RoundAs(2);
                taxInvoice.TotalVAT = totalVAT;
                taxInvoice.TotalSumWithoutTaxes = totalSum - totalVAT;
                taxInvoice.TotalSum = totalSum;
                taxInvoice.TotalEnvironmentalFee = totalEnvironmentalFee.RoundAs(2);
            }
        }
        /// <summary>
        /// Move overload: rows carry no VAT, discount or fee. Price and sum depend on whether
        /// either storage is retail and on priceType.
        /// </summary>
        private void FillProductsList(ref TaxDocument taxInvoice, MTMoveWithConfirmationBase invoice, bool exportCaption,
            string priceType, bool storageExpIsRetail, bool storageIncIsRetail)
        {
            decimal price;
            decimal summa;
            decimal totalSum = 0;
            string itemCode = string.Empty;
            string itemCaption = string.Empty;

            decimal priceFormatted;
            decimal SumFormatted;

            MaterialCacheRow itemrow = null;

            var mtList = invoice.MTList;

            if (mtList.Count > 0)
            {
                foreach (var mtRow in mtList)
                {
                    itemrow = TradeSettings.TradeCacheService.Material.GetItemById(mtRow.MTID);
                    if (itemrow != null)
                    {
                        if (exportCaption | string.IsNullOrWhiteSpace(itemrow.FullCaption))
                        {
                            itemCaption = itemrow.Caption;
                        }
                        else
                        {
                            itemCaption = itemrow.FullCaption;
                        }
                        itemCode = itemrow.MTCode;
                    }

                    if (string.IsNullOrWhiteSpace(priceType))
                    {
                        price = 0;
                        summa = 0;
                    }
                    else
                    {
                        price = TradeSettings.CreateTradeClient().CommonServices.GetPrice(priceType, mtRow.MTID, mtRow.UnitCode, invoice.DocDate, "").Price;
                        summa = mtRow.Quantity.RoundAs(2) * price;
                    }

                    // If either storage is retail, the document's own row Price and Summa are used
                    // whatever priceType says; Price and Summa are read with .Value.
                    if (storageExpIsRetail | storageIncIsRetail)
                    {
                        price = mtRow.Price.Value;
                        summa = mtRow.Summa.Value;
                    }
                    else if (string.IsNullOrWhiteSpace(priceType) || priceType == "S2" || priceType == "S3")
                    {
                        // An empty price type, "S2" or "S3" gives a zero price and sum.
                        price = 0;
                        summa = 0;
                    }
                    else if (priceType == "S1")
                    {
                        // Price type "S1" prices the row at self-cost: the row's self-cost sum
                        // over its quantity, e.g. 150 for quantity 4 gives 37.50. A zero quantity
                        // gives zero for both price and sum.
                        decimal selfCostsSumm = TradeSettings.CreateTradeClient().CommonServices.GetSelfCostsSummByDocMTAndRow(invoice.ISN, mtRow.MTID, mtRow.RowID, true);
                        if (mtRow.Quantity != 0)
                        {
                            price = (selfCostsSumm / mtRow.Quantity).RoundAs(2);
                            summa = selfCostsSumm;
                        }
                        else
                        {
                            price = 0;
                            summa = 0;
                        }
                    }
                    else
                    {
                        // Any other price type looks up the price list for that type at the
                        // document date, and the sum is the unrounded quantity times that price.
                        price = TradeSettings.CreateTradeClient().CommonServices.GetPrice(priceType, mtRow.MTID, mtRow.UnitCode, invoice.DocDate, "").Price;
                        summa = mtRow.Quantity * price;
                    }


                    // Price and sum are rounded to 2 places only for the row; the header total
                    // keeps adding the unrounded sum.
                    priceFormatted = price.RoundAs(2);
                    SumFormatted = summa.RoundAs(2);

                    // The CPA code is cut to four characters for every row here, whatever the item
                    // type, and the row total equals its sum.
                    taxInvoice.Items.Add(
                        new TaxDocument.SpecificationRow()
                        {
                            ItemID = mtRow.MTID,
                            RowId = mtRow.RowID,
                            ItemCode = itemCode,
                            ItemName = itemCaption,
                            CPACode = mtRow.CPACode.Length > 4 ? mtRow.CPACode.Substring(0, 4) : mtRow.CPACode,
                            UnitBrief = mtRow.UnitBrief,
                            Quantity = mtRow.Quantity.RoundAs(3),
                            Price = priceFormatted,
                            Sum = SumFormatted,
                            Discount = 0,
                            VAT = 0,
                            EnvironmentalFee = 0,
                            TotalSum = SumFormatted,
                            RowISN = Guid.NewGuid()
                        }
                    );
                    // The running total uses the unrounded summa, e.g. 10.004 + 10.004 gives
                    // 20.008, which is written as 20.01 while the rows show 10.00 each.
                    totalSum += summa;
                }
                taxInvoice.TotalSumWithoutTaxes = totalSum.RoundAs(2);
                // With no VAT, the header total equals the amount without taxes. TotalVAT and
                // TotalEnvironmentalFee are not set by this overload.
                taxInvoice.TotalSum = taxInvoice.TotalSumWithoutTaxes;
            }
        }
    }
}
