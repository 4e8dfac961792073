using System.Collections.Generic;
using System.Threading.Tasks;
using QuataVik.InternetBank.Web.API.Common;
using QuataVik.InternetBank.Web.API.Common.Models;
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.APIClient {
	/// <summary>
	/// Manager for Bond external use
	/// </summary>
	public class BondManager : BaseManager {

		/// <summary>
		/// Only the owning Client constructs this manager.
		/// </summary>
		internal BondManager(Client client) : base(client) {
		}

		/// <summary>
		/// Gets a list of user Bonds
		/// </summary>
		/// <param name="desiredAccess">CurrentUser access level to needed Bonds (Selected value and below selected will be returned)</param>
		/// <returns>List of user Bonds</returns>
		public List<Bond> GetBonds(BondAccessLevels desiredAccess = BondAccessLevels.View) {
			// The server returns bonds at the chosen access level and every level below it.
			var args = new BondsParams() { DesiredAccess = desiredAccess };
			// This blocking call mirrors GetBondsAsync, so keep the arguments in step.
			return client.Post<List<Bond>>("bonds", postBody: args);
		}

		/// <summary>
		/// Gets a list of user Bonds
		/// </summary>
		/// <param name="desiredAccess">CurrentUser access level to needed Bonds (Selected value and below selected will be returned)</param>
		/// <returns>List of user Bonds</returns>
		public async Task<List<Bond>> GetBondsAsync(BondAccessLevels desiredAccess = BondAccessLevels.View) {
			var args = new BondsParams() { DesiredAccess = desiredAccess };
			return await client.PostAsync<List<Bond>>("bonds", postBody: args);
		}

		/// <summary>
		/// Gets the Bond Details with Payment Schedule 
		/// </summary>
		/// <param name="contractNumber">Contract number.</param>
		/// <returns>Bond details.</returns>
		public Bond GetBondDetails(string contractNumber) {
			var args = new BondDetailsParams() { ContractNumber = contractNumber };
			// This is the blocking twin of GetBondDetailsAsync. The reply is a plain Bond, not
			// wrapped in ResponseResult.
			return client.Post<Bond>("bonds/details", postBody: args);
		}

		/// <summary>
		/// Gets the Bond Details with Payment Schedule 
		/// </summary>
		/// <param name="contractNumber">Contract number.</param>
		/// <returns>Bond details.</returns>
		public async Task<Bond> GetBondDetailsAsync(string contractNumber) {
			var args = new BondDetailsParams() { ContractNumber = contractNumber };
			return await client.PostAsync<Bond>("bonds/details", postBody: args);
		}

		/// <summary>
		/// Gets bond's payment schedule
		/// </summary>
		/// <param name="contractNumber">Contract number</param>
		/// <param name="count">Payments number in case of LastPayments period</param>
		/// <returns>List of payment schedule</returns>
		public List<BondSchedule> GetBondSchedule(string contractNumber, int? count = null) {
			// A null count is passed through, and the server decides what that means.
			var args = new BondScheduleParams() { ContractNumber = contractNumber, Count = count };
			return client.Post<List<BondSchedule>>("bonds/schedule", postBody: args);
		}

		/// <summary>
		/// Gets bond's payment schedule
		/// </summary>
		/// <param name="contractNumber">Contract number</param>
		/// <param name="count">Payments number in case of LastPayments period</param>
		/// <returns>List of payment schedule</returns>
		public async Task<List<BondSchedule>> GetBondScheduleAsync(string contractNumber, int? count = null) {
			// Keep this in step with GetBondSchedule above.
			var args = new BondScheduleParams() { ContractNumber = contractNumber, Count = count };
			return await client.PostAsync<List<BondSchedule>>("bonds/schedule", postBody: args);
		}
	}
}
