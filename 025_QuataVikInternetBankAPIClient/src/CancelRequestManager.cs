/*
 * Wraps the cancel-request endpoints of the internet bank API and sends every call through the
 * client inherited from BaseManager. Each operation has a blocking form and an awaitable form, and
 * both build the same path, parameters and headers. Callers can fetch a prefilled request for a
 * target document, create or update it, and read lists or details. They can also ask for signature
 * options for a set of ids, sign one request or many, and delete one or many. Update, single sign
 * and single delete send the request's timestamp bytes base64-encoded in an X-TimeStamp header, so
 * the caller needs the TimeStamp of a request read earlier.
 */
using QuataVik.InternetBank.APIClient.Core;
using QuataVik.InternetBank.Web.API.Common;
using QuataVik.InternetBank.Web.API.Common.Models;
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.APIClient
{
    public class CancelRequestManager : BaseManager
    {
        /// <summary>
        /// Internal, so instances can only be made by code in this assembly that already holds a
        /// Client.
        /// </summary>
        internal CancelRequestManager(Client client) : base(client) { } 

        #region Cancel Requests

        /// <summary>
        /// The Guid here is the id of the document to be cancelled, not of a cancel request. The
        /// returned object is the same type CreateCancelRequest takes as its body.
        /// </summary>
        public CancelRequest GetNewCancelRequest(Guid targetId)
        {
            return client.Get<CancelRequest>($"cancelRequests/{targetId}/create");
        }

        public async Task<CancelRequest> GetNewCancelRequestAsync(Guid targetId)
        {
            return await client.GetAsync<CancelRequest>($"cancelRequests/{targetId}/create");
        }

        public void CreateCancelRequest(CancelRequest cancelRequest, bool ignoreWarnings = false)
        {
            // ignoreWarnings is sent under the name forceUpdate, and the default false is still
            // sent, not left out.
            var parameters = new Dictionary<string, object>
            {
                {"forceUpdate", ignoreWarnings }
            };
            // The request object is the body and no headers are passed; update, by contrast, also
            // sends the timestamp.
            client.Post("cancelRequests/create", true, null, parameters, cancelRequest);
        }

        public async Task CreateCancelRequestAsync(CancelRequest cancelRequest, bool ignoreWarnings = false)
        {
            var parameters = new Dictionary<string, object>
            {
                {"forceUpdate", ignoreWarnings }
            };
            await client.PostAsync("cancelRequests/create", true, null, parameters, cancelRequest);
        }

        public List<CancelRequest> GetCancelRequests(DateTime? dateFrom = null, DateTime? dateTo = null, string number = null, DocumentState state = DocumentState.NotSet)
        {

            // Every entry is added even when its argument is null or NotSet. Period is always
            // Custom, paired with the caller's DateFrom and DateTo, which may both be null.
            var parameters = new Dictionary<string, object>
            {
                {"Number", number },
                {"DateFrom",dateFrom },
                {"DateTo",dateTo },
                {"Period",Period.Custom },
                {"State",state }
            };
            return client.Get<List<CancelRequest>>("cancelRequests", true, null, parameters);
        }


        public async Task<List<CancelRequest>> GetCancelRequestsAsync(DateTime? dateFrom = null, DateTime? dateTo = null, string number = null, DocumentState state = DocumentState.NotSet)
        {

            // Builds the same filter dictionary as GetCancelRequests, with Period again fixed to
            // Custom.
            var parameters = new Dictionary<string, object>
            {
                {"Number", number },
                {"DateFrom",dateFrom },
                {"DateTo",dateTo },
                {"Period",Period.Custom },
                {"State",state }
            };
            return await client.GetAsync<List<CancelRequest>>("cancelRequests", true, null, parameters);
        }

        /// <summary>
        /// Reads one request by its own id, unlike GetNewCancelRequest, whose Guid names the target
        /// document.
        /// </summary>
        public CancelRequest GetCancelRequest(Guid id)
        {
            return client.Get<CancelRequest>($"cancelRequests/{id}/details");
        }

        public async Task<CancelRequest> GetCancelRequestAsync(Guid id)
        {
            return await client.GetAsync<CancelRequest>($"cancelRequests/{id}/details");
        }

        public void UpdateCancelRequest(CancelRequest cancelRequest, bool ignoreWarnings = false)
        {
            var parameters = new Dictionary<string, object>
            {
                {"forceUpdate", ignoreWarnings }
            };
            // TimeStamp must not be null, because Convert.ToBase64String throws
            // ArgumentNullException on null. For example, the bytes {1, 2, 3} become the header
            // value "AQID".
            var headers = new Dictionary<string, string>
            {
                {"X-TimeStamp", Convert.ToBase64String(cancelRequest.TimeStamp) }
            };
            // The path takes DocId from the same object that forms the body, so the id in the path
            // and the posted request always match.
            client.Post($"cancelRequests/{cancelRequest.DocId}/update", true, null, parameters, cancelRequest, headers);
        }


        public async Task UpdateCancelRequestAsync(CancelRequest cancelRequest, bool ignoreWarnings = false)
        {
            var parameters = new Dictionary<string, object>
            {
                {"forceUpdate", ignoreWarnings }
            };
            // Same header rule as UpdateCancelRequest: a null TimeStamp throws before anything is
            // posted.
            var headers = new Dictionary<string, string>
            {
                {"X-TimeStamp", Convert.ToBase64String(cancelRequest.TimeStamp) }
            };
            await client.PostAsync($"cancelRequests/{cancelRequest.DocId}/update", true, null, parameters, cancelRequest, headers);
        }


        public Challenge GetSignatureOptions(List<Guid> cancelRequestIds)
        {
            // The list of ids is the whole body; no parameters or headers are sent.
            return client.Post<Challenge>("cancelRequests/signatureoptions", true, null, null, cancelRequestIds);
        }

        public async Task<Challenge> GetSignatureOptionsAsync(List<Guid> cancelRequestIds)
        {
            return await client.PostAsync<Challenge>("cancelRequests/signatureoptions", true, null, null, cancelRequestIds);
        }

        public void SignCancelRequest(Guid cancelRequestId, byte[] timestamp, UserSignatureMode userSignatureMode = UserSignatureMode.NotSet, string securityProviderChallenge = null, string securityProviderResponse = null)
        {
            // A header is added only for a non-empty value, so null and "" both leave out
            // X-Challenge or X-Token. X-TimeStamp is always set and throws on a null timestamp.
            var headers = new Dictionary<string, string>();

            if (!string.IsNullOrEmpty(securityProviderChallenge))
                headers["X-Challenge"] = securityProviderChallenge;

            if (!string.IsNullOrEmpty(securityProviderResponse))
                headers["X-Token"] = securityProviderResponse;

            headers["X-TimeStamp"] = Convert.ToBase64String(timestamp);

            // userSignatureMode goes as a parameter and is sent as NotSet when the caller gives
            // none. No body is posted.
            var parameters = new Dictionary<string, object>
            {
                { "userSignatureMode", userSignatureMode }
            };
            client.Post($"cancelRequests/{cancelRequestId}/sign", true, null, parameters, null, headers);
        }

        /// <summary>
        /// The awaitable form takes no userSignatureMode and passes a null parameter dictionary, so
        /// it sends no userSignatureMode entry at all.
        /// </summary>
        public async Task SignCancelRequestAsync(Guid cancelRequestId, byte[] timestamp, string securityProviderChallenge = null, string securityProviderResponse = null)
        {
            var headers = new Dictionary<string, string>();

            if (!string.IsNullOrEmpty(securityProviderChallenge))
                headers["X-Challenge"] = securityProviderChallenge;

            if (!string.IsNullOrEmpty(securityProviderResponse))
                headers["X-Token"] = securityProviderResponse;
            headers["X-TimeStamp"] = Convert.ToBase64String(timestamp);
            await client.PostAsync($"cancelRequests/{cancelRequestId}/sign", true, null, null, null, headers);
        }

        public void SignCancelRequests(List<Guid> cancelRequestId, string securityProviderChallenge = null, string securityProviderResponse = null)
        {
            // Group signing posts the id list as the body and sends no X-TimeStamp, unlike the
            // single-request sign above.
            var headers = new Dictionary<string, string>();

            if (!string.IsNullOrEmpty(securityProviderChallenge))
                headers["X-Challenge"] = securityProviderChallenge;

            if (!string.IsNullOrEmpty(securityProviderResponse))
                headers["X-Token"] = securityProviderResponse;

            client.Post("cancelRequests/groupsign", true, null, null, cancelRequestId, headers);
        }

        public async Task SignCancelRequestsAsync(List<Guid> cancelRequestId, string securityProviderChallenge = null, string securityProviderResponse = null)
        {
            var headers = new Dictionary<string, string>();

            if (!string.IsNullOrEmpty(securityProviderChallenge))
                headers["X-Challenge"] = securityProviderChallenge;

            if (!string.IsNullOrEmpty(securityProviderResponse))
                headers["X-Token"] = securityProviderResponse;

            await client.PostAsync("cancelRequests/groupsign", true, null, null, cancelRequestId, headers);
        }


        public void RemoveCancelRequest(Guid id, byte[] timestamp)
        {
            // Deleting one request needs its timestamp, while the group delete below sends only
            // ids.
            var headers = new Dictionary<string, string>
            {
                {"X-TimeStamp", Convert.ToBase64String(timestamp) }
            };
            client.Post($"cancelRequests/{id}/delete", true, null, null, null, headers);
        }

        public async Task RemoveCancelRequestAsync(Guid id, byte[] timestamp)
        {
            var headers = new Dictionary<string, string>
            {
                {"X-TimeStamp", Convert.ToBase64String(timestamp) }
            };
            await client.PostAsync($"cancelRequests/{id}/delete", true, null, null, null, headers);
        }

        public void RemoveCancelRequests(List<Guid> ids)
        {
            // The id list is the whole body; no timestamps or headers are sent for any item.
            client.Post("cancelRequests/groupdelete", true, null, null, ids);
        }

        public async Task RemoveCancelRequestsAsync(List<Guid> ids)
        {
            await client.PostAsync("cancelRequests/groupdelete", true, null, null, ids);
        }

        #endregion
    }
}
