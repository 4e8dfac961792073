/*
 * Caches users by integer key in local storage, with a case-insensitive name lookup and a
 * display-name helper that returns text like "7 user" for an unknown id 7.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Services;

namespace QuataVik.SME.Core.UI.Caches
{
	public class UserCache : CacheDefinition<UsersCacheRow, int>
	{
		public override short CacheId => (short)CacheIdSE.Users;
		public override bool StoreInLocalStorage => true;

		public UsersCacheRow GetItemByName(string name) => GetList().FirstOrDefault(p => p.Name.Equals(name, StringComparison.CurrentCultureIgnoreCase));
		public string GetNameById(int id)
		{
			var usr = GetItem(id);
			return usr != null ? usr.Name : $"{id} user";

		}
	}
}
