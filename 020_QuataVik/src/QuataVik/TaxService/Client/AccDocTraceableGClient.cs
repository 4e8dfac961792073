/*
 * Wraps the tax service's "/api/acc-doc-traceable-g" endpoints with the same request pattern and
 * sync-over-async twins as the services client, through the shared TaxServiceClient. There are
 * four differences. The serial-number lookup has no throwException option and always throws when
 * nothing is found. CreateDraftAsync does not validate the model or reset buyer fields; it only
 * sets Source. The same-type duplicate message omits the buyer name. There are no XML export or
 * remainder methods.
 */
using QuataVik.TaxService.Enums;
using QuataVik.TaxService.Extensions;
using QuataVik.TaxService.Models;
using QuataVik.TaxService.Models.AccDocs;

namespace QuataVik.TaxService.Client
{
    public class AccDocTraceableGClient
    {
        /// <summary>
        /// Shared transport supplied by the owner. Every request here is built and sent through it.
        /// </summary>
        private readonly TaxServiceClient client;

        private const string apiUrl = "/api/acc-doc-traceable-g";

        /// <summary>
        /// Internal, so only code in this assembly can create the client around an existing
        /// TaxServiceClient.
        /// </summary>
        internal AccDocTraceableGClient(TaxServiceClient client)
        {
            this.client = client;
        }

        /// <summary>
        /// Fetches the header, then its items in a second request only when loadItems is set and a
        /// header came back. A missing document returns null if throwException is false and throws
        /// otherwise.
        /// </summary>
        public async Task<AccDocTraceableG> GetAsync(Guid id, bool loadItems = false, bool throwException = true, CancellationToken cancellationToken = default)
        {
            var requestModel = new { id };
            var url = client.CreateURLBuilder($"{apiUrl}/acc-doc-traceable-g-by-id");
            var doc = await client.ExecuteAsync<AccDocTraceableG>(HttpMethod.Post, url.ToString(), cancellationToken, requestModel);
            // Items are requested with the caller's id, not doc.Id.
            if (loadItems && doc != null)
                doc.Items = await this.GetProductsListAsync(id, cancellationToken);
            if (doc == null && throwException)
                throw new ApiException(string.Format(Resources.Get(ResourceKey.DocNotExistWithId), id));
            return doc;
        }

        public AccDocTraceableG Get(Guid id, bool loadItems = false, bool throwException = true)
        {
            return AsyncHelper
                .RunSync(async () => await this.GetAsync(id, loadItems, throwException));
        }

        /// <summary>
        /// The document id is sent under the name invoiceId.
        /// </summary>
        public Task<List<AccDocTraceableG.Item>> GetProductsListAsync(Guid invoiceId, CancellationToken cancellationToken = default)
        {

            var requestModel = new { invoiceId };
            var url = client.CreateURLBuilder($"{apiUrl}/acc-doc-traceable-g-product-by-invoice-id");
            return client.ExecuteAsync<List<AccDocTraceableG.Item>>(HttpMethod.Post, url.ToString(), cancellationToken, requestModel);
        }

        public List<AccDocTraceableG.Item> GetProductsList(Guid invoiceId)
        {
            return AsyncHelper
                .RunSync(async () => await this.GetProductsListAsync(invoiceId));
        }

        /// <summary>
        /// The count comes back as an untyped object.
        /// </summary>
        public Task<object> GetProductCountAsync(Guid invoiceId, CancellationToken cancellationToken = default)
        {
            var requestModel = new { invoiceId };
            var url = client.CreateURLBuilder($"{apiUrl}/acc-doc-traceable-g-product-count-by-invoice-id");
            return client.ExecuteAsync<object>(HttpMethod.Post, url.ToString(), cancellationToken, requestModel);
        }

        public object GetProductCount(Guid invoiceId)
        {
            return AsyncHelper
                .RunSync(async () => await this.GetProductCountAsync(invoiceId));
        }


        /// <summary>
        /// Keyed by serial number; items are loaded with doc.Id from the returned header because
        /// the caller has no id.
        /// </summary>
        public async Task<AccDocTraceableG> GetAsync(string serialNumber, bool loadItems = false, CancellationToken cancellationToken = default)
        {
            var requestModel = new { serialNumber };
            var url = client.CreateURLBuilder($"{apiUrl}/acc-doc-traceable-g-by-serial-no");
            var doc = await client.ExecuteAsync<AccDocTraceableG>(HttpMethod.Post, url.ToString(), cancellationToken, requestModel);

            if (loadItems && doc != null)
            {
                doc.Items = await this.GetProductsListAsync(doc.Id, cancellationToken);
            }

            // Unlike the id overload, a missing document always throws, so callers cannot get null
            // back.
            if (doc == null)
                throw new ApiException(string.Format(Resources.Get(ResourceKey.DocNotExistWithSerialNumber), serialNumber));

            return doc;
        }

        public AccDocTraceableG Get(string serialNumber, bool loadItems = false)
        {
            return AsyncHelper
                .RunSync(async () => await this.GetAsync(serialNumber, loadItems));
        }

        #region Document Services 

