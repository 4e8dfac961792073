using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using QuataVik.InternetBank.Web.API.Common.Models;
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.APIClient {
	/// <summary>
	/// Manager for the methods related to Bank client online registration
	/// </summary>
	public class BankClientRegistrationManager : BaseManager {

		/// <summary>
		/// Only the owning Client constructs this manager.
		/// </summary>
		internal BankClientRegistrationManager(Client client) : base(client) {
		}

		/// <summary>
		/// Get prompts of bank client information option with registration constraints.
		/// </summary>
		/// <param name="isRegistrationForBankLegalClient">indicates whether the customer being registered is a legal entity</param>
		/// <returns>The list of bank client information options</returns>
		public async Task<List<KeyValuePair<BankClientRegistrationInformationOption, string>>> GetClientsBankInformationOptionsAsync(bool isRegistrationForBankLegalClient = false) {
			// Every call in this manager passes false where the authenticated managers pass true,
			// since the user is not yet registered.
			var queryParam = new Dictionary<string, object>() { { "isRegistrationForBankLegalClient", isRegistrationForBankLegalClient } };
			// Each item pairs an information option with its prompt text.
			return await client.GetAsync<List<KeyValuePair<BankClientRegistrationInformationOption, string>>>("clientsBankInformationOptions", false, queryParams: queryParam);
		}

		/// <summary>
		/// Validates the login information
		/// </summary>
		/// <param name="userInfo">User info for registration</param>
		/// <returns>Bank client registration information id</returns>
		public async Task<Guid> ValidateUserInfoAsync(UserInfoForClientRegistration userInfo) {
			// The Guid returned here is the registration information id used by the later steps.
			return await client.PostAsync<Guid>("registration/validateUserInfo", false, postBody: userInfo);
		}

		/// <summary>
		/// Sends the verification code for bank client registration
		/// </summary>
		/// <param name="verificationType">Type of verification</param>
		/// <param name="clientsBankInformationOption">option that`s must be verified</param>
		/// <param name="clientsBankInformation">client's specific information by which he was registered in the bank</param>
		public async Task<string> SendVerificationCodeToUserAsync(UserVerificationType verificationType, BankClientRegistrationInformationOption clientsBankInformationOption, string clientsBankInformation) {
			// These values go as data, not as the body.
			var queryParams = new Dictionary<string, object>() {
				{ "verificationType", verificationType },
				{ "clientsBankInformationOption", clientsBankInformationOption },
				{ "clientsBankInformation", clientsBankInformation }
			};
			return await client.PostAsync("registration/sendVerificationCodeForBankClientRegistration", false, queryParams: queryParams);
		}


		/// <summary>
		/// Validates the verification code
		/// </summary>
		/// <param name="verificationType">Type of verification</param>
		/// <param name="bankClientRegistrationInformationId">verifiable bank client registration information id</param>
		/// <param name="userInfo">User Info</param>
		/// <returns>Bank client registration information id</returns>
		public async Task<Guid> ValidateVerificationCodeAsync(UserVerificationType verificationType, Guid bankClientRegistrationInformationId, UserInfoForClientRegistration userInfo) {
			// The id from ValidateUserInfoAsync goes as data, and userInfo is sent again as the
			// body.
			var queryParams = new Dictionary<string, object>() {
				{ "verificationType", verificationType },
				{ "bankClientRegistrationInformationId", bankClientRegistrationInformationId }
			};
			return await client.PostAsync<Guid>("registration/validateVerificationCodeForBankClientRegistration", false, queryParams: queryParams, postBody: userInfo);
		}


		/// <summary>
		/// Registers user with the given registration information
		/// </summary>
		/// <param name="bankClientRegistrationInformationId">Bank client registration information id</param>
		/// <param name="userInfo">User Info</param>
		public async Task<string> RegisterUserAsync(Guid bankClientRegistrationInformationId, UserInfoForClientRegistration userInfo) {
			var queryParams = new Dictionary<string, object> { { "bankClientRegistrationInformationId", bankClientRegistrationInformationId } };
			// This is the last step of the flow. It needs the id returned by
			// ValidateVerificationCodeAsync.
			return await client.PostAsync("registration/registerUser", false, queryParams: queryParams, postBody: userInfo);
		}
	}
}
