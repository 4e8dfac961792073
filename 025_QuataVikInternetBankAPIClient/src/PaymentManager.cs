using QuataVik.InternetBank.APIClient.Core;
using QuataVik.InternetBank.Web.API.Common;
using QuataVik.InternetBank.Web.API.Common.Models;
using QuataVik.OnlineBanking.Common.Enums;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using PaymentGroup = QuataVik.InternetBank.Web.API.Common.Models.PaymentGroup;

namespace QuataVik.InternetBank.APIClient
{
    /// <summary>
    /// Wraps the payment and signable-document routes of the web service; every call passes true as
    /// the second argument to the client, the same flag named useToken in SendToEditAsync.
    /// </summary>
    public class PaymentManager : BaseManager
    {
        /// <summary>
        /// Instances come only through the owning Client, since the constructor is internal.
        /// </summary>
        internal PaymentManager(Client client) : base(client) { }

        /// <summary>
        /// Gets payments.
        /// </summary>
        /// <param name="dateFrom">The date from.</param>
        /// <param name="dateTo">The date to.</param>
        /// <param name="number">The number.</param>
        /// <param name="type">The type.</param>
        /// <param name="count">The count.</param>
        /// <param name="state">The state.</param>
        /// <param name="amountFrom">The amount from.</param>
        /// <param name="amountTo">The amount to.</param>
        /// <param name="currency">The currency.</param>
        /// <param name="account">The account.</param>
        /// <param name="receiver">The receiver.</param>
        /// <returns></returns>
        public List<Payment> GetPayments(DateTime? dateFrom = null, DateTime? dateTo = null, string number = null,
            string type = null, int? count = null, DocumentState state = DocumentState.NotSet,
            decimal? amountFrom = null, decimal? amountTo = null, string currency = null, string account = null,
            string receiver = null)
        {
            // Every filter is always sent, even when null; Period is fixed to Custom so only
            // the explicit DateFrom and DateTo bound the range.
            var queryParams = new Dictionary<string, object>
            {
                {"Number", number},
                {"Type", type},
                {"DateFrom", dateFrom},
                {"DateTo", dateTo},
                {"Period", Period.Custom},
                {"State", state},
                {"AmountFrom", amountFrom},
                {"AmountTo", amountTo},
                {"Currency", currency},
                {"Account", account},
                {"Receiver", receiver},
                {"Count", count}

            };
            // The third argument is always null here and in every other call in this class.
            return client.Get<List<Payment>>("payments", true, null, queryParams);
        }

        /// <summary>
        /// Asynchronous method of GetPayments.
        /// </summary>
        /// <param name="dateFrom">The date from.</param>
        /// <param name="dateTo">The date to.</param>
        /// <param name="number">The number.</param>
        /// <param name="type">The type.</param>
        /// <param name="count">The count.</param>
        /// <param name="state">The state.</param>
        /// <param name="amountFrom">The amount from.</param>
        /// <param name="amountTo">The amount to.</param>
        /// <param name="currency">The currency.</param>
        /// <param name="account">The account.</param>
        /// <param name="receiver">The receiver.</param>
        /// <returns></returns>
        public async Task<List<Payment>> GetPaymentsAsync(DateTime? dateFrom = null, DateTime? dateTo = null,
            string number = null, string type = null, int? count = null, DocumentState state = DocumentState.NotSet,
            decimal? amountFrom = null, decimal? amountTo = null, string currency = null, string account = null,
            string receiver = null)
        {
            // Keep this dictionary in step with GetPayments, since both send the same filter set
            // to the same route.
            var queryParams = new Dictionary<string, object>
            {
                {"Number", number},
                {"Type", type},
                {"DateFrom", dateFrom},
                {"DateTo", dateTo},
                {"Period", Period.Custom},
                {"State", state},
                {"AmountFrom", amountFrom},
                {"AmountTo", amountTo},
                {"Currency", currency},
                {"Account", account},
                {"Receiver", receiver},
                {"Count", count}

            };

            return await client.GetAsync<List<Payment>>("payments", true, null, queryParams);
        }

        /// <summary>
        /// Gets the documents user can sign (payments, payment decisions, payment orders).
        /// </summary>
        /// <returns></returns>
        public List<DocumentListItem> GetDocumentsUserCanSign()
        {
            return client.Get<List<DocumentListItem>>("documentsUserCanSign", true);
        }

