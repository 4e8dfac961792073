/*
 * Wraps the tax service's "/api/acc-doc-services" endpoints for one document type. It can fetch
 * documents by id or serial number, fetch their items, item counts and remainders, create, edit
 * and remove drafts and their items, and export documents to XML. Every remote call goes through
 * the shared TaxServiceClient: each method builds a URL from the fixed prefix plus an endpoint
 * segment and POSTs either a small anonymous object or the model itself. Each public async method
 * has a synchronous twin that blocks on it through AsyncHelper.RunSync and passes no cancellation
 * token. CreateDraftAsync is the main path: it validates and normalises the document, may look up
 * an existing copy to choose between edit and create, and turns a failed create into a message
 * naming the conflicting document.
 */
using QuataVik.TaxService.Enums;
using QuataVik.TaxService.Extensions;
using QuataVik.TaxService.Models;
using QuataVik.TaxService.Models.AccDocs;
using QuataVik.TaxService.Models.XML;
using IdentityType = QuataVik.TaxService.Enums.IdentityType;
using SocialCostType = QuataVik.TaxService.Enums.SocialCostType;

namespace QuataVik.TaxService.Client
{
    public class AccDocServicesClient
    {
        /// <summary>
        /// Shared transport supplied by the owner. Every request in this class is built and sent
        /// through it, so base address and other request settings come from there.
        /// </summary>
        private readonly TaxServiceClient client;

        private const string apiUrl = "/api/acc-doc-services";

        /// <summary>
        /// Internal, so instances are only created inside this assembly, around an existing
        /// TaxServiceClient.
        /// </summary>
        internal AccDocServicesClient(TaxServiceClient client)
        {
            this.client = client;
        }

        /// <summary>
        /// Fetches the document header, then fetches its items in a second request only when
        /// loadItems is set and a header came back. A missing document returns null if
        /// throwException is false and throws an ApiException otherwise.
        /// </summary>
        public async Task<AccDocServices> GetAsync(Guid id, bool loadItems = false, bool throwException = true, CancellationToken cancellationToken = default)
        {
            var requestModel = new { id };
            var url = client.CreateURLBuilder($"{apiUrl}/acc-doc-services-by-id");
            var doc = await client.ExecuteAsync<AccDocServices>(HttpMethod.Post, url.ToString(), cancellationToken, requestModel);
            // Items are requested with the caller's id rather than doc.Id. The null check skips
            // the second request for a missing document.
            if (loadItems && doc != null)
                doc.Items = await this.GetProductsListAsync(id, cancellationToken);
            if (doc == null && throwException)
                throw new ApiException(string.Format(Resources.Get(ResourceKey.DocNotExistWithId), id));
            return doc;
        }

        public AccDocServices Get(Guid id, bool loadItems = false, bool throwException = true)
        {
            return AsyncHelper
                .RunSync(async () => await this.GetAsync(id, loadItems, throwException));
        }

        /// <summary>
        /// The document id is sent under the name invoiceId; both GetAsync overloads pass a
        /// document id here.
        /// </summary>
        public Task<List<AccDocServices.Item>> GetProductsListAsync(Guid invoiceId, CancellationToken cancellationToken = default)
        {

            var requestModel = new { invoiceId };
            var url = client.CreateURLBuilder($"{apiUrl}/acc-doc-services-product-by-invoice-id");
            return client.ExecuteAsync<List<AccDocServices.Item>>(HttpMethod.Post, url.ToString(), cancellationToken, requestModel);
        }

        public List<AccDocServices.Item> GetProductsList(Guid invoiceId)
        {
            return AsyncHelper
                .RunSync(async () => await this.GetProductsListAsync(invoiceId));
        }

        /// <summary>
        /// The result is typed as object, so the deserialised response reaches the caller without a
        /// fixed type.
        /// </summary>
        public Task<object> GetProductCountAsync(Guid invoiceId, CancellationToken cancellationToken = default)
        {
            var requestModel = new { invoiceId };
            var url = client.CreateURLBuilder($"{apiUrl}/acc-doc-services-product-count-by-invoice-id");
            return client.ExecuteAsync<object>(HttpMethod.Post, url.ToString(), cancellationToken, requestModel);
        }

        public object GetProductCount(Guid invoiceId)
        {
            return AsyncHelper
                .RunSync(async () => await this.GetProductCountAsync(invoiceId));
        }

        #region Document Services 

