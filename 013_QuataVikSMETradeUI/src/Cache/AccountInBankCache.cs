using QuataVik.SME.Core.UI.HelpClasses;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.SmartEnums;
using System;
using System.Collections.Generic;
using System.Linq;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.SmartEnums;
using Ardalis.SmartEnum;
using CacheIdSE = QuataVik.SME.Trade.Common.SmartEnums.CacheIdSE;

namespace QuataVik.SME.Trade.UI.Cache
{
	/// <summary>
	/// Кэш AccountInBank
	/// </summary>
	public class AccountInBankCache : CacheDefinition<AccountInBankCacheRow, string>
	{
		/// <summary>
		/// Получить id кэша
		/// </summary>
		public override short CacheId => CacheIdSE.AccountInBank.Value;

		/// <summary>
		/// Признак, что нужно сохранять каждую запись локально
		/// </summary>
		public override bool StoreInLocalStorage => true;

		/// <summary>
		/// Получить список данных кэша
		/// </summary>
		/// <returns>список данных кэша</returns>
		public override IReadOnlyList<AccountInBankCacheRow> GetList(Func<AccountInBankCacheRow, bool> predicate = null)
		{
			var items = base.GetList(predicate);

			// Rows with no banking mode get one filled in on every read: accounts whose main bank
			// code matches a known internet bank become internet-bank, others get an empty string.
			// The rows returned by the base are modified in place.
			foreach (var item in items)
			{
				if (string.IsNullOrWhiteSpace(item.BankingModeCode))
				{
					item.BankingModeCode = IBBankSE.TryFromValue(SettlementAccountHelper.GetBankMainCode(item.SettlAccount), out var bank)
						? BankingModesSE.InternetBank.Value
						: "";
				}
			}

			return items;
		}

		/// <summary>
		/// Получить p/счёт в банке по р/счёту
		/// </summary>
		public AccountInBankCacheRow GetAccountInBankBySettlementAccount(string settlementAccount)
		{
			// Goes through GetList so the banking mode fill-in applies; returns null when no
			// account matches.
			return GetList().FirstOrDefault(x => x.SettlAccount == settlementAccount);
		}

		/// <summary>
		/// Получить в банке по коду
		/// </summary>
		public AccountInBankCacheRow GetAccountInBankByCode(string code)
		{
			return GetList().FirstOrDefault(x => x.Code == code);
		}

		/// <summary>
		/// Получить по умолчанию
		/// </summary>
		public AccountInBankCacheRow GetDefaultSettlementAccount()
		{
			// Returns the first default account; null if none is marked default.
			return GetList().FirstOrDefault(x => x.IsDefault);
		}

		/// <summary>
		/// Получить код или номер расчетного счета по умолчанию
		/// </summary>
		/// <param name="isSettlAccount">true - выбирается н.р.счет, false - выбирается код</param>
		/// <returns></returns>
		public string GetDefaultSettlementAccount(bool isSettlAccount)
		{
			// With no default account the result is an empty string, not null, for either choice.
			var account = GetList().FirstOrDefault(x => x.IsDefault);
			if (account != null)
			{
				if (isSettlAccount)
				{
					return account.SettlAccount;
				}
				else
				{
					return account.Code;
				}
			}
			else
			{
				return string.Empty;
			}
		}
	}
}
