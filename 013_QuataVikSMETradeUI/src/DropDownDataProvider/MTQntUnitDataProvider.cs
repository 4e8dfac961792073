/*
 * Turns cached materials into one drop-down row per material and quantity unit, so a picker can
 * choose a unit together with the material it belongs to. GetSchema declares the visible columns
 * by DataRow property name, and Execute fills those properties. Execute may first refresh the
 * material cache. It then picks the source materials from Param, narrows them by kit flag and item
 * type, expands each material's QntUnits and adds the unit's brief and caption from the quantity
 * unit cache. Rows come back sorted by unit code.
 */
namespace QuataVik.SME.Trade.UI.DropDownDataProvider
{
	using global::QuataVik.SME.Client.Data;
	using global::QuataVik.SME.Common.Models.Data;
	using global::QuataVik.SME.Trade.Common;
	using global::QuataVik.SME.Trade.Common.Models.Caches;
	using global::QuataVik.SME.Trade.Common.SmartEnums;
	using Common = global::QuataVik.SME.Common;

	public class MTQntUnitDataProvider : DataProvider<MTQntUnitDataProvider.DataRow, MTQntUnitDataProvider.Param>
	{
		public override string Name => "MTQntUnit";

		public MTQntUnitDataProvider() : base(null)
		{
		}

		public override Schema GetSchema()
		{
			var schema = new Schema
			{
				Name = Name,
				Caption = Resources.MTQntUnits,
			};
			// Seven columns are shown, while MTID, MTShowInPriceList, QntUnitCaption, Image and
			// ImgStr travel on the row without a column. Coef, IsDefault and ImageExists declare
			// Decimal and Boolean types, and the other columns leave Type unset.
			schema.Columns = new List<Column>
			{
				new() { Name = nameof(DataRow.MTCode), Caption = Resources.MaterialOrService, Source = nameof(DataRow.MTCode) },
				new() { Name = nameof(DataRow.MTCaption), Caption = Common.Resources.Name, Source = nameof(DataRow.MTCaption) },
				new() { Name = nameof(DataRow.QntUnit), Caption = Common.Resources.Code, Source = nameof(DataRow.QntUnit) },
				new() { Name = nameof(DataRow.QntUnitBrief), Caption = Common.Resources.Brief, Source = nameof(DataRow.QntUnitBrief) },
				new() { Name = nameof(DataRow.Coef), Caption = Common.Resources.Coefficient, Source = nameof(DataRow.Coef), Type = global::QuataVik.SME.Common.Models.Data.SupportedType.Decimal },
				new() { Name = nameof(DataRow.IsDefault), Caption = Common.Resources.Default, Source = nameof(DataRow.IsDefault), Type = global::QuataVik.SME.Common.Models.Data.SupportedType.Boolean },
				new() { Name = nameof(DataRow.ImageExists), Caption = Common.Resources.Image, Source = nameof(DataRow.ImageExists), Type = global::QuataVik.SME.Common.Models.Data.SupportedType.Boolean },
			};

			return schema;
		}

		public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings? settings, List<object>? keys = null, bool withoutAccessCheck = false, HashSet<string>? columns = null)
		{
			// Refreshing before the lookups below lets a reload request read current material
			// data; with null settings or ReloadData false the cache is read as it is.
			if (settings?.ReloadData == true)
			{
				TradeSettings.TradeCacheService.Material.Refresh( );
			}

			var result = new DataProviderResult<DataRow>();
			result.Rows = new List<DataRow>();

			IEnumerable<MaterialCacheRow> filteredMaterials;

			// Source precedence: a material code wins over a group code, which wins over the full
			// list. The code branch yields a one-element sequence, whose element is whatever
			// GetItem returns for that code.
			if (!string.IsNullOrWhiteSpace(param.MTCode))
			{
				filteredMaterials = new[] { TradeSettings.TradeCacheService.Material.GetItem(param.MTCode) };
			}
			else if (!string.IsNullOrWhiteSpace(param.GroupCode))
			{
				filteredMaterials = TradeSettings.TradeCacheService.Material.GetItems(param.GroupCode);
			}
			else
			{
				filteredMaterials = TradeSettings.TradeCacheService.Material.GetList();
			}

			if (param.IsShowOnlyComplects)
			{
				// Where is deferred, so this filter and the type filter below run only when the
				// foreach enumerates the sequence.
				filteredMaterials = filteredMaterials.Where(p => p.IsComplect);
			}

			// A blank ItemType and ItemTypesSE.All both mean no type filter.
			if (!string.IsNullOrWhiteSpace(param.ItemType) && param.ItemType != ItemTypesSE.All)
			{
				filteredMaterials = filteredMaterials.Where(x => x.Type == param.ItemType);
			}

			foreach (var mt in filteredMaterials)
			{
				// Null entries, such as a null result from the single-code lookup, add no rows.
				if (mt != null)
				{
					foreach (var quantUnit in mt.QntUnits)
					{
						// ImgStr joins material id and unit code with a comma, e.g. Id 42 and unit
						// BOX give "42,BOX". Image is not filled here; ImageExists only reports
						// whether the unit has an ImageGUID.
						var dataRow = new DataRow
						{
							MTID = mt.Id,
							MTCode = mt.MTCode,
							MTCaption = mt.Caption,
							QntUnit = quantUnit.QntUnit,
							Coef = quantUnit.Coef,
							IsDefault = quantUnit.IsDefault,
							ImageExists = quantUnit.ImageGUID != null,
							MTShowInPriceList = mt.ShowInPriceList,
							ImgStr = mt.Id.ToString() + "," + quantUnit.QntUnit.ToString(),
						};
						// When the unit code is not in the quantity unit cache the row is still
						// added, with QntUnitBrief and QntUnitCaption left null.
						var qnts = TradeSettings.TradeCacheService.QntUnit.GetItem(quantUnit.QntUnit);
						if (qnts != null)
						{
							dataRow.QntUnitBrief = qnts?.Brief;
							dataRow.QntUnitCaption = qnts?.Caption;
						}

						result.Rows.Add(dataRow);
					}
				}
			}

			// Sorting by unit code interleaves materials: units B and A of one material and A of
			// another come out A, A, B. OrderBy is stable, so rows with equal codes keep their
			// material order.
			result.Rows = result.Rows.OrderBy(x => x.QntUnit).ToList();
			return result;
		}

		public class DataRow : ExtendableRow
		{
			public int MTID { get; set; }
			public string? MTCode { get; set; }
			public string? MTCaption { get; set; }
			public bool MTShowInPriceList { get; set; }
			public string QntUnit { get; set; }
			public string? QntUnitCaption { get; set; }
			public string? QntUnitBrief { get; set; }
			public decimal Coef { get; set; }
			public bool IsDefault { get; set; }
			public byte[]? Image { get; set; }
			public bool ImageExists { get; set; }
			public string ImgStr { get; set; }

			/// <summary>
			/// Pairs MTID and QntUnit, the two values that tell one row of Execute's output from
			/// another.
			/// </summary>
			public class Key
			{
				public int MTID { get; set; }
				public string? QntUnit { get; set; }
			}
		}

		/// <summary>
		/// Filters read by Execute; each is optional, and a blank MTCode or GroupCode counts as
		/// unset.
		/// </summary>
		public class Param
		{
			public string? MTCode { get; set; }

			public string? GroupCode { get; set; }

			public bool IsShowOnlyComplects { get; set; }

			public string? ItemType { get; set; }
		}
	}
}
