using QuataVik.SME.Common;
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Helpers;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Documents;
using System.Text.Json;

namespace QuataVik.SME.Trade.UI.Helpers
{
    public class PriceHelper
    {
        public static decimal GetPriceForUnit(string oldUnit, string newUnit, decimal oldPrice, string mtCode)
        {
            // A missing old unit is allowed and counts as coefficient 1. A missing new unit
            // throws, because the caller asked for a price in that unit.
            decimal oldCoeff = GetMTQntUnitCoeff(mtCode, oldUnit, false);
            decimal newCoeff = GetMTQntUnitCoeff(mtCode, newUnit);

            // Dividing by the old coefficient gives the price of one coefficient-1 unit, and
            // multiplying by the new coefficient scales it to the new unit. For example, 1200 per
            // box of coefficient 12 becomes 1200 / 12 * 1 = 100 per piece. Rounding happens only
            // once, at the end.
            return (oldPrice / oldCoeff * newCoeff).RoundAs(2);
        }

        public static decimal GetMTQntUnitCoeff(string mtCode, string qntUnit, bool showError = true)
        {

            // GetItem is used without a null check here, so the material code must exist in the
            // cache.
            int mtID = TradeSettings.TradeCacheService.Material.GetItem(mtCode).Id;

            var qntUnitRow = TradeSettings.TradeCacheService.Material.GetQntUnit(mtID, qntUnit, false);
            if (qntUnitRow == null)
            {
                if (showError)
                {
                    // The exception is thrown only when showError is true. Otherwise an unknown
                    // unit quietly falls back to coefficient 1.
                    throw new ASException(string.Format(Common.Resources.InvalidMTQntUnit, mtCode, qntUnit));
                }

                return 1;
            }

            return qntUnitRow.Coef;
        }

        /// <summary>
        /// Calculate the price list row VATType and curr based on the priceListType type
        /// </summary>
        /// <param name="priceListType"></param>
        /// <param name="priceListRowVATType"></param>
        /// <param name="priceListRowCurr"></param>
        /// <returns> false if the price list does not exist </returns>
        public static bool GetPriceListRowVATType(string priceListType, out string priceListRowVATType, out string priceListRowCurr)
        {
            priceListRowVATType = string.Empty;
            priceListRowCurr = string.Empty;

            var itemRow = TradeSettings.TradeCacheService.PriceType.GetItem(priceListType, false);
            if (itemRow == null)
            {
                return false;
            }

            // "2" marks a price type whose prices include VAT, and "1" one whose prices exclude
            // it.
            priceListRowVATType = itemRow.VAT ? "2" : "1";
            priceListRowCurr = itemRow.CurrCode;

            return true;
        }

        /// <summary>
        /// Calculate SumVAT based on the vat type
        /// </summary>
        public static decimal CalcVATAmountByType(decimal sum, string vatType, bool itemVAT)
        {
            return QuataVik.SME.Trade.Common.Helpers.PriceHelper.CalcVATAmountByType(sum, vatType, itemVAT, Settings.ParametersService.VAT(), Settings.ParametersService.VATIncluded());
        }

        /// <summary>
        /// Calculate total sum of the line based on the vat type
        /// Used mainly in windows when defining VAT type for a document,
        /// then for each column those values are used for calcualtions
        /// </summary>
        public static decimal CalcSumDependOnVATType(decimal sum, string vatType, string rowVatType, bool itemVAT)
        {
            return QuataVik.SME.Trade.Common.Helpers.PriceHelper.CalcSumDependOnVATType(sum, vatType, rowVatType, itemVAT, Settings.ParametersService.VAT(), Settings.ParametersService.VATIncluded());
        }

