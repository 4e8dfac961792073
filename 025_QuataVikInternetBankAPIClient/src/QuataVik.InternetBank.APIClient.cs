/*
 * A set of small manager classes that turn typed C# calls into requests against routes of an
 * internet-bank HTTP API. Each manager gets a client object through an internal constructor. Each
 * method passes that client a route, an authorization flag, optional query parameters or a body,
 * and a JSON content type, and returns what the client deserializes. Many operations come as a
 * synchronous and async pair that share one route and one set of arguments. A few methods do more
 * than forward: RateManager merges two rate responses into one ClientRate, and WorkdayManager and
 * GarbageCollectionManager unwrap a ResponseResult envelope and return its Value.
 */
using QuataVik.InternetBank.APIClient.Core;
using QuataVik.OnlineBanking.Common.Enums;
using System;
using System.Collections.Generic;
using System.Net.Http.Headers;
using System.Net.Http;
using System.Net.Mail;
using System.Text.Json;
using System.Threading.Tasks;
using Newtonsoft.Json;
using QuataVik.InternetBank.Web.API.Common;
using QuataVik.InternetBank.Web.API.Common.Models;
using System.Net.Sockets;


namespace QuataVik.InternetBank.APIClient
{
	#region QrAuthenticationManager

	/// <summary>
	/// Wraps the two QR authentication routes. Generate posts with no body, and Check posts an id
	/// wrapped in CheckQrAuthenticationParams. Both pass requireAuthorization false, while most
	/// other routes in this code pass true.
	/// </summary>
	public class QrAuthenticationManager
	{
		/// <summary>
		/// Set once in the constructor and readonly afterwards, so derived classes can use the
		/// client but cannot replace it.
		/// </summary>
		protected readonly Core.ClientBase client;

		/// <summary>
		/// Internal, so only code in this assembly can create the manager and choose which client
		/// it talks through.
		/// </summary>
		internal QrAuthenticationManager(Core.ClientBase client)
		{
			this.client = client;
		}

		public QrAuthenticationData Generate()
		{
			string url = "qrAuthentication/generate";

			// No postBody is given, so the request carries no payload and the server decides
			// everything about the generated record.
			QrAuthenticationData result = client.Post<QrAuthenticationData>(url, requireAuthorization: false, contentType: "application/json");

			return result;
		}

		public async Task<QrAuthenticationData> GenerateAsync()
		{
			string url = "qrAuthentication/generate";

			QrAuthenticationData result = await client.PostAsync<QrAuthenticationData>(url, requireAuthorization: false, contentType: "application/json");

			return result;
		}

		/// <summary>
		/// The id is not checked here; whatever string is given, null or empty included, is placed
		/// in the body unchanged.
		/// </summary>
		public QrAuthenticationCheckResult Check(string authenticationId)
		{
			var param = new Web.API.Common.CheckQrAuthenticationParams { QrAuthenticationId = authenticationId };

			var url = "qrAuthentication/check";

			QrAuthenticationCheckResult result = client.Post<QrAuthenticationCheckResult>(url, requireAuthorization: false, postBody: param, contentType: "application/json");

			return result;
		}

		public async Task<QrAuthenticationCheckResult> CheckAsync(string authenticationId)
		{
			var param = new Web.API.Common.CheckQrAuthenticationParams { QrAuthenticationId = authenticationId };

			var url = "qrAuthentication/check";

			QrAuthenticationCheckResult result = await client.PostAsync<QrAuthenticationCheckResult>(url, requireAuthorization: false, postBody: param, contentType: "application/json");

			return result;
		}
	}
	#endregion
}

namespace QuataVik.InternetBank.APIClient.Core
{
	#region CashOutByPhoneManager

	/// <summary>
	/// Actions on a cash-out-by-phone document identified by a Guid. Each action posts to
	/// payments/cm/{docId}/ followed by an action segment, sends no body and reads no result, so
	/// callers only learn whether the request completed.
	/// </summary>
	public class CashOutByPhoneManager : BaseManager
	{
		internal CashOutByPhoneManager(Client client) : base(client) { }