        /// <summary>
        /// Asynchronous method of GetDocumentsUserCanSign.
        /// </summary>
        /// <returns></returns>
        public async Task<List<DocumentListItem>> GetDocumentsUserCanSignAsync()
        {
            return await client.GetAsync<List<DocumentListItem>>("documentsUserCanSign", true);
        }

        /// <summary>
        /// Gets the signature options.
        /// </summary>
        /// <param name="paymentIds">The payment ids.</param>
        /// <returns></returns>
        public Challenge GetSignatureOptions(List<Guid> paymentIds)
        {
            // The ids go in the request body, so an empty list is still posted and the server
            // decides the result.
            return client.Post<Challenge>("payments/signatureoptions", true, null, null, paymentIds);
        }

        /// <summary>
        /// Asynchronous method of GetSignatureOptions.
        /// </summary>
        /// <param name="paymentIds">The payment ids.</param>
        /// <returns></returns>
        public async Task<Challenge> GetSignatureOptionsAsync(List<Guid> paymentIds)
        {
            return await client.PostAsync<Challenge>("payments/signatureoptions", true, null, null, paymentIds);
        }

        /// <summary>
        /// Signs the payment.
        /// </summary>
        /// <param name="paymentId">The payment id.</param>
        /// <param name="timestamp">The timestamp.</param>
        /// <param name="securityProviderChallenge">The security provider challenge.</param>
        /// <param name="securityProviderResponse">The security provider response.</param>
        /// <param name="userSignatureMode">User signature mode.</param>
        public void SignPayment(Guid paymentId, byte[] timestamp, string securityProviderChallenge = null,
            string securityProviderResponse = null, UserSignatureMode userSignatureMode = UserSignatureMode.NotSet)
        {
            // Headers are only added when a value is present, so a null or empty challenge or
            // token is left out rather than sent blank.
            var headers = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(securityProviderChallenge))
            {
                headers["X-Challenge"] = securityProviderChallenge;
            }

            if (!string.IsNullOrEmpty(securityProviderResponse))
            {
                headers["X-Token"] = securityProviderResponse;
            }
            // The timestamp goes as Base64 in X-TimeStamp; a null array makes
            // Convert.ToBase64String throw before any request is made.
            headers["X-TimeStamp"] = Convert.ToBase64String(timestamp);
            // userSignatureMode is sent as a query parameter here, while SignPaymentAsync takes no
            // mode and passes no query parameters.
            var queryParams = new Dictionary<string, object>
            {
                { "userSignatureMode", userSignatureMode }
            };
            // The sync version returns nothing, while the async version returns the response code
            // and message.
            client.Post($"payments/{paymentId}/sign", true, null, queryParams, null, headers);
        }

        /// <summary>
        /// Asynchronous method of SignPayment.
        /// </summary>
        /// <param name="paymentId">The payment id.</param>
        /// <param name="timestamp">The timestamp.</param>
        /// <param name="securityProviderChallenge">The security provider challenge.</param>
        /// <param name="securityProviderResponse">The security provider response.</param>
        /// <returns>Task</returns>
        public async Task<(string ResponseCode, string Message)> SignPaymentAsync(Guid paymentId, byte[] timestamp,
            string securityProviderChallenge = null, string securityProviderResponse = null)
        {
            var headers = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(securityProviderChallenge))
            {
                headers["X-Challenge"] = securityProviderChallenge;
            }

            if (!string.IsNullOrEmpty(securityProviderResponse))
            {
                headers["X-Token"] = securityProviderResponse;
            }
            headers["X-TimeStamp"] = Convert.ToBase64String(timestamp);
            // The result is read without a null check, so an empty response body would fail when
            // the tuple is built.
            var result = await client.PostAsync<ResponseResult<string>>($"payments/{paymentId}/sign", true, null, null, null, headers);