        /// <summary>
        /// Calculates the price of the material for the given unit by the price list
        /// </summary>
        public static decimal GetPriceCalcForUnitByPriceList(string priceListType, string vatType, string mtCode, string unit, DateOnly date, string curr)
        {
            // Returns 0 when there is no price list, the material is unknown, or no price row
            // exists. A 0 result cannot tell these cases apart from a real zero price.
            decimal result = default;
            if (!string.IsNullOrWhiteSpace(priceListType))
            {
                var material = TradeSettings.TradeCacheService.Material.GetItem(mtCode);
                if (material != null)
                {
                    var priceRow = GetPriceCalculatedForGivenOrBaseUnit(priceListType, mtCode, unit, date, curr);
                    if (priceRow != null)
                    {
                        if (priceRow.QntUnit != unit)
                        {
                            // The row returned by the lookup is changed in place, so Price and
                            // QntUnit describe the requested unit from here on.
                            priceRow.Price = GetPriceForUnit(priceRow.QntUnit, unit, priceRow.Price, mtCode);
                            priceRow.QntUnit = unit;
                        }

                        //print the price list price based on the vat type
                        GetPriceListRowVATType(priceListType, out string priceListRowVATType, out string priceListRowCurr);
                        result = CalcSumDependOnVATType(priceRow.Price, vatType, priceListRowVATType, material.VAT);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Determine the price for the mt by price type, qnt and date, 
        /// priority is the given unit, then base unit, then any unit
        /// </summary>
        public static PricesDataProvider.DataRow GetPriceCalculatedForGivenOrBaseUnit(string priceType, string mtCode, string unit, DateOnly date, string curr = "")
        {
            PricesDataProvider.DataRow row = null;
            List<PricesDataProvider.DataRow> pricesList = [];
            decimal curRate = 1;
            decimal curBase = 1;
            var material = TradeSettings.TradeCacheService.Material.GetItem(mtCode);
            if (material == null)
            {
                return row;
            }

            var param = new PricesDataProvider.Param
            {
                EndDate = date,
                MTCode = mtCode,
                PriceType = priceType
            };
            // This lookup goes to the server each time. The cache-based variant below avoids that
            // call.
            var prices = new PricesDataProvider(TradeSettings.CreateTradeClient()).GetRows(param, true, null);
            if (prices.Count == 0)
            {
                return row;
            }

            // Only rows of the most recent date among those returned are considered, so older
            // prices for other units never compete.
            DateOnly maxDate = prices.Max(item => item.Date);
            pricesList = prices.Where(item => item.Date == maxDate).ToList();

            if (pricesList.Count == 0)
            {
                return row;
            }

            // With a single row for the latest date, that row is used whatever its unit. The
            // caller then converts it to the requested unit.
            if (pricesList.Count == 1)
            {
                row = pricesList[0];
            }
            else
            {
                row = pricesList.FirstOrDefault(item => item.QntUnit == unit);
                if (row == null)
                {
                    // If the requested unit is missing, a base-unit row wins and stops the scan.
                    // An alternative-unit row is only a fallback, so the loop keeps going, and the
                    // last such row is used. If neither unit matches, the row stays null.
                    foreach (var item in pricesList)
                    {
                        if (item.QntUnit == material.Unit)
                        {
                            row = item;
                            break;
                        }

                        if (item.QntUnit == material.AltUnit)
                        {
                            row = item;
                            continue;
                        }
                    }
                }
            }

            // No conversion is done when no currency is asked for or the row is already in it. In
            // that case Price keeps the price list's own currency.
            if (row != null && !string.IsNullOrWhiteSpace(curr) && curr != row.CurrCode)
            {

                if (curr == "AMD")//for costs
                {
                    if (row.CurrCode != "AMD")
                    {
                        //get currency exchange rate and calculte price
                        var exchangeRates = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(row.CurrCode, date);
                        curRate = exchangeRates.Rate;
                        curBase = exchangeRates.Base;

                        // A zero base would make the conversion divide by zero, so it is reported
                        // as a missing rate for that currency and date.
                        if (curBase == 0)
                        {
                            throw new ASException($"{Common.Resources.ValidateCurCount} \r\n {row.CurrCode} - {date.FormatDDMMYY()}");
                        }

                        // The rate is quoted per Base units of the foreign currency. For example,
                        // 10 at rate 400 per base 1 becomes 10 * 400 / 1 = 4000.00 in AMD.
                        row.Price = (curRate * row.Price / curBase).RoundAs(2);
                    }

                }
                else if (curr != "AMD")
                {
                    decimal targetCurRate = 1;
                    decimal targetCurBase = 1;

                    //validate cur
                    var exchangeRates = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(curr, date);
                    targetCurRate = exchangeRates.Rate;
                    targetCurBase = exchangeRates.Base;

                    // The target currency's rate is checked before the row's own rate is fetched.
                    // A conversion into a currency without a rate therefore fails even if the row
                    // is already in AMD.
                    if (targetCurBase == 0)
                    {
                        throw new ASException($"{Common.Resources.ValidateCurCount} \r\n {curr} - {date.FormatDDMMYY()}");
                    }

                    if (row.CurrCode != "AMD")
                    {
                        //get currency exchange rate and calculte price
                        exchangeRates = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(row.CurrCode, date);
                        curRate = exchangeRates.Rate;
                        curBase = exchangeRates.Base;

                        if (curBase == 0)
                        {
                            throw new ASException($"{Common.Resources.ValidateCurCount} \r\n {row.CurrCode} - {date.FormatDDMMYY()}");
                        }

                        row.Price = (curRate * row.Price / curBase / (targetCurRate * targetCurBase)).RoundAs(2);
                    }
                    else
                    {
                        row.Price = (row.Price / (targetCurRate * targetCurBase)).RoundAs(2);
                    }

                }
            }

            return row;
        }

        /// <summary>
        /// Calculates the price according to the given price type and VAT type.
        /// </summary>
        /// <param name="priceListType">The type of price list (e.g., retail, wholesale).</param>
        /// <param name="vatType">The VAT type (e.g., "VAT with VAT", "VAT without VAT").</param>
        /// <param name="mtId">The ID of the material.</param>
        /// <param name="unit">The unit of measurement.</param>
        /// <returns>The calculated price.</returns>
        public static decimal GetPriceForGivenPriceListAndVATType(string priceListType, string vatType, int mtId, string unit, DateOnly date, string currency)
        {
            return TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(priceListType, vatType, mtId, unit, date, currency);
        }

        /// <summary>
        /// Retrieves the price from cache for the specified parameters, applying VAT if necessary.
        /// </summary>
        /// <param name="priceListType">The type of the price list.</param>
        /// <param name="vatType">The type of VAT ("1" for VAT not included, "2" for VAT included).</param>
        /// <param name="mtCode">The material code.</param>
        /// <param name="unit">The unit of measure.</param>
        /// <returns>The calculated price considering the VAT type.</returns>
        public static decimal GetPriceForGivenPriceListAndVATTypeFromCache(string priceListType, string vatType, string mtCode, string unit)
        {
            // Unlike the server variant, this reads the current cached price for the exact unit
            // only. There is no date, no unit fallback and no currency conversion, and it returns
            // 0 when nothing matches.
            decimal result = default;

            var priceListVatType = TradeSettings.TradeCacheService.PriceType.GetItem(priceListType, false);
            if (priceListVatType != null)
            {
                var mt = TradeSettings.TradeCacheService.Material.GetItem(mtCode);
                if (mt != null)
                {
                    string priceListRowVATType = priceListVatType.VAT ? "2" : "1";

                    // The cache key is material, unit and price type. A price stored only for
                    // another unit is not found here.
                    var price = TradeSettings.TradeCacheService.CurrentPrices.GetItem(
                            new()
                            {
                                MTID = mt.Id,
                                Unit = unit,
                                PriceType = priceListType
                            }, false);

                    if (price != null)
                    {
                        result = CalcSumDependOnVATType(price.Price, vatType, priceListRowVATType, mt.VAT);
                    }
                }
            }

            return result.RoundAs(2);
        }

        /// <summary>
        /// Retrieves the price from cache for the specified parameters.
        /// </summary>
        /// <param name="priceListType">The type of price list (e.g., standard, special).</param>
        /// <param name="vatType">The VAT type ("1" for VAT not included, "2" for VAT included).</param>
        /// <param name="mtCode">The material code.</param>
        /// <param name="unit">The unit of measure.</param>
        /// <param name="date">The date for which the price is queried.</param>
        /// <param name="curr">The currency code.</param>
        /// <returns>The calculated price considering VAT and possibly currency conversion.</returns>
        public static decimal GetPriceCalcForUnitByPriceListFromCache(string priceListType, string vatType, string mtCode, string unit, DateOnly date, string curr)
        {
            decimal result = default;
            if (!string.IsNullOrWhiteSpace(priceListType))
            {
                var material = TradeSettings.TradeCacheService.Material.GetItem(mtCode);
                if (material != null)
                {
                    // The cached row is converted in place, so its Price and Unit are overwritten
                    // for the requested unit and currency.
                    var cachePriceList = GetPriceCalculatedForGivenOrBaseUnitFromCache(priceListType, mtCode, unit, date, curr);
                    if (cachePriceList != null)
                    {
                        if (cachePriceList.Unit != unit)
                        {
                            cachePriceList.Price = GetPriceForUnit(cachePriceList.Unit, unit, cachePriceList.Price, mtCode);
                            cachePriceList.Unit = unit;
                        }

                        //display the price calculated based on the Price types VAT
                        GetPriceListRowVATType(priceListType, out string priceListRowVATType, out string priceListRowCurr);
                        result = CalcSumDependOnVATType(cachePriceList.Price, vatType, priceListRowVATType, material.VAT);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Retrieves the calculated price from cache for the specified parameters, preferring the given unit or the base unit.
        /// If multiple prices exist for the material and price type, the specified unit takes precedence, followed by the base unit.
        /// The price may be converted to a different currency if specified.
        /// </summary>
        /// <param name="priceType">The price type to query.</param>
        /// <param name="mtCode">The material code.</param>
        /// <param name="unit">The preferred unit.</param>
        /// <param name="date">The date for which the price is queried.</param>
        /// <param name="curr">The currency code for conversion, if needed.</param>
        /// <returns>The cached price row that matches the criteria, or null if unavailable.</returns>
        public static CurrentPricesCacheRow GetPriceCalculatedForGivenOrBaseUnitFromCache(string priceType, string mtCode, string unit, DateOnly date, string curr = "")
        {
            CurrentPricesCacheRow result = null;

            decimal curRate = 1, curBase = 1;

            var material = TradeSettings.TradeCacheService.Material.GetItem(mtCode);
            var priceTypeCache = TradeSettings.TradeCacheService.PriceType.GetItem(priceType, false);
            // Both the material and the price type must be in the cache, because the currency of a
            // cached price comes from its price type, not from the price row.
            if (material == null || priceTypeCache == null)
            {
                return result;
            }

            // All cached prices of this material and price type are gathered regardless of date,
            // so these are the current prices only.
            var pricesList = TradeSettings.TradeCacheService.CurrentPrices.GetList(p => p.MTID == material.Id && p.PriceType == priceType);

            if (pricesList.Count == 0)
            {
                return result;
            }

            if (pricesList.Count == 1)
            {
                result = pricesList[0];
            }
            else
            {
                result = pricesList.FirstOrDefault(item => item.Unit == unit);
                if (result == null)
                {
                    // Same fallback order as the server variant: the requested unit first, then
                    // the base unit, then the last row found in the alternative unit. Otherwise
                    // the result is null.
                    foreach (var item in pricesList)
                    {
                        if (item.Unit == material.Unit)
                        {
                            result = item;
                            break;
                        }

                        if (item.Unit == material.AltUnit)
                        {
                            result = item;
                            continue;
                        }
                    }
                }
            }

            // Currency conversion here compares against the price type's currency, since cached
            // price rows carry no currency of their own.
            if (result != null && !string.IsNullOrWhiteSpace(curr) && curr != priceTypeCache.CurrCode)
            {
                if (curr == "AMD")//for выдачa
                {
                    if (priceTypeCache.CurrCode != "AMD")
                    {
                        //get currency exchange rate and calculte price
                        (curRate, curBase) = GetExchangeRate(priceTypeCache.CurrCode);

                        result.Price = (curRate * result.Price / curBase).RoundAs(2);
                    }
                }
                else
                {
                    // The target currency's rate, as the server variant fetches it; the price type's
                    // own rate is needed only when its prices are not in AMD.
                    var (targetCurRate, targetCurBase) = GetExchangeRate(curr);

                    if (priceTypeCache.CurrCode != "AMD")
                    {
                        (curRate, curBase) = GetExchangeRate(priceTypeCache.CurrCode);
                        result.Price = (curRate * result.Price / curBase / (targetCurRate * targetCurBase)).RoundAs(2);
                    }
                    else
                    {
                        result.Price = (result.Price / (targetCurRate * targetCurBase)).RoundAs(2);
                    }
                }
            }

            return result;

            // A currency's rate and base on the date: offline from the rate cache, online from the
            // server. An offline currency with no cached rate is reported the same way as a zero
            // base online.
            (decimal Rate, decimal Base) GetExchangeRate(string currCode)
            {
                if (Settings.IsOffline)
                {
                    var currRow = Settings.CoreCacheService.CurrentExchangeRates.GetItem(currCode);
                    if (currRow == null)
                    {
                        throw new ASException($"{Common.Resources.ValidateCurCount} \r\n {currCode} - {date.FormatDDMMYY()}");
                    }

                    return (currRow.Rate, currRow.Base);
                }

                var exchangeRates = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(currCode, date);
                if (exchangeRates.Base == 0)
                {
                    throw new ASException($"{Common.Resources.ValidateCurCount} \r\n {currCode} - {date.FormatDDMMYY()}");
                }

                return (exchangeRates.Rate, exchangeRates.Base);
            }
        }

        /// <summary>
        /// Retrieves all price types and formats them for display as column headers, optionally filtered by currency.
        /// </summary>
        /// <param name="currCode">An optional currency code to filter price types.</param>
        /// <returns>A dictionary where each key is a price type code and each value is a formatted string for column display.</returns>
        public static Dictionary<string, string> GetPriceTypesForPriceListColumns(string currCode = "")
        {
            string caption = string.Empty;
            Dictionary<string, string> priceTypes = [];

            // Every price type is listed. The currCode argument is not used for filtering here.
            var types = new PriceTypesDataProvider(TradeSettings.CreateTradeClient()).GetRows(new PriceTypesDataProvider.Param(), false, null).Select(row => row);
            if (types.Any())
            {
                foreach (var type in types)
                {
                    caption = $"{type.Caption} ({type.CurrCode}) {(type.VAT ? QuataVik.SME.Common.Resources.CostWithInVAT : QuataVik.SME.Common.Resources.CostWithoutVAT)}";
                    // Dictionary.Add throws on a duplicate key, so price type codes must be unique
                    // in the returned rows.
                    priceTypes.Add(type.Code, caption);
                }
            }

            return priceTypes;
        }

        /// <summary>
        /// Calculates the extra percentage based on the given prices and VAT information.
        /// </summary>
        /// <param name="price">The basic price.</param>
        /// <param name="salePrice">The sale price.</param>
        /// <param name="rowVAT">Indicates whether VAT is applied to the row.</param>
        /// <param name="vatType">The VAT type ("1" means the basic price is without VAT).</param>
        /// <param name="currCode">The currency code.</param>
        /// <param name="currExChngRate">The exchange rate used if a different currency is involved.</param>
        /// <returns>The extra percentage rounded to two decimal places, capped at 999.99.</returns>
        public static decimal CalculateExtraPercent(decimal price, decimal salePrice, bool rowVAT, string vatType, string currCode, ExchangeRate currExChngRate)
        {
            // VAT is added to the base price only when the row is subject to VAT.
            decimal vat = rowVAT ? Settings.ParametersService.VAT() : 0;

            // With no purchase price a markup cannot be computed, so the cap of 999.99 is returned
            // directly.
            if (price == 0)
            {
                return 99999 / 100M; // 999.99
            }

            // The foreign purchase price is converted to the local currency before any VAT is
            // added. A zero base skips the conversion and keeps the price unchanged.
            if (currCode != "AMD" && currExChngRate.Base != 0)
            {
                price = (price * currExChngRate.Rate / currExChngRate.Base).RoundAs(2);
            }

            // Type "1" means the purchase price excludes VAT, so it is brought to a gross price to
            // compare with the sale price. For example, 100 plus 20% VAT gives 120, and a sale
            // price of 150 gives (150 - 120) * 100 / 120 = 25.00.
            if (vatType == "1")
            {
                price += (price * vat / 100).RoundAs(2);
            }

            decimal result = 0;
            if (price != 0)
            {
                result = ((salePrice - price) * 100 / price).RoundAs(2);
            }

            // Only the upper end is capped. Negative markups, when the sale price is below cost,
            // are returned as they are.
            if (result > 999.99M)
            {
                result = 999.99M;
            }

            return result;
        }

        /// <summary>
        /// Processes the addition or update of a price record based on the provided data.
        /// </summary>
        /// <param name="row">The specification row containing material and price details.</param>
        /// <param name="date">The date of the price record.</param>
        /// <param name="priceType">The type of the price list.</param>
        /// <param name="priceTypeVATType">The VAT type of the price list ("1" or "2").</param>
        /// <param name="currCode">The currency code.</param>
        /// <param name="comment">A comment for the price record.</param>
        /// <param name="constVAT">The constant VAT value.</param>
        /// <param name="vatType">The VAT type for price calculation.</param>
        public static void ProcessPriceAdding(MTIncomeBaseWindow<MTIncomeRetail>.MTIncomeSpecificationRow row, DateOnly date, string priceType, string priceTypeVATType, string currCode, string comment, decimal constVAT, string vatType)
        {
            try
            {
                // A new price record is built from the receipt line and stored without validation.
                var price = Settings.DirectoryService.Create<Price>(DirectoryTypeSE.Price.Value);

                price.Code = row.MTCode;
                price.Id = row.MTID;
                price.QntUnit = row.UnitCode;
                price.Curr = currCode;
                price.PriceType = priceType;
                // The old price type is set equal to the new one, so the record is treated as
                // having no key change.
                price.PriceTypeOld = priceType;
                price.Comment = comment;
                price.ItemPrice = FormPriceToSave(row, priceTypeVATType, constVAT, vatType);
                price.PriceDate = date;

                Settings.DirectoryService.Store(price, new() { WithoutValidation = true });
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Processes the editing of an existing price record based on the provided parameters.
        /// </summary>
        /// <param name="row">The specification row containing material and price-related data to be updated.</param>
        /// <param name="date">The date on which the new price should take effect.</param>
        /// <param name="priceType">The type of price list to which this price belongs.</param>
        /// <param name="priceTypeVATType">The VAT type of the price list, used to determine how the final price is calculated.</param>
        /// <param name="comment">An optional comment or note related to this price record.</param>
        /// <param name="constVAT">A constant VAT percentage value, used when there is a defined VAT situation.</param>
        /// <param name="vatType">The VAT type indicator used to determine whether the price needs adjusting.</param>
        public static void ProcessPriceEditing(MTIncomeBaseWindow<MTIncomeRetail>.MTIncomeSpecificationRow row, DateOnly date, string priceType, string priceTypeVATType, string comment, decimal constVAT, string vatType)
        {
            try
            {
                //find the price row to update
                PricesDataProvider.DataRow.PricesRowKey key = new()
                {
                    MTID = row.MTID,
                    PriceType = priceType,
                    QntUnit = row.UnitCode,
                    Date = date
                };

                //load the price row from database to editit  
                var price = Settings.DirectoryService.Load<Price>(DirectoryTypeSE.Price.Value, JsonSerializer.Serialize(key), false, true);
                price.Code = row.MTCode;
                // The old key fields are set to the same values as the new ones, so the stored
                // record keeps its key and only the price and comment change.
                price.GoodCodeOld = row.MTCode;
                price.QntUnit = row.UnitCode;
                price.UnitCodeOld = row.UnitCode;
                price.PriceType = priceType;
                price.PriceTypeOld = priceType;
                price.Comment = comment;
                price.ItemPrice = FormPriceToSave(row, priceTypeVATType, constVAT, vatType);
                price.PriceDate = date;
                price.PriceDateOld = date;

                // Edits are stored with validation, unlike new records.
                Settings.DirectoryService.Store(price, new() { WithoutValidation = false });
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the base price from given the mtIncomeRetail row's price.
        /// </summary>
        /// <param name="row"></param>
        /// <param name="_priceTypeVATType"></param>
        /// <param name="constVAT"></param>
        /// <param name="vatType"></param>
        /// <returns></returns>
        public static decimal FormPriceToSave(MTIncomeBaseWindow<MTIncomeRetail>.MTIncomeSpecificationRow row, string _priceTypeVATType, decimal constVAT, string vatType)
        {
            // VAT is removed only when the document VAT type is neither "1" nor "2", the price
            // list excludes VAT and the item carries VAT. In every other case the sale price is
            // stored as it is.
            if (vatType != "1" && vatType != "2" && _priceTypeVATType != "2" && row.VAT)
            {
                // The VAT share is taken out of a gross amount. For example, 120 at 20% gives 120
                // * 20 / 120 = 20.00 VAT, so 100.00 is stored.
                decimal vatAmount = (row.SalePrice * constVAT / (100 + constVAT)).RoundAs(2);
                return row.SalePrice - vatAmount;
            }

            return row.SalePrice;
        }


        /// <summary>
        /// Verifies whether a specific row already exists within the provided list of price rows.
        /// </summary>
        /// <param name="row">The specification row to search for.</param>
        /// <param name="prices">The list of price rows to evaluate against.</param>
        /// <returns>True if the row is found; otherwise, false.</returns>
        public static bool PriceAlreadyExists(MTIncomeBaseWindow<MTIncomeRetail>.MTIncomeSpecificationRow row, List<PricesDataProvider.DataRow> prices)
        {
            // Only the material and unit are compared. The date and price type of the given rows
            // are not checked, so the caller must pass a list already narrowed to them.
            if (prices.FirstOrDefault(x => x.MTID == row.MTID && x.QntUnit == row.UnitCode) != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Calculates the price after applying a discount percentage to the original price.
        /// </summary>
        /// <param name="price">The base price.</param>
        /// <param name="discount">The discount percentage.</param>
        /// <returns>The discounted price.</returns>
        public static decimal CalculateDiscountPrice(decimal price, decimal discount)
        {
            // For example, 200 with a 15% discount gives 200 - 30 = 170.00. A discount above 100
            // gives a negative price.
            return (price - (price * discount / 100)).RoundAs(2);
        }

        /// <summary>
        /// Calculates the total sum by multiplying the unit price by the quantity,
        /// then rounds the result to two decimal places.
        /// </summary>
        /// <param name="price">The price per unit.</param>
        /// <param name="quantity">The quantity of items.</param>
        /// <returns>The total sum rounded to two decimal places.</returns>
        public static decimal CalculateSum(decimal price, decimal quantity)
        {
            // For example, 12.345 * 2 gives 24.69 after rounding.
            return (price * quantity).RoundAs(2);
        }

        /// <summary>
        /// Calculates the unit price by dividing the total sum by the quantity and
        /// then rounds the result to two decimal places.
        /// </summary>
        /// <param name="summ">The total monetary value.</param>
        /// <param name="quantity">The number of items.</param>
        /// <returns>The calculated unit price rounded to two decimal places.</returns>
        public static decimal CalculatePrice(decimal summ, decimal quantity)
        {
            // A zero quantity throws DivideByZeroException, because decimal division does not
            // return infinity. For example, a sum of 100 over 3 gives 33.33.
            return (summ / quantity).RoundAs(2);
        }
    }
}
