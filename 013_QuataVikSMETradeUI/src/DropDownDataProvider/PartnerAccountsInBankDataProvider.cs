/*
 * Lists partners' bank settlement accounts from the partner cache, one row per account. Execute
 * may first refresh the cache, then reads either the partner given by code or all partners. It
 * flattens each partner's SettlementAccounts into rows that repeat the partner's id, code and
 * caption. GetSchema shows the partner code and name, the account, its caption and the default
 * flag.
 */
namespace QuataVik.SME.Trade.UI.DropDownDataProvider
{
	using QuataVik.SME.Client.Data;
	using QuataVik.SME.Common.Models.Data;
	using QuataVik.SME.Trade.Common;
	using QuataVik.SME.Trade.Common.Models.Caches;
	using Common = global::QuataVik.SME.Common;

	public class PartnerAccountsInBankDataProvider : DataProvider<PartnerAccountsInBankDataProvider.DataRow, PartnerAccountsInBankDataProvider.Param>
	{
		public override string Name => "PartnerAccountsInBank";

		public PartnerAccountsInBankDataProvider() : base(null)
		{
		}

		public override Schema GetSchema()
		{
			var schema = new Schema
			{
				Name = Name,
				Caption = Resources.PartnersAccountsInBank,
			};
			schema.Columns = new List<Column>
			{
				new() { Name = nameof(DataRow.PartCode), Caption = Common.Resources.Partner, Source = nameof(DataRow.PartCode) },
				new() { Name = nameof(DataRow.PartCaption), Caption = Common.Resources.PartnerName, Source = nameof(DataRow.PartCaption) },
				new() { Name = nameof(DataRow.SettlAccount), Caption = Common.Resources.SettlementAccount, Source = nameof(DataRow.SettlAccount) },
				new() { Name = nameof(DataRow.Caption), Caption = Common.Resources.Name, Source = nameof(DataRow.Caption) },
				new() { Name = nameof(DataRow.IsDefault), Caption = Common.Resources.Default, Source = nameof(DataRow.IsDefault) },
			};

			return schema;
		}

		public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings? settings, List<object>? keys = null, bool withoutAccessCheck = false, HashSet<string>? columns = null)
		{
			// A reload request refreshes the partner cache before it is read; otherwise the cached
			// data is used as it is.
			if (settings?.ReloadData == true)
			{
				TradeSettings.TradeCacheService.Partner.Refresh( );
			}

			var result = new DataProviderResult<DataRow>();
			result.Rows = new List<DataRow>();

			IEnumerable<PartnerCacheRow> filteredPartners;

			// A partner code narrows the result to that one partner's accounts, while a blank code
			// lists the accounts of every cached partner.
			if (!string.IsNullOrWhiteSpace(param.PartnerCode))
			{
				filteredPartners = new[] { TradeSettings.TradeCacheService.Partner.GetItem(param.PartnerCode) };
			}
			else
			{
				filteredPartners = TradeSettings.TradeCacheService.Partner.GetList();
			}

			foreach (var partner in filteredPartners)
			{
				// Skips a null entry, such as a null result from the single-code lookup, instead
				// of reading its accounts.
				if (partner == null)
				{
					continue;
				}

				// A partner with no settlement accounts adds no rows. Rows keep cache order and
				// are not sorted.
				foreach (var settlAccs in partner.SettlementAccounts)
				{
					var dataRow = new DataRow
					{
						PartID = partner.Id,
						SettlAccount = settlAccs.SettlAccount,
						Caption = settlAccs.Caption,
						IsDefault = settlAccs.IsDefault,
						PartCode = partner.PartCode,
						PartCaption = partner.Caption,
					};
					result.Rows.Add(dataRow);
				}
			}

			return result;
		}

		/// <summary>
		/// PartID is carried for the caller but has no column in the schema.
		/// </summary>
		public class DataRow : ExtendableRow
		{
			public int PartID { get; set; }
			public string? PartCode { get; set; } = null!;
			public string? PartCaption { get; set; } = null!;
			public string? SettlAccount { get; set; } = null!;
			public string? Caption { get; set; } = null!;
			public bool IsDefault { get; set; }
		}

		public class Param
		{
			public string? PartnerCode { get; set; }
		}
	}
}
