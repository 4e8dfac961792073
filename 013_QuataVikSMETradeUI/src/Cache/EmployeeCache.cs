using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.SmartEnums;
using System.Linq;

namespace QuataVik.SME.Trade.UI.Cache
{
	/// <summary>
	/// Кэш Employee
	/// </summary>
	public class EmployeeCache : CacheDefinition<EmployeeCacheRow, string>
	{
		/// <summary>
		/// Получить id кэша
		/// </summary>
		public override short CacheId => CacheIdSE.Employees.Value;

		/// <summary>
		/// Признак, что нужно сохранять каждую запись локально
		/// </summary>
		public override bool StoreInLocalStorage => true;

        /// <summary>
        /// Кэшировать запись по Id и по Code
        /// </summary>
        protected override bool CacheAlsoWithId => true;

        /// <summary>
        /// Получить сотрудника по номеру карточки
        /// </summary>
        /// <param name="card"></param>
        /// <returns></returns>
        public EmployeeCacheRow GetEmployeeByCard(string card)
		{
			// Linear scan of all employees; the first match wins if cards repeat, and null is
			// returned when none matches.
			return GetList().FirstOrDefault(e => e.EmployeeCard == card);
		}
	}
}
