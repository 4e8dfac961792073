/*
 * Builds a goods picker list by re-running GoodsFilterDataProvider and adding to each result a
 * price from the current price cache. Execute passes the caller's name filter through and
 * restricts the source to goods shown in the price list. It copies the fields of every source row
 * into a local DataRow, then looks up the price for the row's material, the requested price type
 * and the row's base unit. GetSchema exposes ten of those fields as columns, with Price typed as
 * decimal and given a currency format.
 */
namespace QuataVik.SME.Trade.UI.DropDownDataProvider
{
	using QuataVik.SME.Client.Data;
	using QuataVik.SME.Common;
	using QuataVik.SME.Common.Extensions;
	using QuataVik.SME.Common.Models.Data;
	using QuataVik.SME.Trade.Common.Models.Caches;

	public class OfflineGoodsFilterDataProvider : DataProvider<OfflineGoodsFilterDataProvider.DataRow, OfflineGoodsFilterDataProvider.Param>
	{
		public override string Name => "OfflineGoodsFilter";

		public OfflineGoodsFilterDataProvider() : base(null)
		{
		}

		public override Schema GetSchema()
		{
			var schema = new Schema
			{
				Name = Name,
				Caption = Trade.Common.Resources.MaterialsAndServices,
			};
			// Only ten columns are listed; GroupPath, AltUnit, AltUnitBrief, Country,
			// ExpenseMethodName, VAT, ShowInPriceList, FullCaption, IsWeight and CheckMarking
			// travel on the row without a column of their own.
			schema.Columns = new List<Column>
			{
				new()
				{
					Name = nameof(DataRow.MTCode),
					Caption = QuataVik.SME.Common.Resources.Code,
					Source = nameof(DataRow.MTCode),
				},
				new()
				{
					Name = nameof(DataRow.Caption),
					Caption = QuataVik.SME.Common.Resources.Name,
					Source = nameof(DataRow.Caption),
				},
				new()
				{
					Name = nameof(DataRow.CPACode),
					Caption = QuataVik.SME.Common.Resources.CPAClassification,
					Source = nameof(DataRow.CPACode),
				},
				new()
				{
					Name = nameof(DataRow.Group),
					Caption = QuataVik.SME.Common.Resources.Group,
					Source = nameof(DataRow.Group),
				},
				new()
				{
					Name = nameof(DataRow.GroupCaption),
					Caption = QuataVik.SME.Common.Resources.GroupName,
					Source = nameof(DataRow.GroupCaption),
				},
				new()
				{
					Name = nameof(DataRow.UnitBrief),
					Caption = Trade.Common.Resources.QntUnit,
					Source = nameof(DataRow.UnitBrief),
				},
				new()
				{
					Name = nameof(DataRow.Price),
					Caption = QuataVik.SME.Common.Resources.MTTAccSalePrice,
					Source = nameof(DataRow.Price),
					Type = SupportedType.Decimal,
					Format = DecimalExtension.GetCurrencyFormat(16, 2),
				},
				new()
				{
					Name = nameof(DataRow.BarCode),
					Caption = QuataVik.SME.Common.Resources.BarCode,
					Source = nameof(DataRow.BarCode),
				},
				new()
				{
					Name = nameof(DataRow.Description),
					Caption = QuataVik.SME.Common.Resources.Specification,
					Source = nameof(DataRow.Description),
				},
				new()
				{
					Name = nameof(DataRow.TypeName),
					Caption = QuataVik.SME.Common.Resources.TypeWord,
					Source = nameof(DataRow.TypeName),
				},
			};

			return schema;
		}

