/*
 * Supplies the rows and column layout for a drop-down of partner contracts, flattening each
 * partner in the trade partner cache into one row per contract. GetSchema builds 24 columns and
 * picks the bonus captions from the bonus-type parameter. Execute reads either one partner or all
 * partners and narrows them by the supplier and customer flags in Param. It then skips contracts
 * by bonus-card and currency rules. Each kept contract becomes a DataRow that repeats its
 * partner's code, name, tax code, phone and group beside the contract's own fields, and the rows
 * are sorted with default contracts ahead.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuataVik.SME.Trade.UI.DropDownDataProvider
{
    public class ContractDataProvider : DataProvider<ContractDataProvider.DataRow, ContractDataProvider.Param>
    {
        #region Fields

        /// <summary>
        /// Used as the schema Name in GetSchema.
        /// </summary>
        public override string Name => "PartnersContract";

        #endregion

        #region Methods

        public override Schema GetSchema()
        {
            var schema = new Schema()
            {
                Name = Name,
                Caption = SME.Common.Resources.Contract,
            };

            // The caption is built from the Bonus format string, using the percent symbol when the
            // bonus-type parameter equals BonusTypeSE.ByPercent's value and the unit text
            // otherwise; the Bonus and Point columns both use this caption.
            var bonusHeaderName = Trade.Common.Parameters.ParametersExtensions.BonusType(Core.UI.Settings.ParametersService) == Trade.Common.SmartEnums.BonusTypeSE.ByPercent.Value ? //Բոնուսի հաշվարկման եղանակը տոկոս? 
                                                                                            string.Format(Common.Resources.Bonus, Common.Resources.PercentSymbol) :
                                                                                            string.Format(Common.Resources.Bonus, SME.Common.Resources.Unit);


            // Each Source equals a DataRow property name. Percent and Bonus use a currency format
            // built with (6,2), while Point and ReceivablesLimit use one built with (16,2). The
            // two valid-period columns share one caption.
            var columns = new List<Column>
            {
				new Column { Name = "PartCode", Caption = SME.Common.Resources.Partner, Source="PartCode" },
                new Column { Name = "PartCaption", Caption = SME.Common.Resources.PartnerName, Source="PartCaption" },
                new Column { Name = "PartTaxCode", Caption = SME.Common.Resources.OptionsTaxCode, Source="PartTaxCode" },
                new Column { Name = "PartPhone", Caption = SME.Common.Resources.Phone, Source="PartPhone" },
                new Column { Name = "PartGroup", Caption = SME.Common.Resources.Group, Source="PartGroup" },
                new Column { Name = "PartGroupName", Caption = SME.Common.Resources.GroupName, Source="PartGroupName" },
                new Column { Name = "Contract", Caption = SME.Common.Resources.Code, Source="Contract" },
                new Column { Name = "Caption", Caption = SME.Common.Resources.Name, Source="Caption" },
                new Column { Name = "CurrCode", Caption = SME.Common.Resources.Curr, Source="CurrCode" },
                new Column { Name = "PriceType", Caption = Common.Resources.PriceType, Source="PriceType" },
                new Column { Name = "Percent", Caption = SME.Common.Resources.DiscountPercent, Type = SupportedType.Decimal, Format = SME.Common.Extensions.DecimalExtension.GetCurrencyFormat(6,2), Source="Percent" },
                new Column { Name = "DiscountCard", Caption = Common.Resources.DiscountCardCode, Source="DiscountCard" },
                new Column { Name = "IsBonusCard", Caption = Common.Resources.BonusCard, Type = SupportedType.Boolean, Source="IsBonusCard" },
                new Column { Name = "Bonus", Caption = bonusHeaderName, Type = SupportedType.Decimal, Format = SME.Common.Extensions.DecimalExtension.GetCurrencyFormat(6,2), Source="Bonus" },
                new Column { Name = "Point", Caption = bonusHeaderName, Type = SupportedType.Decimal, Format = SME.Common.Extensions.DecimalExtension.GetCurrencyFormat(16,2), Source="Point" },
                new Column { Name = "ExportedToDiscountServer", Caption = Common.Resources.ExportedToDiscountServer, Type = SupportedType.Boolean, Source="ExportedToDiscountServer" },
                new Column { Name = "BonusCardValidPeriodStart", Caption = Common.Resources.BonusCardValidationPeriod, Type = SupportedType.DateOnly, Source="BonusCardValidPeriodStart" },
                new Column { Name = "BonusCardValidPeriodEnd", Caption = Common.Resources.BonusCardValidationPeriod, Type = SupportedType.DateOnly, Source="BonusCardValidPeriodEnd" },
                new Column { Name = "BonusCardCanceled", Caption = Common.Resources.BonusCardCanceled, Type = SupportedType.Boolean, Source="BonusCardCanceled" },
                new Column { Name = "ControlReceivables", Caption = Common.Resources.ControlReceivables, Type = SupportedType.Boolean, Source="ControlReceivables" },
                new Column { Name = "ReceivablesLimit", Caption = Common.Resources.ReceivablesLimit, Type = SupportedType.Decimal, Format = SME.Common.Extensions.DecimalExtension.GetCurrencyFormat(16,2), Source="ReceivablesLimit" },
                new Column { Name = "IsDefault", Caption = SME.Common.Resources.Default, Type = SupportedType.Boolean, Source="IsDefault" },
                new Column { Name = "ContractDate", Caption = SME.Common.Resources.DateWord, Type = SupportedType.DateOnly, Source="ContractDate" },
                new Column { Name = "Description", Caption = Common.Resources.TemplatesDescription, Source="Description" },
            };
            schema.Columns = columns;

            return schema;
        }

        public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings settings, List<object> keys = null, bool withoutAccessCheck = false, HashSet<string> columns = null)
        {
            // Only a true ReloadData forces the partner cache to refresh; a null settings reads
            // the cache as it is.
            if (settings?.ReloadData == true)
            {
                TradeSettings.TradeCacheService.Partner.Refresh(true);
            }
            // Rows starts as an empty list, so when no partner or contract survives the filters
            // the result has an empty Rows rather than a null one.
            DataProviderResult<DataRow> result = new DataProviderResult<DataRow>() { Rows = new List<DataRow>() };

            
            IEnumerable<PartnerCacheRow> resultList;
            if (!string.IsNullOrWhiteSpace(param.PartnerCode))
            {
                // With a partner code, only that partner's cache item is fetched and wrapped in a
                // one-element list, so the filters and the loop below treat both cases alike.
                resultList = new List<PartnerCacheRow>() { TradeSettings.TradeCacheService.Partner.GetItem(param.PartnerCode, false) };
            }
            else
            {
                resultList = TradeSettings.TradeCacheService.Partner.GetList();
            }

            // The supplier and customer filters stack. With both set, only partners flagged as
            // both supplier and customer remain; with neither set, no partner is dropped by role.
            if (param.IsFilterBySuppliers)
            {
                resultList = resultList.Where(x => x.Supplier);
            }
            if (param.IsFilterByCustomers)
            {
                resultList = resultList.Where(x => x.Customer);
            }

            foreach (var item in resultList)
            {
                // Each partner yields one row per contract, so a partner with three contracts
                // gives three rows that carry the same partner fields.
                foreach (var contract in item.Contracts)
                {
                    // The checks run in order and any match skips the contract: it is not a bonus
                    // card while only bonus cards are wanted, or its currency differs from a
                    // non-blank CurrCode, or its currency is exactly "AMD" while
                    // IsExceptCurrCodeNCC is set. For example, a blank CurrCode with
                    // IsExceptCurrCodeNCC set keeps every currency except "AMD".
                    if (param.ShowOnlyBonusCards && !contract.IsBonusCard)
                        continue;
                    else if (!string.IsNullOrWhiteSpace(param.CurrCode) && contract.CurrCode != param.CurrCode)
                        continue;
                    else if (param.IsExceptCurrCodeNCC && contract.CurrCode == "AMD")
                        continue;

                    // A partner without a group row gets empty strings for group code and name
                    // instead of null. The argument order must match the constructor's parameter
                    // order, since many neighbouring parameters share a type; percent, bonus and
                    // point, for example, are all decimal.
                    DataRow dataRow = new DataRow(
                        item.PartCode,
                        item.Caption,
                        item.TaxCode,
                        item.Phone,
                        item.GroupRow?.Code ?? "",
                        item.GroupRow?.Caption ?? "",
                        contract.Contract,
                        contract.Caption,
                        contract.CurrCode,
                        contract.PriceType,
                        contract.Percent,
                        contract.DiscountCard,
                        contract.IsBonusCard,
                        contract.Bonus,
                        contract.Point,
                        contract.ControlReceivables,
                        contract.ReceivablesLimit,
                        contract.IsDefault,
                        contract.ContractDate,
                        contract.Description,
                        contract.BonusCardValidPeriodStart,
                        contract.BonusCardValidPeriodEnd,
                        contract.BonusCardCanceled,
                        contract.ExportedToDiscountServer,
                        contract.TS
                    );
                    result.Rows.Add(dataRow);
                }
            }

            // Without a partner code, rows from all partners are ordered together by IsDefault
            // descending and then by contract code; so a default contract "B" of one partner comes
            // before a non-default "A" of another. With a partner code, rows are first ordered by
            // PartCode and then in the same way.
            if (string.IsNullOrWhiteSpace(param.PartnerCode))
            {
                result.Rows = result.Rows.OrderByDescending(x => x.IsDefault).ThenBy(x => x.Contract).ToList();
            }
            else
            {
                result.Rows = result.Rows.OrderBy(x => x.PartCode).ThenByDescending(x => x.IsDefault).ThenBy(x => x.Contract).ToList();
            }

            return result;
        }
        #endregion

        #region Extra Classes

        /// <summary>
        /// Holds one flattened partner-and-contract pair; the constructor copies its 25 arguments
        /// into the properties of the same names.
        /// </summary>
        public class DataRow : ExtendableRow
        {
            public DataRow(
                string partCode,
                string partCaption,
                string partTaxCode,
                string partPhone,
                string partGroup,
                string partGroupName,
                string contract,
                string caption,
                string currCode,
                string priceType,
                decimal percent,
                string discountCard,
                bool isBonusCard,
                decimal bonus,
                decimal point,
                bool controlReceivables,
                decimal receivablesLimit,
                bool isDefault,
                DateOnly? contractDate,
                string description,
                DateOnly? bonusCardValidPeriodStart,
                DateOnly? bonusCardValidPeriodEnd,
                bool bonusCardCanceled,
                bool exportedToDiscountServer,
                byte[] ts
                )
            {
                PartCode = partCode;
                PartCaption = partCaption;
                PartTaxCode = partTaxCode;
                PartPhone = partPhone;
                PartGroup = partGroup;
                PartGroupName = partGroupName;
                Contract = contract;
                Caption = caption;
                CurrCode = currCode;
                PriceType = priceType;
                Percent = percent;
                DiscountCard = discountCard;
                IsBonusCard = isBonusCard;
                Bonus = bonus;
                Point = point;
                ControlReceivables = controlReceivables;
                ReceivablesLimit = receivablesLimit;
                IsDefault = isDefault;
                ContractDate = contractDate;
                Description = description;
                BonusCardValidPeriodStart = bonusCardValidPeriodStart;
                BonusCardValidPeriodEnd = bonusCardValidPeriodEnd;
                BonusCardCanceled = bonusCardCanceled;
				ExportedToDiscountServer = exportedToDiscountServer;
                TS = ts;
            }
            public DataRow() { }
            #region Public Properties
            public string PartCode { get; set; }
            public string PartCaption { get; set; }
            public string PartTaxCode { get; set; }
            public string PartPhone { get; set; }
            public string PartGroup { get; set; }
            public string PartGroupName { get; set; }       
            public string Contract { get; set; }
            public string Caption { get; set; }
            public string CurrCode { get; set; }
            public string PriceType { get; set; }
            public decimal Percent { get; set; }
            public string DiscountCard { get; set; }
            public bool IsBonusCard { get; set; }
            public decimal Bonus { get; set; }
            public decimal Point { get; set; }
            public bool ControlReceivables { get; set; }
            public decimal ReceivablesLimit { get; set; }
            public bool IsDefault { get; set; }
            public DateOnly? ContractDate { get; set; }
            public string Description { get; set; }
            public DateOnly? BonusCardValidPeriodStart { get; set; }
            public DateOnly? BonusCardValidPeriodEnd { get; set; }
            public bool BonusCardCanceled { get; set; }
            public bool ExportedToDiscountServer { get; set; }
            /// <summary>
            /// TS is carried over from the contract, but no schema column shows it.
            /// </summary>
            public byte[] TS { get; set; }
            #endregion
            /// <summary>
            /// Key pairs a row's PartCode with its Contract code; Execute builds no Key itself.
            /// </summary>
            public class Key
            {
                public string PartCode { get; set; }
                public string Contract { get; set; }
            }
        }
        /// <summary>
        /// Every filter is off by default: null strings and false flags leave the full list of
        /// partners and contracts.
        /// </summary>
        public class Param
        {
            public Param() { }

            public string PartnerCode { get; set; }
            public string CurrCode { get; set; }
            public bool IsExceptCurrCodeNCC { get; set; }
            public bool IsFilterBySuppliers { get; set; }
            public bool IsFilterByCustomers { get; set; }
            public bool ShowOnlyBonusCards { get; set; }
        }
        #endregion
    }
}
