/*
 * Sends tax-document requests to the server's TaxService controller, always as HTTP POST through
 * the ApiClient given to the constructor. Each async method packs its arguments into a request
 * model, builds the URL from ControllerName plus an action name, and returns the client's task
 * without awaiting it. ImportTaxDocumentsAsync is the exception: it posts the document list itself
 * as the body. Each sync method runs its async twin through AsyncHelper.RunSync and passes no
 * cancellation token. The only state is that one client, so every call in an instance goes through
 * the same client.
 */
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.ASReport;
using QuataVik.SME.Common.Models.Documents;
using System.Net.Http;

namespace QuataVik.SME.Client
{
    public class TaxServiceRoutes
    {
        /// <summary>
        /// Protected, so derived classes that override ControllerName can reach the same client.
        /// </summary>
        protected readonly ApiClient _client;
        public TaxServiceRoutes( ApiClient client)
        {
            _client = client;
        }

        /// <summary>
        /// Route segment placed between "/api/" and each action name. A derived class may override
        /// it; returning "TaxV2", for example, would send MapTaxDocuments to
        /// /api/TaxV2/MapTaxDocuments.
        /// </summary>
        protected virtual string ControllerName => "TaxService";

        public System.Threading.Tasks.Task<QuataVik.SME.Common.Models.TaxServiceResponse> MapTaxDocumentsAsync(System.Collections.Generic.List<QuataVik.SME.Common.Models.Documents.TaxDocument> taxDocuments, System.DateTime minDate, System.DateTime maxDate, bool assignTaxInvNumToDocNum, System.Threading.CancellationToken cancellationToken = default)
        {
            // minDate and maxDate go into the body unchanged, and no check here makes minDate
            // precede maxDate.
            QuataVik.SME.Common.Models.TaxServiceTaxDocumentsRequest taxServiceTaxDocumentsRequest = new QuataVik.SME.Common.Models.TaxServiceTaxDocumentsRequest()
            {
                TaxDocuments = taxDocuments,
                MinDate = minDate,
                MaxDate = maxDate,
                AssignTaxInvNumToDocNum = assignTaxInvNumToDocNum
            };

            System.Text.StringBuilder urlBuilder = _client.CreateURLBuilder($"/api/{ControllerName}/MapTaxDocuments");
            // The request model is the POST body, and the reply is deserialized as a
            // TaxServiceResponse.
            return _client.ExecuteAsync<TaxServiceResponse>(HttpMethod.Post, urlBuilder.ToString(), cancellationToken, taxServiceTaxDocumentsRequest);
        }

        public TaxServiceResponse MapTaxDocuments(System.Collections.Generic.List<QuataVik.SME.Common.Models.Documents.TaxDocument> taxDocuments, System.DateTime minDate, System.DateTime maxDate, bool assignTaxInvNumToDocNum)
        {
            // No cancellation token reaches the async call, so this blocking form cannot be
            // cancelled from the caller.
            return AsyncHelper.RunSync(async () => await MapTaxDocumentsAsync(taxDocuments, minDate, maxDate, assignTaxInvNumToDocNum));
        }

        public System.Threading.Tasks.Task<QuataVik.SME.Common.Models.ASReport.TaxDocumentRepRow> AssignTaxDocumentDataAsync(
            System.Guid isn, 
            string taxSeriaNumber, 
            System.Nullable<System.DateOnly> submitDate, 
            decimal total = 0, 
            bool assignTaxNumToDocNum = false, 
            short docType = 0, 
            System.Threading.CancellationToken cancellationToken = default)
        {
            // Omitted optional arguments go into the body with their defaults: Total 0, DocType 0
            // and AssignTaxNumToDocNum false. submitDate may be null.
            QuataVik.SME.Common.Models.TaxServiceUpdateDataRequest taxServiceUpdateDataRequest = new QuataVik.SME.Common.Models.TaxServiceUpdateDataRequest()
            {
                ISN = isn,
                TaxSerialNumber = taxSeriaNumber,
                SubmitDate = submitDate,
                Total = total,
                DocType = docType,
                AssignTaxNumToDocNum = assignTaxNumToDocNum
            };

            System.Text.StringBuilder urlBuilder = _client.CreateURLBuilder($"/api/{ControllerName}/AssignTaxDocumentData");
            // The reply is a single report row rather than the TaxServiceResponse the mapping
            // actions return.
            return _client.ExecuteAsync<TaxDocumentRepRow>(HttpMethod.Post, urlBuilder.ToString(), cancellationToken, taxServiceUpdateDataRequest);
        }

        public TaxDocumentRepRow AssignTaxDocumentData(System.Guid isn, string taxSeriaNumber, System.Nullable<System.DateOnly> submitDate, decimal total = 0, bool assignTaxNumToDocNum = false, short docType = 0)
        {
            return AsyncHelper.RunSync(async () => await AssignTaxDocumentDataAsync(isn, taxSeriaNumber, submitDate, total, assignTaxNumToDocNum, docType));
        }