		/// <summary>
		/// Rows are returned in the order GetRows yields them; no sort is applied.
		/// </summary>
		public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings? settings, List<object>? keys = null, bool withoutAccessCheck = false, HashSet<string>? columns = null)
		{
			var result = new DataProviderResult<DataRow>
			{
				Rows = new List<DataRow>(),
			};
			// A new GoodsFilterDataProvider is created on each call. Only LikeName comes from the
			// caller, and IsShowOnlyInPriceList is forced to true so only price-list goods reach
			// this list.
			var dataProvider = new GoodsFilterDataProvider();
			var goodsFilterParams = new GoodsFilterDataProvider.Param();
			goodsFilterParams.LikeName = param.LikeName;
			goodsFilterParams.IsShowOnlyInPriceList = true;
			// Each source row becomes exactly one output row through a one-to-one field copy, so a
			// field added to DataRow stays empty unless it is also copied here.
			foreach (var goodsFilterDataRow in dataProvider.GetRows(goodsFilterParams, false))
			{
				var item = new DataRow
				{
					TypeName = goodsFilterDataRow.TypeName,
					MTID = goodsFilterDataRow.MTID,
					MTCode = goodsFilterDataRow.MTCode,
					Caption = goodsFilterDataRow.Caption,
					CPACode = goodsFilterDataRow.CPACode,
					Group = goodsFilterDataRow.Group,
					GroupPath = goodsFilterDataRow.GroupPath,
					GroupCaption = goodsFilterDataRow.GroupCaption,
					Unit = goodsFilterDataRow.Unit,
					UnitBrief = goodsFilterDataRow.UnitBrief,
					AltUnit = goodsFilterDataRow.AltUnit,
					AltUnitBrief = goodsFilterDataRow.AltUnitBrief,
					BarCode = goodsFilterDataRow.BarCode,
					Description = goodsFilterDataRow.Description,
					Country = goodsFilterDataRow.Country,
					ExpenseMethodName = goodsFilterDataRow.ExpenseMethodName,
					VAT = goodsFilterDataRow.VAT,
					ShowInPriceList = goodsFilterDataRow.ShowInPriceList,
					FullCaption = goodsFilterDataRow.FullCaption,
					IsWeight = goodsFilterDataRow.IsWeight,
					CheckMarking = goodsFilterDataRow.CheckMarking,
				};
				// The price key is the material id, the caller's PriceType and the base Unit, not
				// AltUnit. Unit! only silences the nullable warning and passes the source row's
				// value as it is, null included.
				var priceItem = TradeSettings.TradeCacheService.CurrentPrices.GetItem(new()
				{
					MTID = item.MTID,
					PriceType = param.PriceType,
					Unit = item.Unit!,
				});
				// Without a matching price entry Price keeps the decimal default 0, so a zero in
				// the list can mean either a real zero price or no price entry.
				if (priceItem != null)
				{
					item.Price = priceItem.Price;
				}
				result.Rows.Add(item);
			}

			return result;
		}

		/// <summary>
		/// Mirrors the goods filter row fields plus Price, which Execute fills from the price
		/// cache.
		/// </summary>
		public class DataRow : ExtendableRow
		{
			public int MTID { get; set; }
			public string? MTCode { get; set; }
			public string? Caption { get; set; }
			public string? CPACode { get; set; }
			public string? Group { get; set; }
			public string? GroupPath { get; set; }
			public string? GroupCaption { get; set; }
			public string? Unit { get; set; }
			public string? UnitBrief { get; set; }
			public decimal Price { get; set; }
			public string? AltUnit { get; set; }
			public string? AltUnitBrief { get; set; }
			public string? BarCode { get; set; }
			public string? Description { get; set; }
			public string? TypeName { get; set; }
			public string? Country { get; set; }
			public string? ExpenseMethodName { get; set; }
			public bool VAT { get; set; }
			public bool ShowInPriceList { get; set; }
			public string? FullCaption { get; set; }
			public bool IsWeight { get; set; }
			public bool CheckMarking { get; set; }
		}

		/// <summary>
		/// PriceType selects which price the Price column shows; LikeName is handed to the goods
		/// filter unchanged.
		/// </summary>
		public class Param
		{
			public string? PriceType { get; set; }
			public string? LikeName { get; set; }
		}
	}

}
