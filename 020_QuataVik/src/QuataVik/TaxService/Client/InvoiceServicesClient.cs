/*
 * Wraps the services-invoice endpoints of the tax service in async methods with blocking twins, in
 * the same way as the leasing client. Every call appends a segment to "/api/services", builds the
 * URL through the shared TaxServiceClient and sends a POST whose body is a request object or the
 * model itself. Reads can load items in a second request and raise an ApiException when nothing is
 * found. Draft creation validates the document, sets its source, and for an insuring employer
 * clears the buyer identity fields and forces health-insurance cost before it creates or rewrites
 * the draft. A failed create is explained through a TaxDocsClient lookup of the same id. It also
 * returns item remainders for a serial number.
 */
namespace QuataVik.TaxService.Client
{
    using QuataVik.TaxService.Enums;
    using QuataVik.TaxService.Extensions;
    using QuataVik.TaxService.Models;
    using QuataVik.TaxService.Models.Invoices;
    using QuataVik.TaxService.Models.XML;
    using IdentityType = QuataVik.TaxService.Enums.IdentityType;
    using SocialCostType = QuataVik.TaxService.Enums.SocialCostType;
    using System;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary/>
    public class InvoiceServicesClient
    {
        /// <summary>
        /// Shared client used for every URL and request in this class.
        /// </summary>
        private readonly TaxServiceClient client;
        /// <summary>
        /// Base path; e.g. "/api/services" + "/services-by-id" is the lookup by id.
        /// </summary>
        private const string apiUrl = "/api/services";

        /// <summary>
        /// Internal constructor, so instances are created inside this assembly around an existing
        /// client.
        /// </summary>
        internal InvoiceServicesClient(TaxServiceClient client)
        {
            this.client = client;
        }

        /// <summary/>
        /// <param name="loadItems">true to load also items.</param>
        /// <param name="throwException">true if want to throw exception if doc is null.</param>
        public async Task<Service> GetAsync(Guid id, bool loadItems = false, bool throwException = true, CancellationToken cancellationToken = default)
        {
            // The id goes in the POST body inside a request wrapper.
            var request = new SellerTinRequestAndGuid<Guid>(id);
            var urlBuilder_ = this.client.CreateURLBuilder(apiUrl + "/services-by-id");
            var doc = await this.client.ExecuteAsync<Service>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request);

            // Items are requested only when loadItems is true and the header exists, so a missing
            // document costs a single request.
            if (loadItems && doc != null)
            {
                doc.Items = await GetProductsListAsync(id, cancellationToken);
            }

            // With throwException false the caller gets null back; CreateDraftAsync depends on
            // this to probe whether the id exists.
            if (doc == null && throwException)
            {
                throw new ApiException(String.Format(Resources.Get(ResourceKey.DocNotExistWithId), id));
            }

            return doc;
        }

        /// <summary/>
        /// <param name="loadItems">true to load also items.</param>
        /// <param name="throwException">true if want to throw exception if doc is null.</param>
        public Service Get(Guid id, bool loadItems = false, bool throwException = true)
        {
            // Runs the async overload to completion on the calling thread with no cancellation
            // token.
            return AsyncHelper.RunSync(async () => await GetAsync(id, loadItems, throwException));
        }


