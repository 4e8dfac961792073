using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using QuataVik.InternetBank.Web.API.Common.Models;
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.APIClient {
	/// <summary>
	/// Manager for Document Attached Card external use
	/// </summary>
	public class AttachedCardManager : BaseManager {

		/// <summary>
		/// Only the owning Client constructs this manager.
		/// </summary>
		internal AttachedCardManager(Client client)
			: base(client) {
		}

		/// <summary>
		/// Generates the card attachment order
		/// </summary>
		/// <param name="returnUrl">The URL to be redirected after the operation</param>
		/// <returns>Url for opening in a browser that will perform the card attachment procedure</returns>
		public async Task<string> AttachCardAsync(string returnUrl = null) {
			// A null returnUrl is still posted as the body.
			return await client.PostAsync("attachcard", postBody: returnUrl);
		}

		/// <summary>
		/// Gets the results of the card attachment process
		/// </summary>
		/// <param name="orderId">Order identification value</param>
		/// <returns>Process results code</returns>
		public async Task<int> AttachCardResultV2Async(string orderId) {
			// The order id is posted as the raw body. The integer result code is passed through
			// with no interpretation.
			return await client.PostAsync<int>("v2/attachcardresult", postBody: orderId);
		}

		/// <summary>
		/// Gets attached card list
		/// </summary>
		/// <returns></returns>
		public async Task<List<AttachedCard>> GetAttachedCardsAsync() {
			return await client.GetAsync<List<AttachedCard>>("attachedcards");
		}

		/// <summary>
		/// Gets attached card transactions
		/// </summary>
		/// <param name="id">Attached Card Identifier</param>
		/// <param name="period">Transaction period</param>
		/// <param name="dateFrom">Start date in case of arbitrary period</param>
		/// <param name="dateTo">End date in case of arbitrary period</param>
		/// <param name="count">Count of Transaction in case of Last period</param>
		/// <returns></returns>
		public async Task<List<AttachedCardTransaction>> GetAttachedCardTransactionsAsync(int id, Period period, DateTime dateFrom, DateTime dateTo, bool showAmd = false, int? count = null, TransactionFilterOption filterOption = TransactionFilterOption.All) {
			// The indexer overwrites, so each key holds exactly one value. Count is sent even when
			// it is null, and dateFrom and dateTo are sent whatever the period is.
			var queryParams = new Dictionary<string, object>();
			queryParams["Period"] = period;
			queryParams["DateFrom"] = dateFrom;
			queryParams["DateTo"] = dateTo;
			queryParams["ShowAMD"] = showAmd;
			queryParams["Count"] = count;
			queryParams["FilterOption"] = filterOption;
			return await client.GetAsync<List<AttachedCardTransaction>>($"attachedCards/{id}/transactions", queryParams: queryParams);
		}

		/// <summary>
		/// Removes attached card from the bank system
		/// </summary>
		/// <param name="id">The unique identifier assigned to Attached Card</param>
		public async Task DeleteAttachedCardAsync(int id) {
			// The request has no body, and the card id sits in the route.
			await client.PostAsync($"attachedCards/{id}/delete");
		}
	}
}