            // Only the code and message are returned; the Value of the result is dropped.
            return (result.ResponseCode, result.Message);
        }

        /// <summary>
        /// Asynchronous method of SignPayment and confirm commission change.
        /// </summary>
        /// <param name="paymentId">The payment id.</param>
        /// <param name="timestamp">The timestamp.</param>
        /// <param name="securityProviderChallenge">The security provider challenge.</param>
        /// <param name="securityProviderResponse">The security provider response.</param>
        /// <returns>Task</returns>
        public async Task<PaymentState> SignPaymentAndConfirmCommissionChangeAsync(Guid paymentId, byte[] timestamp,
            string securityProviderChallenge = null, string securityProviderResponse = null)
        {
            var headers = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(securityProviderChallenge))
            {
                headers["X-Challenge"] = securityProviderChallenge;
            }

            if (!string.IsNullOrEmpty(securityProviderResponse))
            {
                headers["X-Token"] = securityProviderResponse;
            }
            headers["X-TimeStamp"] = Convert.ToBase64String(timestamp);
            // This route both signs the payment and confirms the commission change in a single
            // request.
            var result = await client.PostAsync<ResponseResult<PaymentState>>($"payments/{paymentId}/signAndConfirmCommissionChange", true, null, null, null, headers);

            // Only the resulting PaymentState is returned; the code and message are dropped.
            return result.Value;
        }

        /// <summary>
        /// Signs the payments.
        /// </summary>
        /// <param name="paymentIds">The payment ids.</param>
        /// <param name="securityProviderChallenge">The security provider challenge.</param>
        /// <param name="securityProviderResponse">The security provider response.</param>
        /// <returns>CheckContractsOptionalSignatures message</returns>
        public string SignPayments(List<Guid> paymentIds, string securityProviderChallenge = null,
            string securityProviderResponse = null)
        {
            var headers = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(securityProviderChallenge))
            {
                headers["X-Challenge"] = securityProviderChallenge;
            }

            if (!string.IsNullOrEmpty(securityProviderResponse))
            {
                headers["X-Token"] = securityProviderResponse;
            }
            // Group signing sends no X-TimeStamp, unlike single signing, and returns only the
            // message from the response.
            return client.Post<ResponseResult<object>>("payments/groupsign", true, null, null, paymentIds, headers).Message;
        }

        /// <summary>
        /// Asynchronous method of SignPayments.
        /// </summary>
        /// <param name="paymentIds">The payment ids.</param>
        /// <param name="securityProviderChallenge">The security provider challenge.</param>
        /// <param name="securityProviderResponse">The security provider response.</param>
        /// <returns>CheckContractsOptionalSignatures message</returns>
        public async Task<string> SignPaymentsAsync(List<Guid> paymentIds, string securityProviderChallenge = null,
            string securityProviderResponse = null)
        {
            var headers = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(securityProviderChallenge))
            {
                headers["X-Challenge"] = securityProviderChallenge;
            }

            if (!string.IsNullOrEmpty(securityProviderResponse))
            {
                headers["X-Token"] = securityProviderResponse;
            }
            // The result is read without a null check, as in the sync version.
            return (await client.PostAsync<ResponseResult<object>>("payments/groupsign", true, null, null, paymentIds, headers)).Message;
        }

        /// <summary>
        /// Gets the empty payment by type or empty by type and taking required data from template payment.
        /// </summary>
        /// <typeparam name="T">The type</typeparam>
        /// <param name="templateId">The template id, if specified fills empty payment fields with the template payment values</param>
        /// <returns></returns>
        public T GetNewPayment<T>(Guid? templateId = null) where T : Payment, new()
        {
            // A null templateId is still added to the query, so the server gets the same key
            // whether or not a template is used.
            var queryParams = new Dictionary<string, object>
            {
                {"templateId", templateId}
            };
            // The route segment is the CLR name of T, so renaming a Payment subclass changes the
            // URL it calls.
            return client.Get<T>($"payments/{typeof(T).Name}/create", true, null, queryParams);
        }

        /// <summary>
        /// Asynchronous method of GetNewPayment.
        /// </summary>
        /// <typeparam name="T">The type</typeparam>
        /// <param name="templateId">The template id, if specified fills empty payment fields with the template payment values</param>
        /// <param name="options">Additional options</param>
        /// <returns></returns>
        public async Task<T> GetNewPaymentAsync<T>(Guid? templateId = null, Dictionary<string, string> options = null) where T : Payment, new()
        {
            var queryParams = new Dictionary<string, object>
            {
                {"templateId", templateId}
            };
            if(options != null)
            {
                foreach(var o in options)
                {
                    // Add throws if an option key is templateId, because that key is already
                    // present.
                    queryParams.Add(o.Key, o.Value);
                }
            }
            // Only the async version accepts extra options; the sync GetNewPayment sends
            // templateId alone.
            return await client.GetAsync<T>($"payments/{typeof(T).Name}/create", true, null, queryParams);
        }

        /// <summary>
        /// Creates the payment by type.
        /// </summary>
        /// <typeparam name="T">The type</typeparam>
        /// <param name="payment">The payment.</param>
        /// <param name="ignoreWarnings">if set to <c>true</c> if warnings should be ignored.</param>
        /// <param name="savePayment">if set to <c>true</c> if payment should be saved.</param>
        /// <param name="saveTemplate">if set to <c>true</c> if template should be saved. after OPERate create payment</param>
        /// <param name="savePayee">if set to <c>true</c>if payee should be saved after OPERate create payment. if payee already exist nothing happened but can update payer if haveSignRight=1 </param>
        public void CreatePayment<T>(T payment, bool ignoreWarnings = false, bool savePayment = true, bool saveTemplate = false, bool savePayee=false) where T : Payment
        {
            // ignoreWarnings goes to the server as forceUpdate.
            var queryParams = new Dictionary<string, object>
            {
                {"forceUpdate", ignoreWarnings},
                {"savePayment", savePayment},
                {"saveTemplate", saveTemplate},
                {"savePayee", savePayee}
            };

            // The route uses the static type T, not the runtime type of payment, so a subclass
            // passed as its base type goes to the base route.
            client.Post($"payments/{typeof(T).Name}/create", true, null, queryParams, payment);
        }

        /// <summary>
        /// Asynchronous method of CreatePayment.
        /// </summary>
        /// <typeparam name="T">The type</typeparam>
        /// <param name="payment">The payment.</param>
        /// <param name="ignoreWarnings">if set to <c>true</c> if warnings should be ignored.</param>
        /// <param name="savePayment">if set to <c>true</c> if payment should be saved.</param>
        /// /// <param name="saveTemplate">if set to <c>true</c> if template should be saved. after OPERate create payment</param>
        /// <param name="savePayee">if set to <c>true</c>if payee should be saved after OPERate create payment. if payee already exist nothing happened but can update payer if haveSignRight=1 </param>

        public async Task CreatePaymentAsync<T>(T payment, bool ignoreWarnings = false, bool savePayment = true, bool saveTemplate = false, bool savePayee=false) where T : Payment
        {
            var queryParams = new Dictionary<string, object>
            {
                {"forceUpdate", ignoreWarnings},
                {"savePayment", savePayment},
                {"saveTemplate", saveTemplate},
                {"savePayee", savePayee}
            };

            await client.PostAsync($"payments/{typeof(T).Name}/create", true, null, queryParams, payment);
        }

        /// <summary>
        /// Gets payment by id and type.
        /// </summary>
        /// <typeparam name="T">Payment type</typeparam>
        /// <param name="docId">The payment id.</param>
        /// <returns></returns>
        public T GetPayment<T>(Guid docId) where T : Payment, new()
        {
            // T picks the route and the model to deserialize into, so it must match the stored
            // payment type.
            return client.Get<T>($"payments/{typeof(T).Name}/{docId}/details", true);
        }

        /// <summary>
        /// Asynchronous method of GetPayment.
        /// </summary>
        /// <typeparam name="T">Payment type</typeparam>
        /// <param name="docId">The payment id.</param>
        /// <returns></returns>
        public async Task<T> GetPaymentAsync<T>(Guid docId) where T : Payment, new()
        {
            return await client.GetAsync<T>($"payments/{typeof(T).Name}/{docId}/details", true);
        }


        /// <summary>
        /// Updates the payment.
        /// </summary>
        /// <typeparam name="T">Payment type</typeparam>
        /// <param name="payment">The payment.</param>
        /// <param name="ignoreWarnings">if set to true if all warnings should be ignored.</param>
        public void UpdatePayment<T>(T payment, bool ignoreWarnings = false) where T : Payment
        {
            var queryParams = new Dictionary<string, object>
            {
                {"forceUpdate", ignoreWarnings}
            };

            // The payment's own TimeStamp is sent back, so it must be the one from the last read;
            // a null TimeStamp throws here.
            var headers = new Dictionary<string, string>()
            {
                {"X-TimeStamp", Convert.ToBase64String(payment.TimeStamp) }
            };
            // The route segment comes from payment.DocId, so that property must hold the id of an
            // existing payment.
            client.Post($"payments/{typeof(T).Name}/{payment.DocId}/update", true, null, queryParams, payment, headers);
        }

        /// <summary>
        /// Asynchronous method of UpdatePayment.
        /// </summary>
        /// <typeparam name="T">Payment type</typeparam>
        /// <param name="payment">The payment.</param>
        /// <param name="ignoreWarnings">if set to true if all warnings should be ignored.</param>
        public async Task UpdatePaymentAsync<T>(T payment, bool ignoreWarnings = false) where T : Payment
        {
            var queryParams = new Dictionary<string, object>
            {
                {"forceUpdate", ignoreWarnings}
            };

            var headers = new Dictionary<string, string>()
            {
                {"X-TimeStamp", Convert.ToBase64String(payment.TimeStamp) }
            };
            await client.PostAsync($"payments/{typeof(T).Name}/{payment.DocId}/update", true, null, queryParams, payment, headers);
        }

        /// <summary>
        /// Removes the payment.
        /// </summary>
        /// <param name="id">The payment id.</param>
        /// <param name="timestamp">The timestamp.</param>
        public void RemovePayment(Guid id, byte[] timestamp)
        {
            // Single delete requires the current timestamp in the header.
            var headers = new Dictionary<string, string>()
            {
                {"X-TimeStamp", Convert.ToBase64String(timestamp) }
            };

            client.Post($"payments/{id}/delete", true, null, null, null, headers);
        }

        /// <summary>
        /// Asynchronous method of RemovePayment.
        /// </summary>
        /// <param name="id">The payment id.</param>
        /// <param name="timestamp">The timestamp.</param>
        /// <returns>Task</returns>
        public async Task RemovePaymentAsync(Guid id, byte[] timestamp)
        {
            var headers = new Dictionary<string, string>()
            {
                {"X-TimeStamp", Convert.ToBase64String(timestamp) }
            };

            await client.PostAsync($"payments/{id}/delete", true, null, null, null, headers);
        }

        /// <summary>
        /// Removes the payments.
        /// </summary>
        /// <param name="ids">The payment ids.</param>
        public void RemovePayments(List<Guid> ids)
        {
            // Group delete sends only the ids, with no timestamps.
            client.Post("payments/groupdelete", true, null, null, ids);
        }

        /// <summary>
        /// Asynchronous method of RemovePayments.
        /// </summary>
        /// <param name="ids">The payment ids.</param>
        /// <returns></returns>
        public async Task RemovePaymentsAsync(List<Guid> ids)
        {
            await client.PostAsync("payments/groupdelete", true, null, null, ids);
        }


        /// <summary>Gets the payment links.</summary>
        /// <param name="id">Payment ID.</param>
        /// <returns></returns>
        public List<Link> GetPaymentLinks(Guid id)
        {
            return client.Get<List<Link>>($"payments/{id}/links", true);
        }

        /// <summary>
        /// Asynchronous method of GetPaymentLinks.
        /// </summary>
        /// <param name="id">Payment ID.</param>
        /// <returns></returns>
        public async Task<List<Link>> GetPaymentLinksAsync(Guid id)
        {
            return await client.GetAsync<List<Link>>($"payments/{id}/links", true);
        }

        /// <summary>Gets the usable payment types.</summary>
        /// <param name="accountNo">The account no. Used to filter usable payment types.</param>
        /// <returns></returns>
        public List<PaymentType> GetPaymentTypes(string accountNo = null)
        {
            var queryParams = new Dictionary<string, object>
            {
                { "accountNo", accountNo }
            };
            return client.Get<List<PaymentType>>("payments/usableTypes", true, null, queryParams);
        }

        /// <summary>
        /// Asynchronous method of GetPaymentTypes.
        /// </summary>
        /// <param name="accountNo">The account no. Used to filter usable payment types.</param>
        /// <returns></returns>
        public async Task<List<PaymentType>> GetPaymentTypesAsync(string accountNo = null)
        {
            var queryParams = new Dictionary<string, object>
            {
                { "accountNo", accountNo }
            };
            return await client.GetAsync<List<PaymentType>>("payments/usableTypes", true, null, queryParams);
        }

        /// <summary>Gets the payment groups that specified as contract type.</summary>
        /// <returns></returns>
        public List<PaymentGroup> GetPaymentGroups() => client.Get<List<PaymentGroup>>("identity/paymentGroups", true);

        /// <summary>
        /// Asynchronous method of GetPaymentGroups.
        /// </summary>
        /// <returns></returns>
        public async Task<List<PaymentGroup>> GetPaymentGroupsAsync() => await client.GetAsync<List<PaymentGroup>>("v4/identity/paymentGroups", true);

        /// <summary>
        /// Gets the payment configuration.
        /// </summary>
        /// <param name="id">The payment type id.</param>
        /// <returns>Payment config</returns>
        public async Task<PaymentTypeResponse> GetPaymentTypeAsync(Guid id)
        {
            // The id goes in a POST body rather than in the route or the query.
            var queryParams = new PaymentTypeParams
            {
                Id = id
            };
            var result = await client.PostAsync<ResponseResult<PaymentTypeResponse>>("payments/type", true, null, null, queryParams);

            return result.Value;
        }

        /// <summary>
        /// Gets the payment history.
        /// </summary>
        /// <param name="id">The payment id.</param>
        /// <returns>Item list</returns>
        public async Task<List<DocumentHistory>> GetPaymentHistoryAsync(Guid id)
        {
            return await client.GetAsync<List<DocumentHistory>>($"payments/{id}/history", true);
        }

        /// <summary>
        /// Gets the required signatures for payment.
        /// </summary>
        /// <param name="id">The payment id.</param>
        /// <returns>Item list</returns>
        public async Task<List<RequiredSignaturesGroup>> GetRequiredSignaturesForPaymentAsync(Guid id)
        {
            return await client.GetAsync<List<RequiredSignaturesGroup>>($"payments/{id}/requiredSignatures", true);
        }

        /// <summary>
        /// Gets the signable documents asynchronous.
        /// </summary>
        /// <returns>Item list</returns>
        public async Task<List<DocumentListItem>> GetSignableDocumentsAsync()
        {
            // This calls the same route as GetDocumentsUserCanSignAsync.
            return await client.GetAsync<List<DocumentListItem>>($"documentsUserCanSign", true);
        }

        /// <summary>
        /// Gets the signature options asynchronous method.
        /// </summary>
        /// <param name="documentIds">The document ids.</param>
        /// <returns>Challenge result object</returns>
        public async Task<Challenge> GetDocumentsSignatureOptionsAsync(List<Guid> documentIds)
        {
            return await client.PostAsync<Challenge>("documentsUserCanSign/signatureoptions", true, null, null, documentIds);
        }

        /// <summary>
        /// Signs the documents asynchronous method.
        /// </summary>
        /// <param name="documentIds">The document ids.</param>
        /// <param name="securityProviderChallenge">The security provider challenge.</param>
        /// <param name="securityProviderResponse">The security provider response.</param>
        /// <returns>message</returns>
        public async Task<string> SignDocumentsAsync(List<Guid> documentIds, string securityProviderChallenge = null,
            string securityProviderResponse = null)
        {
            var headers = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(securityProviderChallenge))
            {
                headers["X-Challenge"] = securityProviderChallenge;
            }

            if (!string.IsNullOrEmpty(securityProviderResponse))
            {
                headers["X-Token"] = securityProviderResponse;
            }
            // This follows the pattern of SignPaymentsAsync but posts to the documentsUserCanSign
            // route.
            return (await client.PostAsync<ResponseResult<object>>("documentsUserCanSign/groupsign", true, null, null, documentIds, headers)).Message;
        }

        /// <summary>
        /// Sends the push notifications for document signatures asynchronous.
        /// </summary>
        /// <param name="documentIds">The document ids.</param>
        /// <returns></returns>
        public async Task SendPushNotificationForDocumentSignAsync(List<Guid> documentIds)
        {
            var pushSignatures = new PushNotificationForDocumentSignParams
            {
                DocumentIds = documentIds
            };
            await client.PostAsync<object>("notifications/send-document-sign-push", true, null, null, pushSignatures);
        }

        /// <summary>
        /// Send any document to edit
        /// </summary>
        /// <param name="documentId">Document id</param>
        public async Task SendToEditAsync(Guid documentId)
        {
            // The bare Guid is posted as the body, with no wrapper object.
            await client.PostAsync<object>(path: "document/sendToEdit", 
                                           requireAuthorization: true, 
                                           postBody: documentId);
        }
    }
}