        /// <summary>
        /// Same flow as the id overload, keyed by serial number. Because the caller has no id,
        /// items are loaded with doc.Id taken from the returned header.
        /// </summary>
        public async Task<AccDocServices> GetAsync(string serialNumber, bool loadItems = false, bool throwException = true, CancellationToken cancellationToken = default)
        {
            var requestModel = new { serialNumber };
            var url = client.CreateURLBuilder($"{apiUrl}/acc-doc-services-by-serial-no");
            var doc = await client.ExecuteAsync<AccDocServices>(HttpMethod.Post, url.ToString(), cancellationToken, requestModel);
            
            if (loadItems && doc != null)
            {
                doc.Items = await this.GetProductsListAsync(doc.Id, cancellationToken);
            }

            if (doc == null && throwException)
                throw new ApiException(string.Format(Resources.Get(ResourceKey.DocNotExistWithSerialNumber), serialNumber));

            return doc;
        }

        public AccDocServices Get(string serialNumber, bool loadItems = false, bool throwException = true)
        {
            return AsyncHelper
                .RunSync(async () => await this.GetAsync(serialNumber, loadItems, throwException));
        }

        /// <summary>
        /// Mutates the caller's object: after validation, Source is set to API before any request
        /// is sent, so both the edit path and the create path send the API source.
        /// </summary>
        public async Task CreateDraftAsync(AccDocServices doc, bool rewrite = false, CancellationToken cancellationToken = default)
        {
            ModelFieldValidator.Validate(doc);
            doc.Source = Source.API;

            // For an insuring employer, every buyer identity field is cleared and the social cost
            // type is forced to health insurance, whatever the caller supplied.
            if (doc.InsuringEmployer)
            {
                doc.BuyerHasNoTin = false;
                doc.BuyerIsNatural = false;
                doc.CitizenArmenia = false;
                doc.BuyerSsn = "";
                doc.BuyerIdentityType = IdentityType.None;
                doc.BuyerIdentityNo = "";
                doc.SocialCostType = SocialCostType.HealthInsurance;
            }

            // With rewrite, an existing Draft is overwritten through the save-draft endpoint, an
            // existing document in any other status causes an ApiException naming that status, and
            // a missing one is created. Without rewrite, the create request is sent directly and
            // any conflict is left to the helper's error handling.
            if (rewrite)
            {
                // throwException is false so a missing document comes back as null instead of
                // ending the rewrite check.
                var existDoc = await this.GetAsync(doc.Id, throwException: false, cancellationToken: cancellationToken);
                if (existDoc != null)
                {
                    if (existDoc.Status == Status.Draft)
                    {
                        await EditDraftAsync(doc, cancellationToken);
                        return;
                    }
                    throw new ApiException(string.Format(Resources.Get(ResourceKey.InvoiceIsNotEditable), existDoc.Status.GetStatusCaption()));
                }
                else
                {
                    await AccDocServicesCreateDraftAsync(doc, cancellationToken);
                }
            }
            else
            {
                await AccDocServicesCreateDraftAsync(doc, cancellationToken);
            }
        }

        /// <summary>
        /// Sends the create-draft request. If it throws for any reason, looks up a document with
        /// the same id to explain the failure.
        /// </summary>
        private async Task AccDocServicesCreateDraftAsync(AccDocServices doc, CancellationToken cancellationToken = default)
        {
            try
            {
                var url = client.CreateURLBuilder($"{apiUrl}/acc-doc-services-create-draft");
                await client.ExecuteAsync(HttpMethod.Post, url.ToString(), cancellationToken, doc, false);
            }
            catch (Exception)
            {
                // A general document client on the same shared transport, used to find a document
                // with this id whatever its type.
                var docClient = new TaxDocsClient(client);
                var existDoc = await docClient.GetInvoiceAsync(doc.Id, cancellationToken);
                // No document with this id exists, so the original exception is rethrown unchanged
                // with its stack trace.
                if (existDoc == null) throw;
                // Same type already exists: the message uses the new document's delivery date,
                // buyer name and id.
                if (existDoc.AccDocType == AccDocType.AccDocServices)
                    throw new ApiException(string.Format(Resources.Get(ResourceKey.DocAlreadyExistWithDeliveryDateBuyer), doc.DeliveredAt.FormatDDMMYY(), doc.BuyerName, doc.Id));
                // The caption comes from InvoiceType when AccDocType holds its default value, and
                // from AccDocType otherwise.
                var docCaption = existDoc.AccDocType == default
                    ? existDoc.InvoiceType.GetInvoiceCaption()
                    : existDoc.AccDocType.GetAccDocCaption();
                // For a document of another type, the message uses the existing document's
                // delivery date and caption.
                throw new ApiException(string.Format(Resources.Get(ResourceKey.OtherTypeDocAlreadyExist), existDoc.DeliveredAt.Value.FormatDDMMYY(), docCaption, doc.Id));
            }

        }