        /// <summary/>
        /// <returns>Returns invoice subject list.</returns>
        public Task<List<Service.Item>> GetProductsListAsync(Guid invoiceId, CancellationToken cancellationToken = default)
        {
            var request = new SellerTinRequestAndInvoiceId<Guid>(invoiceId);
            var urlBuilder_ = this.client.CreateURLBuilder(apiUrl + "/services-product-by-invoice-id");
            // Not awaited here; any request exception surfaces when the returned task is awaited.
            return this.client.ExecuteAsync<List<Service.Item>>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request);
        }

        /// <summary/>
        /// <returns>Returns invoice subject list.</returns>
        public List<Service.Item> GetProductsList(Guid invoiceId)
        {
            return AsyncHelper.RunSync(async () => await GetProductsListAsync(invoiceId));
        }

        /// <summary>
        /// Returns count of products.
        /// </summary>
        public Task<object> GetProductCountAsync(Guid invoiceId, CancellationToken cancellationToken = default)
        {
            var request = new SellerTinRequestAndInvoiceId<Guid>(invoiceId);
            var urlBuilder_ = this.client.CreateURLBuilder(apiUrl + "/services-product-count-by-invoice-id");
            // Returns object, so the caller must convert whatever ExecuteAsync deserialized into a
            // number.
            return this.client.ExecuteAsync<object>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request);
        }

        /// <summary>
        /// Returns count of products.
        /// </summary>
        public object GetProductCount(Guid invoiceId)
        {
            // Blocking wrapper around the count request.
            return AsyncHelper.RunSync(async () => await GetProductCountAsync(invoiceId));
        }





        /// <summary/>
        /// <param name="loadItems">true to load also items.</param>
        /// <param name="throwException">true if want to throw exception if doc is null.</param>
        public async Task<Service> GetAsync(string serialNumber, bool loadItems = false, bool throwException = true, CancellationToken cancellationToken = default)
        {
            var request = new SerialNumberRequest<string>(serialNumber);
            var urlBuilder_ = this.client.CreateURLBuilder(apiUrl + "/services-by-serial-no");
            var doc = await this.client.ExecuteAsync<Service>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request);

            if (loadItems && doc != null)
            {
                // The lookup was by serial number, so the items are fetched by the id of the
                // returned document.
                doc.Items = await GetProductsListAsync(doc.Id, cancellationToken);
            }

            if (doc == null && throwException)
            {
                // Error message formatted with the serial number that was searched.
                throw new ApiException(String.Format(Resources.Get(ResourceKey.DocNotExistWithSerialNumber), serialNumber));
            }

            return doc;
        }

        /// <summary/>
        /// <param name="loadItems">true to load also items.</param>
        /// <param name="throwException">true if want to throw exception if doc is null.</param>
        public Service Get(string serialNumber, bool loadItems = false, bool throwException = true)
        {
            return AsyncHelper.RunSync(async () => await GetAsync(serialNumber, loadItems, throwException));
        }


        /// <summary/>
        public async Task CreateDraftAsync(Service doc, bool rewrite = false, CancellationToken cancellationToken = default)
        {
            // Validates before any change or request, so an invalid document fails without network
            // traffic.
            ModelFieldValidator.Validate(doc);

            // Mutates the caller's document; the change stays visible after the call.
            doc.Source = Source.API;

            // For an insuring employer the buyer is reset to a plain, non-natural buyer with no
            // identity data, whatever the caller set.
            if (doc.InsuringEmployer)
            {
                doc.BuyerHasNoTin = false;
                doc.BuyerIsNatural = false;
                doc.CitizenArmenia = false;
                // Identity strings are reset to empty, not null.
                doc.BuyerSsn = "";
                doc.BuyerIdentityType = IdentityType.None;
                doc.BuyerIdentityNo = "";
                // The social cost type is always forced to HealthInsurance in this case,
                // overriding any value the caller set.
                doc.SocialCostType = SocialCostType.HealthInsurance;
            }

            if (rewrite)
            {
                // Lookup without throwing; null means no stored document has this id.
                var dbDoc = await GetAsync(doc.Id, loadItems: false, throwException: false, cancellationToken: cancellationToken);
                if (dbDoc != null)
                {
                    // Only a stored draft can be overwritten; any other status ends in an
                    // ApiException that names the status caption.
                    if (dbDoc.Status == Status.Draft)
                    {
                        await EditDraftAsync(doc, cancellationToken);
                    }
                    else
                    {
                        // Caption text for the stored status comes from EncodeDecodeTypes.
                        throw new ApiException(String.Format(Resources.Get(ResourceKey.InvoiceIsNotEditable), EncodeDecodeTypes.GetStatusCaption(dbDoc.Status)));
                    }
                }
                else
                {
                    // Nothing stored with this id, so a rewrite request falls back to a plain
                    // create.
                    await ServicesCreateDraftAsync(doc, cancellationToken);
                }
            }
            else
            {
                // Without rewrite the draft is always created, and a clash with an existing id is
                // reported by the catch block below.
                await ServicesCreateDraftAsync(doc, cancellationToken);
            }
        }

        /// <summary/>
        private async Task ServicesCreateDraftAsync(Service doc, CancellationToken cancellationToken = default)
        {
            // Unlike the leasing client this helper has its own name and a default token, so it
            // cannot be confused with the public overload.
            try
            {
                var urlBuilder_ = this.client.CreateURLBuilder(apiUrl + "/services-create-draft");
                await this.client.ExecuteAsync(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, doc);
            }
            catch (Exception)
            {
                // Any failure of the create call triggers a lookup of the id across all tax
                // documents to explain the failure.
                var taxDocsClient = new TaxDocsClient(client);
                var taxDoc = await taxDocsClient.GetInvoiceAsync(doc.Id, cancellationToken);
                if (taxDoc == null)
                {
                    // No document with this id exists, so the failure had another cause; the
                    // original exception is rethrown unchanged.
                    throw;
                }
                else if (taxDoc.InvoiceType == InvoiceType.Services)
                {
                    // A services document already has this id; the message uses the submitted
                    // delivery date, buyer name and id.
                    throw new ApiException(String.Format(
                        Resources.Get(ResourceKey.DocAlreadyExistWithDeliveryDateBuyer),
                        doc.DeliveredAt.FormatDDMMYY(),
                        doc.BuyerName,
                        doc.Id));
                }
                else
                {
                    // InvoiceType None means the stored record is an accounting document, so its
                    // caption comes from AccDocType instead.
                    string docTypeCaption = taxDoc.InvoiceType == InvoiceType.None ? EncodeDecodeTypes.GetAccDocCaption(taxDoc.AccDocType) : EncodeDecodeTypes.GetInvoiceCaption(taxDoc.InvoiceType);
                    // The date is taken from the stored document, with the caption and the
                    // submitted id.
                    throw new ApiException(String.Format(Resources.Get(ResourceKey.OtherTypeDocAlreadyExist), taxDoc.DeliveredAt.Value.FormatDDMMYY(), docTypeCaption, doc.Id));
                }
            }
        }

        /// <summary/>
        public void CreateDraft(Service doc, bool rewrite = false)
        {
            // Blocking wrapper; the rewrite flag is passed through and no cancellation token is.
            AsyncHelper.RunSync(async () => await CreateDraftAsync(doc, rewrite));
        }




        /// <summary/>
        public async Task EditDraftAsync(Service doc, CancellationToken cancellationToken = default)
        {
            var urlBuilder_ = this.client.CreateURLBuilder(apiUrl + "/services-save-draft");
            // Sends the whole document to the save-draft endpoint; the deserialized response is
            // discarded.
            await this.client.ExecuteAsync<Service>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, doc);
        }

        /// <summary/>
        public void EditDraft(Service doc)
        {
            AsyncHelper.RunSync(async () => await EditDraftAsync(doc));
        }



        /// <summary/>
        public Task RemoveDraftAsync(Guid id, CancellationToken cancellationToken = default)
        {
            // Removal sends only the id, wrapped like the lookup by id.
            var request = new SellerTinRequestAndGuid<Guid>(id);
            var urlBuilder_ = this.client.CreateURLBuilder(apiUrl + "/services-remove-draft");
            return this.client.ExecuteAsync<Service>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request);
        }

        /// <summary/>
        public void RemoveDraft(Guid id)
        {
            AsyncHelper.RunSync(async () => await RemoveDraftAsync(id));
        }


        /// <summary/>
        public Task CreateProductAsync(Service.Item item, CancellationToken cancellationToken = default)
        {
            var urlBuilder_ = this.client.CreateURLBuilder(apiUrl + "/services-product-create");
            // The item model is posted unchanged; the task is returned without awaiting it.
            return this.client.ExecuteAsync<Service.Item>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, item);
        }

        /// <summary/>
        public void CreateProduct(Service.Item item)
        {
            AsyncHelper.RunSync(async () => await CreateProductAsync(item));
        }

        /// <summary/>
        public Task EditProductAsync(Service.Item item, CancellationToken cancellationToken = default)
        {
            var urlBuilder_ = this.client.CreateURLBuilder(apiUrl + "/services-product-save");
            // Saving an item posts the full item model to the save endpoint.
            return this.client.ExecuteAsync<Service.Item>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, item);
        }

        /// <summary/>
        public void EditProduct(Service.Item item)
        {
            AsyncHelper.RunSync(async () => await EditProductAsync(item));
        }


        /// <summary/>
        public Task RemoveProductAsync(Guid id, CancellationToken cancellationToken = default)
        {
            var request = new SellerTinRequestAndGuid<Guid>(id);
            var urlBuilder_ = this.client.CreateURLBuilder(apiUrl + "/services-product-remove");
            // Item removal needs only the item id in the request wrapper.
            return this.client.ExecuteAsync<Service.Item>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request);
        }

        /// <summary/>
        public void RemoveProduct(Guid id)
        {
            AsyncHelper.RunSync(async () => await RemoveProductAsync(id));
        }





        /// <summary/>
        public void CreateXMLFile(Service doc, string fileFullName, bool append = false)
        {
            // Converts one document to the XML invoice model and passes it, the file name and the
            // append flag to XMLExport.
            XMLExport.CreateInvoiceXMLFile(Converter.ConvertServiceToXMLInvoice(doc), fileFullName, append);
        }

        /// <summary/>
        public void CreateXMLFile(List<Service> docs, string fileFullName, bool append = false)
        {
            // Converts the whole list in one call so the documents are written together.
            XMLExport.CreateInvoiceXMLFile(Converter.ConvertServiceToXMLInvoice(docs), fileFullName, append);
        }


        /// <summary>
        /// Returns Item Remainders
        /// </summary>
        public async Task<List<ItemRemainder>> GetItemsRemaindersAsync(string serialNumber, CancellationToken cancellationToken = default)
        {
            // Remainders are looked up by serial number, in a wrapper like the one used for the
            // serial-number lookup.
            var request = new SerialNumberRequest<string>(serialNumber);
            var urlBuilder_ = this.client.CreateURLBuilder(apiUrl + "/services-remainder");
            // Awaited here, unlike the other pass-through methods, so errors surface inside this
            // method's task.
            return await this.client.ExecuteAsync<List<ItemRemainder>>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request);
        }

        /// <summary>
        /// Returns Item Remainders
        /// </summary>
        public List<ItemRemainder> GetItemsRemainders(string serialNumber)
        {
            // Blocks until the remainder list arrives; no cancellation token is passed.
            return AsyncHelper.RunSync(async () => await GetItemsRemaindersAsync(serialNumber));
        }
    }
}