        public System.Threading.Tasks.Task<QuataVik.SME.Common.Models.TaxServiceResponse> FindMTMoveDocumentsAsync(
            System.Collections.Generic.List<QuataVik.SME.Common.Models.ASReport.AccDoc> accDocs, 
            bool assignTaxInvNumToDocNum, 
            System.Threading.CancellationToken cancellationToken = default)
        {
            // The caller's assignTaxInvNumToDocNum flag is stored in the field
            // AssignMTMoveInvNums, so the parameter name and the request field differ here.
            QuataVik.SME.Common.Models.TaxServiceAccDocsRequest taxServiceAccDocsRequest = new QuataVik.SME.Common.Models.TaxServiceAccDocsRequest()
            {
                AccDocs = accDocs,
                AssignMTMoveInvNums = assignTaxInvNumToDocNum
            };

            System.Text.StringBuilder urlBuilder = _client.CreateURLBuilder($"/api/{ControllerName}/FindMTMoveDocuments");
            return _client.ExecuteAsync<TaxServiceResponse>(HttpMethod.Post, urlBuilder.ToString(), cancellationToken, taxServiceAccDocsRequest);
        }

        public TaxServiceResponse FindMTMoveDocuments(System.Collections.Generic.List<QuataVik.SME.Common.Models.ASReport.AccDoc> accDocs, bool assignTaxInvNumToDocNum)
        {
            return AsyncHelper.RunSync(async () => await FindMTMoveDocumentsAsync(accDocs, assignTaxInvNumToDocNum));
        }

        public System.Threading.Tasks.Task<QuataVik.SME.Common.Models.TaxServiceResponse> MapReceivedTaxDocumentsAsync(System.Collections.Generic.List<QuataVik.SME.Common.Models.Documents.TaxDocument> taxDocuments, System.Threading.CancellationToken cancellationToken = default)
        {
            // Only TaxDocuments is set, so MinDate, MaxDate and AssignTaxInvNumToDocNum are left
            // unset in this request, unlike in MapTaxDocumentsAsync.
            QuataVik.SME.Common.Models.TaxServiceTaxDocumentsRequest taxServiceTaxDocumentsRequest = new QuataVik.SME.Common.Models.TaxServiceTaxDocumentsRequest()
            {
                TaxDocuments = taxDocuments
            };

            System.Text.StringBuilder urlBuilder = _client.CreateURLBuilder($"/api/{ControllerName}/MapReceivedTaxDocuments");
            return _client.ExecuteAsync<TaxServiceResponse>(HttpMethod.Post, urlBuilder.ToString(), cancellationToken, taxServiceTaxDocumentsRequest);
        }

        public TaxServiceResponse MapReceivedTaxDocuments(System.Collections.Generic.List<QuataVik.SME.Common.Models.Documents.TaxDocument> taxDocuments)
        {
            return AsyncHelper.RunSync(async () => await MapReceivedTaxDocumentsAsync(taxDocuments));
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<QuataVik.SME.Common.Models.ASReport.TaxDocumentRepRow>> ImportTaxDocumentsAsync(
            System.Collections.Generic.List<QuataVik.SME.Common.Models.Documents.TaxDocument> taxDocuments, 
            System.Threading.CancellationToken cancellationToken = default)
        {
            System.Text.StringBuilder urlBuilder = _client.CreateURLBuilder($"/api/{ControllerName}/ImportTaxDocuments");
            // No request wrapper is built: the document list itself is the POST body, and the
            // reply is read as a list of report rows.
            return _client.ExecuteAsync<System.Collections.Generic.List<QuataVik.SME.Common.Models.ASReport.TaxDocumentRepRow>>(HttpMethod.Post, urlBuilder.ToString(), cancellationToken, taxDocuments);
        }

        public System.Collections.Generic.List<QuataVik.SME.Common.Models.ASReport.TaxDocumentRepRow> ImportTaxDocuments(System.Collections.Generic.List<QuataVik.SME.Common.Models.Documents.TaxDocument> taxDocuments)
        {
            return AsyncHelper.RunSync(async () => await ImportTaxDocumentsAsync(taxDocuments));
        }

        public System.Threading.Tasks.Task<System.Nullable<System.Guid>> GetProductTaxISNAsync(
            System.Nullable<System.Guid> docISN, 
            int itemId, 
            int rowId = -1, 
            string operation = null, 
            System.Threading.CancellationToken cancellationToken = default)
        {
            // When the caller omits them, rowId is sent as -1 and operation as null. Both go into
            // the model exactly as given.
            QuataVik.SME.Common.Models.TaxProductRequestModel taxProductRequestModel = new QuataVik.SME.Common.Models.TaxProductRequestModel()
            {
                DocISN = docISN,
                RowId = rowId,
                ItemId = itemId,
                Operation = operation
            };

            System.Text.StringBuilder urlBuilder = _client.CreateURLBuilder($"/api/{ControllerName}/GetProductTaxISN");
            // The response type is a nullable Guid, so callers must handle a null result as well
            // as a value.
            return _client.ExecuteAsync<System.Nullable<System.Guid>>(HttpMethod.Post, urlBuilder.ToString(), cancellationToken, taxProductRequestModel);
        }

        public System.Nullable<System.Guid> GetProductTaxISN(System.Nullable<System.Guid> docISN, int itemId, int rowId = -1, string operation = null)
        {
            return AsyncHelper.RunSync(async () => await GetProductTaxISNAsync(docISN, itemId, rowId, operation));
        }
    }
}