		public async Task ExtendExpirationTimeAsync(Guid docId)
		{
			// The Guid is put into the path through interpolation, which uses its default
			// hyphenated form of 32 hex digits in 8-4-4-4-12 groups.
			await client.PostAsync($"payments/cm/{docId}/extend", true, contentType: "application/json");
		}

		public async Task SendSmsWithCashOutInformationAsync(Guid docId)
		{
			await client.PostAsync($"payments/cm/{docId}/sendSms", true, contentType: "application/json");
		}

		public async Task RejectCashOutByPhoneDocumentAsync(Guid docId)
		{
			await client.PostAsync($"payments/cm/{docId}/cancel", true, contentType: "application/json");
		}
	}
	#endregion
}

namespace QuataVik.InternetBank.APIClient.Core
{
	#region DirectoryManager

	/// <summary>
	/// Read-only reference lists fetched with GET. Some lists have both sync and async forms, and
	/// the rest are async only. GetBankQuestionsAsync is the one route here that passes
	/// requireAuthorization false and does not sit under directories/.
	/// </summary>
	public class DirectoryManager : BaseManager
	{
		internal DirectoryManager(Client client) : base(client) { }

		public List<Branch> GetBranches(bool onlyAllowedForCashWithdrawal)
		{
			// The filter travels as a query parameter, not in the path. Both the sync and async
			// forms build the same dictionary.
			var parameters = new Dictionary<string, object>
			{
				["onlyAllowedForCashWithdrawal"] = onlyAllowedForCashWithdrawal
			};

			List<Branch> result = client.Get<List<Branch>>($"directories/branches", true, queryParams: parameters, contentType: "application/json");

			return result;
		}

		public async Task<List<Branch>> GetBranchesAsync(bool onlyAllowedForCashWithdrawal)
		{
			var parameters = new Dictionary<string, object>
			{
				["onlyAllowedForCashWithdrawal"] = onlyAllowedForCashWithdrawal
			};

			List<Branch> result = await client.GetAsync<List<Branch>>($"directories/branches", true, queryParams: parameters, contentType: "application/json");

			return result;
		}

		public async Task<List<OpenAccountTypeConfiguration>> GetOpenAccountTypeConfigurationsAsync()
		{
			List<OpenAccountTypeConfiguration> result = await client.GetAsync<List<OpenAccountTypeConfiguration>>("directories/openAccountTypeConfigurations", true, contentType: "application/json");

			return result;
		}

		public List<CommunalUtility> GetCommunalUtilities()
		{
			List<CommunalUtility> result = client.Get<List<CommunalUtility>>($"directories/utilities", true, contentType: "application/json");

			return result;
		}

		public async Task<List<CommunalUtility>> GetCommunalUtilitiesAsync()
		{
			List<CommunalUtility> result = await client.GetAsync<List<CommunalUtility>>($"directories/utilities", true, contentType: "application/json");

			return result;
		}

		public List<CommunalUtilityLocation> GetCommunalUtilityLocations(string utilityCode)
		{
			// utilityCode is concatenated into the path as given. For example, code E yields
			// directories/utilities/E/locations, so any character in the code becomes part of the
			// route.
			List<CommunalUtilityLocation> result = client.Get<List<CommunalUtilityLocation>>("directories/utilities/" + utilityCode + "/locations", true, contentType: "application/json");

			return result;
		}

		public async Task<List<CommunalUtilityLocation>> GetCommunalUtilityLocationsAsync(string utilityCode)
		{
			List<CommunalUtilityLocation> result = await client.GetAsync<List<CommunalUtilityLocation>>("directories/utilities/" + utilityCode + "/locations", true, contentType: "application/json");

			return result;
		}

		public List<BankModel> GetBanks()
		{
			List<BankModel> result = client.Get<List<BankModel>>("directories/banks", true, contentType: "application/json");

			return result;
		}

