/*
 * Wraps a set of POST endpoints under the vat-refund base path of the shared TaxServiceClient. It
 * fetches a refund document by id or by serial number, along with its item list and item count,
 * and it creates, saves and removes drafts and their items. Each async method builds a URL through
 * the shared client, posts either a small anonymous request object or the model itself, and
 * returns what ExecuteAsync deserializes. Each synchronous method blocks on its async counterpart
 * through AsyncHelper.RunSync. CreateDraftAsync validates field lengths, and when rewrite is set
 * it first looks the document up so an existing draft is saved over instead of created again.
 */
using QuataVik.TaxService.Enums;
using QuataVik.TaxService.Extensions;
using QuataVik.TaxService.Models;
using QuataVik.TaxService.Models.Invoices;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace QuataVik.TaxService.Client
{
    public class InvoiceVatRefundClient
    {
        /// <summary>
        /// Shared transport used for every URL and request; it is supplied by the internal
        /// constructor, so only code in this assembly can create this client.
        /// </summary>
        private readonly TaxServiceClient client;

        private const string apiUrl = "/api/vat-refund";

        internal InvoiceVatRefundClient(TaxServiceClient client)
        {
            this.client = client;
        }

        /// <summary>
        /// Returns null for an unknown id only when throwException is false. CreateDraftAsync
        /// relies on that to tell "missing" from "exists".
        /// </summary>
        public async Task<VatRefund> GetAsync(Guid id, bool loadItems = false, bool throwException = true, CancellationToken cancellationToken = default)
        {
            var request = new
            {
                Id = id
            };

            var url_ = client.CreateURLBuilder(apiUrl + "/vat-refund-by-id");
            var doc = await client.ExecuteAsync<VatRefund>(HttpMethod.Post, url_.ToString(), cancellationToken, request);

            // Items come from a second request keyed by the same id, and only when loadItems is
            // set and the document was found.
            if (loadItems && doc != null)
            {
                doc.Items = await GetProductsListAsync(id, cancellationToken);
            }

            // This check runs after the optional item load; a null document never reaches that
            // load, so the order does not matter for the result.
            if (doc == null && throwException)
            {
                throw new ApiException($"{string.Format(Resources.Get(ResourceKey.DocNotExistWithId), id)}");
            }

            return doc;
        }

        public VatRefund Get(Guid id, bool loadItems = false, bool throwException = true)
        {
            return AsyncHelper.RunSync(async () => await GetAsync(id, loadItems, throwException));
        }

        public Task<List<VatRefund.Item>> GetProductsListAsync(Guid invoiceId, CancellationToken cancellationToken = default)
        {
            var request = new
            {
                InvoiceId = invoiceId
            };

            var url_ = client.CreateURLBuilder(apiUrl + "/vat-refund-product-by-invoice-id");
            return client.ExecuteAsync<List<VatRefund.Item>>(HttpMethod.Post, url_.ToString(), cancellationToken, request);
        }

        public List<VatRefund.Item> GetProductsList(Guid invoiceId)
        {
            return AsyncHelper.RunSync(async () => await GetProductsListAsync(invoiceId));
        }

        /// <summary>
        /// The count is returned untyped as whatever ExecuteAsync produces for object, so callers
        /// must convert it themselves.
        /// </summary>
        public Task<object> GetProductCountAsync(Guid invoiceId, CancellationToken cancellationToken = default)
        {
            var request = new
            {
                InvoiceId = invoiceId
            };

            var url_ = client.CreateURLBuilder(apiUrl + "/vat-refund-product-count-by-invoice-id");
            return client.ExecuteAsync<object>(HttpMethod.Post, url_.ToString(), cancellationToken, request);
        }

        public object GetProductCount(Guid invoiceId)
        {
            return AsyncHelper.RunSync(async () => await GetProductCountAsync(invoiceId));
        }

        /// <summary>
        /// Unlike the id overload, there is no throwException flag here: a serial number that
        /// matches nothing always throws.
        /// </summary>
        public async Task<VatRefund> GetAsync(string serialNumber, bool loadItems = false, CancellationToken cancellationToken = default)
        {
            var request = new
            {
                SerialNumber = serialNumber
            };

            var url_ = client.CreateURLBuilder(apiUrl + "/vat-refund-by-serial-no");

            var doc = await client.ExecuteAsync<VatRefund>(HttpMethod.Post, url_.ToString(), cancellationToken, request);

            if (loadItems && doc != null)
            {
                // The item endpoint is keyed by document id, so the id read from the fetched
                // document is used rather than the serial number.
                doc.Items = await GetProductsListAsync(doc.Id, cancellationToken);
            }

            if (doc == null)
            {
                throw new ApiException($"{string.Format(Resources.Get(ResourceKey.DocNotExistWithSerialNumber), serialNumber)}");
            }

            return doc;
        }

        public VatRefund Get(string serialNumber, bool loadItems = false)
        {
            return AsyncHelper.RunSync(async () => await GetAsync(serialNumber, loadItems));
        }

        /// <summary>
        /// For example, with rewrite true, a stored document in Draft status is saved over through
        /// EditDraftAsync. A stored document in any other status throws with that status caption.
        /// No stored document falls through to a fresh create, as does rewrite false.
        /// </summary>
        public async Task CreateDraftAsync(VatRefund doc, bool rewrite = false, CancellationToken cancellationToken = default)
        {
            // Length checks run before any network call, so an over-long field fails without a
            // request being sent.
            ModelFieldValidator.Validate(doc);
            // The caller's object is changed in place, so the Source value set here is still
            // present after the call returns.
            doc.Source = Source.API;

            if (rewrite)
            {
                var oldDoc = await GetAsync(doc.Id, throwException: false, cancellationToken: cancellationToken);

                if (oldDoc != null)
                {
                    if (oldDoc.Status == Status.Draft)
                    {
                        await EditDraftAsync(doc, cancellationToken);
                    }
                    else
                    {
                        throw new ApiException($"{string.Format(Resources.Get(ResourceKey.InvoiceIsNotEditable), oldDoc.Status.GetStatusCaption())}");
                    }
                }
                else
                {
                    await VatRefundCreateDraftAsync(doc, cancellationToken);
                }
            }
            else
            {
                await VatRefundCreateDraftAsync(doc, cancellationToken);
            }
        }

        /// <summary>
        /// Creates the draft; if the request fails for any reason, it looks up what is already
        /// stored under the same id to turn the failure into a specific message.
        /// </summary>
        private async Task VatRefundCreateDraftAsync(VatRefund doc, CancellationToken cancellationToken)
        {
            try
            {
                var url_ = client.CreateURLBuilder(apiUrl + "/vat-refund-create-draft");
                await client.ExecuteAsync(HttpMethod.Post, url_.ToString(), cancellationToken, doc, false);
            }
            catch (Exception)
            {
                var TaxDocsClient = new TaxDocsClient(client);
                var taxDoc = await TaxDocsClient.GetInvoiceAsync(doc.Id, cancellationToken);

                // If no tax document exists under this id, the failure had some other cause, so
                // the original exception is rethrown with its stack intact.
                if (taxDoc == default)
                {
                    throw;
                }

                // An existing VatReturn under the id is reported with the new document's delivery
                // date.
                if (taxDoc.InvoiceType == InvoiceType.VatReturn)
                {
                    throw new ApiException($"{string.Format(Resources.Get(ResourceKey.DocAlreadyExistWithDeliveryDate), doc.DeliveredAt.FormatDDMMYY(), doc.Id)}");
                }

                // With InvoiceType None, the caption comes from the accounting-document type;
                // otherwise it comes from the invoice type.
                string docType = taxDoc.InvoiceType == InvoiceType.None ?
                    taxDoc.AccDocType.GetAccDocCaption() : taxDoc.InvoiceType.GetInvoiceCaption();

                throw new ApiException($"{string.Format(Resources.Get(ResourceKey.OtherTypeDocAlreadyExist), taxDoc.DeliveredAt.Value.FormatDDMMYY(), docType, doc.Id)}");
            }
        }

        public void CreateDraft(VatRefund doc, bool rewrite = false)
        {
            AsyncHelper.RunSync(async () => await CreateDraftAsync(doc, rewrite));
        }

        /// <summary>
        /// This method runs no length validation itself; checks only happen when it is reached
        /// through CreateDraftAsync.
        /// </summary>
        public async Task EditDraftAsync(VatRefund doc, CancellationToken cancellationToken = default)
        {
            var url_ = client.CreateURLBuilder(apiUrl + "/vat-refund-save-draft");
            await client.ExecuteAsync<VatRefund>(HttpMethod.Post, url_.ToString(), cancellationToken, doc);
        }

        public void EditDraft(VatRefund doc)
        {
            AsyncHelper.RunSync(async () => await EditDraftAsync(doc));
        }

        /// <summary>
        /// The response is requested as a VatRefund but discarded, since only the plain Task is
        /// exposed.
        /// </summary>
        public Task RemoveDraftAsync(Guid id, CancellationToken cancellationToken = default)
        {
            var request = new
            {
                Id = id
            };

            var url_ = client.CreateURLBuilder(apiUrl + "/vat-refund-remove-draft");
            return client.ExecuteAsync<VatRefund>(HttpMethod.Post, url_.ToString(), cancellationToken, request);
        }

        public void RemoveDraft(Guid id)
        {
            AsyncHelper.RunSync(async () => await RemoveDraftAsync(id));
        }

        /// <summary>
        /// The item is posted exactly as given; its link to a parent document must already be set
        /// on the item by the caller.
        /// </summary>
        public Task CreateProductAsync(VatRefund.Item item, CancellationToken cancellationToken = default)
        {
            var url_ = client.CreateURLBuilder(apiUrl + "/vat-refund-product-create");
            return client.ExecuteAsync<VatRefund.Item>(HttpMethod.Post, url_.ToString(), cancellationToken, item);
        }

        public void CreateProduct(VatRefund.Item item)
        {
            AsyncHelper.RunSync(async () => await CreateProductAsync(item));
        }

        public Task EditProductAsync(VatRefund.Item item, CancellationToken cancellationToken = default)
        {
            var url_ = client.CreateURLBuilder(apiUrl + "/vat-refund-product-save");
            return client.ExecuteAsync<VatRefund.Item>(HttpMethod.Post, url_.ToString(), cancellationToken, item);
        }

        public void EditProduct(VatRefund.Item item)
        {
            AsyncHelper.RunSync(async () => await EditProductAsync(item));
        }

        /// <summary>
        /// Removes one item by its own id, not by the id of the document it belongs to.
        /// </summary>
        public Task RemoveProductAsync(Guid id, CancellationToken cancellationToken = default)
        {
            var request = new
            {
                Id = id
            };

            var url_ = client.CreateURLBuilder(apiUrl + "/vat-refund-product-remove");
            return client.ExecuteAsync<VatRefund.Item>(HttpMethod.Post, url_.ToString(), cancellationToken, request);
        }

        public void RemoveProduct(Guid id)
        {
            AsyncHelper.RunSync(async () => await RemoveProductAsync(id));
        }
    }
}
