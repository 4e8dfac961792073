/*
 * Supplies the goods and services pick list: a column schema plus rows built from the trade caches
 * and filtered by item type, group, price-list flag and a caption fragment. Execute takes one of
 * two paths depending on whether a partner code is given. Without one, the whole material cache is
 * narrowed by chained Where clauses. With one, only the materials linked to that partner in the
 * partner-goods cache are read, and each is checked against the same four filters written as
 * nested conditions. Either path can refresh its caches first when a reload is requested, and both
 * end by sorting the rows by type caption, then by code. The row type also answers group-tree
 * filtering, where a descendant group's path begins with its ancestor's path followed by "!".
 */
using QuataVik.SME.Client;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Client.Data;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Resources = QuataVik.SME.Common.Resources;
using TradeEntryResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.DropDownDataProvider
{
	/// <summary>
	/// Pick-list provider registered under the name "GoodsFilter"; DataRow is the row type and
	/// Param carries the user's filter values.
	/// </summary>
	public class GoodsFilterDataProvider : DataProvider<GoodsFilterDataProvider.DataRow, GoodsFilterDataProvider.Param>
	{
		/// <inheritdoc/>
		public override string Name => "GoodsFilter";

		public GoodsFilterDataProvider() : base(null)
		{ }

		/// <summary>
		/// Each column uses the same property name for Name and Source, and only the flag columns
		/// are typed Boolean. MTID, GroupPath, Unit and AltUnit are carried in every row but get no
		/// column here.
		/// </summary>
		public override Schema GetSchema()
		{
			var schema = new Schema()
			{
				Name = Name,
				Caption = TradeEntryResources.MaterialsAndServices,
			};

			var columns = new List<Column>()
			{
				new Column() { Name = nameof(DataRow.TypeName), Caption = Resources.TypeWord, Source = nameof(DataRow.TypeName) },
				new Column() { Name = nameof(DataRow.MTCode), Caption = Resources.Code, Source = nameof(DataRow.MTCode) },
				new Column() { Name = nameof(DataRow.Caption), Caption = Resources.Name, Source = nameof(DataRow.Caption) },				
				new Column() { Name = nameof(DataRow.CPACode), Caption = Resources.CPAClassification, Source = nameof(DataRow.CPACode) },
				new Column() { Name = nameof(DataRow.Group), Caption = Resources.Group, Source = nameof(DataRow.Group) },
				new Column() { Name = nameof(DataRow.GroupCaption), Caption = Resources.GroupName, Source = nameof(DataRow.GroupCaption) },
				new Column() { Name = nameof(DataRow.UnitBrief), Caption = TradeEntryResources.QntUnit, Source = nameof(DataRow.UnitBrief) },
				new Column() { Name = nameof(DataRow.AltUnitBrief), Caption = TradeEntryResources.ALTQUNIT, Source = nameof(DataRow.AltUnitBrief) },
				new Column() { Name = nameof(DataRow.BarCode), Caption = Resources.BarCode, Source = nameof(DataRow.BarCode) },
				new Column() { Name = nameof(DataRow.Description), Caption = Resources.Specification, Source = nameof(DataRow.Description) },
				new Column() { Name = nameof(DataRow.Country), Caption = Resources.Country, Source = nameof(DataRow.Country) },
				new Column() { Name = nameof(DataRow.ExpenseMethodName), Caption = Resources.MTExpenseMethod, Source = nameof(DataRow.ExpenseMethodName) },
				new Column() { Name = nameof(DataRow.VAT), Caption = Resources.OptionsVAT, Source = nameof(DataRow.VAT), Type = SupportedType.Boolean },
				new Column() { Name = nameof(DataRow.ShowInPriceList), Caption = TradeEntryResources.ShowInPriceListes, Source = nameof(DataRow.ShowInPriceList), Type = SupportedType.Boolean },
				new Column() { Name = nameof(DataRow.FullCaption), Caption = Resources.FullCaption, Source = nameof(DataRow.FullCaption) },
				new Column() { Name = nameof(DataRow.IsWeight), Caption = Resources.IsWeight, Source = nameof(DataRow.IsWeight), Type = SupportedType.Boolean },
				new Column() { Name = nameof(DataRow.CheckMarking), Caption = TradeEntryResources.CheckMarking, Source = nameof(DataRow.CheckMarking), Type = SupportedType.Boolean },
			};
			schema.Columns = columns;
			return schema;
		}

        // Метод, выполняющий загрузку таблицы
        public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings settings, List<object> keys = null, bool withoutAccessCheck = false, HashSet<string> columns = null)
        {
            // Rows starts as an empty list, so a filter that matches nothing still returns a
            // result with zero rows rather than null.
            var result = new DataProviderResult<DataRow>();
            result.Rows = new List<DataRow>();

            // Для начала получим метариалы по выбранному фильтру (код группы, тип товара и текст строки)
            // Затем применим к этому списку список Контрагента
            if(string.IsNullOrWhiteSpace(param.PartnerCode))
            {
                // A reload runs only when settings is non-null and ReloadData is true; a null
                // settings object reads the cache as it stands.
                if (settings?.ReloadData == true)
                    TradeSettings.TradeCacheService.Material.Refresh(true, false);

                // Получим список товаров
                IEnumerable<MaterialCacheRow> cacheResult = TradeSettings.TradeCacheService.Material.GetList();
                // Определяем тип предмета расчетов
                if(!string.IsNullOrWhiteSpace(param.ItemType) && param.ItemType != "0")
                    cacheResult = cacheResult.Where(p => param.ItemType == p.Type);
                // Определим список товаров по группе
                if(!string.IsNullOrWhiteSpace(param.Group))
                {
                    // The group's own Path is what descendants are matched against, so the filter
                    // is given the group code but works on the path.
                    var groupRow = TradeSettings.TradeCacheService.MTGroup.GetItem(param.Group);
                    // A material passes if it is in the group itself or in any subgroup below it;
                    // for a group path "01", a material whose group path is "01!05" passes, while
                    // "015" does not, because "!" must follow the prefix.
                    cacheResult = cacheResult.Where(p => param.Group == p.GroupCode || p.GroupRow.Path.StartsWith(groupRow.Path.Trim() + "!"));
                }
                // Определим список товароврассчитанные на показ в прайс-листах
                if (param.IsShowOnlyInPriceList && Core.UI.Settings.ParametersService.ShowMTInclInPrList())
                    cacheResult = cacheResult.Where(p => param.IsShowOnlyInPriceList == p.ShowInPriceList);
                // Определим итоговый рассчитанный список по фильтру, введенному пользователем
                if (!string.IsNullOrWhiteSpace(param.LikeName))
                    cacheResult = cacheResult.Where(p => p.Caption.Contains(param.LikeName.Trim(), StringComparison.CurrentCultureIgnoreCase));

                // The Where clauses are deferred, so all the filters run here as the cache rows
                // are enumerated, and each one reads the current param values.
                foreach (MaterialCacheRow materialCacheRow in cacheResult)
                {
                    // The type caption comes from GoodsTypesSE, and the unit briefs are taken from
                    // the unit rows attached to the cached material.
                    var e = new DataRow
                    {
                        TypeName = GoodsTypesSE.FromValue(materialCacheRow.Type).Caption,
                        MTID = materialCacheRow.Id,
                        MTCode = materialCacheRow.MTCode,
                        Caption = materialCacheRow.Caption,
                        CPACode = materialCacheRow.CPACode,
                        Group = materialCacheRow.GroupCode,
                        GroupCaption = materialCacheRow.GroupRow.Caption,
                        GroupPath = materialCacheRow.GroupRow.Path,
                        Unit = materialCacheRow.Unit,
                        UnitBrief = materialCacheRow.UnitRow.Brief,
                        AltUnit = materialCacheRow.AltUnit,
                        AltUnitBrief = materialCacheRow.AltUnitRow.Brief,
                        BarCode = materialCacheRow.BarCode,
                        Description = materialCacheRow.Description,
                        Country = materialCacheRow.Country,
                        VAT = materialCacheRow.VAT,
                        ShowInPriceList = materialCacheRow.ShowInPriceList,
                        FullCaption = materialCacheRow.FullCaption,
                        IsWeight = materialCacheRow.IsWeight,
                        CheckMarking = materialCacheRow.CheckMarking
                    };

                    // An expense-method value that TryFromValue does not recognise leaves
                    // ExpenseMethodName null instead of throwing.
                    MTExpenseMethodsSE expenseMethod;
                    if (MTExpenseMethodsSE.TryFromValue(materialCacheRow.ExpenseMethod, out expenseMethod))
                        e.ExpenseMethodName = expenseMethod.Caption;

                    result.Rows.Add(e);
                }
            }           
            else
            {
                // In this path the partner-goods cache and the material cache are both refreshed,
                // because rows are built from the two together.
                if (settings?.ReloadData == true)
                {
                    TradeSettings.TradeCacheService.PartnerGood.Refresh(true, false);
                    TradeSettings.TradeCacheService.Material.Refresh(true, false);
                }

                // The partner code is resolved to its numeric Id, which is the key the
                // partner-goods rows are matched on.
                int partID = TradeSettings.TradeCacheService.Partner.GetItem(param.PartnerCode).Id;

                // Each partner-goods row links this partner to one material through MTID.
                foreach (PartnerGoodCacheRow p in TradeSettings.TradeCacheService.PartnerGood.GetList(p => partID == p.PartID))
                {
                    var material = TradeSettings.TradeCacheService.Material.GetItemById(p.MTID);
                    // Links whose material is not in the material cache are skipped.
                    if(material != null)
                    {
                        // An empty or whitespace ItemType lets every type through; otherwise the
                        // material's Type must equal it exactly.
                        if (string.IsNullOrWhiteSpace(param.ItemType) || param.ItemType == material.Type)
                        {
                            // A material passes if its group code equals the filter or its group
                            // path starts with the trimmed filter value plus "!"; with Group "01",
                            // a path "01!05" passes.
                            if (string.IsNullOrWhiteSpace(param.Group) || param.Group == material.GroupCode || material.GroupRow.Path.StartsWith(param.Group.Trim() + "!"))
                            {
                                // When only price-list items are asked for, a material passes only
                                // if the ShowMTInclInPrList parameter is on and the material's own
                                // ShowInPriceList flag is set.
                                if (!param.IsShowOnlyInPriceList || (Core.UI.Settings.ParametersService.ShowMTInclInPrList() && material.ShowInPriceList))
                                {
                                    // The caption match is a case-insensitive substring test in
                                    // the current culture, using the trimmed fragment.
                                    if (string.IsNullOrWhiteSpace(param.LikeName) || material.Caption.Contains(param.LikeName.Trim(), StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        // In this path TypeName comes from ItemTypesSE and
                                        // ExpenseMethodName takes the raw ExpenseMethod value.
                                        // UnitBrief is looked up in the unit cache and becomes ""
                                        // when the unit code is blank or not found.
                                        var e = new DataRow()
                                        {
                                            TypeName = ItemTypesSE.FromValue(material.Type).Caption,
                                            MTID = p.MTID,
                                            MTCode = material.MTCode,
                                            Caption = material.Caption,
                                            CPACode = material.CPACode,
                                            Group = material.GroupCode,
                                            GroupCaption = material.GroupRow.Caption,
                                            GroupPath = material.GroupRow.Path,
                                            Unit = material.Unit,
                                            UnitBrief = string.IsNullOrWhiteSpace(material.Unit) ? "" : (TradeSettings.TradeCacheService.QntUnit.GetItem(material.Unit)?.Brief ?? ""),
                                            AltUnit = material.AltUnit,
                                            AltUnitBrief = material.AltUnitRow.Brief,
                                            BarCode = material.BarCode,
                                            Description = material.Description,
                                            Country = material.Country,
                                            ExpenseMethodName = material.ExpenseMethod,
                                            VAT = material.VAT,
                                            ShowInPriceList = material.ShowInPriceList,
                                            FullCaption = material.FullCaption,
                                            IsWeight = material.IsWeight,
                                            CheckMarking = material.CheckMarking
                                        };
                                        result.Rows.Add(e);
                                    }
                                }
                            }
                        }
                    }                    
                }
            }

            // The final order applies to both paths: by type caption first, then by material code,
            // each using the default string ordering.
            result.Rows = result.Rows.OrderBy(x => x.TypeName).ThenBy(x => x.MTCode).ToList();
            return result;
        }

        /// <summary>
        /// Row shown in the pick list; through IMatchedFilterKey it exposes a key and a group-path
        /// test used to match the row against a chosen group.
        /// </summary>
        public class DataRow : ExtendableRow, IMatchedFilterKey
        {
            /// <summary>
            /// Тип предмета расчетов.
            /// </summary>
            public string TypeName { get; set; }
            /// <summary>
            /// Код предмета расчетов.
            /// </summary>
            public int MTID { get; set; }
            /// <summary>
            /// Код предмета расчетов.
            /// </summary>
            public string MTCode { get; set; }
            /// <summary>
            /// Наименование предмета расчетов.
            /// </summary>
            public string Caption { get; set; }
            /// <summary>
            /// Код товара по КПВЭД.
            /// </summary>
            public string CPACode { get; set; }
            /// <summary>
            /// Код группы.
            /// </summary>
            public string Group { get; set; }
            /// <summary>
            /// Наименование группы.
            /// </summary>
            public string GroupCaption { get; set; }
            /// <summary>
            /// Путь группы.
            /// </summary>
            public string GroupPath { get; set; }
            /// <summary>
            /// Код единицы.
            /// </summary>
            public string Unit { get; set; }
            /// <summary>
            /// Наименование единицы.
            /// </summary>
            public string UnitBrief { get; set; }
            /// <summary>
            /// Код альтерантивной единицы.
            /// </summary>
            public string AltUnit { get; set; }
            public string AltUnitBrief { get; set; }
            /// <summary>
            /// Штрих-код.
            /// </summary>
            public string BarCode { get; set; }
            /// <summary>
            /// Доп. информация.
            /// </summary>
            public string Description { get; set; }
            /// <summary>
            /// Страна.
            /// </summary>
            public string Country { get; set; }
            /// <summary>
            /// Метод начисления затрат.
            /// </summary>
            public string ExpenseMethodName { get; set; }
            /// <summary>
            /// Учитывать НДС.
            /// </summary>
            public bool VAT { get; set; }
            /// <summary>
            /// Вывод в прайс-листы.
            /// </summary>
            public bool ShowInPriceList { get; set; }
            /// <summary>
            /// Полное имя.
            /// </summary>
            public string FullCaption { get; set; }
            /// <summary>
            /// Весовой товар.
            /// </summary>
            public bool IsWeight { get; set; }            
            /// <summary>
            /// Маркировать / Отслеживать
            /// </summary>
            public bool CheckMarking { get; set; }
            
            /// <summary>
            /// The key a row is identified by in filtering is its material code.
            /// </summary>
            public object FilterKey { get => MTCode; }
            /// <summary>
            /// A row matches if the key, trimmed, equals its own group code, or if its GroupPath
            /// starts with the trimmed path plus "!". With Group "01" and GroupPath "01!05", the
            /// key "01" matches by code, and the path "01" matches by prefix.
            /// </summary>
            public bool FilterMatched(object key, object path)
            {
                if (((string)key).Trim() == Group.Trim()) return true;
                return GroupPath.StartsWith(((string)path).Trim() + "!");
            }
        }

        /// <summary>
        /// Every string filter defaults to "", which Execute treats as no filter; a blank
        /// PartnerCode selects the path that reads the whole material cache.
        /// </summary>
        public class Param
        {
            /// <summary>
            /// Поиск по жрагменту текста.
            /// </summary>
            public string LikeName { get; set; } = "";
            /// <summary>
            /// Код типа предмета расчетов.
            /// </summary>
            public string ItemType { get; set; } = "";
            /// <summary>
            /// Код группы.
            /// </summary>
            public string Group { get; set; } = "";
            /// <summary>
            /// Код контрагента
            /// </summary>
            public string PartnerCode { get; set; } = "";
            /// <summary>
            /// Только товары публикуемые в прайс-листе
            /// </summary>
            public bool IsShowOnlyInPriceList { get; set; }
        }
    }
}
