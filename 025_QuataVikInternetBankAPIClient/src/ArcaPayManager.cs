using System.Threading.Tasks;
using QuataVik.InternetBank.APIClient.Core;
using QuataVik.InternetBank.Web.API.Common;
using QuataVik.InternetBank.Web.API.Common.Models;

namespace QuataVik.InternetBank.APIClient {
	/// <summary>
	/// ARCA Pay service
	/// </summary>
	public class ArcaPayManager : BaseManager {

		/// <summary>
		/// Only the owning Client constructs this manager.
		/// </summary>
		internal ArcaPayManager(Client client)
			: base(client) {
		}

		/// <summary>
		/// Retrieves the receiver information from the bank
		/// </summary>
		/// <param name="mobileNumber">The number of receiver`s mobile phone</param>
		/// <param name="bankArcaCode">The bank`s ARCA code</param>
		/// <returns>Returns result value indicating success or failure</returns>
		public async Task<ArCaP2PReceiverInfo> GetArcaPayReceiverInfo(string mobileNumber, string bankArcaCode) {
			// The lookup goes by mobile number and ARCA code.
			var args = new ArCaP2PReceiverInfoParams() { Mobile = mobileNumber, BankArCaCode = bankArcaCode };
			// Only Value is returned, so any status held in the ResponseResult wrapper is not seen
			// by callers.
			var resp = await client.PostAsync<ResponseResult<ArCaP2PReceiverInfo>>("payments/at/receiverInfo", postBody: args);
			return resp.Value;
		}
	}
}
