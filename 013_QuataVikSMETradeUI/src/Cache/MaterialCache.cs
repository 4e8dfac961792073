/*
 * Caches material (goods) rows, keyed by string code and also by id and kept in local storage, and
 * adds lookups by bar code, quantity unit, caption, group tree and substitution group. The
 * constructor points static resolvers on MaterialCacheRow at other caches in
 * TradeSettings.TradeCacheService, so rows can resolve their group, units, main supplier and
 * extension fields. A bar-code-to-id index is built lazily from GetList the first time
 * ItemIdsByBarCodes is read. It is dropped after a successful refresh or a Clear, so it is rebuilt
 * from current rows on the next read. GetDataViewColumns is static and does not touch cache state;
 * it builds data-view column definitions, some of which depend on parameter-service flags.
 */
using QuataVik.SME.Common.Exceptions;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using System.Collections.Generic;
using System.Linq;
using COR = QuataVik.SME.Common.Resources;
using SCO = QuataVik.SME.Common.SmartEnums;
using TRO = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.Cache
{
    /// <summary>
    /// Row type is MaterialCacheRow and the key type is string, the material code used by GetItem
    /// and ItemsWithKeys below.
    /// </summary>
    public class MaterialCache : CacheDefinition<MaterialCacheRow, string>
    {
        /// <summary>
        /// Lazy index from bar code to material id; null means not built yet, and it is rebuilt on
        /// the next read of ItemIdsByBarCodes.
        /// </summary>
        private Dictionary<string, int> _itemIdsByBarCodes;

        public MaterialCache()
        {
            // These resolvers are static members of MaterialCacheRow, so constructing any
            // MaterialCache instance replaces them for every row, not just rows of this instance.
            MaterialCacheRow.GroupUIResolver = code => TradeSettings.TradeCacheService.MTGroup.GetItem(code, true);
            MaterialCacheRow.UnitRowUIResolver = code => TradeSettings.TradeCacheService.QntUnit.GetItem(code, true);
            MaterialCacheRow.AltUnitRowUIResolver = code => TradeSettings.TradeCacheService.QntUnit.GetItem(code, true);
            // An id of zero or less means no main supplier; null is returned without querying the
            // partner cache.
            MaterialCacheRow.MainSupplierRowUIResolver = id => id > 0 ? TradeSettings.TradeCacheService.Partner.GetItemById(id, true) : null;
            // Unlike the other resolvers, the extension lookup passes false as the second
            // argument; the extension row found by code is then handed to
            // ExtensionUIResolverFunction together with the field name.
            MaterialCacheRow.ExtensionUIResolver = (code, fieldName) => ExtensionUIResolverFunction(TradeSettings.TradeCacheService.MaterialExtensions.GetItem(code, false), fieldName);
        }

        public override short CacheId
        {
            // Identifies this cache as the goods cache.
            get { return CacheIdSE.Goods.Value; }
        }

        public override bool StoreInLocalStorage
        {
            get { return true; }
        }

        /// <summary>
        /// Returning true has the base also keep rows by id; the GetItemById lookups in this class
        /// depend on that.
        /// </summary>
        protected override bool CacheAlsoWithId
        {
            get { return true; }
        }

        public IReadOnlyDictionary<string, int> ItemIdsByBarCodes
        {
            get
            {
                // The index is built only on first access after construction, refresh or Clear;
                // later reads return the same dictionary instance.
                if (_itemIdsByBarCodes is null)
                {
                    _itemIdsByBarCodes = [];
                    var items = GetList();
                    foreach (var item in items)
                    {
                        // BarCodes is dereferenced directly here, so every cached row is expected
                        // to carry a non-null bar code collection.
                        if (item.BarCodes.Count > 0)
                        {
                            foreach (var barCodes in item.BarCodes)
                            {
                                // TryAdd keeps the first owner of a duplicate bar code: if item id
                                // 5 and then item id 9 (in GetList order) both list "123", the
                                // index maps "123" to 5 and the second entry is skipped.
                                _itemIdsByBarCodes.TryAdd(barCodes.BarCode, item.Id);
                            }
                        }
                    }
                }
                return _itemIdsByBarCodes;
            }
        }

        protected override bool InnerRefresh(bool checkChanging, bool ignoreDeleted, out List<string> updatedKeys)
        {
            // The index is invalidated only when the base reports that the refresh succeeded; on
            // false the existing index is kept.
            bool res = base.InnerRefresh(checkChanging, ignoreDeleted, out updatedKeys);
            if (res)
            {
                _itemIdsByBarCodes = null;
            }
            return res;
        }

        public override void Clear()
        {
            base.Clear();
            // Clearing before dropping the reference also empties the dictionary for any caller
            // still holding the IReadOnlyDictionary returned earlier.
            _itemIdsByBarCodes?.Clear();
            _itemIdsByBarCodes = null;
        }

        public MaterialCacheRow.BarCodeRow GetBarCode(int mtId, string qntUnit, bool throwExceptionNotExits = false)
        {
            // Returns the first entry of the list sorted by bar code, so the bar code that sorts
            // lowest for that unit; null when the list is null or empty.
            return GetBarCodes(mtId, qntUnit, throwExceptionNotExits)?.FirstOrDefault();
        }

        public List<MaterialCacheRow.BarCodeRow> GetBarCodes(int mtId, string qntUnit, bool throwExceptionNotExits = false)
        {
            MaterialCacheRow mt = GetItemById(mtId, throwExceptionNotExits);
            // res is null only when mt is null; an existing item with no bar code for the unit
            // yields an empty list, which is returned without throwing.
            var res = mt?.BarCodes.Where(p => p.QntUnit == qntUnit)?.OrderBy(p => p.BarCode)?.ToList();
            if (throwExceptionNotExits && res is null)
            {
                throw new RESTException(string.Format(TRO.InvalidMTQntUnit, mt.MTCode, qntUnit));
            }
            return res;
        }

        public MaterialCacheRow.BarCodeRow GetBarCode(MaterialCacheRow materialCacheRow, string qntUnit, bool throwExceptionNotExits = false)
        {
            return GetBarCodes(materialCacheRow, qntUnit, throwExceptionNotExits)?.FirstOrDefault();
        }

        public List<MaterialCacheRow.BarCodeRow> GetBarCodes(MaterialCacheRow materialCacheRow, string qntUnit, bool throwExceptionNotExits = false)
        {
            // Same filtering and ordering as the id overload but starting from an already resolved
            // row; a null row gives a null result.
            var res = materialCacheRow?.BarCodes.Where(p => p.QntUnit == qntUnit)?.OrderBy(p => p.BarCode)?.ToList();
            if (throwExceptionNotExits && res is null)
            {
                throw new RESTException(string.Format(TRO.InvalidMTQntUnit, materialCacheRow.MTCode, qntUnit));
            }
            return res;
        }

        public MaterialCacheRow GetItemByBarCode(string barCode, out string qntUnit, bool throwExceptionNotExits = false)
        {
            MaterialCacheRow mt = null;
            qntUnit = null;
            // Reading ItemIdsByBarCodes builds the index if needed; the lookup is an exact,
            // case-sensitive match on the bar code string.
            if (ItemIdsByBarCodes.TryGetValue(barCode, out int mtId))
            {
                mt = GetItemById(mtId, throwExceptionNotExits);
                // The unit comes from the item's own bar code entry that matches, so a bar code
                // tied to a packing unit reports that unit rather than the base unit.
                qntUnit = mt.BarCodes.FirstOrDefault(p => p.BarCode == barCode)?.QntUnit;
            }
            else if (throwExceptionNotExits)
            {
                // Unknown bar codes throw only when requested; otherwise the method returns null
                // with qntUnit left null.
                throw new RESTException(string.Format(TRO.BarCodeNotExist, barCode));
            }
            return mt;
        }

        public MaterialCacheRow GetItemByBarCode(string barCode, bool throwExceptionNotExits = false)
        {
            // Convenience overload that discards the quantity unit found for the bar code.
            return GetItemByBarCode(barCode, out _, throwExceptionNotExits);
        }

        public MaterialCacheRow GetFirstItemByCaption(string caption, int itemID = -1)
        {
            // Both captions are trimmed and compared case-sensitively; itemID excludes that item,
            // with -1 meaning no exclusion. For example, ("Milk ", 7) returns the first item other
            // than id 7 whose trimmed caption is "Milk".
            return GetList().FirstOrDefault(item => item.Caption.Trim() == caption.Trim() && (itemID == -1 || item.Id != itemID));
        }

        public List<MaterialCacheRow> GetItems(string group)
        {
            // An unknown group code leaves the result as an empty list rather than null.
            var groupRow = TradeSettings.TradeCacheService.MTGroup.GetItem(group, false);
            var items = new List<MaterialCacheRow>();
            if (!(groupRow is null))
            {
                // Matches items directly in the group or in any descendant group, where
                // descendants have a Path starting with the group's trimmed path plus "!". With
                // group path "01", "01!03" matches but "012" does not.
                items = GetList(p => p.GroupCode == groupRow.Code || p.GroupRow.Path.StartsWith(groupRow.Path.Trim() + "!")).ToList();
            }
            return items;
        }

        public bool HasSubstitution(string itemCode)
        {
            // Looks the item up by code in the keyed collection; an unknown code returns false.
            if (ItemsWithKeys.TryGetValue(itemCode, out var mtRow))
            {
                var substituteItemsGroup = mtRow.SubstituteItemsGroup;
                // Items with no substitution group, blank or whitespace, never have substitutes.
                if (string.IsNullOrWhiteSpace(substituteItemsGroup))
                {
                    return false;
                }
                else
                {
                    // True when at least one other item, compared by exact code, shares the same
                    // substitution group string.
                    return GetList().Any(item => (item.MTCode != itemCode) && (item.SubstituteItemsGroup == substituteItemsGroup));
                }
            }
            return false;
        }

        /// <summary>
        /// A missing item counts as not ignoring bonus; the int overload below behaves the same
        /// using the id lookup.
        /// </summary>
        public bool IsBonusIgnoredForItem(string itemCode) => GetItem(itemCode, false)?.IgnoreBonus ?? false;

        public bool IsBonusIgnoredForItem(int itemId) => GetItemById(itemId, false)?.IgnoreBonus ?? false;

        public MaterialCacheRow.QntUnitRow GetQntUnit(int mtId, string qntUnit, bool throwExceptionNotExits = false)
        {
            MaterialCacheRow mt = GetItemById(mtId, throwExceptionNotExits);
            // Unlike the bar code lookups, FirstOrDefault yields null when the unit is not defined
            // for the item, so the exception below fires for a missing unit too.
            MaterialCacheRow.QntUnitRow res = mt?.QntUnits.FirstOrDefault(p => p.QntUnit == qntUnit);
            if (throwExceptionNotExits && res is null)
            {
                throw new RESTException(string.Format(TRO.InvalidMTQntUnit, mt.MTCode, qntUnit));
            }
            return res;
        }

        public MaterialCacheRow.QntUnitRow GetQntUnit(string mtCode, string qntUnit, bool throwExceptionNotExits = false)
        {
            // Same unit lookup as above, but the material is resolved by code through GetItem.
            MaterialCacheRow mt = GetItem(mtCode, throwExceptionNotExits);
            MaterialCacheRow.QntUnitRow res = mt?.QntUnits.FirstOrDefault(p => p.QntUnit == qntUnit);
            if (throwExceptionNotExits && res is null)
            {
                throw new RESTException(string.Format(TRO.InvalidMTQntUnit, mt.MTCode, qntUnit));
            }
            return res;
        }

        public MaterialCacheRow.QntUnitRow GetQntUnit(MaterialCacheRow materialCacheRow, string qntUnit, bool throwExceptionNotExits = false)
        {
            // Works on an already resolved row; a null row or an undefined unit gives null, or
            // throws when the flag is set.
            MaterialCacheRow.QntUnitRow res = materialCacheRow?.QntUnits.FirstOrDefault(p => p.QntUnit == qntUnit);
            if (throwExceptionNotExits && res is null)
            {
                throw new RESTException(string.Format(TRO.InvalidMTQntUnit, materialCacheRow.MTCode, qntUnit));
            }
            return res;
        }

        /// <summary>
        /// Each column's name is namePrefix plus the row property name and its caption is
        /// captionPrefix plus a resource text, so one material can appear more than once in a view
        /// under different prefixes. Every column is tagged with the given group and the name
        /// MaterialCache.
        /// </summary>
        public static List<ViewColumn> GetDataViewColumns(string group, string namePrefix, string captionPrefix, bool includeCode = false,
                                                          bool includeCaption = false, bool includeUnitBrief = false, bool includeGroup = true,
                                                          bool includeSpecification = true, bool onlyExtendedFields = false)
        {
            var columns = new List<ViewColumn>();

            // With onlyExtendedFields set, all standard columns are skipped and only the
            // XML-defined columns added at the end are returned.
            if (!onlyExtendedFields)
            {
                if (includeCode)
                {
                    columns.Add(new ViewColumn(namePrefix + nameof(MaterialCacheRow.MTCode), captionPrefix + COR.Code,
                                                nameof(MaterialCacheRow.MTCode), DataColumnType.String, group, nameof(MaterialCache)));
                }
                if (includeCaption)
                {
                    columns.Add(new ViewColumn(namePrefix + nameof(MaterialCacheRow.Caption), captionPrefix + COR.Name,
                                               nameof(MaterialCacheRow.Caption), DataColumnType.String, group, nameof(MaterialCache)));
                }
                // Full caption, group name, type and main supplier columns have no include flag
                // and are always present among the standard columns.
                columns.Add(new ViewColumn(namePrefix + nameof(MaterialCacheRow.FullCaption), captionPrefix + COR.FullCaption,
                                           nameof(MaterialCacheRow.FullCaption), DataColumnType.String, group, nameof(MaterialCache)));

                if (includeGroup)
                {
                    columns.Add(new ViewColumn(namePrefix + nameof(MaterialCacheRow.GroupCode), captionPrefix + COR.Group,
                                           nameof(MaterialCacheRow.GroupCode), DataColumnType.String, group, nameof(MaterialCache)));
                }
                columns.Add(new ViewColumn(namePrefix + nameof(MaterialCacheRow.GroupRowCaption), captionPrefix + COR.GroupName,
                                           nameof(MaterialCacheRow.GroupRowCaption), DataColumnType.String, group, nameof(MaterialCache)));

                columns.Add(new ViewColumn(namePrefix + nameof(MaterialCacheRow.Type), captionPrefix + COR.TypeWord,
                                           nameof(MaterialCacheRow.Type), DataColumnType.String, group, nameof(MaterialCache)));

                columns.Add(new ViewColumn(namePrefix + $"{nameof(MaterialCacheRow.MainSupplierRowPartCode)}", captionPrefix + TRO.MainSupplier,
                                          $"{nameof(MaterialCacheRow.MainSupplierRowPartCode)}", DataColumnType.String, group, nameof(MaterialCache)));

                if (includeUnitBrief)
                {
                    columns.Add(new ViewColumn(namePrefix + nameof(MaterialCacheRow.UnitRowBrief), captionPrefix + TRO.BaseQUNIT,
                                               nameof(MaterialCacheRow.UnitRowBrief), DataColumnType.String, group, nameof(MaterialCache)));
                }
                columns.Add(new ViewColumn(namePrefix + nameof(MaterialCacheRow.AltUnitRowBrief), captionPrefix + TRO.ALTQUNIT,
                                           nameof(MaterialCacheRow.AltUnitRowBrief), DataColumnType.String, group, nameof(MaterialCache)));

                // The fixed columns from here on are added in this order, and their order in the
                // list is the order the view receives.
                columns.Add(new ViewColumn(namePrefix + nameof(MaterialCacheRow.BarCode), captionPrefix + COR.BarCode, nameof(MaterialCacheRow.BarCode), DataColumnType.String, group, nameof(MaterialCache)));

                columns.Add(new ViewColumn(namePrefix + nameof(MaterialCacheRow.Country), captionPrefix + COR.Country, nameof(MaterialCacheRow.Country), DataColumnType.String, group, nameof(MaterialCache)));
                columns.Add(new ViewColumn(namePrefix + nameof(MaterialCacheRow.Producer), captionPrefix + COR.Producer, nameof(MaterialCacheRow.Producer), DataColumnType.String, group, nameof(MaterialCache)));
                columns.Add(new ViewColumn(namePrefix + nameof(MaterialCacheRow.Property1), captionPrefix + TRO.Attribute1, nameof(MaterialCacheRow.Property1), DataColumnType.String, group, nameof(MaterialCache)));
                columns.Add(new ViewColumn(namePrefix + nameof(MaterialCacheRow.Property2), captionPrefix + TRO.Attribute2, nameof(MaterialCacheRow.Property2), DataColumnType.String, group, nameof(MaterialCache)));
                columns.Add(new ViewColumn(namePrefix + nameof(MaterialCacheRow.CPACode), captionPrefix + COR.CPACodeShort, nameof(MaterialCacheRow.CPACode), DataColumnType.String, group, nameof(MaterialCache)));
                columns.Add(new ViewColumn(namePrefix + nameof(MaterialCacheRow.VAT), captionPrefix + COR.OptionsVAT, nameof(MaterialCacheRow.VAT), DataColumnType.Boolean, group, nameof(MaterialCache)));

                if (includeSpecification)
                {
                    columns.Add(new ViewColumn(namePrefix + nameof(MaterialCacheRow.Description), captionPrefix + COR.Specification, nameof(MaterialCacheRow.Description), DataColumnType.String, group, nameof(MaterialCache)));
                }
                columns.Add(new ViewColumn(namePrefix + nameof(MaterialCacheRow.ExternalCode), captionPrefix + COR.ExternalCode, nameof(MaterialCacheRow.ExternalCode), DataColumnType.String, group, nameof(MaterialCache)));
                columns.Add(new ViewColumn(namePrefix + nameof(MaterialCacheRow.ExpenseMethod), captionPrefix + COR.MTExpenseMethod, nameof(MaterialCacheRow.ExpenseMethod), DataColumnType.String, group, nameof(MaterialCache)));
                columns.Add(new ViewColumn(namePrefix + nameof(MaterialCacheRow.ShowInPriceList), captionPrefix + TRO.ShowInPriceListes, nameof(MaterialCacheRow.ShowInPriceList), DataColumnType.Boolean, group, nameof(MaterialCache)));

                columns.Add(new ViewColumn(namePrefix + nameof(MaterialCacheRow.MinQty), captionPrefix + COR.MinQty, nameof(MaterialCacheRow.MinQty), DataColumnType.Numeric4Digit, group, nameof(MaterialCache)));
                columns.Add(new ViewColumn(namePrefix + nameof(MaterialCacheRow.MaxQty), captionPrefix + COR.MaxQty, nameof(MaterialCacheRow.MaxQty), DataColumnType.Numeric4Digit, group, nameof(MaterialCache)));

                columns.Add(new ViewColumn(namePrefix + nameof(MaterialCacheRow.Extra), captionPrefix + TRO.Extra, nameof(MaterialCacheRow.Extra), DataColumnType.Numeric4Digit, group, nameof(MaterialCache)));

                // The bonus column exists only when bonuses are enabled in parameters.
                if (Settings.ParametersService.UseBonus())
                {
                    string bonusCaption;
                    // The caption shows a percent symbol for percentage bonuses and the unit word
                    // for any other bonus type.
                    if (Settings.ParametersService.BonusType() == BonusTypeSE.ByPercent.Value)
                        bonusCaption = string.Format(TRO.Bonus, TRO.PercentSymbol);
                    else
                        bonusCaption = string.Format(TRO.Bonus, COR.Unit);
                    columns.Add(new ViewColumn(namePrefix + nameof(MaterialCacheRow.Bonus), captionPrefix + bonusCaption,
                                            nameof(MaterialCacheRow.Bonus), DataColumnType.Numeric4Digit, group, nameof(MaterialCache)));
                }

                columns.Add(new ViewColumn(namePrefix + nameof(MaterialCacheRow.Coeff), captionPrefix + COR.OverHeadExpCoeff,
                                           nameof(MaterialCacheRow.Coeff), DataColumnType.Numeric4Digit, group, nameof(MaterialCache)));
                // The discount caption always carries " (%)" appended to the resource text.
                columns.Add(new ViewColumn(namePrefix + nameof(MaterialCacheRow.Discount), captionPrefix + TRO.Discount + " (%)",
                                                        nameof(MaterialCacheRow.Discount), DataColumnType.Numeric4Digit, group, nameof(MaterialCache)));

                columns.Add(new ViewColumn(namePrefix + nameof(MaterialCacheRow.IsWeight), captionPrefix + TRO.WeightItem, nameof(MaterialCacheRow.IsWeight), DataColumnType.Boolean, group, nameof(MaterialCache)));
                columns.Add(new ViewColumn(namePrefix + nameof(MaterialCacheRow.PLUCode), captionPrefix + TRO.PLUCodeInElScale, nameof(MaterialCacheRow.PLUCode), DataColumnType.Integer, group, nameof(MaterialCache)));
                // The marking-check column appears only when marking is enabled in parameters.
                if (Settings.ParametersService.UseMarking())
                {
                    columns.Add(new ViewColumn(namePrefix + nameof(MaterialCacheRow.CheckMarking), captionPrefix + TRO.CheckMarking, nameof(MaterialCacheRow.CheckMarking), DataColumnType.Boolean, group, nameof(MaterialCache)));
                }
                // The substitution group column appears only when substitute items are enabled,
                // matching the data HasSubstitution relies on.
                if (Settings.ParametersService.EnableSubstituteItems())
                {
                    columns.Add(new ViewColumn(namePrefix + nameof(MaterialCacheRow.SubstituteItemsGroup), captionPrefix + TRO.SubstituteItemsGroup, nameof(MaterialCacheRow.SubstituteItemsGroup), DataColumnType.String, group, nameof(MaterialCache)));
                }

                columns.Add(new ViewColumn(namePrefix + nameof(MaterialCacheRow.CaptionEn), captionPrefix + TRO.MTNameEn, nameof(MaterialCacheRow.CaptionEn), DataColumnType.String, group, nameof(MaterialCache)));
                columns.Add(new ViewColumn(namePrefix + nameof(MaterialCacheRow.CaptionRu), captionPrefix + TRO.MTNameRu, nameof(MaterialCacheRow.CaptionRu), DataColumnType.String, group, nameof(MaterialCache)));
                columns.Add(new ViewColumn(namePrefix + nameof(MaterialCacheRow.AdditionalDescr1), captionPrefix + TRO.AdditionalDescription + "1", nameof(MaterialCacheRow.AdditionalDescr1), DataColumnType.String, group, nameof(MaterialCache)));
                columns.Add(new ViewColumn(namePrefix + nameof(MaterialCacheRow.AdditionalDescr2), captionPrefix + TRO.AdditionalDescription + "2", nameof(MaterialCacheRow.AdditionalDescr2), DataColumnType.String, group, nameof(MaterialCache)));
            }

            // XML-defined extra columns for the goods directory are always appended last, whether
            // or not the standard columns were built.
            var xmlColumns = ViewColumn.AddXMLColumns(SCO.POTypeSE.Directory.Value, DirectoryTypeSE.Goods.Value, group, nameof(MaterialCache));
            columns.AddRange(xmlColumns);
            return columns;
        }
    }
}
