using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using QuataVik.InternetBank.APIClient.Core;
using QuataVik.InternetBank.Web.API.Common;
using QuataVik.InternetBank.Web.API.Common.Models;
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.APIClient {
	/// <summary>
	/// Manager for Application (Based on abstract "Document") type entities for external use
	/// </summary>
	public class ApplicationManager : BaseManager {

		/// <summary>
		/// Only the owning Client creates this manager; every call goes through the shared client
		/// instance held by the base class.
		/// </summary>
		internal ApplicationManager(Client client)
			: base(client) {
		}

		/// <summary>
		/// Gets the list of applications.
		/// </summary>
		public List<Application> GetApplications(DateTime? dateFrom = null, DateTime? dateTo = null, string number = null, string type = null, int? count = null, DocumentState state = DocumentState.NotSet) {
			// Period is always sent as Custom, so the date range decides which applications come
			// back. Null entries are passed to the client as they are, and how they are dropped or
			// encoded is up to it.
			var queryParams = new Dictionary<string, object> {
				{ "Number", number },
				{ "Type", type },
				{ "DateFrom", dateFrom },
				{ "DateTo", dateTo },
				{ "Period", Period.Custom },
				{ "State", state },
				{ "Count", count }
			};
			// This is the blocking twin of GetApplicationsAsync; the two query dictionaries must
			// stay identical or the sync and async results will drift apart.
			return client.Get<List<Application>>("applications", queryParams: queryParams);
		}

		/// <summary>
		/// Get Applications Async.
		/// </summary>
		/// <param name="dateFrom"></param>
		/// <param name="dateTo"></param>
		/// <param name="number"></param>
		/// <param name="type"></param>
		/// <param name="count"></param>
		/// <param name="state"></param>
		/// <returns></returns>
		public async Task<List<Application>> GetApplicationsAsync(DateTime? dateFrom = null, DateTime? dateTo = null, string number = null, string type = null, int? count = null, DocumentState state = DocumentState.NotSet) {
			// Keep these keys and values in step with GetApplications above.
			var queryParams = new Dictionary<string, object> {
				{ "Number", number },
				{ "Type", type },
				{ "DateFrom", dateFrom },
				{ "DateTo", dateTo },
				{ "Period", Period.Custom },
				{ "State", state },
				{ "Count", count }
			};
			return await client.GetAsync<List<Application>>("applications", queryParams: queryParams);
		}

		/// <summary>
		/// Gets the prefilled Document structure without issuing it as an order to the bank.
		/// </summary>
		/// <param name="templateId">The unique identifier of the entity which will be opened as a template: (FROM, TO, TEMPLATE, NEWDOCUMENT)</param>
		/// <param name="applicationName">Application Name</param>
		/// <param name="objectNumber">Private Object Number</param>
		/// <returns>Document object for creation</returns>
		public async Task<T> GetNewApplicationAsync<T>(Guid? templateId = null, string applicationName = "", string objectNumber = "") where T : Application, new() {
			// The server picks the application kind from the CLR type name, so renaming a model
			// class changes what gets requested. For example, T = LoanApplication sends
			// "LoanApplication".
			var data = new Dictionary<string, object> {
				{ "applicationType", typeof(T).Name },
				{ "templateId", templateId },
				{ "applicationName", applicationName },
				{ "objectNumber", objectNumber }
			};
			// The true argument is passed the same way as in the other authorised calls in this
			// file, while registration calls pass false.
			return await client.PostAsync<T>("document/new", true, queryParams: data);
		}

		/// <summary>
		/// Register an application to process by the bank
		/// </summary>
		/// <typeparam name="T">document object type to be created</typeparam>
		/// <param name="application">The document of create method arguments</param>
		/// <param name="ignoreWarnings">flag indicating whether the process should continue, even if there was a warning.</param>
		public async Task CreateApplicationAsync<T>(T application, bool ignoreWarnings = false) where T : Application {
			// Setting forceUpdate to true lets the server go ahead even when it would only warn.
			var data = new Dictionary<string, object> { { "forceUpdate", ignoreWarnings } };
			// The route segment is the CLR type name of T and not the runtime type of the object.
			// A subclass passed as its base type will be posted under the base name.
			await client.PostAsync($"applications/{typeof(T).Name}/create", true, queryParams: data, postBody: application);
		}

		/// <summary>
		/// Gets the document saved in the system
		/// </summary>
		/// <typeparam name="T">The type of the document</typeparam>
		/// <param name="docId">The unique identifier of a application entry</param>
		/// <returns>Document</returns>
		public async Task<T> GetApplicationAsync<T>(Guid docId) where T : Application, new() {
			// The type name goes with the id so the server can deserialize into T.
			var data = new Dictionary<string, object> {
				{ "applicationType", typeof(T).Name },
				{ "docId", docId }
			};
			return await client.PostAsync<T>("applications/existing", true, queryParams: data);
		}

		/// <summary>
		/// Update a document that is in Draft, Template or ToEdit state
		/// </summary>
		/// <typeparam name="T">document object type to be created</typeparam>
		/// <param name="application">The document of create method arguments</param>
		/// <param name="ignoreWarnings">Flag indicating whether the process should continue, even if there was a warning.</param>
		public async Task UpdateApplicationAsync<T>(T application, bool ignoreWarnings = false) where T : Application {
			// It uses the same warning override as CreateApplicationAsync.
			var data = new Dictionary<string, object> {
				{ "forceUpdate", ignoreWarnings }
			};
			// The TimeStamp bytes fetched with the document are echoed back as Base64 for a
			// concurrency check. A null TimeStamp makes Convert.ToBase64String throw before any
			// request is sent.
			var headers = new Dictionary<string, string> {
				{ "X-TimeStamp", Convert.ToBase64String(application.TimeStamp) }
			};
			// Both the type name of T and DocId are part of the route, so the document must
			// already exist on the server.
			await client.PostAsync($"applications/{typeof(T).Name}/{application.DocId}/update", true, queryParams: data, postBody: application, headers: headers);
		}

		/// <summary>
		/// Gets the application types, which can be used by this user
		/// </summary> 
		public async Task<List<ApplicationType>> GetUsableApplicationTypesAsync() {
			return await client.GetAsync<List<ApplicationType>>("applications/usableTypes");
		}

		/// <summary>
		/// Get Application Types for List Async.
		/// </summary>
		/// <param name="listType"></param>
		/// <returns></returns>
		public async Task<List<ApplicationType>> GetUsableApplicationTypesForListAsync(CustomizationListType listType) {
			// The list type is sent as a query parameter on a GET request.
			var queryParams = new Dictionary<string, object> { { "ListType", listType } };
			return await client.GetAsync<List<ApplicationType>>("applications/usableTypesForList", true, queryParams);
		}

		/// <summary>
		/// Get Usable Application Types For Objectts.
		/// </summary>
		/// <param name="objectType"></param>
		/// <param name="cardType"></param>
		/// <param name="accountType"></param>
		/// <param name="currency"></param>
		/// <param name="contractNumber"></param>
		/// <returns></returns>
		public async Task<List<ApplicationType>> GetUsableApplicationTypesForObject(CustomizationObjectType objectType, string cardType = null, string accountType = null, string currency = null, string contractNumber = null) {
			var args = new UsableApplicationTypesParams {
				ObjectType = objectType,
				CardType = cardType,
				AccountType = accountType,
				Currency = currency,
				ContractNumber = contractNumber
			};
			// This v2 endpoint wraps its list in ResponseResult, unlike the plain list from the
			// unversioned usableTypes routes.
			var resp = await client.PostAsync<ResponseResult<List<ApplicationType>>>("v2/applications/usableTypesForObject", postBody: args);
			return resp.Value;
		}

		/// <summary>
		/// Get Url Data Source Async.
		/// </summary>
		/// <param name="url"></param>
		/// <param name="customizationName"></param>
		/// <param name="fieldName"></param>
		/// <returns></returns>
		public async Task<string> GetUrlDataSource(string url, string customizationName, string fieldName) {
			var queryParams = new Dictionary<string, object> {
				{ "Url", url},
				{ "CustomizationName", customizationName},
				{ "FieldName", fieldName }
			};
			// The three values travel in the JSON body, despite the variable name. The raw string
			// response is returned without parsing.
			return await client.PostAsync("applications/ca/urlDataSource", postBody: queryParams);
		}

		/// <summary>
		/// Get CA Details Async.
		/// </summary>
		/// <param name="documentId"></param>
		/// <returns></returns>
		public async Task<CADetails> GetCustomizedApplicationDetails(Guid documentId) {
			// The server expects the id under the key "Id" inside a body object.
			var queryParams = new Dictionary<string, object> { { "Id", documentId } };
			var response = await client.PostAsync<ResponseResult<CADetails>>("applications/ca/view", postBody: queryParams);
			return response.Value;
		}

		/// <summary>
		/// Gets document links.
		/// </summary>
		public async Task<List<Link>> GetApplicationLinksAsync(Guid id) {
			return await client.GetAsync<List<Link>>($"applications/{id}/links");
		}

		/// <summary>
		/// Sends back document state to edit
		/// </summary>
		public async Task SendToEditAsync(Guid documentId) {
			// The bare Guid is serialized as the whole request body, and the object response is
			// thrown away.
			await client.PostAsync<object>("document/sendToEdit", postBody: documentId);
		}

		/// <summary>
		/// Get a CA attachment document.
		/// </summary>
		/// <param name="documentId">A document id.</param>
		/// <param name="fieldName">Attachment field's name.</param>
		/// <returns>The document in bytes.</returns>
		public async Task<byte[]> GetCAAttachmentAsync(Guid documentId, string fieldName) {
			// The file arrives as a byte array inside ResponseResult; Newtonsoft.Json reads a
			// byte[] from a Base64 string.
			var args = new DocumentAttachmentParams {
				DocumentId = documentId,
				FieldName = fieldName
			};
			var response = await client.PostAsync<ResponseResult<byte[]>>("applications/ca/getDocumentAttachment", postBody: args);
			return response.Value;
		}
	}
}