		public async Task<List<BankModel>> GetBanksAsync()
		{
			List<BankModel> result = await client.GetAsync<List<BankModel>>("directories/banks", true, contentType: "application/json");

			return result;
		}
		public List<ForeignBank> GetForeignBanks()
		{
			List<ForeignBank> result = client.Get<List<ForeignBank>>("directories/ForeignBanks", true, contentType: "application/json");

			return result;
		}
		public async Task<List<ForeignBank>> GetForeignBanksAsync()
		{
			var result = await client.GetAsync<List<ForeignBank>>("directories/ForeignBanks", true, contentType: "application/json");

			return result;
		}

		public List<CustomizationType> GetCustomizationTypes()
		{
			List<CustomizationType> result = client.Get<List<CustomizationType>>("directories/CustomizationTypes", true, contentType: "application/json");

			return result;
		}

		public async Task<List<CustomizationType>> GetCustomizationTypesAsync()
		{
			List<CustomizationType> result = await client.GetAsync<List<CustomizationType>>("directories/CustomizationTypes", true, contentType: "application/json");

			return result;
		}
		public List<CardType> GetCardTypes()
		{
			List<CardType> result = client.Get<List<CardType>>("directories/CardTypes", true, contentType: "application/json");

			return result;
		}
		public async Task<List<CardType>> GetCardTypesAsync()
		{
			List<CardType> result = await client.GetAsync<List<CardType>>("directories/CardTypes", true, contentType: "application/json");

			return result;
		}
		public async Task<List<ChargeMode>> GetChargeModesAsync()
		{
			List<ChargeMode> result = await client.GetAsync<List<ChargeMode>>("directories/chargeModes", true, contentType: "application/json");

			return result;
		}
		public async Task<List<ForeignNameAndAddressCode>> GetSwiftNameAndAddressCodesAsync()
		{
			var result = await client.GetAsync<List<ForeignNameAndAddressCode>>("directories/swiftNameAndAddressCodes", true, contentType: "application/json");

			return result;
		}
		/// <summary>
		/// Unlike the list calls, this one takes the SWIFT code as a query parameter and returns a
		/// single SwiftBank rather than a list.
		/// </summary>
		public async Task<SwiftBank> GetSwiftBankInfoAsync(string swift)
		{
			var parameters = new Dictionary<string, object>
			{
				["swift"] = swift
			};

			var result = await client.GetAsync<SwiftBank>("directories/swiftBanks", true, queryParams: parameters, contentType: "application/json");

			return result;
		}
		/// <summary>
		/// Two routes share the Currerncy type: one gives the currencies used for opening deposits,
		/// and the next gives those used for bond purchases.
		/// </summary>
		public async Task<List<Currerncy>> GetOpenDepositUsedCurrenciesAsync()
		{
			List<Currerncy> result = await client.GetAsync<List<Currerncy>>("directories/openDepositUsedCurrencies", true, contentType: "application/json");

			return result;
		}
		public async Task<List<Currerncy>> GetPurchaseBondUsedCurrenciesAsync()
		{
			List<Currerncy> result = await client.GetAsync<List<Currerncy>>("directories/purchaseBondUsedCurrencies", true, contentType: "application/json");

			return result;
		}
		/// <summary>
		/// The result pairs each BankQuestion value with a string, as a list of key-value pairs
		/// rather than a dictionary.
		/// </summary>
		public async Task<List<KeyValuePair<BankQuestion, string>>> GetBankQuestionsAsync()
		{
			var result = await client.GetAsync<List<KeyValuePair<BankQuestion, string>>>("bankQuestions", requireAuthorization: false, contentType: "application/json");

			return result;
		}
	}
	#endregion
}

namespace QuataVik.InternetBank.APIClient.Core
{
	#region FriendLoanManager

	public class FriendLoanManager : BaseManager
	{
		internal FriendLoanManager(Client client) : base(client) { }