        /// <summary>
        /// Sets Source on the caller's object before any request, so both the edit path and the
        /// create path send it. No field validation happens here.
        /// </summary>
        public async Task CreateDraftAsync(AccDocTraceableG doc, bool rewrite = false, CancellationToken cancellationToken = default)
        {
            doc.Source = Source.API;
            // With rewrite, an existing Draft is overwritten through save-draft, any other status
            // raises an ApiException naming that status, and a missing document is created.
            // Without rewrite, creation is attempted directly.
            if (rewrite)
            {
                // throwException is false so absence shows up as null.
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
                    await AccDocTraceableGCreateDraftAsync(doc, cancellationToken);
                }
            }
            else
            {
                await AccDocTraceableGCreateDraftAsync(doc, cancellationToken);
            }
        }

        /// <summary>
        /// Posts the create-draft request. On any exception, it checks whether a document with this
        /// id already exists to replace the error with a more specific one.
        /// </summary>
        private async Task AccDocTraceableGCreateDraftAsync(AccDocTraceableG doc, CancellationToken cancellationToken = default)
        {
            try
            {
                var url = client.CreateURLBuilder($"{apiUrl}/acc-doc-traceable-g-create-draft");
                await client.ExecuteAsync(HttpMethod.Post, url.ToString(), cancellationToken, doc, false);
            }
            catch (Exception)
            {
                // A general document client on the same transport, able to find a document with
                // this id of any type.
                var docClient = new TaxDocsClient(client);
                var existDoc = await docClient.GetInvoiceAsync(doc.Id, cancellationToken);
                // Nothing found under this id, so the original exception is rethrown with its
                // stack trace intact.
                if (existDoc == null) throw;
                // Same type already exists: the message uses the new document's delivery date and
                // id only.
                if (existDoc.AccDocType == AccDocType.AccDocTraceableG)
                    throw new ApiException(string.Format(Resources.Get(ResourceKey.DocAlreadyExistWithDeliveryDate), doc.DeliveredAt.FormatDDMMYY(), doc.Id));
                // The caption comes from InvoiceType when AccDocType holds its default value, and
                // from AccDocType otherwise.
                var docCaption = existDoc.AccDocType == default
                    ? existDoc.InvoiceType.GetInvoiceCaption()
                    : existDoc.AccDocType.GetAccDocCaption();
                // Another type already holds this id; the message uses the existing document's
                // delivery date and caption.
                throw new ApiException(string.Format(Resources.Get(ResourceKey.OtherTypeDocAlreadyExist), existDoc.DeliveredAt.Value.FormatDDMMYY(), docCaption, doc.Id));
            }

        }

        public void CreateDraft(AccDocTraceableG doc, bool rewrite = false)
        {
            AsyncHelper
                .RunSync(async () => await this.CreateDraftAsync(doc, rewrite));
        }

        /// <summary>
        /// Sends the whole document; the typed response is awaited and dropped.
        /// </summary>
        public async Task EditDraftAsync(AccDocTraceableG doc, CancellationToken cancellationToken = default)
        {
            var url = client.CreateURLBuilder($"{apiUrl}/acc-doc-traceable-g-save-draft");
            await client.ExecuteAsync<AccDocTraceableG>(HttpMethod.Post, url.ToString(), cancellationToken, doc);
        }

        public void EditDraft(AccDocTraceableG doc)
        {
            AsyncHelper
                .RunSync(async () => await this.EditDraftAsync(doc));
        }

        /// <summary>
        /// The request task is returned directly, not awaited.
        /// </summary>
        public Task RemoveDraftAsync(Guid id, CancellationToken cancellationToken = default)
        {
            var requestModel = new { id };
            var url = client.CreateURLBuilder($"{apiUrl}/acc-doc-traceable-g-remove-draft");
            return client.ExecuteAsync<AccDocTraceableG>(HttpMethod.Post, url.ToString(), cancellationToken, requestModel);
        }

        public void RemoveDraft(Guid id)
        {
            AsyncHelper
                .RunSync(async () => await this.RemoveDraftAsync(id));
        }

        #endregion

        #region Document Products

        /// <summary>
        /// Posts the item model as is to create it.
        /// </summary>
        public Task CreateProductAsync(AccDocTraceableG.Item item, CancellationToken cancellationToken = default)
        {
            var url = client.CreateURLBuilder($"{apiUrl}/acc-doc-traceable-g-product-create");
            return client.ExecuteAsync<AccDocTraceableG.Item>(HttpMethod.Post, url.ToString(), cancellationToken, item);
        }

        public void CreateProduct(AccDocTraceableG.Item item)
        {
            AsyncHelper
                .RunSync(async () => await this.CreateProductAsync(item));
        }

        public Task EditProductAsync(AccDocTraceableG.Item item, CancellationToken cancellationToken = default)
        {
            var url = client.CreateURLBuilder($"{apiUrl}/acc-doc-traceable-g-product-save");
            return client.ExecuteAsync<AccDocTraceableG.Item>(HttpMethod.Post, url.ToString(), cancellationToken, item);
        }

        public void EditProduct(AccDocTraceableG.Item item)
        {
            AsyncHelper
                .RunSync(async () => await this.EditProductAsync(item));
        }

        /// <summary>
        /// Only the item id is sent to remove it.
        /// </summary>
        public Task RemoveProductAsync(Guid id, CancellationToken cancellationToken = default)
        {
            var requestModel = new { id };
            var url = client.CreateURLBuilder($"{apiUrl}/acc-doc-traceable-g-product-remove");
            return client.ExecuteAsync<AccDocTraceableG.Item>(HttpMethod.Post, url.ToString(), cancellationToken, requestModel);
        }

        public void RemoveProduct(Guid id)
        {
            AsyncHelper
                .RunSync(async () => await this.RemoveProductAsync(id));
        }

        #endregion
    }
}
