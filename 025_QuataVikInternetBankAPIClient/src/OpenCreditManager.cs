/*
 * Wraps the open-credit application endpoints under "applications/oc". Methods that change an
 * existing application send three things: the application (or a parameter model) as the body, a
 * "forceUpdate" query flag, and an "X-TimeStamp" header holding the Base64 text of the timestamp
 * bytes. Calculation and lookup methods post a small dictionary body and return only the Value of
 * the ResponseResult wrapper. No state is kept here beyond the inherited client.
 */
using QuataVik.InternetBank.APIClient.Core;
using QuataVik.InternetBank.Web.API.Common;
using QuataVik.InternetBank.Web.API.Common.Models;
using QuataVik.OnlineBanking.Common.Enums;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace QuataVik.InternetBank.APIClient
{
    public class OpenCreditManager : BaseManager
    {
        internal OpenCreditManager(Client client) : base(client)
        {
        }

        public async Task<List<OpenCreditType>> GetTemplatesOCAsync()
        {
            var response = await client.GetAsync<ResponseResult<List<OpenCreditType>>>("applications/oc/templates");
            return response.Value;
        }

        /// <summary>
        /// The header is built from openCreditApplication.TimeStamp before any request, so a null
        /// application or timestamp throws here and nothing is sent; 8 timestamp bytes become a
        /// 12-character Base64 string ending in one "=".
        /// </summary>
        public async Task<List<Link>> CheckCreditActualPercentAsync(Guid id, OC openCreditApplication, bool forceUpdate)
        {
            // nameof yields the key "forceUpdate", so renaming the parameter would also rename the
            // query key sent to the server.
            var queryParams = new Dictionary<string, object>
            {
                { nameof(forceUpdate), forceUpdate }
            };

            var headers = new Dictionary<string, string>
            {
                { "X-TimeStamp", Convert.ToBase64String(openCreditApplication.TimeStamp) }
            };

            return await client.PostAsync<List<Link>>($"applications/oc/{id}/checkActualPercent", true, null, queryParams, openCreditApplication, headers);
        }

        /// <summary>
        /// Takes the timestamp bytes directly instead of from an OC object, and sends no query
        /// parameters, only the model and the header.
        /// </summary>
        public async Task<List<Link>> CheckCreditActualPercentAndAmountsAsync(Guid id, byte[] timeStamp, CheckActualPercentAndAmountsParams model)
        {
            var headers = new Dictionary<string, string>
            {
                { "X-TimeStamp", Convert.ToBase64String(timeStamp) }
            };

            return await client.PostAsync<List<Link>>($"applications/oc/{id}/checkActualPercentAndAmounts", true, null, null, model, headers);
        }

        /// <summary>
        /// Same request shape as CheckCreditActualPercentAsync, with the forceUpdate flag, the
        /// Base64 timestamp header and the application as body; only the path segment differs.
        /// </summary>
        public async Task<List<Link>> SetConditionsAsync(Guid id, OC openCreditApplication, bool forceUpdate)
        {
            var queryParams = new Dictionary<string, object> { { nameof(forceUpdate), forceUpdate } };
            var headers = new Dictionary<string, string> { { "X-TimeStamp", Convert.ToBase64String(openCreditApplication.TimeStamp) } };
            return await client.PostAsync<List<Link>>($"applications/oc/{id}/setConditions", true, null, queryParams, openCreditApplication, headers);
        }

        /// <summary>
        /// The body is a dictionary keyed "DocumentId" and "Duration", and only the Value of the
        /// returned ResponseResult is handed back.
        /// </summary>
        public async Task<CalculatedAmountResponse> CalculateMaxAmountAsync(Guid documentId, Duration duration)
        {
            var body = new Dictionary<string, object> { { "DocumentId", documentId }, { "Duration", duration } };
            var response = await client.PostAsync<ResponseResult<CalculatedAmountResponse>>("applications/oc/calculateMaxAmount", postBody: body);
            return response.Value;
        }

        /// <summary>
        /// Same as CalculateMaxAmountAsync with an extra "Amount" entry carrying the requested sum.
        /// </summary>
        public async Task<CalculatedMonthlyAmountResponse> CalculateMonthlyAmountAsync(Guid documentId, decimal amount, Duration duration)
        {
            var body = new Dictionary<string, object> { { "DocumentId", documentId }, { "Duration", duration }, { "Amount", amount } };
            var response = await client.PostAsync<ResponseResult<CalculatedMonthlyAmountResponse>>("applications/oc/calculateMonthlyAmount", postBody: body);
            return response.Value;
        }

        /// <summary>
        /// The caller supplies the whole path, which is passed on unchanged, so no
        /// "applications/oc" prefix is added here.
        /// </summary>
        public async Task<OpenCreditFile> GetFilesAsync(string url)
        {
            var response = await client.GetAsync<ResponseResult<OpenCreditFile>>(url);
            return response.Value;
        }

        public async Task RejectLoanApplicationAsync(Guid id)
        {
            await client.PostAsync($"applications/oc/{id}/reject");
        }

        /// <summary>
        /// Sends the receiver's status and free-text info together in one body and returns the
        /// unwrapped result.
        /// </summary>
        public async Task<OpenCreditApplicationReceiverInfo> GetReceiverInfoAsync(ClientStatus receiverStatus, string receiverInfo)
        {
            var body = new Dictionary<string, object> { { "ReceiverStatus", receiverStatus }, { "ReceiverInfo", receiverInfo } };
            var response = await client.PostAsync<ResponseResult<OpenCreditApplicationReceiverInfo>>("applications/oc/receiverInfo", postBody: body);
            return response.Value;
        }

        /// <summary>
        /// Posts the text under the key "Text" and returns the unwrapped QrData.
        /// </summary>
        public async Task<QrData> GetQrData(string text)
        {
            var body = new Dictionary<string, object> { { "Text", text } };
            var response = await client.PostAsync<ResponseResult<QrData>>("applications/oc/getqr", postBody: body);
            return response.Value;
        }

        /// <summary>
        /// Repeats the forceUpdate, timestamp-header and body pattern of SetConditionsAsync,
        /// posting to "update".
        /// </summary>
        public async Task<List<Link>> UpdateAsync(Guid id, OC openCreditApplication, bool forceUpdate)
        {
            var queryParams = new Dictionary<string, object>
            {
                { nameof(forceUpdate), forceUpdate }
            };

            var headers = new Dictionary<string, string>
            {
                { "X-TimeStamp", Convert.ToBase64String(openCreditApplication.TimeStamp) }
            };

            return await client.PostAsync<List<Link>>($"applications/oc/{id}/update", true, null, queryParams, openCreditApplication, headers);
        }

        /// <summary>
        /// Same pattern again, posting the application to "subjectiveScores".
        /// </summary>
        public async Task<List<Link>> SetSubjectiveScores(Guid id, OC openCreditApplication, bool forceUpdate)
        {
            var queryParams = new Dictionary<string, object>
            {
                { nameof(forceUpdate), forceUpdate }
            };

            var headers = new Dictionary<string, string>
            {
                { "X-TimeStamp", Convert.ToBase64String(openCreditApplication.TimeStamp) }
            };

            return await client.PostAsync<List<Link>>($"applications/oc/{id}/subjectiveScores", true, null, queryParams, openCreditApplication, headers);
        }

        /// <summary>
        /// Fetches the field list with a POST that carries only the path, then unwraps the Value.
        /// </summary>
        public async Task<List<CAField>> GetSubjectiveScoresFields(Guid id)
        {
            var response = await client.PostAsync<ResponseResult<List<CAField>>>($"applications/oc/{id}/getSubjectiveScoresFields");
            return response.Value;
        }
    }
}