		/// <summary>
		/// This call uses the v2 route. SearchType defaults to ContractCode, and all three
		/// values are sent as query parameters.
		/// </summary>
		public async Task<FCContract> GetFriendLoanContractAsync(string contractNumber, string passportNumber, FriendCreditSearchType searchType = FriendCreditSearchType.ContractCode)
		{
			// The keys are capitalized to match the server's parameter names. The enum is boxed
			// into the dictionary as is, so how it is written into the query string depends on the
			// client.
			var parameters = new Dictionary<string, object>
			{
				["ContractNo"] = contractNumber,
				["PassportNo"] = passportNumber,
				["SearchType"] = searchType
			};

			var result = await client.GetAsync<FCContract>("v2/payments/fc/contractDetails", true, queryParams: parameters, contentType: "application/json");

			return result;
		}
	}
	#endregion
}

namespace QuataVik.InternetBank.APIClient
{
	#region RateManager

	public class RateManager : BaseManager
	{
		internal RateManager(Client client) : base(client) { }

		/// <summary>
		/// Makes two blocking GETs with the same currency pair, one for the plain bank rate and one
		/// for the rate after deviations. It takes the offered rate from the first deviation entry,
		/// and the currencies, RateFor and AmountCurrency from the deviation response. The label
		/// and the bank rate come from the plain response.
		/// </summary>
		public ClientRate GetClientRate(string currency1, string currency2)
		{
			var parameters = new Dictionary<string, object>
			{
				["currency1"] = currency1,
				["currency2"] = currency2
			};
			// This response supplies only RateLabel and RateValue to the result.
			var responseRate = client.Get<Rate>("exchangeRates/bankRate", true, queryParams: parameters, contentType: "application/json");
			// This second call runs only after the first returns. Its
			// AppliedRateDeviationsByAmount must hold at least one entry, or the [0] index below
			// throws.
			var responseDeviationRate = client.Get<Rate>("exchangeRates/bankRateByDeviation", true, queryParams: parameters, contentType: "application/json");
			
			var clientRate = new ClientRate()
			{
				OfferedRateValue = responseDeviationRate.AppliedRateDeviationsByAmount[0].Value.RateValue,
				RateFor = responseDeviationRate.RateFor,
				Currency1 = responseDeviationRate.Currency1,
				Currency2 = responseDeviationRate.Currency2,
				RateLabel = responseRate.RateLabel,
				AmountCurrency = responseDeviationRate.AmountCurrency,
				BankRateValue = responseRate.RateValue
			};
			// The values are compared exactly. If bank 400 and offered 398, the message becomes
			// the first deviation's label. If both are 400, RateDeviationMessage stays unset.
			if(clientRate.OfferedRateValue != clientRate.BankRateValue)
			{
				clientRate.RateDeviationMessage = responseDeviationRate.AppliedRateDeviationsByAmount[0].Value.RateLabel;
			}
			return clientRate;
		}
	}
	#endregion
}

namespace QuataVik.InternetBank.APIClient
{
	#region TaxAuthorityManager

	/// <summary>
	/// Tax authority lookups. The list comes from a directory GET, while resolving a single
	/// authority code is a POST to a payments route.
	/// </summary>
	public class TaxAuthorityManager : BaseManager
	{
		internal TaxAuthorityManager(Client client) : base(client) { }

		public List<TaxAuthority> GetTaxAuthorities()
		{
			List<TaxAuthority> result = client.Get<List<TaxAuthority>>("directories/taxAuthorities", true, contentType: "application/json");

			return result;
		}

		public async Task<List<TaxAuthority>> GetTaxAuthoritiesAsync()
		{
			List<TaxAuthority> result = await client.GetAsync<List<TaxAuthority>>("directories/taxAuthorities", true, contentType: "application/json");

			return result;
		}

		public async Task<TaxAuthority> GetTaxAuthorityCodeAsync(string accountNumber, string taxCode)
		{
			// The anonymous object takes its property names from the parameters, so renaming
			// accountNumber or taxCode renames the fields in the posted body.
			TaxAuthority result = await client.PostAsync<TaxAuthority>("payments/bp/authorityCode", true, postBody: new{accountNumber, taxCode}, contentType: "application/json");

			return result;
		}

	}
	#endregion
}

namespace QuataVik.InternetBank.APIClient
{
	#region TemplateManager

	public class TemplateManager : BaseManager
	{
		internal TemplateManager(Client client) : base(client) { }