        public void CreateDraft(AccDocServices doc, bool rewrite = false)
        {
            AsyncHelper
                .RunSync(async () => await this.CreateDraftAsync(doc, rewrite));
        }

        /// <summary>
        /// Sends the whole document. The typed response is awaited but not returned.
        /// </summary>
        public async Task EditDraftAsync(AccDocServices doc, CancellationToken cancellationToken = default)
        {
            var url = client.CreateURLBuilder($"{apiUrl}/acc-doc-services-save-draft");
            await client.ExecuteAsync<AccDocServices>(HttpMethod.Post, url.ToString(), cancellationToken, doc);
        }

        public void EditDraft(AccDocServices doc)
        {
            AsyncHelper
                .RunSync(async () => await this.EditDraftAsync(doc));
        }

        /// <summary>
        /// Returns the request task directly without awaiting it; the response is not exposed.
        /// </summary>
        public Task RemoveDraftAsync(Guid id, CancellationToken cancellationToken = default)
        {
            var requestModel = new { id };
            var url = client.CreateURLBuilder($"{apiUrl}/acc-doc-services-remove-draft");
            return client.ExecuteAsync<AccDocServices>(HttpMethod.Post, url.ToString(), cancellationToken, requestModel);
        }

        public void RemoveDraft(Guid id)
        {
            AsyncHelper
                .RunSync(async () => await this.RemoveDraftAsync(id));
        }

        #endregion

        #region Document Products

        /// <summary>
        /// The item model is posted as is; it must already carry whatever links it to its document.
        /// </summary>
        public Task CreateProductAsync(AccDocServices.Item item, CancellationToken cancellationToken = default)
        {
            var url = client.CreateURLBuilder($"{apiUrl}/acc-doc-services-product-create");
            return client.ExecuteAsync<AccDocServices.Item>(HttpMethod.Post, url.ToString(), cancellationToken, item);
        }

        public void CreateProduct(AccDocServices.Item item)
        {
            AsyncHelper
                .RunSync(async () => await this.CreateProductAsync(item));
        }

        public Task EditProductAsync(AccDocServices.Item item, CancellationToken cancellationToken = default)
        {
            var url = client.CreateURLBuilder($"{apiUrl}/acc-doc-services-product-save");
            return client.ExecuteAsync<AccDocServices.Item>(HttpMethod.Post, url.ToString(), cancellationToken, item);
        }

        public void EditProduct(AccDocServices.Item item)
        {
            AsyncHelper
                .RunSync(async () => await this.EditProductAsync(item));
        }

        /// <summary>
        /// Only the item id is sent.
        /// </summary>
        public Task RemoveProductAsync(Guid id, CancellationToken cancellationToken = default)
        {
            var requestModel = new { id };
            var url = client.CreateURLBuilder($"{apiUrl}/acc-doc-services-product-remove");
            return client.ExecuteAsync<AccDocServices.Item>(HttpMethod.Post, url.ToString(), cancellationToken, requestModel);
        }

        public void RemoveProduct(Guid id)
        {
            AsyncHelper
                .RunSync(async () => await this.RemoveProductAsync(id));
        }

        #endregion

        /// <summary>
        /// Works locally with no server call: converts the model to its XML shape, then writes it
        /// to the file, forwarding the append flag.
        /// </summary>
        public void CreateXMLFile(AccDocServices doc, string fileFullName, bool append = false)
        {
            var xmlDoc = doc.ConvertServiceToXMLAccDoc();
            XMLExport.CreateAccDocXMLFile(xmlDoc, fileFullName, append);
        }

        /// <summary>
        /// List overload; every document is converted before a single write to the file.
        /// </summary>
        public void CreateXMLFile(List<AccDocServices> docs, string fileFullName, bool append = false)
        {
            var xmlDocs = docs.ConvertServiceToXMLAccDoc();
            XMLExport.CreateAccDocXMLFile(xmlDocs, fileFullName, append);
        }


        /// <summary>
        /// Looks up item remainders by the document's serial number.
        /// </summary>
        public async Task<List<ItemRemainder>> GetItemsRemaindersAsync(string serialNumber, CancellationToken cancellationToken = default)
        {
            var requestModel = new { serialNumber };
            var url = client.CreateURLBuilder($"{apiUrl}/acc-doc-services-remainder");
            var response = await client.ExecuteAsync<List<ItemRemainder>>(HttpMethod.Post, url.ToString(), cancellationToken, requestModel);

            return response;
        }

        public List<ItemRemainder> GetItemsRemainders(string serialNumber)
        {
            return AsyncHelper
                .RunSync(async () => await this.GetItemsRemaindersAsync(serialNumber));
        }
    }
}
