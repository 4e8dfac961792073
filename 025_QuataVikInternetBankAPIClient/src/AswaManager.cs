using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using QuataVik.InternetBank.APIClient.Core;
using QuataVik.InternetBank.Web.API.Common.Models;

namespace QuataVik.InternetBank.APIClient {
	/// <summary>
	/// Manager for Applications aggregator (AASW) feature
	/// </summary>
	public class AswaManager : BaseManager {

		/// <summary>
		/// Only the owning Client constructs this manager.
		/// </summary>
		internal AswaManager(Client client)
			: base(client) {
		}

		/// <summary>
		/// Search vehicle by plate number and owner`s ID number in state-registry service
		/// </summary>
		/// <param name="plateNumber">Vehicle`s plate number</param>
		/// <param name="ownerIdNumber">Vehicle`s owner ID number</param>
		/// <returns>Vehicle aswa information</returns>
		public async Task<VehicleAswaInformation> SearchVehicle(string plateNumber, string ownerIdNumber) {
			// The search values go in the POST body as a dictionary, not in the query string.
			var queryParams = new Dictionary<string, object>() {
				{ "PlateNumber", plateNumber },
				{ "OwnerIdNumber", ownerIdNumber }
			};
			var response = await client.PostAsync<ResponseResult<VehicleAswaInformation>>("aswa/searchVehicle", postBody: queryParams);
			return response.Value;
		}

		/// <summary>
		/// Get list of vehicle use types
		/// </summary>
		/// <returns>List of vehicle use types</returns>
		public async Task<List<AswaVehicleUseType>> GetVehicleUseTypes() {
			var response = await client.GetAsync<ResponseResult<List<AswaVehicleUseType>>>("aswa/getVehicleUseTypes");
			return response.Value;
		}

		/// <summary>
		/// Get insurance offers of a specific insurance company
		/// </summary>
		/// <param name="vehicleUseTypeId">Vehicle use type ID</param>
		/// <param name="phoneNumber">Contract holder`s phone number</param>
		/// <param name="email">Contract holder`s email</param>
		/// <param name="startDate">Contract start date</param>
		/// <param name="durationInMonths">Contract duration in months</param>
		/// <param name="accountNumber">Contract holder`s account number</param>
		/// <param name="token">Token that can be obtained only from the last step of registration</param>
		/// <returns>List of insurance offers</returns>
		public async Task<List<AswaInsuranceOffer>> GetInsuranceOffers(int vehicleUseTypeId, string phoneNumber, string email, DateTime startDate, int durationInMonths, string accountNumber, string token) {
			// The accountNumber argument is sent under the key "DefaultAccount". The token must
			// come from the last registration step, as the parameter doc says.
			var queryParams = new Dictionary<string, object>() {
				{ "VehicleUseTypeId", vehicleUseTypeId },
				{ "PhoneNumber", phoneNumber },
				{ "Email", email},
				{ "StartDate", startDate },
				{ "DurationInMonths", durationInMonths },
				{ "DefaultAccount", accountNumber },
				{ "Token", token },
			};
			// Only the unwrapped list is returned, as in the other calls of this manager.
			var response = await client.PostAsync<ResponseResult<List<AswaInsuranceOffer>>>("aswa/getInsuranceOffers", postBody: queryParams);
			return response.Value;
		}
	}
}