		public async Task UpdateIndexesAsync(TemplatesIndexesParams indexesParams)
		{
			// The response is requested as a list of UserAccountIndex but not returned. The
			// method's task only reports that the post finished.
			await client.PostAsync<List<UserAccountIndex>>("templates/updateIndexes", true, postBody: indexesParams, contentType: "application/json");
		}
	}
	#endregion
}

namespace QuataVik.InternetBank.APIClient
{
	#region UserInfoManager

	/// <summary>
	/// Reads and changes the signed-in user's profile data and photo. Saving and removing the photo
	/// are both POSTs, and reading it is a GET.
	/// </summary>
	public class UserInfoManager : BaseManager
	{
		internal UserInfoManager(Client client) : base(client) { }

		public async Task<UserInfo> GetUserInfoAsync()
		{
			UserInfo result = await client.GetAsync<UserInfo>("userInfo", true, contentType: "application/json");

			return result;
		}

		public async Task SaveUserPhotoAsync(UserPhoto userPhoto)
		{
			await client.PostAsync("userInfo/savePhoto", true, postBody: userPhoto, contentType: "application/json");
		}

		public async Task<UserPhoto?> GetUserPhotoAsync()
		{
			// Every call sends PhotoVersion -1; callers cannot supply another value through this
			// method.
			var parameters = new Dictionary<string, object>
			{
				["PhotoVersion"] = -1
			};

			// The result is declared nullable, so callers must handle a missing photo.
			UserPhoto? result = await client.GetAsync<UserPhoto>("userInfo/photo", true, queryParams: parameters, contentType: "application/json");

			return result;
		}

		public async Task RemovePhotoAsync()
		{
			// Removal uses a POST to a delete route and sends no body.
			await client.PostAsync("userInfo/photo/delete", true, contentType: "application/json");
		}
	}
	#endregion
}

namespace QuataVik.InternetBank.APIClient
{
	#region UserSettingsManager

	public class UserSettingsManager : BaseManager
	{
		internal UserSettingsManager(Client client) : base(client) { }

		/// <summary>
		/// Period = 0 is the enum's zero value. Null dates are still added to the dictionary, so
		/// how they appear in the query depends on the client.
		/// </summary>
		public List<AuditLog> GetUserActions(Period period = 0, DateTime? dateFrom = null, DateTime? dateTo = null)
		{
			var parameters = new Dictionary<string, object>
			{
				["Period"] = period,
				["DateFrom"] = dateFrom,
				["DateTo"] = dateTo
			};

			List<AuditLog> result = client.Get<List<AuditLog>>("auditlog", true, queryParams: parameters, contentType: "application/json");

			return result;
		}

		public async Task<List<AuditLog>> GetUserActionsAsync(Period period = 0, DateTime? dateFrom = null, DateTime? dateTo = null)
		{
			var parameters = new Dictionary<string, object>
			{
				["Period"] = period,
				["DateFrom"] = dateFrom,
				["DateTo"] = dateTo
			};

			var result = await client.GetAsync<List<AuditLog>>("auditlog", true, queryParams: parameters, contentType: "application/json");

			return result;
		}

		public async Task<object?> GetUserDefaultAccountAsync()
		{
			// The default account is read as a plain object, so its shape is left to the
			// deserializer and the caller.
			object? result = await client.GetAsync<object>("userParams/getDefaultAccount", true, contentType: "application/json");

			return result;
		}

		public async Task SetUserDefaultAccountAsync(string accountNumber)
		{
			// The account number string is posted as the whole body, not wrapped in an object.
			await client.PostAsync("userParams/updateDefaultAccount", true, postBody: accountNumber, contentType: "application/json");
		}
	}
	#endregion
}

namespace QuataVik.InternetBank.APIClient
{
	#region VehicleManager

	/// <summary>
	/// The detail route is the singular vehicle/{id}, while listing, saving and deleting use
	/// vehicles routes.
	/// </summary>
	public class VehicleManager : BaseManager
	{
		internal VehicleManager(Client client) : base(client) { }

		public async Task<List<Vehicle>> GetVehiclesAsync()
		{
			var result = await client.GetAsync<List<Vehicle>>("vehicles", true, contentType: "application/json");

			return result;
		}

		public async Task<Vehicle> GetVehicleDetailsAsync(int vehicleId)
		{
			Vehicle result = await client.GetAsync<Vehicle>($"vehicle/{vehicleId}", true, contentType: "application/json");

			return result;
		}

		public async Task SaveVehicleAsync(Vehicle vehicle, bool ignoreWarnings)
		{
			// IgnoreWarnings goes in the query string while the vehicle itself goes in the body of
			// the same request.
			var parameters = new Dictionary<string, object>
			{
				["IgnoreWarnings"] = ignoreWarnings
			};

			await client.PostAsync("vehicles/save", true, queryParams: parameters, postBody: vehicle, contentType: "application/json");
		}

		public async Task DeleteVehicleAsync(Vehicle vehicle)
		{
			// Deletion posts the whole Vehicle object rather than only its id.
			await client.PostAsync("vehicles/delete", true, postBody: vehicle, contentType: "application/json");
		}

	}
	#endregion
}

namespace QuataVik.InternetBank.APIClient
{
	#region WorkdayManager

	/// <summary>
	/// Both methods post the date in a dictionary body rather than as a query parameter. They
	/// unwrap ResponseResult and return only its Value, so any other envelope fields are dropped.
	/// </summary>
	public class WorkdayManager : BaseManager
	{
		internal WorkdayManager(Client client) : base(client) { }

		public async Task<Workday?> GetNextWorkDayAsync(DateTime date)
		{
			var parameters = new Dictionary<string, object>
			{
				["Date"] = date
			};

			ResponseResult<Workday?> result = await client.PostAsync<ResponseResult<Workday?>>("workday/nextWorkDay", true, postBody: parameters, contentType: "application/json");

			// If the client returns null for the envelope, reading Value throws
			// NullReferenceException.
			return result.Value;
		}

		public async Task<Workday?> GetNextWorkDayWithoutTimeAsync(DateTime date, bool considerCurrentDay)
		{
			// ConsiderCurrentDay is the only input that differs from the method above, apart from
			// the route.
			var parameters = new Dictionary<string, object>
			{
				["Date"] = date,
				["ConsiderCurrentDay"] = considerCurrentDay
			};

			ResponseResult<Workday?> result = await client.PostAsync<ResponseResult<Workday?>>("workday/nextWorkDayWithoutTime", true, postBody: parameters, contentType: "application/json");

			return result.Value;
		}
	}
	#endregion
}


namespace QuataVik.InternetBank.APIClient.Core
{
	/// <summary>
	/// Garbage collection lookups. Each method copies chosen fields of a criteria object into a
	/// dictionary, posts it, and returns the Value from the ResponseResult envelope.
	/// </summary>
	public class GarbageCollectionManager : BaseManager
	{
		internal GarbageCollectionManager(Client client) : base(client) { }

		public async Task<List<TaxProperty>> GetGarbageCollectionPropertiesAsync(GarbageCollectionRealitiesCriteria param)
		{
			// Only these four criteria properties are sent; any other property of the criteria
			// object is left out of the body.
			var parameters = new Dictionary<string, object>
			{
				{"Id", param.Id},
				{"PassportNumber", param.PassportNumber },
				{"SocialCard", param.SocialCard },
				{"TaxCode", param.TaxCode },
			};
			var result = await client.PostAsync<ResponseResult<List<TaxProperty>>>("garbageCollectionProperties", requireAuthorization: true, postBody: parameters, contentType: "application/json");
			return result.Value;
		}


		public async Task<List<TaxDebt>> GetGarbageCollectionDebtsAsync(GarbageCollectionDebtsCriteria param)
		{
			// Only Id is copied into the body for the debt lookup.
			var parameters = new Dictionary<string, object>
			{
				{"Id", param.Id}
			};
			var result = await client.PostAsync<ResponseResult<List<TaxDebt>>>("garbageCollectionDebts", requireAuthorization: true, postBody: parameters, contentType: "application/json");
			return result.Value;
		}
	}
}
